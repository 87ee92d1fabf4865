/*
 * Shows an instrument map as a scrollable grid of named cells and lets the user pick one
 * instrument, held as Program, MSB and LSB in SendData. Painting looks up the map named MapName in
 * InstMapListSlot and draws a 4×8 window offset by the scroll bars. It highlights the cell that
 * matches SendData and records each visible cell's values in ViewInst. Clicks read from ViewInst,
 * so they reflect the last paint. The text boxes and check boxes edit SendData, and an MSB or LSB
 * of 128 means that value is not sent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NextMIDI110.Instrument;

namespace NextMIDI110.DataElement {
	/// <summary>
	/// 楽器選択ウィンドウです。
	/// </summary>
	internal partial class frmInstrument : Form {
		/// <summary>
		/// Filled anew on every paint; a cell without an instrument keeps a freshly constructed
		/// InstData.
		/// </summary>
		private InstData[,] ViewInst = new InstData[4,8];
		/// <summary>
		/// IShowX is the first list entry shown in each row, and IShowY is the first value passed
		/// to GetInstList.
		/// </summary>
		private int IShowX = 0;
		private int IShowY = 0;

		//メンバ変数とプロパティの定義
		private InstData p_SendData;
		private IInstMapList p_InstMapList;
		private string p_MapName = "";
		private bool p_SendMSB = true;
		private bool p_SendLSB = true;

		public frmInstrument() {
			InitializeComponent();
		}

		public IInstMapList InstMapListSlot {
			get { return p_InstMapList; }
			set {
				this.p_InstMapList = value;
			}
		}

		public string MapName {
			get { return p_MapName; }
			set {
				this.p_MapName = value;
			}
		}

		#region ウィンドウイベント
		//ピクチャーボックス上でのマウスクリック時
		private void picInst_MouseDown(object sender,MouseEventArgs e){

			// Cells are 120×32 pixels after a 120-pixel left margin and a 32-pixel top margin, so
			// a click at (250, 40) selects column 1, row 0; clicks in the margins or beyond the
			// grid give out-of-range indices and are ignored.
			int X=e.X/120-1;
			int Y=e.Y/32-1;
			if(X<0){ return; }
			if(X>=4){ return; }
			if(Y<0){ return; }
			if(Y>=8){ return; }
			this.SendData=this.ViewInst[X,Y];
		}

		//ピクチャーボックス上の描画
		private void picInst_Paint(object sender,PaintEventArgs e){
			// Nothing is drawn until both an instrument map list and a name that finds a map are
			// set.
			if(this.p_InstMapList == null) {
				return;
			}
			IInstMap p1 = this.p_InstMapList.GetInstMap(this.p_MapName);
			if(p1 == null) {
				return;
			}
			for(int i = 1; i <= 4; i++) {
				e.Graphics.DrawLine(Pens.LightBlue, i * 120, 0, i * 120, this.picInst.Height);
			}
			for(int i = 1; i <= 8; i++) {
				e.Graphics.DrawLine(Pens.LightBlue, 0, i * 32, this.picInst.Width, i * 32);
			}
			StringFormat f = new StringFormat();
			f.Alignment = StringAlignment.Center;
			f.LineAlignment = StringAlignment.Center;
			for(int j = 0; j < 8; j++) {
				for(int i = 0; i < 4; i++) {
					this.ViewInst[i, j] = new InstData();
				}
			}
			for(int j = 0; j < 8; j++) {
				// Row values stop at 127 because they are cast to a byte, and this return ends the
				// whole paint.
				if(j+this.IShowY>=128){
					return;
				}
				InstData[] ds = p1.GetInstList((byte)(j + this.IShowY));
				if(ds != null) {
					for(int i = 0; i < 4; i++) {
						// An entry past the end of the row's list leaves the cell blank and its
						// ViewInst slot at the default.
						if(i + this.IShowX < ds.Length) {
							// A cell is highlighted only when its Program, MSB and LSB all equal
							// those in SendData.
							if(ds[i + this.IShowX].Program==p_SendData.Program && ds[i + this.IShowX].MSB==p_SendData.MSB && ds[i + this.IShowX].LSB==p_SendData.LSB) {
								e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 224, 255)), i * 120 + 120, j * 32 + 32, 120, 32);
							}
							e.Graphics.DrawString(ds[i + this.IShowX].Name, this.Font, Brushes.Blue, new RectangleF(i * 120 + 120, j * 32 + 32, 120, 32), f);
							this.ViewInst[i, j].Program = ds[i + this.IShowX].Program;
							this.ViewInst[i, j].MSB = ds[i + this.IShowX].MSB;
							this.ViewInst[i, j].LSB = ds[i + this.IShowX].LSB;
						}
					}
				}
			}
		}

		//横スクロールバー操作
		private void hsbInst_Scroll(object sender,ScrollEventArgs e) {
			this.IShowX=e.NewValue;
			this.picInst.Refresh();
		}

		//縦スクロールバー操作
		private void vsbInst_Scroll(object sender,ScrollEventArgs e) {
			this.IShowY = e.NewValue;
			this.picInst.Refresh();
		}

		//Program変更ボックスの内容変更
		private void txtProgram_TextChanged(object sender,EventArgs e) {
			try {
				// The box shows a 1-based number: "1" becomes program 0, "129" gives 128 and is
				// rejected, and "0" or non-numeric text throws and is ignored.
				byte nv = Convert.ToByte(Convert.ToByte(this.txtProgram.Text) - 1);
				if(nv<128) {
					// Reading SendData, changing one member and assigning it back routes the edit
					// through the SendData setter, which updates the boxes and repaints.
					InstData n = this.SendData;
					n.Program = nv;
					this.SendData = n;
				}
			}
			catch{}
		}

		//MSB送信フラグ変更
		private void chkSendMSB_CheckedChanged(object sender,EventArgs e) {
			this.SendMSB=this.chkSendMSB.Checked;
			if(!this.SendMSB) {
				// 128 lies outside the 0..127 data range and is the not-sent marker the SendData
				// setter recognizes; the field is written directly, and clearing the box makes its
				// TextChanged parse throw and be caught.
				p_SendData.MSB = 128;
				this.txtMSB.Text = "";
			}
			this.picInst.Refresh();
		}

		//LSB送信フラグ変更
		private void chkSendLSB_CheckedChanged(object sender,EventArgs e) {
			this.SendLSB = this.chkSendLSB.Checked;
			if(!this.SendLSB) {
				p_SendData.LSB = 128;
				this.txtLSB.Text = "";
			}
			this.picInst.Refresh();
		}

		//MSB変更
		private void txtMSB_TextChanged(object sender,EventArgs e) {
			try {
				byte nv = Convert.ToByte(this.txtMSB.Text);
				if(nv < 128) {
					InstData n = this.SendData;
					n.MSB = nv;
					this.SendData = n;
				}
			}
			catch { }
		}

		//LSB変更
		private void txtLSB_TextChanged(object sender,EventArgs e) {
			try {
				byte nv = Convert.ToByte(this.txtLSB.Text);
				if(nv < 128) {
					InstData n = this.SendData;
					n.LSB = nv;
					this.SendData = n;
				}
			}
			catch { }
		}

		//OKボタンクリック
		private void btnOK_Click(object sender,EventArgs e) {
			this.Close();
		}
		#endregion

		private bool SendMSB {
			get { return p_SendMSB; }
			set {
				this.p_SendMSB = value;
				// Keeps the text box and the check box consistent with the flag, whether the
				// change comes from the check box or from SendData.
				this.txtMSB.Enabled = p_SendMSB;
				this.chkSendMSB.Checked=p_SendMSB;
			}
		}
		private bool SendLSB {
			get { return p_SendLSB; }
			set {
				this.p_SendLSB = value;
				this.txtLSB.Enabled = p_SendLSB;
				this.chkSendLSB.Checked=p_SendLSB;
			}
		}

		public InstData SendData {
			get {
				return this.p_SendData;
			}
			set {
				this.p_SendData=value;
				// Program is stored 0-based and shown 1-based.
				this.txtProgram.Text = (p_SendData.Program + 1).ToString();
				// An MSB or LSB below 128 is a value to send; 128 or above turns sending off and
				// empties the box.
				if(p_SendData.MSB < 128) {
					this.SendMSB = true;
					this.txtMSB.Text = p_SendData.MSB.ToString();
				}
				else {
					this.SendMSB = false;
					this.txtMSB.Text = "";
				}
				if(p_SendData.LSB < 128) {
					this.SendLSB = true;
					this.txtLSB.Text = p_SendData.LSB.ToString();
				}
				else {
					this.SendLSB = false;
					this.txtLSB.Text = "";
				}
				this.picInst.Refresh();
			}
		}
		
	}
}
