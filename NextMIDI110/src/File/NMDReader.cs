/*
 * Reads the binary NMD layout with a BinaryReader in the order NMDWriter produces it. That order
 * is the header string, a version int and the file info (title, AnPerQN, track count). Each track
 * then has its settings followed by data records up to an end-of-track record. ReadTrackInfo
 * clears the end-of-track flag, so it has to come before each track's ReadData loop.
 */
using System;
using System.IO;

namespace NextMIDI110.File
{
    public class NMDReader {
        private const int DataType_MIDI = 0;
        private const int DataType_EOT = 2;

        private BinaryReader br;
        private bool p_ReachEndOfTrack = false;
        public NMDReader(FileStream input) {
            br = new BinaryReader(input);
        }
        public NMDReader(BinaryReader input) {
            br = input;
        }
        public bool ReadNMDHeader() {
            try {
                // Any read failure, including a stream too short for the string, is reported as a
                // missing header.
                if (br.ReadString() == "NMDFile") {
                    return true;
                }
                return false;
            } catch {
                return false;
            }
        }
        public int ReadNMDVersion() {
            try {
                return br.ReadInt32();
            } catch(Exception ex) {
                throw ex;
            }
        }
        public NMDFileInfo ReadNMDInfo() {
            NMDFileInfo ReadValue = new NMDFileInfo();
            try {
                ReadValue.Title = br.ReadString();
                ReadValue.AnPerQN = br.ReadInt32();
                ReadValue.TrackCount = br.ReadInt32();
            } catch (Exception ex) {
                throw ex;
            }
            return ReadValue;
        }
        public NMDTrackInfo ReadTrackInfo() {
            NMDTrackInfo ReadValue = new NMDTrackInfo();
            try {
                ReadValue.Title = br.ReadString();
                ReadValue.TrackInst = br.ReadString();
                ReadValue.IsDrumTrack = br.ReadBoolean();
                ReadValue.SendBUSNum = br.ReadInt32();
                ReadValue.SendCH = br.ReadByte();
                ReadValue.RecBUSNum = br.ReadInt32();
                ReadValue.RecNormal = br.ReadBoolean();
                ReadValue.RecExclusive = br.ReadBoolean();

                p_ReachEndOfTrack = false;
            } catch (Exception ex) {
                throw ex;
            }
            return ReadValue;
        }
        /// <summary>
        /// Each record starts with a tick and a type code. Type 0 adds a length-prefixed byte
        /// block; type 2 ends the track and carries nothing more. Other codes leave Data null.
        /// After the end of a track, further calls return an empty element without reading.
        /// </summary>
        public NMDFileElement ReadData() {
            if (p_ReachEndOfTrack) {
                return new NMDFileElement();
            }
            NMDFileElement ReadValue = new NMDFileElement();
            try {
                ReadValue.Tick = br.ReadInt32();
                ReadValue.NMDDataType = br.ReadInt32();
                ReadValue.Data = null;
                switch(ReadValue.NMDDataType) {
                    case DataType_MIDI:
                        int Length = br.ReadInt32();
                        ReadValue.Data = br.ReadBytes(Length);
                        break;

                    case DataType_EOT:
                        p_ReachEndOfTrack = true;
                        break;
                }
            } catch (Exception ex) {
                throw ex;
            }
            return ReadValue;
        }
        /// <summary>
        /// BinaryReader.Close also closes the stream it wraps.
        /// </summary>
        public void Close() {
            if (br == null) {
                return;
            }
            br.Close();
        }

        public bool ReachEndOfTrack
        {
            get { return this.p_ReachEndOfTrack; }
        }
    }
}
