/*
 * InstData names a sound by Program, MSB and LSB bytes. MIDIController holds a full and short
 * name, a SlightChange flag and a Shift byte.
 */
using System;

namespace NextMIDI110.Instrument
{
	public struct InstData
	{
		public String Name;
		public Byte Program;
		public Byte MSB;
		public Byte LSB;
	}
	public struct MIDIController
	{
		public String Name;
		public String ShortName;
		public Boolean SlightChange;
		public Byte Shift;
	}
}
