/*
 * Converts ticks to and from milliseconds and gives the tempo at a tick.
 */
using System;

namespace NextMIDI110.Data
{
	/// <summary>
	/// Tick と時間の変換を行うもの
	/// </summary>
	public interface ITempoMap {
		Int32 GetTick(Int32 MilliSecond);
		Int32 GetTick(Int32 MilliSecond,Int32 StartTick);
		Int32 GetMilliSec(Int32 Tick);
		Int32 GetTempo(Int32 GetTick);
	}
}
