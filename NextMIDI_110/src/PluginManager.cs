/*
 * Loads plugin assemblies from files and keeps the created plugin objects in a growing array.
 * LoadPlugin finds a public, concrete class that implements IPluginMaster and creates it.
 * AddPlugin then gives it the host set through NextMIDISlot and its file path, and calls
 * InitSetting before storing it. NextMIDISlot should therefore be set before loading. Plugin stays
 * null until the first plugin is added.
 */
using System;
using System.Reflection;

namespace NextMIDI_110 {
	/// <summary>
	/// Pluginの管理を行います
	/// </summary>
	public class PluginManager {
		/// <summary>
		/// NextMIDI本体
		/// </summary>
		private NextMIDI110.INextMIDI p_INextMIDI;
		/// <summary>
		/// Pluginの管理用変数
		/// </summary>
		private NextMIDI110.IPluginMaster[] p_Plugin;
		/// <summary>
		/// 初期化メソッド
		/// </summary>
		public PluginManager() {
		}
		/// <summary>
		/// Module化されたプラグインを登録します
		/// </summary>
		/// <param name="FileName"></param>
		public void LoadPlugin(string FileName) {
			// プラグイン型を特定する文字列
			string strPlugin = typeof(NextMIDI110.IPluginMaster).FullName;

			// Any exception while loading, scanning, creating or initialising is swallowed, so
			// such a file adds nothing.
			try {
				// プラグインをロードする
				Assembly extAssem = Assembly.LoadFrom(FileName);

				// アセンブリが持つ型をチェックする
				foreach (Type ExtType in extAssem.GetTypes()) {
					// The interface is matched by its full name through GetInterface.
					if (ExtType.IsClass && ExtType.IsPublic && !ExtType.IsAbstract &&
					   ExtType.GetInterface(strPlugin) != null) {
						// プラグイン インスタンス生成
						NextMIDI110.IPluginMaster plugin = (NextMIDI110.IPluginMaster)extAssem.CreateInstance(ExtType.FullName);

						// プラグインを管理する配列に登録
						AddPlugin(plugin, FileName);
						// Only the first matching class in an assembly is registered.
						break;
					}
				}
			}
			catch {
			}
		}

		private void AddPlugin(NextMIDI110.IPluginMaster plugin, string FileName) {
			if (plugin == null) {
				return;
			}
			plugin.Master = p_INextMIDI;
			plugin.FullPath = FileName;
			plugin.InitSetting();

			if (p_Plugin == null) {
				p_Plugin = new NextMIDI110.IPluginMaster[1];
				p_Plugin[0] = plugin;
			}
			else {
				// The array grows by copying into a new one that is one longer, so two plugins
				// become a length-3 array with the new plugin at index 2.
				NextMIDI110.IPluginMaster[] bufPlugin = p_Plugin;
				p_Plugin = new NextMIDI110.IPluginMaster[bufPlugin.Length + 1];
				for (int i = 0; i < bufPlugin.Length; i++) {
					p_Plugin[i] = bufPlugin[i];
				}
				p_Plugin[bufPlugin.Length] = plugin;
			}
		}

		public NextMIDI110.INextMIDI NextMIDISlot {
			get { return p_INextMIDI; }
			set { p_INextMIDI = value; }
		}

		public NextMIDI110.IPluginMaster[] Plugin {
			get { return p_Plugin; }
		}
	}
}
