/*
 * Wraps a TrackBase event store with track settings and an undo/redo log. Insert attaches
 * Changing, Changed and Deleted handlers to each event. Insert and those handlers record insert,
 * change and delete commands into tmpBuffer. CreateState seals that buffer under a state ID into
 * p_Buffer, and BackState and ForwardState replay the commands returned for an ID against
 * trackbase. CombineData rebuilds the track from each event's raw MIDI bytes, holding events that
 * report RequireCombine until a later event matches their CombineFormat. CombineToElement splits
 * such events back into their parts. Commands and snapshots are recorded only while EnableUndo is
 * true.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using NextMIDI110.DataElement;

namespace NextMIDI110.Data
{
	public class MIDITrack : ICloneable
	{
        /// <summary>
        /// Codes stored in TrackCommand.BufferCommandType. BackState and ForwardState switch on
        /// them and skip any other value.
        /// </summary>
        private const int CommandInsert = 1;
        private const int CommandDelete = 2;
        private const int CommandChange = 3;

        protected TrackBase trackbase = new TrackBase();

        private string p_Title = "";
        private string p_TrackInst = "";
        private int p_SendBUSNum = 0;
        private bool p_IsDrumTrack = false;
        private int p_RecBUSNum = 0;
        private bool p_RecNormal = false;
        private bool p_RecExclusive = false;

        private IMIDIDataManager p_MIDIDataManager;

        /// <summary>
        /// Combined events still waiting for a closing MIDI event during CombineData. Each is
        /// inserted into the track once its CombineFromMIDI returns false.
        /// </summary>
        private ArrayList combine = new ArrayList();
        /// <summary>
        /// Sealed undo states, one TrackCommandBuffer added per CreateState call.
        /// </summary>
        private BufferList<TrackCommandBuffer> p_Buffer
            = new BufferList<TrackCommandBuffer>();
        /// <summary>
        /// Commands recorded since the last CreateState. It is replaced by a fresh buffer each time
        /// a state is sealed.
        /// </summary>
        private TrackCommandBuffer tmpBuffer = new TrackCommandBuffer();
        /// <summary>
        /// Before-images taken in DataChanging. DataChanged matches them by ID to build the old/new
        /// pair of a change command.
        /// </summary>
        private DataList tmpData = new DataList();
        private bool p_EnableUndo = false;

		public MIDITrack()
		{
		}

        public virtual object Clone()
        {
            // MemberwiseClone would leave the clone sharing trackbase, the undo buffers and the
            // pending lists, so each of these is replaced below.
            MIDITrack MIDITrackClone = (MIDITrack)this.MemberwiseClone();

            // Events read from the cloned trackbase get the clone's handlers, so their later edits
            // are applied to and logged by the clone.
            MIDITrackClone.trackbase = (TrackBase)this.trackbase.Clone();
            NextMIDIData[] CloneList = MIDITrackClone.GetAllData();
            if (CloneList != null) {
                foreach (NextMIDIData temp in CloneList) {
                    temp.Changing += MIDITrackClone.DataChanging;
                    temp.Changed += MIDITrackClone.DataChanged;
                    temp.Deleted += MIDITrackClone.DataDeleted;
                }
            }
            // Pending combine entries and change snapshots are not carried over; the clone starts
            // with both empty.
            MIDITrackClone.combine = new ArrayList();
            MIDITrackClone.p_Buffer = (BufferList<TrackCommandBuffer>)p_Buffer.Clone();
            MIDITrackClone.tmpBuffer = (TrackCommandBuffer)tmpBuffer.Clone();
            MIDITrackClone.tmpData = new DataList();
            return MIDITrackClone;
        }

        /// <summary>
        /// Clears title, instrument, drum flag, send bus and the trackbase contents. RecBUSNum, the
        /// Rec flags, EnableUndo and the undo buffers keep their values.
        /// </summary>
        public void Reset()
        {
            p_Title = "";
            p_TrackInst = "";
            p_IsDrumTrack = false;
            p_SendBUSNum = 0;
            trackbase.Reset();
        }

        public void Insert(NextMIDIData InsertData)
        {
            trackbase.Insert(InsertData);
            InsertData.Deleted += DataDeleted;
            InsertData.Changing += DataChanging;
            InsertData.Changed += DataChanged;
            InsertData.InitSetting();

            // The clone is taken after InitSetting, so the logged copy holds the initialised
            // values. BackState later deletes the event by this copy's ID and Tick.
            if (p_EnableUndo) {
                if (tmpBuffer == null) {
                    tmpBuffer = new TrackCommandBuffer();
                }

                TrackCommand BufferItem;
                BufferItem.BaseData = (NextMIDIData)InsertData.Clone();
                BufferItem.ChangeData = null;
                BufferItem.BufferCommandType = CommandInsert;
                tmpBuffer.Add(BufferItem);
            }
        }

        public void CombineData()
        {
            // Without a data manager there is nothing to convert with, so the track is left
            // untouched. Past this point trackbase is emptied and rebuilt from the old events.
            if (p_MIDIDataManager == null) {
                return;
            }

            NextMIDIData[] MIDIList
                = trackbase.GetAllData(0, trackbase.TickLength);
            // All events are read out first and the store is cleared. Every event is then either
            // absorbed by a pending combined event or converted anew and passed to Insert, so undo
            // logging applies while it is on. Events whose bytes are null or cannot be converted
            // are dropped. Combined events that never find a match stay in combine and are not
            // inserted.
            trackbase.Reset();
            if (MIDIList == null) {
                return;
            }
            for (int i = 0; i < MIDIList.Length; i++) {
                if (MIDIList[i] == null) {
                    continue;
                }
                byte[] MIDIBytes = MIDIList[i].ToMIDIData();
                if (MIDIBytes == null) {
                    continue;
                }

                #region Combine

                bool Combined = false;
                if (combine.Count != 0) {
                    // ToArray takes a snapshot because a matched entry is removed from combine
                    // inside this loop.
                    foreach (NextMIDIData NMD in combine.ToArray()) {
                        // Compiled patterns are cached in the manager's InternalRegexList and
                        // looked up by format string. On a miss, a new Regex is built and stored.
                        Regex r
                            = p_MIDIDataManager.InternalRegexList.Search(((ICombineData)NMD).CombineFormat);

                        if (r == null) {
                            r = new Regex(((ICombineData)NMD).CombineFormat);
                            p_MIDIDataManager.InternalRegexList.Add(r);
                        }

                        // The event's bytes are compared as a hex string. A match found later in
                        // the string does not count; only a match starting at index 0 closes the
                        // pending event.
                        Match m = r.Match(NMMath.BytesToHexStr(MIDIBytes));
                        if (m != Match.Empty) {
                            if (m.Index == 0) {
                                // CombineTick is set from the closing event's tick, which for a
                                // note becomes TickLen relative to its own Tick. Only when
                                // CombineFromMIDI returns false is the pending event complete and
                                // inserted. Either way the closing event itself is consumed and
                                // not re-inserted.
                                bool RequireCombine = ((ICombineData)NMD).CombineFromMIDI(MIDIBytes);
                                ((ICombineData)NMD).CombineTick = MIDIList[i].Tick;
                                if (!RequireCombine) {
                                    combine.Remove(NMD);
                                    NMD.BaseTrackID = this.trackbase.ID;
                                    Insert(NMD);
                                }
                                Combined = true;
                                break;
                            }
                        }
                    }
                }
                if (Combined) {
                    continue;
                }

                #endregion

                #region NewEvent

                {
                    // Bytes that matched no pending event go to the manager's converter. A result
                    // that needs a partner waits in combine with its start tick. Any other result
                    // is stamped with this track's ID and inserted.
                    ConvertResult r = p_MIDIDataManager.ConvertFromMIDI(MIDIBytes);

                    if (r.ResultData != null) {
                        r.ResultData.Tick = MIDIList[i].Tick;

                        if (r.RequireCombine) {
                            combine.Add(r.ResultData);
                        } else {
                            r.ResultData.BaseTrackID = this.trackbase.ID;
                            Insert(r.ResultData);
                        }
                        continue;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Reverse of CombineData: each ICombineData event is replaced by the non-null parts from
        /// ToElement, and other events are re-inserted unchanged. It calls trackbase.Insert
        /// directly, so nothing is logged for undo and no handlers are attached to the new parts.
        /// </summary>
        public void CombineToElement()
        {
            NextMIDIData[] MIDIList
                = trackbase.GetAllData(0, trackbase.TickLength);
            trackbase.Reset();
            if (MIDIList == null) {
                return;
            }
            for (int i = 0; i < MIDIList.Length; i++) {
                if (MIDIList[i] == null) {
                    continue;
                }

                if (MIDIList[i] is ICombineData) {
                    NextMIDIData[] Temp = ((ICombineData)MIDIList[i]).ToElement();
                    if (Temp != null) {
                        for (int j = 0; j < Temp.Length; j++) {
                            if (Temp[j] != null) {
                                trackbase.Insert(Temp[j]);
                            }
                        }
                    }
                    continue;
                }

                trackbase.Insert(MIDIList[i]);
            }
        }

        /// <summary>
        /// Seals the commands recorded since the last call under StateID and starts a new buffer.
        /// It does nothing while undo is off.
        /// </summary>
        public void CreateState(int StateID)
        {
            if (!(p_EnableUndo)) {
                return;
            }
            if (p_Buffer == null) {
                return;
            }
            if (tmpBuffer == null) {
                return;
            }
            tmpBuffer.ID = StateID;
            p_Buffer.CreateState(tmpBuffer);
            tmpBuffer = new TrackCommandBuffer();
        }

        /// <summary>
        /// Undo walks the buffers from p_Buffer.BackState and each buffer's commands from last to
        /// first, so later edits are reverted before earlier ones. An insert is deleted, a change
        /// removes the new version and restores a clone of the old one, and a delete re-inserts a
        /// clone. An exception ends the replay silently. The track is sorted afterwards unless the
        /// method returned early.
        /// </summary>
        public void BackState(int StateID)
        {
            if (!(p_EnableUndo)) {
                return;
            }
            try {
                if (p_Buffer == null) {
                    return;
                }
                if (trackbase == null) {
                    return;
                }
                TrackCommandBuffer[] CommandBuffer = p_Buffer.BackState(StateID);
                if (CommandBuffer == null) {
                    return;
                }

                for (int i = CommandBuffer.Length - 1; i >= 0; i--) {
                    if (CommandBuffer[i] != null) {
                        TrackCommand[] CommandList = CommandBuffer[i].CommandList;
                        if (CommandList != null) {
                            for (int j = CommandList.Length - 1; j >= 0; j--) {
                                switch (CommandList[j].BufferCommandType) {
                                    case CommandInsert:
                                        trackbase.IDDataDelete(CommandList[j].BaseData.ID, CommandList[j].BaseData.Tick);
                                        break;
                                    case CommandChange:
                                        trackbase.IDDataDelete(CommandList[j].ChangeData.ID, CommandList[j].ChangeData.Tick);
                                        // Restored events are fresh clones inserted under their
                                        // original ID and given this track's handlers, so they can
                                        // be edited and undone again.
                                        NextMIDIData TempData = (NextMIDIData)CommandList[j].BaseData.Clone();
                                        trackbase.Insert(TempData, TempData.ID);
                                        TempData.Deleted += DataDeleted;
                                        TempData.Changing += DataChanging;
                                        TempData.Changed += DataChanged;
                                        break;
                                    case CommandDelete:
                                        TempData = (NextMIDIData)CommandList[j].BaseData.Clone();
                                        trackbase.Insert(TempData, TempData.ID);
                                        TempData.Deleted += DataDeleted;
                                        TempData.Changing += DataChanging;
                                        TempData.Changed += DataChanged;
                                        break;
                                    default:
                                        // continue inside the switch moves on to the next command,
                                        // so unknown codes are ignored.
                                        continue;
                                }
                            }
                        }
                    }
                }
            } catch {
            }
            trackbase.Sort();
        }

        /// <summary>
        /// Redo replays buffers and commands in recorded order, first to last, doing the opposite
        /// of BackState. An insert re-inserts a clone, a change deletes the old version and inserts
        /// a clone of the new one, and a delete removes the event again.
        /// </summary>
        public void ForwardState(int StateID)
        {
            if (!(p_EnableUndo)) {
                return;
            }
            try {
                if (p_Buffer == null) {
                    return;
                }
                if (trackbase == null) {
                    return;
                }
                TrackCommandBuffer[] CommandBuffer = p_Buffer.ForwardState(StateID);
                if (CommandBuffer == null) {
                    return;
                }

                for (int i = 0; i < CommandBuffer.Length; i++) {
                    if (CommandBuffer[i] != null) {
                        TrackCommand[] CommandList = CommandBuffer[i].CommandList;
                        if (CommandList != null) {
                            for (int j = 0; j < CommandList.Length; j++) {
                                switch (CommandList[j].BufferCommandType) {
                                    case CommandInsert:
                                        NextMIDIData TempData = (NextMIDIData)CommandList[j].BaseData.Clone();
                                        trackbase.Insert(TempData, TempData.ID);
                                        TempData.Deleted += DataDeleted;
                                        TempData.Changing += DataChanging;
                                        TempData.Changed += DataChanged;
                                        break;
                                    case CommandChange:
                                        trackbase.IDDataDelete(CommandList[j].BaseData.ID, CommandList[j].BaseData.Tick);
                                        TempData = (NextMIDIData)CommandList[j].ChangeData.Clone();
                                        trackbase.Insert(TempData, TempData.ID);
                                        TempData.Deleted += DataDeleted;
                                        TempData.Changing += DataChanging;
                                        TempData.Changed += DataChanged;
                                        break;
                                    case CommandDelete:
                                        trackbase.IDDataDelete(CommandList[j].BaseData.ID, CommandList[j].BaseData.Tick);
                                        break;
                                    default:
                                        continue;
                                }
                            }
                        }
                    }
                }
            } catch {
            }
            trackbase.Sort();
        }

        /// <summary>
        /// Raised before an event is modified. A clone of its current state is kept in tmpData as
        /// the before-image. Nothing is captured while undo is off.
        /// </summary>
        private void DataChanging(object sender, EventArgs e)
        {
            if (!(p_EnableUndo)) {
                return;
            }

            try {
                NextMIDIData nd = (NextMIDIData)sender;
                tmpData.Add((NextMIDIData)nd.Clone());

            } catch {
            }
        }

        /// <summary>
        /// Finds the snapshot with the sender's ID, logs a change command holding old and new
        /// clones, and drops that snapshot. With no matching snapshot nothing is logged and only
        /// the sort runs.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            if (!(p_EnableUndo)) {
                return;
            }
            if (tmpBuffer == null) {
                tmpBuffer = new TrackCommandBuffer();
            }
            try {
                NextMIDIData[] TempData = tmpData.Data;
                if (TempData == null) {
                    return;
                }
                for (int i = 0; i < TempData.Length; i++) {
                    NextMIDIData nd = (NextMIDIData)sender;
                    if (TempData[i].ID == nd.ID) {
                        TrackCommand BufferItem;
                        BufferItem.BaseData = (NextMIDIData)TempData[i].Clone();
                        BufferItem.ChangeData = (NextMIDIData)nd.Clone();
                        BufferItem.BufferCommandType = CommandChange;
                        tmpBuffer.Add(BufferItem);
                        // IDDataDelete needs the old tick. For example, an event moved from tick
                        // 480 to 960 is deleted under its ID at 480 and inserted again under the
                        // same ID.
                        if (TempData[i].Tick != nd.Tick) {
                            trackbase.IDDataDelete(TempData[i].ID, TempData[i].Tick);
                            trackbase.Insert(nd, nd.ID);

                        }

                        tmpData.Delete(nd.ID);
                        break;
                    }
                }
            } catch {
            }
            trackbase.Sort();
        }

        /// <summary>
        /// Runs whether or not undo is on: the event is removed from trackbase under its ID and
        /// current Tick. Only with undo on is a clone logged as a delete command.
        /// </summary>
        private void DataDeleted(object sender, EventArgs e)
        {
            if (tmpBuffer == null) {
                tmpBuffer = new TrackCommandBuffer();
            }
            try {
                NextMIDIData nd = (NextMIDIData)sender;
                trackbase.IDDataDelete(nd.ID, nd.Tick);
                if (p_EnableUndo) {
                    TrackCommand BufferItem;
                    BufferItem.BaseData = (NextMIDIData)nd.Clone();
                    BufferItem.ChangeData = null;
                    BufferItem.BufferCommandType = CommandDelete;
                    tmpBuffer.Add(BufferItem);
                }
            } catch {
            }
        }

        public NextMIDIData[] GetData(Type GetDataType, int TickStart, int TickEnd)
        {
            return trackbase.GetData(GetDataType, TickStart, TickEnd);
        }

        public NextMIDIData[] GetData(Type[] GetDataTypes, int TickStart, int TickEnd)
        {
            return trackbase.GetData(GetDataTypes, TickStart, TickEnd);
        }

        public NextMIDIData[] GetData(Predicate<NextMIDIData> predicate, int TickStart, int TickEnd)
        {
            return trackbase.GetData(predicate, TickStart, TickEnd);
        }

        public NextMIDIData[] GetAllData(int TickStart, int TickEnd)
        {
            return trackbase.GetAllData(TickStart, TickEnd);
        }

        public NextMIDIData[] GetAllData()
        {
            return trackbase.GetAllData(0, trackbase.TickLength);
        }

        /// <summary>
        /// Reads MIDIProgram events from tick 0 to GetTick and returns the last entry of that array
        /// as the program in effect. With none found, or on any error, a new NextMIDIProgram is
        /// returned.
        /// </summary>
        public NextMIDIProgram GetProgram(int GetTick)
        {
            try {
                NextMIDIData[] TempData
                    = trackbase.GetData(typeof(MIDIProgram), 0, GetTick);
                if (TempData != null) {
                    if (TempData.Length >= 1) {
                        return (NextMIDIProgram)TempData[TempData.Length - 1];
                    }
                }
            } catch {
                return new NextMIDIProgram();
            }
            return new NextMIDIProgram();
        }

        #region Properties
        public int ID
        {
            get
            {
                return this.trackbase.ID;
            }
        }
        public string Title
		{
			get
			{
				return this.p_Title;
			}
			set
			{
				this.p_Title = value;
			}
        }
        public string TrackInst
        {
            get
            {
                return this.p_TrackInst;
            }
            set
            {
                this.p_TrackInst = value;
            }
        }
        public bool CHAdjust
        {
            get
            {
                return this.trackbase.CHAdjust;
            }
            set
            {
                trackbase.CHAdjust = value;
            }
        }
        public int SendBUSNum
        {
            get
            {
                return this.p_SendBUSNum;
            }
            set
            {
                this.p_SendBUSNum = value;
            }
        }
        public byte SendCH
        {
            get
            {
                return this.trackbase.SendCH;
            }
            set
            {
                this.trackbase.SendCH = value;
            }
        }
        public bool IsDrumTrack
        {
            get
            {
                return this.p_IsDrumTrack;
            }
            set
            {
                this.p_IsDrumTrack = value;
            }
        }
        public int RecBUSNum
        {
            get
            {
                return this.p_RecBUSNum;
            }
            set
            {
                this.p_RecBUSNum = value;
            }
        }
        public bool RecNormal
        {
            get
            {
                return this.p_RecNormal;
            }
            set
            {
                this.p_RecNormal = value;
            }
        }
        public bool RecExclusive
        {
            get
            {
                return this.p_RecExclusive;
            }
            set
            {
                this.p_RecExclusive = value;
            }
        }
        public int TickLength
        {
            get
            {
                return trackbase.TickLength;
            }
        }

        /// <summary>
        /// Changing this flag does not clear tmpBuffer or the sealed states. It only decides
        /// whether new commands and snapshots are recorded.
        /// </summary>
        public bool EnableUndo
        {
            get
            {
                return this.p_EnableUndo;
            }
            set
            {
                this.p_EnableUndo = value;
            }
        }

        /// <summary>
        /// CombineData returns at once until this is set; it supplies the converter and the regex
        /// cache.
        /// </summary>
        public IMIDIDataManager MIDIDataManagerSlot
        {
            get
            {
                return this.p_MIDIDataManager;
            }
            set
            {
                this.p_MIDIDataManager = value;
            }
        }
        #endregion
    }
}
