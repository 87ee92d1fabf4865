/*
 * A small dialog for choosing an ID from 0 to 255. Each change of selection is copied into
 * p_SelID, OK closes the form with DialogResult.OK, and the caller then reads SelID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NextMIDI_110
{
	public class frmIDSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ComboBox cbbIDList;

		private System.ComponentModel.Container components = null;

        private int p_SelID;

		public frmIDSelect()
		{
			InitializeComponent();

			// The items are boxed ints, which is why SelectedItem is cast to int and why the SelID
			// setter can select an entry by value.
			for(int i=0;i<256;i++)
			{
				this.cbbIDList.Items.Add(i);
			}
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

		private void InitializeComponent()
		{
            this.btnOK = new System.Windows.Forms.Button();
            this.cbbIDList = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(88, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbbIDList
            // 
            this.cbbIDList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbIDList.FormattingEnabled = true;
            this.cbbIDList.Location = new System.Drawing.Point(8, 8);
            this.cbbIDList.Name = "cbbIDList";
            this.cbbIDList.Size = new System.Drawing.Size(152, 20);
            this.cbbIDList.TabIndex = 2;
            this.cbbIDList.SelectedIndexChanged += new System.EventHandler(this.cbbIDList_SelectedIndexChanged);
            // 
            // frmIDSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(170, 72);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbbIDList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmIDSelect";
            this.Text = "Next MIDI - 同期ID";
            this.ResumeLayout(false);

		}

		private void cbbIDList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.p_SelID = (int)this.cbbIDList.SelectedItem;
		}

		public int SelID
		{
			get
			{
				return this.p_SelID;
			}
			set
			{
				this.p_SelID = value;
				// Changing the selection raises SelectedIndexChanged, which writes the same value
				// back into p_SelID.
				this.cbbIDList.SelectedItem = this.p_SelID;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
