/*
 * Plays the current MIDIData on a background thread. Play starts PlayI, which returns at once
 * unless all four slots are set and no playback is running. PlayI then builds one PlayTrack per
 * track from cloned events that need sending. Its loop polls MasterTime, converts the elapsed time
 * to ticks through TempoMap, and sends each track's events in the tick window to MIDIOut on the
 * track's send bus. Stop only sets flags that end the loop. After the loop, StopNote silences
 * every channel, and then Interrupted or Finished is raised.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using NextMIDI_110;
using NextMIDI_110.MIDIOutPort;
using NextMIDI_110.Data;
using NextMIDI110.DataElement;

namespace NextMIDI_110 {
    /// <summary>
    /// 再生.
    /// </summary>
    public class MIDIPlay {
        /// <summary>
        /// Starts at 120 and is refreshed from the tempo map on each loop pass and at a normal
        /// finish.
        /// </summary>
        private int p_PlayTempo = 120;
        private MIDIData p_MIDIData = null;
        private MIDIOut p_MIDIOut = null;
        private MasterTime p_MasterTime = null;
        private TempoMap p_TempoMap = null;
        /// <summary>
        /// The start position for the next Play. The play loop overwrites it directly, bypassing
        /// the property, so no PlayTickChanged event fires during playback.
        /// </summary>
        private int p_PlayTick = 0;
        
        /// <summary>
        /// Read and written by both the caller's thread and the play thread. Stop clears it to end
        /// the loop.
        /// </summary>
        private bool p_Playing = false;
        private bool p_IsInterrupted = false;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public MIDIPlay() {
        }

        ///<summary>再生がスタートしたときに発生.</summary>
        public event EventHandler Start;

        ///<summary>再生がスタートしたときに発生.</summary>
        protected void OnStart() {
            if (this.Start != null) {
                this.Start(this, new EventArgs());
            }
        }

        ///<summary>再生が終わったとき（中断した場合を除く）に発生.</summary>
        public event EventHandler Finished;

        ///<summary>再生が終わったとき（中断した場合を除く）に発生.</summary>
        protected void OnFinished() {
            if (this.Finished != null) {
                this.Finished(this, new EventArgs());
            }
        }

        ///<summary>割り込みが発生したときにイベント発生.</summary>
        public event EventHandler Interrupted;

        ///<summary>割り込みが発生したときにイベント発生.</summary>
        protected void OnInterrupted() {
            if (this.Interrupted != null) {
                this.Interrupted(this, new EventArgs());
            }
        }

        ///<summary>PlyTickが変わったときに発生.</summary>
        public event EventHandler PlayTickChanged;
        /// <summary>
        /// PlyTickが変わったときに発生.
        /// </summary>
        protected void OnPlayTickChanged() {
            // The event is raised only when not playing. After a normal finish, p_Playing is
            // already false, so the end-position assignment in PlayI does raise it.
            if (this.Playing == true) {
                return;
            }
            if (this.PlayTickChanged != null) {
                this.PlayTickChanged(this, new EventArgs());
            }
        }

        ///<summary>描画要求イベント.</summary>
        public event EventHandler RequireDraw;

        /// <summary>
        /// 現在のデータを再生する.
        /// </summary>
        public void Play() {
            // Each call creates a new thread. A second call while playing starts a thread that
            // exits at the p_Playing check in PlayI.
            Thread playthread;
            playthread = new Thread(PlayI);
            playthread.Priority = System.Threading.ThreadPriority.AboveNormal;
            playthread.Start();
        }


        private void PlayI() {
            // A missing slot ends the thread silently, without raising Start or any other event.
            if (this.p_MIDIData == null) {
                return;
            }
            if (this.p_TempoMap == null) {
                return;
            }
            if (this.p_MIDIOut == null) {
                return;
            }
            if (this.p_MasterTime == null) {
                return;
            }

            // The lock makes the test and set of p_Playing a single step, so overlapping Play
            // calls start only one play loop.
            lock (this) {
                if (p_Playing == true) {
                    return;
                }
                p_Playing = true;
            }

            this.p_IsInterrupted = false;

            // Index i holds the info for GetTrackID(i). A null entry makes the loops below skip
            // that track.
            TrackInfo[] trackAttributes = new TrackInfo[this.p_MIDIData.TrackCount];
            if (trackAttributes != null) {
                for (int i = 0; i < trackAttributes.Length; i++) {
                    trackAttributes[i] = this.p_MIDIData.GetTrackInfo(this.p_MIDIData.GetTrackID(i));
                }
            }

            int TCount = this.p_MIDIData.TrackCount;

            // A PlayTrack is created even for a track with null info, so index i stays aligned
            // with trackAttributes.
            PlayTrack[] playtrack = new PlayTrack[this.p_MIDIData.TrackCount];
            for (int i = 0; i < playtrack.Length; i++) {
                playtrack[i] = new PlayTrack();
                playtrack[i].CHAdjust = true;
                TrackInfo curTrackInfo = trackAttributes[i];
                if (curTrackInfo != null) {
                    playtrack[i].SendCH = curTrackInfo.SendCH;
                    playtrack[i].SendBUSNum = curTrackInfo.SendBUSNum;
                    // Collects the track's data from tick 0 up to the track's TickLength.
                    NextMIDIData[] buf = this.p_MIDIData.GetAllData(curTrackInfo.ID, 0, curTrackInfo.TickLength);
                    if (buf != null) {
                        for (int j = 0; j < buf.Length; j++) {
                            // Combined items are expanded into their elements. Only elements whose
                            // RequireMIDISend is true are cloned and inserted; the same rule
                            // applies to plain items in the else branch.
                            if (buf[j] is ICombineData) {
                                NextMIDIData[] curelems=((ICombineData)buf[j]).ToElement();
                                if(curelems!=null){
                                    for(int k=0;k<curelems.Length;k++){
                                        if(curelems[k]!=null&&curelems[k].RequireMIDISend==true){
                                        
                                            playtrack[i].Insert((NextMIDIData)curelems[k].Clone());
                                        }
                                    }
                                }
                            } else if( buf[j].RequireMIDISend == true) {
                                playtrack[i].Insert((NextMIDIData)buf[j].Clone());
                            }
                        }
                    }
                }

            }

            // The longest PlayTrack sets the end of playback. With no tracks it stays 0, so the
            // loop ends on its first pass if the current tick is above 0.
            int maxTickLength = 0;
            for (int i = 0; i < playtrack.Length; i++) {
                if (maxTickLength < playtrack[i].TickLength) {
                    maxTickLength = playtrack[i].TickLength;
                }
            }

            // BeforeTick holds the starting position and is not changed inside the loop. Each pass
            // asks for events from that position up to the current tick.
            int curTick = this.p_PlayTick;
            int BeforeTick = this.p_PlayTick;
            int curTime = 0;
            int startTim = this.p_MasterTime.GetTimeLE();

            this.OnStart();

            while (this.p_Playing) {//再生ループ
                curTime = this.p_MasterTime.GetTimeLE();
                // The tempo map converts the time elapsed since startTim into ticks counted from
                // BeforeTick. For example, with a start of 480 and an elapsed time that maps to 96
                // ticks, curTick is 576.
                curTick = this.p_TempoMap.GetTick(curTime - startTim, BeforeTick) + BeforeTick;

                this.p_PlayTick = curTick;
                this.p_PlayTempo = this.p_TempoMap.GetTempo(this.p_PlayTick);
                for (int i = 0; i < TCount; i++) {
                    if (trackAttributes[i] != null) {
                        NextMIDIData[] data = playtrack[i].GetPlayData(BeforeTick, curTick);
                        if (data != null) {
                            for (int j = 0; j < data.Length; j++) {
                                // The output bus is the track's SendBUSNum, and the track ID is
                                // passed along with each event.
                                this.p_MIDIOut.SendData(trackAttributes[i].ID, trackAttributes[i].SendBUSNum, data[j], 0);
                            }
                        }
                    }
                }


                // The test is strictly greater, so a pass with curTick equal to maxTickLength
                // still sends data before the loop stops.
                if (curTick > maxTickLength) {
                    this.p_Playing = false;
                }

                // Sleeping about 1 ms per pass keeps this polling loop from running flat out;
                // DoEvents then processes pending messages.
                Thread.Sleep(1);
                Application.DoEvents();
            }

            // On a natural end, the position moves to the end through the property. p_Playing is
            // already false here, so the setter accepts the value and PlayTickChanged fires.
            if (this.p_IsInterrupted == false) {
                this.PlayTick=maxTickLength;
                this.p_PlayTempo = this.p_TempoMap.GetTempo(this.PlayTick);
            }

            // Runs on both the finished and the interrupted path, before the matching event is
            // raised.
            this.StopNote();
            if (this.p_IsInterrupted == true) {
                this.OnInterrupted();
            } else {
                this.OnFinished();
            }
        }

        /// <summary>
        /// 再生を中断する.
        /// </summary>
        public void Stop() {
            // Sets the interrupted flag before clearing p_Playing, so the play thread sees the
            // flag once its loop exits. The call returns at once, without waiting for the thread
            // to end.
            this.p_IsInterrupted = true;
            this.p_Playing = false;
        }

        /// <summary>
        /// 外部再生中断用.
        /// </summary>
        public void StopNote() {
            // Sends controller 123 with value 0 to channels 0–15 on buses 0–63, 1024 sends in all,
            // with track ID -1. One MIDICC is reused; a clone is sent each time before the next
            // pass changes CH. p_MIDIOut is not null-checked here.
            MIDICC ccdata = new MIDICC();
            ccdata.CCNum = 123;
            ccdata.CCValue = 0;
            for (int i = 0; i < 64; i++) {
                for (byte j = 0; j < 16; j++) {
                    ccdata.CH = j;
                    this.p_MIDIOut.SendData(-1, i, (NextMIDIData)ccdata.Clone(), 0);
                }
            }
        }

        /// <summary>
        /// 再生中ならtrue.
        /// </summary>
        public bool Playing {
            get {
                return this.p_Playing;
            }
        }

        /// <summary>
        /// 再生位置.
        /// </summary>
        public int PlayTick {
            get {
                return this.p_PlayTick;
            }
            set {
                // Assignments during playback are ignored, and values of 0 or less are stored as
                // 0. For example, -5 gives 0, while 960 is kept.
                if (this.Playing == true) {
                    return;
                }
                if (value > 0) {

                    this.p_PlayTick = value;
                } else {
                    this.p_PlayTick = 0;
                }
                this.OnPlayTickChanged();
            }
        }

        /// <summary>
        /// 再生テンポ.
        /// </summary>
        public int PlayTempo {
            get {
                return this.p_PlayTempo;
            }
        }

        /// <summary>
        /// MIDIData Factory.
        /// </summary>
        public MIDIData MIDIDataSlot {
            // The slots are read by the play thread both while it sets up and during the loop.
            get {
                return this.p_MIDIData;
            }
            set {
                this.p_MIDIData = value;
            }
        }

        /// <summary>
        /// TempoMap Factory.
        /// </summary>
        public TempoMap TempoMapSlot {
            get {
                return this.p_TempoMap;
            }
            set {
                this.p_TempoMap = value;
            }
        }

        /// <summary>
        /// MasterTime Factory.
        /// </summary>
        public MasterTime MasterTimeSlot {
            get {
                return this.p_MasterTime;
            }
            set {
                this.p_MasterTime = value;
            }
        }

        /// <summary>
        /// MIDIOut Factory.
        /// </summary>
        public MIDIOut MIDIOutSlot {
            get {
                return this.p_MIDIOut;
            }
            set {
                this.p_MIDIOut = value;
            }
        }



    }
}
