/*
 * Keeps the last five copied sets of MIDI data in a ring of slots, each with the time it was set.
 * SetClip advances the current slot, overwrites it and raises ClipChanged. GetClip returns a
 * slot's contents with every item cloned and moved to a given channel.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI_110
{
    /// <summary>
    /// クリップボードをシミュレートするクラスです
    /// </summary>
    public class NMClipboard
    {
        public event EventHandler ClipChanged;

        protected void OnClipChanged()
        {
            if (ClipChanged != null)
            {
                ClipChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Index of the slot written last. Starting at 4 makes the first SetClip write slot 0,
        /// since (4 + 1) % 5 = 0, and the sixth set lands in slot 0 again.
        /// </summary>
        private int p_ClipNum = 4;

        public int ClipNum
        {
            get { return p_ClipNum; }
            set { p_ClipNum = value; }
        }

        NextMIDIData[][] p_ClipData = new NextMIDIData[5][];
        DateTime[] p_ClipTime = new DateTime[5];

        /// <summary>
        /// クリップボードに貼り付け
        /// </summary>
        /// <param name="SetData"></param>
        public void SetClip(NextMIDIData[] SetData)
        {
            if (SetData != null)
            {
                for (int i = 0; i < SetData.Length; i++)
                {
                    // The passed array is stored after each element is replaced in place by a
                    // clone; a null array is stored as an empty slot.
                    SetData[i]=(NextMIDIData)SetData[i].Clone();
                }
            }
            ClipNum = (ClipNum + 1) % 5;
            p_ClipData[ClipNum] = SetData;
            p_ClipTime[ClipNum] = DateTime.Now;

            OnClipChanged();
        }

        /// <summary>
        /// クリップボードから取得
        /// </summary>
        /// <param name="GetClipNum"></param>
        /// <returns></returns>
        public DateTime GetClipTime(int GetClipNum)
        {
            if (GetClipNum < 0)
            {
                // Out-of-range slots give DateTime.MinValue, which is also the value of a slot
                // never set.
                return DateTime.MinValue;
            }
            if (GetClipNum >= 5)
            {
                return DateTime.MinValue;
            }
            return p_ClipTime[GetClipNum];
        }

        public NextMIDIData[] GetClip(int GetClipNum, byte TrackCH)
        {
            if (TrackCH < 0)
            {
                return null;
            }
            // Only channels 0 to 15 are accepted.
            if (TrackCH >= 16)
            {
                return null;
            }
            if (GetClipNum < 0 || GetClipNum >= 5)
            {
                return null;
            }
            NextMIDIData[] Data = p_ClipData[GetClipNum];
            if (Data != null)
            {
                for (int i = 0; i < Data.Length; i++)
                {
                    // Stored items are replaced by fresh clones before the channel is set, and the
                    // stored array itself is returned.
                    Data[i] = (NextMIDIData)Data[i].Clone();
                    Data[i].CH = TrackCH;
                }
            }
            return Data;
        }
    }
}
