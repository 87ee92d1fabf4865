/*
 * Holds one song as an array of MIDITrack objects and is the single entry point for building,
 * loading, saving, querying and editing that array. Reset either builds a fixed 17-track layout or
 * loads an NMF file, and LoadMIDI parses a format-1 MIDI file chunk by chunk, turning each chunk
 * into NextMIDIData through the MIDIDataManager. Some results need several chunks, so they are
 * held in a pending list until complete. Callers address tracks by ID; every lookup maps an ID to
 * an array position with a linear search, so IDs stay valid across SortTrack and DeleteTrack.
 * TrackInfo wrappers from GetTrackInfo write edits back into the tracks through handlers that
 * re-raise this class's events, and undo events from the UndoManager are fanned out to every
 * track. UndoManagerSlot must be set before LoadNMF, SaveNMF or a successful LoadMIDI, and
 * MIDIDataManagerSlot before LoadMIDI, which returns false without it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
using System.Text;
using NextMIDI110;
using NextMIDI110.Data;
using NextMIDI110.DataElement;
using NextMIDI110.File;

namespace NextMIDI_110.Data
{
    /// <summary>
    /// A track has two handles: its position in p_Data, called the track number here, and the ID
    /// its MIDITrack carries. Public methods take IDs and convert them with GetTrackNum, so a
    /// number found before a SortTrack, DeleteTrack or AddTrack may point at another track
    /// afterwards while the ID still finds the same one.
    /// </summary>
    public class MIDIData
    {
        /// <summary>
        /// Assigned only through UndoManagerSlot, whose setter also subscribes the three undo
        /// handlers; LoadNMF, SaveNMF and the success path of LoadMIDI read its StateID or call
        /// Clear without a null check.
        /// </summary>
        UndoManager p_UndoManager;
        /// <summary>
        /// Converts raw MIDI bytes into NextMIDIData and owns the regex cache used while combining
        /// chunks; LoadMIDI returns false straight away while this is null.
        /// </summary>
        MIDIDataManager mididatamanager;

        string p_Title;
        /// <summary>
        /// Starts at 480 and is put back to 480 when LoadMIDI rejects a negative value; SaveNMF
        /// writes it as is and SaveMIDI casts it to short.
        /// </summary>
        private int p_AnPerQN = 480;

        /// <summary>
        /// The whole song; may be null after DeleteTrack removes the last track, so most members
        /// test for null first and treat it as an empty song.
        /// </summary>
        MIDITrack[] p_Data;

        /// <summary>
        /// Copied into TrackInst of each track created by the default Reset, LoadMIDI and AddTrack;
        /// changing DefaultInstMap later does not touch tracks that already exist.
        /// </summary>
        string p_DefaultInstMap = "";

        bool p_OnceSaved;
        /// <summary>
        /// Emptied at the start of each load so a load that throws or returns false leaves it
        /// empty; set only by SaveNMF and by LoadNMF once the file has been read.
        /// </summary>
        string p_FilePath = "";
        /// <summary>
        /// The UndoManager StateID captured by SaveNMF and LoadNMF, exposed through SaveStateID.
        /// </summary>
        int p_SaveStateID = 0;
        int p_BufferID = 0;

        public MIDIData()
        {
        }

        /// <summary>
        /// つねにデフォルト設定でリセットします。
        /// </summary>
        public void Reset()
        {
            // Reset(string, manager) clears the path again itself; passing "default" makes it take
            // the built-in layout branch, so the null manager is never handed to LoadNMF here.
            p_FilePath = "";
            Reset("default", null);
        }

        /// <summary>
        /// 編集データをリセットします。
        /// </summary>
        public void Reset(string ResetDataPath, IMIDIDataManager manager)
        {
            if (p_Data == null)
            {
                p_Data = new MIDITrack[17];
            }

            // "default" is the only value that selects the built-in layout; any other string is
            // treated as an NMF path and loaded with the given manager.
            if (ResetDataPath == "default")
            {
                // 新規の場合。
                p_Title = "新規";

                // A new array on each default reset, so tracks from the previous song are dropped
                // even if p_Data already existed. Slot 0 is the information track and slots 1 to
                // 16 hold one track per send channel.
                p_Data = new MIDITrack[17];

                // Track 0 gets RecExclusive while tracks 1 to 16 get RecNormal; it also gets no
                // SendCH and no TrackInst.
                p_Data[0] = new MIDITrack();
                p_Data[0].EnableUndo = true;
                p_Data[0].Title = "Information";
                p_Data[0].CHAdjust = true;
                p_Data[0].RecExclusive = true;

                // FDCnt runs 0 to 15 and fills index FDCnt + 1 with SendCH FDCnt; for example
                // FDCnt 0 gives p_Data[1] titled "Track 1" sending on channel 0, and FDCnt 15
                // gives p_Data[16] titled "Track 16" on channel 15.
                for (byte FDCnt = 0; FDCnt < 16; FDCnt++)
                {
                    p_Data[FDCnt + 1] = new MIDITrack();
                    p_Data[FDCnt + 1].EnableUndo = true;
                    p_Data[FDCnt + 1].Title = "Track " + (FDCnt + 1).ToString();
                    p_Data[FDCnt + 1].TrackInst = p_DefaultInstMap;
                    p_Data[FDCnt + 1].CHAdjust = true;
                    p_Data[FDCnt + 1].SendCH = FDCnt;
                    p_Data[FDCnt + 1].RecNormal = true;
                }

                // Index 10 was filled with FDCnt 9, so this is "Track 10" with SendCH 9, the
                // zero-based number of MIDI channel 10, which General MIDI uses for percussion.
                p_Data[10].IsDrumTrack = true;
            }
            else
            {
                LoadNMF(ResetDataPath, manager);
            }

            // Runs on both branches, so after loading a file through Reset the FilePath property
            // is empty; on that branch LoadNMF has already raised Replaced and TrackListChanged
            // once, and they are raised again here.
            p_FilePath = "";
            // Replaced is raised before TrackListChanged, so subscribers that drop cached data on
            // Replaced have done so before any track list handler runs.
            OnReplaced();
            OnTrackListChanged();
        }

        #region イベント

        /// <summary>
        /// Titleプロパティが変更されたときに発生します。
        /// </summary>
        public event EventHandler TitleChanged;

        protected void OnTitleChanged()
        {

        }

        /// <summary>
        /// TrackInfoが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> TrackInfoChanged;

        protected void OnTrackInfoChanged(int TrackID)
        {
            // The null check skips raising when nothing is subscribed; the other On... raisers in
            // this region use the same pattern.
            if (TrackInfoChanged != null)
            {
                TrackInfoChanged(this, new IDEventArgs(TrackID));
            }
        }

        /// <summary>
        /// TrackTitleが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> TrackTitleChanged;

        protected void OnTrackTitleChanged(int TrackID)
        {
            if (TrackTitleChanged != null)
            {
                TrackTitleChanged(this, new IDEventArgs(TrackID));
            }
        }

        /// <summary>
        /// TrackInstが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> TrackInstChanged;

        protected void OnTrackInstChanged(int TrackID)
        {
            if (TrackInstChanged != null)
            {
                TrackInstChanged(this, new IDEventArgs(TrackID));
            }
        }

        /// <summary>
        /// IsDrumTrackが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> IsDrumTrackChanged;

        protected void OnIsDrumTrackChanged(int TrackID)
        {
            if (IsDrumTrackChanged != null)
            {
                IsDrumTrackChanged(this, new IDEventArgs(TrackID));
            }
        }

        /// <summary>
        /// SendBUSNumが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> SendBUSNumChanged;

        protected void OnSendBUSNumChanged(int TrackID)
        {
            if (SendBUSNumChanged != null)
            {
                SendBUSNumChanged(this, new IDEventArgs(TrackID));
            }
        }

        /// <summary>
        /// SendCHが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> SendCHChanged;

        protected void OnSendCHChanged(int TrackID)
        {
            if (SendCHChanged != null)
            {
                SendCHChanged(this, new IDEventArgs(TrackID));
            }
        }

        /// <summary>
        /// RecBUSNumが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> RecBUSNumChanged;

        /// <summary>
        /// RecNormalが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> RecNormalChanged;

        /// <summary>
        /// RecExclusiveが変更されたときに発生します。
        /// </summary>
        public event EventHandler<IDEventArgs> RecExclusiveChanged;

        /// <summary>
        /// TrackListが変更されたときに発生します。
        /// </summary>
        public event EventHandler TrackListChanged;

        /// <summary>
        /// Raised by Reset, LoadNMF, a successful LoadMIDI, AddTrack, SortTrack, and by DeleteTrack
        /// when at least one track remains.
        /// </summary>
        protected void OnTrackListChanged()
        {
            if (TrackListChanged != null)
            {
                TrackListChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 内部データが置き換えられたときに発生します。
        /// メソッドをまたがっても有効なキャッシュ等を使用している場合はすべての内部データをクリアするようにしてください。
        /// </summary>
        public event EventHandler Replaced;

        /// <summary>
        /// Raised only when the whole array is replaced, by Reset, LoadNMF and a successful
        /// LoadMIDI; single-track edits and additions do not raise it.
        /// </summary>
        protected void OnReplaced()
        {
            if (Replaced != null)
            {
                Replaced(this, new EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// 現在の状態を新たな要素として取得します。
        /// </summary>
        private void UndoManager_StateCreated(object sender, EventArgs e)
        {
            // Runs when the UndoManager creates a state; each non-null track records its own
            // snapshot under the manager's current StateID, so every track holds a state for the
            // same ID.
            if (p_UndoManager == null)
            {
                return;
            }

            if (p_Data == null)
            {
                return;
            }

            // Null entries are skipped here and in the other two undo handlers, so a gap in the
            // array does not stop the other tracks from recording.
            for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
            {
                if (p_Data[TrackCnt] != null)
                {
                    p_Data[TrackCnt].CreateState(p_UndoManager.StateID);
                }
            }
        }

        /// <summary>
        /// 指定した要素に状態を変形します。
        /// </summary>
        private void UndoManager_StateBack(object sender, EventArgs e)
        {
            // Each non-null track is asked to return to the state stored under the StateID that
            // the manager reports at the moment the event arrives.
            if (p_UndoManager == null)
            {
                return;
            }

            if (p_Data == null)
            {
                return;
            }

            for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
            {
                if (p_Data[TrackCnt] != null)
                {
                    p_Data[TrackCnt].BackState(p_UndoManager.StateID);
                }
            }
        }

        /// <summary>
        /// 指定した要素に状態を変形します。
        /// </summary>
        private void UndoManager_StateForward(object sender, EventArgs e)
        {
            // Same walk as the back handler, but each track moves forward to the state stored
            // under the manager's current StateID.
            if (p_UndoManager == null)
            {
                return;
            }

            if (p_Data == null)
            {
                return;
            }

            for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
            {
                if (p_Data[TrackCnt] != null)
                {
                    p_Data[TrackCnt].ForwardState(p_UndoManager.StateID);
                }
            }
        }

        /// <summary>
        /// NMFファイルを読み込みます。
        /// </summary>
        public bool LoadNMF(string FilePath, IMIDIDataManager manager)
        {
            // Cleared before reading so an exception thrown by the reader leaves FilePath empty
            // rather than pointing at the previous file.
            p_FilePath = "";

            NMDAutoReader r = new NMDAutoReader();
            // The manager is only passed through to the reader; the result carries the tracks,
            // title and AnPerQN read from the file.
            NMDFileData DirectReadData = r.Read(FilePath, manager);

            p_AnPerQN = DirectReadData.AnPerQN;

            p_Title = DirectReadData.Title;
            // The tracks come from NMMath.CloneArray of the read data, and the title and AnPerQN
            // are taken over directly.
            p_Data = NMMath.CloneArray<MIDITrack>(DirectReadData.Data);

            if (p_Data != null)
            {
                // Every loaded track gets undo enabled; the loop indexes each entry without a null
                // check, so the loaded array is expected to hold no null entries.
                for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
                {
                    p_Data[TrackCnt].EnableUndo = true;
                }
            }

            p_FilePath = FilePath;
            // The StateID is captured before Clear runs, so SaveStateID holds the value the
            // manager had before clearing.
            p_SaveStateID = p_UndoManager.StateID;

            p_UndoManager.Clear();

            // Raised after the undo history is cleared, so listeners see the new song with an
            // empty history.
            OnReplaced();
            OnTrackListChanged();

            // Once this line is reached the result is always true; failures inside the reader or
            // the undo manager surface as exceptions rather than false.
            return true;
        }

        /// <summary>
        /// NMFファイルにセーブします。
        /// </summary>
        public void SaveNMF(string FilePath)
        {
            NMDAutoWriter w = new NMDAutoWriter();

            NMDFileData DirectWriteData = new NMDFileData();
            // The live track array is handed to the writer as is, unlike SaveMIDI, which passes
            // the result of NMMath.CloneArray.
            DirectWriteData.Data = p_Data;
            DirectWriteData.AnPerQN = p_AnPerQN;
            DirectWriteData.Title = p_Title;

            w.Write(FilePath, DirectWriteData);

            // Only NMF saves update FilePath and SaveStateID; SaveMIDI changes neither.
            p_FilePath = FilePath;
            p_SaveStateID = p_UndoManager.StateID;
        }

        /// <summary>
        /// MIDIファイルを読み込みます。
        /// </summary>
        public bool LoadMIDI(string FilePath)
        {
            // LoadMIDI never sets the path again, so after importing a MIDI file FilePath stays
            // empty until an NMF save.
            p_FilePath = "";

            if (mididatamanager == null)
            {
                return false;
            }

            // Any exception from opening the file or from the reader makes the method return
            // false. Once the track array below has been assigned, a failure leaves p_Data holding
            // the tracks built so far, without Replaced being raised.
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                MIDIReader mfr = new MIDIReader(fs);

                // ヘッダチャンクを読み込む
                if (!mfr.ReadMThdHeader())
                {
                    mfr.Close();
                    return false;
                }

                // ヘッダチャンク長&6チェック
                if (mfr.ReadMThdHeaderLength() != 6)
                {
                    mfr.Close();
                    return false;
                }

                // フォーマットが1でない場合はNG
                if (mfr.ReadMIDIFormat() != 1)
                {
                    mfr.Close();
                    return false;
                }

                // トラック数を取得
                int TrackCount = mfr.ReadTrackCount();
                // Files declaring more than 256 tracks are rejected before any track array is
                // allocated.
                if (TrackCount > 256)
                {
                    mfr.Close();
                    return false;
                }

                // 分解能四分音符を取得
                p_AnPerQN = mfr.ReadAnPerQN();
                // A negative value is rejected, and the field is put back to 480 first so the
                // object does not keep the bad value.
                if (p_AnPerQN < 0)
                {
                    p_AnPerQN = 480;
                    mfr.Close();
                    return false;
                }

                // Reset so the first track-name meta event of this file becomes the song title;
                // see LoadSpecialData.
                MIDITitleRead = false;
                p_Title = "";
                // The array is sized from the header count, and each slot is filled as its MTrk
                // chunk is read.
                p_Data = new MIDITrack[TrackCount];

                for (int TrackCnt = 0; TrackCnt < TrackCount; TrackCnt++)
                {
                    // トラックヘッダを読み込む
                    if (!mfr.ReadMTrkHeader())
                    {
                        mfr.Close();
                        return false;
                    }

                    // トラック長を取得
                    int TrackLen = (int)mfr.ReadTrackLength();

                    // Each imported track starts with a "( Track n )" title, where n is one-based;
                    // a later track-name meta event in the same track replaces it.
                    p_Data[TrackCnt] = new MIDITrack();
                    p_Data[TrackCnt].Title = "( Track " + (TrackCnt + 1).ToString() + " )";
                    p_Data[TrackCnt].TrackInst = p_DefaultInstMap;
                    p_Data[TrackCnt].RecNormal = true;
                    // Undo stays off while this track's events are inserted and is switched on
                    // only after the end of the track is reached.
                    p_Data[TrackCnt].EnableUndo = false;

                    // Reads chunks until the reader reports the end of the current track; chunks
                    // with null Data are skipped.
                    while (!mfr.ReachEndOfTrack)
                    {
                        MIDIFileElement rd = mfr.ReadData();
                        if (rd.Data != null)
                        {
                            // チャンネル番号があれば調べておく。
                            if ((rd.Data.Length >= 1) && (rd.Data[0] >= 0x80) && (rd.Data[0] <= 0xEF))
                            {
                                p_Data[TrackCnt].SendCH = (byte)(rd.Data[0] & 0x0F);
                            }

                            // Every non-null chunk goes through SetData, which handles track
                            // names, multi-chunk combining and plain conversion.
                            SetData(TrackCnt, rd);
                        }
                    }

                    p_Data[TrackCnt].EnableUndo = true;
                }

                mfr.Close();

                // The history is cleared after all tracks are built and undo is re-enabled, so the
                // import itself cannot be undone.
                p_UndoManager.Clear();

                OnReplaced();
                OnTrackListChanged();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// MIDIファイルにセーブします。
        /// </summary>
        public void SaveMIDI(string FilePath)
        {
            MIDIAutoWriter w = new MIDIAutoWriter();

            MIDIFileData DirectWriteData = new MIDIFileData();
            DirectWriteData.Title = p_Title;
            // AnPerQN is cast to short for the MIDI writer; values above 32767 would not survive
            // the cast.
            DirectWriteData.AnPerQN = (short)p_AnPerQN;
            DirectWriteData.Data = NMMath.CloneArray<MIDITrack>(p_Data);

            w.Write(FilePath, DirectWriteData);
        }

        /// <summary>
        /// MIDIデータの取り込み初期化
        /// </summary>
        ArrayList combine = new ArrayList();


        /// <summary>
        /// MIDIデータを取り込みます。
        /// </summary>
        private void SetData(int TrackNum, MIDIFileElement rd)
        {
            // トラック名などの特殊データ
            if (LoadSpecialData(TrackNum, rd))
            {
                return;
            }

            if (combine.Count != 0)
            {
                // 現在のチャンクが作成中データかどうか調べる。
                foreach (NextMIDIData Data in combine.ToArray())
                {
                    // 作成中のデータがいずれかを満たしていることを確認した。

                    Regex Rg = mididatamanager.InternalRegexList.Search(((ICombineData)Data).CombineFormat);
                    if (Rg == null)
                    {
                        Rg = new Regex(((ICombineData)Data).CombineFormat);
                        mididatamanager.InternalRegexList.Add(Rg);
                    }

                    // The pattern is matched against the chunk's bytes written as a hex string,
                    // not against the raw bytes.
                    Match Mc = Rg.Match(NMMath.BytesToHexStr(rd.Data));
                    if (Mc != Match.Empty)
                    {
                        // Only a match starting at the first character counts; a match found later
                        // in the string leaves this pending object alone and the loop tries the
                        // next one.
                        if (Mc.Index == 0)
                        {
                            // ベースのトラックID、チャンネルID、送信ポートを倣う。
                            bool RequireCombine = ((ICombineData)Data).CombineFromMIDI(rd.Data);

                            // アタックタイムは後から。
                            ((ICombineData)Data).CombineTick = rd.Tick;

                            // When complete, the object leaves the pending list and is inserted
                            // into the track currently being read, which may differ from the track
                            // where its first chunk was found.
                            if (RequireCombine == false)
                            {
                                combine.Remove(Data);
                                Data.BaseTrackID = GetTrackID(TrackNum);
                                Insert(Data);
                            }

                            // データが完成していたようなので、戻る。
                            return;
                        }
                    }
                }
            }

            // Chunks that match no pending object are converted fresh; a null ResultData means the
            // chunk produces nothing and is dropped.
            ConvertResult ConvertedData = mididatamanager.ConvertFromMIDI(rd.Data);

            if (ConvertedData.ResultData != null)
            {
                // The chunk's tick becomes the object's Tick before it is either queued or
                // inserted.
                ConvertedData.ResultData.Tick = rd.Tick;

                if (ConvertedData.RequireCombine)
                {
                    // Queued without a BaseTrackID; it is assigned only when a later chunk
                    // completes the object.
                    combine.Add(ConvertedData.ResultData);
                }
                else
                {
                    ConvertedData.ResultData.BaseTrackID = GetTrackID(TrackNum);
                    Insert(ConvertedData.ResultData);
                }
            }
        }

        // タイトル等読み込みフラグ
        bool MIDITitleRead = false;

        /// <summary>
        /// トラック名のメタイベントを読み込みます。
        /// </summary>
        private bool LoadSpecialData(int TrackNum, MIDIFileElement rd)
        {
            // FF 03 is the standard MIDI track-name meta event; the length test of more than 3
            // bytes means a name with no text bytes is not handled here and goes on to conversion.
            if ((rd.Data.Length > 3) && (rd.Data[0] == 0xFF) && (rd.Data[1] == 0x03))
            {
                int len = rd.Data[2];

                // Every byte after the first three is treated as name text; for example a 7-byte
                // chunk yields 4 text bytes taken from positions 3 to 6.
                byte[] StrByte = new byte[rd.Data.Length - 3];
                for (int I = 0; I < StrByte.Length; I++)
                {
                    StrByte[I] = rd.Data[I + 3];
                }

                // The text bytes are decoded as Shift_JIS, whatever encoding the file actually
                // used.
                string str = System.Text.Encoding.GetEncoding("shift_jis").GetString(StrByte);

                // The first name event in the file sets the song title; every later one sets the
                // title of the track being read, including a second name event in that same first
                // track.
                if (MIDITitleRead == true)
                {
                    p_Data[TrackNum].Title = str;
                }
                else
                {
                    p_Title = str;
                    MIDITitleRead = true;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定したトラック番号のタックIDを返します。
        /// </summary>
        public int GetTrackID(int GetTrackNum)
        {
            // Returns -1 for a null array, a number outside 0 to Length-1 or an empty slot, so
            // callers can test for any failure with a single comparison below zero.
            if (p_Data == null)
            {
                return -1;
            }

            if (GetTrackNum < 0)
            {
                return -1;
            }

            if (GetTrackNum >= p_Data.Length)
            {
                return -1;
            }

            if (p_Data[GetTrackNum] == null)
            {
                return -1;
            }

            return p_Data[GetTrackNum].ID;
        }

        /// <summary>
        /// 指定したトラック番号のタックIDを返します。
        /// </summary>
        public int[] GetTrackID(int[] GetTrackNum)
        {
            // Converts each number in turn and keeps only the valid IDs, in input order; for
            // example numbers { 0, 99, 2 } with three tracks give the IDs of tracks 0 and 2.
            // Returns null when nothing is valid, never an empty array.
            if (GetTrackNum == null)
            {
                return null;
            }

            // The queue keeps the valid IDs in order while their count is unknown; they are then
            // copied into an array of exactly that size.
            Queue q = new Queue(GetTrackNum.Length);
            int QCount = 0;

            for (int i = 0; i < GetTrackNum.Length; i++)
            {
                int data = GetTrackID(GetTrackNum[i]);

                if (data >= 0)
                {
                    q.Enqueue(data);
                    QCount++;
                }
            }

            if (QCount == 0)
            {
                return null;
            }

            int[] ans = new int[QCount];
            for (int i = 0; i < ans.Length; i++)
            {
                ans[i] = (int)q.Dequeue();
            }

            return ans;
        }

        /// <summary>
        /// 指定したタトックIDのトラック番号を返します。
        /// </summary>
        public int GetTrackNum(int GetTrackID)
        {
            // A linear search that returns the first position whose track has the ID; null slots
            // are skipped and -1 means not found.
            if (p_Data == null)
            {
                return -1;
            }

            for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
            {
                if (p_Data[TrackCnt] != null)
                {
                    if (p_Data[TrackCnt].ID == GetTrackID)
                    {
                        return TrackCnt;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定したタトックIDのトラック番号を返します。
        /// </summary>
        public int[] GetTrackNum(int[] GetTrackID)
        {
            // Same filtering as the ID version: unknown IDs are dropped, order is kept, and null
            // is returned if none are found.
            if (GetTrackID == null)
            {
                return null;
            }

            Queue q = new Queue(GetTrackID.Length);
            int QCount = 0;

            for (int i = 0; i < GetTrackID.Length; i++)
            {
                int data = GetTrackNum(GetTrackID[i]);

                if (data >= 0)
                {
                    q.Enqueue(data);
                    QCount++;
                }
            }

            if (QCount == 0)
            {
                return null;
            }

            int[] ans = new int[QCount];
            for (int i = 0; i < ans.Length; i++)
            {
                ans[i] = (int)q.Dequeue();
            }

            return ans;
        }

        /// <summary>
        /// 指定したトラックIDのTrackInfoを返します。
        /// </summary>
        public TrackInfo GetTrackInfo(int TrackID)
        {
            // Builds a fresh TrackInfo around the track each time it is called; edits made on that
            // wrapper reach the track only through the handlers subscribed below.
            if (p_Data == null)
            {
                return null;
            }

            int TrackNum = GetTrackNum(TrackID);
            if (TrackNum < 0)
            {
                return null;
            }

            if (TrackNum > p_Data.Length)
            {
                return null;
            }

            if (p_Data[TrackNum] == null)
            {
                return null;
            }

            // The wrapper is not stored, so each call subscribes another set of handlers on a new
            // object and the track sees only edits made through wrappers obtained this way.
            TrackInfo ti = new TrackInfo(p_Data[TrackNum]);
            ti.TitleChanged += TrackInfo_TitleChanged;
            ti.TrackInstChanged += TrackInfo_TrackInstChanged;
            ti.SendBUSNumChanged += TrackInfo_SendBUSNumChanged;
            ti.SendCHChanged += TrackInfo_SendCHChanged;
            ti.IsDrumTrackChanged += TrackInfo_IsDrumTrackChanged;
            ti.RecBUSNumChanged += TrackInfo_RecBUSNumChanged;
            ti.RecNormalChanged += TrackInfo_RecNormalChanged;
            ti.RecExclusiveChanged += TrackInfo_RecExclusiveChanged;

            return ti;
        }

        /// <summary>
        /// Each TrackInfo handler finds the track again by the wrapper's ID rather than keeping a
        /// position, so it still works after the list is reordered; unknown IDs and empty slots are
        /// ignored.
        /// </summary>
        private void TrackInfo_TitleChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // The new value is copied into the track before any event is raised, so subscribers
            // read the updated value.
            p_Data[GetTrackNum].Title = ChangedItem.Title;

            // TrackInfoChanged is raised first and then the specific event; the handlers for the
            // Rec settings raise only TrackInfoChanged.
            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
            OnTrackTitleChanged(p_Data[GetTrackNum].ID);
        }

        private void TrackInfo_TrackInstChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // Same lookup and ordering as the title handler, applied to TrackInst.
            p_Data[GetTrackNum].TrackInst = ChangedItem.TrackInst;

            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
            OnTrackInstChanged(p_Data[GetTrackNum].ID);
        }

        private void TrackInfo_SendBUSNumChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // Writes SendBUSNum back, then raises TrackInfoChanged followed by SendBUSNumChanged.
            p_Data[GetTrackNum].SendBUSNum = ChangedItem.SendBUSNum;

            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
            OnSendBUSNumChanged(p_Data[GetTrackNum].ID);
        }

        private void TrackInfo_SendCHChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // Writes SendCH back, then raises TrackInfoChanged followed by SendCHChanged.
            p_Data[GetTrackNum].SendCH = ChangedItem.SendCH;

            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
            OnSendCHChanged(p_Data[GetTrackNum].ID);
        }

        private void TrackInfo_IsDrumTrackChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // Writes IsDrumTrack back, then raises TrackInfoChanged followed by
            // IsDrumTrackChanged.
            p_Data[GetTrackNum].IsDrumTrack = ChangedItem.IsDrumTrack;

            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
            OnIsDrumTrackChanged(p_Data[GetTrackNum].ID);
        }

        private void TrackInfo_RecBUSNumChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // RecBUSNumChanged is declared on this class but not raised here; only the general
            // TrackInfoChanged fires.
            p_Data[GetTrackNum].RecBUSNum = ChangedItem.RecBUSNum;

            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
        }

        private void TrackInfo_RecNormalChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // As with RecBUSNum, only TrackInfoChanged is raised for this setting.
            p_Data[GetTrackNum].RecNormal = ChangedItem.RecNormal;

            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
        }

        private void TrackInfo_RecExclusiveChanged(object sender, EventArgs e)
        {
            if (p_Data == null)
            {
                return;
            }

            TrackInfo ChangedItem = (TrackInfo)sender;
            int GetTrackNum = this.GetTrackNum(ChangedItem.ID);
            if (GetTrackNum < 0)
            {
                return;
            }
            if (GetTrackNum >= p_Data.Length)
            {
                return;
            }
            if (p_Data[GetTrackNum] == null)
            {
                return;
            }

            // As with the other Rec settings, only TrackInfoChanged is raised.
            p_Data[GetTrackNum].RecExclusive = ChangedItem.RecExclusive;

            OnTrackInfoChanged(p_Data[GetTrackNum].ID);
        }

        /// <summary>
        /// トラックを追加します。
        /// </summary>
        public int AddTrack()
        {
            // Only TrackInst is set on the new track; title, channel and undo flag are left at
            // whatever MIDITrack sets by default.
            MIDITrack NewTrack = new MIDITrack();
            NewTrack.TrackInst = p_DefaultInstMap;

            // The track is appended after the existing ones, so its number equals the old track
            // count.
            p_Data = NMMath.AddToArray<MIDITrack>(p_Data, NewTrack);

            OnTrackListChanged();

            // The ID is returned rather than the position, in line with the rest of the public
            // interface.
            return NewTrack.ID;
        }

        /// <summary>
        /// トラックを削除します。
        /// </summary>
        public void DeleteTrack(int TrackID)
        {
            if (p_Data == null)
            {
                return;
            }

            for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
            {
                // Removes the first track with the ID; an unknown ID changes nothing and raises no
                // event. Entries are read without a null check.
                if (p_Data[TrackCnt].ID == TrackID)
                {
                    // Removing the only track leaves p_Data null and returns at once, without the
                    // TrackListChanged raised on the other path.
                    if (p_Data.Length == 1)
                    {
                        p_Data = null;
                        return;
                    }

                    // Builds a shorter array, copying the entries before the removed one unchanged
                    // and shifting those after it down by one; for example removing position 1 of
                    // [A, B, C] gives [A, C].
                    MIDITrack[] oldData = p_Data;
                    p_Data = new MIDITrack[p_Data.Length - 1];

                    for (int i = 0; i < TrackCnt; i++)
                    {
                        p_Data[i] = oldData[i];
                    }

                    for (int i = TrackCnt + 1; i < oldData.Length; i++)
                    {
                        p_Data[i - 1] = oldData[i];
                    }

                    OnTrackListChanged();
                    return;
                }
            }
        }

        /// <summary>
        /// 指定したID順にトラックを並べます。
        /// </summary>
        public void SortTrack(int[] TrackID)
        {
            if (p_Data == null)
            {
                return;
            }

            if (TrackID == null)
            {
                return;
            }

            // Any duplicate ID in the requested order rejects the whole request with no change and
            // no event.
            for (int TrackIDCnt = 0; TrackIDCnt < TrackID.Length - 1; TrackIDCnt++)
            {
                for (int TrackIDCnt2 = TrackIDCnt + 1; TrackIDCnt2 < TrackID.Length; TrackIDCnt2++)
                {
                    if (TrackID[TrackIDCnt] == TrackID[TrackIDCnt2])
                    {
                        return;
                    }
                }
            }

            // Every requested ID must exist in the song, otherwise nothing changes.
            for (int TrackIDCnt = 0; TrackIDCnt < TrackID.Length; TrackIDCnt++)
            {
                bool find = false;

                for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
                {
                    if (TrackID[TrackIDCnt] == p_Data[TrackCnt].ID)
                    {
                        find = true;
                        break;
                    }
                }

                if (find == false)
                {
                    return;
                }
            }

            // The new array has exactly TrackID.Length entries, so tracks whose IDs are not listed
            // are left out; for example tracks with IDs [3, 7, 9] and a request of [9, 3] leave
            // the song as [track 9, track 3].
            MIDITrack[] oldData = p_Data;
            p_Data = new MIDITrack[TrackID.Length];

            for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
            {
                for (int TrackCnt2 = 0; TrackCnt2 < oldData.Length; TrackCnt2++)
                {
                    if (TrackID[TrackCnt] == oldData[TrackCnt2].ID)
                    {
                        p_Data[TrackCnt] = oldData[TrackCnt2];
                        break;
                    }
                }
            }

            OnTrackListChanged();
        }

        /// <summary>
        /// データを挿入します。
        /// </summary>
        public void Insert(NextMIDIData InsertData)
        {
            // Rejected inserts return silently; the method gives no result a caller could check.
            if (p_Data == null)
            {
                return;
            }

            if (InsertData == null)
            {
                return;
            }

            // The target track is chosen by the data's BaseTrackID, so callers must set it first,
            // as SetData does.
            int TrackNum = GetTrackNum(InsertData.BaseTrackID);
            if (TrackNum < 0)
            {
                return;
            }
            if (TrackNum >= p_Data.Length)
            {
                return;
            }

            if (p_Data[TrackNum] == null)
            {
                return;
            }

            // Negative ticks are refused; tick 0 is allowed.
            if (InsertData.Tick < 0)
            {
                return;
            }

            p_Data[TrackNum].Insert(InsertData);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetData(int TrackID, Type GetDataType)
        {
            // GetTrackInfo serves as an existence check and supplies the track's own TickLength as
            // the end of the range, rather than the song length.
            TrackInfo TrackInfos = GetTrackInfo(TrackID);

            if (TrackInfos == null)
            {
                return null;
            }

            int[] i = new int[] { TrackID };
            Type[] t = new Type[] { GetDataType };
            return GetData(i, t, 0, TrackInfos.TickLength);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetData(int TrackID, Type GetDataType, int TickStart, int TickEnd)
        {
            int[] i = new int[] { TrackID };
            Type[] t = new Type[] { GetDataType };
            return GetData(i, t, TickStart, TickEnd);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetData(int[] TrackID, Type[] GetDataTypes, int TickStart, int TickEnd)
        {
            // An inverted range returns null; TickStart equal to TickEnd is allowed.
            if (TickStart > TickEnd)
            {
                return null;
            }

            if (TrackID == null)
            {
                return null;
            }

            // Unknown IDs are dropped without failing; for example IDs { 5, 42 } where only 5
            // exists read from that one track alone. Null is returned only if no ID exists.
            int[] TrackNums = GetTrackNum(TrackID);
            if (TrackNums == null)
            {
                return null;
            }

            // The surviving numbers are turned back into IDs in the same order; a length mismatch
            // between the two arrays returns null.
            TrackID = GetTrackID(TrackNums);
            if (TrackID == null)
            {
                return null;
            }
            if (TrackID.Length != TrackNums.Length)
            {
                return null;
            }

            MIDITrack ans = new MIDITrack();
            List<NextMIDIData> lData = new List<NextMIDIData>();

            for (int TrackCnt = 0; TrackCnt < TrackNums.Length; TrackCnt++)
            {
                // Each position is checked again before use, and a track returning null just adds
                // nothing.
                if ((TrackNums[TrackCnt] >= 0) && (TrackNums[TrackCnt] < p_Data.Length) && (p_Data[TrackNums[TrackCnt]] != null))
                {
                    NextMIDIData[] Data = p_Data[TrackNums[TrackCnt]].GetData(GetDataTypes, TickStart, TickEnd);

                    if (Data != null)
                    {
                        lData.AddRange(Data);
                    }
                }
            }

            // The merged list is sorted with NextMIDIData's default comparison, so events from
            // several tracks come back in a single combined order.
            lData.Sort();

            return lData.ToArray();
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetData(int TrackID, Predicate<NextMIDIData> predicate, int TickStart, int TickEnd)
        {
            return GetData(new int[] { TrackID }, predicate, TickStart, TickEnd);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetData(int TrackID, Predicate<NextMIDIData> predicate)
        {
            // Uses the song's TickLength as the end, the longest of all tracks, not just this
            // track's length.
            return GetData(new int[] { TrackID }, predicate, 0, TickLength);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetData(int[] TrackID, Predicate<NextMIDIData> predicate, int TickStart, int TickEnd)
        {
            if (TickStart > TickEnd)
            {
                return null;
            }

            if (TrackID == null)
            {
                return null;
            }

            int[] TrackNums = GetTrackNum(TrackID);
            if (TrackNums == null)
            {
                return null;
            }

            TrackID = GetTrackID(TrackNums);
            if (TrackID == null)
            {
                return null;
            }
            if (TrackID.Length != TrackNums.Length)
            {
                return null;
            }

            MIDITrack ans = new MIDITrack();

            int LastLength = 0;

            NextMIDIData[] Data;

            // With a single track its own array is returned directly, after stamping each item's
            // BaseTrackID with the track's ID.
            if (TrackNums.Length == 1)
            {
                if (TrackNums[0] < 0)
                {
                    return null;
                }
                if (TrackNums[0] >= p_Data.Length)
                {
                    return null;
                }
                if (p_Data[TrackNums[0]] == null)
                {
                    return null;
                }

                Data = p_Data[TrackNums[0]].GetData(predicate, TickStart, TickEnd);

                if (Data != null)
                {
                    for (int i = 0; i < Data.Length; i++)
                    {
                        Data[i].BaseTrackID = TrackID[0];
                    }
                }

                return Data;
            }

            // With several tracks, each item gets its own track's ID and is inserted into a
            // scratch MIDITrack, which gives the combined ordering; LastLength tracks the largest
            // tick seen.
            for (int TrackCnt = 0; TrackCnt < TrackNums.Length; TrackCnt++)
            {
                if ((TrackNums[TrackCnt] >= 0) && (TrackNums[TrackCnt] < p_Data.Length) && (p_Data[TrackNums[TrackCnt]] != null))
                {
                    Data = p_Data[TrackNums[TrackCnt]].GetData(predicate, TickStart, TickEnd);

                    if (Data != null)
                    {
                        for (int i = 0; i < Data.Length; i++)
                        {
                            if (Data[i].Tick > LastLength)
                            {
                                LastLength = Data[i].Tick;
                            }

                            Data[i].BaseTrackID = TrackID[TrackCnt];

                            ans.Insert(Data[i]);
                        }
                    }
                }
            }

            // Reads the merge back from tick 0 to the largest tick found; for example items at
            // ticks 480 and 960 give the range 0 to 960.
            return ans.GetAllData(0, LastLength);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public TNextMIDIData[] GetData<TNextMIDIData>(int[] TrackID, int TickStart, int TickEnd)
        {
            // Asks the Type-based overload for exactly this type, so the results are already
            // merged and sorted.
            NextMIDIData[] Data = GetData(TrackID, new Type[] { typeof(TNextMIDIData) }, TickStart, TickEnd);

            if (Data == null)
            {
                return null;
            }

            TNextMIDIData[] result = new TNextMIDIData[Data.Length];

            for (int i = 0; i < result.Length; i++)
            {
                // Items that are not of the requested type are left at the type's default value in
                // the result rather than removed.
                if (Data[i] is TNextMIDIData)
                {
                    result[i] = (TNextMIDIData)(object)Data[i];
                }
            }

            return result;
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public TNextMIDIData[] GetData<TNextMIDIData>(int[] TrackID)
        {
            // The range ends at the song's TickLength, so tracks shorter than the song are covered
            // to their end.
            return GetData<TNextMIDIData>(TrackID, 0, TickLength);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public TNextMIDIData[] GetData<TNextMIDIData>(int TrackID)
        {
            return GetData<TNextMIDIData>(new int[] { TrackID }, 0, TickLength);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public TNextMIDIData[] GetData<TNextMIDIData>(int TrackID, int TickStart, int TickEnd)
        {
            return GetData<TNextMIDIData>(new int[] { TrackID }, TickStart, TickEnd);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetAllData(int[] TrackID, int TickStart, int TickEnd)
        {
            // Same ID validation and merge as the predicate overload, but every item in the range
            // is returned with no filtering.
            if (TickStart > TickEnd)
            {
                return null;
            }

            if (TrackID == null)
            {
                return null;
            }

            int[] TrackNums = GetTrackNum(TrackID);
            if (TrackNums == null)
            {
                return null;
            }

            TrackID = GetTrackID(TrackNums);
            if (TrackID == null)
            {
                return null;
            }
            if (TrackID.Length != TrackNums.Length)
            {
                return null;
            }

            MIDITrack ans = new MIDITrack();

            int LastLength = 0;

            NextMIDIData[] Data;

            if (TrackNums.Length == 1)
            {
                if (TrackNums[0] < 0)
                {
                    return null;
                }
                if (TrackNums[0] >= p_Data.Length)
                {
                    return null;
                }
                if (p_Data[TrackNums[0]] == null)
                {
                    return null;
                }

                // Single-track fast path: the track's own result is returned with BaseTrackID
                // stamped, without going through the scratch track.
                Data = p_Data[TrackNums[0]].GetAllData(TickStart, TickEnd);

                if (Data != null)
                {
                    for (int i = 0; i < Data.Length; i++)
                    {
                        Data[i].BaseTrackID = TrackID[0];
                    }
                }

                return Data;
            }

            for (int TrackCnt = 0; TrackCnt < TrackNums.Length; TrackCnt++)
            {
                if ((TrackNums[TrackCnt] >= 0) && (TrackNums[TrackCnt] < p_Data.Length) && (p_Data[TrackNums[TrackCnt]] != null))
                {
                    // Multi-track path: items are stamped, inserted into the scratch track and
                    // read back from 0 to the largest tick.
                    Data = p_Data[TrackNums[TrackCnt]].GetAllData(TickStart, TickEnd);

                    if (Data != null)
                    {
                        for (int i = 0; i < Data.Length; i++)
                        {
                            if (Data[i].Tick > LastLength)
                            {
                                LastLength = Data[i].Tick;
                            }

                            Data[i].BaseTrackID = TrackID[TrackCnt];

                            ans.Insert(Data[i]);
                        }
                    }
                }
            }

            return ans.GetAllData(0, LastLength);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetAllData(int TrackID, int TickStart, int TickEnd)
        {
            return GetAllData(new int[] { TrackID }, TickStart, TickEnd);
        }

        /// <summary>
        /// 指定したトラックIDのデータを返します。
        /// </summary>
        public NextMIDIData[] GetAllData(int TrackID)
        {
            // The range runs to this track's own TickLength, taken from a TrackInfo wrapper, not
            // to the song length.
            TrackInfo TrackInfos = GetTrackInfo(TrackID);

            if (TrackInfos == null)
            {
                return null;
            }

            int[] i = new int[] { TrackID };
            return GetAllData(i, 0, TrackInfos.TickLength);
        }

        /// <summary>
        /// トラックの指定したタイミングでの楽器の情報を返します。
        /// </summary>
        public NextMIDIProgram GetProgram(int TrackID, int GetTick)
        {
            // A default NextMIDIProgram is returned for a null array or an unknown or empty track;
            // GetTrackNum is called before the null check but handles a null array itself.
            NextMIDIProgram ret = new NextMIDIProgram();

            int TrackNum = GetTrackNum(TrackID);

            if (p_Data == null)
            {
                return ret;
            }

            if (TrackNum < 0)
            {
                return ret;
            }

            if (TrackNum >= p_Data.Length)
            {
                return ret;
            }

            if (p_Data[TrackNum] == null)
            {
                return ret;
            }

            return p_Data[TrackNum].GetProgram(GetTick);
        }

        /// <summary>
        /// 曲のタイトルを取得/設定します。
        /// </summary>
        public string Title
        {
            get
            {
                return p_Title;
            }
            set
            {
                p_Title = value;
            }
        }

        /// <summary>
        /// 曲の分解能四分音符を取得します。
        /// </summary>
        public int AnPerQN
        {
            get
            {
                return p_AnPerQN;
            }
        }

        /// <summary>
        /// 全てのトラックのIDを返します。
        /// </summary>
        public int[] AllTrackID
        {
            get
            {
                if (p_Data == null)
                {
                    return null;
                }

                int[] TrackID = new int[p_Data.Length];

                // IDs are listed in track order, with -1 for an empty slot, so the array length
                // always matches TrackCount.
                for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
                {
                    if (p_Data[TrackCnt] == null)
                    {
                        TrackID[TrackCnt] = -1;
                    }
                    else
                    {
                        TrackID[TrackCnt] = p_Data[TrackCnt].ID;
                    }
                }

                return TrackID;
            }
        }

        /// <summary>
        /// トラックの数を返します。
        /// </summary>
        public int TrackCount
        {
            get
            {
                if (p_Data == null)
                {
                    return 0;
                }

                // Zero when the song has no track array.
                return p_Data.Length;
            }
        }

        /// <summary>
        /// 曲の長さ(Tick)を返します。
        /// </summary>
        public int TickLength
        {
            get
            {
                if (p_Data == null)
                {
                    return 0;
                }

                int ans = 0;

                // The song length is the largest TickLength over all non-null tracks, 0 if there
                // are none; each call builds a TrackInfo wrapper per track to read it.
                for (int TrackCnt = 0; TrackCnt < p_Data.Length; TrackCnt++)
                {
                    if (p_Data[TrackCnt] != null)
                    {
                        TrackInfo TrackInfos = GetTrackInfo(p_Data[TrackCnt].ID);
                        if (TrackInfos != null)
                        {
                            if (ans < TrackInfos.TickLength)
                            {
                                ans = TrackInfos.TickLength;
                            }
                        }
                    }
                }

                return ans;
            }
        }

        /// <summary>
        /// デフォルトの楽器セットを取得/設定します。
        /// </summary>
        public string DefaultInstMap
        {
            get
            {
                return p_DefaultInstMap;
            }
            set
            {
                p_DefaultInstMap = value;
            }
        }

        /// <summary>
        /// 過去にセーブされたかどうかを取得します。
        /// </summary>
        public bool OnceSaved
        {
            get
            {
                return p_OnceSaved;
            }
        }

        /// <summary>
        /// Undoアイテムを取得/設定します。
        /// </summary>
        public UndoManager UndoManagerSlot
        {
            get
            {
                return p_UndoManager;
            }
            set
            {
                // Each assignment subscribes the three undo handlers to the new manager; the
                // previous manager's subscriptions are not removed.
                p_UndoManager = value;
                p_UndoManager.StateCreated += UndoManager_StateCreated;
                p_UndoManager.StateBack += UndoManager_StateBack;
                p_UndoManager.StateForward += UndoManager_StateForward;
            }
        }

        /// <summary>
        /// MIDIDataManagerを取得/設定します。
        /// </summary>
        public MIDIDataManager MIDIDataManagerSlot
        {
            get
            {
                return mididatamanager;
            }
            set
            {
                // Needed before LoadMIDI; SetData calls ConvertFromMIDI and reads
                // InternalRegexList from this object.
                mididatamanager = value;
            }
        }

        /// <summary>
        /// 編集中のデータの保存先のファイルパスを取得します。
        /// </summary>
        public string FilePath
        {
            get
            {
                return p_FilePath;
            }
        }

        /// <summary>
        /// 過去に保存された時点でのUndoManager.StateIDを返します。
        /// </summary>
        public int SaveStateID
        {
            get
            {
                // Set by SaveNMF and LoadNMF; LoadMIDI and Reset leave it unchanged.
                return p_SaveStateID;
            }
        }
    }
}
