/*
 * A raw note-on message of three bytes: status 0x9n with the channel in the low nibble, then note
 * number and velocity. Its setters clamp values but raise no change notifications.
 */
using System;

namespace NextMIDI110.DataElement
{
	/// <summary>
	/// NoteOn
	/// </summary>
	public class MIDINoteOn : NextMIDIData
	{
        private byte p_NoteOnVel = 96;
        private byte p_NoteHeight = 60;

		#region Properties
        public override int DType {
            get {
                return DataType.MIDINoteOn;
            }
        }
        public override bool RequireMIDISend {
            get {
                return true;
            }
        }
        #endregion	
	
        #region Method
        public override bool BuildFromMIDI(byte[] data) {
            if (data == null) {
                return false;
            }
            // Only exactly three bytes with a 9x status are accepted. For example, 93 3C 40 gives
            // channel 3, note 60 and velocity 64.
            if (data.Length != 3) {
                return false;
            }
            if ((data[0] & 0xF0) != 0x90) {
                return false;
            }
			this.CH = (byte)(data[0] & 0x0F);
			this.NoteHeight = data[1];
			this.NoteOnVel = data[2];
			return false;
		}
		public override byte[] ToMIDIData() {
			return new byte[] {Convert.ToByte(0x90 + this.CH),
								 this.NoteHeight,
								 this.NoteOnVel};
        }
        #endregion

        #region Property
        public byte NoteHeight {
            get {
                return this.p_NoteHeight;
            }
            set {
                if (value < 128) {
                    this.p_NoteHeight = value;
                } else {
                    this.p_NoteHeight = 127;
                }
            }
        }
        public byte NoteOnVel {
            get {
                return this.p_NoteOnVel;
            }
            set {
                // Velocity 0 is raised to 1, because MIDI treats a note-on with velocity 0 as a
                // note-off. Values of 128 and above are clamped to 127.
                if (value == 0) {
                    this.p_NoteOnVel = 1;
                } else if (value >= 128) {
                    this.p_NoteOnVel = 127;
                } else {
                    this.p_NoteOnVel = value;
                }
            }
        }
        #endregion
    }
}
