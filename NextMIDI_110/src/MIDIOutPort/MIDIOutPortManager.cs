/*
 * Builds one MIDIOutAPIBridge per output port reported by a shared MIDIOutS, numbers the ports
 * from 1, and sends raw MIDI bytes to ports chosen by ID. The info methods hand out port info
 * objects and subscribe to them. A change to an info's UsePort setting is written back to the port
 * with the same ID.
 */
using System;
using NextMIDI110.MIDIOutPort;

namespace NextMIDI_110.MIDIOutPort
{
    public class MIDIOutPortManager
    {
        /// <summary>
        /// Slot i holds the bridge that the constructor gives ID i + 1.
        /// </summary>
        private IMIDIOutBUS[] p_Port;
        /// <summary>
        /// The single MIDIOutS instance that every bridge shares.
        /// </summary>
        private MIDIOutS midiouts = new MIDIOutS();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MIDIOutPortManager()
        {
            // Sized from PortCount. Zero devices leave an empty array, so SendData reaches nothing
            // and GetActivePortInfo returns null.
            p_Port = new IMIDIOutBUS[midiouts.PortCount];
            for (int p_LoopCount = 0 ; p_LoopCount < p_Port.Length;
                                                p_LoopCount++)
            {
                p_Port[p_LoopCount] = new MIDIOutAPIBridge(
                                        midiouts.GetPortName(p_LoopCount));
	                 // IDs start at 1 (index + 1); SendData and the info lookups match on this ID.
	                 p_Port[p_LoopCount].ID = p_LoopCount + 1;
                   ((MIDIOutAPIBridge)p_Port[p_LoopCount]).MIDIOutSSlot
                                    = midiouts;
            }
        }

        /// <summary>
        /// GetActivePortInfoなどで取得したMIDIOutPortInfoクラスの
        /// ポート使用値が変更されたときに、
        /// そのポートを使用するか決定します。
        /// </summary>
        /// <param name="sender">MIDIOutPortInfoデータ</param>
        /// <param name="e">なし</param>
        private void UsePortChanged(object sender, EventArgs e)
        {
            // The sender must be a MIDIOutPortInfo; its ID picks the port, and its UsePort value
            // is copied over.
            int p_ID = ((MIDIOutPortInfo)sender).ID;
            if (p_Port == null)
            {
                return;
            }
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                    p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    if (p_Port[p_LoopCount].ID == p_ID)
                    {
                        p_Port[p_LoopCount].UsePort
                                    = ((MIDIOutPortInfo)sender).UsePort;
                        // Stops at the first match; an ID with no port is ignored.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// MIDIデータを出力します。
        /// </summary>
        /// <param name="PortID">指定のMIDI出力先ポート</param>
        /// <param name="Data">送信するMIDIデータ</param>
        public void SendData(int PortID, byte[] Data)
        {
            // Null data and negative IDs are dropped without error.
            if (Data == null)
            {
                return;
            }
            if (PortID < 0)
            {
                return;
            }
            if (p_Port == null)
            {
                return;
            }
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                    p_LoopCount++)
            {
                // The loop keeps going after a match, so every port whose ID equals PortID gets
                // the bytes. With constructor-assigned IDs, PortID 0 reaches no port.
                if (p_Port[p_LoopCount].ID == PortID)
                {
                    p_Port[p_LoopCount].SendData(Data);
                }
            }
        }

        /// <summary>
        /// 使用しているポートのみ出力ポート情報を得ます。
        /// </summary>
        /// <returns>成功すれば 使用している情報配列を返しますが
        /// 使用していない、失敗すればnullを返します。</returns>
        public MIDIOutPortInfo[] GetActivePortInfo()
        {
            if (p_Port == null)
            {
                return null;
            }
            // Counts ports in use first so the array can be sized exactly; if none are in use, the
            // method returns null rather than an empty array.
            int p_Count = 0;
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                    p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    if (p_Port[p_LoopCount].UsePort)
                    {
                        p_Count++;
                    }
                }
            }
            if (p_Count == 0)
            {
                return null;
            }
            MIDIOutPortInfo[] p_Info = new MIDIOutPortInfo[p_Count];
            int p_CountMax = 0;
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                        p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    if (p_Port[p_LoopCount].UsePort)
                    {
                        // A new info is created on each call and subscribed, so toggling its
                        // UsePort updates this port.
                        p_Info[p_CountMax] = new MIDIOutPortInfo(
                                                p_Port[p_LoopCount]);
                        p_Info[p_CountMax].UsePortChanged
                                            += UsePortChanged;
                        p_CountMax = p_CountMax + 1;
                    }
                }
            }
            return p_Info;
        }

        /// <summary>
        /// 使用していないポートはかかわらず出力ポート情報
        /// (id=0,name="<無効>"を含む)を得ます。
        /// </summary>
        /// <returns>成功すれば情報配列をかえしますが、
        /// 失敗すればnullをかえします。</returns>
        public MIDIOutPortInfo[] GetDeviceInfo()
        {
            if (p_Port == null)
            {
                return null;
            }
            // Same length and order as the port array, covering ports in use and not; null slots
            // stay null.
            MIDIOutPortInfo[] p_Info = new MIDIOutPortInfo[p_Port.Length];
            for (int p_LoopCount = 0 ; p_LoopCount < p_Info.Length;
                                                p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    p_Info[p_LoopCount] = new MIDIOutPortInfo(
                                        p_Port[p_LoopCount]);
                    p_Info[p_LoopCount].UsePortChanged
                                        += UsePortChanged;
                }
            }
            return p_Info;
        }

        /// <summary>
        /// 特定のポートの出力ポート情報を得ます。
        /// </summary>
        /// <param name="PortID">ポートの識別ID</param>
        /// <returns>失敗すればnullを、
        /// 成功すればそのポートのMIDIOutInfoデータが返ります。</returns>
        public MIDIOutPortInfo GetDeviceInfo(int PortID )
        {
            if (p_Port == null)
            {
                return null;
            }

            // Returns a subscribed info for the first port with that ID, or null if no port has
            // it.
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    if (p_Port[p_LoopCount].ID == PortID)
                    {
                        MIDIOutPortInfo p_Info = new MIDIOutPortInfo(
                            p_Port[p_LoopCount]);
                        p_Info.UsePortChanged += UsePortChanged;
                        return p_Info;
                    }
                }
            }
            return null;
        }
    }
}
