/*
 * Exposes a MIDIPlay through IMIDIPlay. Play, Stop and PlayTick pass to the object set in
 * MIDIPlaySlot; while none is set they do nothing, and the getters report not playing, tempo 120
 * and tick 0. Setting MIDIPlaySlot subscribes to the player's Start, Finished and Interrupted
 * events. Each of these is raised again from this wrapper with a new EventArgs, on the same thread
 * and within the same call as the inner event.
 */
namespace NextMIDI_110.Wrapper
{
    using NextMIDI110;
    using System;

    public class MIDIPlayWrapper : IMIDIPlay
    {
        /// <summary>
        /// Handler lists behind the three events. Removing the last handler leaves the field null,
        /// so each raiser checks before invoking.
        /// </summary>
        private EventHandler StartEvent;
        private EventHandler FinishedEvent;
        private EventHandler InterruptedEvent;
        private MIDIPlay p_MIDIPlay;

        public event EventHandler Start
        {
            add
            {
                this.StartEvent = (EventHandler) Delegate.Combine(this.StartEvent, value);
            }
            remove
            {
                this.StartEvent = (EventHandler) Delegate.Remove(this.StartEvent, value);
            }
        }

        public event EventHandler Finished
        {
            add
            {
                this.FinishedEvent = (EventHandler) Delegate.Combine(this.FinishedEvent, value);
            }
            remove
            {
                this.FinishedEvent = (EventHandler) Delegate.Remove(this.FinishedEvent, value);
            }
        }

        public event EventHandler Interrupted
        {
            add
            {
                this.InterruptedEvent = (EventHandler) Delegate.Combine(this.InterruptedEvent, value);
            }
            remove
            {
                this.InterruptedEvent = (EventHandler) Delegate.Remove(this.InterruptedEvent, value);
            }
        }

        /// <summary>
        /// The sender is this wrapper, not the inner MIDIPlay, so handlers compare against the
        /// wrapper.
        /// </summary>
        protected void OnStart()
        {
            if (this.StartEvent != null)
            {
                this.StartEvent(this, new EventArgs());
            }
        }

        protected void OnFinished()
        {
            if (this.FinishedEvent != null)
            {
                this.FinishedEvent(this, new EventArgs());
            }
        }

        protected void OnInterrupted()
        {
            if (this.InterruptedEvent != null)
            {
                this.InterruptedEvent(this, new EventArgs());
            }
        }

        public void Play()
        {
            if (this.p_MIDIPlay != null)
            {
                this.p_MIDIPlay.Play();
            }
        }

        public void Stop()
        {
            if (this.p_MIDIPlay != null)
            {
                this.p_MIDIPlay.Stop();
            }
        }

        public bool Playing
        {
            get
            {
                if (this.p_MIDIPlay == null)
                {
                    // Reports not playing when no MIDIPlay is set.
                    return false;
                }
                return this.p_MIDIPlay.Playing;
            }
        }

        public int PlayTempo
        {
            get
            {
                if (this.p_MIDIPlay == null)
                {
                    // Returns 120 when no MIDIPlay is set.
                    return 120;
                }
                return this.p_MIDIPlay.PlayTempo;
            }
        }

        public int PlayTick
        {
            get
            {
                if (this.p_MIDIPlay == null)
                {
                    return 0;
                }
                return this.p_MIDIPlay.PlayTick;
            }
            set
            {
                // Ignored while no MIDIPlay is set.
                if (this.p_MIDIPlay != null)
                {
                    this.p_MIDIPlay.PlayTick = value;
                }
            }
        }

        /// <summary>
        /// Forwarder attached in MIDIPlaySlot; Finished and Interrupted follow the same pattern.
        /// </summary>
        private void MIDIPlay_Start(object sender, EventArgs e)
        {
            this.OnStart();
        }

        private void MIDIPlay_Finished(object sender, EventArgs e)
        {
            this.OnFinished();
        }

        private void MIDIPlay_Interrupted(object sender, EventArgs e)
        {
            this.OnInterrupted();
        }

        public MIDIPlay MIDIPlaySlot
        {
            set
            {
                // A null value clears the slot and subscribes to nothing.
                this.p_MIDIPlay = value;
                if (this.p_MIDIPlay != null)
                {
                    this.p_MIDIPlay.Start += new EventHandler(this.MIDIPlay_Start);
                    this.p_MIDIPlay.Finished += new EventHandler(this.MIDIPlay_Finished);
                    this.p_MIDIPlay.Interrupted += new EventHandler(this.MIDIPlay_Interrupted);
                }
            }
        }
    }
}
