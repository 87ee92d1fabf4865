/*
 * Turns raw MIDI bytes from MIDIInPortManager into NextMIDIData and routes them by input port.
 * Data from the keyboard port is raised as KeyboardDataReceived. Any other port is looked up in a
 * 64-entry BUS table, and each track whose SendBUSNum and SendCH match gets its own copy, tagged
 * with the track ID, through MIDIReceived. Data from FeedBackOutManager goes straight to
 * MIDIReceived. The track table is rebuilt from MIDIDataSlot when the slot is set and on its
 * TrackInfoChanged and Replaced events. Nothing is routed until MIDIDataManagerSlot is set.
 */
using System;
using NextMIDI_110.Data;
using NextMIDI110;
using NextMIDI110.MIDIInPort;
using NextMIDI110.DataElement;
using NextMIDI110.FeedBack;

namespace NextMIDI_110.MIDIInPort
{
    public class MIDIInBridge
    {
        private FeedBackOutManager feedoutmanager = new FeedBackOutManager();
        private MIDIInPortManager manager = new MIDIInPortManager();
        /// <summary>
        /// The index is the BUS number and the value is a port ID. Every entry starts at 0.
        /// </summary>
        private int[] p_BUSPortID = new int[64];
        /// <summary>
        /// MIDIDataSlot で登録した MIDIData クラスに存在するトラック情報を格納する配列を保持します。
        /// </summary>
        private TrackInfo[] info;
        /// <summary>
        /// キーボードを使用する MIDI In ポートを設定します。
        /// </summary>
        private int p_KeyboardPortID;
        /// <summary>
        /// MIDIDATA クラスを登録します。
        /// </summary>
        private MIDIData p_MIDIData;
        /// <summary>
        /// MIDIDataManager を使い MIDI のデータを内部データに落とし込みます。
        /// </summary>
        private MIDIDataManager p_MIDIDataManager;
        /// <summary>
        /// Both managers are created with the bridge and are subscribed to here, so input can start
        /// arriving as soon as the ports are active.
        /// </summary>
        public MIDIInBridge()
        {
            manager.MIDIReceived += new EventHandler<MIDIInBridgeEventArgs>(MIDIInPortManager_MIDIReceived);
            feedoutmanager.FeedBackReceived +=new EventHandler<NextMIDI110.MIDIInPort.MIDIInEventArgs>(FeedBackOutManager_FeedBackReceived);
        }
        public event EventHandler<MIDIInEventArgs> MIDIReceived;
        protected void OnMIDIReceived(NextMIDIData data)
        {
            if (data == null)
            {
                return;
            }
            if (MIDIReceived != null)
            {
                // Each raise passes a clone, not the object it was given.
                MIDIReceived(this, new MIDIInEventArgs((NextMIDIData)data.Clone()));
            }
        }
        void FeedBackOutManager_FeedBackReceived(object sender, NextMIDI110.MIDIInPort.MIDIInEventArgs e)
        {
            OnMIDIReceived(e.ReceiveData);
        }
        public event EventHandler<MIDIInEventArgs> KeyboardDataReceived;
        protected void OnKeyboardDataReceived(NextMIDIData data)
        {
            if (data == null)
            {
                return;
            }
            // The copy is made before BaseTrackID is set to -1, so the caller's object is left
            // unchanged. The event then gets a further clone.
            data = (NextMIDIData)data.Clone();
            data.BaseTrackID = -1;
            if (KeyboardDataReceived != null)
            {
                KeyboardDataReceived(this, new MIDIInEventArgs((NextMIDIData)data.Clone()));
            }
        }
        private void SendBUSData(int BUSNum, NextMIDIData data)
        {
            if (info == null)
            {
                return;
            }
            if (data == null)
            {
                return;
            }
            // One copy is raised for each matching track, so a message can reach several tracks or
            // none.
            for (int i = 0; i < info.Length; ++i)
            {
                if (info[i] != null)
                {
                    if (info[i].SendBUSNum == BUSNum
                        && info[i].SendCH == data.CH)
                    {
                        NextMIDIData data2 = (NextMIDIData)data.Clone();
                        data2.BaseTrackID = info[i].ID;
                        OnMIDIReceived(data2);
                    }
                }
            }
        }
        private void SendPortData(int PortID, NextMIDIData data)
        {
            // The keyboard check comes first. A port that is the keyboard port and also listed in
            // the BUS table goes only to KeyboardDataReceived, and with both at their start value
            // of 0, port 0 is treated as the keyboard.
            if (PortID == p_KeyboardPortID)
            {
                OnKeyboardDataReceived((NextMIDIData)data.Clone());
            }
            else
            {
                if (p_BUSPortID == null)
                {
                    return;
                }
                // A port listed under several BUS numbers is sent once per BUS.
                for (int i = 0; i < p_BUSPortID.Length; ++i)
                {
                    if (PortID == p_BUSPortID[i])
                    {
                        SendBUSData(i, data);
                    }
                }
            }
        }
        void MIDIData_TrackInfoChanged(object sender, NextMIDI110.IDEventArgs e)
        {
            UpdateTrackInfo();
        }

        void MIDIData_Replaced(object sender, EventArgs e)
        {
            UpdateTrackInfo();
        }
        private void UpdateTrackInfo()
        {
            lock (this)
            {
                // Without a MIDIData the existing track table is left as it is.
                if (p_MIDIData == null)
                {
                    return;
                }
                info = new TrackInfo[p_MIDIData.TrackCount];
                for (int i = 0; i < info.Length; ++i)
                {
                    // One entry is built per track index, looked up through that index's track ID.
                    info[i] = p_MIDIData.GetTrackInfo(p_MIDIData.GetTrackID(i));
                }
            }
        }
        void MIDIInPortManager_MIDIReceived(object sender, MIDIInBridgeEventArgs e)
        {
            if (p_MIDIDataManager == null)
            {
                return;
            }
            byte[] ReceiveData = e.ReceiveData;
            if (ReceiveData == null)
            {
                return;
            }
            // ConvertFromMIDI is tried first. When it reports RequireCombine, the same bytes are
            // converted again with ConvertToInternalData, and if that throws, the message is
            // dropped.
            ConvertResult ret = p_MIDIDataManager.ConvertFromMIDI(ReceiveData);
            NextMIDIData data = ret.ResultData;
            if (ret.RequireCombine == true)
            {
                try
                {
                    data = p_MIDIDataManager.ConvertToInternalData(ReceiveData);
                }
                catch
                {
                    return;
                }
            }
            if (data == null)
            {
                return;
            }
            SendPortData(e.PortID, data);
        }
        public MIDIInPortInfo[] GetActivePortInfo()
        {
            return manager.GetActivePortInfo();
        }
        public MIDIInPortInfo[] GetDeviceInfo()
        {
            return manager.GetDeviceInfo();
        }
        public MIDIInPortInfo GetDeviceInfo(int PortID)
        {
            return manager.GetDeviceInfo(PortID);
        }
        public void RegisterFeedBackOut(IFeedBackOut RegisterPort)
        {
            feedoutmanager.RegisterFeedBackOut(RegisterPort);
        }
        public int[] BUSPortID
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                // A null array or one whose length is not 64 is ignored. A valid array is stored
                // as a copy, and the getter also returns a copy, so changing either array does not
                // affect the routing.
                if (value.Length != 64)
                {
                    return;
                }
                p_BUSPortID = (int[])value.Clone();
            }
            get
            {
                return (int[])p_BUSPortID.Clone();
            }
        }
        public int KeyboardPortID
        {
            set
            {
                p_KeyboardPortID = value;
            }
            get
            {
                return p_KeyboardPortID;
            }
        }
        public MIDIData MIDIDataSlot
        {
            set
            {
                p_MIDIData = value;
                // Each non-null assignment subscribes to the new MIDIData's events, so later track
                // changes rebuild the table without another call.
                if (value != null)
                {
                    p_MIDIData.TrackInfoChanged += new EventHandler<IDEventArgs>(MIDIData_TrackInfoChanged);
                    p_MIDIData.Replaced += new EventHandler(MIDIData_Replaced);
                }
                UpdateTrackInfo();
            }
            get
            {
                return p_MIDIData;
            }
        }
        /// <summary>
        /// Until this is set, received bytes are ignored.
        /// </summary>
        public MIDIDataManager MIDIDataManagerSlot
        {
            set
            {
                p_MIDIDataManager = value;
            }
            get
            {
                return p_MIDIDataManager;
            }
        }
    }
}
