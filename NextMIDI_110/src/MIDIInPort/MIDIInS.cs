/*
 * Wraps the Windows winmm MIDI input API for every input device found when the object is built.
 * The constructor counts the devices, reads each one's capabilities and pairs it with a
 * MIDIReceiver. Each receiver gets four callbacks that look the port up by its device name.
 * PortOpen opens a device with window callbacks aimed at the receiver's handle and queues one
 * pinned 128-byte buffer for long messages. After that, ResetHeader queues the buffer again,
 * ReturnMIDIData copies out what was recorded, and PortClose tears it all down. Each receiver's
 * MIDIReceived event is raised again as MIDIInReceive, with this object as sender.
 */
using System;
using System.Runtime.InteropServices;
using NextMIDI110.FeedBack;
using System.Windows.Forms;

namespace NextMIDI_110.MIDIInPort
{
    public class MIDIInS
    {
        /// <summary>
        /// Per-device state: the capabilities, the open handle, and the long-message buffer. The
        /// buffer is a pinned managed array (GCH), described by a MIDIHDR that is copied into
        /// unmanaged memory at HeaderPtr, where the driver reads and writes it.
        /// </summary>
        private struct MidiInData
        {
            public MIDIINCAPS mics;
            public uint MidiHandle;
            public bool IsOpen;
            public MIDIHDR LongDataHeader;
            public GCHandle GCH;
            public IntPtr HeaderPtr;
        }

        [DllImport("winmm.dll")]
        private static extern int midiInGetNumDevs();
        [DllImport("winmm.dll")]
        private static extern int midiInGetDevCaps(int uDeviceID, ref MIDIINCAPS lpMidiInCaps, int cbMidiInCaps);

        [DllImport("winmm.dll")]
        private static extern int midiInOpen(ref uint lphMidiIn, int uDeviceID, IntPtr dwCallback, int dwCallbackInstance, int dwFlags);
        [DllImport("winmm.dll")]
        private static extern int midiInClose(uint hMidiIn);

        [DllImport("winmm.dll")]
        private static extern int midiInStart(uint hMidiIn);
        [DllImport("winmm.dll")]
        private static extern int midiInStop(uint hMidiIn);
        [DllImport("winmm.dll")]
        private static extern int midiInPrepareHeader(uint hMidiIn, IntPtr lpMidiInHdr, int uSize);
        [DllImport("winmm.dll")]
        private static extern int midiInUnprepareHeader(uint hMidiIn, IntPtr lpMidiInHdr, int uSize);
        [DllImport("winmm.dll")]
        private static extern int midiInAddBuffer(uint hMidiIn, IntPtr lpMidiInHdr, int uSize);
        [DllImport("winmm.dll")]
        private static extern int midiInReset(uint hMidiIn);

        
        /// <summary>
        /// Indexed by device number 0..PortCount-1, in step with p_Receiver.
        /// </summary>
        private MidiInData[] p_MidiInPort;

        private int p_PortCount;

        private MIDIReceiver[] p_Receiver;

        public MIDIInS()
        {
            InitSetting();
        }

        public event EventHandler<MIDIInAPIEventArgs> MIDIInReceive;

        /// <summary>
        /// Raises MIDIInReceive only when it has subscribers, so an empty delegate is never
        /// invoked.
        /// </summary>
        protected void OnMIDIInReceive(byte[] data, String PortName)
        {
            if (MIDIInReceive != null)
            {
                MIDIInReceive(this, new MIDIInAPIEventArgs(data, PortName));
            }

        }
        private void MIDIReceiver_MIDIInReceive(object sender, MIDIInAPIEventArgs e)
        {
            OnMIDIInReceive(e.ReceiveData, e.PortName);
        }


        /// <summary>
        /// The device count is fixed here, so devices attached later are not seen by this instance.
        /// Capabilities are read into every slot before any receiver is wired, because GetPortName
        /// in the second loop reads the names the first loop filled in.
        /// </summary>
        private void InitSetting()
        {
            p_PortCount = midiInGetNumDevs();

            p_MidiInPort = new MidiInData[p_PortCount];
            p_Receiver = new MIDIReceiver[p_PortCount];

            for (int i = 0; i < this.PortCount; i++)
            {
                p_Receiver[i] = new MIDIReceiver();
                // The 40 passed below matches this struct's layout: 2 + 2 + 4 bytes plus a 32-byte
                // name.
                p_MidiInPort[i].mics.szPname = "                                ";
                p_MidiInPort[i].mics.vDriverVersion = 0;
                p_MidiInPort[i].mics.wMid = 0;
                p_MidiInPort[i].mics.wPid = 0;
                midiInGetDevCaps(i, ref p_MidiInPort[i].mics, 40);
            }

            for (int i = 0; i < this.PortCount; i++)
            {
                p_Receiver[i].PortName = GetPortName(i);

                p_Receiver[i].MIDIReceived += MIDIReceiver_MIDIInReceive;

                // The receiver holds these as delegates and calls them with its PortName, so each
                // call is resolved back to a device number through SeekPortNum.
                p_Receiver[i].GetLDataSize = ReturnMIDIHDR;
                p_Receiver[i].IsValidPort = ReturnIsValidPort;
                p_Receiver[i].GetMIDI = ReturnMIDIData;
                p_Receiver[i].ResetHeader = ResetHeader;
            }

        }

        /// <summary>
        /// Re-reads the header from unmanaged memory while a buffer is allocated, so the driver's
        /// updates such as dwBytesRecorded are seen. After PortClose, HeaderPtr is zero and the
        /// last copy is returned. An unknown name yields an empty MIDIHDR.
        /// </summary>
        private MIDIHDR ReturnMIDIHDR(String PortName)
        {
            int PortNum = SeekPortNum(PortName);
            if (PortNum < 0) { return new MIDIHDR(); }
            if (PortNum >= PortCount) { return new MIDIHDR(); }
            if (p_MidiInPort[PortNum].HeaderPtr != IntPtr.Zero)
            {
                p_MidiInPort[PortNum].LongDataHeader = (MIDIHDR)Marshal.PtrToStructure(p_MidiInPort[PortNum].HeaderPtr, typeof(MIDIHDR));
            }
            return p_MidiInPort[PortNum].LongDataHeader;
        }

        private bool ReturnIsValidPort(String PortName)
        {
            int PortNum = SeekPortNum(PortName);
            if (PortNum < 0) { return false; }
            if (PortNum >= PortCount) { return false; }
            return true;
        }

        /// <summary>
        /// Copies the first dwBytesRecorded bytes of the pinned buffer into a new array; for
        /// example, a 10-byte recorded message gives a 10-element array. An unknown name returns
        /// null, and so does any exception, such as reading the unallocated GCHandle of a port that
        /// was never opened.
        /// </summary>
        private byte[] ReturnMIDIData(String PortName)
        {
                try
                {
                    int PortNum = SeekPortNum(PortName);
                    if (PortNum < 0) { return null; }
                    if (PortNum >= PortCount) { return null; }

                    byte[] src = (byte[])p_MidiInPort[PortNum].GCH.Target;
                    int size = ((MIDIHDR)Marshal.PtrToStructure(p_MidiInPort[PortNum].HeaderPtr, typeof(MIDIHDR))).dwBytesRecorded;

                    byte[] dest = new byte[size];

                    for (int i = 0; i < size; i++)
                    {
                        dest[i] = src[i];
                    }
                    return dest;
                }
                catch { }
                return null;
        }

        /// <summary>
        /// Prepares and re-adds the same header so the driver has a buffer for the next long
        /// message. The 44 is the same header size used at open and close.
        /// </summary>
        private void ResetHeader(String PortName)
        {
            int PortNum = SeekPortNum(PortName);
            if (PortNum < 0) { return; }
            if (PortNum >= PortCount) { return; }

            midiInPrepareHeader(p_MidiInPort[PortNum].MidiHandle, p_MidiInPort[PortNum].HeaderPtr, 44);
            midiInAddBuffer(p_MidiInPort[PortNum].MidiHandle, p_MidiInPort[PortNum].HeaderPtr, 44);

        }

        public String GetPortName(int PortNum)
        {
            return p_MidiInPort[PortNum].mics.szPname;
        }
        /// <summary>
        /// Linear search by exact name. With duplicate names the lowest device number wins, and -1
        /// means no match, which every caller treats as out of range.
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

        /// <summary>
        /// Out-of-range numbers and ports that are already open are ignored. 0x10000 is
        /// CALLBACK_WINDOW, so the driver posts input messages to the receiver's window handle. The
        /// buffer is pinned and the header copied to unmanaged memory before prepare and add, since
        /// the driver keeps using both addresses until the port is reset.
        /// </summary>
        public void PortOpen(int PortNum)
        {
            if (PortNum < 0) { return; }
            if (PortNum >= PortCount) { return; }

            if (p_MidiInPort[PortNum].IsOpen) { return; }

            Application.DoEvents();
            uint handle = 0;
            midiInOpen(ref handle, PortNum, p_Receiver[PortNum].Handle, 0, 0x10000);
            p_MidiInPort[PortNum].MidiHandle = handle;
            Application.DoEvents();

            // The array's fixed address goes into lpData. The header block is allocated at least
            // 44 bytes, so the size passed to winmm always fits.
            p_MidiInPort[PortNum].GCH = GCHandle.Alloc(new byte[128], System.Runtime.InteropServices.GCHandleType.Pinned);
            p_MidiInPort[PortNum].LongDataHeader.lpData = p_MidiInPort[PortNum].GCH.AddrOfPinnedObject().ToInt32();
            p_MidiInPort[PortNum].LongDataHeader.dwBufferLength = 128;
            p_MidiInPort[PortNum].HeaderPtr = Marshal.AllocHGlobal(Math.Max(44, Marshal.SizeOf(typeof(MIDIHDR))));
            Marshal.StructureToPtr(p_MidiInPort[PortNum].LongDataHeader, p_MidiInPort[PortNum].HeaderPtr, false);
            midiInPrepareHeader(p_MidiInPort[PortNum].MidiHandle, p_MidiInPort[PortNum].HeaderPtr, 44);
            Application.DoEvents();
            midiInAddBuffer(p_MidiInPort[PortNum].MidiHandle, p_MidiInPort[PortNum].HeaderPtr, 44);
            Application.DoEvents();
            midiInStart(p_MidiInPort[PortNum].MidiHandle);
            Application.DoEvents();
            p_MidiInPort[PortNum].IsOpen = true;
        }

        public void PortOpen(string PortName)
        {
            PortOpen(SeekPortNum(PortName));
        }

        /// <summary>
        /// Order matters: stop and reset hand any queued buffer back before the header is
        /// unprepared, and only then is the array unpinned and the header memory freed. HeaderPtr
        /// is zeroed so ReturnMIDIHDR stops reading it. A port that is not open is left alone.
        /// </summary>
        public void PortClose(int PortNum)
        {
            if (!p_MidiInPort[PortNum].IsOpen) { return; }
            uint portnum;
            portnum = p_MidiInPort[PortNum].MidiHandle;
            midiInStop(portnum);

            midiInReset(portnum);
            midiInUnprepareHeader(portnum, p_MidiInPort[PortNum].HeaderPtr, 44);
            p_MidiInPort[PortNum].GCH.Free();
            midiInClose(portnum);
            Marshal.FreeHGlobal(p_MidiInPort[PortNum].HeaderPtr);
            p_MidiInPort[PortNum].HeaderPtr = IntPtr.Zero;
            p_MidiInPort[PortNum].IsOpen = false;
        }

        public int PortCount
        {
            get { return p_PortCount; }
        }

        /// <summary>
        /// Managed form of the capabilities filled in by midiInGetDevCaps; szPname is marshalled as
        /// a fixed 32-character field.
        /// </summary>
        public struct MIDIINCAPS
        {
            public Int16 wMid;
            public Int16 wPid;
            public Int32 vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
        }
    }
}
