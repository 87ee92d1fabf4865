/*
 * Gives a data element one readable and writable byte, ControlValue.
 */
using System;

namespace NextMIDI110.DataElement
{
	public interface IControllable
	{
		Byte ControlValue { get; set; }
	}
}
