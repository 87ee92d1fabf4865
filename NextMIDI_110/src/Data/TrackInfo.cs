/*
 * Holds a copy of one track's settings, taken from a MIDITrack when the object is built, and
 * exposes them as properties. ID and TickLength can only be read after construction. The other
 * settings (title, instrument, send bus and channel, drum flag, receive bus and the two receive
 * flags) each have a setter that stores the new value and then raises that setting's change event.
 * Listeners subscribe to the events they need. Nothing in this class writes a change back to the
 * source track.
 */
using System;
using System.Runtime.CompilerServices;

namespace NextMIDI_110.Data {
    /// <summary>
    /// NextMIDI TrackData Information.
    /// </summary>
	public class TrackInfo {
        /// <summary>
        /// Set only by the constructor; there is no setter, so the ID stays fixed for the object's
        /// lifetime.
        /// </summary>
        private int p_ID = 0;
        
        private string p_Title = "";
        ///<summary>If title changed, raise event.</summary>
        public event EventHandler TitleChanged;

        ///<summary>raise event.</summary>
        protected void OnTitleChanged() {
            // Checked first because invoking an event with no subscribers throws a
            // NullReferenceException; every On...Changed method below uses the same guard.
            if (this.TitleChanged != null) {
                this.TitleChanged(this, new EventArgs());
            }
        }
    
        private string p_TrackInst = "";
        ///<summary>If trackinstrument changed, raise event.</summary>
        public event EventHandler TrackInstChanged;

        ///<summary>raise event.</summary>
        protected void OnTrackInstChanged() {
            if (this.TrackInstChanged != null) {
                this.TrackInstChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Read-only after construction. MIDIPlay passes it as the end tick when it collects a
        /// track's data for playback.
        /// </summary>
        private int p_TickLength = 0;
        
        private int p_SendBUSNum = 0;
        ///<summary>If SendBUS changed, raise event.</summary>
        public event EventHandler SendBUSNumChanged;

        ///<summary>raise event.</summary>
        protected void OnSendBUSNumChanged() {
            if (this.SendBUSNumChanged != null) {
                this.SendBUSNumChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// A byte, unlike the int bus numbers; MIDIPlay copies it straight into PlayTrack.SendCH.
        /// </summary>
        private byte p_SendCH = 0;
        ///<summary>If send channel changed, raise event.</summary>
        public event EventHandler SendCHChanged;

        ///<summary>raise event.</summary>
        protected void OnSendCHChanged() {
            if (this.SendCHChanged != null) {
                this.SendCHChanged(this, new EventArgs());
            }
        }

        private bool p_IsDrumTrack = false;
        ///<summary>If IsDrumTrack changed, raise event.</summary>
        public event EventHandler IsDrumTrackChanged;

        ///<summary>raise event.</summary>
        protected void OnIsDrumTrackChanged() {
            if (this.IsDrumTrackChanged != null) {
                this.IsDrumTrackChanged(this, new EventArgs());
            }
        }

        private int p_RecBUSNum = 0;
        ///<summary>If RecBUSNum changed, raise event.</summary>
        public event EventHandler RecBUSNumChanged;

        ///<summary>raise event.</summary>
        protected void OnRecBUSNumChanged() {
            if (this.RecBUSNumChanged != null) {
                this.RecBUSNumChanged(this, new EventArgs());
            }
        }

        private bool p_RecNormal = false;
        ///<summary>If "RecNormal" changed, raise event.</summary>
        public event EventHandler RecNormalChanged;

        ///<summary>raise event.</summary>
        protected void OnRecNormalChanged() {
            if (this.RecNormalChanged != null) {
                this.RecNormalChanged(this, new EventArgs());
            }
        }


        private bool p_RecExclusive = false;
        ///<summary>If "RecExclusive" changed, raise event.</summary>
        public event EventHandler RecExclusiveChanged;

        ///<summary>raise event.</summary>
        protected void OnRecExclusiveChanged() {
            if (this.RecExclusiveChanged != null) {
                this.RecExclusiveChanged(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="track">Track Data</param>
        public TrackInfo(NextMIDI110.Data.MIDITrack track) {
            // A null track leaves every field at its initial value: ID 0, TickLength 0, empty
            // title and instrument, buses 0, channel 0, all flags false.
            if (track != null) {
                this.p_ID = track.ID;
                this.p_TickLength = track.TickLength;
                this.p_Title = track.Title;
                this.p_TrackInst = track.TrackInst;
                this.p_SendBUSNum = track.SendBUSNum;
                this.p_SendCH = track.SendCH;
                this.p_IsDrumTrack = track.IsDrumTrack;
                this.p_RecBUSNum = track.RecBUSNum;
                this.p_RecNormal = track.RecNormal;
                this.p_RecExclusive = track.RecExclusive;
            }

        }
        ///<summary>ID.</summary>
        public int ID {
            get {
                return this.p_ID;
            }
        }

        ///<summary>Name.</summary>
        public string Title {
            get {
                return this.p_Title;
            }
            set {
                // The event fires on every assignment, even when the new value equals the old one.
                // The same holds for every setter in this class, so handlers must tolerate
                // repeated notifications.
                this.p_Title = value;
                this.OnTitleChanged();
            }
        }

        ///<summary>TrackInst.</summary>
        public string TrackInst {
            get {
                return this.p_TrackInst;
            }
            set {
                this.p_TrackInst = value;
                this.OnTrackInstChanged();
            }
        }

        ///<summary>Track tick length.</summary>
        public int TickLength {
            get {
                return this.p_TickLength;
            }
        }

        ///<summary>SendCH.</summary>
        public byte SendCH {
            get {
                return this.p_SendCH;
            }
            set {
                this.p_SendCH = value;
                this.OnSendCHChanged();
            }
        }

        ///<summary>SendBUS.</summary>
        public int SendBUSNum {
            get {
                return this.p_SendBUSNum;
            }
            set {
                this.p_SendBUSNum = value;
                this.OnSendBUSNumChanged();
            }
        }

        ///<summary>IsDrumTrack flag.</summary>
        public bool IsDrumTrack {
            get {
                return this.p_IsDrumTrack;
            }
            set {
                this.p_IsDrumTrack = value;
                this.OnIsDrumTrackChanged();
            }
        }
        
        ///<summary>Receive BUS Num.</summary>
        public int RecBUSNum {
            get {
                return this.p_RecBUSNum;
            }
            set {
                this.p_RecBUSNum = value;
                this.OnRecBUSNumChanged();
            }
        }
        
        ///<summary>Receive normal flag.</summary>
        public bool RecNormal {
            get {
                return this.p_RecNormal;
            }
            set {
                this.p_RecNormal = value;
                this.OnRecNormalChanged();
            }
        }
        
        ///<summary>Receive exclusive flag.</summary>
        public bool RecExclusive {
            get {
                return this.p_RecExclusive;
            }
            set {
                this.p_RecExclusive = value;
                this.OnRecExclusiveChanged();
            }

        }

        ///<summary>Overrided method.</summary>
        public override string ToString() {
            // Returns the title as is, so a track with no title shows as an empty string wherever
            // the object is displayed through ToString.
            return this.Title;
        }

    }
}
