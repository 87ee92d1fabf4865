using System.Linq;
using System.Windows.Forms;
using NextMIDI_110;
using NextMIDI_110.Data;
using NextMIDI110.DataElement;
using Xunit;

namespace NextMIDI.Tests
{
	/// <summary>
	/// The plug-ins' jobs, which reach the program through the wrappers that frmMain hands them:
	/// DefaultEffector's effectors through DataSelectWrapper, FeedBackSample's pedal through
	/// MIDIInWrapper.
	/// </summary>
	public class PlugInTests
	{
		static NextMIDINote Note(int track, int tick, byte key)
		{
			return new NextMIDINote { BaseTrackID = track, Tick = tick, TickLen = 100, NoteHeight = key };
		}

		static void ClickPianoMenu(MainWindow main, string text)
		{
			PianoView piano = UIHelper.Field<PianoView>(main.Get<frmPiano[]>("winPiano")[0], "pianoView");
			UIHelper.Field<ContextMenuStrip>(piano, "ctmPiano").Items.Cast<ToolStripItem>()
				.First(item => item.Text == text).PerformClick();
		}

		[Fact]
		public void AutoLengthStretchesEachSelectedNoteToTheNext()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				int track = data.GetTrackID(1);
				// Selected out of tick order, with a chord at tick 0.
				NextMIDINote[] notes = { Note(track, 480, 62), Note(track, 0, 60), Note(track, 1200, 64), Note(track, 0, 67) };
				foreach (NextMIDINote n in notes) data.Insert(n);
				main.Get<DataSelect>("dataselect").SetSelectedData(notes);

				ClickPianoMenu(main, "ノート長の自動調整");

				Assert.Equal(new[] { 480, 480, 720, 100 }, data.GetData<NextMIDINote>(track).Select(n => n.TickLen));
				UndoManager undo = main.Get<UndoManager>("undomanager");
				Assert.Equal("ノート長の自動調整", undo.UndoBuffer.Last().Title);
			}
		}

		[Fact]
		public void AutoPedalInsertsPedalOffAndOnAfterTheActiveCursor()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData data = main.Get<MIDIData>("mididata");
				DataSelect select = main.Get<DataSelect>("dataselect");
				// A second view (sync ID 2) becomes active, views track 3 and has its cursor at
				// 960; the first view's cursor stays elsewhere.
				select.SetCursorTick(0, 3840);
				select.ActiveSyncID = 2;
				select.ActiveTrackID = data.GetTrackID(3);
				select.SetCursorTick(2, 960);

				ClickPianoMenu(main, "ペダル踏み直し");

				MIDICC[] pedal = data.GetData<MIDICC>(data.GetTrackID(3));
				Assert.Equal(new[] { 970, 980 }, pedal.Select(cc => cc.Tick));
				Assert.Equal(new[] { "64:0", "64:127" }, pedal.Select(cc => cc.CCNum + ":" + cc.CCValue));
			}
		}

		[Fact]
		public void PedalWindowSpaceKeySendsHoldThroughMidiThru()
		{
			using (MainWindow main = new MainWindow())
			{
				main.OpenPorts();

				main.Get<ToolStripMenuItem>("nmmShow").DropDownItems.Cast<ToolStripItem>()
					.First(item => item.Text == "ペダル").PerformClick();
				Form pedal = Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "frmPedal");
				// Track 2 sends on MIDI channel 2 (status B1) through BUS 1.
				UIHelper.Field<ListBox>(pedal, "lstTrack").SelectedIndex = 2;

				UIHelper.Call(pedal, "OnKeyDown", new KeyEventArgs(Keys.Space));
				UIHelper.Call(pedal, "OnKeyUp", new KeyEventArgs(Keys.Space));

				Assert.Equal(new[] { "B1 40 7F", "B1 40 00" }, main.WaitForOutput("B1 40 00"));
			}
		}
	}
}
