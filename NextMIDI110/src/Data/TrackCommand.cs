/*
 * Pairs two element references with an int command type; Clone returns a boxed field copy that
 * shares both element objects.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using NextMIDI110.DataElement;

namespace NextMIDI110.Data
{
	public struct TrackCommand : ICloneable
	{
		public NextMIDIData BaseData;

		public NextMIDIData ChangeData;

		public int BufferCommandType;

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
