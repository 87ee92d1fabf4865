/*
 * Writes the NMD layout that NMDReader reads: header string, version, file info, then for each
 * track its settings and data records ending with an end-of-track record. After that record,
 * WriteData ignores input until WriteTrackInfo starts the next track.
 */
using System;
using System.IO;

namespace NextMIDI110.File
{
    public class NMDWriter {
        private const int DataType_MIDI = 0;
        private const int DataType_EOT = 2;

        private BinaryWriter bw;
        private bool TrackClosed = false;
        public NMDWriter(FileStream output) {
            bw = new BinaryWriter(output);
        }
        public NMDWriter(BinaryWriter output) {
            bw = output;
        }
        public void WriteNMDHeader() {
            try {
                bw.Write("NMDFile");
            } catch (Exception ex) {
                throw ex;
            }
        }
        public void WriteNMDVersion() {
            try {
                bw.Write((int)100);
            } catch (Exception ex) {
                throw ex;
            }
        }
        public void WriteNMDInfo(NMDFileInfo InfoData) {
            try {
                bw.Write(InfoData.Title);
                bw.Write(InfoData.AnPerQN);
                bw.Write(InfoData.TrackCount);
            } catch (Exception ex) {
                throw ex;
            }
        }
        public void WriteTrackInfo(NMDTrackInfo InfoData) {
            try {
                bw.Write(InfoData.Title);
                bw.Write(InfoData.TrackInst);
                bw.Write(InfoData.IsDrumTrack);
                bw.Write(InfoData.SendBUSNum);
                bw.Write(InfoData.SendCH);
                bw.Write(InfoData.RecBUSNum);
                bw.Write(InfoData.RecNormal);
                bw.Write(InfoData.RecExclusive);

                TrackClosed = false;
            } catch (Exception ex) {
                throw ex;
            }

        }
        public void WriteData(NMDFileElement data) {
            if (TrackClosed) {
                return;
            }
            try {
                // A type 0 record is tick, type, byte count, then the bytes, so Data must hold a
                // byte array. A type 2 record is tick and type only. Records of any other type are
                // not written.
                if (data.NMDDataType == DataType_MIDI) {
                    bw.Write(data.Tick);
                    bw.Write(data.NMDDataType);
                    bw.Write(((byte[])data.Data).Length);
                    bw.Write((byte[])data.Data);
                } else if (data.NMDDataType == DataType_EOT) {
                    bw.Write(data.Tick);
                    bw.Write(data.NMDDataType);
                    TrackClosed = true;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// BinaryWriter.Close flushes the data and closes the underlying stream.
        /// </summary>
        public void Close() {
            if (bw == null) {
                return;
            }
            bw.Close();
        }
    }
}
