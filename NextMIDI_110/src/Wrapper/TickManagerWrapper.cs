/*
 * Exposes a TickManager through the ITickManager interface, forwarding each call to the instance
 * set through TickManagerSlot. Until one is set, calls return a default SequentialTime or a tick
 * sum of 0.
 */
using NextMIDI_110.Data;

namespace NextMIDI_110.Wrapper
{
    public class TickManagerWrapper :
        NextMIDI110.Data.ITickManager
    {
        private TickManager p_TickManager;

        /// <summary>
        /// The slot can only be written; setting it to null makes every call return defaults again.
        /// </summary>
        public TickManager TickManagerSlot
        {
            set
            {
                p_TickManager = value;
            }
        }

        public NextMIDI110.SequentialTime MTimeAdjust(
            int AdjustBar,
            int AdjustTick,
            int AdjustLevel)
        {
            if (p_TickManager == null)
            {
                return default(NextMIDI110.SequentialTime);
            }
            else
            {
                return p_TickManager.MTimeAdjust(AdjustBar, AdjustTick, AdjustLevel);
            }
        }

        public int MTimeToTickSum(
            int GetBar,
            int GetTick)
        {
            if (p_TickManager == null)
            {
                return 0;
            }
            else
            {
                return p_TickManager.MTimeToTickSum(GetBar, GetTick);
            }
        }

        /// <summary>
        /// Follows the same null rule as the bar/tick overload.
        /// </summary>
        public int MTimeToTickSum(
            NextMIDI110.SequentialTime GetST)
        {
            if (p_TickManager == null)
            {
                return 0;
            }
            else
            {
                return p_TickManager.MTimeToTickSum(GetST);
            }
        }
    }
}
