/*
 * Event data that carries the bytes received from an input port and the name of that port. Neither
 * value can be changed once the object is built.
 */
namespace NextMIDI_110.MIDIInPort
{
    using System;

    public class MIDIInAPIEventArgs : EventArgs
    {
        private string p_PortName;
        private byte[] p_Data;

        /// <summary>
        /// Leaves both values null.
        /// </summary>
        public MIDIInAPIEventArgs()
        {
        }

        public MIDIInAPIEventArgs(byte[] data, string PortName)
        {
            // Keeps the caller's array reference, so later changes to that array show through
            // ReceiveData.
            this.p_Data = data;
            this.p_PortName = PortName;
        }

        public string PortName
        {
            get
            {
                return this.p_PortName;
            }
        }

        public byte[] ReceiveData
        {
            get
            {
                return this.p_Data;
            }
        }
    }
}
