/*
 * Raises FeedBackReceived with MIDIInEventArgs; IMIDIIn.RegisterFeedBackOut takes implementers of
 * this interface.
 */
using System;

namespace NextMIDI110.FeedBack
{
	public interface IFeedBackOut
	{
		event EventHandler<MIDIInPort.MIDIInEventArgs> FeedBackReceived;
	}
}
