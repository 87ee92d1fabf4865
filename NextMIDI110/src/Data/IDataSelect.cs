/*
 * Declares the view state shared between views. It holds an active sync ID and an active track ID,
 * plus a view track and a cursor tick kept per sync ID. It also holds a selection of NextMIDIData
 * for the cut, copy and delete calls. Paste instead takes the sync ID to paste into.
 */
using System;

namespace NextMIDI110.Data
{
	/// <summary>
	/// 選択状態などビューの状態を記録する機能
	/// </summary>
	public interface IDataSelect {
		event EventHandler ActiveSyncIDChanged;
		event EventHandler<IDEventArgs> ViewTrackIDChanged;
		Int32 GetViewTrackID(Int32 GetSyncID);
		void SetViewTrackID(Int32 SetSyncID,Int32 NewTrackID);
		DataElement.NextMIDIData[] GetSelectedData();
		void SetSelectedData(DataElement.NextMIDIData[] SetData);
		Int32 GetSelectedDataCount();
		void SelCut();
		void SelCopy();
		/// <summary>
		/// Unlike the other edit calls, paste takes a sync ID from the caller instead of a data
		/// array.
		/// </summary>
		void DataPaste(Int32 PasteSyncID);
		void SelDelete();
		Int32 GetCursorTick(Int32 GetSyncID);
		void SetCursorTick(Int32 SetSyncID,Int32 SetTick);

		Int32 ActiveSyncID { get; set; }
		Int32 ActiveTrackID { get; set; }
	}
}
