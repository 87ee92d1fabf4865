/*
 * Models a MIDI channel pressure message, which is a D0 status plus channel followed by one
 * pressure byte. It converts between that two-byte form and the CH and Value properties, and
 * exposes Value as the editable third field. Value's setter keeps it within 0 to 127.
 */
using System;

namespace NextMIDI110.DataElement
{
    /// <summary>
    /// チャンネルプレッシャーを扱うデータです。
    /// </summary>
    public class MIDICHPress : NextMIDIData
    {
        public MIDICHPress()
        {
            // New instances start at the middle of the 0–127 range.
            p_Value = 64;

        }

        public override Int32 DType
        {
            get
            {
                return (Int32)DataType.MIDICHPress;
            }
        }

        public override Boolean BuildFromMIDI(Byte[] data)
        {
            if (data == null)
            {
                return false;
            }
            if (data.Length != 2)
            {
                return false;
            }
            // Only a status with D in the high nibble is accepted; the low nibble becomes the
            // channel.
            if ((data[0] & 0xF0) != 0xD0)
            {
                return false;
            }

            CH = (Byte)(data[0] & 0x0F);
            Value = data[1];

            return false;
        }

        public override Byte[] ToMIDIData()
        {
            // The channel is added to the D0 status, so CH 2 gives status D2.
            return new Byte[] { (Byte)(0xD0 + CH), Value };
        }

        public override String ReadFormat
        {
            get
            {
                // Matched against the message written as a hex string: D, a channel digit, and
                // then a data byte from 00 to 7F.
                return "D[0-9A-F][0-7][0-9A-F]";
            }
        }

        public override Boolean RequireMIDISend
        {
            get
            {
                return true;
            }
        }

        public override String Field1
        {
            get
            {
                return "CHPress";
            }
            set
            {
            }
        }

        public override Boolean Field3_Editable
        {
            get { return true; }
        }

        public override Boolean Field3_NeedCalc
        {
            get { return true; }
        }

        public override String Field3
        {
            get
            {
                return Value.ToString();
            }
            set
            {
                try
                {
                    // Text is parsed as a number and truncated, so "64.9" sets 64. Text that
                    // cannot be parsed, or that falls outside 0 to 255, is ignored, and Value
                    // keeps its old value.
                    this.Value = Convert.ToByte((int)Convert.ToDouble(value));
                }
                catch
                {
                }
            }
        }


        public Byte Value
        {
            get
            {
                return p_Value;
            }

            set
            {
                // OnChanging runs before the assignment and OnChanged after it, even when the
                // value is clamped.
                this.OnChanging();

                // Values above 127 are clamped to 127, so 200 stores 127.
                if (value < 0x80)
                {
                    p_Value = value;
                }
                else
                {
                    p_Value = 0x7F;
                }

                this.OnChanged();
            }
        }
        private Byte p_Value;
    }
}
