/*
 * Exposes an internal InstMapList through IInstMapList by wrapping each map it returns in a new
 * InstMapWrapper. While no list is set through InstMapListSlot, lookups return null and MapCount
 * returns 0.
 */
namespace NextMIDI_110.Wrapper
{
    using NextMIDI110.Instrument;
    using NextMIDI_110.Instrument;

    public class InstMapListWrapper : IInstMapList
    {
        private NextMIDI_110.Instrument.InstMapList p_InstMapList;

        public IInstMap GetInstMap(string MapName)
        {
            if (this.p_InstMapList == null)
            {
                return null;
            }
            // Wraps whatever comes back, null included, so once a list is set this method never
            // returns null.
            return new InstMapWrapper { InstMapSlot = this.p_InstMapList.GetInstMap(MapName) };
        }

        public IInstMap[] GetInstMapList()
        {
            if (this.p_InstMapList == null)
            {
                return null;
            }
            NextMIDI_110.Instrument.InstMap[] instMapList = this.p_InstMapList.GetInstMapList();
            if (instMapList == null)
            {
                return null;
            }
            // New wrappers are made on each call, so repeated calls give distinct objects over the
            // same maps.
            InstMapWrapper[] wrapperArray = new InstMapWrapper[instMapList.Length];
            for (int i = 0; i < instMapList.Length; i++)
            {
                wrapperArray[i] = new InstMapWrapper();
                wrapperArray[i].InstMapSlot = instMapList[i];
            }
            return wrapperArray;
        }

        public int MapCount
        {
            get
            {
                if (this.p_InstMapList == null)
                {
                    return 0;
                }
                return this.p_InstMapList.MapCount;
            }
        }

        public NextMIDI_110.Instrument.InstMapList InstMapListSlot
        {
            set
            {
                this.p_InstMapList = value;
            }
        }
    }
}
