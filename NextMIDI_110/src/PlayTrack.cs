/*
 * A track used for playback; it resets itself when constructed and hands out its data for a tick
 * range.
 */
using NextMIDI110.DataElement;
using NextMIDI110.Data;

namespace NextMIDI_110
{
    /// <summary>
    /// プレイ専用のトラック
    /// </summary>
    public class PlayTrack : MIDITrack
    {
        public PlayTrack() : base()
        {
            Reset();
        }

        /// <summary>
        /// 指定tick区間の演奏データをMIDIフリーの状態で返します（AN/QNは関係なし）
        /// </summary>
        /// <param name="TickStart"></param>
        /// <param name="TickEnd"></param>
        /// <returns></returns>
        public NextMIDIData[] GetPlayData(int TickStart, int TickEnd)
        {
            // Takes the data between TickStart and TickEnd from the base track and calls Delete on
            // each element before returning the array. A null result from GetAllData is returned
            // as is.
            NextMIDIData[] ReturnData = base.GetAllData(TickStart, TickEnd);
            if (ReturnData != null)
            {
                for (int i = 0; i < ReturnData.Length; i++)
                {
                    ReturnData[i].Delete();
                }
            }
            return ReturnData;
        }
    }
}
