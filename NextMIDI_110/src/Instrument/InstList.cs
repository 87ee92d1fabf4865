/*
 * Keeps instruments in an array that grows by one on each Add.
 */
using NextMIDI110.Instrument;

namespace NextMIDI_110.Instrument
{
    public class InstList
    {
        private InstData[] p_Data;

        /// <summary>
        /// 楽器を追加
        /// </summary>
        /// <param name="data"></param>
        public void Add(InstData data)
        {
            // The first Add creates a one-element array. Later calls copy the old entries into an
            // array one longer and put the new instrument last, so order follows the calls.
            // ToInstDataList returns that array itself, or null if nothing was added.
            if (p_Data == null)
            {
                p_Data = new InstData[] { data };
                return;
            }
            InstData[] NewData = p_Data;
            p_Data = new InstData[NewData.Length + 1];
            for (int i = 0; i < NewData.Length; i++)
            {
                p_Data[i] = NewData[i];
            }
            p_Data[NewData.Length] = data;
        }

        /// <summary>
        /// 内部データを配列で返します
        /// </summary>
        /// <returns></returns>
        public InstData[] ToInstDataList()
        {
            return p_Data;
        }
    }
}
