/*
 * Forwards incoming MIDI to the output ports per track and, while recording during playback,
 * captures it into the song. Data from the MIDI input is matched to a track by its BaseTrackID and
 * sent unchanged on that track's bus. Keyboard data goes to the track viewed in the active
 * selection and is sent on that track's bus and channel. StartRecord creates one recorder per
 * track, indexed like the track info array, and each forwarded event is also timed into the
 * matching recorder while playback runs. StopRecord moves the recorders' data into the MIDIData
 * and raises DataChanged and RecordStateChanged.
 */
using System;
using NextMIDI110;
using NextMIDI110.MIDIInPort;
using NextMIDI_110.MIDIInPort;
using NextMIDI_110.Data;
using NextMIDI_110.MIDIOutPort;
using NextMIDI110.DataElement;
using NextMIDI110.MIDIOutPort;

namespace NextMIDI_110
    {
    public class MIDIThru
        {
        private MIDIIn p_MIDIIn;
        private MIDIData p_MIDIData;
        private IMIDIDataManager p_MIDIDataManager;
        private MIDIPlay p_MIDIPlay;
        private MIDIOut p_MIDIOut;
        private MasterTime p_MasterTime;

        public event EventHandler DataChanged;

        protected void OnDataChanged()
            {
            if (DataChanged != null)
                {
                DataChanged(this, new EventArgs());
                }
            }

        private DataSelect p_DataSelect;
        /// <summary>
        /// One recorder per track position while recording, null after StopRecord; index i pairs
        /// with info[i].
        /// </summary>
        private MIDIRecorder[] recorder;
        /// <summary>
        /// Track info in track order, rebuilt by UpdateTrackInfo; the input handlers find a track
        /// by scanning this array for its ID.
        /// </summary>
        private TrackInfo[] info;

        /// <summary>
        /// Every entry whose ID equals the data's BaseTrackID receives the data, so data for a
        /// track that is not in info is dropped.
        /// </summary>
        private void MIDIIn_MIDIReceived(object sender, MIDIInEventArgs e)
            {
            if (p_MIDIOut == null) return;
            if (p_MIDIPlay == null) return;
            if (info == null) return;

            for (int i = 0; i < info.Length; i++)
                {
                if (info[i] != null && info[i].ID == e.ReceiveData.BaseTrackID)
                    {
                    SendThru(e.ReceiveData.BaseTrackID, info[i].SendBUSNum, e.ReceiveData);
                    // Recording needs both the flag and running playback. The bounds check covers
                    // tracks added after StartRecord, which have no recorder. The recorder gets
                    // its own clone, separate from the one sent.
                    if (p_Recording && p_MIDIPlay.Playing && recorder != null && i < recorder.Length && recorder[i] != null)
                        {
                        recorder[i].TimelyInsert((NextMIDIData)(e.ReceiveData.Clone()));
                        }
                    }
                }
            }

        /// <summary>
        /// Keyboard input carries no track of its own: it goes to the track viewed in the active
        /// sync group, and its channel is replaced with that track's SendCH before sending.
        /// </summary>
        private void MIDIIn_KeyboardDataReceived(object sender, MIDIInEventArgs e)
            {
            if (p_MIDIOut == null) return;
            if (p_DataSelect == null) return;
            if (info == null) return;

            int viewID = p_DataSelect.GetViewTrackID(p_DataSelect.ActiveSyncID);

            for (int i = 0; i < info.Length; i++)
                {
                if (info[i] != null && info[i].ID == viewID)
                    {
                    NextMIDIData sendData = (NextMIDIData)(e.ReceiveData.Clone());
                    sendData.CH = info[i].SendCH;
                    SendThru(viewID, info[i].SendBUSNum, sendData);
                    if (p_Recording && p_MIDIPlay.Playing && recorder != null && i < recorder.Length && recorder[i] != null)
                        {
                        // The recorder gets a clone of the received data rather than sendData, so
                        // the recorded item keeps its incoming channel.
                        recorder[i].TimelyInsert((NextMIDIData)(e.ReceiveData.Clone()));
                        }
                    }
                }
            }

        private void MIDIData_TrackInfoChanged(object sender, IDEventArgs e)
            {
            UpdateTrackInfo();
            }

        private void MIDIData_Replaced(object sender, EventArgs e)
            {
            UpdateTrackInfo();
            }

        /// <summary>
        /// Rebuilds info under a lock on this object by asking the MIDIData for each track's ID and
        /// info in index order.
        /// </summary>
        private void UpdateTrackInfo()
            {
            lock (this)
                {
                if (p_MIDIData == null) return;
                info = new TrackInfo[p_MIDIData.TrackCount];
                for (int i = 0; i < info.Length; i++)
                    {
                    info[i] = p_MIDIData.GetTrackInfo(p_MIDIData.GetTrackID(i));
                    }
                }
            }

        /// <summary>
        /// Sends as playback does: a combined item, such as a program change with its bank, goes
        /// out as those of its elements that require sending.
        /// </summary>
        private void SendThru(int TrackID, int BUSNum, NextMIDIData data)
            {
            // Plain data is sent as a clone with delta time 0, while elements of combined data are
            // sent as ToElement returns them, without cloning.
            if (!(data is ICombineData))
                {
                p_MIDIOut.SendData(TrackID, BUSNum, (NextMIDIData)(data.Clone()), 0);
                return;
                }
            NextMIDIData[] elements = ((ICombineData)data).ToElement();
            if (elements == null) return;
            for (int k = 0; k < elements.Length; k++)
                {
                // Elements that are null or have RequireMIDISend false are skipped.
                if (elements[k] != null && elements[k].RequireMIDISend)
                    {
                    p_MIDIOut.SendData(TrackID, BUSNum, elements[k], 0);
                    }
                }
            }

        private bool p_Recording;

        /// <summary>
        /// Does nothing without a MIDIData. The array is sized to the track count at this moment,
        /// and every recorder shares the same master time, playback and data manager.
        /// </summary>
        public void StartRecord()
            {
            if (p_MIDIData == null) return;

            p_Recording = true;

            recorder = new MIDIRecorder[p_MIDIData.TrackCount];
            for (int i = 0; i < recorder.Length; i++)
                {
                recorder[i] = new MIDIRecorder();
                recorder[i].MasterTimeSlot = p_MasterTime;
                recorder[i].MIDIPlaySlot = p_MIDIPlay;
                recorder[i].MIDIDataManagerSlot = p_MIDIDataManager;
                }

            OnRecordStateChanged();
            }

        /// <summary>
        /// Clears the flag first so no further input is recorded. Then, for each recorder whose
        /// track position still has info, it combines the recorder's data, takes everything from
        /// tick 0 to its length and inserts it into the MIDIData.
        /// </summary>
        public void StopRecord()
            {
            p_Recording = false;

            if (recorder == null) return;
            if (p_MIDIData == null) return;
            if (info == null) return;

            for (int i = 0; i < recorder.Length; i++)
                {
                if (recorder[i] != null && info.Length > i && info[i] != null)
                    {
                    recorder[i].CombineData();
                    NextMIDIData[] data = recorder[i].GetAllData(0, recorder[i].TickLength);
                    if (data != null)
                        {
                        for (int j = 0; j < data.Length; j++)
                            {
                            if (data[j] != null)
                                {
                                // Recorded items get the ID that info holds now for the position
                                // they were recorded at.
                                data[j].BaseTrackID = info[i].ID;
                                p_MIDIData.Insert(data[j]);
                                }
                            }
                        }
                    }
                }

            // With the recorders dropped, a later StopRecord without a StartRecord returns before
            // raising any event.
            recorder = null;

            OnDataChanged();
            OnRecordStateChanged();
            }

        public MasterTime MasterTimeSlot
            {
            get
                {
                return p_MasterTime;
                }
            set
                {
                p_MasterTime = value;
                }
            }

        public MIDIIn MIDIInSlot
            {
            get
                {
                return p_MIDIIn;
                }
            set
                {
                p_MIDIIn = value;

                if (p_MIDIIn != null)
                    {
                    p_MIDIIn.MIDIReceived +=
                        new EventHandler<MIDIInEventArgs>(MIDIIn_MIDIReceived);
                    p_MIDIIn.KeyboardDataReceived +=
                        new EventHandler<MIDIInEventArgs>(MIDIIn_KeyboardDataReceived);
                    }
                }
            }
        public MIDIPlay MIDIPlaySlot
            {
            get
                {
                return p_MIDIPlay;
                }
            set
                {
                p_MIDIPlay = value;
                }
            }

        public MIDIData MIDIDataSlot
            {
            get
                {
                return p_MIDIData;
                }
            set
                {
                p_MIDIData = value;

                if (p_MIDIData != null)
                    {
                    p_MIDIData.TrackInfoChanged +=
                        new EventHandler<IDEventArgs>(MIDIData_TrackInfoChanged);
                    p_MIDIData.Replaced +=
                        new EventHandler(MIDIData_Replaced);
                    }
                // Track info is read at once, so routing works before any change event arrives.
                UpdateTrackInfo();
                }
            }


        public IMIDIDataManager MIDIDataManageSlot
            {
            get
                {
                return p_MIDIDataManager;
                }
            set
                {
                p_MIDIDataManager = value;
                }
            }

        public MIDIOut MIDIOutSlot
            {
            get
                {
                return p_MIDIOut;
                }
            set
                {
                p_MIDIOut = value;
                }
            }

        public DataSelect DataSelectSlot
            {
            get
                {
                return p_DataSelect;
                }
            set
                {
                p_DataSelect = value;
                }
            }

        /// <summary>
        /// True from StartRecord until StopRecord; input is only captured while playback also runs.
        /// </summary>
        public bool Recording
            {
            get
                {
                return p_Recording;
                }
            }

        public event EventHandler RecordStateChanged;

        protected void OnRecordStateChanged()
            {
            if (RecordStateChanged != null)
                {
                RecordStateChanged(this, new EventArgs());
                }
            }
        }
    }
