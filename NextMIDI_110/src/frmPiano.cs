/*
 * Ties one PianoView to the shared song data: each slot setter hands its object to the view, and
 * the MIDIData, DataSelect and UndoManager setters also keep it here. UpdateData asks DataSelect
 * which track the view's sync ID shows, reloads notes, controller data and markers from MIDIData,
 * then redraws. Events from DataSelect, the undo manager and the view decide whether a redraw is
 * enough or a reload is needed. InitSetting fetches nothing unless MIDIData and DataSelect are
 * already set, and closing the form detaches the handlers before Deleted is raised.
 */
using System;
using System.Windows.Forms;
using NextMIDI_110.Data;
using NextMIDI_110.MIDIOutPort;

using NextMIDI110;
using NextMIDI110.DataElement;

namespace NextMIDI_110
{
    /// <summary>
    /// Piano-roll window. It fills its PianoView with the notes, controller data and markers of
    /// the track its sync ID views, and fetches them again after each edit or undo step.
    /// </summary>
    public class frmPiano : Form, IInputWindow
    {
        private PianoView pianoView;
        private System.Windows.Forms.StatusStrip stsPiano;
        private System.Windows.Forms.ToolStripStatusLabel tslNoteHeight;
        private System.Windows.Forms.ToolStripStatusLabel tslMTime;

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.pianoView = new NextMIDI_110.PianoView();
            this.stsPiano = new System.Windows.Forms.StatusStrip();
            this.tslNoteHeight = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslMTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsPiano.SuspendLayout();
            this.SuspendLayout();
            // 
            // pianoView
            // 
            this.pianoView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pianoView.Name = "pianoView";
            this.pianoView.DataChanged += new System.EventHandler(this.pianoView_DataChanged);
            this.pianoView.StatusChanged += new System.EventHandler(this.pianoView_StatusChanged);
            // 
            // stsPiano
            // 
            this.stsPiano.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslNoteHeight,
            this.tslMTime});
            this.stsPiano.Name = "stsPiano";
            // 
            // frmPiano
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 526);
            this.Controls.Add(this.pianoView);
            this.Controls.Add(this.stsPiano);
            this.Name = "frmPiano";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPiano_FormClosed);
            this.Enter += new System.EventHandler(this.frmPiano_Enter);
            this.stsPiano.ResumeLayout(false);
            this.stsPiano.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public frmPiano()
        {
            InitializeComponent();
        }

        public void InitSetting()
        {
            pianoView.InitSetting();
            UpdateData();
            SetTrackTitle();
        }

        public void UpdateData()
        {
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }

            // The view track is looked up on every call, so a change of track for this sync ID
            // shows up at the next reload.
            int TrackID = p_DataSelect.GetViewTrackID(pianoView.WSyncID);

            // PianoView casts every item of NoteData to NextMIDINote, and picks its controller
            // lane out of ControlData itself.
            pianoView.NoteData = p_MIDIData.GetData(TrackID,
                delegate(NextMIDIData obj) { return obj is NextMIDINote; });
            pianoView.ControlData = p_MIDIData.GetAllData(TrackID);
            // Markers are read from every track, since PianoView puts new ones on the first track.
            pianoView.MarkerData = p_MIDIData.GetData<MIDIMarker>(p_MIDIData.AllTrackID);

            // A track with no TrackInfo is treated as not a drum track.
            TrackInfo info = p_MIDIData.GetTrackInfo(TrackID);
            pianoView.IsDrumTrack = (info != null && info.IsDrumTrack);

            // Drawing waits until notes, controller data, markers and the drum flag are all in
            // place.
            pianoView.ReDraw();
        }

        public void SetTrackTitle()
        {
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }
            TrackInfo info = p_MIDIData.GetTrackInfo(p_DataSelect.GetViewTrackID(pianoView.WSyncID));
            if (info == null) { return; }
            // For example, the track title "Bass" with WSyncID 2 gives "Bass [ ID : 2 ]", and
            // Title then reads "ピアノロール - Bass [ ID : 2 ]". TitleChanged is raised only when the
            // text was set.
            this.Text = info.Title + " [ ID : " + pianoView.WSyncID.ToString() + " ]";
            this.OnTitleChanged();
        }

        #region IInputWindow メンバ
        public event EventHandler Deleted;
        protected void OnDeleted()
        {
            if (Deleted != null)
            {
                Deleted(this, new EventArgs());
            }
        }

        public event EventHandler TitleChanged;
        protected void OnTitleChanged()
        {
            if (TitleChanged != null)
            {
                TitleChanged(this, new EventArgs());
            }
        }

        public string Title
        {
            get
            {
                // Built from the window text on each read, so it follows SetTrackTitle.
                return "ピアノロール - " + this.Text;
            }
        }

        public void View()
        {
            this.BringToFront();
        }
        #endregion

        public void ReDraw()
        {
            pianoView.ReDraw();
        }

        #region 外部イベント
        private void DataSelect_SelectedDataChanged(object sender, EventArgs e)
        {
            // A selection change leaves the data as it is, so only a redraw is needed.
            pianoView.ReDraw();
        }

        private void DataSelect_ViewTrackIDChanged(object sender, IDEventArgs e)
        {
            // The event fires for every sync ID; changes meant for other windows are ignored here.
            if (e.ID == pianoView.WSyncID)
            {
                UpdateData();
                SetTrackTitle();
            }
        }

        /// <summary>
        /// New, undone and redone states all land here, since each can change the track's contents.
        /// </summary>
        private void UndoManager_StateChanged(object sender, EventArgs e)
        {
            UpdateData();
        }
        #endregion

        #region コントロールイベント
        private void pianoView_DataChanged(object sender, EventArgs e)
        {
            // Also raised when the view's own menu changes its sync ID.
            UpdateData();
            SetTrackTitle();
        }

        private void pianoView_StatusChanged(object sender, EventArgs e)
        {
            tslNoteHeight.Text = pianoView.Status_NoteHeight;
            tslMTime.Text = pianoView.Status_MTime;
        }

        private void frmPiano_Enter(object sender, EventArgs e)
        {
            if (p_DataSelect != null)
            {
                // Entering the window makes its sync ID the active one, so selection actions that
                // use ActiveSyncID aim at this window.
                p_DataSelect.ActiveSyncID = pianoView.WSyncID;
            }
        }

        private void frmPiano_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method. Without these removals the shared DataSelect and UndoManager
            // would keep this closed form reachable and keep calling its handlers.
            if (p_DataSelect != null)
            {
                p_DataSelect.SelectedDataChanged -= new EventHandler(DataSelect_SelectedDataChanged);
                p_DataSelect.ViewTrackIDChanged -= DataSelect_ViewTrackIDChanged;
            }
            if (p_UndoManager != null)
            {
                p_UndoManager.StateCreated -= new EventHandler(UndoManager_StateChanged);
                p_UndoManager.StateBack -= new EventHandler(UndoManager_StateChanged);
                p_UndoManager.StateForward -= new EventHandler(UndoManager_StateChanged);
            }
            // Deleted is raised last, after the form has stopped listening.
            OnDeleted();
        }
        #endregion

        #region スロット
        private MIDIData p_MIDIData;
        public MIDIData MIDIDataSlot
        {
            set
            {
                p_MIDIData = value;
                pianoView.MIDIDataSlot = p_MIDIData;
            }
        }

        private DataSelect p_DataSelect;
        public DataSelect DataSelectSlot
        {
            set
            {
                p_DataSelect = value;
                // The view is given the value even when it is null; handlers are attached only for
                // a real object.
                if (p_DataSelect != null)
                {
                    p_DataSelect.SelectedDataChanged += new EventHandler(DataSelect_SelectedDataChanged);
                    p_DataSelect.ViewTrackIDChanged += DataSelect_ViewTrackIDChanged;
                }
                pianoView.DataSelectSlot = p_DataSelect;
            }
        }

        public TickManager TickManagerSlot
        {
            // Pass-through slots: the form keeps no copy of these, and only the view uses them.
            set { pianoView.TickManagerSlot = value; }
        }

        public TimeSig TimeSigSlot
        {
            set { pianoView.TimeSigSlot = value; }
        }

        public DataManager DataManagerSlot
        {
            set { pianoView.DataManagerSlot = value; }
        }

        public MIDIOut MIDIOutSlot
        {
            set { pianoView.MIDIOutSlot = value; }
        }

        public MIDIPlay MIDIPlaySlot
        {
            set { pianoView.MIDIPlaySlot = value; }
        }

        private UndoManager p_UndoManager;
        public UndoManager UndoManagerSlot
        {
            set
            {
                p_UndoManager = value;
                // The three handlers attached here are the ones removed in frmPiano_FormClosed.
                if (value != null)
                {
                    value.StateCreated += new EventHandler(UndoManager_StateChanged);
                    value.StateBack += new EventHandler(UndoManager_StateChanged);
                    value.StateForward += new EventHandler(UndoManager_StateChanged);
                }
                pianoView.UndoManagerSlot = value;
            }
        }

        public PCCMath PCCMathSlot
        {
            set { pianoView.PCCMathSlot = value; }
        }

        public EffectorManager EffectorManagerSlot
        {
            set { pianoView.EffectorManagerSlot = value; }
        }

        public PianoRoleProperty PianoRolePropertySlot
        {
            set { pianoView.PianoRolePropertySlot = value; }
        }
        #endregion
    }
}
