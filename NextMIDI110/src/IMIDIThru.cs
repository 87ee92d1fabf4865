/*
 * Starts and stops recording, reports whether it is recording, and raises RecordStateChanged.
 */
using System;

namespace NextMIDI110
{
	/// <summary>
	/// Thru機能を実装する機能
	/// </summary>
	public interface IMIDIThru {
		event EventHandler RecordStateChanged;
		void StartRecord();
		void StopRecord();
		bool Recording { get; }
	}
}
