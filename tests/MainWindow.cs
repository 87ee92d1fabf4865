using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NextMIDI_110;
using NextMIDI_110.MIDIInPort;
using NextMIDI_110.MIDIOutPort;

namespace NextMIDI.Tests
{
	/// <summary>
	/// The program's main window, started as Program.Main starts it, and closed again without the
	/// save prompt. The settings file that closing writes is put back as it was.
	/// </summary>
	sealed class MainWindow : IDisposable
	{
		readonly string config = Path.Combine(Application.StartupPath, "config.ini");
		readonly byte[] savedConfig;
		public readonly string MidiOut = Path.GetTempFileName();
		public readonly frmMain Form;

		public MainWindow()
		{
			savedConfig = File.Exists(config) ? File.ReadAllBytes(config) : null;
			Environment.SetEnvironmentVariable("NEXTMIDI_MIDIOUT", MidiOut);
			Control.CheckForIllegalCrossThreadCalls = false;
			Form = new frmMain();
			Form.Show();
			Application.DoEvents();
		}

		public T Get<T>(string name)
		{
			return UIHelper.Field<T>(Form, name);
		}

		/// <summary>
		/// Opens the stand-in ports and puts them on BUS 1, as the Options window does.
		/// </summary>
		public void OpenPorts()
		{
			MIDIOut midiout = Get<MIDIOut>("midiout");
			MIDIOutPortInfo output = midiout.GetDeviceInfo()[0];
			int[] outbus = midiout.BUSPortID;
			outbus[0] = output.ID;
			midiout.BUSPortID = outbus;
			output.UsePort = true;

			MIDIIn midiin = Get<MIDIIn>("midiin");
			MIDIInPortInfo input = midiin.GetDeviceInfo()[0];
			int[] inbus = midiin.BUSPortID;
			inbus[0] = input.ID;
			midiin.BUSPortID = inbus;
			input.UsePort = true;
		}

		/// <summary>
		/// Waits until the MIDI output stand-in has written the given line, and returns all lines.
		/// </summary>
		public string[] WaitForOutput(string line)
		{
			string[] written = new string[0];
			for (int i = 0; i < 100 && Array.IndexOf(written, line) < 0; i++)
			{
				Thread.Sleep(50);
				Application.DoEvents();
				written = File.ReadAllLines(MidiOut);
			}
			return written;
		}

		public void Dispose()
		{
			Get<NextMIDI_110.Data.MIDIData>("mididata").SaveNMF(Path.GetTempFileName());
			Form.Close();
			Form.Dispose();
			if (savedConfig == null) File.Delete(config);
			else File.WriteAllBytes(config, savedConfig);
			File.Delete(MidiOut);
		}
	}
}
