/*
 * Describes one input port by name and ID, with a UsePort switch and a UsePortChanged event.
 */
using System;

namespace NextMIDI110.MIDIInPort
{
	public interface IMIDIInPortInfo {
		String Name { get; }
		Boolean UsePort { get; set; }
		Int32 ID { get; }
		event EventHandler UsePortChanged;
	}
}
