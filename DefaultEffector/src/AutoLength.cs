using System.Collections.Generic;
using NextMIDI110;
using NextMIDI110.DataElement;
using NextMIDI110.Data;

namespace DefaultEffector
{
    public class AutoLength : IEffector
    {
        INextMIDI nextmidi;
        #region IEffector メンバ

        /// <summary>
        /// Without a host there is no selection to read, so this does nothing.
        /// </summary>
        public void Execute()
        {
            if (nextmidi == null) { return; }

            NextMIDIData[] data = nextmidi.DataSelect.GetSelectedData();
            List<NextMIDIData> dataList = new List<NextMIDIData>(data);
            // Only note events are kept, in the order GetSelectedData returns them.
            NextMIDINote[] nlist = dataList.FindAll(GeneralDelegate
                .GetTypePredicator(typeof(NextMIDINote))).ConvertAll<NextMIDINote>
                (GeneralDelegate.GetSimpleConverter<NextMIDINote>()).ToArray();

            if (nlist == null) { return; }

            System.Array.Sort(nlist, delegate(NextMIDINote a, NextMIDINote b) { return a.Tick.CompareTo(b.Tick); });

            // Each note is stretched to the start of the next note at a later tick. For notes at ticks 0, 480 and 960,
            // the first two get length 480. Notes at the last tick keep their length, and with fewer than
            // two notes nothing changes.
            for (int i = 0; i < nlist.Length - 1; i++)
            {
                int j = i + 1;
                while (j < nlist.Length && nlist[j].Tick <= nlist[i].Tick) { j++; }
                if (j < nlist.Length) { nlist[i].TickLen = nlist[j].Tick - nlist[i].Tick; }
            }
        }

        public INextMIDI Master
        {
            set { nextmidi = value; }
        }

        public string Title
        {
            get { return "ノート長の自動調整"; }
        }

        #endregion
    }


}
