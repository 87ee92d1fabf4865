/*
 * Represents a text meta event (FF 01). The text is held as a string and encoded as Shift_JIS
 * behind a single length byte.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;
namespace NextMIDI110.DataElement
{
	public class MIDIText : NextMIDIData
	{
		private string p_Text;

		public override int DType
		{
			get
			{
				return DataType.MIDIText;
			}
		}

		public override string ReadFormat
		{
			get
			{
				return "FF01([0-9A-F]){2,}";
			}
		}

		public override byte[] ToMIDIData()
		{
			// Null, empty, or 256-byte-or-longer text all produce the same placeholder event, FF
			// 01 01 00, because the length must fit in byte 2.
			if (this.Text == null)
			{
				return new byte[] { 255, 1, 1, 0 };
			}
			byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(this.p_Text);
			if (bytes == null)
			{
				return new byte[] { 255, 1, 1, 0 };
			}
			if (bytes.Length == 0)
			{
				return new byte[] { 255, 1, 1, 0 };
			}
			if (bytes.Length >= 256)
			{
				return new byte[] { 255, 1, 1, 0 };
			}
			byte[] array = new byte[checked(bytes.Length + 3)];
			array[0] = 255;
			array[1] = 1;
			array[2] = (byte)bytes.Length;
			for (int num = 0; num < bytes.Length; num++)
			{
				array[num + 3] = bytes[num];
			}
			return array;
		}

		public override bool BuildFromMIDI(byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			// At least one payload byte is required.
			if (data.Length < 4)
			{
				return false;
			}
			// The length byte must exactly match the payload, so only texts up to 255 bytes are
			// read; any other input leaves Text unchanged.
			if (data.Length != checked((int)(data[2] + 3)))
			{
				return false;
			}
			byte[] array = new byte[checked(data.Length - 3)];
			for (int num = 0; num < array.Length; num++)
			{
				array[num] = data[checked(num + 3)];
			}
			// Decoded with the same Shift_JIS encoding that ToMIDIData uses.
			this.Text = Encoding.GetEncoding("shift_jis").GetString(array);
			return false;
		}

		public override bool SingleInput
		{
			get
			{
				return true;
			}
		}

		public string Text
		{
			get
			{
				return this.p_Text;
			}
			set
			{
				this.OnChanging();
				this.p_Text = value;
				this.OnChanged();
			}
		}

		public override string SingleField
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		public override bool SingleField_Editable
		{
			get
			{
				return true;
			}
		}
	}
}
