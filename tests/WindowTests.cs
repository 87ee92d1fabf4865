using System;
using System.Linq;
using System.Windows.Forms;
using NextMIDI_110;
using NextMIDI_110.Data;
using NextMIDI_110.MIDIInPort;
using NextMIDI110.DataElement;
using Xunit;

namespace NextMIDI.Tests
{
	/// <summary>
	/// The main window's child windows at work: the piano roll, the event list and the clipboard
	/// window, driven through their own controls.
	/// </summary>
	public class WindowTests
	{
		static PianoView Piano(MainWindow main)
		{
			return UIHelper.Field<PianoView>(main.Get<frmPiano[]>("winPiano")[0], "pianoView");
		}

		static MouseEventArgs Left(int x, int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		/// <summary>
		/// Clicks a cell of the event list (rows are 16 pixels high), types the text and presses
		/// Enter.
		/// </summary>
		static void TypeInto(NativeView view, int x, int row, string text)
		{
			UIHelper.Call(UIHelper.Field<PictureBox>(view, "picNative"), "OnMouseDown", Left(x, row * 16 + 8));
			TextBox box = UIHelper.Field<TextBox>(view, "txtNative");
			UIHelper.Call(box, "OnKeyDown", new KeyEventArgs(Keys.D1));
			box.Text = text;
			UIHelper.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
		}

		[Fact]
		public void NoteEnteredInPianoRollLandsAtThatKeyAndTick()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				int track = data.GetTrackID(1);
				main.Get<DataSelect>("dataselect").ActiveTrackID = track;
				main.Get<ToolStripMenuItem>("nmmPen").PerformClick();
				PianoView piano = Piano(main);
				// Scrolled so that the top row is key 63: rows are 16 pixels high, so y 56 is key
				// 60. A quarter note is 60 pixels wide, so x 303 lies in bar 2, beat 2, just
				// after tick 2400, and the grid pulls it back to 2400.
				UIHelper.Field<VScrollBar>(piano, "vsbPosition").Value = 64;
				PictureBox roll = UIHelper.Field<PictureBox>(piano, "picCenter");

				UIHelper.Call(roll, "OnMouseDown", Left(303, 56));
				UIHelper.Call(roll, "OnMouseUp", Left(303, 56));

				NextMIDINote note = Assert.Single(data.GetData<NextMIDINote>(track));
				Assert.Equal(60, note.NoteHeight);
				Assert.Equal(2400, note.Tick);
			}
		}

		[Fact]
		public void ValuesTypedIntoEventListChangeTheNote()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				int track = data.GetTrackID(1);
				NextMIDINote note = new NextMIDINote { BaseTrackID = track, Tick = 480, NoteHeight = 60 };
				data.Insert(note);
				main.Get<DataSelect>("dataselect").ActiveTrackID = track;
				NativeView view = UIHelper.Field<NativeView>(main.Get<frmNative[]>("winNative")[0], "nativeView");
				int row = Array.IndexOf(view.Data, note);

				// The key column (x 80..179) takes a number; the time column (x 0..79) takes a
				// relative time that the calculator adds to the note's tick.
				TypeInto(view, 100, row, "72");
				TypeInto(view, 10, row, "+120");

				NextMIDINote changed = Assert.Single(data.GetData<NextMIDINote>(track));
				Assert.Equal(72, changed.NoteHeight);
				Assert.Equal(600, changed.Tick);
			}
		}

		[Fact]
		public void ClipboardWindowSlotThreeIsWhatPasteInserts()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				DataSelect select = main.Get<DataSelect>("dataselect");
				int track = data.GetTrackID(1);
				select.ActiveTrackID = track;
				main.Get<ToolStripMenuItem>("nmmShowClip").PerformClick();

				// Four copies fill the slots of lblData1 to lblData4; the last copy, key 65, is the
				// current slot.
				byte[] keys = { 60, 62, 64, 65 };
				foreach (byte key in keys)
				{
					NextMIDINote note = new NextMIDINote { BaseTrackID = track, Tick = 480, NoteHeight = key };
					data.Insert(note);
					select.SetSelectedData(new NextMIDIData[] { note });
					main.Get<ToolStripMenuItem>("nmmCopy").PerformClick();
				}

				UIHelper.Call(UIHelper.Field<Label>(main.Get<frmClip>("winClip"), "lblData3"), "OnMouseDown", Left(10, 10));
				select.SetCursorTick(0, 3840);
				main.Get<ToolStripMenuItem>("nmmPaste").PerformClick();

				NextMIDINote pasted = Assert.Single(data.GetData<NextMIDINote>(track), n => n.Tick == 3840);
				Assert.Equal(64, pasted.NoteHeight);
			}
		}

		[Fact]
		public void PasteFromAnEmptySlotLeavesTheSongAsItWas()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				int track = data.GetTrackID(1);
				main.Get<DataSelect>("dataselect").ActiveTrackID = track;

				main.Get<ToolStripMenuItem>("nmmPaste").PerformClick();

				Assert.Empty(data.GetData<NextMIDINote>(track));
			}
		}

		[Fact]
		public void ClosedToolWindowsOpenAgainAndOnlyAnOpenStepWindowTakesKeys()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				int track = data.GetTrackID(1);
				main.Get<DataSelect>("dataselect").ActiveTrackID = track;
				MIDIIn midiin = main.Get<MIDIIn>("midiin");
				MIDINoteOn key = new MIDINoteOn { NoteHeight = 60, NoteOnVel = 100 };

				main.Get<ToolStripMenuItem>("nmmShowStep").PerformClick();
				main.Get<frmStep>("winStep").Close();
				UIHelper.Call(midiin, "OnKeyboardDataReceived", key);
				Assert.Empty(data.GetData<NextMIDINote>(track));

				main.Get<ToolStripMenuItem>("nmmShowStep").PerformClick();
				Assert.True(main.Get<frmStep>("winStep").Visible);
				UIHelper.Call(midiin, "OnKeyboardDataReceived", key);
				Assert.Single(data.GetData<NextMIDINote>(track));
				// The step window moves the cursor on its own thread once no key follows.
				UndoManager undo = main.Get<UndoManager>("undomanager");
				for (int i = 0; i < 100 && (undo.UndoBuffer == null || undo.UndoBuffer.Last().Title != "ステップ入力"); i++)
				{
					System.Threading.Thread.Sleep(20);
					Application.DoEvents();
				}

				main.Get<ToolStripMenuItem>("nmmControlPanel").PerformClick();
				main.Get<frmControlPanel>("winControlPanel").Close();
				main.Get<ToolStripMenuItem>("nmmControlPanel").PerformClick();
				Assert.True(main.Get<frmControlPanel>("winControlPanel").Visible);
			}
		}

		/// <summary>
		/// Clicks a row of the track window's list (rows are 16 pixels high).
		/// </summary>
		static void PickTrackRow(frmTrack track, int row)
		{
			UIHelper.Call(UIHelper.Field<PictureBox>(track, "picTrack"), "OnMouseDown", Left(10, row * 16 + 8));
		}

		[Fact]
		public void TrackRenamedAndMadeDrumInTrackWindowShowsInOpenViews()
		{
			using (MainWindow main = new MainWindow())
			{
				main.Get<ToolStripMenuItem>("nmmShowTrack").PerformClick();
				frmTrack track = main.Get<frmTrack>("winTrack");
				PickTrackRow(track, 2);

				UIHelper.Field<TextBox>(track, "txtTrackName").Text = "Bass";
				UIHelper.Field<CheckBox>(track, "chkDrum").Checked = true;

				frmPiano piano = main.Get<frmPiano[]>("winPiano")[0];
				Assert.Equal("Bass [ ID : 0 ]", piano.Text);
				Assert.Equal("Bass [ ID : 0 ]", main.Get<frmNative[]>("winNative")[0].Text);
				Assert.True(Piano(main).IsDrumTrack);
			}
		}

		[Fact]
		public void TrackWindowShowsAndDeletesTheTrackOfItsOwnSyncID()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				DataSelect select = main.Get<DataSelect>("dataselect");
				data.GetTrackInfo(data.GetTrackID(3)).Title = "Strings";
				// An instrument map that this machine does not have: the track keeps its name for it.
				data.GetTrackInfo(data.GetTrackID(3)).TrackInst = "GS";
				select.SetViewTrackID(0, data.GetTrackID(1));
				select.SetViewTrackID(1, data.GetTrackID(3));
				main.Get<ToolStripMenuItem>("nmmShowTrack").PerformClick();
				frmTrack track = main.Get<frmTrack>("winTrack");

				UIHelper.Field<ComboBox>(track, "cbbSyncID").SelectedItem = 1;
				Assert.Equal("Strings", UIHelper.Field<TextBox>(track, "txtTrackName").Text);
				Assert.Equal("GS", data.GetTrackInfo(data.GetTrackID(3)).TrackInst);

				int second = data.GetTrackID(2);
				PickTrackRow(track, 2);
				UIHelper.Field<Button>(track, "btnDeleteTrack").PerformClick();

				Assert.Null(data.GetTrackInfo(second));
				Assert.NotNull(data.GetTrackInfo(select.GetViewTrackID(0)));
			}
		}

		[Fact]
		public void PianoRollFollowsUndoAndRedo()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				int track = data.GetTrackID(1);
				main.Get<DataSelect>("dataselect").ActiveTrackID = track;
				PianoView piano = Piano(main);
				// As the piano roll enters a note: insert it, then record the step.
				data.Insert(new NextMIDINote { BaseTrackID = track, Tick = 960, NoteHeight = 64 });
				main.Get<UndoManager>("undomanager").CreateState("ノート");
				Func<string[]> shown = () => piano.NoteData.Cast<NextMIDINote>().Select(n => n.Tick + ":" + n.NoteHeight).ToArray();
				Assert.Equal(new[] { "960:64" }, shown());

				main.Get<ToolStripMenuItem>("nmmUndo").PerformClick();
				Assert.Empty(shown());

				main.Get<ToolStripMenuItem>("nmmRedo").PerformClick();
				Assert.Equal(new[] { "960:64" }, shown());
			}
		}
	}
}
