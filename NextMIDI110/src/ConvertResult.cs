using NextMIDI110.DataElement;

namespace NextMIDI110
{
	/// <summary>
	/// MIDIData -> NextMIDIData変換結果
	/// </summary>
	public struct ConvertResult
	{
		public NextMIDIData ResultData;
		/// <summary>
		/// True when ResultData must wait for a partner event before it is inserted into the track.
		/// </summary>
		public bool RequireCombine;
	}
}
