/*
 * Represents a pitch-bend channel message as a signed value from -8192 to 8191, centred on 0.
 * Values are converted to and from the 14-bit wire form, and to a 0–127 controller value through
 * ControlValue.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace NextMIDI110.DataElement
{
	public class MIDIPitch : NextMIDIData, IControllable
	{
		private int p_Pitch;

		public override int DType
		{
			get
			{
				return DataType.MIDIPitch;
			}
		}

		public override bool BuildFromMIDI(byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			if (data.Length != 3)
			{
				return false;
			}
			if ((data[0] & 240) != 224)
			{
				return false;
			}
			base.CH = (byte)(data[0] & 15);
			// The 14 bits are split into an LSB in data[1] and an MSB in data[2]. For example, 00
			// 40 gives (64 << 7) + 0 - 8192 = 0.
			this.Pitch = checked((int)data[2] << 7) + (int)data[1] - 8192;
			return false;
		}

		public override string ReadFormat
		{
			get
			{
				return "E[0-9A-F]([0-7][0-9A-F]){2}";
			}
		}

		public override string Field1
		{
			get
			{
				return "Pitch";
			}
			set
			{
			}
		}

		public override string Field3
		{
			get
			{
				return this.Pitch.ToString();
			}
			set
			{
				try
				{
					this.Pitch = Convert.ToInt32(Convert.ToDouble(value));
				}
				catch
				{
				}
			}
		}

		public override bool Field3_Editable
		{
			get
			{
				return true;
			}
		}

		public override bool Field3_NeedCalc
		{
			get
			{
				return true;
			}
		}

		public override byte[] ToMIDIData()
		{
			byte[] result;
			try
			{
				// Shifts back to 0..16383 and splits: Pitch 100 gives 8292, which is MSB 64 and
				// LSB 100.
				int num = checked(this.Pitch + 8192);
				byte b = Convert.ToByte(num / 128);
				byte b2 = Convert.ToByte(num - (int)b * 128);
				byte[] message = new byte[3];
				message[0] = Convert.ToByte((int)(224 + base.CH));
				message[1] = b2;
				message[2] = b;
				result = message;
			}
			catch
			{
				// On any conversion error, a centred message is emitted (LSB 0, MSB 64).
				byte[] fallback = new byte[3];
				fallback[0] = (byte)(224 + base.CH);
				fallback[2] = 64;
				result = fallback;
			}
			return result;
		}

		public override bool RequireMIDISend
		{
			get
			{
				return true;
			}
		}

		public byte ControlValue
		{
			get
			{
				// Integer division truncates toward zero, so -8192 gives 0, 8191 gives 127 and
				// -100 gives 64.
				return Convert.ToByte(this.Pitch / 128 + 64);
			}
			set
			{
				// 127 gives 8064, and results above 8191 are clamped by Pitch.
				this.Pitch = (int)value * 128 - 8192;
			}
		}

		public int Pitch
		{
			get
			{
				return this.p_Pitch;
			}
			set
			{
				this.OnChanging();
				if (value < -8192)
				{
					this.p_Pitch = -8192;
				}
				else if (value > 8191)
				{
					this.p_Pitch = 8191;
				}
				else
				{
					this.p_Pitch = value;
				}
				this.OnChanged();
			}
		}
	}
}
