/*
 * Menu entry handed out by IMainWindow, with editable text, visibility and a Click event.
 */
using System;

namespace NextMIDI110
{
	public interface INextMIDIMenu
	{
		event EventHandler Click;
		String Text { get; set; }
		Boolean Visible { get; set; }
	}
}
