using System.Diagnostics;

namespace NextMIDI_110
{
    /// <summary>
    /// 基準時間を管理するクラスです。作成時からの経過時間をミリ秒で返します。
    /// </summary>
    public class MasterTime
    {
        /// <summary>
        /// Started once and never stopped or reset, so readings only grow. A running Stopwatch
        /// is only read here, never changed, so the output, playback and step threads may read
        /// it at the same time.
        /// </summary>
        private Stopwatch p_Watch = Stopwatch.StartNew();

        /// <summary>
        /// 基準時間(ミリ秒)を返します。出力の予約とステップ入力の待ちに使います。
        /// </summary>
        public int GetTime()
        {
            return (int)p_Watch.ElapsedMilliseconds;
        }

        /// <summary>
        /// 基準時間(ミリ秒)を返します。再生の時刻に使います。
        /// </summary>
        public int GetTimeLE()
        {
            return (int)p_Watch.ElapsedMilliseconds;
        }
    }
}
