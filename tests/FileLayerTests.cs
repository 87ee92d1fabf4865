/*
 * Round-trips track data through MIDIWriter/MIDIReader and NMDWriter/NMDReader over memory
 * streams, and checks both the bytes written and what comes back. Each SMF test writes a track in
 * this order: MTrk header, PreserveTrackLength, WriteData calls, WriteEndOfTrack, then
 * DelayWriteTrackLength. It then reads the track back with ReadTrack. The NMD test writes the
 * header, version and file info once, then each track's info and elements, and reads them back in
 * the same order.
 */
using System.Collections.Generic;
using System.IO;
using NextMIDI110.File;
using Xunit;

namespace NextMIDI.Tests
{
	/// <summary>
	/// The library's SMF and NMD writers and readers, which Open and Save rest on.
	/// </summary>
	public class FileLayerTests
	{
		/// <summary>
		/// Elements carry absolute ticks, not deltas, both when written and when read back.
		/// </summary>
		static MIDIFileElement E(int tick, params byte[] data)
		{
			return new MIDIFileElement { Tick = tick, Data = data };
		}

		/// <summary>
		/// Expects the reader to sit at an MTrk chunk and discards the chunk length. The
		/// end-of-track element is the last item returned, because ReachEndOfTrack turns true only
		/// once that element has been read.
		/// </summary>
		internal static List<MIDIFileElement> ReadTrack(MIDIReader reader)
		{
			Assert.True(reader.ReadMTrkHeader());
			reader.ReadTrackLength();
			List<MIDIFileElement> read = new List<MIDIFileElement>();
			while (!reader.ReachEndOfTrack) read.Add(reader.ReadData());
			return read;
		}

		[Fact]
		public void SmfWrittenIsReadBackWithTicksAndMessages()
		{
			MemoryStream ms = new MemoryStream();
			MIDIWriter w = new MIDIWriter(new BinaryWriter(ms));
			w.WriteMThdHeader();
			w.WriteMThdHeaderLength();
			w.WriteMIDIFormat();
			w.WriteTrackCount(1);
			w.WriteAnPerQN(480);
			w.WriteMTrkHeader();
			w.PreserveTrackLength();
			w.WriteData(E(0, 0xFF, 0x51, 0x03, 0x07, 0xA1, 0x20));
			w.WriteData(E(0, 0xC0, 0x05));
			w.WriteData(E(0, 0x90, 60, 100));
			w.WriteData(E(200, 0x90, 60, 0));
			w.WriteData(E(200, 0xF0, 0x7E, 0x7F, 0x09, 0x01, 0xF7));
			// A bulk dump and a text of 128 bytes or more take a two-byte length.
			byte[] dump = new byte[200];
			dump[0] = 0xF0;
			dump[199] = 0xF7;
			w.WriteData(E(200, dump));
			byte[] text = new byte[133];
			text[0] = 0xFF;
			text[1] = 0x01;
			text[2] = 130;
			w.WriteData(E(200, text));
			// A step of 100000 ticks from the previous event is over 16383, so it needs a
			// three-byte variable-length delta.
			w.WriteData(E(100200, 0xB0, 7, 90));
			w.WriteEndOfTrack();
			w.DelayWriteTrackLength();

			// The lengths are variable-length quantities, as in any standard MIDI file.
			string hex = System.BitConverter.ToString(ms.ToArray());
			// A 200-byte dump leaves 199 bytes after F0, written as 81 47 (1 × 128 + 71); the 00
			// that follows is dump[1].
			Assert.Contains("F0-81-47-00", hex);
			// The text's own length byte, 130, is rewritten as 81 02 (128 + 2). Reading it back
			// restores the array unchanged, single length byte included.
			Assert.Contains("FF-01-81-02-00", hex);

			MIDIReader r = new MIDIReader(new BinaryReader(new MemoryStream(ms.ToArray())));
			Assert.True(r.ReadMThdHeader());
			Assert.Equal(6u, r.ReadMThdHeaderLength());
			Assert.Equal(1, r.ReadMIDIFormat());
			Assert.Equal(1, r.ReadTrackCount());
			Assert.Equal(480, r.ReadAnPerQN());
			List<MIDIFileElement> read = ReadTrack(r);

			// The end-of-track element takes the tick of the last event, 100200.
			Assert.Equal(new[] { 0, 0, 0, 200, 200, 200, 200, 100200, 100200 }, read.ConvertAll(e => e.Tick));
			Assert.Equal(new byte[] { 0xFF, 0x51, 0x03, 0x07, 0xA1, 0x20 }, read[0].Data);
			Assert.Equal(new byte[] { 0xC0, 0x05 }, read[1].Data);
			// A note on with velocity 0 comes back as a note off.
			Assert.Equal(new byte[] { 0x80, 60, 64 }, read[3].Data);
			Assert.Equal(new byte[] { 0xF0, 0x7E, 0x7F, 0x09, 0x01, 0xF7 }, read[4].Data);
			Assert.Equal(dump, read[5].Data);
			Assert.Equal(text, read[6].Data);
			Assert.Equal(new byte[] { 0xB0, 7, 90 }, read[7].Data);
			Assert.Equal(new byte[] { 0xFF, 0x2F, 0x00 }, read[8].Data);
		}

		[Fact]
		public void SmfReaderFollowsRunningStatusAndEscapedSysEx()
		{
			// Delta 0x10 with no status byte reuses 0x90 by running status, giving tick 16. F7 02
			// 43 10 is an escaped SysEx, which the reader returns wrapped as F0 … F7.
			byte[] track = {
				0x00, 0x90, 60, 100,
				0x10, 62, 100,
				0x00, 0xF7, 0x02, 0x43, 0x10,
				0x00, 0xFF, 0x2F, 0x00 };
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			// MTrk followed by a big-endian length; only the low byte is set, which holds this
			// 16-byte track.
			bw.Write(new byte[] { 0x4D, 0x54, 0x72, 0x6B, 0, 0, 0, (byte)track.Length });
			bw.Write(track);

			List<MIDIFileElement> read = ReadTrack(new MIDIReader(new BinaryReader(new MemoryStream(ms.ToArray()))));

			Assert.Equal(4, read.Count);
			Assert.Equal(16, read[1].Tick);
			Assert.Equal(new byte[] { 0x90, 62, 100 }, read[1].Data);
			Assert.Equal(new byte[] { 0xF0, 0x43, 0x10, 0xF7 }, read[2].Data);
		}

		[Fact]
		public void SmfWriterSkipsWhatATrackCannotHold()
		{
			MemoryStream ms = new MemoryStream();
			MIDIWriter w = new MIDIWriter(new BinaryWriter(ms));
			w.WriteMTrkHeader();
			w.PreserveTrackLength();
			w.WriteData(E(100, 0x90, 60, 100));
			w.WriteData(E(50, 0x90, 61, 100));          // earlier than the last event
			w.WriteData(E(120, 0x90, 62));              // too short
			w.WriteData(E(120, 0xC0, 0x80));            // data byte out of range
			w.WriteData(E(120, 0xF0, 0x01, 0x02));      // SysEx without F7
			w.WriteEndOfTrack();
			w.WriteData(E(200, 0x90, 63, 100));         // after the end of the track
			w.DelayWriteTrackLength();

			// No MThd was written, so reading starts straight at the MTrk chunk.
			List<MIDIFileElement> read = ReadTrack(new MIDIReader(new BinaryReader(new MemoryStream(ms.ToArray()))));

			Assert.Equal(2, read.Count);
			Assert.Equal(new byte[] { 0x90, 60, 100 }, read[0].Data);
			// End of track keeps tick 100 from the last accepted event, not the 120 of the skipped
			// ones.
			Assert.Equal(100, read[1].Tick);
			Assert.Equal(new byte[] { 0xFF, 0x2F, 0x00 }, read[1].Data);
		}

		[Fact]
		public void NmdWrittenIsReadBackTrackByTrack()
		{
			MemoryStream ms = new MemoryStream();
			NMDWriter w = new NMDWriter(new BinaryWriter(ms));
			w.WriteNMDHeader();
			w.WriteNMDVersion();
			w.WriteNMDInfo(new NMDFileInfo { Title = "曲", AnPerQN = 480, TrackCount = 2 });
			for (int t = 0; t < 2; t++)
			{
				w.WriteTrackInfo(new NMDTrackInfo { Title = "Track" + t, TrackInst = "GM", IsDrumTrack = t == 1, SendBUSNum = t, SendCH = (byte)(9 * t), RecBUSNum = 1, RecNormal = true, RecExclusive = false });
				w.WriteData(new NMDFileElement { Tick = 240 * (t + 1), NMDDataType = NMDDataTypeFlag.IsMIDI, Data = new byte[] { 0x90, 60, 100 } });
				w.WriteData(new NMDFileElement { Tick = 960, NMDDataType = NMDDataTypeFlag.IsEndOfTrack });
				w.WriteData(new NMDFileElement { Tick = 990, NMDDataType = NMDDataTypeFlag.IsMIDI, Data = new byte[] { 0x80, 60, 64 } });
			}

			NMDReader r = new NMDReader(new BinaryReader(new MemoryStream(ms.ToArray())));
			Assert.True(r.ReadNMDHeader());
			// WriteNMDVersion takes no argument, and the reader gets 100 back from it.
			Assert.Equal(100, r.ReadNMDVersion());
			NMDFileInfo info = r.ReadNMDInfo();
			Assert.Equal("曲", info.Title);
			Assert.Equal(480, info.AnPerQN);
			Assert.Equal(2, info.TrackCount);
			for (int t = 0; t < 2; t++)
			{
				NMDTrackInfo track = r.ReadTrackInfo();
				Assert.Equal("Track" + t, track.Title);
				Assert.Equal(t == 1, track.IsDrumTrack);
				Assert.Equal((byte)(9 * t), track.SendCH);
				NMDFileElement note = r.ReadData();
				Assert.Equal(240 * (t + 1), note.Tick);
				Assert.Equal(new byte[] { 0x90, 60, 100 }, (byte[])note.Data);
				Assert.False(r.ReachEndOfTrack);
				// After the end-of-track element the next ReadTrackInfo reads the following track,
				// so the element written after IsEndOfTrack is never returned.
				Assert.Equal(960, r.ReadData().Tick);
				Assert.True(r.ReachEndOfTrack);
			}
		}
	}
}
