/*
 * Converts between MIDI tick positions and elapsed milliseconds, and looks up the tempo at a tick,
 * using the tempo events gathered from all tracks of the attached MIDIData. Update reloads that
 * tempo list, and it runs when the MIDIData reports a changed track list or when the UndoManager
 * goes back, goes forward or creates a state. Assigning either slot only subscribes to those
 * events, so until the first Update every conversion assumes 120 BPM. The resolution per quarter
 * note comes from the MIDIData, or is 240 when none is attached. Tempo values are used as beats
 * per minute, and the loops rely on the list being in ascending Tick order.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI_110.Data
    {
    public class TempoMap
        {
        private MIDIData p_MIDIData;
        private UndoManager p_UndoManager;

        /// <summary>
        /// Tempo events of all tracks, as returned by GetData in Update; null until Update has run
        /// with a MIDIData attached.
        /// </summary>
        private MIDITempo[] p_TempoMapData;

        /// <summary>
        /// Walks the tempo list, adding up each segment's duration until the running total reaches
        /// MilliSecond, then converts the remainder with that segment's tempo. Time before the
        /// first event, or with no tempo data, runs at 120 BPM. Example with AnPerQN 240 and events
        /// at tick 0 (120) and tick 480 (60): the first segment lasts 1000 ms, so 1500 ms gives 480
        /// + 500 × 60 / 60000 × 240 = 600 ticks. Each segment duration is truncated to whole
        /// milliseconds before it is added, so rounding builds up over many tempo changes.
        /// </summary>
        public int GetTick(int MilliSecond)
            {
            int AnPerQN = 240; //四分音符の解像度
            if (p_MIDIData != null) AnPerQN = p_MIDIData.AnPerQN;

            if (p_TempoMapData == null)
                {
                // At 120 BPM one millisecond is 120 × AnPerQN / 60000 ticks, so 1000 ms at 240
                // gives 480 ticks.
                return (int)(MilliSecond * 120 * (AnPerQN / 60000.0f));
                }
            if (p_TempoMapData.Length == 0)
                {
                return (int)(MilliSecond * 120 * (AnPerQN / 60000.0f));
                }
            // The time at which the first tempo event falls, measured at the default 120 BPM.
            int oldMilliSec = (int)(60000 * (p_TempoMapData[0].Tick / 120.0f / AnPerQN));
            if (oldMilliSec >= MilliSecond)
                {
                return (int)(((MilliSecond * 120.0f) / 60000.0f) * AnPerQN);
                }

            int MilliSec = oldMilliSec;
            for (int i = 0; i < p_TempoMapData.Length - 1; i++)
                {
                MilliSec += (int)(
                    60000.0f * ((float)(p_TempoMapData[i + 1].Tick - p_TempoMapData[i].Tick)
                        / (float)p_TempoMapData[i].Value / AnPerQN));
                // The target lies inside segment i, so its offset from that segment's start time
                // is converted with tempo i.
                if (MilliSec >= MilliSecond)
                    {
                    return p_TempoMapData[i].Tick + (int)(
                        (float)(MilliSecond - oldMilliSec)
                        * (float)p_TempoMapData[i].Value
                        / 60000.0f * AnPerQN);
                    }
                oldMilliSec = MilliSec;
                }

            // Past the last tempo event, the last tempo holds indefinitely.
            return p_TempoMapData[p_TempoMapData.Length - 1].Tick + (int)(
                (float)(MilliSecond - oldMilliSec)
                * (float)p_TempoMapData[p_TempoMapData.Length - 1].Value
                / 60000.0f * AnPerQN);
            }

        /// <summary>
        /// Turns a duration that starts at StartTick into a tick length, so tempo changes after
        /// StartTick are taken into account. With the map above, StartTick 480 lies at 1000 ms, and
        /// 1000 + 500 ms maps to tick 600, which gives 120.
        /// </summary>
        public int GetTick(int MilliSecond, int StartTick)
            {
            return GetTick(MilliSecond + GetMilliSec(StartTick)) - StartTick;
            }

        /// <summary>
        /// Inverse of GetTick: adds up the full segments before Tick, then the partial segment at
        /// that segment's tempo. Before the first event, or with no data, 120 BPM applies, which is
        /// 500 ms per quarter note. With the map above, tick 600 gives 1000 + 120 × 60000 / 60 /
        /// 240 = 1500 ms.
        /// </summary>
        public int GetMilliSec(int Tick)
            {
            int AnPerQN = 240; //四分音符の解像度
            if (p_MIDIData != null) AnPerQN = p_MIDIData.AnPerQN;

            if (p_TempoMapData == null)
                {
                return Tick * 500 / AnPerQN;
                }
            if (p_TempoMapData.Length == 0)
                {
                return Tick * 500 / AnPerQN;
                }
            if (Tick < p_TempoMapData[0].Tick)
                {
                return Tick * 500 / AnPerQN;
                }
            int oldMilliSec = p_TempoMapData[0].Tick * 500 / AnPerQN;
            for (int i = 0; i < p_TempoMapData.Length - 1; i++)
                {
                // A tick exactly on the next event is converted with the earlier tempo, which
                // reaches the same time because it covers that segment's full length.
                if (Tick <= p_TempoMapData[i + 1].Tick)
                    {
                    return oldMilliSec + (int)((Tick - p_TempoMapData[i].Tick) *
                        60000.0f / p_TempoMapData[i].Value / AnPerQN);
                    }
                oldMilliSec += (int)(
                    (p_TempoMapData[i + 1].Tick - p_TempoMapData[i].Tick) *
                60000.0f / p_TempoMapData[i].Value / AnPerQN);
                }
            return oldMilliSec + (int)(
                (Tick - p_TempoMapData[p_TempoMapData.Length - 1].Tick) *
            60000.0f / p_TempoMapData[p_TempoMapData.Length - 1].Value / AnPerQN);
            }

        /// <summary>
        /// Returns the Value of the last tempo event whose Tick is at or below GetTick, or 120
        /// before the first event or with no data. The scan stops at the first event that lies
        /// after GetTick.
        /// </summary>
        public int GetTempo(int GetTick)
            {
            if (p_TempoMapData == null)
                {
                return 120;
                }
            if (p_TempoMapData.Length == 0)
                {
                return 120;
                }
            for (int i = 0; i < p_TempoMapData.Length; i++)
                {
                if (GetTick < p_TempoMapData[i].Tick)
                    {
                    if (i >= 1)
                        {
                        return p_TempoMapData[i - 1].Value;
                        }
                    else
                        {
                        return 120;
                        }
                    }
                }
            return p_TempoMapData[p_TempoMapData.Length - 1].Value;
            }

        /// <summary>
        /// Without a MIDIData this returns at once and leaves any previously loaded list in place.
        /// </summary>
        public void Update()
            {
            if (p_MIDIData == null) return;
            p_TempoMapData = p_MIDIData.GetData<MIDITempo>(p_MIDIData.AllTrackID);
            }


        /// <summary>
        /// Track changes can add or remove tempo events, so the list is reloaded.
        /// </summary>
        private void MIDIData_TrackListChanged(object sender, EventArgs e)
            {
            Update();
            }


        #region Undo関連
        /// <summary>
        /// Undo and redo can change tempo events, so each state change reloads the list.
        /// </summary>
        private void UndoManager_StateBack(object sender, EventArgs e)
            {
            Update();
            }

        private void UndoManager_StateCreated(object sender, EventArgs e)
            {
            Update();
            }

        private void UndoManager_StateForward(object sender, EventArgs e)
            {
            Update();
            }
        #endregion

        #region プロパティ
        public MIDIData MIDIDataSlot
            {
            get
                {
                return p_MIDIData;
                }
            set
                {
                // Setting the slot subscribes to TrackListChanged but loads no tempo data; Update
                // has to run before conversions use the new data.
                p_MIDIData = value;

                if (p_MIDIData != null)
                    {
                    p_MIDIData.TrackListChanged += new EventHandler(this.MIDIData_TrackListChanged);
                    }
                }
            }


        public UndoManager UndoManagerSlot
            {
            get
                {
                return p_UndoManager;
                }
            set
                {
                p_UndoManager = value;

                if (p_UndoManager != null)
                    {
                    p_UndoManager.StateBack += new EventHandler(this.UndoManager_StateBack);
                    p_UndoManager.StateCreated += new EventHandler(this.UndoManager_StateCreated);
                    p_UndoManager.StateForward += new EventHandler(this.UndoManager_StateForward);
                    }
                }
            }
        #endregion
        }
    }
