/*
 * Gives an instrument name for a NextMIDIProgram, lists InstData for an instrument number and
 * looks up a MIDIController by CCNum.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110.Instrument
{
	public interface IInstMap
	{
		String GetInstName(NextMIDIProgram prg);
		String Title { get; }
		InstData[] GetInstList(Byte InstNum);
		MIDIController GetMIDIController(Byte CCNum);
	}
}
