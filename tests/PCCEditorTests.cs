/*
 * Saves a curve from the editor's fields to Swell.pcc and loads it into a fresh editor to check
 * those fields. It then evaluates the curve through PCCMath by the file's name.
 */
using System.IO;
using System.Windows.Forms;
using PCCEditor;
using Xunit;

namespace NextMIDI.Tests
{
	public class PCCEditorTests
	{
		[Fact]
		public void DesignedCurveIsSavedLoadedBackAndEvaluatedByName()
		{
			string path = Path.Combine(Path.GetTempPath(), "Swell.pcc");
			// Deleted first, so the existence check proves this save wrote the file.
			File.Delete(path);
			using (frmPCCEditor editor = new frmPCCEditor())
			{
				editor.Show();
				UIHelper.Field<TextBox>(editor, "txtAAmpLevel").Text = "0.5";
				UIHelper.Field<TextBox>(editor, "txtAShift").Text = "0.25";
				UIHelper.CallWithFileDialog(editor, "SaveDataAs", path);
			}
			Assert.True(File.Exists(path));

			using (frmPCCEditor editor = new frmPCCEditor())
			{
				editor.Show();
				UIHelper.CallWithFileDialog(editor, "LoadData", path);
				Assert.Equal(0.5, UIHelper.Field<double>(editor, "AAmpLevel"));
				Assert.Equal(0.25, UIHelper.Field<double>(editor, "AShift"));
			}

			// The curve is named after its file, whichever separator the path uses.
			PCCMath.PCCSetting();
			PCCMath.LoadPCC(path);
			// Expected 0.25 + 0.5 × 0.5 = 0.5 at input 0.5, to six decimal places.
			Assert.Equal(0.25 + 0.5 * 0.5, PCCMath.GetPCCLevel("Swell", 0.5), 6);
		}
	}
}
