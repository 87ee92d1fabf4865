/*
 * Exposes a MIDIThru through IMIDIThru. StartRecord and StopRecord pass to the object set in
 * MIDIThruSlot, and Recording reports false while none is set. The inner RecordStateChanged event
 * is raised again from this wrapper.
 */
namespace NextMIDI_110.Wrapper
{
    using NextMIDI110;
    using System;

    public class MIDIThruWrapper : IMIDIThru
    {
        private MIDIThru p_MIDIThru;
        private EventHandler RecordStateChangedEvent;

        public MIDIThru MIDIThruSlot
        {
            set
            {
                // A null value clears the slot without subscribing.
                this.p_MIDIThru = value;
                if (this.p_MIDIThru != null)
                {
                    this.p_MIDIThru.RecordStateChanged += new EventHandler(this.MIDIThru_RecordStateChanged);
                }
            }
        }

        public event EventHandler RecordStateChanged
        {
            add
            {
                this.RecordStateChangedEvent = (EventHandler) Delegate.Combine(this.RecordStateChangedEvent, value);
            }
            remove
            {
                this.RecordStateChangedEvent = (EventHandler) Delegate.Remove(this.RecordStateChangedEvent, value);
            }
        }

        /// <summary>
        /// The sender is this wrapper; nothing happens when there are no handlers.
        /// </summary>
        protected void OnRecordStateChanged()
        {
            if (this.RecordStateChangedEvent != null)
            {
                this.RecordStateChangedEvent(this, new EventArgs());
            }
        }

        private void MIDIThru_RecordStateChanged(object sender, EventArgs e)
        {
            this.OnRecordStateChanged();
        }

        public void StartRecord()
        {
            if (this.p_MIDIThru != null)
            {
                this.p_MIDIThru.StartRecord();
            }
        }

        /// <summary>
        /// Does nothing while no MIDIThru is set.
        /// </summary>
        public void StopRecord()
        {
            if (this.p_MIDIThru != null)
            {
                this.p_MIDIThru.StopRecord();
            }
        }

        public bool Recording
        {
            get
            {
                if (this.p_MIDIThru == null)
                {
                    return false;
                }
                return this.p_MIDIThru.Recording;
            }
        }
    }
}
