using System;

namespace NextMIDI110
{
	/// <summary>
	/// バッファ情報
	/// </summary>
	public class UndoBuffer : ICloneable
	{
		#region プロパティ
		/// <summary>
		/// バッファID
		/// </summary>
		private int p_ID;
		///<summary>
		///バッファID
		///</summary>
		public int ID
		{
			get
			{
				return this.p_ID;
			}
			set
			{
				this.p_ID = value;
			}
		}
		#endregion

		/// <summary>
		/// Shallow copy; in ManageBuffer the Title reference is shared.
		/// </summary>
		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}
	}

	/// <summary>
	/// 管理バッファ情報
	/// </summary>
	public class ManageBuffer : UndoBuffer
	{
		#region プロパティ
		///<summary>
		///バッファのタイトル
		///</summary>
		private string p_Title;
		///<summary>
		///バッファのタイトル
		///</summary>
		public string Title
		{
			get
			{
				return this.p_Title;
			}
			set
			{
				this.p_Title = value;
			}
		}
		#endregion
	}
}
