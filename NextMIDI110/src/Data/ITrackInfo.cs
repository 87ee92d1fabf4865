/*
 * Exposes one track's settings, as returned by IMIDIData.GetTrackInfo. Each writable property has
 * a matching change event on IMIDIData. ID and TickLength are read-only.
 */
using System;

namespace NextMIDI110.Data
{
	public interface ITrackInfo
	{
		Int32 ID { get; }
		String Title { get; set; }
		String TrackInst { get; set; }
		Int32 TickLength { get; }
		Byte SendCH { get; set; }
		Int32 SendBUSNum { get; set; }
		Boolean IsDrumTrack { get; set; }
		Int32 RecBUSNum { get; set; }
		Boolean RecNormal { get; set; }
		Boolean RecExclusive { get; set; }
	}
}
