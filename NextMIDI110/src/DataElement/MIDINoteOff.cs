/*
 * Represents a MIDI note-off event. BuildFromMIDI takes a three-byte message with status 8n and
 * splits it into channel, note and release velocity, and ToMIDIData writes the same three bytes
 * back in that order. Both data bytes go through setters that keep them within 0 to 127, and the
 * setters raise no change notifications.
 */
using System;

namespace NextMIDI110.DataElement
{
    /// <summary>
    /// NoteOffを扱うデータです。
    /// </summary>
    public class MIDINoteOff : NextMIDIData
    {
        public MIDINoteOff()
        {
        }

        public override Int32 DType
        {
            get
            {
                return (Int32)DataType.MIDINoteOff;
            }
        }

        public override Boolean RequireMIDISend
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only exactly three bytes with a status nibble of 8 are accepted; 0x85 0x3C 0x40 gives
        /// channel 5, note 60 and velocity 64.
        /// </summary>
        public override Boolean BuildFromMIDI(Byte[] data)
        {
            if (data == null)
            {
                return false;
            }
            if (data.Length != 3)
            {
                return false;
            }
            if ((data[0] & 0xF0) != 0x80)
            {
                return false;
            }

            CH = (Byte)(data[0] & 0x0F);
            // The data bytes go through the property setters, so a velocity of 0 read here becomes
            // 1 and bytes above 127 become 127.
            NoteHeight = data[1];
            NoteOffVel = data[2];

            // Returns false even on success, the same as on failure.
            return false;
        }

        public override Byte[] ToMIDIData()
        {
            // Convert.ToByte throws if CH pushes the status past 255.
            return new Byte[] { Convert.ToByte(0x80 + CH), NoteHeight, NoteOffVel };
        }

        public Byte NoteHeight
        {
            get
            {
                return p_NoteHeight;
            }
            set
            {
                // Notes of 128 and above are stored as 127, not rejected.
                if (value < 0x80)
                {
                    p_NoteHeight = value;
                }
                else
                {
                    p_NoteHeight = (Byte)0x7F;
                }
            }
        }

        public Byte NoteOffVel
        {
            get
            {
                return p_NoteOffVel;
            }
            set
            {
                // A release velocity of 0 is stored as 1, and values of 128 and above are clamped
                // to 127.
                if (value == 0x00)
                {
                    p_NoteOffVel = (Byte)0x01;
                }
                else if (value >= 0x80)
                {
                    p_NoteOffVel = (Byte)0x7F;
                }
                else
                {
                    p_NoteOffVel = value;
                }
            }
        }

        /// <summary>
        /// By default, release velocity is 64 and note 60.
        /// </summary>
        private Byte p_NoteOffVel = 64;
        private Byte p_NoteHeight = 60;
    }
}
