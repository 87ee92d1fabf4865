/*
 * Starts the main window and checks that its plug-ins, the General MIDI instrument map and a curve
 * named Swell are loaded. It does this by finding the menu items, data types and map entries they
 * add.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NextMIDI_110;
using NextMIDI_110.Instrument;
using Xunit;

namespace NextMIDI.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Collects each item's display text in order, so Assert.Contains can match menu captions.
		/// </summary>
		static List<string> Texts(ToolStripItemCollection items)
		{
			List<string> texts = new List<string>();
			foreach (ToolStripItem item in items) texts.Add(item.Text);
			return texts;
		}

		[Fact]
		public void StartsWithPlugInsInstrumentMapAndCurveLoaded()
		{
			using (MainWindow main = new MainWindow())
			{
				// Index 0 of both the piano roll and event list window arrays is already filled at
				// start.
				Assert.NotNull(main.Get<frmPiano[]>("winPiano")[0]);
				Assert.NotNull(main.Get<frmNative[]>("winNative")[0]);

				// FeedBackSample's pedal window in the 表示 menu, DefaultEffector's effectors in the
				// piano roll's menu, NMExtendGM's types among the data types.
				Assert.Contains("ペダル", Texts(main.Get<ToolStripMenuItem>("nmmShow").DropDownItems));
				PianoView piano = UIHelper.Field<PianoView>(main.Get<frmPiano[]>("winPiano")[0], "pianoView");
				List<string> pianoMenu = Texts(UIHelper.Field<ContextMenuStrip>(piano, "ctmPiano").Items);
				Assert.Contains("ノート長の自動調整", pianoMenu);
				Assert.Contains("ペダル踏み直し", pianoMenu);
				List<string> types = new List<string>();
				foreach (DataTypeInfo info in main.Get<DataManager>("datamanager").GetTypeInfoList()) types.Add(info.ViewName);
				Assert.Contains("GM Reset", types);

				// GetInstList(0) and GetMIDIController(7) read entries from the map loaded at
				// start.
				InstMap gm = main.Get<InstMapList>("instmaplist").GetInstMap("General MIDI");
				Assert.Equal("Acoustic Grand Piano", gm.GetInstList(0)[0].Name);
				Assert.Equal("Volume", gm.GetMIDIController(7).Name);

				Assert.Contains("Swell", Texts(UIHelper.Field<ToolStripMenuItem>(piano, "nmmCurve").DropDownItems));
			}
		}
	}
}
