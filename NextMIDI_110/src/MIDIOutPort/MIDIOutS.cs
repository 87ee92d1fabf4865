using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NextMIDI_110.MIDIOutPort
{
    /// <summary>
    /// Output counterpart of MIDIInS: the winmm output devices, opened and closed by index and
    /// sent to by name. Sends arrive on the MIDIOut thread while opening and closing arrive on
    /// the UI thread, so these run one at a time.
    /// </summary>
    public class MIDIOutS
    {
        /// <summary>
        /// Per-device state: capabilities and open handle.
        /// </summary>
        private struct MidiOutData
        {
            public MIDIOUTCAPS mocs;
            public IntPtr MidiHandle;
            public bool IsOpen;
        }

        [DllImport("winmm.dll")]
        private static extern int midiOutGetNumDevs();
        [DllImport("winmm.dll")]
        private static extern int midiOutGetDevCaps(int uDeviceID, ref MIDIOUTCAPS lpMidiOutCaps, int cbMidiOutCaps);

        [DllImport("winmm.dll")]
        private static extern int midiOutOpen(ref IntPtr lphMidiOut, int uDeviceID, IntPtr dwCallback, IntPtr dwCallbackInstance, int dwFlags);
        [DllImport("winmm.dll")]
        private static extern int midiOutClose(IntPtr hMidiOut);
        [DllImport("winmm.dll")]
        private static extern int midiOutReset(IntPtr hMidiOut);

        [DllImport("winmm.dll")]
        private static extern int midiOutShortMsg(IntPtr hMidiOut, int dwMsg);
        [DllImport("winmm.dll")]
        private static extern int midiOutPrepareHeader(IntPtr hMidiOut, ref MIDIOUTHDR lpMidiOutHdr, int uSize);
        [DllImport("winmm.dll")]
        private static extern int midiOutLongMsg(IntPtr hMidiOut, ref MIDIOUTHDR lpMidiOutHdr, int uSize);
        [DllImport("winmm.dll")]
        private static extern int midiOutUnprepareHeader(IntPtr hMidiOut, ref MIDIOUTHDR lpMidiOutHdr, int uSize);

        /// <summary>
        /// midiOutUnprepareHeader returns this while the driver still sends the buffer.
        /// </summary>
        private const int MIDIERR_STILLPLAYING = 65;

        private MidiOutData[] p_MidiOutPort;

        private int p_PortCount;

        public MIDIOutS()
        {
            InitSetting();
        }

        private void InitSetting()
        {
            // The device list is read once here, as MIDIInS does.
            p_PortCount = midiOutGetNumDevs();

            p_MidiOutPort = new MidiOutData[p_PortCount];

            for (int i = 0; i < this.PortCount; i++)
            {
                // A failed caps query leaves an empty name rather than null.
                p_MidiOutPort[i].mocs.szPname = "";
                midiOutGetDevCaps(i, ref p_MidiOutPort[i].mocs, Marshal.SizeOf(typeof(MIDIOUTCAPS)));
            }
        }

        public String GetPortName(int PortNum)
        {
            return p_MidiOutPort[PortNum].mocs.szPname;
        }

        /// <summary>
        /// Returns the first port whose name matches exactly, or -1 when none does.
        /// </summary>
        public int SeekPortNum(string SeekPortName)
        {
            for (int i = 0; i < PortCount; i++)
            {
                if (GetPortName(i) == SeekPortName)
                {
                    return i;
                }
            }
            return -1;
        }

        public void PortOpen(int PortNum)
        {
            if (PortNum < 0) { return; }
            if (PortNum >= PortCount) { return; }

            lock (this)
            {
                if (p_MidiOutPort[PortNum].IsOpen) { return; }

                IntPtr handle = IntPtr.Zero;
                // No callback (CALLBACK_NULL): a long message is waited for in SendLongMsg.
                if (midiOutOpen(ref handle, PortNum, IntPtr.Zero, IntPtr.Zero, 0) != 0) { return; }
                p_MidiOutPort[PortNum].MidiHandle = handle;
                p_MidiOutPort[PortNum].IsOpen = true;
            }
        }

        public void PortClose(int PortNum)
        {
            if (PortNum < 0) { return; }
            if (PortNum >= PortCount) { return; }

            lock (this)
            {
                if (!p_MidiOutPort[PortNum].IsOpen) { return; }

                // Reset turns off sounding notes before the device is closed.
                midiOutReset(p_MidiOutPort[PortNum].MidiHandle);
                midiOutClose(p_MidiOutPort[PortNum].MidiHandle);
                p_MidiOutPort[PortNum].IsOpen = false;
            }
        }

        /// <summary>
        /// Sends up to three bytes as one short message, packed status | data1 &lt;&lt; 8 |
        /// data2 &lt;&lt; 16. Nothing is sent when the port is not open.
        /// </summary>
        public void SendShortMsg(string PortName, byte[] Data)
        {
            if (Data.Length == 0) { return; }
            int PortNum = SeekPortNum(PortName);
            if (PortNum < 0) { return; }

            int msg = 0;
            for (int i = 0; i < Data.Length && i < 3; i++)
            {
                msg |= Data[i] << (8 * i);
            }

            lock (this)
            {
                if (!p_MidiOutPort[PortNum].IsOpen) { return; }
                midiOutShortMsg(p_MidiOutPort[PortNum].MidiHandle, msg);
            }
        }

        /// <summary>
        /// Sends a long (SysEx) message through a prepared header and returns when the driver has
        /// sent it. Nothing is sent when the port is not open.
        /// </summary>
        public void SendLongMsg(string PortName, byte[] Data)
        {
            int PortNum = SeekPortNum(PortName);
            if (PortNum < 0) { return; }

            lock (this)
            {
                if (!p_MidiOutPort[PortNum].IsOpen) { return; }
                IntPtr handle = p_MidiOutPort[PortNum].MidiHandle;

                // The bytes stay pinned until the header is unprepared, as the driver reads them
                // after midiOutLongMsg returns. The header is a local the driver also writes to
                // until then; it is blittable, so winmm gets its address, not a copy.
                GCHandle gch = GCHandle.Alloc(Data, GCHandleType.Pinned);
                MIDIOUTHDR header = new MIDIOUTHDR();
                header.lpData = gch.AddrOfPinnedObject();
                header.dwBufferLength = Data.Length;
                int size = Marshal.SizeOf(typeof(MIDIOUTHDR));

                midiOutPrepareHeader(handle, ref header, size);
                midiOutLongMsg(handle, ref header, size);
                while (midiOutUnprepareHeader(handle, ref header, size) == MIDIERR_STILLPLAYING)
                {
                    Thread.Sleep(1);
                }
                gch.Free();
            }
        }

        public int PortCount
        {
            get { return p_PortCount; }
        }

        public struct MIDIOUTCAPS
        {
            public Int16 wMid;
            public Int16 wPid;
            public Int32 vDriverVersion;
            /// <summary>
            /// Fixed 32-character name matching the Win32 MIDIOUTCAPS layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public Int16 wTechnology;
            public Int16 wVoices;
            public Int16 wNotes;
            public Int16 wChannelMask;
            public Int32 dwSupport;
        }

        /// <summary>
        /// Win32 MIDIHDR with the pointer-sized members as IntPtr, so the data address survives a
        /// 64-bit process (MIDIInPort.MIDIHDR keeps them as int). Keep the order.
        /// </summary>
        private struct MIDIOUTHDR
        {
            public IntPtr lpData;
            public Int32 dwBufferLength;
            public Int32 dwBytesRecorded;
            public IntPtr dwUser;
            public Int32 dwFlags;
            public IntPtr lpNext;
            public IntPtr reserved;
            public Int32 dwOffset;
            public IntPtr dwReserved0;
            public IntPtr dwReserved1;
            public IntPtr dwReserved2;
            public IntPtr dwReserved3;
            public IntPtr dwReserved4;
            public IntPtr dwReserved5;
            public IntPtr dwReserved6;
            public IntPtr dwReserved7;
        }
    }
}
