/*
 * Declares the sequence data model. Tracks are addressed by ID, and data is read back by track and
 * tick range. GetData filters by element Type, by a predicate or by a generic type, for one track
 * or an array of tracks. GetAllData takes no filter. Adding, deleting and sorting tracks work on
 * IDs, and each track setting has its own IDEventArgs change event.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110.Data
{
	/// <summary>
	/// しくみでーに必要な機能をまとめたもの
	/// </summary>
	public interface IMIDIData {
		/// <summary>
		/// Takes a track number, while the other track members here take track IDs; AllTrackID
		/// lists those IDs.
		/// </summary>
		Int32 GetTrackID(Int32 GetTrackNum);
		ITrackInfo GetTrackInfo(Int32 TrackID);
		String Title { get; }
		Int32 AnPerQN { get; }
		Int32 TrackCount { get; }
		Int32 TickLength { get; }
		void Insert(NextMIDIData InsertData);
		NextMIDIData[] GetData(Int32 TrackID, Type GetDataType, Int32 TickStart, Int32 TickEnd);
		NextMIDIData[] GetData(Int32[] TrackID, Type GetDataType, Int32 TickStart, Int32 TickEnd);

		NextMIDIData[] GetData(Int32 TrackID, Predicate<NextMIDIData> predicate, Int32 TickStart, Int32 TickEnd);
		NextMIDIData[] GetData(Int32[] TrackID, Predicate<NextMIDIData> predicate, Int32 TickStart, Int32 TickEnd);

		T[] GetData<T>(Int32[] TrackID);
		T[] GetData<T>(Int32[] TrackID, Int32 TickStart, Int32 TickEnd);

		NextMIDIData[] GetAllData(Int32[] TrackID, Int32 TickStart, Int32 TickEnd);
		NextMIDIData[] GetAllData(Int32 TrackID, Int32 TickStart, Int32 TickEnd);
		Int32[] AllTrackID { get; }
		Int32 AddTrack();
		void DeleteTrack(Int32 TrackID);
		void SortTrack(Int32[] TrackID);
		event EventHandler<IDEventArgs> TrackInfoChanged;
		event EventHandler<IDEventArgs> TrackTitleChanged;
		event EventHandler<IDEventArgs> TrackInstChanged;
		event EventHandler<IDEventArgs> IsDrumTrackChanged;
		event EventHandler<IDEventArgs> SendBUSNumChanged;
		event EventHandler<IDEventArgs> SendCHChanged;
		event EventHandler<IDEventArgs> RecBUSNumChanged;
		event EventHandler<IDEventArgs> RecCHChanged;
		event EventHandler<IDEventArgs> RecNormalChanged;
		event EventHandler<IDEventArgs> RecExclusiveChanged;
	}
}
