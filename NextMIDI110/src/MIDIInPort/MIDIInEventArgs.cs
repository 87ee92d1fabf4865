/*
 * Carries one NextMIDIData to handlers of an external MIDI input event; the data is given at
 * construction and can then only be read through ReceiveData.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110.MIDIInPort
{
    /// <summary>
    /// 外部MIDI入力デバイスからのイベント用です。
    /// </summary>
    public class MIDIInEventArgs : EventArgs
    {
        /// <summary>
        /// イベント引数を初期化します。
        /// </summary>
        /// <param name="data"></param>
        public MIDIInEventArgs(NextMIDIData data)
        {
            p_ReceiveData = data;
        }


        /// <summary>
        /// 受信されたMIDIデータを取得します。
        /// </summary>
        public NextMIDIData ReceiveData
        {
            get
            {
                return p_ReceiveData;
            }
            
        }
        private NextMIDIData p_ReceiveData;


    }
}
