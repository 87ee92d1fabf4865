/*
 * Turns keyboard note-ons into fixed-length notes placed at the cursor of the active view track,
 * and lets the user pick that length from a scrollable, hand-drawn list of note values. Each
 * note-on inserts a note, raises DataChanged, then starts a thread that waits until no key has
 * arrived for StepWait before it advances the cursor by InsertLength and records one undo state.
 * The data, selection, time and undo slots must be set before input arrives, since the handlers
 * return early without them. The keyboard handler is detached when the form closes or when another
 * input port is set.
 */
using System;
using System.Drawing;
using NextMIDI110;
using NextMIDI110.MIDIInPort;
using NextMIDI_110.MIDIInPort;
using NextMIDI_110.Data;
using NextMIDI110.DataElement;
using System.Threading;

namespace NextMIDI_110
    {
    /// <summary>
    /// Carries a raw device-context handle; nothing here takes ownership of it.
    /// </summary>
    public class HdcEventArgs : EventArgs
        {
        public IntPtr hDC;
        public HdcEventArgs(IntPtr hdc)
            {
            hDC = hdc;
            }
        }

    public class frmStep : System.Windows.Forms.Form
        {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.VScrollBar vsbNoteList;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox picNoteList;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Length in ticks of each step-entered note, set by picking a row in the note-value list.
        /// </summary>
        private int InsertLength = 480;

        private DataSelect p_DataSelect;
        private NoteList p_NoteList;

        private MIDIIn p_MIDIIn;
        private MIDIData p_MIDIData;
        private MasterTime p_MasterTime;
        private UndoManager p_UndoManager;
        private bool p_EnableTranspose;
        /// <summary>
        /// Wait, in MasterTime units, after the last keypress before the cursor advances; shared by
        /// all step windows.
        /// </summary>
        private static int p_StepWait = 50;
        /// <summary>
        /// MasterTime reading of the latest keypress; every advance thread overwrites it, and the
        /// one waiting thread reads it to tell when the pause has lasted StepWait.
        /// </summary>
        private int p_InsertTime;
        /// <summary>
        /// True while one advance thread is waiting, so later threads only refresh p_InsertTime and
        /// return.
        /// </summary>
        private bool p_StepRunning = false;

        public frmStep()
            {
            InitializeComponent();
            }

        public event EventHandler DataChanged;

        protected void OnDataChanged()
            {
            if (DataChanged != null)
                {
                DataChanged(this, new EventArgs());
                }
            }

        private void ViewRefresh()
            {
            if (p_DataSelect == null) return;

            // The title shows the active sync ID, so the user can see whose cursor will receive
            // notes; it is refreshed through ActiveSyncIDChanged.
            this.Text = "Next MIDI - ステップ入力 [ ID : " + p_DataSelect.ActiveSyncID.ToString() + " ]";
            }

        private void DataSelect_ActiveSyncIDChanged(object sender, EventArgs e)
            {
            ViewRefresh();
            }

        /// <summary>
        /// Each note-on inserts a fixed-length note at the cursor of the active view track. The
        /// cursor is not moved here, so notes pressed together form a chord at one tick.
        /// </summary>
        private void MIDIIn_KeyboardDataReceived(object sender, MIDIInEventArgs e)
            {
            if (p_DataSelect == null) return;
            if (p_MIDIData == null) return;

            // Every other message type returns here, so only note-ons are entered and the note's
            // length never depends on how long the key is held.
            if (e.ReceiveData.DType != DataType.MIDINoteOn) return;

            // Any exception from the track lookup, cast or insert is swallowed; if it occurs
            // before the insert, the key is silently ignored and no advance thread starts.
            try
                {
                int trackID = p_DataSelect.GetViewTrackID(p_DataSelect.ActiveSyncID);
                MIDINoteOn noteon = (MIDINoteOn)(e.ReceiveData);

                NextMIDINote data = new NextMIDINote();
                data.CH = noteon.CH;
                data.NoteHeight = noteon.NoteHeight;
                data.NoteOnVel = noteon.NoteOnVel;
                // Key releases are ignored, so the note-off velocity is fixed instead of taken
                // from input.
                data.NoteOffVel = 64;

                // The cursor tick is read at keypress time; because the cursor moves only after
                // the wait, keys pressed within StepWait of each other share this tick.
                data.Tick = p_DataSelect.GetCursorTick(p_DataSelect.ActiveSyncID);
                data.TickLen = InsertLength;

                data.BaseTrackID = trackID;

                p_MIDIData.Insert(data);
                OnDataChanged();

                // The cursor advance runs on its own thread so this handler returns at once and
                // more keys can join the chord.
                Thread newThread = new Thread(new ThreadStart(TimeStep));
                newThread.Start();
                }
            catch
                {
                }
            }
        private void TimeStep()
            {
            if (p_MasterTime == null) return;
            if (p_DataSelect == null) return;
            if (p_UndoManager == null) return;

            // Each keypress pushes the deadline forward before the running check, so a thread
            // already waiting keeps waiting until StepWait passes with no new key.
            p_InsertTime = p_MasterTime.GetTime();

            // Only the first thread waits and advances; later ones just extend the wait. The flag
            // is a plain field with no lock.
            if (p_StepRunning) return;
            p_StepRunning = true;
            // Loops until the clock passes the deadline: with StepWait 50 and the last key at time
            // 1000, it ends once GetTime exceeds 1050, polling about every 5 ms.
            while (p_InsertTime + p_StepWait >= p_MasterTime.GetTime())
                {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(5);
                }

            // After the wait, the cursor moves by one note length and a single undo state covers
            // the whole chord.
            p_DataSelect.SetCursorTick(
                p_DataSelect.ActiveSyncID,
                p_DataSelect.GetCursorTick(p_DataSelect.ActiveSyncID) + InsertLength);

            // The undo state is taken after the cursor move, so undoing covers the whole chord and
            // its advance together.
            p_UndoManager.CreateState("ステップ入力");

            // Clearing the flag lets the next keypress start a fresh wait instead of only
            // extending this one.
            p_StepRunning = false;
            }
        private void picNoteList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
            {
            if (p_MIDIData == null) return;
            if (p_NoteList == null) return;
            if (p_NoteList.NoteInfoList == null) return;

            // Rows are 16 pixels high, offset by the scroll position.
            int index = e.Y / 16 + NListShowY;
            // A click below the last entry returns with InsertLength unchanged.
            if (index >= p_NoteList.NoteInfoList.Length) return;

            // Whole note = AnPerQN*4, scaled by TSC/TSP: with AnPerQN 480 and TSC/TSP = 1/4,
            // 1920*1/4 = 480 ticks. Multiplying first keeps integer division exact for dotted
            // values.
            InsertLength =
                p_MIDIData.AnPerQN * 4
                * p_NoteList.NoteInfoList[index].TSC
                / p_NoteList.NoteInfoList[index].TSP;

            // Repaints so the highlight moves to every row matching the new length.
            picNoteList.Refresh();
            }

        private void picNoteList_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
            {
            if (p_NoteList == null) return;
            if (p_MIDIData == null) return;

            NoteInfo[] info = p_NoteList.NoteInfoList;
            if (info == null) return;

            for (int i = 0; i < info.Length; i++)
                {
                // Every row whose length equals InsertLength is highlighted, so equal-length
                // entries all light up.
                if (p_MIDIData.AnPerQN * 4
                        * info[i].TSC / info[i].TSP == InsertLength)
                    {
                    e.Graphics.FillRectangle(
                        new SolidBrush(Color.FromArgb(128, 192, 255)),
                        0, (i - NListShowY) * 16, picNoteList.Width, 16);
                    }

                // Row i is drawn at (i - NListShowY) * 16, so rows scrolled above the top land at
                // negative y and are clipped.
                e.Graphics.DrawString(
                    info[i].Title, this.Font, System.Drawing.Brushes.Blue,
                    2, 1 + (i - NListShowY) * 16);
                }
            }

        /// <summary>
        /// Index of the first visible row, set by the scroll bar and shared by hit testing and
        /// painting.
        /// </summary>
        private int NListShowY;
        private void vsbNoteList_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
            {
            NListShowY = e.NewValue;
            picNoteList.Refresh();
            }

        private void btnOK_Click(object sender, EventArgs e)
            {
            // Closing raises FormClosed, which detaches the keyboard handler.
            Close();
            }

        private void frmStep_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
            if (p_MIDIIn != null)
                {
                // Removing a new delegate for the same method and instance detaches the earlier
                // subscription, so a closed window stops inserting notes.
                p_MIDIIn.KeyboardDataReceived -=
                    new EventHandler<MIDIInEventArgs>(MIDIIn_KeyboardDataReceived);
                }
            }

        private bool EnableTranspose
            {
            get
                {
                return p_EnableTranspose;
                }
            set
                {
                p_EnableTranspose = value;
                }
            }

        /// <summary>
        /// Static, so a change applies to every step window, open or opened later.
        /// </summary>
        public static int StepWait
            {
            get
                {
                return p_StepWait;
                }
            set
                {
                p_StepWait = value;
                }
            }

        public UndoManager UndoManagerSlot
            {
            get
                {
                return p_UndoManager;
                }
            set
                {
                p_UndoManager = value;
                }
            }

        public MasterTime MasterTimeSlot
            {
            get
                {
                return p_MasterTime;
                }
            set
                {
                p_MasterTime = value;
                }
            }

        public MIDIData MIDIDataSlot
            {
            get
                {
                return p_MIDIData;
                }
            set
                {
                p_MIDIData = value;
                }
            }

        public MIDIIn MIDIInSlot
            {
            get
                {
                return p_MIDIIn;
                }
            set
                {
                // The old port's handler is removed before the new one is attached, so swapping
                // ports never delivers a key to this form twice.
                if (p_MIDIIn != null)
                    {
                    p_MIDIIn.KeyboardDataReceived -=
                        new EventHandler<MIDIInEventArgs>(MIDIIn_KeyboardDataReceived);
                    }

                p_MIDIIn = value;

                if (p_MIDIIn != null)
                    {
                    p_MIDIIn.KeyboardDataReceived +=
                        new EventHandler<MIDIInEventArgs>(MIDIIn_KeyboardDataReceived);
                    }
                }
            }

        public NoteList NoteListSlot
            {
            get
                {
                return p_NoteList;
                }
            set
                {
                p_NoteList = value;

                // The scroll bar range is at least 10 so the 11-row LargeChange still works with
                // short lists.
                if (
                    p_NoteList != null
                    && p_NoteList.NoteInfoList != null
                    && p_NoteList.NoteInfoList.Length > 11)
                    {
                    // Maximum is the last row index: a list of 20 entries gives 19.
                    vsbNoteList.Maximum = p_NoteList.NoteInfoList.Length - 1;
                    }
                else
                    {
                    vsbNoteList.Maximum = 10;
                    }
                }
            }


        public DataSelect DataSelectSlot
            {
            get
                {
                return p_DataSelect;
                }
            set
                {
                p_DataSelect = value;
                // The value must not be null, since the handler is attached without a check; the
                // title is refreshed at once instead of waiting for the first sync ID change.
                p_DataSelect.ActiveSyncIDChanged +=
                    new EventHandler(DataSelect_ActiveSyncIDChanged);

                ViewRefresh();
                }
            }

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// The picture box is 176 pixels high, which is eleven 16-pixel rows, matching the scroll
        /// bar's LargeChange of 11; its Paint and MouseDown events are wired here.
        /// </summary>
        private void InitializeComponent()
            {
            this.vsbNoteList = new System.Windows.Forms.VScrollBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picNoteList = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNoteList)).BeginInit();
            this.SuspendLayout();
            // 
            // vsbNoteList
            // 
            this.vsbNoteList.LargeChange = 11;
            this.vsbNoteList.Location = new System.Drawing.Point(112, 16);
            this.vsbNoteList.Name = "vsbNoteList";
            this.vsbNoteList.Size = new System.Drawing.Size(16, 176);
            this.vsbNoteList.TabIndex = 0;
            this.vsbNoteList.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbNoteList_Scroll);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.vsbNoteList);
            this.groupBox2.Controls.Add(this.picNoteList);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(136, 200);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "音価一覧";
            // 
            // picNoteList
            // 
            this.picNoteList.BackColor = System.Drawing.Color.White;
            this.picNoteList.Location = new System.Drawing.Point(8, 16);
            this.picNoteList.Name = "picNoteList";
            this.picNoteList.Size = new System.Drawing.Size(104, 176);
            this.picNoteList.TabIndex = 0;
            this.picNoteList.TabStop = false;
            this.picNoteList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNoteList_MouseDown);
            this.picNoteList.Paint += new System.Windows.Forms.PaintEventHandler(this.picNoteList_Paint);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(32, 216);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 24);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(154, 248);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmStep";
            this.ShowInTaskbar = false;
            this.Text = "Next MIDI - ステップ入力";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStep_FormClosed);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picNoteList)).EndInit();
            this.ResumeLayout(false);

            }
        #endregion

        }
    }
