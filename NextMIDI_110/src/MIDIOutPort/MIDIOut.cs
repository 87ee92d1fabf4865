using NextMIDI110.FeedBack;
using NextMIDI110.DataElement;

namespace NextMIDI_110.MIDIOutPort
{
    /// <summary>
    /// Polls a shared master clock and hands buffered MIDI data to the delay controller once its
    /// due time is reached. Nothing is sent while MasterTimeSlot is null.
    /// </summary>
    public class MIDIOut
    {
        //ミリ秒の単位の時間
        private MasterTime p_MasterTime;

        //ループを継続するか否か
        private bool p_Loop;

        //遅延転送コントローラ
        DelayController delay = new DelayController();

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MIDIOut()
        {
        }

        /// <summary>
        /// MIDIOutのメインループです。
        /// </summary>
        public void MainLoop()
        {
            p_Loop = true;
            int p_Time = 0;
            while (p_Loop)
            {
                // The loop ends for good when the master time is missing, so MainLoop must be
                // called again after MasterTimeSlot is set.
                if (p_MasterTime == null)
                {
                    return;
                }

                p_Time = p_MasterTime.GetTime();
                if (delay != null)
                {
                    delay.SendBuffer(p_Time);
                }
                // Sleeps 10 ms per pass, so buffered data can go out up to about 10 ms after its
                // due time.
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// MIDIOut のループを終了します。
        /// </summary>
        public void Exit()
        {
            // Only clears the flag; MainLoop stops after its current pass, up to one sleep later.
            p_Loop = false;
        }

        /// <summary>
        /// MIDIOUT APIの API-MIDI Device番号と接続するデータを登録します。
        /// </summary>
        /// <param name="SendBUSNum">出力先APIポート</param>
        /// <param name="SendData">出力データ。NextMIDIData</param>
        /// <param name="DeltaTime">遅延時間</param>
        public void SendData(int SendTrackID,
                                int SendBUSNum, NextMIDIData SendData, int DeltaTime)
        {
            // Data given before a master time is set is dropped rather than queued.
            if (p_MasterTime == null)
            {
                return;
            }

            if (delay == null)
            {
                return;
            }

            // The due time is absolute: current master time plus the delay, e.g. time 5000 and
            // DeltaTime 250 queue it for 5250.
            delay.AddBuffer(SendTrackID, SendBUSNum, SendData,
                                                p_MasterTime.GetTime() + DeltaTime);
        }


        /// <summary>
        /// 64個のBUSに対して全ての音を停止させます。
        /// </summary>
        public void StopSound()
        {
            // Control change 120 with value 0 goes to all 16 channels of every bus with no delay,
            // so it is queued for the next pass of MainLoop.
            MIDICC p_MIDICC = new MIDICC();
            p_MIDICC.CCNum = 120;
            p_MIDICC.CCValue = 0;

            //MIDIOUT 64ポート対応
            for (int p_LoopCount = 0; p_LoopCount < 64; p_LoopCount++)
            {
                for (byte p_CH = 0; p_CH < 16; p_CH++)
                {
                    p_MIDICC.CH = p_CH;
                    // Track ID -1 marks this as not tied to any track.
                    SendData(-1, p_LoopCount, (NextMIDIData)p_MIDICC.Clone(), 0);
                }
            }
        }

        /// <summary>
        /// マスタータイムを設定、取得します。
        /// </summary>
        public MasterTime MasterTimeSlot
        {
            get { return p_MasterTime; }
            set { p_MasterTime = value; }
        }

        /// <summary>
        /// 使用しているポートのみ出力先ポート情報を得ます。
        /// </summary>
        /// <returns>成功すれば情報配列をかえしますが、
        /// 失敗すればnullをかえします。</returns>
        public MIDIOutPortInfo[] GetActivePortInfo()
        {
            return delay.GetActivePortInfo();
        }

        /// <summary>
        /// 全ての出力先ポート情報(id=0,name="<無効>"を含む)を
        /// 得ます。
        /// </summary>
        /// <returns>失敗すればnullを、
        /// 成功すれば(n+1)MIDIOutPortInfoデータが返ります。
        /// [n=接続デバイス数]</returns>
        public MIDIOutPortInfo[] GetDeviceInfo()
        {
            return delay.GetDeviceInfo();
        }

        /// <summary>
        /// 特定のポートの出力先ポート情報を得ます。
        /// </summary>
        /// <param name="PortID">ポートの識別ID</param>
        /// <returns>失敗すればnullを、
        /// 成功すればそのポートのMIDIOutInfoデータが返ります。</returns>
        public MIDIOutPortInfo GetDeviceInfo(int PortID)
        {
            return delay.GetDeviceInfo(PortID);
        }

        /// <summary>
        /// IFeedBackInに対応するBUSを登録します。
        /// </summary>
        /// <param name="RegisterPort">登録するデバイスポート</param>
        public void RegisterFeedBackIn(IFeedBackIn RegisterPort)
        {
            delay.RegisterFeedBackIn(RegisterPort);
        }

        /// <summary>
        /// MIDIOUTのBUS番号とMIDIOut APIのPortIDを
        /// 接続します。
        /// </summary>
        /// <param name="BUSNumber">MIDIOUTのBUS番号をインデックス指定し、
        /// MIDIOut APIのPortIDを指し示す </param>
        public int[] BUSPortID
        {
            set { delay.BUSPortID = value; }
            get { return delay.BUSPortID; }
        }
    }//class MIDIOut
}//namespace
