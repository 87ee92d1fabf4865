/*
 * Lists every marker in the bound MIDI data and moves playback to a marker when it is
 * double-clicked. ResetMarkerList rebuilds the list whenever the track list changes or the undo
 * manager creates, steps back or steps forward a state. Those handlers are attached only when the
 * slot setters receive non-null objects, so the slots must be set for the list to follow edits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NextMIDI_110.Data;
using NextMIDI110.DataElement;
namespace NextMIDI_110 {
	public partial class MarkerList : UserControl {
		public MarkerList() {
			InitializeComponent();
		}

		public void InitSetting() {
			ResetMarkerList();
		}

		private void ResetMarkerList() {
			lstMarker.Items.Clear();
			if (p_MIDIData == null) {
				this.Height = 20;
				return;
			}
			MIDIMarker[] MarkerList =
				p_MIDIData.GetData<MIDIMarker>(p_MIDIData.AllTrackID);

			if (MarkerList == null) {
				this.Height = 20;
				return;
			}
			lstMarker.Items.AddRange(MarkerList);
			// The control is sized to fit the items at 16 pixels per row plus 4, so three markers
			// give 52. Missing data or a null lookup gives a height of 20 instead.
			this.Height = lstMarker.Items.Count * 16 + 4;
		}

		private void MIDIData_TrackListChanged(object sender, EventArgs e) {
			ResetMarkerList();
		}

		private void UndoManager_StateBack(object sender, EventArgs e) {
			ResetMarkerList();
		}

		private void UndoManager_StateCreated(object sender, EventArgs e) {
			ResetMarkerList();
		}

		private void UndoManager_StateForward(object sender, EventArgs e) {
			ResetMarkerList();
		}

		public MIDIData MIDIDataSlot {
			get { return p_MIDIData; }
			set {
				p_MIDIData = value;
				if (p_MIDIData != null) {
					// The handler is added on each non-null assignment, and any earlier object
					// keeps its subscription.
					p_MIDIData.TrackListChanged +=
						new EventHandler(MIDIData_TrackListChanged);
				}
			}
		}

		public MIDIPlay MIDIPlaySlot {
			get { return p_MIDIPlay; }
			set { p_MIDIPlay = value; }
		}

		public UndoManager UndoManagerSlot {
			get { return p_UndoManager; }
			set {
				p_UndoManager = value;
				if (p_UndoManager != null) {
					p_UndoManager.StateBack += new EventHandler(UndoManager_StateBack);
					p_UndoManager.StateCreated += new EventHandler(UndoManager_StateCreated);
					p_UndoManager.StateForward += new EventHandler(UndoManager_StateForward);
				}
			}
		}

		private void lstMarker_DoubleClick(object sender, EventArgs e) {
			//ダブルクリック時に選択したマーカーに移動します
			//未選択時何もしない
			if (p_MIDIPlay == null) {
				return;
			}
			if (lstMarker.SelectedItem == null) {
				return;
			}
			//停止してから
			if (p_MIDIPlay.Playing) {
				p_MIDIPlay.Stop();
			}
			// Playback is stopped first if needed, and the selected item is cast through
			// MIDIMarker to NextMIDIData to read its tick before playback restarts there.
			p_MIDIPlay.PlayTick = ((NextMIDIData)((MIDIMarker)lstMarker.SelectedItem)).Tick;
			p_MIDIPlay.Play();
		}
	}
}
