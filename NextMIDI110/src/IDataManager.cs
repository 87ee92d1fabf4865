using System;

namespace NextMIDI110
{
	/// <summary>
	/// DataElement の情報を集中管理するクラス
	/// </summary>
	public interface IDataManager {
		//クラスの追加
		void AddType(Type Data,String ViewName,Int32 TypeID,Boolean IsInternal);
		//クラスの情報
		Int32 GetFreeTypeID();
		/// <summary>
		/// Returns a new DataElement.NextMIDIData instance for a type ID registered through
		/// AddType.
		/// </summary>
		DataElement.NextMIDIData GetInstanceByTypeID(Int32 TypeID);
		//Elementの情報が記録されたツリーを取得
		Tree DataTree{get;}
	}
}
