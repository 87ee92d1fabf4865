using System;
using System.Reflection;
using System.Windows.Forms;

namespace NextMIDI.Tests
{
	/// <summary>
	/// Reaches a form's designer fields and private methods, and answers the file dialog that a
	/// method opens, as a user would: type the path into the file name box and press OK.
	/// </summary>
	static class UIHelper
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Any).GetValue(owner);
		}

		public static object Call(object owner, string name, params object[] args)
		{
			return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
		}

		/// <summary>
		/// Calls the method while a timer fills in the file dialog it shows. The dialog opens in the
		/// path's folder, not in the one Mono remembers in ~/.mono/mwf_config (an earlier run's folder,
		/// perhaps gone, makes the dialog show a modal error box first).
		/// </summary>
		public static void CallWithFileDialog(object owner, string name, string path)
		{
			OpenFileDialogsIn(System.IO.Path.GetDirectoryName(path));
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					ComboBox box = FindFileNameBox(f);
					if (box == null || f.AcceptButton == null) continue;
					t.Stop();
					box.Text = path;
					((Button)f.AcceptButton).PerformClick();
					return;
				}
			};
			t.Start();
			try { Call(owner, name); }
			finally { t.Dispose(); }
		}

		internal static void OpenFileDialogsIn(string folder)
		{
			typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?.GetMethod("SetValue", Any)
				?.Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
		}

		internal static ComboBox FindFileNameBox(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) return (ComboBox)c;
				ComboBox inner = FindFileNameBox(c);
				if (inner != null) return inner;
			}
			return null;
		}
	}
}
