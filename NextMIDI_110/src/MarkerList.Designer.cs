using System;
using System.Windows.Forms;
using NextMIDI_110.Data;
using NextMIDI110.DataElement;
namespace NextMIDI_110 {
	partial class MarkerList {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.lstMarker = new NextMIDIListBox();
			this.SuspendLayout();
			// 
			// lstMarker
			// 
			this.lstMarker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMarker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstMarker.FormattingEnabled = true;
			this.lstMarker.ItemHeight = 12;
			this.lstMarker.Location = new System.Drawing.Point(0, 0);
			this.lstMarker.Name = "lstMarker";
			this.lstMarker.Size = new System.Drawing.Size(150, 150);
			this.lstMarker.TabIndex = 0;
			this.lstMarker.DoubleClick += new System.EventHandler(this.lstMarker_DoubleClick);
			// 
			// MarkerList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lstMarker);
			this.Name = "MarkerList";
			this.ResumeLayout(false);

		}

		#endregion

		private NextMIDIListBox lstMarker;
		private MIDIData p_MIDIData;
		private MIDIPlay p_MIDIPlay;
		private UndoManager p_UndoManager;
	}
}
