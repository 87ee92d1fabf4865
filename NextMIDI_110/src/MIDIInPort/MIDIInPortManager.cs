/*
 * Builds one MIDIInAPIBridge per input port reported by a shared MIDIInS, numbers the ports from
 * 1, and re-raises each bridge's received data as this class's MIDIReceived event with the port
 * ID. The info methods wrap ports in new MIDIInPortInfo objects and subscribe to each one's
 * UsePortChanged. Changing UsePort on a returned info therefore writes back to the port whose ID
 * matches. Lookups go by ID, not by array index.
 */
using System;

namespace NextMIDI_110.MIDIInPort
{
    public class MIDIInPortManager
    {
        /// <summary>
        /// Port bridges; the constructor fills slot i with the port whose ID is i + 1.
        /// </summary>
        private IMIDIInBUS[] p_Port;
        /// <summary>
        /// One MIDIInS instance is created here and handed to every bridge, so all ports share it.
        /// </summary>
        private MIDIInS midiins = new MIDIInS();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MIDIInPortManager()
        {
            // The array is sized from PortCount. With no ports it is empty, and GetActivePortInfo
            // then returns null.
            p_Port = new IMIDIInBUS[midiins.PortCount];
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                p_LoopCount++)
            {
                p_Port[p_LoopCount]
                        = new MIDIInAPIBridge(
                        midiins.GetPortName(p_LoopCount));
                // IDs are index + 1, so the first device gets ID 1; every lookup below compares
                // against this value.
                p_Port[p_LoopCount].ID = p_LoopCount + 1;
                ((MIDIInAPIBridge)p_Port[p_LoopCount]).MIDIInSSlot = midiins;
                // Every bridge feeds the same handler, which re-raises the data with the bridge's
                // own port ID.
                p_Port[p_LoopCount].MIDIReceived
                                    += MIDIInBUS_MIDIReceived;
            }
        }

        /// <summary>
        /// MIDIデータを受信したときに発生します。
        /// </summary>
        public event EventHandler<MIDIInBridgeEventArgs> MIDIReceived;

        /// <summary>
        /// 受信したMIDIデータをイベント発生によって
        /// 知らせます。
        /// </summary>
        /// <param name="data">MIDIデータ</param>
        /// <param name="PortID">ポートID</param>
        protected void OnMIDIReceived(byte[] data, int PortID)
        {
            // With no subscriber, the received data is dropped.
            if (MIDIReceived != null)
            {
                MIDIReceived(this, new MIDIInBridgeEventArgs(data, PortID));
            }
        }

        /// <summary>
        /// BUSからMIDIデータを受信したときに発生します。
        /// </summary>
        /// <param name="sender">BUSからのデータ受信イベント</param>
        /// <param name="e">受け取ったMIDIデータ</param>
        private void MIDIInBUS_MIDIReceived(object sender,
                                        MIDIInBridgeEventArgs e)
        {
            OnMIDIReceived(e.ReceiveData, e.PortID);
        }

        /// <summary>
        /// GetActivePortInfoなどで取得したMIDIInPortInfoクラスの
        /// ポート使用値が変更されたときに、
        /// そのポートを使用するか決定します。
        /// </summary>
        /// <param name="sender">MIDIInPortInfoデータ</param>
        /// <param name="e">なし</param>
        private void UsePortChanged(object sender, EventArgs e)
        {
            // The sender must be a MIDIInPortInfo; any other sender throws InvalidCastException
            // here.
            int p_ID = ((MIDIInPortInfo)sender).ID;

            if (p_Port == null)
            {
                return;
            }
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                    p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    // Only the first port with the matching ID is updated before the method
                    // returns; an unknown ID changes nothing.
                    if (p_Port[p_LoopCount].ID == p_ID)
                    {
                        p_Port[p_LoopCount].UsePort
                                    = ((MIDIInPortInfo)sender).UsePort;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 使用しているポートのみ情報を得ます。
        /// </summary>
        /// <returns>成功すれば 使用している情報配列を返しますが
        /// 使用していない、失敗すればnullを返します。</returns>
        public MIDIInPortInfo[] GetActivePortInfo()
        {
            if (p_Port == null)
            {
                return null;
            }
            // Two passes: the first counts ports in use so the result array has exactly that
            // length. With none in use, the method returns null rather than an empty array. Three
            // ports with IDs 1 and 3 in use give a two-element array.
            int p_Count = 0;
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                    p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    if(p_Port[p_LoopCount].UsePort)
                    {
                    p_Count++;
                    }
                }
            }
            if (p_Count == 0)
            {
                return null;
            }
            MIDIInPortInfo[] p_Info = new MIDIInPortInfo[p_Count];
            int p_CountMax = 0;
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                        p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    if (p_Port[p_LoopCount].UsePort)
                    {
                        p_Info[p_CountMax]
                                = new MIDIInPortInfo(p_Port[p_LoopCount]);
                        // Each call creates new info objects and subscribes to them, so any of
                        // them can later switch its port on or off.
                        p_Info[p_CountMax].UsePortChanged
                                += UsePortChanged;
                        p_CountMax = p_CountMax + 1;
                    }
                }
            }
            return p_Info;
        }

        /// <summary>
        /// 使用していないポートはかかわらず入力ポート情報
        /// (id=0,name="<無効>"を含む)を得ます。
        /// </summary>
        /// <returns>成功すれば情報配列をかえしますが、
        /// 失敗すればnullをかえします。</returns>
        public MIDIInPortInfo[] GetDeviceInfo()
        {
            if (p_Port == null)
            {
                return null;
            }
            // Unlike GetActivePortInfo, the result keeps the port array's length and order,
            // covering ports in use and not, and a null port slot stays null.
            MIDIInPortInfo[] p_Info = new MIDIInPortInfo[p_Port.Length];
            for (int p_LoopCount = 0 ; p_LoopCount < p_Info.Length;
                                                p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    p_Info[p_LoopCount] = new MIDIInPortInfo(
                                        p_Port[p_LoopCount]);
                    p_Info[p_LoopCount].UsePortChanged
                                        += UsePortChanged;
                }
            }
            return p_Info;
        }

        /// <summary>
        /// 特定のポートの入力ポート情報を得ます。
        /// </summary>
        /// <param name="PortID">ポートの識別ID</param>
        /// <returns>失敗すればnullを、
        /// 成功すればそのポートのMIDIInInfoデータが返ります。</returns>
        public MIDIInPortInfo GetDeviceInfo(int PortID)
        {
            if (p_Port == null)
            {
                return null;
            }

            // Linear search by ID; returns null when no port has that ID.
            for (int p_LoopCount = 0; p_LoopCount < p_Port.Length;
                                                p_LoopCount++)
            {
                if (p_Port[p_LoopCount] != null)
                {
                    if (p_Port[p_LoopCount].ID == PortID)
                    {
                        MIDIInPortInfo p_Info
                                    = new MIDIInPortInfo(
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
