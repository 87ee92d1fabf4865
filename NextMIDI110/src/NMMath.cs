/*
 * Static helpers for arrays and hex text. They clone flat and jagged arrays element by element,
 * append to an array by copying it, and convert bytes to uppercase hexadecimal strings.
 */
using System;

namespace NextMIDI110 {
	public class NMMath {

		public static T[] CloneArray<T>(T[] obj) where T:ICloneable {
			if(obj == null) { return null; }
			T[] ret = new T[obj.Length];
			for(int i = 0; i < ret.Length; i++) {
				if(obj[i] != null) {
					// Each non-null element is cloned through ICloneable, and null elements stay
					// at the array default.
					ret[i] = (T)obj[i].Clone();
				}
			}
			return ret;
		}

		public static T[][] CloneArray<T>(T[][] obj) where T : ICloneable {
			if(obj == null) { return null; }
			T[][] ret = new T[obj.Length][];
			for(int i = 0; i < ret.Length; i++) {
				if(obj[i] != null) {
					// Each inner array is cloned element by element, and null rows stay null.
					ret[i] = NMMath.CloneArray<T>(obj[i]);
				}
			}
			return ret;
		}

		/// <summary>
		/// 配列の末尾に新しい要素を追加した新しい配列を返す
		/// </summary>
		/// <param name="element">追加する要素</param>
		/// <returns>追加する要素を含む新しい配列</returns>
		public static T[] AddToArray<T>(T[] obj,T element) {
			// A null element leaves the array unchanged and returns the same reference; otherwise
			// the result is always a new array one longer.
			if(element == null) {
				return obj;
			}
			if(obj == null) {
				return new T[] { element };
			}
			T[] obj2 = new T[obj.Length + 1];
			for(int i = 0; i < obj.Length; i++) {
				obj2[i] = obj[i];
			}
			obj2[obj.Length] = element;
			return obj2;
		}

		/// <summary>
		/// バイト列を16進数を表す文字列に変換して返す
		/// </summary>
		/// <param name="data">変換するバイト列</param>
		/// <returns>変換した文字列</returns>
		public static string BytesToHexStr(byte[] data) {
			if(data == null) {
				return "";
			}
			string ret = "";
			for(int i = 0; i < data.Length; i++) {
				// Each byte gives two digits, so {0xFF, 0x02} becomes "FF02", the uppercase form
				// in which the ReadFormat patterns are written.
				ret += ByteToHexStr(data[i], false);
			}
			return ret;
		}

		/// <summary>
		/// 指定したバイトを16進数として解釈し、その文字列を返す
		/// </summary>
		/// <param name="data">変換するバイト</param>
		/// <param name="SingleChar">上位桁の値が0だった場合、1ケタで表すかどうか</param>
		public static string ByteToHexStr(byte data, bool SingleChar) {
			int[] divdata = new int[2];
			string[] Strs = new string[2];
			divdata[0] = data / 16;
			divdata[1] = data % 16;
			for(int i = 0; i < 2; i++) {
				if(divdata[i] < 10) {
					Strs[i] = divdata[i].ToString();
				}
				else {
					switch(divdata[i]) {
						case 10: Strs[i] = "A"; break;
						case 11: Strs[i] = "B"; break;
						case 12: Strs[i] = "C"; break;
						case 13: Strs[i] = "D"; break;
						case 14: Strs[i] = "E"; break;
						case 15: Strs[i] = "F"; break;
					}
				}
			}
			// SingleChar drops only a leading zero digit: 0x0A gives "A" instead of "0A", and 0
			// gives "0".
			if(divdata[0]==0){
				if(SingleChar){
					return Strs[1];
				}
			}
			return Strs[0] + Strs[1];
		}

	}
}
