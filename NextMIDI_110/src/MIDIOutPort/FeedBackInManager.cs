/*
 * Fans incoming track data out to registered IFeedBackIn receivers, calling each non-null one in
 * the order it was registered. Receivers can only be added, never removed.
 */
using NextMIDI110.FeedBack;

using NextMIDI110.DataElement;

namespace NextMIDI_110.MIDIOutPort
{
    public class FeedBackInManager
    {
        /// <summary>
        /// Stays null until the first registration, and ReceiveData does nothing while it is null.
        /// </summary>
        private IFeedBackIn[] feedbackin;
        
        public FeedBackInManager()
        {

        }

        public void ReceiveData(int TrackID, NextMIDIData Data)
        {
            if (feedbackin == null)
            {
                return;
            }
            else
            {
                for (int i = 0; i < feedbackin.Length; i++)
                {
                    if (feedbackin[i] != null)
                        feedbackin[i].ReceiveData(TrackID, Data);
                }
            }
        }

        /// <summary>
        /// Grows the array by one on each call, copying the old entries first. Duplicates are kept,
        /// and a null registration takes a slot that ReceiveData skips.
        /// </summary>
        public void RegisterFeedBackIn(IFeedBackIn RegisterData)
        {
            if (feedbackin == null)
            {
                feedbackin = new IFeedBackIn[1];
                feedbackin[0] = RegisterData;
            }
            else
            {
                IFeedBackIn[] TempFB = feedbackin;
                feedbackin = new IFeedBackIn[TempFB.Length + 1];
                for (int i = 0; i < TempFB.Length; i++)
                {
                    feedbackin[i] = TempFB[i];
                }
                feedbackin[TempFB.Length] = RegisterData;
            }
        }
    }
}
