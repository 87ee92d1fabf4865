/*
 * Drives the main window's song data, tick manager, data manager, player and ports through
 * MainWindow and UIHelper, with file dialogs answered by timer. Results are checked in the song,
 * in files read back with MIDIReader, or in the output lines that WaitForOutput collects. Tests
 * that use MIDI input set NEXTMIDI_MIDIIN to a file of hex lines before the window is built and
 * clear it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NextMIDI110;
using NextMIDI110.DataElement;
using NextMIDI110.File;
using NextMIDI_110;
using NextMIDI_110.Data;
using Xunit;

namespace NextMIDI.Tests
{
	/// <summary>
	/// The program's own core: file conversion, output, input and playback, and the forms' resources.
	/// </summary>
	public class ProgramCoreTests
	{
		/// <summary>
		/// Reads two hex digits per byte, so "C005" gives { 0xC0, 0x05 }; an odd trailing digit is
		/// dropped.
		/// </summary>
		static byte[] Bytes(string hex)
		{
			byte[] data = new byte[hex.Length / 2];
			for (int i = 0; i < data.Length; i++) data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			return data;
		}

		/// <summary>
		/// Every note lasts 240 ticks with velocity 100, the values the round trip expects back.
		/// </summary>
		static NextMIDINote Note(int track, int tick, byte key)
		{
			NextMIDINote note = new NextMIDINote();
			note.BaseTrackID = track;
			note.Tick = tick;
			note.TickLen = 240;
			note.NoteHeight = key;
			note.NoteOnVel = 100;
			return note;
		}

		[Fact]
		public void SongSavedAsSmfAndNmdOpensWithItsEvents()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData song = main.Get<MIDIData>("mididata");
				int track = song.GetTrackID(1);
				MIDITempo tempo = new MIDITempo();
				tempo.BaseTrackID = song.GetTrackID(0);
				tempo.Value = 90;
				song.Insert(tempo);
				NextMIDIProgram program = new NextMIDIProgram();
				program.BaseTrackID = track;
				program.MSB = 1;
				program.Program = 5;
				song.Insert(program);
				MIDICC volume = new MIDICC();
				volume.BaseTrackID = track;
				volume.Tick = 10;
				volume.CCNum = 7;
				volume.CCValue = 90;
				song.Insert(volume);
				song.Insert(Note(track, 480, 60));

				foreach (string file in new[] { "song.mid", "song.nmd" })
				{
					string path = Path.Combine(Path.GetTempPath(), file);
					if (file.EndsWith(".mid")) song.SaveMIDI(path);
					else song.SaveNMF(path);
					// Reset empties the song, so the empty check shows that the load, not leftover
					// data, refills it.
					song.Reset();
					Assert.Empty(song.GetData<NextMIDINote>(song.GetTrackID(1)));

					Assert.True(file.EndsWith(".mid") ? song.LoadMIDI(path) : song.LoadNMF(path, main.Get<IMIDIDataManager>("mididatamanager_w")));

					// Track IDs are taken again from the loaded song rather than reused from
					// before saving.
					track = song.GetTrackID(1);
					Assert.Equal(90, song.GetData<MIDITempo>(song.GetTrackID(0))[0].Value);
					NextMIDIProgram[] programs = song.GetData<NextMIDIProgram>(track);
					Assert.Single(programs);
					// LSB was never set on the inserted program, and both formats are expected to
					// return it as 128.
					Assert.Equal(new byte[] { 1, 128, 5 }, new[] { programs[0].MSB, programs[0].LSB, programs[0].Program });
					MIDICC cc = Assert.Single(song.GetData<MIDICC>(track));
					Assert.Equal(new[] { 10, 7, 90 }, new[] { cc.Tick, cc.CCNum, cc.CCValue });
					NextMIDINote note = Assert.Single(song.GetData<NextMIDINote>(track));
					Assert.Equal(new[] { 480, 240, 60, 100 }, new[] { note.Tick, note.TickLen, note.NoteHeight, note.NoteOnVel });
				}
			}
		}

		[Fact]
		public void SmfOpenedAndSavedAgainKeepsNotesAfterATracksEndOfTrack()
		{
			using (MainWindow main = new MainWindow())
			{
				// Track 1 ends at 1920, after its note; track 2 ends right at its note off, at 240.
				string path = Path.Combine(Path.GetTempPath(), "ends.mid");
				File.WriteAllBytes(path, Bytes("4D546864000000060001000301E0" + "4D54726B0000000400FF2F00"
					+ "4D54726B0000000E00903C648170803C408D10FF2F00" + "4D54726B0000000D00903C648170803C4000FF2F00"));
				// Open goes through the menu handler with its file dialog answered, as a user
				// would.
				UIHelper.CallWithFileDialog(main.Form, "Open", path);
				MIDIData song = main.Get<MIDIData>("mididata");
				// Track 2 ended at 240, so this note lies past its old end of track.
				song.Insert(Note(song.GetTrackID(2), 3840, 60));
				string saved = Path.Combine(Path.GetTempPath(), "r.mid");
				File.Delete(saved);
				UIHelper.CallWithFileDialog(main.Form, "SaveAs", saved);

				MIDIReader reader = new MIDIReader(new BinaryReader(File.OpenRead(saved)));
				reader.ReadMThdHeader();
				reader.ReadMThdHeaderLength();
				reader.ReadMIDIFormat();
				Assert.Equal(3, reader.ReadTrackCount());
				reader.ReadAnPerQN();
				// The first track is read only to move the reader on.
				FileLayerTests.ReadTrack(reader);
				Assert.Equal(new[] { 0, 0, 240, 1920 }, FileLayerTests.ReadTrack(reader).ConvertAll(e => e.Tick));
				List<MIDIFileElement> track2 = FileLayerTests.ReadTrack(reader);
				reader.Close();
				// The note on at 3840 and its off at 4080 (3840 + 240) are kept. End of track
				// moves to 4080, the last event.
				Assert.Equal(new[] { 0, 0, 240, 3840, 4080, 4080 }, track2.ConvertAll(e => e.Tick));
				Assert.Equal(new byte[] { 0x90, 60, 100 }, track2[3].Data);
				Assert.Equal(new byte[] { 0xFF, 0x2F, 0x00 }, track2[5].Data);
			}
		}

		[Fact]
		public void SavePromptAnsweredYesThenSaveAsCancelledKeepsTheEdits()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData song = main.Get<MIDIData>("mididata");
				song.Insert(Note(song.GetTrackID(1), 0, 60));
				main.Get<UndoManager>("undomanager").CreateState("ノート");
				// はい on the prompt, then キャンセル in the Save As dialog.
				UIHelper.OpenFileDialogsIn(Path.GetTempPath());
				Timer t = new Timer { Interval = 100 };
				// The tick handler runs while PermitClear's modal dialogs pump messages. It clicks
				// Yes on the prompt and cancels any form that has a file name box.
				t.Tick += delegate
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					{
						Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
						if (yes != null) yes.PerformClick();
						else if (UIHelper.FindFileNameBox(f) != null && f.CancelButton != null) ((Button)f.CancelButton).PerformClick();
					}
				};
				t.Start();
				bool permitted = (bool)UIHelper.Call(main.Form, "PermitClear");
				t.Dispose();

				// A cancelled Save As refuses the clear, and the inserted note stays.
				Assert.False(permitted);
				Assert.Single(song.GetData<NextMIDINote>(song.GetTrackID(1)));
			}
		}

		[Fact]
		public void BarsBeforeTheFirstTimeSignatureCountAsFourFour()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIData song = main.Get<MIDIData>("mididata");
				TickManager ticks = main.Get<TickManager>("tickmanager");
				// 3/4 from bar 2, as the piano roll's ruler enters it.
				MIDIBeat beat = new MIDIBeat { Numerator = 3, Denominator = 4, Tick = ticks.MTimeToTickSum(2, 0), BaseTrackID = song.GetTrackID(0) };
				song.Insert(beat);
				main.Get<UndoManager>("undomanager").CreateState("3/4");

				// Bars 0 and 1 count as 4/4 at 1920 ticks each. Bar 2 starts the 3/4 at 3840, and
				// its 1440 ticks (3 × 480) put bar 3 at 5280.
				Assert.Equal(new[] { 0, 1920, 3840, 5280 }, new[] { 0, 1, 2, 3 }.Select(bar => ticks.MTimeToTickSum(bar, 0)));
			}
		}

		[Fact]
		public void IncomingBytesBecomeTheMostSpecificRegisteredType()
		{
			using (MainWindow main = new MainWindow())
			{
				MIDIDataManager manager = main.Get<MIDIDataManager>("mididatamanager");
				Func<string, ConvertResult> convert = hex => manager.ConvertFromMIDI(Bytes(hex));

				// Control change 0 (bank select) converts to NextMIDIProgram flagged
				// RequireCombine. Control change 7 stays a MIDICC, and a bare program change needs
				// no combining.
				Assert.IsType<NextMIDIProgram>(convert("B00001").ResultData);
				Assert.True(convert("B00001").RequireCombine);
				Assert.IsType<MIDICC>(convert("B00764").ResultData);
				Assert.False(convert("C005").RequireCombine);
				Assert.IsType<NextMIDINote>(convert("903C64").ResultData);
				// NMExtendGM's types before the general exclusive.
				Assert.Equal("GMReset", convert("F07E7F0901F7").ResultData.GetType().Name);
				Assert.Equal("MasterVolume", convert("F07F0104010064F7").ResultData.GetType().Name);
				Assert.IsType<MIDIExclusive>(convert("F041100042120040007F0041F7").ResultData);
				// A note off waits for its note on.
				Assert.Null(convert("803C40").ResultData);
				Assert.True(convert("803C40").RequireCombine);

				// ConvertToInternalData maps a note on with velocity 0 to MIDINoteOff, and reads
				// program 5 from C1 05.
				Assert.IsType<MIDINoteOn>(manager.ConvertToInternalData(Bytes("903C64")));
				Assert.IsType<MIDINoteOff>(manager.ConvertToInternalData(Bytes("903C00")));
				Assert.Equal(5, ((MIDIProgram)manager.ConvertToInternalData(Bytes("C105"))).Program);
			}
		}

		[Fact]
		public void PlaysTheSongToTheOutputPort()
		{
			using (MainWindow main = new MainWindow())
			{
				main.OpenPorts();
				MIDIData song = main.Get<MIDIData>("mididata");
				song.Insert(Note(song.GetTrackID(1), 0, 60));
				MIDIPlay play = main.Get<MIDIPlay>("midiplay");
				// Playback starts at tick 0 where the note is, so its on and off come first;
				// Take(2) ignores any later lines.
				play.PlayTick = 0;
				play.Play();

				Assert.Equal(new[] { "90 3C 64", "80 3C 40" }, main.WaitForOutput("80 3C 40").Take(2));
			}
		}

		[Fact]
		public void InputFromThePortIsPassedThroughToTheOutput()
		{
			string input = Path.GetTempFileName();
			File.WriteAllLines(input, new[] { "90 40 64", "80 40 40" });
			Environment.SetEnvironmentVariable("NEXTMIDI_MIDIIN", input);
			try
			{
				using (MainWindow main = new MainWindow())
				{
					main.OpenPorts();
					// Every track on BUS 1 and channel 1 passes it on: the conductor track and track 1.
					Assert.Equal(new[] { "90 40 64", "90 40 64", "80 40 40", "80 40 40" }, main.WaitForOutput("80 40 40"));
				}
			}
			finally
			{
				// Cleared so that later windows start without this input.
				Environment.SetEnvironmentVariable("NEXTMIDI_MIDIIN", null);
			}
		}

		[Fact]
		public void SongOpenedWithOpenIsWhatThruAndRecordingUse()
		{
			string input = Path.GetTempFileName();
			File.WriteAllLines(input, new[] { "92 40 64", "C0 07", "90 41 64", "80 41 40" });
			Environment.SetEnvironmentVariable("NEXTMIDI_MIDIIN", input);
			try
			{
				using (MainWindow main = new MainWindow())
				{
					// A song whose tracks send on channels 1 and 2 only, opened as ファイル > 開く opens it.
					MIDIData song = main.Get<MIDIData>("mididata");
					while (song.TrackCount > 3) song.DeleteTrack(song.GetTrackID(3));
					song.Insert(Note(song.GetTrackID(2), 3840, 60));
					string path = Path.Combine(Path.GetTempPath(), "two.nmd");
					song.SaveNMF(path);
					UIHelper.CallWithFileDialog(main.Form, "Open", path);
					int track = song.GetTrackID(1);

					MIDIPlay play = main.Get<MIDIPlay>("midiplay");
					bool stopped = false;
					play.Interrupted += delegate { stopped = true; };
					// Record is switched on before play, and the ports open only once Playing is
					// true, so the input arrives while recording.
					main.Get<ToolStripMenuItem>("nmmRecord").PerformClick();
					main.Get<ToolStripMenuItem>("nmmPlay").PerformClick();
					for (int i = 0; i < 100 && !play.Playing; i++) System.Threading.Thread.Sleep(10);
					main.OpenPorts();
					string[] written = main.WaitForOutput("80 41 40");
					main.Get<ToolStripMenuItem>("nmmRecord").PerformClick();
					main.Get<ToolStripMenuItem>("nmmStop").PerformClick();
					// Waits up to about two seconds for Interrupted, pumping messages meanwhile,
					// before the assertions and Dispose run.
					for (int i = 0; i < 100 && !stopped; i++)
					{
						System.Threading.Thread.Sleep(20);
						Application.DoEvents();
					}

					// 92 is channel 3, which no remaining track sends on, so it is not passed
					// through; the channel 1 messages are.
					Assert.DoesNotContain("92 40 64", written);
					Assert.Contains("C0 07", written);
					Assert.Contains("90 41 64", written);
					// The recorded note lands on track 1.
					Assert.Contains(song.GetData<NextMIDINote>(track), n => n.NoteHeight == 0x41);
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("NEXTMIDI_MIDIIN", null);
			}
		}

		[Fact]
		public void AllSoundOffReachesEveryChannelOfTheBus()
		{
			using (MainWindow main = new MainWindow())
			{
				main.OpenPorts();
				main.Get<ToolStripMenuItem>("nmmSendSoundOff").PerformClick();

				// {0:X} gives one hex digit per channel, B0 to BF, so all 16 lines are expected in
				// order, waiting for the last one.
				Assert.Equal(Enumerable.Range(0, 16).Select(ch => string.Format("B{0:X} 78 00", ch)), main.WaitForOutput("BF 78 00"));
			}
		}

		[Fact]
		public void FormsFindTheirIcons()
		{
			// Built without being shown, and each form is disposed after its icon check.
			foreach (Form form in new Form[] { new frmOption(), new frmRight(), new frmConfig() })
			{
				Assert.NotNull(form.Icon);
				form.Dispose();
			}
		}
	}
}
