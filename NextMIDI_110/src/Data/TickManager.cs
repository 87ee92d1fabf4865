/*
 * Converts between measure-and-tick positions and absolute tick counts. It takes ticks per quarter
 * note from the MIDIData slot and each measure's time signature from the TimeSig slot. Both slots
 * are optional; without them it uses 240 ticks per quarter note and 4/4 for every measure.
 * MTimeAdjust quantizes a tick and carries the overflow into later measures, while MTimeToTickSum
 * adds up measure lengths. For a non-negative tick with no quantization, summing the adjusted
 * position gives the same total as summing the input.
 */
using NextMIDI_110;
using NextMIDI110;

namespace NextMIDI_110.Data
{
    public class TickManager
    {
        private TimeSig p_TimeSigSlot;

        public TimeSig TimeSigSlot
        {
            get { return p_TimeSigSlot; }
            set { p_TimeSigSlot = value; }
        }

        private MIDIData p_MIDIData;

        public MIDIData MIDIDataSlot
        {
            get { return p_MIDIData; }
            set { p_MIDIData = value; }
        }

        /// <summary>
        /// SequentialTimeを指定単位で調整します
        /// </summary>
        /// <param name="AdjustBar"></param>
        /// <param name="AdjustTick"></param>
        /// <param name="AdjustLevel"></param>
        /// <returns></returns>
        public SequentialTime MTimeAdjust(int AdjustBar, int AdjustTick, int AdjustLevel)
        {
            // Defaults used when a slot is empty; a measure then spans 4 * 240 * 4 / 4 = 960
            // ticks.
            int AnPerQN = 240;
            int TSC = 4;
            int TSP = 4;
            if (p_MIDIData != null)
            {
                AnPerQN = p_MIDIData.AnPerQN;
            }
            int OneBeat;
            // Level 0 skips quantization; otherwise the level splits a whole note (four quarter
            // notes) into equal grid steps.
            if (AdjustLevel != 0)
            {
                // Adds a half grid step before truncating, so the tick rounds to the nearest step.
                // With AnPerQN 240 and level 8 the step is 120 and 90 becomes 150, then 120.
                AdjustTick = AdjustTick + AnPerQN * 2 / AdjustLevel;
                OneBeat = AnPerQN * 4 / AdjustLevel;
                AdjustTick = (AdjustTick / OneBeat) * OneBeat; // 量子化
            }

            // Moves whole measures out of the tick, reading the time signature again for each
            // measure because it can differ per measure. In 4/4 at 240, bar 1 tick 2000 becomes
            // bar 2 tick 1040 and then bar 3 tick 80. A tick already below the measure length,
            // including a negative one, is left as is.
            while (true)
            {
                if (p_TimeSigSlot != null)
                {
                    TSC = p_TimeSigSlot.GetTSC(AdjustBar);
                    TSP = p_TimeSigSlot.GetTSP(AdjustBar);
                }

                if (AdjustTick < TSC * AnPerQN * 4 / TSP)
                {
                    break;
                }
                AdjustTick -= (TSC * AnPerQN * 4 / TSP);
                AdjustBar++;
            }
            SequentialTime ReturnTime;
            ReturnTime.Measure = AdjustBar;
            ReturnTime.Tick = AdjustTick;

            return ReturnTime;
        }

        /// <summary>
        /// 小節とtickから、先頭からのtick数（絶対値）を求めます
        /// </summary>
        /// <param name="GetBar"></param>
        /// <param name="GetTick"></param>
        /// <returns></returns>
        public int MTimeToTickSum(int GetBar, int GetTick)
        {
            int AnPerQN = 240;
            if (p_MIDIData != null)
            {
                AnPerQN = p_MIDIData.AnPerQN;
            }
            int ReturnTick = 0;
            int TSC = 4;
            int TSP = 4;
            // Adds the length of every measure before GetBar, counting measures from 0, so a
            // GetBar of 0 or less returns GetTick unchanged. In 4/4 at 240, bar 2 tick 100 gives
            // 960 + 960 + 100 = 2020.
            for (int i = 0; i < GetBar; i++)
            {
                if (p_TimeSigSlot != null)
                {
                    TSC = p_TimeSigSlot.GetTSC(i);
                    TSP = p_TimeSigSlot.GetTSP(i);
                }
                ReturnTick += (TSC * AnPerQN * 4 / TSP);
            }
            ReturnTick += GetTick;

            return ReturnTick;
        }

        public int MTimeToTickSum(SequentialTime GetST)
        {
            return MTimeToTickSum(GetST.Measure, GetST.Tick);
        }
    }
}
