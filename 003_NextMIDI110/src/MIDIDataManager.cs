using System.Timers;
using System.Windows.Forms;

namespace NextMIDI_110 {
    /// <summary>
    /// Value type, so every assignment or collection read yields a separate copy, and changing that
    /// copy leaves the stored entry as it was.
    /// </summary>
    public struct NoteInfo {
        /// <summary>
        /// 名前。
        /// </summary>
        public string Title;
        /// <summary>
        /// 表示位置。
        /// </summary>
        public int TSC;
        /// <summary>
        /// 音高。
        /// </summary>
        public int TSP;
    }

    /// <summary>
    /// Value type holding a whole control profile, so assigning it copies every setting, and edits
    /// made to a copy taken from a list are not written back.
    /// </summary>
    public struct PCCData {
        public string DataName;
        /// <summary>
        /// PCCのID。MIDIModuleのListViewとダブって使われる。
        /// </summary>
        public int ID;
        /// <summary>
        /// Channels A to D each have a source, an amplitude level, a shift, upper and lower limits,
        /// a time window and an AType, all matched by their leading letter.
        /// </summary>
        public string ASource;
        public string BSource;
        public string CSource;
        public string DSource;
        public double AAmpLevel;
        public double BAmpLevel;
        public double CAmpLevel;
        public double AShift;
        public double BShift;
        public double CShift;
        public double DShift;
        public double DAmpLevel;
        /// <summary>
        /// The "U" field is the upper limit and the "L" field is the lower limit of the same
        /// channel.
        /// </summary>
        public double AULimit;
        public double ALLimit;
        public double BULimit;
        public double BLLimit;
        public double CULimit;
        public double CLLimit;
        public double DULimit;
        public double DLLimit;
        public double ATimeStart;
        public double ATimeEnd;
        public double BTimeStart;
        public double BTimeEnd;
        public double CTimeStart;
        public double CTimeEnd;
        public double DTimeStart;
        public double DTimeEnd;
        public double SineStart;
        public double SineEnd;
        /// <summary>
        /// 0のときはOn、1のときはOff。
        /// </summary>
        public int AAType;
        /// <summary>
        /// Same On and Off coding as AAType, applied to channel B.
        /// </summary>
        public int BAType;
        public int CAType;
        public int DAType;
        /// <summary>
        /// Bounds for the adjuster, which is selected by AdjusterType.
        /// </summary>
        public double AdjusterULimit;
        public double AdjusterLLimit;
        /// <summary>
        /// 0のとき3値のうちの最大値、1のとき3値のうちの最小値、2のとき∫値、3のとき1値のうちの最大値、4のとき1値のうちの最小値、5ならD値。
        /// </summary>
        public int AdjusterType;
        /// <summary>
        /// Dに加える。
        /// </summary>
        public bool AdjusterUseDBias;
        /// <summary>
        /// Dに加える。
        /// </summary>
        public bool AdjusterUseCBias;
        // E-I Rev3
        /// <summary>
        /// チャンネルEの値は倍率
        /// </summary>
        public bool EAmp;
        /// <summary>
        /// チャンネルEの値は加算
        /// </summary>
        public bool EAdd;
        public bool FAmp;
        public bool FAdd;
        public bool GAmp;
        public bool GAdd;
        public bool HAmp;
        public bool HAdd;
        public bool IAmp;
        public bool IAdd;
        /// <summary>
        /// true FMならフェーダー有効以外の設定無視
        /// </summary>
        public bool FM;
    }

    public struct PCCInfo {
        public int ID;
        public string Name;
    }

    namespace MIDIInPort {
        /// <summary>
        /// Port callbacks look the port up by name, so each name must identify exactly one port.
        /// </summary>
        public delegate byte[] GetMIDIData(string PortName);

        public delegate MIDIHDR GetMIDIHDR(string PortName);

        public delegate bool ValidPort(string PortName);

        /// <summary>
        /// Members are declared in the same order as the Windows MIDIHDR header, so keep this order
        /// unchanged.
        /// </summary>
        public struct MIDIHDR {
            /// <summary>
            /// MIDIデータの最初のバイトのアドレス。存在しなければ Zero。
            /// </summary>
            public int lpData;
            /// <summary>
            /// MIDIデータを保存するために使用する配列のサイズ (バイト単位)。
            /// </summary>
            public int dwBufferLength;
            /// <summary>
            /// バッファ内で実際に使用しているバイト数。
            /// </summary>
            public int dwBytesRecorded;
            /// <summary>
            /// Windows アプリケーションで使用するためのユーザー データ。
            /// </summary>
            public int dwUser;
            /// <summary>
            /// バッファにバイト配列以外の関係があるかどうか調べます。このメンバには、0 または次の表に示す定数の 1 つが含まれます。
            /// </summary>
            public int dwFlags;
            /// <summary>
            /// Pointer-sized members are declared as int, which is 32 bits wide.
            /// </summary>
            public int lpNext;
            public int reserved;
            public int dwOffset;
            public int Rev1;
            public int Rev2;
            public int Rev3;
        }
        public delegate void ResetMIDIInHeader(string PortName);
    }

    public struct RECT {
        private int left;
        private int top;
        private int right;
        private int bottom;
    }

    public struct RGBQUAD {
        private byte rgbBlue;
        private byte rgbGreen;
        private byte rgbRed;
        private byte rgbReserved;
    }
}
