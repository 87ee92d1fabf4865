namespace NextMIDI_110
{
    partial class PianoView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctmControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nmmData = new NativeDataMenu();
            this.nmmCurve = new NextMIDIMenu();
            this.nmmWritePoint = new NextMIDIMenu();
            this.hsbPosition = new System.Windows.Forms.HScrollBar();
            this.vsbPosition = new System.Windows.Forms.VScrollBar();
            this.picControlName = new System.Windows.Forms.PictureBox();
            this.picControl = new System.Windows.Forms.PictureBox();
            this.picHeight = new System.Windows.Forms.PictureBox();
            this.picWidth = new System.Windows.Forms.PictureBox();
            this.ctmWidth = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nmmCreateMarker = new NextMIDIMenu();
            this.nextMIDIMenu2 = new NextMIDIMenu();
            this.nmmInsert3Per4 = new NextMIDIMenu();
            this.nmmInsert4Per4 = new NextMIDIMenu();
            this.nmmInsert3Per8 = new NextMIDIMenu();
            this.picCenter = new System.Windows.Forms.PictureBox();
            this.ctmPiano = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nmmCut = new NextMIDIMenu();
            this.nmmCopy = new NextMIDIMenu();
            this.nmmPaste = new NextMIDIMenu();
            this.nmmDelete = new NextMIDIMenu();
            this.nmmPianoLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.nmmViewPlay = new NextMIDIMenu();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.nmmChangeSyncID = new NextMIDIMenu();
            this.ctmControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picControlName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWidth)).BeginInit();
            this.ctmWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCenter)).BeginInit();
            this.ctmPiano.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctmControl
            // 
            this.ctmControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmData,
            this.nmmCurve});
            this.ctmControl.Name = "ctmControl";
            this.ctmControl.Size = new System.Drawing.Size(119, 48);
            // 
            // nmmData
            // 
            this.nmmData.AttachNode = null;
            this.nmmData.CCID = 0;
            this.nmmData.Name = "nmmData";
            this.nmmData.NormalImage = null;
            this.nmmData.SelectedImage = null;
            this.nmmData.Size = new System.Drawing.Size(118, 22);
            this.nmmData.Text = "データ";
            this.nmmData.TypeID = 0;
            // 
            // nmmCurve
            // 
            this.nmmCurve.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmWritePoint});
            this.nmmCurve.Name = "nmmCurve";
            this.nmmCurve.NormalImage = null;
            this.nmmCurve.SelectedImage = null;
            this.nmmCurve.Size = new System.Drawing.Size(118, 22);
            this.nmmCurve.Text = "曲線形式";
            // 
            // nmmWritePoint
            // 
            this.nmmWritePoint.Name = "nmmWritePoint";
            this.nmmWritePoint.NormalImage = null;
            this.nmmWritePoint.SelectedImage = null;
            this.nmmWritePoint.Size = new System.Drawing.Size(106, 22);
            this.nmmWritePoint.Text = "点入力";
            this.nmmWritePoint.Click += new System.EventHandler(this.nmmWritePoint_Click);
            // 
            // hsbPosition
            // 
            this.hsbPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hsbPosition.Location = new System.Drawing.Point(16, 344);
            this.hsbPosition.Maximum = 1000;
            this.hsbPosition.Name = "hsbPosition";
            this.hsbPosition.Size = new System.Drawing.Size(720, 16);
            this.hsbPosition.TabIndex = 11;
            this.hsbPosition.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbPosition_Scroll);
            // 
            // vsbPosition
            // 
            this.vsbPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vsbPosition.Location = new System.Drawing.Point(736, 32);
            this.vsbPosition.Maximum = 127;
            this.vsbPosition.Name = "vsbPosition";
            this.vsbPosition.Size = new System.Drawing.Size(16, 312);
            this.vsbPosition.TabIndex = 8;
            this.vsbPosition.ValueChanged += new System.EventHandler(this.vsbPosition_ValueChanged);
            // 
            // picControlName
            // 
            this.picControlName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picControlName.Location = new System.Drawing.Point(16, 360);
            this.picControlName.Name = "picControlName";
            this.picControlName.Size = new System.Drawing.Size(720, 16);
            this.picControlName.TabIndex = 13;
            this.picControlName.TabStop = false;
            this.picControlName.Paint += new System.Windows.Forms.PaintEventHandler(this.picControlName_Paint);
            // 
            // picControl
            // 
            this.picControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picControl.BackColor = System.Drawing.Color.White;
            this.picControl.ContextMenuStrip = this.ctmControl;
            this.picControl.Location = new System.Drawing.Point(16, 376);
            this.picControl.Name = "picControl";
            this.picControl.Size = new System.Drawing.Size(720, 128);
            this.picControl.TabIndex = 12;
            this.picControl.TabStop = false;
            this.picControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picControl_MouseDown);
            this.picControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picControl_MouseMove);
            this.picControl.Paint += new System.Windows.Forms.PaintEventHandler(this.picControl_Paint);
            // 
            // picHeight
            // 
            this.picHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.picHeight.BackColor = System.Drawing.SystemColors.ControlLight;
            this.picHeight.Location = new System.Drawing.Point(0, 32);
            this.picHeight.Name = "picHeight";
            this.picHeight.Size = new System.Drawing.Size(16, 312);
            this.picHeight.TabIndex = 10;
            this.picHeight.TabStop = false;
            this.picHeight.Paint += new System.Windows.Forms.PaintEventHandler(this.picHeight_Paint);
            // 
            // picWidth
            // 
            this.picWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picWidth.BackColor = System.Drawing.SystemColors.ControlLight;
            this.picWidth.ContextMenuStrip = this.ctmWidth;
            this.picWidth.Location = new System.Drawing.Point(16, 0);
            this.picWidth.Name = "picWidth";
            this.picWidth.Size = new System.Drawing.Size(720, 32);
            this.picWidth.TabIndex = 9;
            this.picWidth.TabStop = false;
            this.picWidth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWidth_MouseDown);
            this.picWidth.Paint += new System.Windows.Forms.PaintEventHandler(this.picWidth_Paint);
            // 
            // ctmWidth
            // 
            this.ctmWidth.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmCreateMarker,
            this.nextMIDIMenu2});
            this.ctmWidth.Name = "ctmWidth";
            this.ctmWidth.Size = new System.Drawing.Size(142, 48);
            // 
            // nmmCreateMarker
            // 
            this.nmmCreateMarker.Name = "nmmCreateMarker";
            this.nmmCreateMarker.NormalImage = null;
            this.nmmCreateMarker.SelectedImage = null;
            this.nmmCreateMarker.Size = new System.Drawing.Size(141, 22);
            this.nmmCreateMarker.Text = "マーカーを作成";
            this.nmmCreateMarker.Click += new System.EventHandler(this.nmmCreateMarker_Click);
            // 
            // nextMIDIMenu2
            // 
            this.nextMIDIMenu2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmInsert3Per4,
            this.nmmInsert4Per4,
            this.nmmInsert3Per8});
            this.nextMIDIMenu2.Name = "nextMIDIMenu2";
            this.nextMIDIMenu2.NormalImage = null;
            this.nextMIDIMenu2.SelectedImage = null;
            this.nextMIDIMenu2.Size = new System.Drawing.Size(141, 22);
            this.nextMIDIMenu2.Text = "拍子入力";
            // 
            // nmmInsert3Per4
            // 
            this.nmmInsert3Per4.Name = "nmmInsert3Per4";
            this.nmmInsert3Per4.NormalImage = null;
            this.nmmInsert3Per4.SelectedImage = null;
            this.nmmInsert3Per4.Size = new System.Drawing.Size(88, 22);
            this.nmmInsert3Per4.Text = "3/4";
            this.nmmInsert3Per4.Click += new System.EventHandler(this.nmmInsert3Per4_Click);
            // 
            // nmmInsert4Per4
            // 
            this.nmmInsert4Per4.Name = "nmmInsert4Per4";
            this.nmmInsert4Per4.NormalImage = null;
            this.nmmInsert4Per4.SelectedImage = null;
            this.nmmInsert4Per4.Size = new System.Drawing.Size(88, 22);
            this.nmmInsert4Per4.Text = "4/4";
            this.nmmInsert4Per4.Click += new System.EventHandler(this.nmmInsert4Per4_Click);
            // 
            // nmmInsert3Per8
            // 
            this.nmmInsert3Per8.Name = "nmmInsert3Per8";
            this.nmmInsert3Per8.NormalImage = null;
            this.nmmInsert3Per8.SelectedImage = null;
            this.nmmInsert3Per8.Size = new System.Drawing.Size(88, 22);
            this.nmmInsert3Per8.Text = "3/8";
            this.nmmInsert3Per8.Click += new System.EventHandler(this.nmmInsert3Per8_Click);
            // 
            // picCenter
            // 
            this.picCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picCenter.BackColor = System.Drawing.Color.White;
            this.picCenter.ContextMenuStrip = this.ctmPiano;
            this.picCenter.Location = new System.Drawing.Point(16, 32);
            this.picCenter.Name = "picCenter";
            this.picCenter.Size = new System.Drawing.Size(720, 312);
            this.picCenter.TabIndex = 7;
            this.picCenter.TabStop = false;
            this.picCenter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCenter_MouseDown);
            this.picCenter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCenter_MouseMove);
            this.picCenter.Paint += new System.Windows.Forms.PaintEventHandler(this.picCenter_Paint);
            this.picCenter.Resize += new System.EventHandler(this.picCenter_Resize);
            this.picCenter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picCenter_MouseUp);
            // 
            // ctmPiano
            // 
            this.ctmPiano.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmCut,
            this.nmmCopy,
            this.nmmPaste,
            this.nmmDelete,
            this.nmmPianoLine1,
            this.toolStripMenuItem1,
            this.nmmViewPlay,
            this.toolStripMenuItem2,
            this.nmmChangeSyncID});
            this.ctmPiano.Name = "ctmPiano";
            this.ctmPiano.Size = new System.Drawing.Size(134, 154);
            // 
            // nmmCut
            // 
            this.nmmCut.Name = "nmmCut";
            this.nmmCut.NormalImage = null;
            this.nmmCut.SelectedImage = null;
            this.nmmCut.Size = new System.Drawing.Size(133, 22);
            this.nmmCut.Text = "切り取り(&T)";
            this.nmmCut.Click += new System.EventHandler(this.nmmCut_Click);
            // 
            // nmmCopy
            // 
            this.nmmCopy.Name = "nmmCopy";
            this.nmmCopy.NormalImage = null;
            this.nmmCopy.SelectedImage = null;
            this.nmmCopy.Size = new System.Drawing.Size(133, 22);
            this.nmmCopy.Text = "コピー(&C)";
            this.nmmCopy.Click += new System.EventHandler(this.nmmCopy_Click);
            // 
            // nmmPaste
            // 
            this.nmmPaste.Name = "nmmPaste";
            this.nmmPaste.NormalImage = null;
            this.nmmPaste.SelectedImage = null;
            this.nmmPaste.Size = new System.Drawing.Size(133, 22);
            this.nmmPaste.Text = "貼り付け(&P)";
            this.nmmPaste.Click += new System.EventHandler(this.nmmPaste_Click);
            // 
            // nmmDelete
            // 
            this.nmmDelete.Name = "nmmDelete";
            this.nmmDelete.NormalImage = null;
            this.nmmDelete.SelectedImage = null;
            this.nmmDelete.Size = new System.Drawing.Size(133, 22);
            this.nmmDelete.Text = "削除(&D)";
            this.nmmDelete.Click += new System.EventHandler(this.nmmDelete_Click);
            // 
            // nmmPianoLine1
            // 
            this.nmmPianoLine1.Name = "nmmPianoLine1";
            this.nmmPianoLine1.Size = new System.Drawing.Size(130, 6);
            this.nmmPianoLine1.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(130, 6);
            // 
            // nmmViewPlay
            // 
            this.nmmViewPlay.Name = "nmmViewPlay";
            this.nmmViewPlay.NormalImage = null;
            this.nmmViewPlay.SelectedImage = null;
            this.nmmViewPlay.Size = new System.Drawing.Size(133, 22);
            this.nmmViewPlay.Text = "演奏同期(&S)";
            this.nmmViewPlay.Click += new System.EventHandler(this.nmmViewPlay_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(130, 6);
            // 
            // nmmChangeSyncID
            // 
            this.nmmChangeSyncID.Name = "nmmChangeSyncID";
            this.nmmChangeSyncID.NormalImage = null;
            this.nmmChangeSyncID.SelectedImage = null;
            this.nmmChangeSyncID.Size = new System.Drawing.Size(133, 22);
            this.nmmChangeSyncID.Text = "同期ID変更";
            this.nmmChangeSyncID.Click += new System.EventHandler(this.nmmChangeSyncID_Click);
            // 
            // PianoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picControlName);
            this.Controls.Add(this.picControl);
            this.Controls.Add(this.hsbPosition);
            this.Controls.Add(this.picHeight);
            this.Controls.Add(this.picWidth);
            this.Controls.Add(this.vsbPosition);
            this.Controls.Add(this.picCenter);
            this.Name = "PianoView";
            this.Size = new System.Drawing.Size(752, 504);
            this.ctmControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picControlName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWidth)).EndInit();
            this.ctmWidth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCenter)).EndInit();
            this.ctmPiano.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picControlName;
        private System.Windows.Forms.PictureBox picControl;
        private System.Windows.Forms.HScrollBar hsbPosition;
        private System.Windows.Forms.PictureBox picHeight;
        private System.Windows.Forms.PictureBox picWidth;
        private System.Windows.Forms.VScrollBar vsbPosition;
        private System.Windows.Forms.PictureBox picCenter;
        private System.Windows.Forms.ContextMenuStrip ctmControl;
        private NativeDataMenu nmmData;
        private NextMIDIMenu nmmCurve;
        private NextMIDIMenu nmmWritePoint;
        private System.Windows.Forms.ContextMenuStrip ctmPiano;
        private NextMIDIMenu nmmChangeSyncID;
        private NextMIDIMenu nmmCut;
        private NextMIDIMenu nmmCopy;
        private NextMIDIMenu nmmPaste;
        private NextMIDIMenu nmmDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private NextMIDIMenu nmmViewPlay;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip ctmWidth;
        private NextMIDIMenu nmmCreateMarker;
        private System.Windows.Forms.ToolStripSeparator nmmPianoLine1;
        private NextMIDIMenu nextMIDIMenu2;
        private NextMIDIMenu nmmInsert3Per4;
        private NextMIDIMenu nmmInsert4Per4;
        private NextMIDIMenu nmmInsert3Per8;
    }
}
