/*
 * Provides static helpers shared by the whole program: a held-key test built on the Win32
 * GetKeyState call, and one flag exposed through a property that every caller reads and writes in
 * common.
 */
namespace NextMIDI_110
{
    public class CommonParam
    {
        //小文字を取得したとき判定係数
        static bool p_LCharacterExt = false;

        #region API関数
        /// <summary>
        /// 指定された仮想キーの状態を取得するAPI関数
        /// <param name="nVirtKey">仮想キー</param>
        /// <returns>状態</returns>
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern short GetKeyState(int nVirtKey);
        #endregion

        /// <summary>
        /// 指定された仮想キーの状態を取得するAPI関数を使用して
        /// キーの状態を取得。
        /// <param name="KeyNumber">仮想キー</param>
        /// <returns>True:On  False:Off</returns>
        /// </summary>
        public static bool GetKeyDownFlag(int KeyNumber)
        {
            // A held key sets the high bit of GetKeyState's short result, which makes it negative.
            // Values at or below -100 count as held, while 0 or 1 (only the toggle state) count as
            // up.
            if (GetKeyState(KeyNumber) <= -100)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 小文字取得したときの判定係数。
        /// </summary>
        public static bool LCharacterExt
        {
            get { return p_LCharacterExt; }
            set { p_LCharacterExt = value; }
        }
    }
}
