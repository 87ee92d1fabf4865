/*
 * Routes outgoing MIDI by bus. A 64-entry table maps each bus number to an output port ID, and
 * SendData sends the converted bytes to the mapped port. It then hands the original data, with its
 * track ID, to the feedback-in manager.
 */
using NextMIDI_110.MIDIOutPort;
using NextMIDI110.FeedBack;
using NextMIDI110.DataElement;

namespace NextMIDI_110.MIDIOutPort
{
    public class MIDIOutBridge
    {
        public MIDIOutBridge()
        {
        }

        MIDIOutPortManager manager = new MIDIOutPortManager();
        FeedBackInManager feedinmanager = new FeedBackInManager();

        /// <summary>
        /// Starts as all zeros, so every bus maps to port ID 0 until BUSPortID is set.
        /// </summary>
        private int[] p_BUSPortID = new int[64];

        public void RegisterFeedBackIn(IFeedBackIn RegisterData)
        {
            feedinmanager.RegisterFeedBackIn(RegisterData);
        }

        /// <summary>
        /// Bus numbers outside 0..63 are dropped silently, and then no feedback is sent either.
        /// Example: with BUSPortID[3] = 2, SendBUSNum 3 sends to port ID 2.
        /// </summary>
        public void SendData(int TrackID, int SendBUSNum, NextMIDIData Data)
        {
            if (manager == null) { return; }
            if (feedinmanager == null) { return; }
            if (p_BUSPortID == null) { return; }
            if (SendBUSNum < 0) { return; }
            if (SendBUSNum >= p_BUSPortID.Length) { return; }

            byte[] data = Data.ToMIDIData();
            manager.SendData(p_BUSPortID[SendBUSNum], data);
            feedinmanager.ReceiveData(TrackID, Data);
        }

        public MIDIOutPortInfo[] GetActivePortInfo()
        {
            return manager.GetActivePortInfo();
        }

        public MIDIOutPortInfo[] GetDeviceInfo()
        {
            return manager.GetDeviceInfo();
        }

        public MIDIOutPortInfo GetDeviceInfo(int PortID)
        {
            return manager.GetDeviceInfo(PortID);
        }

        /// <summary>
        /// Both directions copy the array, so callers cannot change the table in place. A value
        /// that is null or not exactly 64 long is ignored.
        /// </summary>
        public int[] BUSPortID
        {
            get
            {
                return (int[])p_BUSPortID.Clone();
            }
            set
            {
                if (value == null) { return; }
                if (value.Length != 64) { return; }
                p_BUSPortID = (int[])value.Clone();
            }
        }
    }
}
