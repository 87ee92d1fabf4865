/*
 * Reads a Standard MIDI File sequentially from one BinaryReader, so the methods must be called in
 * file order. The header comes first: the MThd ID, the header length, the format, the track count
 * and the time division. Then, for each track, come the MTrk ID and ReadTrackLength, followed by
 * ReadData until ReachEndOfTrack is true. ReadData turns each delta-time and event into a
 * MIDIFileElement with an absolute tick, takes the status from the previous event under running
 * status, and rewrites note-ons with velocity 0 as note-offs. A count of the bytes consumed in the
 * current track decides when the track ends.
 */
using System;
using NextMIDI110.DataElement;
using System.IO;

namespace NextMIDI110.File {
	public class MIDIReader{

		BinaryReader br;

		public MIDIReader(FileStream input) {
			this.br = new BinaryReader(input);
		}
		public MIDIReader(BinaryReader input) {
			this.br = input;
		}

		#region MThdチャンク・MTrkチャンク操作メソッド

		public bool ReadMThdHeader() {
			try {
				// BinaryReader reads little-endian, so the constant holds the four chunk-ID bytes
				// in reverse order; any read failure is reported as false rather than thrown.
				if(br.ReadUInt32() == 0x6468544D) {
					return true;
				}
				else {
					return false;
				}
			}
			catch { return false; }
		}
		public uint ReadMThdHeaderLength() {
			try {
				byte[] data = br.ReadBytes(4);
				if(data == null) { throw new IOException("MThdヘッダを読み取れません。"); }
				if(data.Length < 4) { throw new IOException("MThdヘッダを読み取れません。"); }
				// The length and the other header fields are big-endian, so the bytes are
				// assembled by hand; 00 00 00 06 gives 6.
				return Convert.ToUInt32((data[0] << 24) | (data[1] << 16) | (data[2] << 8) | data[3]);
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		public int ReadMIDIFormat() {
			try {
				byte[] data = br.ReadBytes(2);
				if(data == null) { throw new IOException("MThdヘッダを読み取れません。"); }
				if(data.Length < 2) { throw new IOException("MThdヘッダを読み取れません。"); }
				int ret = Convert.ToInt32((data[0] << 8) | data[1]);
				return ret;
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		/// <summary>
		/// ファイル内のトラック数を返す
		/// </summary>
		public int ReadTrackCount() {
			try {
				int data = (br.ReadByte() << 8) | br.ReadByte();
				return data;
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		public int ReadAnPerQN() {
			try {
				int data = (br.ReadByte() << 8) | br.ReadByte();
				// With the top bit set the division is SMPTE-based and -1 is returned; otherwise
				// it is ticks per quarter note, so 01 E0 gives 480.
				if((data & 0x8000) == 0x8000) {
					//フレームタイム単位が指定されている
					return -1;
				}
				else {
					//クオータータイム単位が指定されている
					return data;
				}
			}
			catch(Exception ex) {
				throw ex;
			}
		}

		public bool ReadMTrkHeader() {
			try {
				if(br.ReadUInt32() == 0x6B72544D) {
					return true;
				}
				else {
					return false;
				}
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		private uint p_TrackLength;
		private uint p_TrackSeekPoint;
		private int p_Tick;
		private bool p_ReachEndOfTrack;
		public uint ReadTrackLength() {
			try {
				// Starting a track resets the byte count, the tick accumulator and the end flag,
				// so this must run before the track's first ReadData.
				p_TrackLength = Convert.ToUInt32(br.ReadByte() << 24 | br.ReadByte() << 16 | br.ReadByte() << 8 | br.ReadByte());
				p_TrackSeekPoint = 0;
				p_Tick = 0;
				p_ReachEndOfTrack = false;
				return p_TrackLength;
			} catch(Exception ex) {
				throw ex;
			}
		}

		private byte p_LastStatus = 0;
		public MIDIFileElement ReadData() {
			// Once the track has ended, further calls return an empty element without reading
			// anything.
			if(this.p_ReachEndOfTrack) {
				return new MIDIFileElement();
			}
			// Delta-times accumulate, so Tick counts from the start of the track.
			this.p_Tick += this.ReadDelta();
			MIDIFileElement ret = new MIDIFileElement();
			ret.Tick = this.p_Tick;
			byte[] data=ReadBytes();
			if(data != null&&data.Length>=1){
				p_LastStatus = data[0];
			}
			ret.Data = NoteOffAdjust(data);
			// The track ends only when the consumed count equals the declared length exactly.
			if(p_TrackSeekPoint == this.p_TrackLength) {
				p_ReachEndOfTrack = true;
			}
			return ret;
		}
		
		/// <summary>
		/// Decodes a variable-length quantity in which each byte adds 7 bits and a set top bit
		/// means more bytes follow. For 81 00 the loop adds 1 and shifts to 128, then adds 0 and
		/// shifts to 16384, and the final shift right gives 128.
		/// </summary>
		private int ReadDelta() {
			byte[] temp=new byte[256];
			int i = 0;
			while(true) {
				temp[i] = this.br.ReadByte();
				this.p_TrackSeekPoint++;
				if((temp[i] & 0x80) != 0x80) {
					break;
				}
				i++;
			}
			int d=0;
			for(int j = 0; j <= i; j++) {
				d += temp[j] & 0x7f;
				d <<= 7;
			}
			d >>= 7;
			i = 0;
			return d;
		}
		private byte[] ReadBytes() {
			byte[] data = new byte[256];
			data[0] = this.br.ReadByte();
			this.p_TrackSeekPoint++;
			bool IsRunning = false;
			// A byte below 0x80 is a data byte, so it moves to data[1] and the previous status is
			// reused without reading a status byte.
			if((data[0] & 0xf0) < 0x80) {
				data[1] = data[0];
				data[0] = this.p_LastStatus;
				IsRunning = true;
			}
			// Note off, note on, key pressure, control change and pitch bend carry two data bytes;
			// program change and channel pressure carry one.
			switch(data[0]&0xf0) {
				case 0x80: case 0x90:
				case 0xA0: case 0xB0:
				case 0xE0:
					if(!IsRunning) {
						data[1] = this.br.ReadByte();
						p_TrackSeekPoint++;
					}
					data[2] = this.br.ReadByte();
					p_TrackSeekPoint++;
					return new byte[] { data[0], data[1], data[2] };
				case 0xC0: case 0xD0:
					if(!IsRunning) {
						data[1] = this.br.ReadByte();
						p_TrackSeekPoint++;
					}
					return new byte[] { data[0], data[1] };
				case 0xF0:
					switch(data[0]) {
						case 0xF0:
							int lenf0 = data[1];
							if(!IsRunning) {
								lenf0 = ReadDelta();
							}
							// The SysEx length is read as a variable-length quantity.
							byte[] retf0 = new byte[1+lenf0];
							retf0[0] = data[0];
							for(int i=0;i<lenf0;i++){
								retf0[1 + i]=br.ReadByte();
								p_TrackSeekPoint++;
							}
							return retf0;
						case 0xF7:
							int lenf7 = data[1];
							if(!IsRunning) {
								lenf7 = ReadDelta();
							}
							// An F7 event is rebuilt as F0, the payload, then F7, so it comes out
							// in the same shape as an exclusive message that starts with F0.
							byte[] retf7 = new byte[2 + lenf7];
							retf7[0] = 0xF0;
							for(int i=0;i<lenf7;i++){
								retf7[1 + i]=br.ReadByte();
								p_TrackSeekPoint++;
							}
							retf7[1 + lenf7] = 0xF7;
							return retf7;
						case 0xff:
							if(!IsRunning){
								data[1]=br.ReadByte();
								this.p_TrackSeekPoint++;
							}
							int lenff = ReadDelta();
							data[2]=(byte)lenff;
							// The meta length is also read as a variable-length quantity, then the
							// result is trimmed to FF, type, length, and payload.
							byte[] ret = new byte[3 + lenff];
							for(int i=0;i<3;i++){
								ret[i]=data[i];
							}
							for(int i=0;i<lenff;i++){
								ret[3+i]=br.ReadByte();
								p_TrackSeekPoint++;
							}
							return ret;
						// Any other system status yields null, which NoteOffAdjust passes through
						// and ReadData stores as the element's data.
						default:
							return null;
					}
				default:
					return null;
			}
		}
		
		private byte[] NoteOffAdjust(byte[] data) {
			if(data == null) {
				return null;
			}
			if(data.Length !=3) {
				return data;
			}
			// A note-on with velocity 0 becomes a note-off on the same channel with velocity 64,
			// so 93 3C 00 becomes 83 3C 40; the array is changed in place.
			if((data[0] & 0xf0) == 0x90 && data[2] == 0) {
				data[0] = (byte)(0x80 + (data[0] & 0x0f));
				data[2] = 64;
			}
			return data;
		}

		public void Close() {
			if(br == null) {
				return;
			}
			// Closing the BinaryReader also closes the stream it wraps.
			br.Close();
		}
		
		public bool ReachEndOfTrack {
			get { return p_ReachEndOfTrack; }
		}
		#endregion
	}
}
