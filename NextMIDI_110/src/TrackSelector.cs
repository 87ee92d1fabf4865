/*
 * A WinForms user control that lists the tracks of a MIDIData object in a list box and keeps the
 * list's selection matched to the DataSelect object's active track in both directions. Assigning
 * MIDIDataSlot and DataSelectSlot hooks their change events, and InitSetting fills the list.
 * Picking a row writes ActiveTrackID back to DataSelect, while track list, title, sync and view
 * changes rebuild or reselect rows. The ParamSetting flag marks selection changes made by code so
 * they are not echoed back as user choices.
 */
using System;
using NextMIDI_110.Data;
using System.Drawing;
using System.Windows.Forms;
using NextMIDI110;
namespace NextMIDI_110
{
	/// <summary>
	/// TrackSelector トラック選択コントロールクラス
	/// </summary>
	public class TrackSelector : System.Windows.Forms.UserControl
	{
		Data.MIDIData p_MIDIData;
		/// <summary>
		/// トラックデータ参照。
		/// </summary>
		public Data.MIDIData MIDIDataSlot
		{
			set
			{
				p_MIDIData = value;
				if (p_MIDIData != null)
				{
					p_MIDIData.TrackListChanged +=new EventHandler(MIDIData_TrackListChanged);
					p_MIDIData.TrackTitleChanged +=new EventHandler<NextMIDI110.IDEventArgs>(MIDIData_TrackTitleChanged);
				}
			}
			get { return p_MIDIData; }
		}

		private void MIDIData_TrackTitleChanged(object sender, NextMIDI110.IDEventArgs e)
		{
			// A title change for an ID that GetTrackInfo no longer knows leaves the list
			// untouched.
			TrackInfo t = p_MIDIData.GetTrackInfo(((NextMIDI110.IDEventArgs)e).ID);
			if (t == null)
				return;

			// Guards the item replacement below so that any SelectedIndexChanged it raises is
			// ignored.
			ParamSetting = true;
			for (int i = 0; i < lstTrack.Items.Count; i++)
			{
				if (((TrackInfo)lstTrack.Items[i]).ID == ((NextMIDI110.IDEventArgs)e).ID)
				{
					// Storing the fresh TrackInfo object in place of the old one makes the row
					// show the new title.
					lstTrack.Items[i] = t;
				}
			}
			ParamSetting = false;
		}
		private void MIDIData_TrackListChanged(object sender, EventArgs e)
		{
			ResetTrackList();
		}
		Data.DataSelect p_DataSelect;
		/// <summary>
		/// データセレクトオブジェクト参照。
		/// </summary>
		public Data.DataSelect DataSelectSlot
		{
			set
			{
				p_DataSelect = value;
				if (p_DataSelect != null)
				{
					p_DataSelect.ActiveSyncIDChanged += new EventHandler(DataSelect_ActiveSyncIDChanged);
					p_DataSelect.ViewTrackIDChanged += new EventHandler<NextMIDI110.IDEventArgs>(DataSelect_ViewTrackIDChanged);
				}
			}
			get { return p_DataSelect; }
		}

		bool ParamSetting;

		/// <summary>
		/// トラックリスト初期化
		/// </summary>
		public void InitSetting()
		{
			ResetTrackList();
		}

		/// <summary>
		/// トラックリストを再構成する。
		/// </summary>
		private void ResetTrackList()
		{
			lstTrack.Items.Clear();
			// Both references are required, because ResetSelectedTrackID reads p_DataSelect; if
			// either is missing, the list stays empty.
			if (p_DataSelect == null)
				return;
			if (p_MIDIData == null)
				return;
			int[] t_TrackID = p_MIDIData.AllTrackID;
			if (t_TrackID == null)
				return;
			int i;
			for (i = 0; i < t_TrackID.Length; i++)
			{
				TrackInfo t = p_MIDIData.GetTrackInfo(t_TrackID[i]);
				if( t != null)
					lstTrack.Items.Add(t);
			}

			// Sizes the control to 16 pixels per row plus 4, so three tracks give a height of 52.
			this.Height = lstTrack.Items.Count * 16 + 4;
			ResetSelectedTrackID();
		}
		/// <summary>
		/// トラック選択変更ハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lstTrack_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Set while code changes the selection, so only user picks reach ActiveTrackID.
			if (ParamSetting)
				return;
			if (p_DataSelect == null)
				return;
			try
			{
				// With nothing selected, SelectedItem is null and t.ID throws; the empty catch
				// discards this.
				TrackInfo t = (TrackInfo)lstTrack.SelectedItem;
				p_DataSelect.ActiveTrackID = t.ID;
			}
			catch { }
		}
		/// <summary>
		/// 選択Syncid変更ハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataSelect_ActiveSyncIDChanged(object sender, EventArgs e)
		{
			if (lstTrack.Items.Count == 0)
				return;
			ResetSelectedTrackID();
		}
		/// <summary>
		/// 表示TrackID変更ハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataSelect_ViewTrackIDChanged(object sender,IDEventArgs e)
		{
			// Reselects only when the event's ID is the active sync ID.
			if (p_DataSelect.ActiveSyncID == ((IDEventArgs)e).ID)
			ResetSelectedTrackID();
			
		}
		/// <summary>
		/// 選択リストを選択トラックIDに合わせる。
		/// </summary>
		private void ResetSelectedTrackID()
		{
			// SetSelected raises SelectedIndexChanged, and this flag stops that from writing
			// ActiveTrackID back.
			ParamSetting = true;
			for (int i = 0; i < lstTrack.Items.Count; i++)
			{
					// If no row matches ActiveTrackID, the current selection is left as it is.
					if (((TrackInfo)lstTrack.Items[i]).ID == p_DataSelect.ActiveTrackID)
					{
						lstTrack.SetSelected(i,true);
					}
			}
			ParamSetting = false;
		}
		/// <summary>
		/// トラック選択コントロールクラス初期化
		/// </summary>
		public TrackSelector()
		{
			// この呼び出しはデザイナーで必要です。
			InitializeComponent();
		}

		private System.ComponentModel.IContainer components = null;
		private NextMIDIListBox lstTrack;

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
			this.lstTrack = new NextMIDIListBox();
			this.SuspendLayout();
			// 
			// lstTrack
			// 
			this.lstTrack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstTrack.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstTrack.FormattingEnabled = true;
			this.lstTrack.ItemHeight = 12;
			this.lstTrack.Location = new System.Drawing.Point(0, 0);
			this.lstTrack.Name = "lstTrack";
			this.lstTrack.Size = new System.Drawing.Size(136, 309);
			this.lstTrack.TabIndex = 1;
			this.lstTrack.SelectedIndexChanged += new System.EventHandler(this.lstTrack_SelectedIndexChanged);
			// 
			// TrackSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lstTrack);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "TrackSelector";
			this.Size = new System.Drawing.Size(136, 309);
			this.ResumeLayout(false);
		}
	}
}
