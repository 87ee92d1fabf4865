/*
 * Forwards every IDataSelect call to the DataSelect in its write-only slot. This covers view
 * tracks, the selected data, cut, copy, paste and delete, cursor ticks, and the active sync and
 * track IDs. Nothing is cached: each member reads the field when it is called, so assigning the
 * slot retargets all of them at once. The two change events reach listeners only through handlers
 * that are attached when a non-null DataSelect is assigned.
 */
using System;
using NextMIDI110;
using NextMIDI110.Data;
using NextMIDI110.DataElement;
using NextMIDI_110.Data;

namespace NextMIDI_110.Wrapper
    {
    /// <summary>
    /// Exposes DataSelect through IDataSelect; every member is a no-op or returns null (0 for a
    /// number) until the selection is set. Its events are re-raised with this wrapper as sender.
    /// </summary>
    public class DataSelectWrapper : IDataSelect
        {
        /// <summary>
        /// Target of every forwarded call; it stays null until DataSelectSlot is assigned a value.
        /// </summary>
        private DataSelect p_DataSelect;

        public DataSelect DataSelectSlot
            {
            set
                {
                p_DataSelect = value;
                // A null value attaches nothing, so the wrapper then raises no events and every
                // member falls back to its default.
                if (p_DataSelect != null)
                    {
                    p_DataSelect.ActiveSyncIDChanged += new EventHandler(DataSelect_ActiveSyncIDChanged);
                    p_DataSelect.ViewTrackIDChanged += new EventHandler<IDEventArgs>(DataSelect_ViewTrackIDChanged);
                    }
                }
            }

        #region IDataSelect メンバー
        public event EventHandler ActiveSyncIDChanged;
        public event EventHandler<IDEventArgs> ViewTrackIDChanged;

        private void DataSelect_ActiveSyncIDChanged(object sender, EventArgs e)
            {
            // The EventArgs object is passed on unchanged and only the sender is replaced; nothing
            // is raised when no one has subscribed.
            if (ActiveSyncIDChanged != null) ActiveSyncIDChanged(this, e);
            }

        private void DataSelect_ViewTrackIDChanged(object sender, IDEventArgs e)
            {
            // The same IDEventArgs goes on, so listeners still read the ID carried by the original
            // event.
            if (ViewTrackIDChanged != null) ViewTrackIDChanged(this, e);
            }

        public int GetViewTrackID(int GetSyncID)
            {
            if (p_DataSelect == null) return 0;
            return p_DataSelect.GetViewTrackID(GetSyncID);
            }

        public void SetViewTrackID(int SetSyncID, int NewTrackID)
            {
            if (p_DataSelect == null) return;
            p_DataSelect.SetViewTrackID(SetSyncID, NewTrackID);
            }

        public NextMIDIData[] GetSelectedData()
            {
            // Without a selection the result is null, not an empty array, so a caller must check
            // it before reading Length.
            if (p_DataSelect == null) return null;
            return p_DataSelect.GetSelectedData();
            }

        public void SetSelectedData(NextMIDIData[] SetData)
            {
            if (p_DataSelect == null) return;
            p_DataSelect.SetSelectedData(SetData);
            }

        public int GetSelectedDataCount()
            {
            if (p_DataSelect == null) return 0;
            return p_DataSelect.GetSelectedDataCount();
            }

        /// <summary>
        /// Cut, copy, paste and delete are dropped silently without a selection, and the caller
        /// gets no sign that nothing happened.
        /// </summary>
        public void SelCut()
            {
            if (p_DataSelect == null) return;
            p_DataSelect.SelCut();
            }

        public void SelCopy()
            {
            if (p_DataSelect == null) return;
            p_DataSelect.SelCopy();
            }

        public void DataPaste(int PasteSyncID)
            {
            if (p_DataSelect == null) return;
            p_DataSelect.DataPaste(PasteSyncID);
            }

        public void SelDelete()
            {
            if (p_DataSelect == null) return;
            p_DataSelect.SelDelete();
            }

        public int GetCursorTick(int GetSyncID)
            {
            if (p_DataSelect == null) return 0;
            return p_DataSelect.GetCursorTick(GetSyncID);
            }

        public void SetCursorTick(int SetSyncID, int SetTick)
            {
            if (p_DataSelect == null) return;
            p_DataSelect.SetCursorTick(SetSyncID, SetTick);
            }

        public int ActiveSyncID
            {
            get
                {
                if (p_DataSelect == null) return 0;
                return p_DataSelect.ActiveSyncID;
                }
            // A value assigned while no selection is set is discarded, and the getter keeps
            // returning 0.
            set
                {
                if (p_DataSelect == null) return;
                p_DataSelect.ActiveSyncID = value;
                }
            }

        public int ActiveTrackID
            {
            get
                {
                if (p_DataSelect == null) return 0;
                return p_DataSelect.ActiveTrackID;
                }
            set
                {
                if (p_DataSelect == null) return;
                p_DataSelect.ActiveTrackID = value;
                }
            }
        #endregion
        }
    }
