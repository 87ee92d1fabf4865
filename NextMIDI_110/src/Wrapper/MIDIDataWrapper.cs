/*
 * Exposes an internal MIDIData through IMIDIData, passing queries and edits straight to the object
 * set in MIDIDataSlot. While none is set, most members do nothing or return fixed fallbacks: -1
 * for IDs, null for arrays and track info, an empty title, 240 for AnPerQN, and 0 for lengths and
 * counts. Setting MIDIDataSlot also hooks the inner TrackInfoChanged event, which is raised again
 * from this wrapper with the same track ID. Single-track overloads wrap the ID in a one-element
 * array and call the array form.
 */
namespace NextMIDI_110.Wrapper
{
    using NextMIDI110.Data;
    using NextMIDI110;
    using NextMIDI110.DataElement;
    using System;

    public class MIDIDataWrapper : IMIDIData
    {
        /// <summary>
        /// Handler lists behind the ten events; each add or remove replaces the field with the new
        /// delegate that Delegate.Combine or Delegate.Remove returns.
        /// </summary>
        private EventHandler<IDEventArgs> TrackInfoChangedEvent;
        private EventHandler<IDEventArgs> TrackTitleChangedEvent;
        private EventHandler<IDEventArgs> TrackInstChangedEvent;
        private EventHandler<IDEventArgs> IsDrumTrackChangedEvent;
        private EventHandler<IDEventArgs> SendBUSNumChangedEvent;
        private EventHandler<IDEventArgs> SendCHChangedEvent;
        private EventHandler<IDEventArgs> RecBUSNumChangedEvent;
        private EventHandler<IDEventArgs> RecCHChangedEvent;
        private EventHandler<IDEventArgs> RecNormalChangedEvent;
        private EventHandler<IDEventArgs> RecExclusiveChangedEvent;
        private NextMIDI_110.Data.MIDIData p_MIDIData;

        /// <summary>
        /// Delegate.Remove drops the last matching handler, and removing the only handler sets the
        /// field to null, which is why the raiser checks for null.
        /// </summary>
        public event EventHandler<IDEventArgs> TrackInfoChanged
        {
            add
            {
                this.TrackInfoChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.TrackInfoChangedEvent, value);
            }
            remove
            {
                this.TrackInfoChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.TrackInfoChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> TrackTitleChanged
        {
            add
            {
                this.TrackTitleChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.TrackTitleChangedEvent, value);
            }
            remove
            {
                this.TrackTitleChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.TrackTitleChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> TrackInstChanged
        {
            add
            {
                this.TrackInstChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.TrackInstChangedEvent, value);
            }
            remove
            {
                this.TrackInstChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.TrackInstChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> IsDrumTrackChanged
        {
            add
            {
                this.IsDrumTrackChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.IsDrumTrackChangedEvent, value);
            }
            remove
            {
                this.IsDrumTrackChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.IsDrumTrackChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> SendBUSNumChanged
        {
            add
            {
                this.SendBUSNumChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.SendBUSNumChangedEvent, value);
            }
            remove
            {
                this.SendBUSNumChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.SendBUSNumChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> SendCHChanged
        {
            add
            {
                this.SendCHChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.SendCHChangedEvent, value);
            }
            remove
            {
                this.SendCHChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.SendCHChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> RecBUSNumChanged
        {
            add
            {
                this.RecBUSNumChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.RecBUSNumChangedEvent, value);
            }
            remove
            {
                this.RecBUSNumChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.RecBUSNumChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> RecCHChanged
        {
            add
            {
                this.RecCHChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.RecCHChangedEvent, value);
            }
            remove
            {
                this.RecCHChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.RecCHChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> RecNormalChanged
        {
            add
            {
                this.RecNormalChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.RecNormalChangedEvent, value);
            }
            remove
            {
                this.RecNormalChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.RecNormalChangedEvent, value);
            }
        }

        public event EventHandler<IDEventArgs> RecExclusiveChanged
        {
            add
            {
                this.RecExclusiveChangedEvent = (EventHandler<IDEventArgs>) Delegate.Combine(this.RecExclusiveChangedEvent, value);
            }
            remove
            {
                this.RecExclusiveChangedEvent = (EventHandler<IDEventArgs>) Delegate.Remove(this.RecExclusiveChangedEvent, value);
            }
        }

        /// <summary>
        /// Raises TrackInfoChanged with this wrapper as the sender; does nothing when there are no
        /// handlers.
        /// </summary>
        protected void OnTrackInfoChanged(int TrackID)
        {
            if (this.TrackInfoChangedEvent != null)
            {
                this.TrackInfoChangedEvent(this, new IDEventArgs(TrackID));
            }
        }

        /// <summary>
        /// Returns -1 when no MIDIData is set; otherwise returns the inner object's result.
        /// </summary>
        public int AddTrack()
        {
            if (this.p_MIDIData == null)
            {
                return -1;
            }
            return this.p_MIDIData.AddTrack();
        }

        public void DeleteTrack(int TrackID)
        {
            if (this.p_MIDIData != null)
            {
                this.p_MIDIData.DeleteTrack(TrackID);
            }
        }

        /// <summary>
        /// The ID array is passed on unchanged.
        /// </summary>
        public void SortTrack(int[] TrackID)
        {
            if (this.p_MIDIData != null)
            {
                this.p_MIDIData.SortTrack(TrackID);
            }
        }

        public int[] AllTrackID
        {
            get
            {
                if (this.p_MIDIData == null)
                {
                    return null;
                }
                return this.p_MIDIData.AllTrackID;
            }
        }

        /// <summary>
        /// Turns a track number into a track ID; returns -1 when no MIDIData is set.
        /// </summary>
        public int GetTrackID(int GetTrackNum)
        {
            if (this.p_MIDIData == null)
            {
                return -1;
            }
            return this.p_MIDIData.GetTrackID(GetTrackNum);
        }

        /// <summary>
        /// Each call makes a new TrackInfoWrapper, so two calls for the same track give different
        /// objects over one TrackInfo. A null from the inner lookup stays null.
        /// </summary>
        public ITrackInfo GetTrackInfo(int TrackID)
        {
            if (this.p_MIDIData == null)
            {
                return null;
            }
            NextMIDI_110.Data.TrackInfo trackInfo = this.p_MIDIData.GetTrackInfo(TrackID);
            if (trackInfo == null)
            {
                return null;
            }
            return new TrackInfoWrapper { TrackInfoSlot = trackInfo };
        }

        public void Insert(NextMIDIData InsertData)
        {
            if (this.p_MIDIData != null)
            {
                this.p_MIDIData.Insert(InsertData);
            }
        }

        /// <summary>
        /// TickStart and TickEnd are passed through unchanged.
        /// </summary>
        public NextMIDIData[] GetAllData(int[] TrackID, int TickStart, int TickEnd)
        {
            if (this.p_MIDIData == null)
            {
                return null;
            }
            return this.p_MIDIData.GetAllData(TrackID, TickStart, TickEnd);
        }

        public NextMIDIData[] GetAllData(int TrackID, int TickStart, int TickEnd)
        {
            return this.p_MIDIData.GetAllData(new int[] { TrackID }, TickStart, TickEnd);
        }

        /// <summary>
        /// Forwards the inner TrackInfoChanged, keeping the track ID from its arguments.
        /// </summary>
        private void MIDIData_TrackInfoChanged(object sender, IDEventArgs e)
        {
            this.OnTrackInfoChanged(e.ID);
        }

        /// <summary>
        /// Goes through the array overload, which does the null check.
        /// </summary>
        public NextMIDIData[] GetData(int TrackID, Type GetDataType, int TickStart, int TickEnd)
        {
            return this.GetData(new int[] { TrackID }, GetDataType, TickStart, TickEnd);
        }

        /// <summary>
        /// Asks for a single data type by passing a one-element Type array.
        /// </summary>
        public NextMIDIData[] GetData(int[] TrackID, Type GetDataType, int TickStart, int TickEnd)
        {
            if (this.p_MIDIData == null)
            {
                return null;
            }
            return this.p_MIDIData.GetData(TrackID, new Type[] { GetDataType }, TickStart, TickEnd);
        }

        public NextMIDIData[] GetData(int TrackID, Predicate<NextMIDIData> predicate, int TickStart, int TickEnd)
        {
            return this.GetData(new int[] { TrackID }, predicate, TickStart, TickEnd);
        }

        /// <summary>
        /// The predicate is passed on for the inner object to apply.
        /// </summary>
        public NextMIDIData[] GetData(int[] TrackID, Predicate<NextMIDIData> predicate, int TickStart, int TickEnd)
        {
            if (this.p_MIDIData == null)
            {
                return null;
            }
            return this.p_MIDIData.GetData(TrackID, predicate, TickStart, TickEnd);
        }

        /// <summary>
        /// The result array is typed by TNextMIDIData; the overload below takes only track IDs and
        /// passes no tick range.
        /// </summary>
        public TNextMIDIData[] GetData<TNextMIDIData>(int[] TrackID, int TickStart, int TickEnd)
        {
            if (this.p_MIDIData == null)
            {
                return null;
            }
            return this.p_MIDIData.GetData<TNextMIDIData>(TrackID, TickStart, TickEnd);
        }

        public TNextMIDIData[] GetData<TNextMIDIData>(int[] TrackID)
        {
            if (this.p_MIDIData == null)
            {
                return null;
            }
            return this.p_MIDIData.GetData<TNextMIDIData>(TrackID);
        }

        /// <summary>
        /// Returns an empty string when no MIDIData is set.
        /// </summary>
        public string Title
        {
            get
            {
                if (this.p_MIDIData == null)
                {
                    return "";
                }
                return this.p_MIDIData.Title;
            }
        }

        /// <summary>
        /// Falls back to 240 when no MIDIData is set.
        /// </summary>
        public int AnPerQN
        {
            get
            {
                if (this.p_MIDIData == null)
                {
                    return 240;
                }
                return this.p_MIDIData.AnPerQN;
            }
        }

        public int TickLength
        {
            get
            {
                if (this.p_MIDIData == null)
                {
                    return 0;
                }
                return this.p_MIDIData.TickLength;
            }
        }

        public int TrackCount
        {
            get
            {
                if (this.p_MIDIData == null)
                {
                    return 0;
                }
                return this.p_MIDIData.TrackCount;
            }
        }

        /// <summary>
        /// Write-only. It must be set before the wrapper returns real data, and setting it attaches
        /// MIDIData_TrackInfoChanged to the new object's TrackInfoChanged.
        /// </summary>
        public NextMIDI_110.Data.MIDIData MIDIDataSlot
        {
            set
            {
                this.p_MIDIData = value;
                this.p_MIDIData.TrackInfoChanged += new EventHandler<IDEventArgs>(this.MIDIData_TrackInfoChanged);
            }
        }
    }
}
