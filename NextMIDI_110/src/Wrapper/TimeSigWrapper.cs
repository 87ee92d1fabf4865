/*
 * Exposes a TimeSig through ITimeSig, passing each bar or beat query to the object set in
 * TimeSigSlot.
 */
namespace NextMIDI_110.Wrapper
{
    using NextMIDI110.Data;

    public class TimeSigWrapper : ITimeSig
    {
        private NextMIDI_110.Data.TimeSig p_TimeSig;

        public NextMIDI_110.Data.TimeSig TimeSigSlot
        {
            set
            {
                this.p_TimeSig = value;
            }
        }

        public int GetTSC(int GetSigBar)
        {
            // With no TimeSig set, GetTSC and GetTSP both return 4 for every bar.
            if (this.p_TimeSig == null)
            {
                return 4;
            }
            return this.p_TimeSig.GetTSC(GetSigBar);
        }

        public int GetTSP(int GetSigBar)
        {
            if (this.p_TimeSig == null)
            {
                return 4;
            }
            return this.p_TimeSig.GetTSP(GetSigBar);
        }

        public int ReturnBar(int BeatNum)
        {
            // ReturnBar and BeatSum both return 0 when no TimeSig is set.
            if (this.p_TimeSig == null)
            {
                return 0;
            }
            return this.p_TimeSig.ReturnBar(BeatNum);
        }

        public int BeatSum(int BarNum)
        {
            if (this.p_TimeSig == null)
            {
                return 0;
            }
            return this.p_TimeSig.BeatSum(BarNum);
        }
    }
}
