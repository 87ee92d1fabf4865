/*
 * Measure and Tick pair that MTimeAdjust returns and ITickManager sums into a tick count.
 */
using System;
using NextMIDI110.Data;

namespace NextMIDI110
{
	public struct SequentialTime {
		public Int32 Measure;
		public Int32 Tick;
	}
}
