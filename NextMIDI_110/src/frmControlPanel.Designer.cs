namespace NextMIDI_110
{
    partial class frmControlPanel
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.picWidth = new System.Windows.Forms.PictureBox();
            this.picHeight = new System.Windows.Forms.PictureBox();
            this.lstNote = new NextMIDI_110.NextMIDIListBox();
            ((System.ComponentModel.ISupportInitialize)(this.picWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWidth
            // 
            this.lblWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWidth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblWidth.Location = new System.Drawing.Point(0, 208);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(120, 16);
            this.lblWidth.TabIndex = 1;
            this.lblWidth.Text = "Width";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHeight
            // 
            this.lblHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeight.Location = new System.Drawing.Point(0, 240);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(120, 16);
            this.lblHeight.TabIndex = 2;
            this.lblHeight.Text = "Height";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picWidth
            // 
            this.picWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picWidth.BackColor = System.Drawing.Color.White;
            this.picWidth.Location = new System.Drawing.Point(0, 224);
            this.picWidth.Name = "picWidth";
            this.picWidth.Size = new System.Drawing.Size(120, 16);
            this.picWidth.TabIndex = 3;
            this.picWidth.TabStop = false;
            this.picWidth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWidth_MouseDown);
            this.picWidth.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWidth_MouseMove);
            this.picWidth.Paint += new System.Windows.Forms.PaintEventHandler(this.picWidth_Paint);
            // 
            // picHeight
            // 
            this.picHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picHeight.BackColor = System.Drawing.Color.White;
            this.picHeight.Location = new System.Drawing.Point(0, 256);
            this.picHeight.Name = "picHeight";
            this.picHeight.Size = new System.Drawing.Size(120, 16);
            this.picHeight.TabIndex = 4;
            this.picHeight.TabStop = false;
            this.picHeight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picHeight_MouseDown);
            this.picHeight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picHeight_MouseMove);
            this.picHeight.Paint += new System.Windows.Forms.PaintEventHandler(this.picHeight_Paint);
            // 
            // lstNote
            // 
            this.lstNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstNote.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstNote.FormattingEnabled = true;
            this.lstNote.ItemHeight = 12;
            this.lstNote.Location = new System.Drawing.Point(0, 0);
            this.lstNote.Name = "lstNote";
            this.lstNote.Size = new System.Drawing.Size(120, 208);
            this.lstNote.TabIndex = 0;
            this.lstNote.SelectedIndexChanged += new System.EventHandler(this.lstNote_SelectedIndexChanged);
            // 
            // frmControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(120, 272);
            this.Controls.Add(this.picHeight);
            this.Controls.Add(this.picWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lstNote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmControlPanel";
            this.Text = "ピアノロール設定";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmControlPanel_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NextMIDIListBox lstNote;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.PictureBox picWidth;
        private System.Windows.Forms.PictureBox picHeight;
    }
}
