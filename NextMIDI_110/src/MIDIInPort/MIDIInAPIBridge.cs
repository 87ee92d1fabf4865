/*
 * Connects one named MIDI input port to a MIDIInS object. Setting MIDIInSSlot subscribes to its
 * MIDIInReceive event. Incoming data is dropped if it is null or comes from another port name;
 * otherwise it is raised again as MIDIReceived, tagged with this bridge's ID. UsePort opens or
 * closes the port through the MIDIInS, looking up its number by name, so MIDIInSSlot must be set
 * first.
 */
using System;

namespace NextMIDI_110.MIDIInPort
{
    public class MIDIInAPIBridge : IMIDIInBUS
    {
        /// <summary>
        /// MIDIInS型
        /// </summary>
        MIDIInS p_MIDIInS;

        /// <summary>
        /// ポートを一意に識別するID。この値はポートの使用可否には関係ない。
        /// </summary>
        int p_ID;

        /// <summary>
        /// ポートを開いているかどうかのプロパティ。
        /// </summary>
        bool p_UsePort;

        /// <summary>
        /// ポート名
        /// </summary>
        string p_Name = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MIDIInAPIBridge()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="PortName"></param>
        public MIDIInAPIBridge(string PortName)
        {
            // Only this constructor sets the name, since Name has no setter; both receive
            // filtering and port lookup match against it.
            p_Name = PortName;
        }


        /// <summary>
        /// MIDIデータの受信処理のイベントハンドラ。
        /// </summary>
        public event EventHandler<MIDIInBridgeEventArgs> MIDIReceived;

        /// <summary>
        /// MIDIInAPI_CLにてMIDIを受け取った際に発生するイベントハンドラ。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="PortName"></param>
        protected void OnMIDIReceived(byte[] data, string PortName)
        {
            if (data == null) return;
            // MIDIInS reports the source port's name with each message, so this keeps only
            // messages for this bridge's port.
            if (PortName != p_Name) return;
            if (MIDIReceived != null)
            {
                // Listeners identify the port by p_ID, not by name.
                MIDIReceived(this, new MIDIInBridgeEventArgs(data, p_ID));
            }
        }

        private void MIDIInS_MIDIReceived(object sender, MIDIInAPIEventArgs e)
        {
            OnMIDIReceived(e.ReceiveData, e.PortName);
        }

        /// <summary>
        /// MIDIInS型PPのプロパティ
        /// </summary>
        public MIDIInS MIDIInSSlot
        {
            set
            {
                p_MIDIInS = value;
                p_MIDIInS.MIDIInReceive += new EventHandler<MIDIInAPIEventArgs>(MIDIInS_MIDIReceived);
            }
        }

        /// <summary>
        /// ポート名のプロパティ
        /// </summary>
        public string Name
        {
            get
            {
                return p_Name;
            }
        }

        /// <summary>
        /// IDのプロパティ。    
        /// </summary>
        public int ID
        {
            get
            {
                return p_ID;
            }
            set
            {
                p_ID = value;
            }
        }

        public bool UsePort
        {
            get
            {
                return p_UsePort;
            }
            set
            {
                // Without a MIDIInS the setter returns before storing, so UsePort keeps its old
                // value.
                if (p_MIDIInS == null) return;
                // The port is opened or closed only when the value changes, so setting the same
                // value again does nothing.
                if (p_UsePort != value)
                {
                    if (value == true)
                    {
                        p_MIDIInS.PortOpen(p_MIDIInS.SeekPortNum(p_Name));
                    }
                    else
                    {
                        p_MIDIInS.PortClose(p_MIDIInS.SeekPortNum(p_Name));
                    }
                }
                p_UsePort = value;
            }
        }
    }
}
