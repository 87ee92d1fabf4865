/*
 * Holds up to 256 outgoing messages, each with a play time, and forwards them to a MIDIOutBridge
 * when SendBuffer is called with a time at or past theirs. A slot is freed once its message is
 * sent, so it can be reused by AddBuffer. Port queries, the BUS port table and feedback
 * registration are passed straight to the bridge.
 */
using NextMIDI_110;
using NextMIDI110.DataElement;

namespace NextMIDI_110.MIDIOutPort
{
    public class DelayController
    {
        private MIDIOutBridge outbridge = new MIDIOutBridge();
        private struct MIDIBuffer
        {
            public NextMIDIData Data;
            /// <summary>
            /// Marks the slot as in use; a false value means the slot is free.
            /// </summary>
            public bool IsExist;
            public int TrackID;
            public int SendBUSNum;
            public int PlayTime;
        }
        MIDIBuffer[] p_DataBuffer = new MIDIBuffer[256];
        public DelayController()
        {
        }

        public void AddBuffer(int TrackID, int SendBUSNum, NextMIDIData AddData, int PlayTime)
        {
            if (p_DataBuffer == null)
            {
                return;
            }
            // The first free slot is used. When all 256 are in use, the data is dropped without
            // notice.
            for (int i = 0; i < p_DataBuffer.Length; ++i)
            {
                if (p_DataBuffer[i].IsExist == false)
                {
                    p_DataBuffer[i].TrackID = TrackID;
                    p_DataBuffer[i].SendBUSNum = SendBUSNum;
                    // Stores the reference it was given, not a copy.
                    p_DataBuffer[i].Data = AddData;
                    p_DataBuffer[i].IsExist = true;
                    p_DataBuffer[i].PlayTime = PlayTime;
                    break;
                }
            }
        }
        public MIDIOutPortInfo[] GetActivePortInfo()
        {
            return outbridge.GetActivePortInfo();
        }
        public MIDIOutPortInfo[] GetDeviceInfo()
        {
            return outbridge.GetDeviceInfo();
        }
        public MIDIOutPortInfo GetDeviceInfo(int PortID)
        {
            return outbridge.GetDeviceInfo(PortID);
        }
        public int[] BUSPortID
        {
            get
            {
                return outbridge.BUSPortID;
            }
            set
            {
                outbridge.BUSPortID = value;
            }
        }

        public void SendBuffer(int PlayTime)
        {
            if (outbridge == null)
            {
                return;
            }
            for (int i = 0; i < p_DataBuffer.Length; ++i)
            {
                // Every entry whose time is at or before PlayTime is sent, late ones included, in
                // slot order rather than time order. For example, entries at 100 and 50 are both
                // sent by SendBuffer(120), in the order their slots hold them.
                if (p_DataBuffer[i].IsExist
                    && p_DataBuffer[i].PlayTime <= PlayTime)
                {
                    outbridge.SendData(p_DataBuffer[i].TrackID, p_DataBuffer[i].SendBUSNum,
                        p_DataBuffer[i].Data);
                    p_DataBuffer[i].IsExist = false;
                }
            }
        }

        public void RegisterFeedBackIn(NextMIDI110.FeedBack.IFeedBackIn RegisterData)
        {
            outbridge.RegisterFeedBackIn(RegisterData);
        }
    }
}
