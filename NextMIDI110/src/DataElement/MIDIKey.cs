/*
 * Converts a key-signature meta event between its two data bytes and a sharp/flat count with a
 * major/minor flag, and supplies the editor's one-line display text. BuildFromMIDI decodes through
 * the SharpCount and IsMajor setters, so loaded values are clamped and raise the same change
 * notifications as edits. ToMIDIData encodes them back, and reading SingleField turns the pair
 * into a name through KeyName.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
namespace NextMIDI110.DataElement
{
	/// <summary>
	/// Key signature meta event. SharpCount runs from -7 (seven flats) to 7 (seven sharps); the
	/// mode byte is 0 for major and 1 for minor.
	/// </summary>
	public class MIDIKey : CHIgnoreData
	{
		/// <summary>
		/// With IsMajor defaulting to true, a new instance reads as C Major and is written as FF 59
		/// 02 00 00.
		/// </summary>
		private int p_SharpCount;

		private bool p_IsMajor = true;

		public override int DType
		{
			get
			{
				return DataType.MIDIKey;
			}
		}

		public override bool SingleInput
		{
			get
			{
				return true;
			}
		}

		public override string SingleField
		{
			get
			{
				return MIDIKey.KeyName(this.SharpCount, this.IsMajor);
			}
			set
			{
				// The name text is not parsed back into SharpCount or IsMajor here; the value goes
				// only to the base implementation.
				base.SingleField = value;
			}
		}

		public override bool SingleField_Editable
		{
			get
			{
				return true;
			}
		}

		public override string ReadFormat
		{
			get
			{
				// Matches the hex text of FF 59 02 followed by exactly two more bytes, eight hex
				// digits in all.
				return "FF5902([0-9A-F]){4}";
			}
		}

		/// <summary>
		/// Expects FF 59 02 sf mi. The sf byte is read as signed, so 0xF9 (249) becomes -7. Always
		/// returns false, meaning no combine step is needed.
		/// </summary>
		public override bool BuildFromMIDI(byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			if (data.Length != 5)
			{
				return false;
			}
			// A byte of exactly 128 is not above 128, so it is kept as +128 and the setter then
			// clamps it to 7; 129 becomes -127 and is clamped to -7.
			if (data[3] > 128)
			{
				this.SharpCount = data[3] - 256;
			}
			else
			{
				this.SharpCount = data[3];
			}
			// Any non-zero mode byte, not only 1, is treated as minor.
			if (data[4] == 0)
			{
				this.IsMajor = true;
			}
			else
			{
				this.IsMajor = false;
			}
			return false;
		}

		/// <summary>
		/// Negative counts are written in two's complement: -3 becomes 253.
		/// </summary>
		public override byte[] ToMIDIData()
		{
			byte b = 0;
			byte b2 = 0;
			// Because the setter keeps the count within -7..7, this yields 0..7 for sharps and
			// 249..255 for flats.
			if (this.SharpCount >= 0)
			{
				b = (byte)this.SharpCount;
			}
			else
			{
				b = (byte)(this.SharpCount + 256);
			}
			if (this.IsMajor)
			{
				b2 = 0;
			}
			else
			{
				b2 = 1;
			}
			return new byte[]
			{
				255,
				89,
				2,
				b,
				b2
			};
		}

		public int SharpCount
		{
			get
			{
				return this.p_SharpCount;
			}
			// Out-of-range values are clamped to ±7 instead of rejected.
			set
			{
				// OnChanging and OnChanged run even when the value is clamped or unchanged.
				this.OnChanging();
				if (value < -7)
				{
					this.p_SharpCount = -7;
				}
				else if (value > 7)
				{
					this.p_SharpCount = 7;
				}
				else
				{
					this.p_SharpCount = value;
				}
				this.OnChanged();
			}
		}

		public bool IsMajor
		{
			get
			{
				return this.p_IsMajor;
			}
			set
			{
				// Like SharpCount, this notifies on every assignment, including one that sets the
				// same value again.
				this.OnChanging();
				this.p_IsMajor = value;
				this.OnChanged();
			}
		}

		/// <summary>
		/// Any count outside -7..7 falls through both switches and yields the invalid-key text.
		/// </summary>
		public static string KeyName(int SharpCount, bool IsMajor)
		{
			string result;
			// The same count names the relative major or minor: -3 gives Eb Major or C minor, and
			// 0 gives C Major or A minor.
			if (IsMajor)
			{
				int num = SharpCount;
				switch (num)
				{
					case -7:
						result = "Cb Major";
						return result;
					case -6:
						result = "Gb Major";
						return result;
					case -5:
						result = "Db Major";
						return result;
					case -4:
						result = "Ab Major";
						return result;
					case -3:
						result = "Eb Major";
						return result;
					case -2:
						result = "Bb Major";
						return result;
					case -1:
						result = "F Major";
						return result;
					case 0:
						result = "C Major";
						return result;
					case 1:
						result = "G Major";
						return result;
					case 2:
						result = "D Major";
						return result;
					case 3:
						result = "A Major";
						return result;
					case 4:
						result = "E Major";
						return result;
					case 5:
						result = "B Major";
						return result;
					case 6:
						result = "F# Major";
						return result;
					case 7:
						result = "C# Major";
						return result;
				}
			}
			else
			{
				int num = SharpCount;
				switch (num)
				{
					case -7:
						result = "Ab minor";
						return result;
					case -6:
						result = "Eb minor";
						return result;
					case -5:
						result = "Bb minor";
						return result;
					case -4:
						result = "F minor";
						return result;
					case -3:
						result = "C minor";
						return result;
					case -2:
						result = "G minor";
						return result;
					case -1:
						result = "D minor";
						return result;
					case 0:
						result = "A minor";
						return result;
					case 1:
						result = "E minor";
						return result;
					case 2:
						result = "B minor";
						return result;
					case 3:
						result = "F# minor";
						return result;
					case 4:
						result = "C# minor";
						return result;
					case 5:
						result = "G# minor";
						return result;
					case 6:
						result = "D# minor";
						return result;
					case 7:
						result = "A# minor";
						return result;
				}
			}
			result = "Invalid Key Property";
			return result;
		}
	}
}
