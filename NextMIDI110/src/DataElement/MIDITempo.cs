/*
 * Represents a tempo meta event FF 51 03 with a three-byte microseconds-per-quarter value. The
 * tempo is kept internally as a whole number of quarter notes per minute, clamped to 10..600 with
 * a default of 120. MicroSecond converts between the two forms, and ToMIDIData and BuildFromMIDI
 * both go through it. ControlValue exposes the tempo scaled down by a divisor that every instance
 * shares.
 */
using System;

namespace NextMIDI110.DataElement {
	public class MIDITempo : CHIgnoreData ,IControllable {

		private int p_Value = 120;

		public override int DType {
			get {
				return DataType.MIDITempo;
			}
		}
		public override string Field1 {
			get {
				return "Tempo";
			}
		}
		
		public override string Field3 {
			get {
				return this.Value.ToString();
			}
			set{
				try{
					// The text is parsed as a double and rounded to an int, so "120.6" becomes
					// 121; text that cannot be parsed is ignored and the tempo stays unchanged.
					this.Value = Convert.ToInt32(Convert.ToDouble(value));
				}catch{}
			}
		}
		public override bool Field3_Editable {
			get {
				return true;
			}
		}
		public override bool Field3_NeedCalc {
			get {
				return true;
			}
		}

		public override string ReadFormat {
			get {
				return @"FF5103([0-9A-F]{2}){3}";
			}
		}

		public override bool BuildFromMIDI(byte[] data) {
			if(data==null){
				return false;
			}
			if(data.Length!=6){
				return false;
			}
			// Reassembles the big-endian 24-bit value, so 07 A1 20 gives 500000, which the
			// MicroSecond setter turns into a tempo of 120.
			this.MicroSecond = (data[3] << 16) + (data[4] << 8) + data[5];
			return false;
		}
		public override byte[] ToMIDIData() {
			byte data0 = (byte)(this.MicroSecond >> 16);
			byte data1 = (byte)((this.MicroSecond >> 8)-(data0<<8));
			// Splits MicroSecond into big-endian bytes by subtracting the higher parts; 500000
			// gives 0x07, 0xA1 and 0x20.
			byte data2 = (byte)(this.MicroSecond - (data0 << 16)-(data1<<8));
			byte[] ret = new byte[]{
				0xFF,0x51,0x03,0,0,0
			};
			ret[3] = data0;
			ret[4] = data1;
			ret[5] = data2;
			return ret;
		}

		#region IControllable メンバ

		public byte ControlValue {
			get {
				// With the default ControlLevel of 2, a tempo of 120 maps to 60, and setting 60
				// gives 120 again.
				return (byte)(this.Value / p_ControlLevel);
			}
			set {
				this.Value = value * p_ControlLevel;
			}
		}
		
		#endregion

		public int Value{
			get{
				if(p_Value<10){
					p_Value=10;
				}else if(p_Value>600){
					p_Value=600;
				}
				return p_Value;
			}
			set{
				this.OnChanging();
				if(value<10){
					p_Value=10;
				}else if(value>600){
					p_Value=600;
				}else{
					p_Value=value;
				}
				this.OnChanged();
			}
		}
		public int MicroSecond {
			get {
				if(p_Value < 10) {
					p_Value = 10;
				}
				else if(p_Value > 600) {
					p_Value = 600;
				}
				// Integer division truncates before the value is scaled, so 120 gives 500000, but
				// 70 gives 857000 instead of about 857143.
				return (60000 / p_Value) * 1000;
			}
			set {
				// Values outside 100000..6000000 are pinned to the tempo limits; otherwise
				// 60000000/value, truncated, is passed to Value, which clamps it again.
				if(value < 100000) {
					this.Value = 600;
				}
				else if(value > 6000000) {
					this.Value = 10;
				}
				else {
					this.Value = 60000000 / value;
				}
			}
		}

		/// <summary>
		/// This is static, so changing ControlLevel affects ControlValue on every tempo object.
		/// </summary>
		private static int p_ControlLevel = 2;
		public static int ControlLevel {
			get { return p_ControlLevel; }
			set { p_ControlLevel = value; }
		}

	}
}
