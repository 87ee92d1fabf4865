/*
 * Integer codes returned by the data classes' DType properties. For example, MIDINoteOn,
 * MIDIProgram, NextMIDINote and MIDIMarker return 1, 4, 13 and 15.
 */
namespace NextMIDI110.DataElement
{
	/// <summary>
	/// MIDIData のサブクラス型定数群
	/// </summary>
	public class DataType
	{
		public const int DTDefault = 0;
		public const int MIDINoteOn = 1;
		public const int MIDINoteOff = 2;
		public const int MIDICC = 3;
		public const int MIDIProgram = 4;
		public const int MIDIPitch = 5;
		public const int MIDIExclusive = 6;
		public const int MIDICHPress = 7;
		public const int MIDIPKPress = 8;

        public const int tmpDelete = 9;

		public const int NextMIDIProgram = 10;
		public const int MIDITempo = 11;
		public const int NMCCP = 12;
		public const int NextMIDINote = 13;
		public const int MIDIText = 14;

		public const int MIDIMarker = 15;
		public const int MIDIEndOfTrack = 16;
		public const int MIDIBeat = 17;
		public const int MIDIKey = 18;
		public const int MIDIRight = 19;

        /// <summary>
        /// Codes from 1001 upward are not used by any of the built-in constants above.
        /// </summary>
        public const int LowestFree = 1001;
        public const int Invalid = 8192;
    }
}
