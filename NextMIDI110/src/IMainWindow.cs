/*
 * Lets plugins add a Form and get a new INextMIDIMenu entry under one of six menus: File, Edit,
 * Input, Player, View or Option. It also exposes the ViewRefresh and ReDraw events and a
 * CallViewRefresh method.
 */
using System;
using System.Windows.Forms;

namespace NextMIDI110
{
	/// <summary>
	/// プラグインに供給する機能
	/// </summary>
	public interface IMainWindow
	{
		void AddWindow(Form form);
		INextMIDIMenu AddMenuToFile();
		INextMIDIMenu AddMenuToEdit();
		INextMIDIMenu AddMenuToInput();
		INextMIDIMenu AddMenuToPlayer();
		INextMIDIMenu AddMenuToView();
		INextMIDIMenu AddMenuToOption();
		void CallViewRefresh();
		/// <summary>
		/// 表示を更新するときに発生します
		/// </summary>
		event EventHandler ViewRefresh;
		/// <summary>
		/// テストのための全体再描画
		/// </summary>
		event EventHandler ReDraw;
	}
}
