/*
 * Wraps a MIDIInBridge. Port IDs, the MIDIData and MIDIDataManager slots, port and device queries
 * and feedback registration are all passed straight through to it. The constructor subscribes to
 * the bridge's MIDIReceived and KeyboardDataReceived events, and the handlers raise this class's
 * events of the same names with this object as sender. Data is passed on as received, without
 * cloning, so every listener shares the bridge's object.
 */
using System;
using NextMIDI_110.Data;
using NextMIDI110.DataElement;
using NextMIDI110.FeedBack;
using NextMIDI110.MIDIInPort;

namespace NextMIDI_110.MIDIInPort
{
    public class MIDIIn
    {
        MIDIInBridge bridge = new MIDIInBridge();

        public MIDIIn()
        {
            // Event forwarding is tied to construction; the bridge is created with this object and
            // is never replaced in this class.
            bridge.MIDIReceived += new EventHandler<MIDIInEventArgs>(MIDIInBridge_MIDIReceived);
            bridge.KeyboardDataReceived +=new EventHandler<MIDIInEventArgs>(MIDIInBridge_KeyboardDataReceived);
        }

        public int[] BUSPortID
        {
            get { return bridge.BUSPortID; }
            set { bridge.BUSPortID = value; }
        }

        public int KeyboardPortID
        {
            get { return bridge.KeyboardPortID; }
            set { bridge.KeyboardPortID = value; }
        }

        public MIDIData MIDIDataSlot
        {
            get
            {
                return bridge.MIDIDataSlot;
            }
            set
            {
                bridge.MIDIDataSlot = value;
            }
        }

        public MIDIDataManager MIDIDataManagerSlot
        {
            get { return bridge.MIDIDataManagerSlot; }
            set { bridge.MIDIDataManagerSlot = value; }
        }

        #region MIDIReceived
        public event EventHandler<MIDIInEventArgs> MIDIReceived;

        protected void OnMIDIReceived(NextMIDIData data)
        {
            // Null data is dropped, so listeners only receive events that carry data.
            if (data == null)
            {
                return;
            }
            if (MIDIReceived != null)
            {
                MIDIReceived(this, new MIDIInEventArgs(data));
            }
        }
        #endregion

        #region KeyboardDataReceived
        public event EventHandler<MIDIInEventArgs> KeyboardDataReceived;

        protected void OnKeyboardDataReceived(NextMIDIData data)
        {
            if (data == null)
            {
                return;
            }
            if (KeyboardDataReceived != null)
            {
                KeyboardDataReceived(this, new MIDIInEventArgs(data));
            }
        }
        #endregion

        private void MIDIInBridge_MIDIReceived(object sender, MIDIInEventArgs e)
        {
            OnMIDIReceived(e.ReceiveData);
        }

        private void MIDIInBridge_KeyboardDataReceived(object sender, MIDIInEventArgs e)
        {
            OnKeyboardDataReceived(e.ReceiveData);
        }

        /// <summary>
        /// Port and device information comes from the bridge unchanged; GetDeviceInfo(PortID) asks
        /// for a single device.
        /// </summary>
        public MIDIInPortInfo[] GetActivePortInfo()
        {
            return bridge.GetActivePortInfo();
        }

        public MIDIInPortInfo[] GetDeviceInfo()
        {
            return bridge.GetDeviceInfo();
        }

        public MIDIInPortInfo GetDeviceInfo(int PortID)
        {
            return bridge.GetDeviceInfo(PortID);
        }

        /// <summary>
        /// Feedback sources are registered with the bridge rather than kept here.
        /// </summary>
        public void RegisterFeedBackOut(IFeedBackOut RegisterPort)
        {
            bridge.RegisterFeedBackOut(RegisterPort);
        }
    }
}
