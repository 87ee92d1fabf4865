/*
 * Plain structs for file contents. A MIDI element pairs a tick with raw bytes. An NMD element
 * pairs a tick with an untyped Object, whose kind is read from NMDDataType. Both file data structs
 * carry a title, AnPerQN and MIDITrack arrays, with AnPerQN as Int16 for MIDI and Int32 for NMD.
 */
using System;
using NextMIDI110.Data;

namespace NextMIDI110.File
{
	public struct MIDIFileElement
	{
		public Int32 Tick;
		public Byte[] Data;
	}
	public struct MIDIFileData
	{
		public String Title;
		public Int16 AnPerQN;
		public MIDITrack[] Data;
	}
	public struct NMDFileInfo
	{
		public String Title;
		public Int32 AnPerQN;
		public Int32 TrackCount;
	}
	public struct NMDFileElement {
		public Int32 Tick;
		public Object Data;
		public Int32 NMDDataType;
	}
	/// <summary>
	/// Has one field for each writable ITrackInfo property, without ID or TickLength.
	/// </summary>
	public struct NMDTrackInfo
	{
		public String Title;
		public String TrackInst;
		public Boolean IsDrumTrack;
		public Int32 SendBUSNum;
		public Byte SendCH;
		public Int32 RecBUSNum;
		public Boolean RecNormal;
		public Boolean RecExclusive;
	}
	public struct NMDFileData
	{
		public String Title;
		public Int32 AnPerQN;
		public MIDITrack[] Data;
	}
}
