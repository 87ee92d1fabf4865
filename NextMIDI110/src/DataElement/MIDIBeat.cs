/*
 * Represents a time-signature meta event (FF 58 04). The numerator is kept between 1 and 32, and
 * the denominator is a power of two from 1 to 64. BuildFromMIDI reads the stored exponent byte,
 * and ToMIDIData writes it back as log2 of the denominator. Field2 and Field3 expose both values
 * as editable text.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
namespace NextMIDI110.DataElement
{
	public class MIDIBeat : CHIgnoreData
	{
		private byte p_Numerator = 4;

		private byte p_Denominator = 4;

		public override int DType
		{
			get
			{
				return DataType.MIDIBeat;
			}
		}

		public override string ReadFormat
		{
			get
			{
				return "FF5804([0-9A-F]){8}";
			}
		}

		public override bool BuildFromMIDI(byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			// Only the full seven-byte form matching ReadFormat is accepted: FF 58 04 plus four
			// data bytes.
			if (data.Length != 7)
			{
				return false;
			}
			this.Numerator = data[3];
			// The file stores the denominator as an exponent, so 3 gives 2^3 = 8.
			this.Denominator = (byte)Math.Pow(2.0, (double)data[4]);
			return false;
		}

		public override byte[] ToMIDIData()
		{
			return new byte[]
			{
				255,
				88,
				4,
				this.Numerator,
				(byte)Math.Log((double)this.Denominator, 2.0),
				224,
				8
			};
		}

		public override string Field1
		{
			get
			{
				return "Beat";
			}
			set
			{
			}
		}

		public override string Field2
		{
			get
			{
				return this.Numerator.ToString();
			}
			set
			{
				try
				{
					// Text is parsed as a double, then rounded by Convert.ToByte. Non-numeric or
					// out-of-range input throws, the exception is swallowed, and the value stays
					// unchanged.
					this.Numerator = Convert.ToByte(Convert.ToDouble(value));
				}
				catch
				{
				}
			}
		}

		public override string Field3
		{
			get
			{
				return this.Denominator.ToString();
			}
			set
			{
				try
				{
					this.Denominator = Convert.ToByte(Convert.ToDouble(value));
				}
				catch
				{
				}
			}
		}

		public override bool Field2_Editable
		{
			get
			{
				return true;
			}
		}

		public override bool Field3_Editable
		{
			get
			{
				return true;
			}
		}

		public byte Numerator
		{
			get
			{
				return this.p_Numerator;
			}
			set
			{
				this.OnChanging();
				// 0 becomes 1, and anything above 32 becomes 32.
				if (value == 0)
				{
					this.p_Numerator = 1;
				}
				else if (value > 32)
				{
					this.p_Numerator = 32;
				}
				else
				{
					this.p_Numerator = value;
				}
				this.OnChanged();
			}
		}

		public byte Denominator
		{
			get
			{
				return this.p_Denominator;
			}
			set
			{
				this.OnChanging();
				if (value == 0)
				{
					this.p_Denominator = 1;
				}
				else if (value > 64)
				{
					this.p_Denominator = 64;
				}
				else
				{
					// Rounds down to a power of two: for 6, log2 6 ≈ 2.58 truncates to 2, giving
					// 4.
					this.p_Denominator = (byte)Math.Pow(2.0, (double)((int)Math.Log((double)value, 2.0)));
				}
				this.OnChanged();
			}
		}
	}
}
