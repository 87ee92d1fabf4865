/*
 * Writes a Standard MIDI File through a BinaryWriter, with every multi-byte number in big-endian
 * order. The caller writes the header chunk piece by piece: WriteMThdHeader,
 * WriteMThdHeaderLength, WriteMIDIFormat, WriteTrackCount and WriteAnPerQN. For each track it then
 * calls WriteMTrkHeader and PreserveTrackLength, passes events in tick order to WriteData, ends
 * with WriteEndOfTrack, and calls DelayWriteTrackLength to fill in the reserved length. WriteData
 * turns absolute ticks into delta times using p_DeltaSum and adds every byte it writes to
 * p_TrackLength. The stream must support seeking so the length can be patched.
 */
using System;
using System.IO;

namespace NextMIDI110.File
{
    /// <summary>
    /// SMFの書込みを行う機能を提供します。
    /// </summary>
    public class MIDIWriter
    {
        public MIDIWriter(FileStream output)
        {
            // The BinaryWriter created here closes this FileStream when Close is called.
            bw = new BinaryWriter(output);
        }

        public MIDIWriter(BinaryWriter output)
        {
            bw = output;
        }

        private BinaryWriter bw;
        /// <summary>
        /// Tick of the last event written to the current track; each delta is measured from it.
        /// </summary>
        private int p_DeltaSum;
        /// <summary>
        /// Set once an end-of-track event is written; WriteData then ignores further events until
        /// the next WriteMTrkHeader.
        /// </summary>
        private bool TrackClosed;

        /// <summary>
        /// MThd文字列を書き込みます。
        /// </summary>
        public void WriteMThdHeader()
        {
            try
            {
                bw.Write(new Byte[] { 0x4D, 0x54, 0x68, 0x64 });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 末尾にMThdのDataLengthを書き込みます。
        /// </summary>
        public void WriteMThdHeaderLength()
        {
            try
            {
                bw.Write(new Byte[] { 0x00, 0x00, 0x00, 0x06 });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MIDIファイルフォーマットの定数を書き込みます。
        /// </summary>
        public void WriteMIDIFormat()
        {
            try
            {
                // Format 1 means several tracks that are played together.
                bw.Write(new Byte[] { 0x00, 0x01 });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 現在のファイルに書かれているMTrkの数を書き込みます。
        /// </summary>
        public void WriteTrackCount(Int16 Count)
        {
            try
            {
                // BinaryWriter would write an Int16 low byte first, so the two bytes are split by
                // hand; a count of 3 is written as 00 03.
                bw.Write(new Byte[] { (Byte)((Count & 0xFF00) >> 8), (Byte)((Count & 0x00FF)) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// AnPerQN(時間単位)の値を書き込みます
        /// </summary>
        public void WriteAnPerQN(Int16 AnPerQN)
        {
            try
            {
                // The same big-endian split is used here; 480 ticks per quarter note becomes 01
                // E0.
                bw.Write(new Byte[] { (Byte)((AnPerQN & 0xFF00) >> 8), (Byte)((AnPerQN & 0x00FF)) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MTrk文字列を書き込みます。
        /// </summary>
        public void WriteMTrkHeader()
        {
            try
            {
                bw.Write(new Byte[] { 0x4D, 0x54, 0x72, 0x6B });
                // Starting a track resets the end flag, the byte count and the delta origin, so
                // each track's first delta is measured from tick 0.
                TrackClosed = false;
                p_TrackLength = 0;
                p_DeltaSum = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stream offset of the four placeholder bytes for the current track's length.
        /// </summary>
        private Int32 p_TrackLengthPoint;
        /// <summary>
        /// Bytes written by WriteData since WriteMTrkHeader; the length placeholder itself is not
        /// counted.
        /// </summary>
        private UInt32 p_TrackLength;
        /// <summary>
        /// このMTrkのデータ長情報用に予約領域を確保します。
        /// </summary>
        public void PreserveTrackLength()
        {
            try
            {
                // The position is converted to Int32, so a stream past int.MaxValue bytes throws
                // an OverflowException here.
                p_TrackLengthPoint = Convert.ToInt32(bw.BaseStream.Position);
                bw.Write(new Byte[] { 0x00, 0x00, 0x00, 0x00 });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 現在のMTrkのデータ長情報を遅延書込みします。
        /// </summary>
        public void DelayWriteTrackLength()
        {
            try
            {
                // The current position is saved so that writing can resume at the end after the
                // length is patched.
                int CurPos = Convert.ToInt32(bw.BaseStream.Position);
                bw.Seek(p_TrackLengthPoint, SeekOrigin.Begin);
                // The length is written most significant byte first, so 291 bytes (0x123) become
                // 00 00 01 23.
                bw.Write(new Byte[] { (Byte)(p_TrackLength >> 24), (Byte)(p_TrackLength >> 16), (Byte)(p_TrackLength >> 8), (Byte)(p_TrackLength >> 0) });
                bw.Seek(CurPos, SeekOrigin.Begin);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// データの書き込みを行います。
        /// </summary>
        public void WriteData(MIDIFileElement data)
        {
            try
            {
                // Events earlier than the previous one are dropped because a delta time cannot be
                // negative, so events must arrive sorted by tick.
                if (data.Tick < p_DeltaSum)
                {
                    return;
                }

                if (data.Data == null)
                {
                    return;
                }

                // Nothing is written after end-of-track.
                if (TrackClosed)
                {
                    return;
                }

                // Malformed messages are skipped without any error.
                if (!CheckData(data.Data))
                {
                    return;
                }

                // SysEx and meta events get their length as a variable-length quantity before the
                // delta is counted, so the track length matches what is actually written.
                Byte[] WriteData = ExclusiveConvert(data.Data);

                // Example: a previous event at 480 and this one at 960 give a delta of 480, which
                // is written as 83 60 and counted as 2 bytes.
                int Delta = data.Tick - p_DeltaSum;
                p_DeltaSum = data.Tick;

                p_TrackLength += (UInt32)WriteDelta(Delta);

                bw.Write(WriteData);
                p_TrackLength += (UInt32)WriteData.Length;
                // After FF 2F 00 is written, the track is closed.
                if (IsEndOfTrack(WriteData))
                {
                    TrackClosed = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Deltaタイムを書き出します。
        /// </summary>
        private Int32 WriteDelta(int DeltaTick)
        {
            // A negative delta writes nothing and counts 0 bytes.
            if (DeltaTick < 0) { return 0; }

            Int32 i = 0;

            try
            {
                // The delta is split into four 7-bit groups, most significant first. Values of
                // 2^28 or more do not fit in four groups and write nothing.
                int ext = DeltaTick >> 21;
                if (ext >= 128) { return 0; }
                int ex = (DeltaTick >> 14) - (ext << 7);
                int e = (DeltaTick >> 7) - (ext << 14) - (ex << 7);
                int Val = (DeltaTick - (ext << 21) - (ex << 14) - (e << 7));

                int[] Temp = new int[] { ext, ex, e, Val };

                Boolean IsValid = false;

                // Leading zero groups are skipped, and the last group is always written, so a
                // delta of 0 gives a single 00 byte. Every byte but the last has its top bit set.
                // i records 4 minus the index of the first written group, which is the number of
                // bytes written. Example: 480 has groups 0, 0, 3, 96, so output starts at index 2,
                // writes 83 60 and returns 2.
                for (int i2 = 0; i2 < 4; i2++)
                {
                    if (Temp[i2] != 0)
                    {
                        IsValid = true;
                    }
                    if (i2 == 0x03)
                    {
                        IsValid = true;
                    }
                    if (IsValid)
                    {
                        if (i == 0) { i = 4 - i2; }
                        if (i2 != 0x03)
                        {
                            bw.Write((Byte)(Temp[i2] | 0x80));
                        }
                        else
                        {
                            bw.Write((Byte)Temp[3]);
                        }

                    }



                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


            return i;
        }

        public void WriteEndOfTrack()
        {
            // The end-of-track event takes the last event's tick, so its delta is 0. It goes
            // through WriteData, so it is ignored if the track is already closed.
            MIDIFileElement WriteData = new MIDIFileElement();
            WriteData.Data = new Byte[] { 0xFF, 0x2F, 0x00 };
            WriteData.Tick = p_DeltaSum;
            this.WriteData(WriteData);
        }

        /// <summary>
        /// インスタンスを解放します。
        /// </summary>
        public void Close()
        {
            if (bw == null)
            {
                return;
            }
            bw.Close();
        }

        /// <summary>
        /// SMFの中で定義されているExclusiveを変換します。
        /// </summary>
        private Byte[] ExclusiveConvert(Byte[] data)
        {
            // Null input, empty input, and messages other than F0 or FF are returned as given.
            if (data == null)
            {
                return null;
            }
            if (data.Length == 0)
            {
                return data;
            }
            if (data[0] != 0xF0 && data[0] != 0xFF)
            {
                return data;
            }
            // SysEx is F0 and its body; a meta event is FF, type, its one-byte length and body.
            // Both go out with the body length as a variable-length quantity of 7-bit groups,
            // high group first, with the top bit set on every byte except the last.
            int head = (data[0] == 0xFF) ? 2 : 1;
            // head is the bytes kept before the length (F0, or FF and the type byte); skip is
            // where the body starts, which passes over the one-byte meta length.
            int skip = (data[0] == 0xFF) ? 3 : 1;
            int len = data.Length - skip;
            int n = 1;
            // n is the number of 7-bit groups the body length needs. Example: a SysEx with a
            // 200-byte body gives n = 2 and length bytes 81 48, since 1 × 128 + 72 = 200, while a
            // three-byte meta body keeps its single length byte 03.
            while (n < 5 && (len >> (7 * n)) != 0) { n++; }
            Byte[] WriteData = new Byte[head + n + len];

            Array.Copy(data, WriteData, head);
            for (int k = 0; k < n; k++)
            {
                WriteData[head + k] = (Byte)(((len >> (7 * (n - 1 - k))) & 0x7F) | (k < n - 1 ? 0x80 : 0x00));
            }
            // The body bytes follow the new length, including the closing F7 of a SysEx.
            Array.Copy(data, skip, WriteData, head + n, len);
            return WriteData;

        }

        /// <summary>
        /// 受信した配列がEndOfTrack(すなわちTrackの終了)を表す場合、Trueを返します。
        /// </summary>
        private Boolean IsEndOfTrack(Byte[] data)
        {
            // Only the exact three bytes FF 2F 00 count as end-of-track.
            if (data == null)
            {
                return false;
            }
            if (data.Length != 3)
            {
                return false;
            }
            if (data[0] != 0xFF)
            {
                return false;
            }
            if (data[1] != 0x2f)
            {
                return false;
            }
            if (data[2] != 0x00)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 受け取ったデータが正常であるかを返します。
        /// </summary>
        Boolean CheckData(Byte[] data)
        {
            if (data == null)
            {
                return false;
            }
            if (data.Length == 0)
            {
                return false;
            }
            // The high nibble of the status decides the shape. Note off, note on, poly pressure,
            // control change and pitch bend need two data bytes; program change and channel
            // pressure need one. Every data byte must be below 0x80.
            switch (data[0] & 0xF0)
            {
                case 0x80:
                case 0x90:
                case 0xA0:
                case 0xB0:
                case 0xE0:
                    if (data.Length != 3)
                    {
                        return false;
                    }
                    if (data[1] >= 0x80)
                    {
                        return false;
                    }
                    if (data[2] >= 0x80)
                    {
                        return false;
                    }
                    return true;
                case 0xC0:
                case 0xD0:
                    if (data.Length != 2)
                    {
                        return false;
                    }
                    if (data[1] >= 0x80)
                    {
                        return false;
                    }
                    return true;
                case 0xF0:
                    switch (data[0])
                    {
                        // A SysEx must end in F7 and must contain no earlier F7.
                        case 0xF0:
                            if (data[data.Length - 1] != 0xF7)
                            {
                                return false;
                            }
                            for (int i = 0; i < (data.Length - 1); i++)
                            {
                                if (data[i] == 0xF7)
                                {
                                    return false;
                                }
                            }
                            return true;
                        case 0xFF:
                            // A meta event is FF, type, length and then body. Its length is taken
                            // from one byte, so bodies of 256 bytes or more fail this check.
                            if (data.Length < 3)
                            {
                                return false;
                            }
                            if (data.Length == (data[2] + 3))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        // Other system messages, F1 to FE, are rejected.
                        default:
                            return false;
                    }
                default:
                    return false;
            }

        }
    }
}
