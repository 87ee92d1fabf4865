/*
 * Accepts one NextMIDIData element with its track ID; IMIDIOut.RegisterFeedBackIn takes
 * implementers of this interface.
 */
using System;
using NextMIDI110.DataElement;
using NextMIDI110.MIDIInPort;

namespace NextMIDI110.FeedBack
{
	public interface IFeedBackIn
	{
		void ReceiveData(Int32 TrackID, NextMIDIData Data);
	}
}
