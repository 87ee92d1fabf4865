/*
 * Gives the TSC and TSP values for a bar, and converts between bar numbers and beat counts.
 */
using System;

namespace NextMIDI110.Data
{
	public interface ITimeSig {
		Int32 GetTSC(Int32 GetSigBar);
		Int32 GetTSP(Int32 GetSigBar);
		Int32 ReturnBar(Int32 BeatNum);
		Int32 BeatSum(Int32 BarNum);
	}
}
