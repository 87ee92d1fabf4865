namespace NextMIDI_110
{
    partial class frmTrack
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

        private void InitializeComponent()
        {
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.label4 = new System.Windows.Forms.Label();
            this.lblInst = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblCH = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkRecExclusive = new System.Windows.Forms.CheckBox();
            this.chkRecNormal = new System.Windows.Forms.CheckBox();
            this.lblInBUSPort = new System.Windows.Forms.Label();
            this.chkDrum = new System.Windows.Forms.CheckBox();
            this.txtTrackName = new System.Windows.Forms.TextBox();
            this.lblBUSPort = new System.Windows.Forms.Label();
            this.cbbTrackInst = new System.Windows.Forms.ComboBox();
            this.cbbInPort = new System.Windows.Forms.ComboBox();
            this.cbbPort = new System.Windows.Forms.ComboBox();
            this.cbbCH = new System.Windows.Forms.ComboBox();
            this.cbbSyncID = new System.Windows.Forms.ComboBox();
            this.picTrack = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAddTrack = new System.Windows.Forms.Button();
            this.btnDeleteTrack = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picTrack)).BeginInit();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(200, 32);
            this.vScrollBar1.Maximum = 0;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 344);
            this.vScrollBar1.TabIndex = 49;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(224, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 47;
            this.label4.Text = "IN";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInst
            // 
            this.lblInst.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInst.Location = new System.Drawing.Point(224, 104);
            this.lblInst.Name = "lblInst";
            this.lblInst.Size = new System.Drawing.Size(40, 16);
            this.lblInst.TabIndex = 46;
            this.lblInst.Text = "楽器";
            this.lblInst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblName
            // 
            this.lblName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblName.Location = new System.Drawing.Point(224, 80);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 16);
            this.lblName.TabIndex = 45;
            this.lblName.Text = "名前";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCH
            // 
            this.lblCH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCH.Location = new System.Drawing.Point(224, 56);
            this.lblCH.Name = "lblCH";
            this.lblCH.Size = new System.Drawing.Size(40, 16);
            this.lblCH.TabIndex = 44;
            this.lblCH.Text = "CH";
            this.lblCH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(224, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 43;
            this.label3.Text = "ポート";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkRecExclusive
            // 
            this.chkRecExclusive.AutoSize = true;
            this.chkRecExclusive.Location = new System.Drawing.Point(224, 224);
            this.chkRecExclusive.Name = "chkRecExclusive";
            this.chkRecExclusive.Size = new System.Drawing.Size(141, 16);
            this.chkRecExclusive.TabIndex = 42;
            this.chkRecExclusive.Text = "Record Exclusive Data";
            this.chkRecExclusive.UseVisualStyleBackColor = true;
            this.chkRecExclusive.CheckedChanged += new System.EventHandler(this.chkRecExclusive_CheckedChanged);
            // 
            // chkRecNormal
            // 
            this.chkRecNormal.AutoSize = true;
            this.chkRecNormal.Location = new System.Drawing.Point(224, 200);
            this.chkRecNormal.Name = "chkRecNormal";
            this.chkRecNormal.Size = new System.Drawing.Size(128, 16);
            this.chkRecNormal.TabIndex = 41;
            this.chkRecNormal.Text = "Record Normal Data";
            this.chkRecNormal.UseVisualStyleBackColor = true;
            this.chkRecNormal.CheckedChanged += new System.EventHandler(this.chkRecNormal_CheckStateChanged);
            // 
            // lblInBUSPort
            // 
            this.lblInBUSPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInBUSPort.Location = new System.Drawing.Point(224, 152);
            this.lblInBUSPort.Name = "lblInBUSPort";
            this.lblInBUSPort.Size = new System.Drawing.Size(216, 16);
            this.lblInBUSPort.TabIndex = 40;
            this.lblInBUSPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkDrum
            // 
            this.chkDrum.AutoSize = true;
            this.chkDrum.Location = new System.Drawing.Point(224, 128);
            this.chkDrum.Name = "chkDrum";
            this.chkDrum.Size = new System.Drawing.Size(51, 16);
            this.chkDrum.TabIndex = 39;
            this.chkDrum.Text = "Drum";
            this.chkDrum.UseVisualStyleBackColor = true;
            this.chkDrum.CheckedChanged += new System.EventHandler(this.chkDrum_CheckedChanged);
            // 
            // txtTrackName
            // 
            this.txtTrackName.Location = new System.Drawing.Point(272, 80);
            this.txtTrackName.Name = "txtTrackName";
            this.txtTrackName.Size = new System.Drawing.Size(168, 19);
            this.txtTrackName.TabIndex = 38;
            this.txtTrackName.TextChanged += new System.EventHandler(this.txtTrackName_TextChanged);
            // 
            // lblBUSPort
            // 
            this.lblBUSPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBUSPort.Location = new System.Drawing.Point(224, 8);
            this.lblBUSPort.Name = "lblBUSPort";
            this.lblBUSPort.Size = new System.Drawing.Size(216, 16);
            this.lblBUSPort.TabIndex = 37;
            this.lblBUSPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbbTrackInst
            // 
            this.cbbTrackInst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTrackInst.FormattingEnabled = true;
            this.cbbTrackInst.Location = new System.Drawing.Point(272, 104);
            this.cbbTrackInst.Name = "cbbTrackInst";
            this.cbbTrackInst.Size = new System.Drawing.Size(168, 20);
            this.cbbTrackInst.TabIndex = 36;
            this.cbbTrackInst.SelectedIndexChanged += new System.EventHandler(this.cbbTrackInst_SelectedIndexChanged);
            // 
            // cbbInPort
            // 
            this.cbbInPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbInPort.FormattingEnabled = true;
            this.cbbInPort.Location = new System.Drawing.Point(272, 176);
            this.cbbInPort.Name = "cbbInPort";
            this.cbbInPort.Size = new System.Drawing.Size(168, 20);
            this.cbbInPort.TabIndex = 34;
            this.cbbInPort.SelectedIndexChanged += new System.EventHandler(this.cbbInPort_SelectedIndexChanged);
            // 
            // cbbPort
            // 
            this.cbbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPort.FormattingEnabled = true;
            this.cbbPort.Location = new System.Drawing.Point(272, 32);
            this.cbbPort.Name = "cbbPort";
            this.cbbPort.Size = new System.Drawing.Size(168, 20);
            this.cbbPort.TabIndex = 33;
            this.cbbPort.SelectedIndexChanged += new System.EventHandler(this.cbbPort_SelectedIndexChanged);
            // 
            // cbbCH
            // 
            this.cbbCH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbCH.FormattingEnabled = true;
            this.cbbCH.Location = new System.Drawing.Point(272, 56);
            this.cbbCH.Name = "cbbCH";
            this.cbbCH.Size = new System.Drawing.Size(168, 20);
            this.cbbCH.TabIndex = 32;
            this.cbbCH.SelectedIndexChanged += new System.EventHandler(this.cbbCH_SelectedIndexChanged);
            // 
            // cbbSyncID
            // 
            this.cbbSyncID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSyncID.FormattingEnabled = true;
            this.cbbSyncID.Location = new System.Drawing.Point(64, 8);
            this.cbbSyncID.Name = "cbbSyncID";
            this.cbbSyncID.Size = new System.Drawing.Size(152, 20);
            this.cbbSyncID.TabIndex = 31;
            this.cbbSyncID.SelectedIndexChanged += new System.EventHandler(this.cbbSyncID_SelectedIndexChanged);
            // 
            // picTrack
            // 
            this.picTrack.BackColor = System.Drawing.Color.White;
            this.picTrack.Location = new System.Drawing.Point(0, 48);
            this.picTrack.Name = "picTrack";
            this.picTrack.Size = new System.Drawing.Size(200, 328);
            this.picTrack.TabIndex = 30;
            this.picTrack.TabStop = false;
            this.picTrack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picTrack_MouseDown);
            this.picTrack.Paint += new System.Windows.Forms.PaintEventHandler(this.picTrack_Paint);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(0, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 29;
            this.label2.Text = "Track Name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 28;
            this.label1.Text = "同期ID";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAddTrack
            // 
            this.btnAddTrack.Location = new System.Drawing.Point(224, 304);
            this.btnAddTrack.Name = "btnAddTrack";
            this.btnAddTrack.Size = new System.Drawing.Size(64, 24);
            this.btnAddTrack.TabIndex = 50;
            this.btnAddTrack.Text = "追加";
            this.btnAddTrack.UseVisualStyleBackColor = true;
            this.btnAddTrack.Click += new System.EventHandler(this.btnAddTrack_Click);
            // 
            // btnDeleteTrack
            // 
            this.btnDeleteTrack.Location = new System.Drawing.Point(224, 344);
            this.btnDeleteTrack.Name = "btnDeleteTrack";
            this.btnDeleteTrack.Size = new System.Drawing.Size(64, 24);
            this.btnDeleteTrack.TabIndex = 51;
            this.btnDeleteTrack.Text = "削除";
            this.btnDeleteTrack.UseVisualStyleBackColor = true;
            this.btnDeleteTrack.Click += new System.EventHandler(this.btnDeleteTrack_Click);
            // 
            // frmTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 376);
            this.Controls.Add(this.btnDeleteTrack);
            this.Controls.Add(this.btnAddTrack);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblInst);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCH);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkRecExclusive);
            this.Controls.Add(this.chkRecNormal);
            this.Controls.Add(this.lblInBUSPort);
            this.Controls.Add(this.chkDrum);
            this.Controls.Add(this.txtTrackName);
            this.Controls.Add(this.lblBUSPort);
            this.Controls.Add(this.cbbTrackInst);
            this.Controls.Add(this.cbbInPort);
            this.Controls.Add(this.cbbPort);
            this.Controls.Add(this.cbbCH);
            this.Controls.Add(this.cbbSyncID);
            this.Controls.Add(this.picTrack);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmTrack";
            this.ShowInTaskbar = false;
            this.Text = "Next MIDI - Track View";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picTrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblInst;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblCH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkRecExclusive;
        private System.Windows.Forms.CheckBox chkRecNormal;
        private System.Windows.Forms.Label lblInBUSPort;
        private System.Windows.Forms.CheckBox chkDrum;
        private System.Windows.Forms.TextBox txtTrackName;
        private System.Windows.Forms.Label lblBUSPort;
        private System.Windows.Forms.ComboBox cbbTrackInst;
        private System.Windows.Forms.ComboBox cbbInPort;
        private System.Windows.Forms.ComboBox cbbPort;
        private System.Windows.Forms.ComboBox cbbCH;
        private System.Windows.Forms.ComboBox cbbSyncID;
        private System.Windows.Forms.PictureBox picTrack;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddTrack;
        private System.Windows.Forms.Button btnDeleteTrack;
    }
}
