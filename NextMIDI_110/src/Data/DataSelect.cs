/*
 * Holds the editor's selection and cursor state for up to 256 views, each addressed by a sync ID
 * that maps to a viewed track ID and a cursor tick, and runs cut, copy, paste and delete over the
 * selected MIDI data. Edits go through the MIDIData in MIDIDataSlot. Each finished edit records
 * one named state on the UndoManager in UndoManagerSlot, so cut, paste and delete do nothing until
 * that slot is set. Changing a view's track clears the selection. When the MIDIData reports a
 * track list change, every view that points at a track which no longer exists is moved to the
 * first track. Listeners follow all of this through the three events.
 */
using System;
using System.Windows.Forms;
using NextMIDI110;
using NextMIDI110.DataElement;

namespace NextMIDI_110.Data
{
    public class DataSelect
    {
        /// <summary>
        /// Set only through MIDIDataSlot, whose setter also subscribes to this object's track list
        /// changes.
        /// </summary>
        private MIDIData p_MIDIData = null;
        private UndoManager p_UndoManager = null;
        /// <summary>
        /// Indexed by sync ID. All 256 slots start at track ID 0, and the accessors ignore sync IDs
        /// outside 0..255.
        /// </summary>
        private int[] p_ViewTrackID = new int[256];
        private int p_ActiveSyncID = 0;
        /// <summary>
        /// The current selection. SetSelectedData re-creates it if it is missing, and SelDelete
        /// empties it after deleting the items.
        /// </summary>
        private DataList p_SelectedData = new DataList();
        /// <summary>
        /// Cursor tick per sync ID, parallel to p_ViewTrackID, with 256 slots that also start at 0.
        /// </summary>
        private int[] p_CursorTick = new int[256];
        /// <summary>
        /// Holds copied data whose ticks are relative to the earliest copied item. ClipData
        /// re-creates it if it is null.
        /// </summary>
        private NMClipboard clip = new NMClipboard();
        

        /// <summary>ActiveSyncIDが変更されたときに発生するイベントです</summary>
        public event EventHandler ActiveSyncIDChanged;
        /// <summary>アクティブなクラスをイベント発生時に通知します。</summary>
        protected void OnActiveSyncIDChanged()
        {
            if (ActiveSyncIDChanged != null) ActiveSyncIDChanged(this, new EventArgs());
        }
        /// <summary>ViewTrackIDが変更されたときに発生するイベントです</summary>
        public event EventHandler<IDEventArgs> ViewTrackIDChanged;
        /// <summary>IDが変更されたときに発生します</summary>
        /// <param name="ID">発生させるID</param>
        protected void OnViewTrackIDChanged(int ID)
        {
            if (ViewTrackIDChanged != null) ViewTrackIDChanged(this, new IDEventArgs(ID));
        }

        /// <summary>SelectedDataが変更されたときに発生するイベントです</summary>
        public event EventHandler SelectedDataChanged;
        /// <summary>複数選択データが外部参照時などから変更されたときに発生させます</summary>
        protected void OnSelectedDataChanged()
        {
            if (SelectedDataChanged != null) SelectedDataChanged(this, new EventArgs());
        }

        /// <summary>現在参照中のトラックのIDを参照・変更します</summary>
        public int ActiveTrackID
        {
            // Both accessors use the slot of the active sync ID. If ActiveSyncID is outside
            // 0..255, the getter yields -1 and the setter does nothing.
            get { return GetViewTrackID(p_ActiveSyncID); }
            set { SetViewTrackID(p_ActiveSyncID, value); }
        }
        /// <summary>指定された代替IDのviewTrackIDを返します</summary>
        /// <param name="GetSyncID">得ようとしているデータの代替ID</param>
        /// <returns>得ようとしているデータのTrackID</returns>
        public int GetViewTrackID(int GetSyncID)
        {
            // Returns -1 when the array is missing or the sync ID is outside 0..255, whereas
            // GetCursorTick returns 0 in the same cases.
            if (p_ViewTrackID == null) return -1;
            if (GetSyncID < 0) return -1;
            if (GetSyncID >= p_ViewTrackID.Length) return -1;
            return p_ViewTrackID[GetSyncID];
        }
        /// <summary>
        /// 指定された代替IDのviewTrackIDを変更します
        /// </summary>
        /// <param name="SetSyncID">IDを定めるSyncID</param>
        /// <param name="NewTrackID">新たに指定するTrackID</param>
        public void SetViewTrackID(int SetSyncID, int NewTrackID)
        {
            if (p_ViewTrackID == null) return;
            if (SetSyncID < 0) return;
            if (SetSyncID >= p_ViewTrackID.Length) return;
            // Only a real change does anything. The new ID is stored, the selection is cleared
            // (which raises SelectedDataChanged), and then ViewTrackIDChanged fires carrying the
            // sync ID, not the track ID.
            if (p_ViewTrackID[SetSyncID] != NewTrackID)
            {
                p_ViewTrackID[SetSyncID] = NewTrackID;
                SetSelectedData(null);
                OnViewTrackIDChanged(SetSyncID);
            }
        }
        /// <summary>選択中のデータを取得します</summary>
        /// <returns>選択中のデータ</returns>
        public NextMIDIData[] GetSelectedData()
        {
            if (p_SelectedData == null) return null;
            if (p_SelectedData == null) return null;
            return p_SelectedData.Data;
        }
        /// <summary>
        /// 選択中のデータを設定します
        /// </summary>
        /// <param name="SetData">新たに選択するデータ</param>
        public void SetSelectedData(NextMIDIData[] SetData)
        {
            // The list is re-created if missing, so passing null clears the selection instead of
            // failing. SelectedDataChanged fires on every call, even when the data is unchanged.
            if (p_SelectedData == null) p_SelectedData = new DataList();
            p_SelectedData.Data = SetData;
            OnSelectedDataChanged();
        }
        /// <summary>従来のGetSelectDataとSetSelectedDataの代替。機能しません。</summary>
        public MonitoredCollection<NextMIDIData> SelectedData
        {
            get { return null; }
        }
        /// <summary>選択中のデータ数を返します</summary>
        /// <returns>選択中のデータ数</returns>
        public int GetSelectedDataCount()
        { 
            if (p_SelectedData == null) return 0;
            if (p_SelectedData == null) return 0; 
            return p_SelectedData.DataCount; 
        }
        /// <summary>
        /// 指定されたデータが選択されているかどうかを返します
        /// </summary>
        /// <param name="GetData">選択されているかを参照するデータ</param>
        /// <returns>選択されているかどうか</returns>
        public bool IsSelected(NextMIDIData GetData)
        {
            if (p_SelectedData == null) return false; 
            if (p_SelectedData == null) return false; 
            return p_SelectedData.IsSelected(GetData); 
        }
        /// <summary>
        /// 選択中のデータをクリップボードへコピー、その後選択中のデータを削除し、Undoバッファへ記録させます
        /// </summary>
        public void SelCut()
        {
            // Does nothing without an UndoManager, so in that case not even the copy step runs.
            if (p_UndoManager == null) return;
            if (GetSelectedDataCount() > 0)
            {
                // The copy must come before the delete, because deleting clears the selection. The
                // delete records no state of its own, so the whole cut becomes the single undo
                // step recorded below.
                SelCopy();
                SelDelete(false);
                p_UndoManager.CreateState("切り取り");
            }
        }
        /// <summary>
        /// 選択中のデータをクリップボードへコピーします
        /// </summary>
        public void SelCopy()
        {
            if (clip == null) return;
            int Cnum = GetSelectedDataCount();
            NextMIDIData[] ClipDatas = GetSelectedData();
            if (Cnum > 0)
            {
                NextMIDIData[] Datas = new NextMIDIData[Cnum];
                // The first loop leaves the largest tick here, and the second loop lowers it to
                // the smallest. For ticks 480, 240 and 960 it becomes 960, then 240, and the clip
                // receives 240, 0 and 720.
                int MinTick = 0;
                for (int i = 0; i < Datas.Length; i++)
                {
	                // The tick shifts below are applied to these clones, not to the items in the
	                // selection.
	                Datas[i] = (NextMIDIData)ClipDatas[i].Clone();
	                if (Datas[i].Tick > MinTick) MinTick = Datas[i].Tick;
                }
                for (int i = 0; i < Datas.Length; i++)
                {
                    if (Datas[i].Tick < MinTick) MinTick = Datas[i].Tick;
                }

                for (int i = 0; i < Datas.Length; i++)
                {
                    Datas[i].Tick -= MinTick;
                }
                clip.SetClip(Datas);
            }
        }
        /// <summary>
        /// クリップボードの内容をアクティブなカーソル位置に貼り付けます
        /// </summary>
        /// <param name="PasteSyncID">貼り付けを参照する代替ID</param>
        public void DataPaste(int PasteSyncID)
        {
            if (p_UndoManager == null) return;
            if (clip == null) return;
            if (p_MIDIData == null) return;
            // The sync ID selects both the target track and the cursor tick that the clip is
            // offset from. If no TrackInfo comes back for the track, the paste stops before
            // anything is inserted.
            int TrackID = GetViewTrackID(PasteSyncID);
            TrackInfo PasteTrack = p_MIDIData.GetTrackInfo(TrackID);
            if (PasteTrack == null) return;
            // The clip is fetched by its clip number and the target track's send channel. The
            // array clone, together with the per-item Clone below, keeps the inserted objects
            // apart from the ones the clipboard holds, so the same clip can be pasted again.
            NextMIDIData[] Datas = (NextMIDIData[])clip.GetClip(clip.ClipNum, PasteTrack.SendCH)?.Clone();
            if (Datas == null) return;
            for (int i = 0; i < Datas.Length; i++)
            {
                Datas[i] = (NextMIDIData)Datas[i].Clone();
                Datas[i].BaseTrackID = TrackID;
                // Each item is assigned to the target track, its ID is reset to 0, and its
                // relative tick is shifted by the cursor tick. For example, a clip tick of 720
                // pasted at cursor 1920 lands at 2640.
                Datas[i].ID = 0;
                Datas[i].Tick += GetCursorTick(PasteSyncID);
                p_MIDIData.Insert(Datas[i]);
            }
            // One undo state covers the whole paste, and it is recorded even when the clip holds
            // no items.
            p_UndoManager.CreateState("貼り付け");
        }
        /// <summary>
        /// 選択中のデータを削除し、Undoバッファに記録させます
        /// </summary>
        public void SelDelete()
        {
            SelDelete(true);
        }
        /// <summary>
        /// SetFlag decides whether this call records its own 削除 state. SelCut passes false so that
        /// it can record 切り取り instead.
        /// </summary>
        private void SelDelete(bool SetFlag)
        {
            if (p_SelectedData == null) return;
            if (p_SelectedData.Data == null) return;
            if (p_UndoManager == null) return;
            // Each selected item deletes itself. The list is then cleared so that it no longer
            // refers to the deleted items.
            for (int i = 0; i < p_SelectedData.Data.Length; i++)
            {
                p_SelectedData.Data[i].Delete();
            }
            p_SelectedData.Clear();
            if (SetFlag) p_UndoManager.CreateState("削除");
        }
        /// <summary>
        /// 指定された代替IDのカーソルTickを返します
        /// </summary>
        /// <param name="GetSyncID">得ようとしているカーソルTickの代替ID</param>
        /// <returns></returns>
        public int GetCursorTick(int GetSyncID)
        {
            // An invalid sync ID yields tick 0 here, not -1.
            if (p_CursorTick == null) return 0;
            if (GetSyncID < 0) return 0;
            if (GetSyncID >= p_CursorTick.Length) return 0;
            return p_CursorTick[GetSyncID];
        }
        /// <summary>
        /// 指定された代替IDのカーソルTickを変更します
        /// </summary>
        /// <param name="SetSyncID">IDを定めるSyncID</param>
        /// <param name="SetTick">指定するTick</param>
        public void SetCursorTick(int SetSyncID, int SetTick)
        {
            if (p_CursorTick == null) return;
            if (SetSyncID < 0) return;
            if (SetSyncID >= p_CursorTick.Length) return;
            // A negative tick is ignored and the previous cursor stays. No event is raised when
            // the cursor changes.
            if (SetTick < 0) return;
            p_CursorTick[SetSyncID] = SetTick;
        }

        /// <summary>
        /// Builds the indices 0..TrackCount-1 and asks MIDIData for their track IDs. It then moves
        /// every view slot whose ID is not in that list to the first returned ID, raising
        /// ViewTrackIDChanged once per moved slot. Slots that were never set still hold 0, so they
        /// are moved too whenever 0 is not a valid ID. Unlike SetViewTrackID, this does not clear
        /// the selection. If no IDs come back, nothing changes.
        /// </summary>
        public void ResetInvalidID()
        {
            if (p_ViewTrackID == null) return;
            if (p_MIDIData == null) return;
            int tc = p_MIDIData.TrackCount;
            int[] tcs = new int[tc];
            for (int i = 0; i < tc; i++) tcs[i] = i;
            int[] tids = p_MIDIData.GetTrackID(tcs);
            if (tids == null) return;

            for (int i = 0; i < p_ViewTrackID.Length; i++)
            {
                bool f = false;
                for (int tidc = 0; tidc < tids.Length; tidc++)
                {
                    if (p_ViewTrackID[i] == tids[tidc])
                    {
                        f = true;
                        break;
                    }
                }
                if (f == false && tids.Length > 0)
                {
                    p_ViewTrackID[i] = tids[0];
                    OnViewTrackIDChanged(i);
                }
            }
        }
        /// <summary>
        /// The MIDIDataSlot setter subscribes this handler, so each track list change re-checks all
        /// 256 view slots.
        /// </summary>
        private void MIDIData_TrackListChanged(object sender, EventArgs e)
        {
            ResetInvalidID();
        }

        #region アクセサ※ここから下を変更する必要はありません
        /// <summary>アクティブな代替ID</summary>
        public int ActiveSyncID { get { return p_ActiveSyncID; } set { if (p_ActiveSyncID != value) {p_ActiveSyncID = value; OnActiveSyncIDChanged();}  } }
        /// <summary>MIDIDataスロット</summary>
        public MIDIData MIDIDataSlot { get { return p_MIDIData; } set { p_MIDIData = value; if (p_MIDIData != null) { p_MIDIData.TrackListChanged += new EventHandler(MIDIData_TrackListChanged); } } }
        /// <summary>クリップボード</summary>
        public NMClipboard ClipData { get { if (clip == null) clip = new NMClipboard(); return clip; } }
        /// <summary>Undoスロットの参照・変更を行います</summary>
        public UndoManager UndoManagerSlot { get { return p_UndoManager; } set { p_UndoManager = value; } }
        #endregion
    }
}
