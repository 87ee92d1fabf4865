/*
 * Forwards IMIDIIn calls to the MIDIIn in its write-only slot and relays its received-message and
 * keyboard events with itself as sender. Port information crosses this wrapper only as
 * MIDIInPortInfoWrapper objects, which are built fresh on each call, so its callers see only
 * IMIDIInPortInfo.
 */
using System;
using NextMIDI110.MIDIInPort;
using NextMIDI110.FeedBack;
using NextMIDI_110.MIDIInPort;

namespace NextMIDI_110.Wrapper
    {
    /// <summary>
    /// Exposes MIDIIn through IMIDIIn; every member is a no-op or returns null (-1 for an ID)
    /// until the input is set.
    /// </summary>
    public class MIDIInWrapper : IMIDIIn
        {
        private MIDIIn p_MIDIIn;

        public MIDIIn MIDIInSlot
            {
            set
                {
                p_MIDIIn = value;
                if (p_MIDIIn != null)
                    {
                    // Handlers are attached only for a non-null input; the relayed events then
                    // carry the original MIDIInEventArgs.
                    p_MIDIIn.MIDIReceived += new EventHandler<MIDIInEventArgs>(MIDIIn_MIDIReceived);
                    p_MIDIIn.KeyboardDataReceived += new EventHandler<MIDIInEventArgs>(MIDIIn_KeyboardDataReceived);
                    }
                }
            }

        #region IMIDIIn メンバー
        public event EventHandler<MIDIInEventArgs> MIDIReceived;
        public event EventHandler<MIDIInEventArgs> KeyboardDataReceived;

        private void MIDIIn_MIDIReceived(object sender, MIDIInEventArgs e)
            {
            if (MIDIReceived != null) MIDIReceived(this, e);
            }

        private void MIDIIn_KeyboardDataReceived(object sender, MIDIInEventArgs e)
            {
            if (KeyboardDataReceived != null) KeyboardDataReceived(this, e);
            }

        public IMIDIInPortInfo[] GetActivePortInfo()
            {
            if (p_MIDIIn == null) return null;
            // Each call wraps the current array again, so two calls give distinct wrapper objects
            // for the same ports.
            return WrapPortInfo(p_MIDIIn.GetActivePortInfo());
            }

        public IMIDIInPortInfo[] GetDeviceInfo()
            {
            if (p_MIDIIn == null) return null;
            return WrapPortInfo(p_MIDIIn.GetDeviceInfo());
            }

        public IMIDIInPortInfo GetDeviceInfo(int PortID)
            {
            if (p_MIDIIn == null) return null;
            MIDIInPortInfo info = p_MIDIIn.GetDeviceInfo(PortID);
            // A null port entry becomes null here rather than a wrapper around nothing.
            if (info == null) return null;

            return new MIDIInPortInfoWrapper() {MIDIInPortInfoSlot = info};
            }

        public void RegisterFeedBackOut(IFeedBackOut RegisterPort)
            {
            if (p_MIDIIn == null) return;

            // The feedback port is handed to MIDIIn as given, without a wrapper.
            p_MIDIIn.RegisterFeedBackOut(RegisterPort);
            }

        public int[] BUSPortID
            {
            get
                {
                if (p_MIDIIn == null) return null;
                return p_MIDIIn.BUSPortID;
                }
            }

        public int KeyboardPortID
            {
            get
                {
                if (p_MIDIIn == null) return -1;
                return p_MIDIIn.KeyboardPortID;
                }
            }
        #endregion

        /// <summary>
        /// Wraps position for position: three entries give three wrappers in the same order, an
        /// empty array gives an empty one, and a null array gives null. An entry that is itself
        /// null is still wrapped, with a null slot.
        /// </summary>
        private static IMIDIInPortInfo[] WrapPortInfo(MIDIInPortInfo[] info)
            {
            if (info == null) return null;

            MIDIInPortInfoWrapper[] outinfo = new MIDIInPortInfoWrapper[info.Length];
            for (int i = 0; i < info.Length; i++)
                {
                outinfo[i] = new MIDIInPortInfoWrapper();
                outinfo[i].MIDIInPortInfoSlot = info[i];
                }
            return outinfo;
            }
        }
    }
