using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using NextMIDI110;
using NextMIDI110.DataElement;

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

    /// <summary>
    /// Win32 LOGFONT (ANSI), for CreateFontIndirect.
    /// </summary>
    public struct LOGFONT {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>
    /// Win32 PAINTSTRUCT. BeginPaint writes into it, so the layout must match exactly.
    /// </summary>
    public struct PAINTSTRUCT {
        public IntPtr hdc;
        public int fErase;
        public RECT rcPaint;
        public int fRestore;
        public int fIncUpdate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] rgbReserved;
    }

    /// <summary>
    /// MIDIのバイト列と内部データ(NextMIDIData)の変換を行うクラスです。
    /// </summary>
    public class MIDIDataManager {
        private DataManager p_DataManager;

        /// <summary>
        /// 変換表: ReadFormatを持つ登録型のインスタンス。InitSettingで並べた順に試します。
        /// </summary>
        private NextMIDIData[] p_Types = new NextMIDIData[0];

        private RegexList p_RegexList = new RegexList();

        public DataManager DataManagerSlot {
            set {
                this.p_DataManager = value;
            }
        }

        /// <summary>
        /// 正規表現のキャッシュ(パターンの文字列で検索)。
        /// </summary>
        public RegexList InternalRegexList {
            get {
                return this.p_RegexList;
            }
        }

        /// <summary>
        /// Builds the conversion table from every type registered in the DataManager, plug-in
        /// types included, so it must run after the last AddType.
        /// Where two ReadFormats overlap (MIDICC and NextMIDIProgram's bank select, MIDIExclusive
        /// and a plug-in's fixed SysEx such as GM Reset), the more specific one must be tried
        /// first. Specificity is the number of hex digits the format fixes: the digits written
        /// outside [...] classes and {...} counts. More fixed digits are tried first; equal
        /// counts keep the AddType order.
        /// </summary>
        public void InitSetting() {
            List<NextMIDIData> table = new List<NextMIDIData>();
            DataTypeInfo[] info = this.p_DataManager.GetTypeInfoList();
            if (info != null) {
                for (int i = 0; i < info.Length; i++) {
                    NextMIDIData sample = this.p_DataManager.GetInstanceByTypeID(info[i].TypeID);
                    // A type without a ReadFormat is never made from MIDI bytes.
                    if (sample == null || string.IsNullOrEmpty(sample.ReadFormat)) {
                        continue;
                    }
                    int pos = 0;
                    while (pos < table.Count && CountFixedDigits(table[pos].ReadFormat) >= CountFixedDigits(sample.ReadFormat)) {
                        pos++;
                    }
                    table.Insert(pos, sample);
                }
            }
            this.p_Types = table.ToArray();
        }

        /// <summary>
        /// Counts the hex digits of a ReadFormat that stand for themselves, e.g. 1 for
        /// "B[0-9A-F]([0-7][0-9A-F]){2}" and 12 for "F07E7F0901F7".
        /// </summary>
        private static int CountFixedDigits(string format) {
            int count = 0;
            for (int i = 0; i < format.Length; i++) {
                char c = format[i];
                if (c == '[' || c == '{') {
                    i = format.IndexOf(c == '[' ? ']' : '}', i);
                    if (i < 0) break;
                } else if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'F')) {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// MIDIのバイト列から、ReadFormatが文字列全体に一致する登録型のデータを作ります。
        /// RequireCombine is what BuildFromMIDI returned: true when the data waits for partner
        /// messages (note on, bank select). Bytes that no type reads (a note off) give no data
        /// and RequireCombine true: they are only ever read as the partner of another item, and
        /// ConvertToInternalData gives their single-message element.
        /// </summary>
        public ConvertResult ConvertFromMIDI(byte[] data) {
            ConvertResult ret = new ConvertResult();
            string hex = NMMath.BytesToHexStr(data);
            foreach (NextMIDIData sample in this.p_Types) {
                // ReadFormat is read on each call, as it can change at run time
                // (NextMIDIProgram.CombineMLSB, set in frmOption).
                string format = "^(?:" + sample.ReadFormat + ")$";
                Regex rg = this.p_RegexList.Search(format);
                if (rg == null) {
                    rg = new Regex(format);
                    this.p_RegexList.Add(rg);
                }
                if (rg.IsMatch(hex)) {
                    ret.ResultData = (NextMIDIData)Activator.CreateInstance(sample.GetType());
                    ret.RequireCombine = ret.ResultData.BuildFromMIDI(data);
                    return ret;
                }
            }
            ret.RequireCombine = true;
            return ret;
        }

        /// <summary>
        /// 1つのMIDIメッセージをそのまま表す要素を、ステータスバイトで選んで作ります。結合はしません。
        /// </summary>
        public NextMIDIData ConvertToInternalData(byte[] data) {
            NextMIDIData ret;
            switch (data[0] & 0xF0) {
                case 0x80:
                    ret = new MIDINoteOff();
                    break;
                case 0x90:
                    // Velocity 0 is a note off; it becomes one with velocity 64, as MIDIReader
                    // does for files. MIDINoteOn cannot hold velocity 0.
                    if (data[2] == 0) {
                        ret = new MIDINoteOff();
                        ret.BuildFromMIDI(new byte[] { (byte)(0x80 | (data[0] & 0x0F)), data[1], 64 });
                        return ret;
                    }
                    ret = new MIDINoteOn();
                    break;
                case 0xA0:
                    ret = new MIDIPKPress();
                    break;
                case 0xB0:
                    ret = new MIDICC();
                    break;
                case 0xC0:
                    // MIDIProgram has no BuildFromMIDI of its own.
                    MIDIProgram program = new MIDIProgram();
                    program.CH = (byte)(data[0] & 0x0F);
                    program.Program = data[1];
                    return program;
                case 0xD0:
                    ret = new MIDICHPress();
                    break;
                case 0xE0:
                    ret = new MIDIPitch();
                    break;
                default:
                    if (data[0] != 0xF0) {
                        return null;
                    }
                    ret = new MIDIExclusive();
                    break;
            }
            ret.BuildFromMIDI(data);
            return ret;
        }
    }
}
