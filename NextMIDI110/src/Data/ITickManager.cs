/*
 * Sums a bar-and-tick position or a SequentialTime into one tick count.
 */
using System;

namespace NextMIDI110.Data
{
	public interface ITickManager {
		/// <summary>
		/// Takes an adjustment level as well as the bar and tick, and returns a SequentialTime.
		/// </summary>
		SequentialTime MTimeAdjust(Int32 AdjustBar,Int32 AdjustTick,Int32 AdjustLevel);
		Int32 MTimeToTickSum(Int32 GetBar,Int32 GetTick);
		Int32 MTimeToTickSum(SequentialTime GetST);
	}
}
