/*
 * A growable list of Regex objects looked up by pattern text. Search returns the first entry whose
 * ToString, the pattern it was built from, equals the key, or null when there is none.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace NextMIDI110 {
	public class RegexList {
		private Regex[] p_Regex;
		/// <summary>
		/// 正規表現リストに新しい要素を追加します。
		/// </summary>
		/// <param name="regex">追加する正規表現オブジェクト。</param>
		public void Add(Regex regex) {
			if(this.p_Regex == null) {
				p_Regex = new Regex[] { regex };
				return;
			}
			Regex[] Regexs2 = this.p_Regex;
			// Each Add copies all existing entries into an array one longer, and duplicates are
			// kept, so Search finds the earliest one.
			this.p_Regex = new Regex[Regexs2.Length + 1];
			for(int i = 0; i < Regexs2.Length; i++) {
				p_Regex[i] = Regexs2[i];
			}
			p_Regex[Regexs2.Length] = regex;
		}

		/// <summary>
		/// キーから正規表現オブジェクトを探し、返す。
		/// </summary>
		/// <param name="Key">正規表現判定キー</param>
		/// <returns>指定したキーに関連づけられたリファレンス値。</returns>
		public Regex Search(string Key) {
			if(this.p_Regex == null) {
				return null;
			}
			for(int i = 0; i < p_Regex.Length; i++) {
				if(p_Regex[i].ToString() == Key) {
					return p_Regex[i];
				}
			}
			return null;
		}

		public Regex[] List {
			// Returns the internal array itself, which is null before the first Add.
			get { return p_Regex; }
		}
	}
}
