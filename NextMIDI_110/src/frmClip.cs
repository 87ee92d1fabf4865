/*
 * Shows a five-slot clipboard in a small tool window and lets the user choose the current slot by
 * clicking. The owner assigns an NMClipboard to NMClipboardSlot and then calls InitSetting, which
 * subscribes to ClipChanged and draws the labels once. Every later ClipChanged event redraws all
 * five labels through ClipRefresh. A click writes the slot index into the shared clipboard's
 * ClipNum and moves the highlight at once. The clipboard object is the only state shared with the
 * rest of the program.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NextMIDI_110
{
	/// <summary>
	/// Shows the five clipboard slots. The current slot, ClipNum, gets a 3D border.
	/// </summary>
	public class frmClip : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each label stands for one slot: lblData1 is index 0 through lblData5 at index 4. They
		/// are stacked top to bottom, 40 pixels apart.
		/// </summary>
		private System.Windows.Forms.Label lblData5;
		private System.Windows.Forms.Label lblData4;
		private System.Windows.Forms.Label lblData3;
		private System.Windows.Forms.Label lblData2;
		private System.Windows.Forms.Label lblData1;

		private System.ComponentModel.Container components = null;

		public frmClip()
		{
			// Builds the five labels and hooks each one's MouseDown handler. Until InitSetting
			// runs, every label shows the designer placeholder text and none has a border.
			InitializeComponent();
		}

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.lblData5 = new System.Windows.Forms.Label();
            this.lblData4 = new System.Windows.Forms.Label();
            this.lblData3 = new System.Windows.Forms.Label();
            this.lblData2 = new System.Windows.Forms.Label();
            this.lblData1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblData5
            // 
            this.lblData5.BackColor = System.Drawing.Color.White;
            this.lblData5.Location = new System.Drawing.Point(8, 168);
            this.lblData5.Name = "lblData5";
            this.lblData5.Size = new System.Drawing.Size(152, 32);
            this.lblData5.TabIndex = 9;
            this.lblData5.Text = "データなし";
            this.lblData5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblData5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblData5_MouseDown);
            // 
            // lblData4
            // 
            this.lblData4.BackColor = System.Drawing.Color.White;
            this.lblData4.Location = new System.Drawing.Point(8, 128);
            this.lblData4.Name = "lblData4";
            this.lblData4.Size = new System.Drawing.Size(152, 32);
            this.lblData4.TabIndex = 8;
            this.lblData4.Text = "データなし";
            this.lblData4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblData4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblData4_MouseDown);
            // 
            // lblData3
            // 
            this.lblData3.BackColor = System.Drawing.Color.White;
            this.lblData3.Location = new System.Drawing.Point(9, 88);
            this.lblData3.Name = "lblData3";
            this.lblData3.Size = new System.Drawing.Size(152, 32);
            this.lblData3.TabIndex = 7;
            this.lblData3.Text = "データなし";
            this.lblData3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblData3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblData3_MouseDown);
            // 
            // lblData2
            // 
            this.lblData2.BackColor = System.Drawing.Color.White;
            this.lblData2.Location = new System.Drawing.Point(8, 48);
            this.lblData2.Name = "lblData2";
            this.lblData2.Size = new System.Drawing.Size(152, 32);
            this.lblData2.TabIndex = 6;
            this.lblData2.Text = "データなし";
            this.lblData2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblData2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblData2_MouseDown);
            // 
            // lblData1
            // 
            this.lblData1.BackColor = System.Drawing.Color.White;
            this.lblData1.Location = new System.Drawing.Point(8, 8);
            this.lblData1.Name = "lblData1";
            this.lblData1.Size = new System.Drawing.Size(152, 32);
            this.lblData1.TabIndex = 5;
            this.lblData1.Text = "データなし";
            this.lblData1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblData1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblData1_MouseDown);
            // 
            // frmClip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(170, 208);
            this.Controls.Add(this.lblData5);
            this.Controls.Add(this.lblData4);
            this.Controls.Add(this.lblData3);
            this.Controls.Add(this.lblData2);
            this.Controls.Add(this.lblData1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmClip";
            this.Text = "Next MIDI - クリップボード";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Call this only after NMClipboardSlot is assigned; otherwise it does nothing and the form
		/// never follows changes. Each call adds another ClipChanged subscription.
		/// </summary>
		public void InitSetting()
		{
			if(this.p_NMClipboardSlot == null)
				return;

			// The handler only forwards to ClipRefresh, so the labels follow any change the
			// clipboard reports.
			this.p_NMClipboardSlot.ClipChanged +=
				new EventHandler(NMClipboard_ClipChanged);

			// An explicit first draw is needed because ClipChanged fires only on later changes.
			// Without it the labels keep their placeholder state until the next change.
			this.ClipRefresh();
		}

		private void ClipRefresh()
		{
			if(this.p_NMClipboardSlot == null)
				return;

			// All borders are cleared first so that only the slot chosen below keeps one. Without
			// this, a slot that was current earlier would stay highlighted.
			this.lblData1.BorderStyle = BorderStyle.None;
			this.lblData2.BorderStyle = BorderStyle.None;
			this.lblData3.BorderStyle = BorderStyle.None;
			this.lblData4.BorderStyle = BorderStyle.None;
			this.lblData5.BorderStyle = BorderStyle.None;

			// A ClipNum outside 0 to 4 leaves every border off.
			switch(this.p_NMClipboardSlot.ClipNum)
			{
				case 0:
					this.lblData1.BorderStyle = BorderStyle.Fixed3D;
					break;
				case 1:
					this.lblData2.BorderStyle = BorderStyle.Fixed3D;
					break;
				case 2:
					this.lblData3.BorderStyle = BorderStyle.Fixed3D;
					break;
				case 3:
					this.lblData4.BorderStyle = BorderStyle.Fixed3D;
					break;
				case 4:
					this.lblData5.BorderStyle = BorderStyle.Fixed3D;
					break;
			}

			// A slot counts as empty when GetClip(n, 0) is null. The count shown is the length of
			// that first entry only.
			if(this.p_NMClipboardSlot.GetClip(0, 0) == null)
			{
				this.lblData1.Text = "データなし";
			}
			else
			{
				// The label shows two lines: the slot's time, formatted by its ToString, then the
				// entry count. For example, if GetClip(0, 0) returns 12 items, the second line
				// reads "12 Data".
				this.lblData1.Text = this.p_NMClipboardSlot.GetClipTime(0).ToString() + "\r\n" +
					this.p_NMClipboardSlot.GetClip(0, 0).Length.ToString() + " Data";
			}

			if(this.p_NMClipboardSlot.GetClip(1, 0) == null)
			{
				this.lblData2.Text = "データなし";
			}
			else
			{
				this.lblData2.Text = this.p_NMClipboardSlot.GetClipTime(1).ToString() + "\r\n" +
					this.p_NMClipboardSlot.GetClip(1, 0).Length.ToString() + " Data";
			}

			if(this.p_NMClipboardSlot.GetClip(2, 0) == null)
			{
				this.lblData3.Text = "データなし";
			}
			else
			{
				this.lblData3.Text = this.p_NMClipboardSlot.GetClipTime(2).ToString() + "\r\n" +
					this.p_NMClipboardSlot.GetClip(2, 0).Length.ToString() + " Data";
			}

			if(this.p_NMClipboardSlot.GetClip(3, 0) == null)
			{
				this.lblData4.Text = "データなし";
			}
			else
			{
				this.lblData4.Text = this.p_NMClipboardSlot.GetClipTime(3).ToString() + "\r\n" +
					this.p_NMClipboardSlot.GetClip(3, 0).Length.ToString() + " Data";
			}

			if(this.p_NMClipboardSlot.GetClip(4, 0) == null)
			{
				this.lblData5.Text = "データなし";
			}
			else
			{
				this.lblData5.Text = this.p_NMClipboardSlot.GetClipTime(4).ToString() + "\r\n" +
					this.p_NMClipboardSlot.GetClip(4, 0).Length.ToString() + " Data";
			}
		}

		private void NMClipboard_ClipChanged(object sender, EventArgs e)
		{
			this.ClipRefresh();
		}

		/// <summary>
		/// The setter only stores the reference. It neither subscribes nor refreshes, so
		/// InitSetting must follow any assignment.
		/// </summary>
		public NMClipboard NMClipboardSlot
		{
			get
			{
				return this.p_NMClipboardSlot;
			}
			set
			{
				this.p_NMClipboardSlot = value;
			}
		}

		private NMClipboard p_NMClipboardSlot;

		/// <summary>
		/// This assumes NMClipboardSlot is set and throws otherwise, unlike ClipRefresh. The border
		/// is moved here directly rather than through ClipRefresh.
		/// </summary>
		private void lblData1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Writes the chosen index into the shared clipboard. The border changes below match
			// what ClipRefresh would draw for ClipNum 0.
			this.p_NMClipboardSlot.ClipNum = 0;
			this.lblData1.BorderStyle = BorderStyle.Fixed3D;
			this.lblData2.BorderStyle = BorderStyle.None;
			this.lblData3.BorderStyle = BorderStyle.None;
			this.lblData4.BorderStyle = BorderStyle.None;
			this.lblData5.BorderStyle = BorderStyle.None;
		}

		/// <summary>
		/// Same pattern as the first label: the index written is the label number minus one, and
		/// only this label gets the 3D border.
		/// </summary>
		private void lblData2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.p_NMClipboardSlot.ClipNum = 1;
			this.lblData1.BorderStyle = BorderStyle.None;
			this.lblData2.BorderStyle = BorderStyle.Fixed3D;
			this.lblData3.BorderStyle = BorderStyle.None;
			this.lblData4.BorderStyle = BorderStyle.None;
			this.lblData5.BorderStyle = BorderStyle.None;
		}

		private void lblData3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.p_NMClipboardSlot.ClipNum = 2;
			this.lblData1.BorderStyle = BorderStyle.None;
			this.lblData2.BorderStyle = BorderStyle.None;
			this.lblData3.BorderStyle = BorderStyle.Fixed3D;
			this.lblData4.BorderStyle = BorderStyle.None;
			this.lblData5.BorderStyle = BorderStyle.None;
		}

		private void lblData4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.p_NMClipboardSlot.ClipNum = 3;
			this.lblData1.BorderStyle = BorderStyle.None;
			this.lblData2.BorderStyle = BorderStyle.None;
			this.lblData3.BorderStyle = BorderStyle.None;
			this.lblData4.BorderStyle = BorderStyle.Fixed3D;
			this.lblData5.BorderStyle = BorderStyle.None;
		}

		private void lblData5_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The last slot, index 4, is the highest value ClipRefresh highlights.
			this.p_NMClipboardSlot.ClipNum = 4;
			this.lblData1.BorderStyle = BorderStyle.None;
			this.lblData2.BorderStyle = BorderStyle.None;
			this.lblData3.BorderStyle = BorderStyle.None;
			this.lblData4.BorderStyle = BorderStyle.None;
			this.lblData5.BorderStyle = BorderStyle.Fixed3D;
		}

	}
}
