/*
 * Holds one track's MIDI events in blocks of 1024 ticks (tick >> 10). Each block is a List that
 * stays null until an event lands in it. Insert appends an event to its block, stamps it with an
 * ID and, if set, the track's send channel, then sorts that block. Queries turn a tick range into
 * a block range, filter each block by exact tick and a predicate, and flatten the results in block
 * order. Deletion by ID searches only the block of the tick passed in. Public reads and writes
 * lock on the instance, and event and track IDs come from two static IDKey counters shared by all
 * tracks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using NextMIDI110.DataElement;

namespace NextMIDI110.Data
{
    public class TrackCommandTypeFlags
    {
        public const int None = 0;
        public const int InsertData = 1;
        public const int DelData = 2;
        public const int ChangeData = 3;
    }
    public class TrackBase : ICloneable
    {

        #region privete members
        /// <summary>
        /// Shared by every TrackBase: DataKey issues event IDs in InsertI, and TrackKey issues
        /// track IDs in the constructor.
        /// </summary>
        static IDKey DataKey = new IDKey();
        static IDKey TrackKey = new IDKey();
        private int p_ID;
        /// <summary>
        /// Right shift that maps a tick to its block index: 10 gives 1024-tick blocks, so tick 2500
        /// falls in block 2 (ticks 2048–3071).
        /// </summary>
        private int SplitShift = 10;
        private bool p_CHAdjust=false;
        private byte p_SendCH=0;
        /// <summary>
        /// Block array indexed by tick &gt;&gt; SplitShift; InsertI grows it on demand, and entries
        /// stay null for blocks never written.
        /// </summary>
        private List<NextMIDIData>[] p_TrackData;
        private int SplitTick { get { return 0x3e8; } }
        #endregion

        #region private member methods

        /// <summary>
        /// Flattens the block lists into one array, in block order and then list order, treating
        /// null lists as empty. It returns null only when the array itself is null, and an empty
        /// array when every list is null or empty. Counts are gathered first so the result is
        /// allocated once.
        /// </summary>
        private NextMIDIData[] GetArray(IList<NextMIDIData>[] data)
        {
            if (data == null) { return null; }
            int lLength = 0;
            int lPossLength = data.Length;
            int[] lCount = new int[lPossLength];
            int i;
            for (i = 0; i < lPossLength; i++)
            {
                if (data[i] == null) { lCount[i] = 0; }
                else { lCount[i] = data[i].Count; }
                lLength += lCount[i];
            }
            NextMIDIData[] retD = new NextMIDIData[lLength];
            int q = 0;
            for (int t = 0; t < lPossLength; t++)
            {
                for (int r = 0; r < lCount[t]; r++)
                {
                    retD[q++] = data[t][r];
                }
            }
            return retD;
        }
        #endregion
        #region public member methods
        /// <summary>
        /// Copies the settings and the ID, so the clone reports the same ID as the source and the
        /// constructor's fresh track ID is overwritten. The block lists are new, but the event
        /// objects in them are the same instances as in the source.
        /// </summary>
        public object Clone()
        {
            TrackBase lRet = new TrackBase();
            lRet.p_ID = this.p_ID;
            lRet.p_CHAdjust = this.p_CHAdjust;
            lRet.p_SendCH = this.p_SendCH;
            lock (this)
            {
                if (this.p_TrackData != null)
                {
                    lRet.p_TrackData = new List<NextMIDIData>[this.p_TrackData.Length];
                    for (int i = 0; i < p_TrackData.Length; i++)
                    {
                        if (this.p_TrackData[i] != null)
                        {
                            lRet.p_TrackData[i] = new List<NextMIDIData>();
                            lRet.p_TrackData[i].AddRange(this.p_TrackData[i].ToArray());//浅いコピー
                        }
                    }
                }
            }
            return lRet;
        }
        public void Reset()
        {
            this.p_TrackData = null;
            p_CHAdjust = false;
            p_SendCH = 0;
        }
        public void Insert(NextMIDIData InsertData, int InsertID)
        {
            lock (this) { InsertI(InsertData, InsertID); }
            this.Sort(InsertData.Tick, InsertData.Tick);
        }
        public void Insert(NextMIDIData InsertData)
        {
            this.Insert(InsertData, -1);
        }
        private void InsertI(NextMIDIData InsertData, int InsertID)
        {
            // Negative ticks are dropped silently; such an event gets no ID and no channel.
            if (InsertData.Tick < 0) { return; }
            int lBlock = InsertData.Tick >> this.SplitShift;
            int lMax = 0;
            if (p_TrackData != null) { lMax = p_TrackData.Length; }
            // Grows the block array to exactly lBlock + 1 entries and copies the existing block
            // references. E.g. inserting at tick 5000 into a 2-block track makes 5 blocks (5000 >>
            // 10 = 4), leaving blocks 2 and 3 null.
            if (lMax <= lBlock)
            {
                List<NextMIDIData>[] TmpList = p_TrackData;
                p_TrackData = new List<NextMIDIData>[lBlock + 1];
                for (int i = 0; i < lMax; i++)
                {
                    p_TrackData[i] = TmpList[i];
                }
            }
            if (p_TrackData[lBlock] == null)
            {
                p_TrackData[lBlock] = new List<NextMIDIData>();
            }
            p_TrackData[lBlock].Add(InsertData);
            InsertData.Lock();
            // A negative InsertID draws a new ID from the shared DataKey; a non-negative one is
            // used as given.
            if (InsertID < 0) { InsertData.ID = DataKey.GetID(); }
            else { InsertData.ID = InsertID; }
            // With CHAdjust on, the track's SendCH replaces whatever channel the event carried.
            if (this.p_CHAdjust)
            {
                InsertData.CH = this.p_SendCH;
            }
            InsertData.UnLock();
        }
        public void Sort(int SortStart, int SortEnd)
        {
            // Converts the tick bounds to block indexes; Insert passes the same tick twice, so
            // only the block it touched is sorted.
            lock (this) { SortI(SortStart >> SplitShift, SortEnd >> SplitShift); }
        }
        public void Sort()
        {
            if (p_TrackData == null) { return; }
            lock (this) { SortI(0, p_TrackData.Length - 1); }
        }
        /// <summary>
        /// Sorts each non-null block in the inclusive range with List.Sort, so the order comes from
        /// NextMIDIData's own comparison. The start is clamped to 0 but the end is not, so callers
        /// must pass an end inside the array.
        /// </summary>
        private void SortI(int SortStartBlock, int SortEndBlock)
        {
            if (p_TrackData == null) { return; }
            if (SortEndBlock < SortStartBlock) { return; }
            if (SortStartBlock < 0) { SortStartBlock = 0; }
            for (int i = SortStartBlock; i <= SortEndBlock; i++)
            {
                if (p_TrackData[i] != null)
                {
                    p_TrackData[i].Sort();
                }
            }
        }
        public void IDDataDelete(int DelDataID, int GuidTick)
        {
            lock (this) { IDDataDeleteI(DelDataID, GuidTick); }
        }
        /// <summary>
        /// GuidTick only picks the block: every event in that block with a matching ID is removed,
        /// and nothing happens if the block doesn't exist.
        /// </summary>
        private void IDDataDeleteI(int DelDataID, int GuidTick)
        {
            if (p_TrackData == null) { return; }

            int lBlock = GuidTick >> this.SplitShift;
            if (p_TrackData.Length <= lBlock) { return; }
            if (p_TrackData[lBlock] == null) { return; }

            p_TrackData[lBlock].RemoveAll(delegate(NextMIDIData obj) {if (obj.ID == DelDataID) { return true; } else { return false; } });
        }

        public NextMIDIData[] GetAllData(int TickStart, int TickEnd)
        {
            return this.GetData(delegate(NextMIDIData obj) { return true; }, TickStart, TickEnd);
        }
        public NextMIDIData[] GetAllData()
        {
            lock (this)
            {
                return this.GetArray(this.p_TrackData);
            }

        }
        public NextMIDIData[] GetData(Type GetDataType, int TickStart, int TickEnd)
        {
            return this.GetData<NextMIDIData>(delegate(NextMIDIData data)
                {
                    if (GetDataType.IsInstanceOfType(data))
                    {
                        return true;
                    }
                    else return false;
                }, TickStart, TickEnd);
        }
        /// <summary>
        /// Keeps events that are instances of any listed type; a null array returns null, and an
        /// empty one matches nothing.
        /// </summary>
        public NextMIDIData[] GetData(Type[] GetDataTypes, int TickStart, int TickEnd)
        {
            if (GetDataTypes == null) { return null; }
            return this.GetData<NextMIDIData>(delegate(NextMIDIData data)
            {
                for (int i = 0; i < GetDataTypes.Length;i++)
                {
                    if (GetDataTypes[i].IsInstanceOfType(data))
                    {
                        return true;
                    }
                }
                return false;
            }, TickStart, TickEnd);
        }
        public TNextMIDIData[] GetData<TNextMIDIData>(int TickStart, int TickEnd)
        {
            return this.GetData<TNextMIDIData>(delegate(TNextMIDIData data) { return true; }, TickStart, TickEnd);
        }
        /// <summary>
        /// Checks the runtime type before calling the predicate, so the casts through object here
        /// and in the copy loop always hold.
        /// </summary>
        public TNextMIDIData[] GetData<TNextMIDIData>(Predicate<TNextMIDIData> predicate, int TickStart, int TickEnd)
        {
            NextMIDIData[] lRet = this.GetData(delegate(NextMIDIData data)
            {
                if (!(data is TNextMIDIData))
                {
                    return false;
                }
                if (predicate((TNextMIDIData)(object)data))
                {
                    return true;
                }
                return false;
            }, TickStart, TickEnd);
            if (lRet == null) { return null; }
            TNextMIDIData[] lTRet = new TNextMIDIData[lRet.Length];

            for (int i = 0; i < lRet.Length; i++)
            {
                lTRet[i] = (TNextMIDIData)(object)lRet[i];
            }
            return lTRet;
        }
        public NextMIDIData[] GetData(Predicate<NextMIDIData> predicate, int TickStart, int TickEnd)
        {
            NextMIDIData[] RetD;
            lock (this)
            {
                RetD = this.GetDataI(predicate, TickStart, TickEnd);
            }
            return RetD;
        }
        /// <summary>
        /// Returns null when TickStart &gt; TickEnd, when the track is empty, or when the range
        /// starts past the last block. Otherwise it clamps the block range to the array and filters
        /// each block by exact tick. E.g. 1000..3000 scans blocks 0..2 and keeps ticks 1000 through
        /// 3000 inclusive.
        /// </summary>
        private NextMIDIData[] GetDataI(Predicate<NextMIDIData> predicate, int TickStart, int TickEnd)
        {
            if (TickStart > TickEnd) { return null; }
            if (p_TrackData == null) { return null; }

            int TmpTickStart = (int)TickStart >> SplitShift;
            int TmpTickEnd = (int)TickEnd >> SplitShift;
            if (TmpTickStart < 0) { TmpTickStart = 0; }
            if (TmpTickEnd < 0) { TmpTickEnd = 0; }
            int TmpDataSplitNum = p_TrackData.Length;
            if (TmpTickStart >= TmpDataSplitNum) { return null; }
            if (TmpTickEnd >= TmpDataSplitNum) { TmpTickEnd = TmpDataSplitNum - 1; }

            int TmpNum = TmpTickEnd - TmpTickStart + 1;

            List<NextMIDIData>[] lRet = new List<NextMIDIData>[TmpNum];

            for (int i = 0; i < TmpNum; i++)
            {
                if (p_TrackData[TmpTickStart + i] != null)
                {
                    lRet[i] = p_TrackData[TmpTickStart + i].FindAll(delegate(NextMIDIData obj) { return obj.Tick >= TickStart && obj.Tick <= TickEnd && predicate(obj); });
                }
            }
            return this.GetArray(lRet);
        }
        #endregion

        #region public members
        public int ID
        {
            get { return this.p_ID; }
        }
        /// <summary>
        /// Takes the tick of the last entry in the highest non-empty block, or 0 when there is
        /// none; this is the largest tick only while that block's sort order is by tick.
        /// </summary>
        public int TickLength
        {
            get
            {
                if (p_TrackData == null) { return 0; }
                if (p_TrackData.Length == 0) { return 0; }
                int i;
                for (i = p_TrackData.Length - 1; i >= 0; i--)
                {
                    if (p_TrackData[i] == null) { continue; }
                    if (p_TrackData[i].Count == 0) { continue; }
                    break;
                }
                if (i < 0) { return 0; }
                int RetD = p_TrackData[i].Count - 1;
                return p_TrackData[i][RetD].Tick;
            }
        }
        public byte SendCH
        {
            get { return this.p_SendCH; }
            // Values 16 and above are ignored and the previous channel is kept, so SendCH stays in
            // 0–15.
            set { if (value < 16) { this.p_SendCH = value; } }
        }
        public bool CHAdjust
        {
            get { return p_CHAdjust; }
            set { p_CHAdjust = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Takes a fresh ID from the shared TrackKey before clearing state.
        /// </summary>
        public TrackBase() {
            this.p_ID = TrackKey.GetID();
            this.Reset();
        }
        #endregion 

    }
}
