/*
 * Converts raw MIDI bytes either into a ConvertResult or into a single NextMIDIData element, and
 * exposes InternalRegexList.
 */
using System;

namespace NextMIDI110
{
	/// <summary>
	/// MIDIデータを変換する機能
	/// </summary>
	public interface IMIDIDataManager {
		ConvertResult ConvertFromMIDI(Byte[] data);
		DataElement.NextMIDIData ConvertToInternalData(Byte[] data);
		RegexList InternalRegexList{get;}
	}
}
