/*
 * Builds and runs the main MDI window of a MIDI editor. The constructor creates nothing itself:
 * the shared song, selection, undo, playback, port and timing objects are field initializers. It
 * links them through Slot properties, both directly and through wrapper objects handed to plugins.
 * It then loads instrument maps, PCC files, settings, plugins and a note list from folders under
 * the startup path, registers the event types, loads a starting song and starts the MIDI output
 * loop on its own thread. After that, menu and tool strip handlers forward commands to those
 * shared objects, and event handlers keep the check and enabled states in step with playback,
 * recording and the undo history. Child windows are opened with the same shared instances.
 * ViewRefresh and ReDraw fan out to the open piano rolls and data tables and then raise events for
 * other listeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using NextMIDI_110.Data;
using NextMIDI110.DataElement;
using NextMIDI_110.Instrument;
using NextMIDI_110.MIDIInPort;
using NextMIDI_110.MIDIOutPort;

namespace NextMIDI_110
{
    /// <summary>
    /// メインウィンドウです。
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Step order matters here. Every object is linked before anything is loaded, played or
        /// shown, because these objects reach each other only through the slots set below.
        /// </summary>
        public frmMain()
        {
            // Runs first because the left-panel controls it creates are configured at the end of
            // this constructor.
            InitializeComponent();

            // Setting ToolStripManager.Renderer changes the look of every tool strip and menu in
            // the process that uses the manager render mode, not just the ones on this form.
            ToolStripManager.Renderer = new
                ToolStripProfessionalRenderer(new NextMIDIColorTable());

            // Each wrapper is bound to its raw object here. The aggregate below then collects the
            // wrappers, so plugins work through this layer.
            mainwindow_w.MainWindow = this;

            mididata_w.MIDIDataSlot = mididata;
            mididatamanager_w.MIDIDataManagerSlot = mididatamanager;
            midiplay_w.MIDIPlaySlot = midiplay;
            midiout_w.MIDIOutSlot = midiout;
            midiin_w.MIDIInSlot = midiin;
            midithru_w.MIDIThruSlot = midithru;
            instmaplist_w.InstMapListSlot = instmaplist;
            dataselect_w.DataSelectSlot = dataselect;
            datamanager_w.DataManagerSlot = datamanager;
            timesig_w.TimeSigSlot = timesig;
            tickmanager_w.TickManagerSlot = tickmanager;
            tempomap_w.TempoMapSlot = tempomap;
            mastertime_w.MasterTimeSlot = mastertime;
            undomanager_w.UndoManagerSlot = undomanager;

            // The aggregate handed to plugins holds wrappers for every object except the effector
            // manager, which is passed as the raw instance.
            nextmidi_w.DataManagerSlot = datamanager_w;
            nextmidi_w.MIDIDataSlot = mididata_w;
            nextmidi_w.MIDIOutSlot = midiout_w;
            nextmidi_w.MIDIInSlot = midiin_w;
            nextmidi_w.MIDIThruSlot = midithru_w;
            nextmidi_w.DataSelectSlot = dataselect_w;
            nextmidi_w.UndoManagerSlot = undomanager_w;
            nextmidi_w.InstMapListSlot = instmaplist_w;
            nextmidi_w.MIDIPlaySlot = midiplay_w;
            nextmidi_w.MIDIDataManagerSlot = mididatamanager_w;
            nextmidi_w.TimeSigSlot = timesig_w;
            nextmidi_w.TickManagerSlot = tickmanager_w;
            nextmidi_w.TempoMapSlot = tempomap_w;
            nextmidi_w.PCCSlot = pcc_w;
            nextmidi_w.MasterTimeSlot = mastertime_w;
            nextmidi_w.MainWindowSlot = mainwindow_w;
            nextmidi_w.EffectorManagerSlot = effectormanager;

            // Direct links between raw objects, used by the editor itself rather than by plugins.
            mididata.UndoManagerSlot = undomanager;
            mididata.MIDIDataManagerSlot = mididatamanager;
            mididatamanager.DataManagerSlot = datamanager;
            dataselect.MIDIDataSlot = mididata;
            dataselect.UndoManagerSlot = undomanager;
            midiout.MasterTimeSlot = mastertime;
            midiin.MIDIDataManagerSlot = mididatamanager;
            midiin.MIDIDataSlot = mididata;
            midithru.MIDIInSlot = midiin;
            midithru.MIDIOutSlot = midiout;
            midithru.MIDIDataSlot = mididata;
            midithru.MIDIPlaySlot = midiplay;
            midithru.DataSelectSlot = dataselect;
            midithru.MasterTimeSlot = mastertime;
            // The thru object is the one raw object here that gets a wrapper, the data manager
            // wrapper, instead of the raw data manager.
            midithru.MIDIDataManageSlot = mididatamanager_w;
            midiplay.MIDIDataSlot = mididata;
            midiplay.MIDIOutSlot = midiout;
            midiplay.MasterTimeSlot = mastertime;
            midiplay.TempoMapSlot = tempomap;
            nmconfig.MIDIOutSlot = midiout;
            nmconfig.MIDIInSlot = midiin;
            nmconfig.MIDIDataSlot = mididata;
            // The plugin manager receives the filled aggregate. That is why every nextmidi_w slot
            // is assigned above and plugin loading comes later.
            pluginmanager.NextMIDISlot = nextmidi_w;
            tempomap.MIDIDataSlot = mididata;
            tempomap.UndoManagerSlot = undomanager;
            tickmanager.MIDIDataSlot = mididata;
            tickmanager.TimeSigSlot = timesig;
            timesig.MIDIDataSlot = mididata;
            timesig.TickManagerSlot = tickmanager;
            timesig.UndoManagerSlot = undomanager;

            // These are static slots on the element classes, so every instance of those classes
            // shares them. They are set once, before any song data is loaded.
            NextMIDIProgram.InstMapListSlot = instmaplist_w;
            NextMIDIProgram.MIDIDataSlot = mididata_w;
            MIDICC.InstMapListSlot = instmaplist_w;
            MIDICC.MIDIDataSlot = mididata_w;
            MIDICC.DataSelectSlot = dataselect_w;
            MIDIEndOfTrack.MIDIDataSlot = mididata_w;
            MIDIEndOfTrack.UndoManagerSlot = undomanager_w;

            // Recording changes and recorded data feed the check marks and a view refresh.
            midithru.RecordStateChanged +=
                new EventHandler(MIDIThru_RecordStateChanged);
            midithru.DataChanged +=
                new EventHandler(MIDIThru_DataChanged);

            // Start launches the PlaySync polling thread. Finished and Interrupted reset the
            // transport buttons.
            midiplay.Start +=
                new EventHandler(MIDIPlay_Start);
            midiplay.Finished +=
                new EventHandler(MIDIPlay_Finished);
            midiplay.Interrupted +=
                new EventHandler(MIDIPlay_Interrupted);

            // All four undo history events lead to SetBufferTitle, which rebuilds the undo and
            // redo menu text and drop-downs.
            undomanager.Cleared +=
                new EventHandler(UndoManager_Cleared);
            undomanager.StateCreated +=
                new EventHandler(UndoManager_StateCreated);
            undomanager.StateBack +=
                new EventHandler(UndoManager_StateBack);
            undomanager.StateForward +=
                new EventHandler(UndoManager_StateForward);

            // PenModeChanged is a static event, so any piano roll changing the pen mode updates
            // this form's menu checks.
            PianoView.PenModeChanged +=
                new EventHandler(PianoView_PenModeChanged);

            // Every *.ist file in data\inst is loaded. DirectoryInfo.GetFiles throws if the folder
            // is missing, and nothing in this constructor catches that, so the folder must exist.
            DirectoryInfo directory_info = new DirectoryInfo(Application.StartupPath +
                "\\data\\inst");
            foreach (FileInfo file_info in directory_info.GetFiles("*.ist"))
            {
                instmaplist.InstLoad(file_info.FullName);
            }

            // The same pattern loads every *.pcc file. The data\pcc folder must exist for the same
            // reason.
            directory_info = new DirectoryInfo(Application.StartupPath + "\\data\\pcc");
            foreach (FileInfo file_info in directory_info.GetFiles("*.pcc"))
            {
                pccmath.LoadPCC(file_info.FullName);
            }

            // The settings load runs after the instrument maps are in place and before the
            // plugins.
            nmconfig.Load();

            dataselect.ResetInvalidID();

            // Each DLL in data\plugin is handed to the plugin manager, which already holds the
            // full aggregate.
            directory_info = new DirectoryInfo(Application.StartupPath +
                "\\data\\plugin");
            foreach (FileInfo file_info in directory_info.GetFiles("*.dll"))
            {
                pluginmanager.LoadPlugin(file_info.FullName);
            }

            // The note list is shared later by the step input window and the control panel.
            notelist.Load(Application.StartupPath + "\\data\\system\\notelist.ini");

            // Each element class is registered with a display name, an integer and a flag. The
            // integers do not run in sequence and are not interpreted anywhere in this file.
            datamanager.AddType(typeof(NextMIDINote), "音符", 13, false);
            datamanager.AddType(typeof(MIDIPKPress), "ポリフォニックキープレッシャー", 8, false);
            datamanager.AddType(typeof(MIDICC), "コントロールチェンジ", 3, false);
            datamanager.AddType(typeof(NextMIDIProgram), "楽器変更", 10, false);
            datamanager.AddType(typeof(MIDICHPress), "チャンネルプレッシャー", 7, false);
            datamanager.AddType(typeof(MIDIPitch), "ピッチベンド", 5, false);
            datamanager.AddType(typeof(MIDIExclusive), "エクスクルーシブ", 6, false);
            datamanager.AddType(typeof(MIDITempo), "テンポ", 11, false);
            datamanager.AddType(typeof(MIDIText), "テキスト", 14, false);
            datamanager.AddType(typeof(MIDIBeat), "拍子", 17, false);
            datamanager.AddType(typeof(MIDIMarker), "マーカー", 15, false);
            datamanager.AddType(typeof(MIDIKey), "調設定", 18, false);
            datamanager.AddType(typeof(MIDIRight), "著作権表示", 19, false);
            datamanager.AddType(typeof(MIDIEndOfTrack), "End Of Track", 16, false);

            // Runs after all types are registered and before the first song is loaded.
            mididatamanager.InitSetting();

            // The starting song comes from data\init. An empty folder gives an empty song;
            // otherwise the first entry of the GetFiles array is used. GetFiles does not promise
            // any order, so the folder should hold only one file.
            directory_info = new DirectoryInfo(Application.StartupPath + "\\data\\init");
            FileInfo[] file_info_array = directory_info.GetFiles();
            if (file_info_array == null || file_info_array.Length == 0)
            {
                mididata.Reset();
            }
            else
            {
                mididata.Reset(file_info_array[0].FullName, mididatamanager_w);
            }
            // The time signature state is rebuilt from the song that was just loaded.
            timesig.Update();

            // The output loop gets a thread with AboveNormal priority. The thread is foreground by
            // default, so the process keeps running until the loop ends. The close handler
            // releases ports and calls Exit for that reason.
            MIDIOutThread = new System.Threading.Thread(midiout.MainLoop);
            MIDIOutThread.Priority = System.Threading.ThreadPriority.AboveNormal;
            MIDIOutThread.Start();
            // One piano roll and one data table open at startup. ShowWinNative ends with
            // ViewRefresh, so both windows are filled.
            ShowWinPiano();
            ShowWinNative();
            MIDICC.ResetCCTitle();

            // The designer leaves these slots null. They are assigned here, and InitSetting is
            // called only after each control has all of its slots.
            trackSelector.MIDIDataSlot = mididata;
            trackSelector.DataSelectSlot = dataselect;
            trackSelector.InitSetting();
            trackView.MIDIDataSlot = mididata;
            trackView.DataSelectSlot = dataselect;
            trackView.MIDIOutSlot = midiout;
            trackView.InitSetting();
            markerList.MIDIDataSlot = mididata;
            markerList.UndoManagerSlot = undomanager;
            markerList.MIDIPlaySlot = midiplay;
            markerList.InitSetting();
        }

        #region MainWindow
        /// <summary>
        /// ウィンドウが破棄されたときに実行されます。
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shutdown order: stop playback, silence the output, save settings, then release the
            // output and input ports. The empty catch means a failure in any step skips the
            // remaining steps, and the form still closes.
            try
            {
                // Playback is stopped before StopSound, so the player cannot send new notes after
                // the silence.
                midiplay.Stop();

                midiout.StopSound();

                nmconfig.Save();

                //やらないとプログラムが終わらない
                MIDIOutPortInfo[] midi_out_port_info_array = midiout.GetActivePortInfo();
                // Every non-null active output port is marked unused before Exit is called on the
                // output object.
                if (midi_out_port_info_array != null)
                {
                    for (int i = 0; i < midi_out_port_info_array.Length; i++)
                    {
                        if (midi_out_port_info_array[i] != null)
                        {
                            midi_out_port_info_array[i].UsePort = false;
                        }
                    }
                }
                // Runs after every output port has been released.
                midiout.Exit();

                //やらないとプログラムが終わらない
                MIDIInPortInfo[] midi_in_port_info_array = midiin.GetActivePortInfo();
                // The input ports are released the same way. No Exit call follows for the input
                // side.
                if (midi_in_port_info_array != null)
                {
                    for (int i = 0; i < midi_in_port_info_array.Length; i++)
                    {
                        if (midi_in_port_info_array[i] != null)
                        {
                            midi_in_port_info_array[i].UsePort = false;
                        }
                    }
                }

                // Lets pending messages run before the handler returns.
                Application.DoEvents();

            }
            catch { }
        }

        /// <summary>
        /// Runs on a background thread started by MIDIPlay_Start and polls every 50 ms until
        /// midiplay.Playing turns false. It writes the labels through Invoke, so controls are
        /// touched only on the UI thread.
        /// </summary>
        private void PlaySync()
        {
            // The loop condition is read on this background thread each time through. The label
            // and redraw work runs inside Invoke, which blocks until the UI thread has finished
            // it.
            while (midiplay.Playing)
            {
                this.Invoke((MethodInvoker)delegate
                {
                ReDraw();
                lblPlayTempo.Text = "Tempo " + midiplay.PlayTempo;

                // The converted value supplies Measure and Tick, shown as "measure : tick" next to
                // the tempo label.
                NextMIDI110.SequentialTime position = tickmanager.MTimeAdjust(0, midiplay.PlayTick, 0);
                lblPlayPosition.Text =
                    position.Measure + " : " + position.Tick;

                // Pumps messages on the UI thread between redraws. The 50 ms sleep gives a
                // refresh rate of about 20 updates per second while playback runs.
                Application.DoEvents();
                });
                // The sleep sits outside Invoke, so the UI thread is free between updates.
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// This is the target of SetCheckedCallback, used when the play button must be updated from
        /// another thread.
        /// </summary>
        private void tsbPlay_SetChecked(bool IsChecked)
        {
            tsbPlay.Checked = IsChecked;
        }

        /// <summary>
        /// This is the target of SetTextCallback, used by SetBufferTitle off the UI thread.
        /// </summary>
        private void nmmUndo_SetText(string SetText)
        {
            nmmUndo.Text = SetText;
        }

        /// <summary>
        /// This is the target of SetEnabledCallback, used alongside SetTextCallback.
        /// </summary>
        private void nmmUndo_SetEnabled(bool SetEnabled)
        {
            nmmUndo.Enabled = SetEnabled;
        }

        /// <summary>
        /// Data recorded through the thru path changes the song, so every open view reloads it.
        /// </summary>
        private void MIDIThru_DataChanged(object sender, EventArgs e)
        {
            ViewRefresh();
        }

        private void MIDIThru_RecordStateChanged(object sender, EventArgs e)
        {
            // Both the tool button and the menu item mirror the recorder's current state rather
            // than flipping a value.
            tsbRecord.Checked = midithru.Recording;
            nmmRecord.Checked = midithru.Recording;
        }

        /// <summary>
        /// Play and Stop are shown as a pair: exactly one of them is checked in both the menu and
        /// the tool strip.
        /// </summary>
        private void MIDIPlay_Start(object sender, EventArgs e)
        {
            tsbPlay.Checked = true;
            tsbStop.Checked = false;
            nmmPlay.Checked = true;
            nmmStop.Checked = false;

            // A new polling thread starts on each playback start and ends when Playing turns
            // false. BelowNormal priority lets the AboveNormal output thread run first.
            System.Threading.Thread t = new System.Threading.Thread(PlaySync);
            t.Priority = System.Threading.ThreadPriority.BelowNormal;
            t.Start();
        }

        /// <summary>
        /// When the event arrives off the UI thread, the play button is cleared through Invoke. The
        /// other transport checks are then set the same way as in MIDIPlay_Start.
        /// </summary>
        private void MIDIPlay_Finished(object sender, EventArgs e)
        {
            if (toolStrip.InvokeRequired)
            {
                SetCheckedCallback set_checked = new SetCheckedCallback(tsbPlay_SetChecked);
                this.Invoke(set_checked, new object[] { false });
            }
            else
            {
                tsbPlay_SetChecked(false);
            }
            tsbStop.Checked = true;
            nmmPlay.Checked = false;
            nmmStop.Checked = true;

            // If recording is active, the current take is ended and a new one begins, so recording
            // stays on after playback stops.
            if (midithru.Recording)
            {
                midithru.StopRecord();
                midithru.StartRecord();
            }
        }

        /// <summary>
        /// Handles a stop during playback the same way Finished handles a natural end.
        /// </summary>
        private void MIDIPlay_Interrupted(object sender, EventArgs e)
        {
            if (toolStrip.InvokeRequired)
            {
                SetCheckedCallback set_checked = new SetCheckedCallback(tsbPlay_SetChecked);
                this.Invoke(set_checked, new object[] { false });
            }
            else
            {
                tsbPlay_SetChecked(false);
            }
            tsbStop.Checked = true;
            nmmPlay.Checked = false;
            nmmStop.Checked = true;

            if (midithru.Recording)
            {
                midithru.StopRecord();
                midithru.StartRecord();
            }
        }

        /// <summary>
        /// Clearing the history disables the undo and redo entries through SetBufferTitle.
        /// </summary>
        private void UndoManager_Cleared(object sender, EventArgs e)
        {
            SetBufferTitle();
        }

        private void UndoManager_StateCreated(object sender, EventArgs e)
        {
            SetBufferTitle();
        }

        private void UndoManager_StateBack(object sender, EventArgs e)
        {
            SetBufferTitle();
        }

        private void UndoManager_StateForward(object sender, EventArgs e)
        {
            SetBufferTitle();
        }
        #endregion

        #region 子ウィンドウの処理
        /// <summary>
        /// ピアノロールを表示します。
        /// </summary>
        private void ShowWinPiano()
        {
            // Holds up to 256 piano rolls. The first slot that is empty, or whose window can no
            // longer take focus (for example, one that has been closed), gets the new window. For
            // example, if slots 0 and 1 hold open windows and slot 2 holds a closed one, the new
            // window goes in slot 2. If all 256 are open, nothing happens.
            if (winPiano == null) winPiano = new frmPiano[256];

            for (int i = 0; i < winPiano.Length; i++)
            {
                if (winPiano[i] == null)
                {
                    winPiano[i] = new frmPiano();

                    // MdiParent is set before Show so the window opens inside this form. All slots
                    // are assigned before InitSetting.
                    winPiano[i].MdiParent = this;
                    winPiano[i].MIDIDataSlot = mididata;
                    winPiano[i].DataSelectSlot = dataselect;
                    winPiano[i].TickManagerSlot = tickmanager;
                    winPiano[i].TimeSigSlot = timesig;
                    winPiano[i].DataManagerSlot = datamanager;
                    winPiano[i].MIDIOutSlot = midiout;
                    winPiano[i].MIDIPlaySlot = midiplay;
                    winPiano[i].UndoManagerSlot = undomanager;
                    winPiano[i].PCCMathSlot = pccmath;
                    winPiano[i].EffectorManagerSlot = effectormanager;
                    winPiano[i].PianoRolePropertySlot = pianoroleproperty;
                    winPiano[i].InitSetting();

                    winPiano[i].Show();
                    // The window selector lists the window so the user can switch to it.
                    windowSelector.AddWindow(winPiano[i]);
                    break;
                }
                else if (!winPiano[i].CanFocus)
                {
                    // Same setup as the empty-slot branch, replacing a window that can no longer
                    // take focus.
                    winPiano[i] = new frmPiano();

                    winPiano[i].MdiParent = this;
                    winPiano[i].MIDIDataSlot = mididata;
                    winPiano[i].DataSelectSlot = dataselect;
                    winPiano[i].TickManagerSlot = tickmanager;
                    winPiano[i].TimeSigSlot = timesig;
                    winPiano[i].DataManagerSlot = datamanager;
                    winPiano[i].MIDIOutSlot = midiout;
                    winPiano[i].MIDIPlaySlot = midiplay;
                    winPiano[i].UndoManagerSlot = undomanager;
                    winPiano[i].PCCMathSlot = pccmath;
                    winPiano[i].EffectorManagerSlot = effectormanager;
                    winPiano[i].PianoRolePropertySlot = pianoroleproperty;
                    winPiano[i].InitSetting();

                    winPiano[i].Show();
                    windowSelector.AddWindow(winPiano[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// データテーブルを表示します。
        /// </summary>
        private void ShowWinNative()
        {
            // The data tables use the same 256-slot reuse rule as the piano rolls.
            if (winNative == null) winNative = new frmNative[256];

            for (int i = 0; i < winNative.Length; i++)
            {
                if (winNative[i] == null)
                {
                    winNative[i] = new frmNative();

                    winNative[i].MdiParent = this;
                    winNative[i].DataSelectSlot = dataselect;
                    winNative[i].TickManagerSlot = tickmanager;
                    winNative[i].DataManagerSlot = datamanager;
                    winNative[i].MIDIDataSlot = mididata;
                    winNative[i].UndoManagaerSlot = undomanager;
                    winNative[i].MIDIPlaySlot = midiplay;
                    winNative[i].InitSetting();

                    winNative[i].Show();
                    windowSelector.AddWindow(winNative[i]);
                    break;
                }
                else if (!winNative[i].CanFocus)
                {
                    winNative[i] = new frmNative();

                    winNative[i].MdiParent = this;
                    winNative[i].DataSelectSlot = dataselect;
                    winNative[i].TickManagerSlot = tickmanager;
                    winNative[i].DataManagerSlot = datamanager;
                    winNative[i].MIDIDataSlot = mididata;
                    winNative[i].UndoManagaerSlot = undomanager;
                    winNative[i].MIDIPlaySlot = midiplay;
                    winNative[i].InitSetting();

                    winNative[i].Show();
                    windowSelector.AddWindow(winNative[i]);
                    break;
                }
            }

            // Unlike ShowWinPiano, this ends with a full refresh, so the new table, and any piano
            // roll opened before it, show current data.
            ViewRefresh();
        }

        /// <summary>
        /// トラックビューを表示します。
        /// </summary>
        private void ShowWinTrack()
        {
            // Only one track window exists. It is shown without MdiParent, so it opens as a
            // separate top-level window, and it is not added to the window selector. Only the
            // first creation is followed by ViewRefresh.
            if (winTrack == null)
            {
                winTrack = new frmTrack();
                winTrack.MIDIDataSlot = mididata;
                winTrack.DataSelectSlot = dataselect;
                winTrack.InstMapListSlot = instmaplist;
                winTrack.MIDIOutSlot = midiout;
                winTrack.MIDIInSlot = midiin;
                // Edits made in the track window reload every view.
                winTrack.DataChanged +=
                    new EventHandler(winTrack_DataChanged);
                winTrack.InitSetting();
                winTrack.Show();
                ViewRefresh();
            }
            else if (!winTrack.CanFocus)
            {
                winTrack = new frmTrack();
                winTrack.MIDIDataSlot = mididata;
                winTrack.DataSelectSlot = dataselect;
                winTrack.InstMapListSlot = instmaplist;
                winTrack.MIDIOutSlot = midiout;
                winTrack.MIDIInSlot = midiin;
                winTrack.DataChanged +=
                    new EventHandler(winTrack_DataChanged);
                winTrack.InitSetting();
                winTrack.Show();
            }
            else
            {
                // If the window is still open, it is only brought forward.
                winTrack.BringToFront();
            }
        }

        /// <summary>
        /// トラックリストを表示します。
        /// </summary>
        public void ShowWinTrackList()
        {
            // The null branch and the CanFocus branch both run in sequence. In every case the call
            // ends with BringToFront on the current instance.
            if (winTrackList == null)
            {
                winTrackList = new frmTrackList();
                winTrackList.MdiParent = this;
                winTrackList.MIDIDataSlot = mididata;
                winTrackList.Show();
            }

            if (!winTrackList.CanFocus)
            {
                winTrackList = new frmTrackList();
                winTrackList.MdiParent = this;
                winTrackList.MIDIDataSlot = mididata;
                winTrackList.Show();
            }
            winTrackList.BringToFront();
        }

        public void ShowWinControlPanel()
        {
            // A new panel is created when there is none or the old one can no longer take focus.
            // If the panel is already open, nothing happens and it is not brought forward.
            if (winControlPanel == null || !winControlPanel.CanFocus)
            {
                winControlPanel = new frmControlPanel();
                winControlPanel.MdiParent = this;
                winControlPanel.NoteListSlot = notelist;
                winControlPanel.PianoRolePropertySlot = pianoroleproperty;
                winControlPanel.InitSetting();
                // The panel is registered with the selector before it is shown.
                windowSelector.AddWindow(winControlPanel);
                winControlPanel.Show();
            }
        }

        /// <summary>
        /// クリップボードビューを表示します。
        /// </summary>
        private void ShowWinClip()
        {
            // The clipboard view gets the selection object's ClipData instance.
            if (winClip == null)
            {
                winClip = new frmClip();
                winClip.MdiParent = this;
                winClip.NMClipboardSlot = dataselect.ClipData;
                winClip.InitSetting();
                winClip.Show();
            }

            if (!winClip.CanFocus)
            {
                winClip = new frmClip();
                winClip.MdiParent = this;
                winClip.NMClipboardSlot = dataselect.ClipData;
                winClip.InitSetting();
                winClip.Show();
            }
        }

        /// <summary>
        /// ステップインプットを表示します。
        /// </summary>
        private void ShowWinStep()
        {
            // Step input opens without MdiParent and without an InitSetting call. Its DataChanged
            // event reloads every view.
            if (winStep == null)
            {
                winStep = new frmStep();
                winStep.NoteListSlot = notelist;
                winStep.DataSelectSlot = dataselect;
                winStep.MIDIDataSlot = mididata;
                winStep.MIDIInSlot = midiin;
                winStep.MasterTimeSlot = mastertime;
                winStep.UndoManagerSlot = undomanager;
                winStep.DataChanged +=
                    new EventHandler(winStep_DataChanged);
                winStep.Show();
            }

            if (!winStep.CanFocus)
            {
                winStep = new frmStep();
                winStep.NoteListSlot = notelist;
                winStep.DataSelectSlot = dataselect;
                winStep.MIDIDataSlot = mididata;
                winStep.MIDIInSlot = midiin;
                winStep.MasterTimeSlot = mastertime;
                winStep.UndoManagerSlot = undomanager;
                winStep.DataChanged +=
                    new EventHandler(winStep_DataChanged);
                winStep.Show();
            }
        }

        /// <summary>
        /// オプション画面を表示します。
        /// </summary>
        private void ShowWinOption()
        {
            // The settings window is created as needed, and every call ends with ViewRefresh,
            // whether or not a window was created.
            if (winOption == null)
            {
                winOption = new frmOption();
                winOption.MIDIOutSlot = midiout;
                winOption.MIDIInSlot = midiin;
                winOption.InstMapListSlot = instmaplist;
                winOption.MIDIDataSlot = mididata;
                winOption.PluginManagerSlot = pluginmanager;
                winOption.UndoManagerSlot = undomanager;
                winOption.DataChanged +=
                    new EventHandler(winOption_DataChanged);
                winOption.InitSetting();
                winOption.Show();
            }

            if (!winOption.CanFocus)
            {
                winOption = new frmOption();
                winOption.MIDIOutSlot = midiout;
                winOption.MIDIInSlot = midiin;
                winOption.InstMapListSlot = instmaplist;
                winOption.MIDIDataSlot = mididata;
                winOption.PluginManagerSlot = pluginmanager;
                winOption.UndoManagerSlot = undomanager;
                winOption.DataChanged +=
                    new EventHandler(winOption_DataChanged);
                winOption.InitSetting();
                winOption.Show();
            }
            ViewRefresh();
        }

        /// <summary>
        /// ライセンス情報画面を表示します。
        /// </summary>
        private void ShowWinRight()
        {
            if (winRight == null)
            {
                winRight = new frmRight();
                winRight.Show();
            }

            if (!winRight.CanFocus)
            {
                winRight = new frmRight();
                winRight.Show();
            }
        }

        #endregion

        #region リフレッシュイベント
        /// <summary>
        /// ビューのリフレッシュを通知します。
        /// </summary>
        public event EventHandler Main_ViewRefresh;

        /// <summary>
        /// ビューのリフレッシュイベントを発生させます。
        /// </summary>
        protected void OnMain_ViewRefresh()
        {
            // Raised at the end of ViewRefresh, with this form as sender.
            if (Main_ViewRefresh != null)
                Main_ViewRefresh(this, new EventArgs());
        }

        /// <summary>
        /// 再描画を通知します。
        /// </summary>
        public event EventHandler Main_ReDraw;

        /// <summary>
        /// 再描画イベントを発生させます。
        /// </summary>
        protected void OnMain_ReDraw()
        {
            // Raised at the end of ReDraw. During playback this can fire about twenty times a
            // second.
            if (Main_ReDraw != null) Main_ReDraw(this, new EventArgs());
        }

        /// <summary>
        /// 表示中のピアノロールと数値入力を、現在のトラックのタイトルとデータで表示し直します。
        /// </summary>
        public void ViewRefresh()
        {
            // For each live piano roll and data table, UpdateData runs before SetTrackTitle. Empty
            // slots and windows that cannot take focus are skipped.
            if (winPiano != null)
            {
                for (int i = 0; i < winPiano.Length; i++)
                {
                    if (winPiano[i] != null && winPiano[i].CanFocus)
                    {
                        winPiano[i].UpdateData();
                        winPiano[i].SetTrackTitle();
                    }
                }
            }

            if (winNative != null)
            {
                for (int i = 0; i < winNative.Length; i++)
                {
                    if (winNative[i] != null && winNative[i].CanFocus)
                    {
                        winNative[i].UpdateData();
                        winNative[i].SetTrackTitle();
                    }
                }
            }

            // Other listeners are told only after the built-in windows have been updated.
            OnMain_ViewRefresh();
        }

        #region 再描画
        /// <summary>
        /// 表示中の子ウィンドウを再描画します。
        /// </summary>
        void ReDraw()
        {
            //設定されていなければ抜ける
            if (mididata == null) return;
            // Both the song and the player must exist before any window is drawn.
            if (midiplay == null) return;

            // Unlike ViewRefresh, this calls only ReDraw, with no UpdateData or SetTrackTitle.
            // This lighter path is the one PlaySync calls on each pass of its loop.
            if (winPiano != null)
            {
                for (int i = 0; i < winPiano.Length; i++)
                {
                    if (winPiano[i] != null)
                    {
                        if (winPiano[i].CanFocus)
                        {
                            winPiano[i].ReDraw();
                        }
                    }
                }
            }

            if (winNative != null)
            {
                for (int i = 0; i < winNative.Length; i++)
                {
                    if (winNative[i] != null)
                    {
                        if (winNative[i].CanFocus)
                        {
                            winNative[i].ReDraw();
                        }
                    }
                }
            }

            OnMain_ReDraw();
        }
        #endregion
        #endregion

        /// <summary>
        /// アンドゥ(リドゥ)文字列を取得し、適切な
        /// 値をセットします
        /// </summary>
        private void SetBufferTitle()
        {
            // The undo buffer's last entry is treated as the newest, and the redo buffer's first
            // entry as the next to redo. Both menu texts are built as a fixed label, " - ", and
            // that entry's Title.
            if (undomanager == null) return;

            if (undomanager.UndoBuffer != null)
            {
                if (undomanager.UndoBuffer.Length >= 1)
                {
                    // Off the UI thread, only the undo menu text and enabled state go through
                    // Invoke. The drop-down list is left as it was in this branch and is rebuilt
                    // only on the UI thread path.
                    if (menuStrip.InvokeRequired)
                    {
                        SetTextCallback set_text = new SetTextCallback(nmmUndo_SetText);
                        this.Invoke(set_text, new object[] { "元に戻す - " + undomanager.UndoBuffer[undomanager.UndoBuffer.Length - 1].Title });
                        SetEnabledCallback set_enabled = new SetEnabledCallback(nmmUndo_SetEnabled);
                        this.Invoke(set_enabled, new object[] { true });
                        tsbUndo.Enabled = true;
                    }
                    else
                    {
                        nmmUndo_SetText("元に戻す - " + undomanager.UndoBuffer[undomanager.UndoBuffer.Length - 1].Title);
                        nmmUndo_SetEnabled(true);
                        tsbUndo.Enabled = true;

                        // The drop-down lists entries newest first. AttachItem holds the number of
                        // steps to undo. For example, with 7 entries, i = 0 maps to index 6 with
                        // AttachItem 1, and i = 4 maps to index 2 with AttachItem 5.
                        tsbUndo.DropDownItems.Clear();
                        for (int i = 0; i < undomanager.UndoBuffer.Length; i++)
                        {
                            int i_r = undomanager.UndoBuffer.Length - i - 1;
                            NMTagMenu<int> drop_down_item = new NMTagMenu<int>();
                            drop_down_item.Text = undomanager.UndoBuffer[i_r].Title;
                            drop_down_item.AttachItem = i + 1;
                            drop_down_item.Click += new EventHandler(DropDownUndo_Click);
                            tsbUndo.DropDownItems.Add(drop_down_item);
                            // The loop stops after the fifth item, so at most the five newest
                            // entries appear.
                            if (i >= 4) break;
                        }
                    }
                }
                else
                {
                    // An empty buffer resets the text and disables both the menu item and the
                    // button.
                    nmmUndo.Text = "元に戻す";
                    nmmUndo.Enabled = false;
                    tsbUndo.Enabled = false;
                }
            }
            else
            {
                nmmUndo.Text = "元に戻す";
                nmmUndo.Enabled = false;
                tsbUndo.Enabled = false;
            }

            // The redo side has no InvokeRequired check and always rebuilds its drop-down.
            if (undomanager.RedoBuffer != null)
            {
                if (undomanager.RedoBuffer.Length >= 1)
                {
                    // Entry 0 is the next redo. Item i redoes i + 1 steps, again capped at five
                    // items.
                    nmmRedo.Text = "やり直し - " + undomanager.RedoBuffer[0].Title;
                    nmmRedo.Enabled = true;
                    tsbRedo.Enabled = true;

                    tsbRedo.DropDownItems.Clear();
                    for (int i = 0; i < undomanager.RedoBuffer.Length; i++)
                    {
                        NMTagMenu<int> drop_down_item = new NMTagMenu<int>();
                        drop_down_item.Text = undomanager.RedoBuffer[i].Title;
                        drop_down_item.AttachItem = i + 1;
                        drop_down_item.Click += new EventHandler(DropDownRedo_Click);
                        tsbRedo.DropDownItems.Add(drop_down_item);
                        if (i >= 4) break;
                    }
                }
                else
                {
                    nmmRedo.Text = "やり直し";
                    nmmRedo.Enabled = false;
                    tsbRedo.Enabled = false;
                }
            }
            else
            {
                nmmRedo.Text = "やり直し";
                nmmRedo.Enabled = false;
                tsbRedo.Enabled = false;
            }
        }

        /// <summary>
        /// The child windows already exist from the constructor, so the first refresh covers them
        /// once the form loads.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            ViewRefresh();
        }

        /// <summary>
        /// Data changes reported by the track, step and settings windows all reload the views the
        /// same way.
        /// </summary>
        private void winTrack_DataChanged(object sender, EventArgs e)
        {
            ViewRefresh();
        }

        private void winStep_DataChanged(object sender, EventArgs e)
        {
            ViewRefresh();
        }

        private void winOption_DataChanged(object sender, EventArgs e)
        {
            ViewRefresh();
        }

        #region メニュー
        private void PianoView_PenModeChanged(object sender, EventArgs e)
        {
            // Mode 0 checks the pen item and mode 1 checks rectangle select, matching the values
            // set by nmmPen_Click and nmmSelRectangle_Click. Any other value leaves both checks
            // unchanged.
            switch (PianoView.PenMode)
            {
                case 0:
                    nmmPen.Checked = true;
                    nmmSelRectangle.Checked = false;
                    break;
                case 1:
                    nmmPen.Checked = false;
                    nmmSelRectangle.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The user may cancel through PermitClear. Playback stops before the song is replaced, and
        /// the new song is picked from data\init by the same rule the constructor uses.
        /// </summary>
        private void CreateNew()
        {
            if (!PermitClear())
            {
                return;
            }

            midiplay.Stop();

            DirectoryInfo directory_info = new DirectoryInfo(Application.StartupPath + "\\data\\init");
            FileInfo[] file_info_array = directory_info.GetFiles();
            if (file_info_array == null || file_info_array.Length == 0)
            {
                mididata.Reset();
            }
            else
            {
                mididata.Reset(file_info_array[0].FullName, mididatamanager_w);
            }

            Application.DoEvents(); //演奏位置がリセットされないので（なんで！？）
            // PlayTick is reset only after pending messages have run, so keep DoEvents before this
            // assignment.
            midiplay.PlayTick = 0;
        }

        /// <summary>
        /// Only the case of the listed extensions depends on the LCharacterExt setting. The loaders
        /// compare lower-cased names, so either case matches.
        /// </summary>
        private void Open()
        {
            if (!PermitClear())
            {
                return;
            }

            OpenFileDialog ofd = new OpenFileDialog();
            if (CommonParam.LCharacterExt)
            {
                ofd.Filter = "MIDI/Next MIDIファイル(*.MID, *.NMD)|*.MID;*.NMD|" +
                    "MIDIファイル(*.MID)|*.MID|Next MIDIファイル(*.NMD)|*.NMD";
            }
            else
            {
                ofd.Filter = "MIDI/Next MIDIファイル(*.mid, *.nmd)|*.mid;*.nmd|" +
                    "MIDIファイル(*.mid)|*.mid|Next MIDIファイル(*.nmd)|*.nmd";
            }

            // Cancelling the dialog returns before playback is stopped, so nothing changes.
            if (ofd.ShowDialog() != DialogResult.OK) return;

            midiplay.Stop();
            // The title change is painted by DoEvents before the load blocks the UI thread.
            this.Text = "読込中 ... - Next MIDI";
            Application.DoEvents();

            // A name that ends in neither .mid nor .nmd loads nothing and shows no error. The
            // position reset and title update below still run.
            if (ofd.FileName.ToLower().EndsWith(".mid"))
            {
                // A failed load only shows the error box. The method still resets the position and
                // sets the title from the song data.
                if (!mididata.LoadMIDI(ofd.FileName))
                {
                    MessageBox.Show("読み込みに失敗しました。",
                        "Next MIDI - 読み込みエラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (ofd.FileName.ToLower().EndsWith(".nmd"))
            {
                if (!mididata.LoadNMF(ofd.FileName, mididatamanager_w))
                {
                    MessageBox.Show("読み込みに失敗しました。",
                        "Next MIDI - 読み込みエラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Application.DoEvents(); //演奏位置がリセットされないので（なんで！？）
            midiplay.PlayTick = 0;

            // The window title is taken from the song's Title after loading.
            this.Text = mididata.Title + " - Next MIDI";
        }

        private void Save()
        {
            // Writes the file in the native format to the current path whenever the file exists.
            // Only LoadNMF and SaveNMF set that path, so a song read from a .mid file, which has
            // none, falls back to the Save As dialog.
            if (File.Exists(mididata.FilePath))
            {
                // An existing path is always written in the native format, whatever extension it
                // has.
                mididata.SaveNMF(mididata.FilePath);
            }
            else
            {
                // File.Exists returns false for a null or empty path, so a song with no stored
                // path goes to the Save As dialog.
                SaveAs();
            }
        }

        private void SaveAs()
        {
            // The native format is the first filter, so it is the default choice.
            SaveFileDialog sfd = new SaveFileDialog();
            if (CommonParam.LCharacterExt)
            {
                sfd.Filter = "Next MIDIファイル(*.NMD)|*.NMD|" +
                    "MIDIファイル(*.MID)|*.MID";
            }
            else
            {
                sfd.Filter = "Next MIDIファイル(*.nmd)|*.nmd|" +
                    "MIDIファイル(*.mid)|*.mid";
            }

            // Only a cancel sets saveCanceled, and this method never clears it. PermitClear resets
            // it before calling Save.
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                saveCanceled = true;
                return;
            }

            // SaveFileDialog adds the selected filter's extension when the user types none. For
            // example, typing "song" with the first filter gives song.nmd, which the lower-case
            // check then matches.
            if (sfd.FileName.ToLower().EndsWith(".mid"))
            {
                mididata.SaveMIDI(sfd.FileName);
            }
            else if (sfd.FileName.ToLower().EndsWith(".nmd"))
            {
                mididata.SaveNMF(sfd.FileName);
            }
        }

        /// <summary>
        /// Menu and tool strip commands share CreateNew, Open and Save, so both entry points behave
        /// the same.
        /// </summary>
        private void nmmCreateNew_Click(object sender, EventArgs e)
        {
            CreateNew();
        }

        private void nmmOpen_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void nmmSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void nmmSaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        private void nmmExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where PermitClear can still cancel the exit.
            this.Close();
        }

        private void nmmUndo_Click(object sender, EventArgs e)
        {
            // Undoes a single step. The drop-down items undo several steps at once.
            undomanager.Undo();
        }

        private void nmmRedo_Click(object sender, EventArgs e)
        {
            if (undomanager == null) return;

            undomanager.Redo();
        }

        /// <summary>
        /// Cut, paste and delete change the song, so the views reload. Copy leaves the song
        /// unchanged and skips the refresh.
        /// </summary>
        private void nmmCut_Click(object sender, EventArgs e)
        {
            if (dataselect == null) return;

            dataselect.SelCut();

            ViewRefresh();
        }

        private void nmmCopy_Click(object sender, EventArgs e)
        {
            if (dataselect == null) return;

            dataselect.SelCopy();
        }

        private void nmmPaste_Click(object sender, EventArgs e)
        {
            if (dataselect == null) return;

            dataselect.DataPaste(dataselect.ActiveSyncID);

            ViewRefresh();
        }

        private void nmmDelete_Click(object sender, EventArgs e)
        {
            if (dataselect == null) return;

            dataselect.SelDelete();

            ViewRefresh();
        }

        /// <summary>
        /// Only the first selected item is used, and it must be a note. The selection is replaced
        /// by every note in its chord.
        /// </summary>
        private void nmmSelectSameChord_Click(object sender, EventArgs e)
        {
            NextMIDIData[] data_array = dataselect.GetSelectedData();
            if (data_array == null) return;
            if (data_array.Length == 0) return;
            if (!(data_array[0] is NextMIDINote)) return;
            dataselect.SetSelectedData(GetSameChord(data_array[0]));
        }

        /// <summary>
        /// Finds the chord of the first selected note, then takes the notes from tick 0 up to one
        /// tick before that chord's first note. The chord of the last such note becomes the
        /// selection. For example, if the chord starts at tick 480, the search covers ticks 0 to
        /// 479.
        /// </summary>
        private void nmmSelectLastChord_Click(object sender, EventArgs e)
        {
            NextMIDIData[] data_array = dataselect.GetSelectedData();
            if (data_array == null) return;
            if (data_array.Length == 0) return;
            if (!(data_array[0] is NextMIDINote)) return;
            NextMIDIData[] base_data_array = GetSameChord(data_array[0]);
            if (base_data_array == null) return;
            if (base_data_array.Length == 0) return;
            NextMIDIData[] last_data_array =
                mididata.GetData(data_array[0].BaseTrackID,
                typeof(NextMIDINote),
                0, base_data_array[0].Tick - 1);
            if (last_data_array != null && last_data_array.Length > 0)
            {
                // The last array element is taken as the latest note, which assumes GetData
                // returns notes in tick order.
                dataselect.SetSelectedData(GetSameChord(last_data_array[last_data_array.Length - 1]));
            }
        }

        private void nmmPen_Click(object sender, EventArgs e)
        {
            // PenMode is static, so every piano roll shares it. The menu checks follow through
            // PenModeChanged.
            PianoView.PenMode = 0;
        }

        private void nmmSelRectangle_Click(object sender, EventArgs e)
        {
            PianoView.PenMode = 1;
        }

        private void nmmPlay_Click(object sender, EventArgs e)
        {
            // The check marks are not set here. They follow from the player's Start event.
            midiplay.Play();
        }

        private void nmmStop_Click(object sender, EventArgs e)
        {
            midiplay.Stop();
        }

        private void nmmRecord_Click(object sender, EventArgs e)
        {
            // Toggles recording. The check marks follow through RecordStateChanged.
            if (!midithru.Recording)
            {
                midithru.StartRecord();
            }
            else
            {
                midithru.StopRecord();
            }
        }

        /// <summary>
        /// Silences the output without stopping playback.
        /// </summary>
        private void nmmSendSoundOff_Click(object sender, EventArgs e)
        {
            midiout.StopSound();
        }

        private void nmmShowPiano_Click(object sender, EventArgs e)
        {
            ShowWinPiano();
        }

        private void nmmShowNative_Click(object sender, EventArgs e)
        {
            ShowWinNative();
        }

        private void nmmShowTrackList_Click(object sender, EventArgs e)
        {
            ShowWinTrackList();
        }

        private void nmmShowTrack_Click(object sender, EventArgs e)
        {
            ShowWinTrack();
        }

        private void nmmShowClip_Click(object sender, EventArgs e)
        {
            ShowWinClip();
        }

        private void nmmShowStep_Click(object sender, EventArgs e)
        {
            ShowWinStep();
        }

        private void nmmWinLDock_Click(object sender, EventArgs e)
        {
            // Only resizable child windows can be docked to a side. Children with other border
            // styles are left as they are.
            if (ActiveMdiChild == null) return;
            if (ActiveMdiChild.FormBorderStyle == FormBorderStyle.Sizable)
                ActiveMdiChild.Dock = DockStyle.Left;
        }

        private void nmmWinRDock_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild == null) return;
            if (ActiveMdiChild.FormBorderStyle == FormBorderStyle.Sizable)
                ActiveMdiChild.Dock = DockStyle.Right;
        }

        private void nmmWinDockReset_Click(object sender, EventArgs e)
        {
            // Undocking works on any active child, whatever its border style.
            if (ActiveMdiChild == null) return;
            ActiveMdiChild.Dock = DockStyle.None;
        }


        private void nmmShowOption_Click(object sender, EventArgs e)
        {
            ShowWinOption();
        }

        private void nmmShowRight_Click(object sender, EventArgs e)
        {
            ShowWinRight();
        }

        /// <summary>
        /// ファイルメニューに項目を追加します。
        /// </summary>
        /// <returns>追加した項目。</returns>
        public NextMIDI110.INextMIDIMenu AddMenuToFile()
        {
            // The hidden separator becomes visible on the first call. Each new item is inserted
            // directly after it, so later items appear above earlier ones. For example, adding A
            // and then B gives separator, B, A. The caller gets a wrapper, not the menu item
            // itself.
            nmmFileExtendLine.Visible = true;
            NextMIDIMenu menu = new NextMIDIMenu();
            Wrapper.NextMIDIMenuWrapper menu_w = new Wrapper.NextMIDIMenuWrapper();
            menu_w.NextMIDIMenuSlot = menu;
            nmmFile.DropDownItems.Insert(nmmFile.DropDownItems.IndexOf(nmmFileExtendLine) + 1, menu);
            return menu_w;
        }

        /// <summary>
        /// 編集メニューに項目を追加します。
        /// </summary>
        /// <returns>追加した項目。</returns>
        public NextMIDI110.INextMIDIMenu AddMenuToEdit()
        {
            // In this menu and the ones that follow, the separator is the last designer item. New
            // items are appended after it in call order.
            nmmEditExtendLine.Visible = true;
            NextMIDIMenu menu = new NextMIDIMenu();
            Wrapper.NextMIDIMenuWrapper menu_w = new Wrapper.NextMIDIMenuWrapper();
            menu_w.NextMIDIMenuSlot = menu;
            nmmEdit.DropDownItems.Add(menu);
            return menu_w;
        }

        public NextMIDI110.INextMIDIMenu AddMenuToInput()
        {
            nmmInputExtendLine.Visible = true;
            NextMIDIMenu menu = new NextMIDIMenu();
            Wrapper.NextMIDIMenuWrapper menu_w = new Wrapper.NextMIDIMenuWrapper();
            menu_w.NextMIDIMenuSlot = menu;
            nmmInput.DropDownItems.Add(menu);
            return menu_w;
        }

        public NextMIDI110.INextMIDIMenu AddMenuToPlayer()
        {
            nmmPlayerExtendLine.Visible = true;
            NextMIDIMenu menu = new NextMIDIMenu();
            Wrapper.NextMIDIMenuWrapper menu_w = new Wrapper.NextMIDIMenuWrapper();
            menu_w.NextMIDIMenuSlot = menu;
            nmmPlayer.DropDownItems.Add(menu);
            return menu_w;
        }

        public NextMIDI110.INextMIDIMenu AddMenuToView()
        {
            nmmShowExtendLine.Visible = true;
            NextMIDIMenu menu = new NextMIDIMenu();
            Wrapper.NextMIDIMenuWrapper menu_w = new Wrapper.NextMIDIMenuWrapper();
            menu_w.NextMIDIMenuSlot = menu;
            nmmShow.DropDownItems.Add(menu);
            return menu_w;
        }

        public NextMIDI110.INextMIDIMenu AddMenuToOption()
        {
            nmmOptionExtendLine.Visible = true;
            NextMIDIMenu menu = new NextMIDIMenu();
            Wrapper.NextMIDIMenuWrapper menu_w = new Wrapper.NextMIDIMenuWrapper();
            menu_w.NextMIDIMenuSlot = menu;
            nmmOption.DropDownItems.Add(menu);
            return menu_w;
        }

        private void tsbCreateNew_Click(object sender, EventArgs e)
        {
            CreateNew();
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// The play button toggles: it stops a running playback or starts a new one.
        /// </summary>
        private void tsbPlay_Click(object sender, EventArgs e)
        {
            if (midiplay.Playing)
            {
                midiplay.Stop();
            }
            else
            {
                midiplay.Play();
            }
        }

        private void tsbStop_Click(object sender, EventArgs e)
        {
            midiplay.Stop();
        }

        private void tsbBack_Click(object sender, EventArgs e)
        {
            // Moves the play position by ten times AnPerQN; with AnPerQN 480 that is 4800 ticks.
            // This method applies no lower bound.
            midiplay.PlayTick -= mididata.AnPerQN * 10;
            ViewRefresh();
        }

        private void tsbFast_Click(object sender, EventArgs e)
        {
            // Moves forward by the same amount and applies no upper bound here.
            midiplay.PlayTick += mididata.AnPerQN * 10;
            ViewRefresh();
        }

        private void tsbRecord_Click(object sender, EventArgs e)
        {
            if (!midithru.Recording)
            {
                midithru.StartRecord();
            }
            else
            {
                midithru.StopRecord();
            }
        }

        #region ドロップダウン
        private void tsbUndo_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button undoes one step.
            undomanager.Undo();
        }

        private void DropDownUndo_Click(object sender, EventArgs e)
        {
            // The item's AttachItem is the step count. For example, the third item holds 3, so
            // Undo(3) is called.
            undomanager.Undo(((NMTagMenu<int>)sender).AttachItem);
        }

        private void DropDownRedo_Click(object sender, EventArgs e)
        {
            // Redoes the number of steps stored in the clicked item.
            undomanager.Redo(((NMTagMenu<int>)sender).AttachItem);
        }
        #endregion

        /// <summary>
        /// データが編集されている場合の保存チェックを行います。
        /// </summary>
        /// <returns>変更を破棄できる場合はTrue。</returns>
        private bool PermitClear()
        {
            // With no history, or when the stored save state ID matches the current undo state,
            // there is nothing to lose and the method returns true without asking.
            if (undomanager.UndoBuffer == null) return true;
            if (mididata.SaveStateID == undomanager.StateID) return true;

            // The default button is Cancel, so pressing Enter keeps the data. Choosing Yes saves
            // and proceeds, unless the user then cancels the Save As dialog.
            DialogResult result = MessageBox.Show("データが編集されています。" +
                 "データを保存しますか？", "Next MIDI", MessageBoxButtons.YesNoCancel,
                 MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
            // Yes saves and returns false only if the Save As dialog was cancelled. A save to an
            // existing path never sets saveCanceled, so it returns true. No returns true and
            // discards the changes. Cancel, or closing the box, returns false.
            switch (result)
            {
                case DialogResult.Yes:
                    saveCanceled = false;
                    Save();
                    return !saveCanceled;
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// SaveAs sets this when its dialog is cancelled, and PermitClear clears it before each
        /// save, so PermitClear can tell whether the save went through.
        /// </summary>
        private bool saveCanceled;

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved changes can stop the window from closing, so FormClosed and the port
            // shutdown run only after the user agrees.
            if (!PermitClear()) e.Cancel = true;
        }

        private void trackSelector_SizeChanged(object sender, EventArgs e)
        {
            // Restacks the left panel with 8-pixel gaps. For example, a selector at top 8 with
            // height 309 ends at 317, so the window selector moves to 325.
            windowSelector.Top = trackSelector.Bottom + 8;
            trackView.Top = windowSelector.Bottom + 8;
            markerList.Top = trackView.Bottom + 8;
        }

        private void windowSelector_SizeChanged(object sender, EventArgs e)
        {
            // Only the controls below the window selector move. The track selector stays where it
            // is.
            trackView.Top = windowSelector.Bottom + 8;
            markerList.Top = trackView.Bottom + 8;
        }

        private void tsbRedo_Click(object sender, EventArgs e)
        {
            // The redo split button's main click redoes one step.
            undomanager.Redo();
        }

        /// <summary>
        /// 同一和音のデータを取得する
        /// </summary>
        private NextMIDIData[] GetSameChord(NextMIDIData data)
        {
            // A chord is a run of notes on one track where each gap between them is under 30
            // ticks. The first loop steps backward to the run's first note, and the second loop
            // collects forward until a 30-tick window is empty. For example, from a note at 125
            // with notes at 100, 110, 125 and 200, the result is 100, 110 and 125.
            int tick_base = data.Tick;
            //大きめの値から始める
            int note_delta = 30;
            NextMIDINote[] note_array;
            //まず現在位置の最初期の音符を探す
            while (true)
            {
                // Looks at the 30 ticks just before tick_base. Element 0 is taken as the earliest
                // note found.
                note_array = mididata.GetData<NextMIDINote>
                    (data.BaseTrackID, tick_base - note_delta, tick_base - 1);
                if (note_array == null) break;
                if (note_array.Length == 0) break;
                tick_base = note_array[0].Tick;
            }
            List<NextMIDINote> temp_list = new List<NextMIDINote>();
            while (true)
            {
                // Collects the window starting at tick_base, then moves one tick past the last
                // note found. The starting note is included because its own tick lies in the first
                // window.
                note_array = mididata.GetData<NextMIDINote>
                    (data.BaseTrackID, tick_base, tick_base + note_delta - 1);
                if (note_array == null) break;
                if (note_array.Length == 0) break;
                temp_list.AddRange(note_array);
                tick_base = note_array[note_array.Length - 1].Tick + 1;
            }
            // Converts the list to the base element type that the selection methods take.
            return temp_list.ConvertAll<NextMIDIData>(param => param).ToArray();
        }

        private void nmmSelectNextChord_Click(object sender, EventArgs e)
        {
            NextMIDIData[] data_array = dataselect.GetSelectedData();
            if (data_array == null) return;
            if (data_array.Length == 0) return;
            if (!(data_array[0] is NextMIDINote)) return;
            NextMIDIData[] base_data_array = GetSameChord(data_array[0]);
            if (base_data_array == null) return;
            if (base_data_array.Length == 0) return;
            // Searches from one tick after the current chord's last note to the end of the song.
            // The chord of the first note found becomes the selection.
            NextMIDIData[] last_data_array =
                mididata.GetData(data_array[0].BaseTrackID,
                typeof(NextMIDINote),
                base_data_array[base_data_array.Length - 1].Tick + 1,
                mididata.TickLength);
            if (last_data_array != null && last_data_array.Length > 0)
            {
                dataselect.SetSelectedData(GetSameChord(last_data_array[0]));
            }
        }

        private void nmmControlPanel_Click(object sender, EventArgs e)
        {
            ShowWinControlPanel();
        }

        private void tsbBackToStart_Click(object sender, EventArgs e)
        {
            // Unlike the back and forward buttons, this does not call ViewRefresh.
            midiplay.PlayTick = 0;
        }
        #endregion

        #region delegate
        /// <summary>
        /// These delegates let handlers that may run off the UI thread pass control updates to
        /// Invoke.
        /// </summary>
        private delegate void SetCheckedCallback(bool IsChecked);
        private delegate void SetTextCallback(string SetText);
        private delegate void SetEnabledCallback(bool SetEnabled);
        #endregion
    }
}
