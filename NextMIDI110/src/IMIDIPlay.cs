/*
 * Starts and stops playback and reports Playing, PlayTick and PlayTempo, of which only PlayTick
 * can be set; raises Start, Finished and Interrupted.
 */
using System;

namespace NextMIDI110
{
	/// <summary>
	/// MIDIデータを再生する機能
	/// </summary>
	public interface IMIDIPlay {
		event EventHandler Start;
		event EventHandler Finished;
		event EventHandler Interrupted;
		void Play();
		void Stop();
		bool Playing{get;}
		int PlayTick{get;set;}
		int PlayTempo{get;}
	}
}
