/*
 * Adapts a MIDIOut to the IMIDIOut interface. Once MIDIOutSlot is set, each call forwards to the
 * wrapped MIDIOut; before that, sends and registrations do nothing and queries return null. Port
 * info from MIDIOut comes back wrapped, one MIDIOutPortInfoWrapper per entry, with new wrappers
 * built on every call.
 */
using NextMIDI110.MIDIOutPort;
using NextMIDI110.DataElement;
using NextMIDI_110.MIDIOutPort;
using NextMIDI110.FeedBack;

namespace NextMIDI_110.Wrapper
    {
    public class MIDIOutWrapper : IMIDIOut
        {
        private MIDIOut p_MIDIOut;

        /// <summary>
        /// Write-only; it can be replaced or set to null at any time, and later calls follow the
        /// current value.
        /// </summary>
        public MIDIOut MIDIOutSlot
            {
            set
                {
                p_MIDIOut = value;
                }
            }

        #region IMIDIOut メンバー
        public void SendData(int SendTrackID, int SendBUSNum, NextMIDIData SendData, int DeltaTime)
            {
            if (p_MIDIOut == null) return;

            p_MIDIOut.SendData(SendTrackID, SendBUSNum, SendData, DeltaTime);
            }

        public void RegisterFeedBackIn(IFeedBackIn RegisterPort)
            {
            if (p_MIDIOut == null) return;

            p_MIDIOut.RegisterFeedBackIn(RegisterPort);
            }

        /// <summary>
        /// Wraps each active port's info in order, so index i of the result matches index i of
        /// MIDIOut's array; a null array from MIDIOut gives null.
        /// </summary>
        public IMIDIOutPortInfo[] GetActivePortInfo()
            {
            if (p_MIDIOut == null) return null;
            MIDIOutPortInfo[] info = p_MIDIOut.GetActivePortInfo();
            if (info == null) return null;

            MIDIOutPortInfoWrapper[] outinfo = new MIDIOutPortInfoWrapper[info.Length];
            for (int i = 0; i < info.Length; i++)
                {
                outinfo[i] = new MIDIOutPortInfoWrapper();
                outinfo[i].MIDIOutPortInfoSlot = info[i];
                }
            return outinfo;
            }

        /// <summary>
        /// Uses the same wrapping as GetActivePortInfo, over the device list.
        /// </summary>
        public IMIDIOutPortInfo[] GetDeviceInfo()
            {
            if (p_MIDIOut == null) return null;
            MIDIOutPortInfo[] info = p_MIDIOut.GetDeviceInfo();
            if (info == null) return null;

            MIDIOutPortInfoWrapper[] outinfo = new MIDIOutPortInfoWrapper[info.Length];
            for (int i = 0; i < info.Length; i++)
                {
                outinfo[i] = new MIDIOutPortInfoWrapper();
                outinfo[i].MIDIOutPortInfoSlot = info[i];
                }
            return outinfo;
            }

        /// <summary>
        /// Passed through as MIDIOut returns it, with no copy made here.
        /// </summary>
        public int[] BUSPortID
            {
            get
                {
                if (p_MIDIOut == null) return null;
                return p_MIDIOut.BUSPortID;
                }
            }

        /// <summary>
        /// Null when no MIDIOut is set or when it returns no info for PortID.
        /// </summary>
        public IMIDIOutPortInfo GetDeviceInfo(int PortID)
            {
            if (p_MIDIOut == null) return null;
            MIDIOutPortInfo info = p_MIDIOut.GetDeviceInfo(PortID);
            if (info == null) return null;

            return new MIDIOutPortInfoWrapper() {MIDIOutPortInfoSlot = info};
            }
        #endregion
        }
    }
