/*
 * Holds a text meta event of type FF 02 and converts it to and from raw bytes. The text lives in
 * Text, is encoded as Shift_JIS behind a one-byte length, and each change raises OnChanging and
 * OnChanged around the update. The event is edited as a single field mapped to Text.
 */
using System.Text;

namespace NextMIDI110.DataElement {
	public class MIDIRight:CHIgnoreData{

		public override int DType {
			get {
				return DataType.MIDIRight;
			}
		}

		private string p_Text;

		public override string ReadFormat {
			get {
				return @"FF02([0-9A-F]){2,}";
			}
		}

		/// <summary>
		/// Text that is null, encodes to nothing, or needs 256 or more bytes yields the fixed event
		/// FF 02 01 00, because the length must fit in one byte; "AB" gives FF 02 02 41 42.
		/// </summary>
		public override byte[] ToMIDIData() {
			if(Text==null){
				return new byte[]{0xff,2,1,0};
			}
			byte[] data = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(p_Text);
			if(data == null) {
				return new byte[]{0xff,2,1,0};
			}
			if(data.Length == 0) {
				return new byte[]{0xff,2,1,0};
			}
			if(data.Length >= 256) {
				return new byte[]{0xff,2,1,0};
			}
			byte[] ret = new byte[data.Length + 3];
			ret[0] = 0xff;
			ret[1] = 2;
			ret[2] = (byte)data.Length;
			for(int i = 0; i < data.Length; i++) {
				ret[i + 3] = data[i];
			}
			return ret;
		}

		public override bool BuildFromMIDI(byte[] data) {
			if(data==null){
				return false;
			}
			if(data.Length<4){
				return false;
			}
			// The length byte must cover every byte after the three-byte header, so a 5-byte array
			// needs data[2] == 2; the header bytes themselves are not checked.
			if(data.Length!=data[2]+3){
				return false;
			}
			byte[] data2 = new byte[data.Length - 3];
			for(int i = 0; i < data2.Length; i++){
				data2[i] = data[i + 3];
			}
			this.Text=System.Text.Encoding.GetEncoding("shift_jis").GetString(data2);
			return false;
		}

		public override bool SingleInput {
			get {
				return true;
			}
		}
		public string Text {
			get {
				return p_Text;
			}
			set {
				this.OnChanging();
				p_Text = value;
				this.OnChanged();
			}
		}
		public override string SingleField {
			get {
				return Text;
			}
			set {
				this.Text=value;
			}
		}
		public override bool SingleField_Editable {
			get {
				return true;
			}
		}
	}
}
