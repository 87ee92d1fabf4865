/*
 * One output bus that sends raw bytes, with a settable ID and UsePort flag.
 */
using System;

namespace NextMIDI110.MIDIOutPort
{
	public interface IMIDIOutBUS
	{
		String Name { get; }
		Int32 ID { get; set; }
		Boolean UsePort { get; set; }
		void SendData(Byte[] Data);
		String FullPath { get; }
	}
}
