namespace NextMIDI110
{
	/// <summary>
	/// IDを配布するクラス
	/// </summary>
	public class IDKey
	{
		private int p_ID ;

		public IDKey()
		{
		}

		/// <summary>
		/// 新規のIDから開始する
		/// </summary>
		/// <param name="ID">新規のID</param>
		public void SetID(int ID)
		{
			lock(this) {
				// Stored one below, so the next GetID returns ID itself.
				this.p_ID = ID - 1;
			}
		}

		/// <summary>
		/// 次のIDを返す
		/// </summary>
		/// <returns>ID</returns>
		public int GetID()
		{
			int NextID;
			lock(this) {
				// The increment happens under the lock, so concurrent callers each get a distinct
				// value.
				NextID = this.p_ID = this.p_ID + 1;
			}
			return NextID;
		}
	}
}
