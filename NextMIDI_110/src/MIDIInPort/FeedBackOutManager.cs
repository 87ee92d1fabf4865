/*
 * Gathers feedback sources and passes their data on through its own FeedBackReceived event. Each
 * registered IFeedBackOut is stored and subscribed to. When a source reports data, the handler
 * hands it to OnFeedBackReceived, which raises the event with a clone, so listeners get a separate
 * copy.
 */
using System;
using NextMIDI110.FeedBack;
using NextMIDI110.DataElement;
using NextMIDI110.MIDIInPort;

namespace NextMIDI_110.MIDIInPort
{
    class FeedBackOutManager
    {
        IFeedBackOut[] feedbackout;

        #region リスナーに対してイベントを送る
        public event EventHandler<MIDIInEventArgs> FeedBackReceived;

        protected void OnFeedBackReceived(NextMIDIData data)
        {
            // Null data, like null event arguments in the handler, is dropped without raising the
            // event.
            if (data == null)
            {
                return;
            }
            if (FeedBackReceived != null)
            {
                FeedBackReceived(this, new MIDIInEventArgs((NextMIDIData)data.Clone()));
            }
        }
        #endregion

        /// <summary>
        /// フィードバックデータを送信します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void IFeedBackOut_FeedBackReceived(object sender, MIDIInEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            OnFeedBackReceived(e.ReceiveData);
        }

        public void RegisterFeedBackOut(IFeedBackOut RegisterData)
        {
            if (feedbackout == null)
            {
                feedbackout = new IFeedBackOut[1];
                feedbackout[0] = RegisterData;
            }
            else
            {
                IFeedBackOut[] data = feedbackout;
                feedbackout = new IFeedBackOut[data.Length + 1];
                for (int i = 0; i < data.Length; i++)
                {
                    feedbackout[i] = data[i];
                }
                feedbackout[data.Length] = RegisterData;
            }
            // Registering the same source twice subscribes it twice, so each of its reports is
            // passed on twice.
            RegisterData.FeedBackReceived += new EventHandler<MIDIInEventArgs>(IFeedBackOut_FeedBackReceived);
        }
    }
}
