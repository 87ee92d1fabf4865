namespace NextMIDI110.DataElement {
	partial class frmInstrument {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合に true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.picInst = new System.Windows.Forms.PictureBox();
			this.vsbInst = new System.Windows.Forms.VScrollBar();
			this.hsbInst = new System.Windows.Forms.HScrollBar();
			this.btnOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblMSB = new System.Windows.Forms.Label();
			this.lblLSB = new System.Windows.Forms.Label();
			this.chkSendMSB = new System.Windows.Forms.CheckBox();
			this.chkSendLSB = new System.Windows.Forms.CheckBox();
			this.txtLSB = new System.Windows.Forms.TextBox();
			this.txtMSB = new System.Windows.Forms.TextBox();
			this.txtProgram = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.picInst)).BeginInit();
			this.SuspendLayout();
			// 
			// picInst
			// 
			this.picInst.BackColor = System.Drawing.Color.White;
			this.picInst.Location = new System.Drawing.Point(8, 8);
			this.picInst.Name = "picInst";
			this.picInst.Size = new System.Drawing.Size(600, 288);
			this.picInst.TabIndex = 0;
			this.picInst.TabStop = false;
			this.picInst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picInst_MouseDown);
			this.picInst.Paint += new System.Windows.Forms.PaintEventHandler(this.picInst_Paint);
			// 
			// vsbInst
			// 
			this.vsbInst.LargeChange = 8;
			this.vsbInst.Location = new System.Drawing.Point(608, 24);
			this.vsbInst.Maximum = 127;
			this.vsbInst.Name = "vsbInst";
			this.vsbInst.Size = new System.Drawing.Size(16, 272);
			this.vsbInst.TabIndex = 1;
			this.vsbInst.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbInst_Scroll);
			// 
			// hsbInst
			// 
			this.hsbInst.Location = new System.Drawing.Point(128, 296);
			this.hsbInst.Name = "hsbInst";
			this.hsbInst.Size = new System.Drawing.Size(480, 16);
			this.hsbInst.TabIndex = 2;
			this.hsbInst.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbInst_Scroll);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.Location = new System.Drawing.Point(536, 336);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(8, 320);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Program";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMSB
			// 
			this.lblMSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblMSB.Location = new System.Drawing.Point(160, 320);
			this.lblMSB.Name = "lblMSB";
			this.lblMSB.Size = new System.Drawing.Size(64, 16);
			this.lblMSB.TabIndex = 7;
			this.lblMSB.Text = "MSB";
			this.lblMSB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLSB
			// 
			this.lblLSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblLSB.Location = new System.Drawing.Point(304, 320);
			this.lblLSB.Name = "lblLSB";
			this.lblLSB.Size = new System.Drawing.Size(64, 16);
			this.lblLSB.TabIndex = 8;
			this.lblLSB.Text = "LSB";
			this.lblLSB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkSendMSB
			// 
			this.chkSendMSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSendMSB.AutoSize = true;
			this.chkSendMSB.Location = new System.Drawing.Point(232, 344);
			this.chkSendMSB.Name = "chkSendMSB";
			this.chkSendMSB.Size = new System.Drawing.Size(48, 16);
			this.chkSendMSB.TabIndex = 9;
			this.chkSendMSB.Text = "送信";
			this.chkSendMSB.UseVisualStyleBackColor = true;
			this.chkSendMSB.CheckedChanged += new System.EventHandler(this.chkSendMSB_CheckedChanged);
			// 
			// chkSendLSB
			// 
			this.chkSendLSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSendLSB.AutoSize = true;
			this.chkSendLSB.Location = new System.Drawing.Point(376, 344);
			this.chkSendLSB.Name = "chkSendLSB";
			this.chkSendLSB.Size = new System.Drawing.Size(48, 16);
			this.chkSendLSB.TabIndex = 10;
			this.chkSendLSB.Text = "送信";
			this.chkSendLSB.UseVisualStyleBackColor = true;
			this.chkSendLSB.CheckedChanged += new System.EventHandler(this.chkSendLSB_CheckedChanged);
			// 
			// txtLSB
			// 
			this.txtLSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtLSB.Location = new System.Drawing.Point(376, 320);
			this.txtLSB.Name = "txtLSB";
			this.txtLSB.Size = new System.Drawing.Size(64, 19);
			this.txtLSB.TabIndex = 11;
			this.txtLSB.TextChanged += new System.EventHandler(this.txtLSB_TextChanged);
			// 
			// txtMSB
			// 
			this.txtMSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtMSB.Location = new System.Drawing.Point(232, 320);
			this.txtMSB.Name = "txtMSB";
			this.txtMSB.Size = new System.Drawing.Size(64, 19);
			this.txtMSB.TabIndex = 12;
			this.txtMSB.TextChanged += new System.EventHandler(this.txtMSB_TextChanged);
			// 
			// txtProgram
			// 
			this.txtProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtProgram.Location = new System.Drawing.Point(80, 320);
			this.txtProgram.Name = "txtProgram";
			this.txtProgram.Size = new System.Drawing.Size(64, 19);
			this.txtProgram.TabIndex = 13;
			this.txtProgram.TextChanged += new System.EventHandler(this.txtProgram_TextChanged);
			// 
			// frmInstrument
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 368);
			this.Controls.Add(this.txtProgram);
			this.Controls.Add(this.txtMSB);
			this.Controls.Add(this.txtLSB);
			this.Controls.Add(this.chkSendLSB);
			this.Controls.Add(this.chkSendMSB);
			this.Controls.Add(this.lblLSB);
			this.Controls.Add(this.lblMSB);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.hsbInst);
			this.Controls.Add(this.vsbInst);
			this.Controls.Add(this.picInst);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmInstrument";
			this.Text = "Next MIDI - 楽器選択ウィンドウ";
			((System.ComponentModel.ISupportInitialize)(this.picInst)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox picInst;
		private System.Windows.Forms.VScrollBar vsbInst;
		private System.Windows.Forms.HScrollBar hsbInst;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMSB;
		private System.Windows.Forms.Label lblLSB;
		private System.Windows.Forms.CheckBox chkSendMSB;
		private System.Windows.Forms.CheckBox chkSendLSB;
		private System.Windows.Forms.TextBox txtLSB;
		private System.Windows.Forms.TextBox txtMSB;
		private System.Windows.Forms.TextBox txtProgram;
	}
}
