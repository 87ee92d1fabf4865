/*
 * Keeps the song's time signatures as an array of bar number, numerator and denominator, and
 * answers per-bar lookups and beat/bar conversions from it. Update rebuilds the array from every
 * MIDIBeat event across all tracks, using the TickManager to turn each tick into a bar. The
 * MIDIData and UndoManager setters hook Update to track-list changes and to undo-state events.
 * They do not call Update themselves, so every bar reads as 4/4 until one of those events fires.
 * TickManagerSlot must be set before such an event when beat data exists.
 */
using System;

using NextMIDI110.Data;
using NextMIDI110.DataElement;

namespace NextMIDI_110.Data
{
    /// <summary>
    /// 拍子の位置を得る機能を提供します。
    /// </summary>
    public class TimeSig
    {
        //MIDI全体配列
        private MIDIData p_MIDIData;
        //拍子配列
        private Signature[] p_Signature;
        //時間管理クラス
        private TickManager p_TickManager;
        //アンドゥ管理クラス
        UndoManager p_UndoManager;

        /// <summary>
        /// 小節数を与えて対応する拍子の分子を取得します。
        /// </summary>
        /// <param name="GetSigBar">小節番号</param>
        /// <returns>拍子の分子</returns>
        public int GetTSC(int GetSigBar)
        {
            // With no time-signature data, or before the first one, every bar is treated as 4
            // beats.
            if (p_Signature == null || GetSigBar < p_Signature[0].Measure)
            {
                return 4;
            }
            else
            {
                // Finds the entry whose range runs from its Measure up to the next entry's Measure
                // and holds the bar, relying on entries staying in the order Update appended them.
                // If two entries share a Measure, the first one's range is empty and the later
                // entry wins.
                for (int p_LoopCount = 0; p_LoopCount < p_Signature.Length - 1;
                                p_LoopCount++)
                {
                    if (p_Signature[p_LoopCount].Measure <= GetSigBar
                            && p_Signature[p_LoopCount + 1].Measure > GetSigBar)
                    {
                        return p_Signature[p_LoopCount].TSC;
                    }
                }
                // Bars at or past the last entry's Measure fall through to that entry. With
                // entries at bar 0 (4/4) and bar 8 (3/4), bar 5 gives 4 from the loop, while bars
                // 8 and 20 both give 3 here.
                return p_Signature[p_Signature.Length - 1].TSC;
            }
        }//GetTSC

        /// <summary>
        /// 小節数を与えて対応する拍子の分母を取得します。
        /// </summary>
        /// <param name="GetSigBar">小節番号</param>
        /// <returns>拍子の分母</returns>
        public int GetTSP(int GetSigBar)
        {
            // Defaults to 4 like GetTSC, so an empty song, or a bar before the first time
            // signature, reads as 4/4.
            if (p_Signature == null || GetSigBar < p_Signature[0].Measure)
            {
                return 4;
            }
            else
            {
                // Same search as GetTSC, but it returns the denominator of the matching entry.
                for (int p_LoopCount = 0; p_LoopCount < p_Signature.Length - 1;
                                p_LoopCount++)
                {
                    if (p_Signature[p_LoopCount].Measure <= GetSigBar
                                && p_Signature[p_LoopCount + 1].Measure > GetSigBar)
                    {
                        return p_Signature[p_LoopCount].TSP;
                    }
                }
                return p_Signature[p_Signature.Length - 1].TSP;
            }//else
        }//GetTSP

        /// <summary>
        /// 指定した拍に対応する小節番号を返します。
        /// </summary>
        /// <param name="BeatNum">拍数</param>
        /// <returns>小節番号</returns>
        public int ReturnBar(int BeatNum)
        {
            // Walks bars from 0, adding each bar's numerator as its beat count until the running
            // total passes the 0-based beat. In all-4/4, beat 9 gives totals 4, 8, 12 and returns
            // bar 2. A negative beat returns bar 0.
            int p_CCBeatSum = 0;
            int p_LoopCount = 0;
            while (true)
            {
                p_CCBeatSum += GetTSC(p_LoopCount);
                if (BeatNum < p_CCBeatSum)
                {
                    return p_LoopCount;
                }
                else
                {
                    p_LoopCount = p_LoopCount + 1;
                }
            }
        }//ReturnBar

        /// <summary>
        /// 先頭から指定した小節までの拍数の合計を計算します。
        /// </summary>
        /// <param name="BarNum">小節番号(0始まり)</param>
        /// <returns>拍数の合計</returns>
        public int BeatSum(int BarNum)
        {
            int p_CCBeatSum = 0;
            // The loop includes BarNum itself, so the result is the beat where the next bar
            // starts. In all-4/4, BeatSum(0) is 4 and BeatSum(2) is 12; a negative BarNum gives 0.
            for (int p_LoopCount = 0; p_LoopCount <= BarNum; p_LoopCount++)
            {
                p_CCBeatSum += GetTSC(p_LoopCount);
            }
            return p_CCBeatSum;
        }//BeatSum

        /// <summary>
        /// 情報を更新する。
        /// </summary>
        public void Update()
        {
            // Without MIDI data, the previous array is kept unchanged.
            if (p_MIDIData == null)
            {
                return;
            }
            // Cleared first because Add appends to whatever array exists; without this, every
            // rebuild would duplicate all signatures.
            p_Signature = null;
            MIDIBeat[] p_MIDIBeat
                    = p_MIDIData.GetData<MIDIBeat>(p_MIDIData.AllTrackID);
            if(p_MIDIBeat == null)
            {
                p_Signature = null;
                return;
            }
            for (int p_LoopCount = 0; p_LoopCount < p_MIDIBeat.Length;
                                                p_LoopCount++)
            {
                if (p_MIDIBeat[p_LoopCount] != null)
                {
                    // Converts the event's tick into a bar number through the TickManager; the
                    // lookups compare bars against this Measure value.
                    int p_IntOut = p_TickManager.MTimeAdjust(0,
                        ((NextMIDIData)p_MIDIBeat[p_LoopCount]).Tick, 0).Measure;
                    int p_Nume = p_MIDIBeat[p_LoopCount].Numerator;
                    int p_Deno = p_MIDIBeat[p_LoopCount].Denominator;
                    Signature p_Sig = new Signature();
                    p_Sig.Measure = p_IntOut;
                    p_Sig.TSC = p_Nume;
                    p_Sig.TSP = p_Deno;
                    Add(p_Sig);
                }
            }
        }//Update

        /// <summary>
        /// 拍子情報を追加します。
        /// </summary>
        /// <param name="signature">拍子</param>
        private void Add(Signature signature)
        {
            // Grows the array by one on each call and copies the old entries over, so entries keep
            // their insertion order and the newest one is last.
            if (p_Signature == null)
            {
                p_Signature = new Signature[] { signature };
                return;
            }
            Signature[] p_BufSignature = p_Signature;
            p_Signature = new Signature[p_BufSignature.Length + 1];
            for (int p_LoopCount = 0; p_LoopCount < p_BufSignature.Length;
                                                                p_LoopCount++)
            {
                p_Signature[p_LoopCount] = p_BufSignature[p_LoopCount];
            }
            p_Signature[p_BufSignature.Length] = signature;
        }//Add

        private void MIDIData_TrackListChanged(object sender, EventArgs e)
        {
            // Any track-list change rebuilds the whole array from scratch.
            Update();
        }

        private void UndoManager_StateBack(object sender, EventArgs e)
        {
            // Undo, redo and new undo states all rebuild the array, so lookups follow the restored
            // data.
            Update();
        }

        private void UndoManager_StateCreated(object sender, EventArgs e)
        {
            Update();
        }

        private void UndoManager_StateForward(object sender, EventArgs e)
        {
            Update();
        }

        #region プロパティ
        /// <summary>
        /// 時間管理クラスを操作します。
        /// </summary>
        public TickManager TickManagerSlot
        {
            get { return p_TickManager; }
            set { p_TickManager = value; }
        }

        /// <summary>
        /// MIDIデータ管理クラスを操作します。
        /// </summary>
        public MIDIData MIDIDataSlot
        {
            get { return p_MIDIData; }
            set
            {
                // Only subscribes to TrackListChanged. Update does not run here, so existing data
                // is read at the next change.
                p_MIDIData = value;
                if (p_MIDIData != null)
                {
                    p_MIDIData.TrackListChanged += MIDIData_TrackListChanged;
                }
            }
        }

        /// <summary>
        /// アンドゥ管理クラスを操作します。
        /// </summary>
        public UndoManager UndoManagerSlot
        {
            get { return p_UndoManager; }
            set
            {
                p_UndoManager = value;
                if (p_UndoManager != null)
                {
                    p_UndoManager.StateBack += UndoManager_StateBack;
                    p_UndoManager.StateCreated += UndoManager_StateCreated;
                    p_UndoManager.StateForward += UndoManager_StateForward;
                }

            }
        }

        #endregion
    }//class TimeSig
}//namespace
