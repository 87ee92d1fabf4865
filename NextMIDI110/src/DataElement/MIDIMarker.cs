/*
 * A marker meta event that keeps its text as a string and converts to and from the bytes FF 06, a
 * length byte, then the Shift_JIS bytes of the text. Setting Text raises Changing and Changed, so
 * an owning track can log the edit.
 */
using System.Text;

namespace NextMIDI110.DataElement
{
	/// <summary>
	/// マーカー
	/// </summary>
	public class MIDIMarker : CHIgnoreData
	{
		private string p_Text = "";

		#region Properties
		public override int DType
		{
			get
			{
				return DataType.MIDIMarker;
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
		#endregion	
	
		#region Method
		public override bool BuildFromMIDI(byte[] data)
		{
			if (data == null) {
				return false;//Error:データが存在しない
			}
			if (data.Length < 4) {
				return false;//Error:データ不足
			}
			// The length byte must match the remaining bytes exactly. A five-byte text arrives as
			// 8 bytes with data[2] equal to 5.
			if (data.Length != (data[2] + 3)) {
				return false;//Error:データ不足
			}
			byte[] ReadedDataList = new byte[data.Length - 3];
			for (int i = 0; i < ReadedDataList.Length; i++) {
				ReadedDataList[i] = data[i + 3];
			}
			this.Text = System.Text.Encoding.GetEncoding("shift_jis").GetString(ReadedDataList);
			return false;
		}
		public override byte[] ToMIDIData()
		{
			if (this.Text == null) {
				return new byte[]{0xFF, 0x06, 1, 0};
			}
			byte[] ConvertText
				= System.Text.Encoding.GetEncoding("shift_jis").GetBytes(p_Text);

			if (ConvertText == null) {
				return new byte[]{0xFF, 0x06, 1, 0};
			}
			if (ConvertText.Length == 0) {
				return new byte[]{0xFF, 0x06, 1, 0};
			}
			// One length byte cannot express 256 or more. Null, empty or oversized text is written
			// as a marker with length 1 and a single 0 byte.
			if (ConvertText.Length >= 256) {
				return new byte[]{0xFF, 0x06, 1, 0};
			}
			byte[] Result = new byte[ConvertText.Length + 3];
			Result[0] = 0xFF;
			Result[1] = 0x06;
			Result[2] = (byte)ConvertText.Length;
			for (int i = 0; i < ConvertText.Length; i++) {
				Result[i + 3] = ConvertText[i];
			}
			return Result;
		}
		public override string ReadFormat
		{
			get
			{
				// Hex pattern: FF06 followed by at least one pair of hex digits.
				return @"FF06([0-9A-F][0-9A-F])+";
			}
		}
		#endregion

		public override string ToString()
		{
			return this.Text;
		}

		#region Property

		public override bool SingleField_Editable {
			get {
				return true;
			}
		}
		public override bool SingleInput {
			get {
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
				OnChanging();
				this.p_Text = value;
				OnChanged();
			}
		}
		#endregion
	}
}
