/*
 * Takes raw MIDI bytes through CombineFromMIDI, which returns a Boolean, and splits the result
 * into NextMIDIData elements.
 */
using System;

namespace NextMIDI110.DataElement
{
	public interface ICombineData {
		String CombineFormat { get; }
		Boolean CombineFromMIDI(Byte[] CombineData);
		Int32 CombineTick { set; }
		NextMIDIData[] ToElement();
	}
}
