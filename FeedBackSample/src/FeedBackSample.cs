/*
 * This is a plugin that turns the space key into a MIDI hold pedal. A menu item added to the
 * host's view menu opens a pedal window listing the host's tracks. While space is held, the window
 * sends CC64 with value 127 on the selected track's send channel, and it sends value 0 on release.
 * The messages go through one FeedBackOut instance, which the window registers with the host's
 * MIDI input and which raises FeedBackReceived. Master must be set before InitSetting runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NextMIDI110;
using NextMIDI110.DataElement;
using NextMIDI110.Data;
using NextMIDI110.FeedBack;
using NextMIDI110.MIDIInPort;

namespace FeedBackSample
{
    /// <summary>
    /// ペダル操作により、CC64を出力しホールド効果を得るプラグインです。
    /// プラグイン最上位クラスです。
    /// </summary>
    public class FeedBackSample : IPluginMaster
    {
        //プログラムのマスターインターフェイス
        INextMIDI p_INextMIDI;

        /// <summary>
        /// The same instance is passed to every pedal window this plugin creates.
        /// </summary>
        FeedBackOut feedback = new FeedBackOut();

        public FeedBackSample()
        {
        }

        /// <summary>
        /// プラグインの読み込み時に呼ばれ、初期化を行います。
        /// </summary>
        public void InitSetting()
        {
            // This uses p_INextMIDI, so Master must already have been assigned.
            INextMIDIMenu nmmPedal = p_INextMIDI.MainWindow.AddMenuToView();
            nmmPedal.Text = "ペダル";
            nmmPedal.Click += new EventHandler(nmmPedal_Click);
            nmmPedal.Visible = true;
        }

        private void nmmPedal_Click(object sender, EventArgs e)
        {
            // The first click creates the window. After that, a new window is built only when the
            // existing one cannot take focus.
            if (pedal == null)
            {
                ShowPedalWindow();
            }

            if (pedal.CanFocus == false)
            {
                ShowPedalWindow();
            }
        }

        private void ShowPedalWindow()
        {
            // The previous window reference, if any, is replaced.
            pedal = new frmPedal();
            pedal.INextMIDISlot = p_INextMIDI;
            pedal.FeedBackSlot = this.feedback;
            pedal.InitSetting();
            p_INextMIDI.MainWindow.AddWindow(pedal);
            pedal.Show();
        }

        frmPedal pedal;

        public NextMIDI110.INextMIDI Master
        {
            set { p_INextMIDI = value; }
        }

        string p_FullPath = "";
        //プラグイン自身のパスをセットします
        public string FullPath
        {
            set { p_FullPath = value; }
        }

        public string Comment
        {
            get { return "フィードバック出力のサンプルです。"; }
        }

        public string ShowRight
        {
            get { return "(C) 2006 Taro Example. All rights reserved."; }
        }

        public string HPAddress
        {
            get { return "http://nextmidi.example/"; }
        }

        public string ViewName
        {
            get { return "フィードバックサンプル"; }
        }


    }

    public class frmPedal : Form
    {
        private System.ComponentModel.IContainer components = null;

        private ListBox lstTrack;
        private Label lblTrack;
        private PictureBox picState;
        private Label lblComment;
        private Label lblState;

        INextMIDI p_INextMIDI;
        ITrackInfo sendinfo;
        FeedBackOut feedback;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstTrack = new System.Windows.Forms.ListBox();
            this.lblTrack = new System.Windows.Forms.Label();
            this.picState = new System.Windows.Forms.PictureBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).BeginInit();
            this.SuspendLayout();
            // 
            // lstTrack
            // 
            this.lstTrack.FormattingEnabled = true;
            this.lstTrack.ItemHeight = 12;
            this.lstTrack.Location = new System.Drawing.Point(8, 24);
            this.lstTrack.Name = "lstTrack";
            this.lstTrack.Size = new System.Drawing.Size(168, 208);
            this.lstTrack.TabIndex = 0;
            this.lstTrack.SelectedIndexChanged += new System.EventHandler(this.lstTrack_SelectedIndexChanged);
            // 
            // lblTrack
            // 
            this.lblTrack.Location = new System.Drawing.Point(8, 8);
            this.lblTrack.Name = "lblTrack";
            this.lblTrack.Size = new System.Drawing.Size(168, 16);
            this.lblTrack.TabIndex = 1;
            this.lblTrack.Text = "出力トラック";
            this.lblTrack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picState
            // 
            this.picState.BackColor = System.Drawing.Color.White;
            this.picState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picState.Location = new System.Drawing.Point(184, 24);
            this.picState.Name = "picState";
            this.picState.Size = new System.Drawing.Size(176, 208);
            this.picState.TabIndex = 3;
            this.picState.TabStop = false;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(8, 240);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(352, 16);
            this.lblComment.TabIndex = 4;
            this.lblComment.Text = "スペースキーの操作をCC64 ( Hold ) に変換します。";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(184, 8);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(176, 16);
            this.lblState.TabIndex = 5;
            this.lblState.Text = "状態";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmPedal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 266);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.picState);
            this.Controls.Add(this.lblTrack);
            this.Controls.Add(this.lstTrack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "frmPedal";
            this.Text = "ペダル";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmPedal_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPedal_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picState)).EndInit();
            this.ResumeLayout(false);

        }

        public frmPedal()
        {
            InitializeComponent();
        }


        public void InitSetting()
        {
            // Without a host, the track list stays empty and nothing is registered.
            if (p_INextMIDI == null)
            {
                return;
            }

            IMIDIData data = p_INextMIDI.MIDIData;

            // Tracks are enumerated by index and looked up by ID. The list holds the ITrackInfo
            // objects themselves, so SelectedItem can be cast back.
            for (int i = 0; i < data.TrackCount; i++)
            {
                ITrackInfo info = data.GetTrackInfo(data.GetTrackID(i));
                lstTrack.Items.Add(info);
            }

            // FeedBackSlot must be set before this call, or the registered value is whatever the
            // field holds.
            p_INextMIDI.MIDIIn.RegisterFeedBackOut(feedback);
        }

        /// <summary>
        /// KeyPreview is true, so space reaches the form even while the list box has focus.
        /// Keyboard auto-repeat can raise KeyDown several times during one press, and each time
        /// another 127 message is sent.
        /// </summary>
        private void frmPedal_KeyDown(object sender, KeyEventArgs e)
        {
            if (p_INextMIDI == null)
            {
                return;
            }

            if (sendinfo == null)
            {
                return;
            }

            // Keys other than space are ignored, and the colour change marks the pedal as down.
            if (e.KeyCode == Keys.Space)
            {
                picState.BackColor = Color.LightBlue;
                MIDICC holdCC = new MIDICC();
                holdCC.BaseTrackID = sendinfo.ID;
                holdCC.CH = sendinfo.SendCH;
                holdCC.CCNum = 64;
                holdCC.CCValue = 127;
                feedback.SendFeedBack(holdCC);
            }
        }

        private void frmPedal_KeyUp(object sender, KeyEventArgs e)
        {
            if (sendinfo == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Space)
            {
                picState.BackColor = Color.White;
                MIDICC holdCC = new MIDICC();
                holdCC.BaseTrackID = sendinfo.ID;
                holdCC.CH = sendinfo.SendCH;
                holdCC.CCNum = 64;
                // Value 0 releases the hold that KeyDown set with 127.
                holdCC.CCValue = 0;
                feedback.SendFeedBack(holdCC);
            }
        }

        private void lstTrack_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, and that stops both key handlers from
            // sending.
            sendinfo = (ITrackInfo)lstTrack.SelectedItem;
        }

        public FeedBackOut FeedBackSlot
        {
            set { this.feedback = value; }
            get { return this.feedback; }
        }


        public INextMIDI INextMIDISlot
        {
            set { this.p_INextMIDI = value; }
            get { return this.p_INextMIDI; }
        }


    }

    public class FeedBackOut : IFeedBackOut
    {
        public event EventHandler<MIDIInEventArgs> FeedBackReceived;
        /// <summary>
        /// Null data is dropped, and with no subscribers nothing happens.
        /// </summary>
        protected void OnReceived(NextMIDIData Data) 
        {
            if (Data == null)
            {
                return;
            }
            else if (FeedBackReceived != null)
            {
                FeedBackReceived(this, new MIDIInEventArgs(Data));
            }
        }

        /// <summary>
        /// The event is raised synchronously on the caller's thread, which is the UI thread for key
        /// presses.
        /// </summary>
        public void SendFeedBack(NextMIDIData Data)
        {
            OnReceived(Data);
        }
    }
}
