/*
 * Raises MIDIReceived and KeyboardDataReceived as separate events. Lists active ports or all
 * devices, or one device by port ID, and accepts IFeedBackOut sources. BUSPortID and
 * KeyboardPortID give the port IDs in use.
 */
using System;
using NextMIDI110.FeedBack;

namespace NextMIDI110.MIDIInPort
{
	public interface IMIDIIn {
		event EventHandler<MIDIInEventArgs> MIDIReceived;
		event EventHandler<MIDIInEventArgs> KeyboardDataReceived;
		IMIDIInPortInfo[] GetActivePortInfo();
		IMIDIInPortInfo[] GetDeviceInfo();
		IMIDIInPortInfo GetDeviceInfo(Int32 PortID);
		void RegisterFeedBackOut(IFeedBackOut RegisterPort);
		Int32[] BUSPortID { get; }
		Int32 KeyboardPortID { get; }
	}
}
