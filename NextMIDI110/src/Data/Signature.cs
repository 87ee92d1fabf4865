/*
 * Pairs a Measure number with TSC and TSP values, the same two values ITimeSig gives per bar.
 */
using System;

namespace NextMIDI110.Data
{
	public struct Signature {
		public Int32 Measure;
		public Int32 TSC;
		public Int32 TSP;
	}
}
