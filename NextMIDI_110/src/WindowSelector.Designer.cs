namespace NextMIDI_110
{
    partial class WindowSelector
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

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.lstWindow = new NextMIDI_110.NextMIDIListBox();
            this.SuspendLayout();
            // 
            // lstWindow
            // 
            this.lstWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstWindow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstWindow.FormattingEnabled = true;
            this.lstWindow.ItemHeight = 12;
            this.lstWindow.Location = new System.Drawing.Point(0, 0);
            this.lstWindow.Name = "lstWindow";
            this.lstWindow.Size = new System.Drawing.Size(150, 150);
            this.lstWindow.TabIndex = 0;
            this.lstWindow.DoubleClick += new System.EventHandler(this.lstWindow_DoubleClick);
            // 
            // WindowSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstWindow);
            this.Name = "WindowSelector";
            this.ResumeLayout(false);

        }

        #endregion

        private NextMIDIListBox lstWindow;
    }
}
