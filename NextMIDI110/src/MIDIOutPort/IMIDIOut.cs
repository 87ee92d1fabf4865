/*
 * Sends one NextMIDIData element for a track to a bus number with a delta time. Lists active or
 * all output devices and accepts IFeedBackIn receivers, mirroring IMIDIIn.
 */
using System;
using NextMIDI110.DataElement;
using NextMIDI110.FeedBack;

namespace NextMIDI110.MIDIOutPort
{
	public interface IMIDIOut
	{
		void SendData(Int32 SendTrackID, Int32 SendBUSNum, NextMIDIData SendData, Int32 DeltaTime);
		IMIDIOutPortInfo[] GetActivePortInfo();
		IMIDIOutPortInfo[] GetDeviceInfo();
		IMIDIOutPortInfo GetDeviceInfo(Int32 PortID);
		void RegisterFeedBackIn(IFeedBackIn RegisterPort);
		Int32[] BUSPortID { get; }
	}
}
