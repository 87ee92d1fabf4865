/*
 * Exposes an InstMap through the IInstMap interface by forwarding each call to a map set through a
 * write-only slot. When no map is set, each member returns a fixed fallback: the type default for
 * a controller, null for an instrument list, and an empty string for a name or the title.
 */
using NextMIDI_110;
using NextMIDI110;
using NextMIDI110.Instrument;
using NextMIDI_110.Instrument;

namespace NextMIDI_110.Wrapper {
    /// <summary>
    /// InstMapラッパークラス.
    /// </summary>
    public class InstMapWrapper :IInstMap {
        private NextMIDI_110.Instrument.InstMap p_InstMap = null;

        /// <summary>
        /// InstMapスロットプロパティ.
        /// </summary>
        public NextMIDI_110.Instrument.InstMap InstMapSlot {
            // Write-only; the map can be replaced or cleared at any time, and later calls use
            // whatever is stored then.
            set {
                this.p_InstMap = value;
            }
        }

        /// <summary>
        /// MIDIコントローラのデフォルト値を返す.
        /// </summary>
        /// <param name="CCNum">CCNumber</param>
        public MIDIController GetMIDIController(byte CCNum) {
            if (this.p_InstMap == null) {
                // With no map, returns the type's default value instead of a looked-up controller.
                return default(MIDIController);
            }
            return this.p_InstMap.GetMIDIController(CCNum);
        }

        /// <summary>
        /// InstListを返す.
        /// </summary>
        /// <param name="InstNum">InstNumber</param>
        public InstData[] GetInstList(byte InstNum) {
            if (this.p_InstMap == null) {
                return null;
            }
            return this.p_InstMap.GetInstList(InstNum);
        }

        /// <summary>
        /// InstData名を返す.
        /// </summary>
        /// <param name="prg">音色データ</param>
        public string GetInstName(NextMIDI110.DataElement.NextMIDIProgram prg) {
            if (this.p_InstMap == null) {
                return "";
            }
            return this.p_InstMap.GetInstName(prg);
        }

        /// <summary>
        /// タイトルプロパティ.
        /// </summary>
        public string Title {
            get {
                if (this.p_InstMap == null) {
                    return "";
                }
                return this.p_InstMap.Title;
            }
        }
    }
}
