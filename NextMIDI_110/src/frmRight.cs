using System;
using System.Windows.Forms;

namespace NextMIDI_110{

    public class frmRight : Form{
        private System.ComponentModel.IContainer components = null;
        private Label label4;
        private Button btnClose;
        private Label label3;
        private LinkLabel llbHomePage;
        private Label label2;
        private Label lblVersion;
        private PictureBox picIcon;

        public frmRight(){
            InitializeComponent();
        }

        private void llbHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){
            try{
                // Any failure to launch the link is swallowed, so a click simply does nothing.
                System.Diagnostics.Process.Start("http://nextmidi.example/");
            }catch{
            }

        }
        private void btnClose_Click(object sender, EventArgs e){
            this.Close();
        }

        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRight));
            this.label4 = new Label();
            this.btnClose = new Button();
            this.label3 = new Label();
            this.llbHomePage = new LinkLabel();
            this.label2 = new Label();
            this.lblVersion = new Label();
            this.picIcon = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(328, 64);
            this.label4.TabIndex = 13;
            this.label4.Text = "当方は、このプログラムによって生じたいかなる損害に対しても\r\n責任を負いません。\r\n\r\nご意見・ご要望などがあれば上記ホームページへどうぞ。";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(264, 136);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 24);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(64, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(272, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "(C) 2006 サンプル作者. All rights reserved.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // llbHomePage
            // 
            this.llbHomePage.Location = new System.Drawing.Point(64, 40);
            this.llbHomePage.Name = "llbHomePage";
            this.llbHomePage.Size = new System.Drawing.Size(272, 16);
            this.llbHomePage.TabIndex = 10;
            this.llbHomePage.TabStop = true;
            this.llbHomePage.Text = "http://nextmidi.example/";
            this.llbHomePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.llbHomePage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llbHomePage_LinkClicked);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(56, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(280, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "- HP [Next MIDI Project] -";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(64, 8);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(272, 16);
            this.lblVersion.TabIndex = 8;
            this.lblVersion.Text = "Next MIDI ver 1.11";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picIcon
            // 
            this.picIcon.BackgroundImage = global::NextMIDI_110.Properties.Resources.ico48;
            this.picIcon.BackgroundImageLayout = ImageLayout.Center;
            this.picIcon.Location = new System.Drawing.Point(8, 8);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(48, 48);
            this.picIcon.TabIndex = 7;
            this.picIcon.TabStop = false;
            // 
            // frmRight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 168);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.llbHomePage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.picIcon);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRight";
            this.ShowInTaskbar = false;
            this.Text = "Next MIDI - 著作権情報";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
