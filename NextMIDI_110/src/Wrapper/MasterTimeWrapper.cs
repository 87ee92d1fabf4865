/*
 * Exposes a MasterTime through IMasterTime, forwarding GetTimeLE and GetTime to an instance set
 * through a write-only slot and returning 0 from both while none is set.
 */
using NextMIDI_110;
using NextMIDI110;
using NextMIDI_110.Instrument;

namespace NextMIDI_110.Wrapper {
    /// <summary>
    /// MasterTimeのラッパークラス.
    /// </summary>
    public class MasterTimeWrapper :IMasterTime {
        private MasterTime p_MasterTime = null;

        /// <summary>
        /// MasterTimeスロットプロパティ
        /// </summary>
        public MasterTime MasterTimeSlot {
            set {
                this.p_MasterTime = value;
            }
        }

        /// <summary>
        /// 基準時間を返す.
        /// </summary>
        public int GetTimeLE() {
            // Returns 0 with no MasterTime, so a caller measuring elapsed time sees none pass.
            if (this.p_MasterTime == null) {
                return 0;
            }
            return this.p_MasterTime.GetTimeLE();
        }

        /// <summary>
        /// 基準時間を返す.
        /// </summary>
        public int GetTime() {
            if (this.p_MasterTime == null) {
                return 0;
            }
            return this.p_MasterTime.GetTime();
        }
    }
}
