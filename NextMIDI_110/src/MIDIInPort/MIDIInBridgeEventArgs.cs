using System;

namespace NextMIDI_110.MIDIInPort
{
    /// <summary>
    /// Carries one received input message with the ID of the port it came from.
    /// </summary>
    public class MIDIInBridgeEventArgs : EventArgs
    {
        /// <summary>
        /// MIDI入力ブリッジイベントで受信したデータを取得します。
        /// </summary>
		public byte[] ReceiveData
		{
			get { return this.p_Data; }
		}

        /// <summary>
        /// MIDI入力ブリッジイベントで受信したポートIDを取得します。
        /// </summary>
        public int PortID
        {
            get { return this.p_PortID; }
        }

		/// <summary>
		/// 受信したメッセージのポートIDを格納します。
		/// </summary>
		private int p_PortID;

        /// <summary>
        /// 受信したメッセージを格納します。
        /// </summary>
		private byte[] p_Data;

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public MIDIInBridgeEventArgs()
		{
		}

		/// <summary>
		/// インスタンスを初期化して、以下のプロパティを初期化します。
		/// </summary>
		/// <param name="data">受信データ</param>
		/// <param name="PortID">ポートID</param>
		public MIDIInBridgeEventArgs(byte[] data, int PortID)
		{
			// The array is stored by reference, so later changes by the sender show through
			// ReceiveData.
			this.p_Data = data;
            this.p_PortID = PortID;
		}
    }
}
