/*
 * Adapts a named output port to IMIDIOutBUS by passing calls on to the MIDIOutS set through
 * MIDIOutSSlot. The port is picked by the name given to the constructor, and SeekPortNum looks it
 * up again on each open or close. Until MIDIOutSSlot is set, SendData and the UsePort setter do
 * nothing.
 */
namespace NextMIDI_110.MIDIOutPort
{
    using NextMIDI110.MIDIOutPort;

    public class MIDIOutAPIBridge : IMIDIOutBUS
    {
        private MIDIOutS p_MIDIOutSSlot;
        private int p_ID;
        private bool p_UsePort;
        private string p_Name = "";

        public MIDIOutAPIBridge(string PortName)
        {
            this.p_Name = PortName;
        }

        public void SendData(byte[] Data)
        {
            if (this.p_MIDIOutSSlot != null)
            {
                if (Data != null)
                {
                    // Up to four bytes go through SendShortMsg and five or more through
                    // SendLongMsg. Example: a three-byte message takes the short path.
                    if (Data.Length <= 4)
                    {
                        this.p_MIDIOutSSlot.SendShortMsg(this.p_Name, Data);
                    }
                    else
                    {
                        this.p_MIDIOutSSlot.SendLongMsg(this.p_Name, Data);
                    }
                }
            }
        }

        public string FullPath
        {
            get
            {
                // Fixed text, not taken from the port.
                return "default";
            }
        }

        public MIDIOutS MIDIOutSSlot
        {
            set
            {
                this.p_MIDIOutSSlot = value;
            }
        }

        public string Name
        {
            get
            {
                return this.p_Name;
            }
        }

        public int ID
        {
            get
            {
                return this.p_ID;
            }
            set
            {
                this.p_ID = value;
            }
        }

        public bool UsePort
        {
            get
            {
                return this.p_UsePort;
            }
            set
            {
                // With no MIDIOutS set, the value is not stored, so UsePort keeps its old value.
                if (this.p_MIDIOutSSlot != null)
                {
                    // The port is opened or closed only when the value changes, so setting the
                    // same value twice does not reopen it.
                    if (this.p_UsePort != value)
                    {
                        if (value)
                        {
                            this.p_MIDIOutSSlot.PortOpen(this.p_MIDIOutSSlot.SeekPortNum(this.p_Name));
                        }
                        else
                        {
                            this.p_MIDIOutSSlot.PortClose(this.p_MIDIOutSSlot.SeekPortNum(this.p_Name));
                        }
                    }
                    this.p_UsePort = value;
                }
            }
        }
    }
}
