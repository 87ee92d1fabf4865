/*
 * Same shape as IMIDIInPortInfo plus a FullPath, describing one output port.
 */
using System;

namespace NextMIDI110.MIDIOutPort
{
	public interface IMIDIOutPortInfo {
		String FullPath { get; }
		String Name { get; }
		Boolean UsePort { get; set; }
		Int32 ID { get; }
		event EventHandler UsePortChanged;
	}
}
