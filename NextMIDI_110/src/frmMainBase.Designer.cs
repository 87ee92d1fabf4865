using System.Windows.Forms;

namespace NextMIDI_110
{
    partial class frmMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Form
        //フォーム
        //menuStrip
        private MenuStrip menuStrip;

        //ファイルメニュー
        private ToolStripMenuItem nmmFile;
        private NextMIDIMenu nmmCreateNew;
        private NextMIDIMenu nmmOpen;
        private NextMIDIMenu nmmSave;
        private NextMIDIMenu nmmSaveAs;
        private ToolStripSeparator nmmFileExtendLine;
        private ToolStripSeparator toolStripMenuItem1;
        private NextMIDIMenu nmmExit;

        //編集メニュー
        private ToolStripMenuItem nmmEdit;
        private NextMIDIMenu nmmUndo;
        private NextMIDIMenu nmmRedo;
        private ToolStripSeparator toolStripMenuItem2;
        private NextMIDIMenu nmmCut;
        private NextMIDIMenu nmmCopy;
        private NextMIDIMenu nmmPaste;
        private NextMIDIMenu nmmDelete;
        private ToolStripSeparator toolStripMenuItem4;
        private NextMIDIMenu nmmSelectSameChord;
        private NextMIDIMenu nmmSelectLastChord;
        private NextMIDIMenu nmmSelectNextChord;
        private ToolStripSeparator nmmEditExtendLine;

        //入力メニュー
        private ToolStripMenuItem nmmInput;
        private NextMIDIMenu nmmPen;
        private NextMIDIMenu nmmSelRectangle;
        private ToolStripSeparator nmmInputExtendLine;

        //プレイヤーメニュー
        private ToolStripMenuItem nmmPlayer;
        private NextMIDIMenu nmmPlay;
        private NextMIDIMenu nmmStop;
        private NextMIDIMenu nmmRecord;
        private ToolStripSeparator toolStripSeparator3;
        private NextMIDIMenu nmmSendSoundOff;
        private ToolStripSeparator nmmPlayerExtendLine;

        //表示メニュー
        private ToolStripMenuItem nmmShow;
        private NextMIDIMenu nmmShowPiano;
        private NextMIDIMenu nmmShowNative;
        private ToolStripSeparator toolStripMenuItem3;
        private NextMIDIMenu nmmShowTrackList;
        private NextMIDIMenu nmmShowTrack;
        private NextMIDIMenu nmmShowClip;
        private NextMIDIMenu nmmShowStep;
        private NextMIDIMenu nmmControlPanel;
        private ToolStripSeparator nmmShowExtendLine;

        //配置メニュー
        private NextMIDIMenu nextMIDIMenu1;
        private NextMIDIMenu nmmWinLDock;
        private NextMIDIMenu nmmWinRDock;
        private NextMIDIMenu nmmWinDockReset;

        //オプションメニュー
        private ToolStripMenuItem nmmOption;
        private NextMIDIMenu nmmShowOption;
        private NextMIDIMenu nmmShowRight;
        private ToolStripSeparator nmmOptionExtendLine;

        //toolStrip
        private ToolStrip toolStrip;
        private ToolStripButton tsbCreateNew;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbBackToStart;
        private ToolStripButton tsbPlay;
        private ToolStripButton tsbStop;
        private ToolStripButton tsbBack;
        private ToolStripButton tsbFast;
        private ToolStripButton tsbRecord;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSplitButton tsbUndo;
        private ToolStripSplitButton tsbRedo;

        //左パネル
        private Panel panLeft;
        private TrackSelector trackSelector;
        private WindowSelector windowSelector;
        private TrackView trackView;
        private MarkerList markerList;

        //上パネル
        private Panel panTop;
        private Label lblPlayTempo;
        private Label lblPlayPosition;
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.nmmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.nmmFileExtendLine = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.nmmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.nmmEditExtendLine = new System.Windows.Forms.ToolStripSeparator();
            this.nmmInput = new System.Windows.Forms.ToolStripMenuItem();
            this.nmmInputExtendLine = new System.Windows.Forms.ToolStripSeparator();
            this.nmmPlayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.nmmPlayerExtendLine = new System.Windows.Forms.ToolStripSeparator();
            this.nmmShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.nmmShowExtendLine = new System.Windows.Forms.ToolStripSeparator();
            this.nmmOption = new System.Windows.Forms.ToolStripMenuItem();
            this.nmmOptionExtendLine = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbCreateNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBackToStart = new System.Windows.Forms.ToolStripButton();
            this.tsbBack = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tsbPlay = new System.Windows.Forms.ToolStripButton();
            this.tsbFast = new System.Windows.Forms.ToolStripButton();
            this.tsbRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbRedo = new System.Windows.Forms.ToolStripSplitButton();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.lblPlayTempo = new System.Windows.Forms.Label();
            this.lblPlayPosition = new System.Windows.Forms.Label();
            this.windowSelector = new NextMIDI_110.WindowSelector();
            this.markerList = new NextMIDI_110.MarkerList();
            this.trackView = new NextMIDI_110.TrackView();
            this.trackSelector = new NextMIDI_110.TrackSelector();
            this.nmmCreateNew = new NextMIDI_110.NextMIDIMenu();
            this.nmmOpen = new NextMIDI_110.NextMIDIMenu();
            this.nmmSave = new NextMIDI_110.NextMIDIMenu();
            this.nmmSaveAs = new NextMIDI_110.NextMIDIMenu();
            this.nmmExit = new NextMIDI_110.NextMIDIMenu();
            this.nmmUndo = new NextMIDI_110.NextMIDIMenu();
            this.nmmRedo = new NextMIDI_110.NextMIDIMenu();
            this.nmmCut = new NextMIDI_110.NextMIDIMenu();
            this.nmmCopy = new NextMIDI_110.NextMIDIMenu();
            this.nmmPaste = new NextMIDI_110.NextMIDIMenu();
            this.nmmDelete = new NextMIDI_110.NextMIDIMenu();
            this.nmmSelectSameChord = new NextMIDI_110.NextMIDIMenu();
            this.nmmSelectLastChord = new NextMIDI_110.NextMIDIMenu();
            this.nmmSelectNextChord = new NextMIDI_110.NextMIDIMenu();
            this.nmmPen = new NextMIDI_110.NextMIDIMenu();
            this.nmmSelRectangle = new NextMIDI_110.NextMIDIMenu();
            this.nmmPlay = new NextMIDI_110.NextMIDIMenu();
            this.nmmStop = new NextMIDI_110.NextMIDIMenu();
            this.nmmRecord = new NextMIDI_110.NextMIDIMenu();
            this.nmmSendSoundOff = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowPiano = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowNative = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowTrackList = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowTrack = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowClip = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowStep = new NextMIDI_110.NextMIDIMenu();
            this.nmmControlPanel = new NextMIDI_110.NextMIDIMenu();
            this.nextMIDIMenu1 = new NextMIDI_110.NextMIDIMenu();
            this.nmmWinLDock = new NextMIDI_110.NextMIDIMenu();
            this.nmmWinRDock = new NextMIDI_110.NextMIDIMenu();
            this.nmmWinDockReset = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowOption = new NextMIDI_110.NextMIDIMenu();
            this.nmmShowRight = new NextMIDI_110.NextMIDIMenu();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panLeft.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmFile,
            this.nmmEdit,
            this.nmmInput,
            this.nmmPlayer,
            this.nmmShow,
            this.nextMIDIMenu1,
            this.nmmOption});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1016, 24);
            this.menuStrip.TabIndex = 1;
            // 
            // nmmFile
            // 
            this.nmmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmCreateNew,
            this.nmmOpen,
            this.nmmSave,
            this.nmmSaveAs,
            this.nmmFileExtendLine,
            this.toolStripMenuItem1,
            this.nmmExit});
            this.nmmFile.Name = "nmmFile";
            this.nmmFile.Size = new System.Drawing.Size(66, 20);
            this.nmmFile.Text = "ファイル(&F)";
            // 
            // nmmFileExtendLine
            // 
            this.nmmFileExtendLine.Name = "nmmFileExtendLine";
            this.nmmFileExtendLine.Size = new System.Drawing.Size(177, 6);
            this.nmmFileExtendLine.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // nmmEdit
            // 
            this.nmmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmUndo,
            this.nmmRedo,
            this.toolStripMenuItem2,
            this.nmmCut,
            this.nmmCopy,
            this.nmmPaste,
            this.nmmDelete,
            this.toolStripMenuItem4,
            this.nmmSelectSameChord,
            this.nmmSelectLastChord,
            this.nmmSelectNextChord,
            this.nmmEditExtendLine});
            this.nmmEdit.Name = "nmmEdit";
            this.nmmEdit.Size = new System.Drawing.Size(56, 20);
            this.nmmEdit.Text = "編集(&E)";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(226, 6);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(226, 6);
            // 
            // nmmEditExtendLine
            // 
            this.nmmEditExtendLine.Name = "nmmEditExtendLine";
            this.nmmEditExtendLine.Size = new System.Drawing.Size(226, 6);
            this.nmmEditExtendLine.Visible = false;
            // 
            // nmmInput
            // 
            this.nmmInput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmPen,
            this.nmmSelRectangle,
            this.nmmInputExtendLine});
            this.nmmInput.Name = "nmmInput";
            this.nmmInput.Size = new System.Drawing.Size(52, 20);
            this.nmmInput.Text = "入力(&I)";
            // 
            // nmmInputExtendLine
            // 
            this.nmmInputExtendLine.Name = "nmmInputExtendLine";
            this.nmmInputExtendLine.Size = new System.Drawing.Size(157, 6);
            this.nmmInputExtendLine.Visible = false;
            // 
            // nmmPlayer
            // 
            this.nmmPlayer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmPlay,
            this.nmmStop,
            this.nmmRecord,
            this.toolStripSeparator3,
            this.nmmSendSoundOff,
            this.nmmPlayerExtendLine});
            this.nmmPlayer.Name = "nmmPlayer";
            this.nmmPlayer.Size = new System.Drawing.Size(56, 20);
            this.nmmPlayer.Text = "演奏(&P)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(162, 6);
            // 
            // nmmPlayerExtendLine
            // 
            this.nmmPlayerExtendLine.Name = "nmmPlayerExtendLine";
            this.nmmPlayerExtendLine.Size = new System.Drawing.Size(162, 6);
            this.nmmPlayerExtendLine.Visible = false;
            // 
            // nmmShow
            // 
            this.nmmShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmShowPiano,
            this.nmmShowNative,
            this.toolStripMenuItem3,
            this.nmmShowTrackList,
            this.nmmShowTrack,
            this.nmmShowClip,
            this.nmmShowStep,
            this.nmmControlPanel,
            this.nmmShowExtendLine});
            this.nmmShow.Name = "nmmShow";
            this.nmmShow.Size = new System.Drawing.Size(56, 20);
            this.nmmShow.Text = "表示(&S)";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(164, 6);
            // 
            // nmmShowExtendLine
            // 
            this.nmmShowExtendLine.Name = "nmmShowExtendLine";
            this.nmmShowExtendLine.Size = new System.Drawing.Size(164, 6);
            this.nmmShowExtendLine.Visible = false;
            // 
            // nmmOption
            // 
            this.nmmOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmShowOption,
            this.nmmShowRight,
            this.nmmOptionExtendLine});
            this.nmmOption.Name = "nmmOption";
            this.nmmOption.Size = new System.Drawing.Size(76, 20);
            this.nmmOption.Text = "オプション(&O)";
            // 
            // nmmOptionExtendLine
            // 
            this.nmmOptionExtendLine.Name = "nmmOptionExtendLine";
            this.nmmOptionExtendLine.Size = new System.Drawing.Size(157, 6);
            this.nmmOptionExtendLine.Visible = false;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreateNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparator1,
            this.tsbBackToStart,
            this.tsbBack,
            this.tsbStop,
            this.tsbPlay,
            this.tsbFast,
            this.tsbRecord,
            this.toolStripSeparator2,
            this.tsbUndo,
            this.tsbRedo});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1016, 25);
            this.toolStrip.TabIndex = 2;
            // 
            // tsbCreateNew
            // 
            this.tsbCreateNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCreateNew.Image = global::NextMIDI_110.Properties.Resources.tool_createnew;
            this.tsbCreateNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCreateNew.Name = "tsbCreateNew";
            this.tsbCreateNew.Size = new System.Drawing.Size(23, 22);
            this.tsbCreateNew.Text = "新規作成";
            this.tsbCreateNew.Click += new System.EventHandler(this.tsbCreateNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::NextMIDI_110.Properties.Resources.tool_open;
            this.tsbOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Text = "開く";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::NextMIDI_110.Properties.Resources.tool_save;
            this.tsbSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "保存";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbBackToStart
            // 
            this.tsbBackToStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBackToStart.Image = global::NextMIDI_110.Properties.Resources.backtostart32;
            this.tsbBackToStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbBackToStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBackToStart.Name = "tsbBackToStart";
            this.tsbBackToStart.Size = new System.Drawing.Size(23, 22);
            this.tsbBackToStart.Text = "最初に戻る";
            this.tsbBackToStart.Click += new System.EventHandler(this.tsbBackToStart_Click);
            // 
            // tsbBack
            // 
            this.tsbBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBack.Image = global::NextMIDI_110.Properties.Resources.backfs32;
            this.tsbBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBack.Name = "tsbBack";
            this.tsbBack.Size = new System.Drawing.Size(23, 22);
            this.tsbBack.Text = "戻る";
            this.tsbBack.Click += new System.EventHandler(this.tsbBack_Click);
            // 
            // tsbStop
            // 
            this.tsbStop.Checked = true;
            this.tsbStop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStop.Image = global::NextMIDI_110.Properties.Resources.stop32;
            this.tsbStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(23, 22);
            this.tsbStop.Text = "停止";
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tsbPlay
            // 
            this.tsbPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPlay.Image = global::NextMIDI_110.Properties.Resources.play32;
            this.tsbPlay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPlay.Name = "tsbPlay";
            this.tsbPlay.Size = new System.Drawing.Size(23, 22);
            this.tsbPlay.Text = "再生";
            this.tsbPlay.Click += new System.EventHandler(this.tsbPlay_Click);
            // 
            // tsbFast
            // 
            this.tsbFast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFast.Image = global::NextMIDI_110.Properties.Resources.playfs32;
            this.tsbFast.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbFast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFast.Name = "tsbFast";
            this.tsbFast.Size = new System.Drawing.Size(23, 22);
            this.tsbFast.Text = "進む";
            this.tsbFast.Click += new System.EventHandler(this.tsbFast_Click);
            // 
            // tsbRecord
            // 
            this.tsbRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRecord.Image = global::NextMIDI_110.Properties.Resources.record32;
            this.tsbRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRecord.Name = "tsbRecord";
            this.tsbRecord.Size = new System.Drawing.Size(23, 22);
            this.tsbRecord.Text = "記録";
            this.tsbRecord.Click += new System.EventHandler(this.tsbRecord_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Enabled = false;
            this.tsbUndo.Image = global::NextMIDI_110.Properties.Resources.undo32;
            this.tsbUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(31, 22);
            this.tsbUndo.Text = "元に戻す";
            this.tsbUndo.ButtonClick += new System.EventHandler(this.tsbUndo_ButtonClick);
            // 
            // tsbRedo
            // 
            this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRedo.Enabled = false;
            this.tsbRedo.Image = global::NextMIDI_110.Properties.Resources.redo32;
            this.tsbRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRedo.Name = "tsbRedo";
            this.tsbRedo.Size = new System.Drawing.Size(31, 22);
            this.tsbRedo.Text = "やり直し";
            this.tsbRedo.ButtonClick += new System.EventHandler(this.tsbRedo_Click);
            // 
            // panLeft
            // 
            this.panLeft.AutoScroll = true;
            this.panLeft.Controls.Add(this.windowSelector);
            this.panLeft.Controls.Add(this.markerList);
            this.panLeft.Controls.Add(this.trackView);
            this.panLeft.Controls.Add(this.trackSelector);
            this.panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeft.Location = new System.Drawing.Point(0, 49);
            this.panLeft.Name = "panLeft";
            this.panLeft.Size = new System.Drawing.Size(128, 661);
            this.panLeft.TabIndex = 11;
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.lblPlayTempo);
            this.panTop.Controls.Add(this.lblPlayPosition);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(128, 49);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(888, 16);
            this.panTop.TabIndex = 12;
            // 
            // lblPlayTempo
            // 
            this.lblPlayTempo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPlayTempo.Location = new System.Drawing.Point(0, 0);
            this.lblPlayTempo.Name = "lblPlayTempo";
            this.lblPlayTempo.Size = new System.Drawing.Size(64, 16);
            this.lblPlayTempo.TabIndex = 1;
            this.lblPlayTempo.Text = "Tempo 120";
            this.lblPlayTempo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPlayPosition
            // 
            this.lblPlayPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlayPosition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPlayPosition.Location = new System.Drawing.Point(64, 0);
            this.lblPlayPosition.Name = "lblPlayPosition";
            this.lblPlayPosition.Size = new System.Drawing.Size(824, 16);
            this.lblPlayPosition.TabIndex = 0;
            this.lblPlayPosition.Text = "0:0";
            this.lblPlayPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // windowSelector
            // 
            this.windowSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.windowSelector.Location = new System.Drawing.Point(8, 328);
            this.windowSelector.Name = "windowSelector";
            this.windowSelector.Size = new System.Drawing.Size(112, 121);
            this.windowSelector.TabIndex = 13;
            this.windowSelector.SizeChanged += new System.EventHandler(this.windowSelector_SizeChanged);
            // 
            // markerList
            // 
            this.markerList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.markerList.Location = new System.Drawing.Point(8, 544);
            this.markerList.MIDIDataSlot = null;
            this.markerList.MIDIPlaySlot = null;
            this.markerList.Name = "markerList";
            this.markerList.Size = new System.Drawing.Size(112, 112);
            this.markerList.TabIndex = 6;
            this.markerList.UndoManagerSlot = null;
            // 
            // trackView
            // 
            this.trackView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trackView.DataSelectSlot = null;
            this.trackView.Location = new System.Drawing.Point(8, 456);
            this.trackView.MIDIDataSlot = null;
            this.trackView.MIDIOutSlot = null;
            this.trackView.Name = "trackView";
            this.trackView.Size = new System.Drawing.Size(112, 81);
            this.trackView.TabIndex = 6;
            // 
            // trackSelector
            // 
            this.trackSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trackSelector.BackColor = System.Drawing.Color.White;
            this.trackSelector.DataSelectSlot = null;
            this.trackSelector.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.trackSelector.Location = new System.Drawing.Point(8, 8);
            this.trackSelector.MIDIDataSlot = null;
            this.trackSelector.Name = "trackSelector";
            this.trackSelector.Size = new System.Drawing.Size(112, 309);
            this.trackSelector.TabIndex = 6;
            this.trackSelector.SizeChanged += new System.EventHandler(this.trackSelector_SizeChanged);
            // 
            // nmmCreateNew
            // 
            this.nmmCreateNew.Image = global::NextMIDI_110.Properties.Resources.createnew;
            this.nmmCreateNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmCreateNew.Name = "nmmCreateNew";
            this.nmmCreateNew.NormalImage = global::NextMIDI_110.Properties.Resources.createnew;
            this.nmmCreateNew.SelectedImage = global::NextMIDI_110.Properties.Resources.createnewsel;
            this.nmmCreateNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.nmmCreateNew.Size = new System.Drawing.Size(180, 30);
            this.nmmCreateNew.Text = "新規作成(&N)";
            this.nmmCreateNew.Click += new System.EventHandler(this.nmmCreateNew_Click);
            // 
            // nmmOpen
            // 
            this.nmmOpen.Image = global::NextMIDI_110.Properties.Resources.open;
            this.nmmOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmOpen.Name = "nmmOpen";
            this.nmmOpen.NormalImage = global::NextMIDI_110.Properties.Resources.open;
            this.nmmOpen.SelectedImage = global::NextMIDI_110.Properties.Resources.opensel;
            this.nmmOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.nmmOpen.Size = new System.Drawing.Size(180, 30);
            this.nmmOpen.Text = "開く(&O)";
            this.nmmOpen.Click += new System.EventHandler(this.nmmOpen_Click);
            // 
            // nmmSave
            // 
            this.nmmSave.Image = global::NextMIDI_110.Properties.Resources.save;
            this.nmmSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmSave.Name = "nmmSave";
            this.nmmSave.NormalImage = global::NextMIDI_110.Properties.Resources.save;
            this.nmmSave.SelectedImage = global::NextMIDI_110.Properties.Resources.savesel;
            this.nmmSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.nmmSave.Size = new System.Drawing.Size(180, 30);
            this.nmmSave.Text = "保存(&S)";
            this.nmmSave.Click += new System.EventHandler(this.nmmSave_Click);
            // 
            // nmmSaveAs
            // 
            this.nmmSaveAs.Image = global::NextMIDI_110.Properties.Resources.saveas;
            this.nmmSaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmSaveAs.Name = "nmmSaveAs";
            this.nmmSaveAs.NormalImage = global::NextMIDI_110.Properties.Resources.saveas;
            this.nmmSaveAs.SelectedImage = global::NextMIDI_110.Properties.Resources.saveassel;
            this.nmmSaveAs.Size = new System.Drawing.Size(180, 30);
            this.nmmSaveAs.Text = "名前をつけて保存(&A)";
            this.nmmSaveAs.Click += new System.EventHandler(this.nmmSaveAs_Click);
            // 
            // nmmExit
            // 
            this.nmmExit.Image = global::NextMIDI_110.Properties.Resources.exit;
            this.nmmExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmExit.Name = "nmmExit";
            this.nmmExit.NormalImage = global::NextMIDI_110.Properties.Resources.exit;
            this.nmmExit.SelectedImage = global::NextMIDI_110.Properties.Resources.exitsel;
            this.nmmExit.Size = new System.Drawing.Size(180, 30);
            this.nmmExit.Text = "Next MIDIの終了(&E)";
            this.nmmExit.Click += new System.EventHandler(this.nmmExit_Click);
            // 
            // nmmUndo
            // 
            this.nmmUndo.Image = global::NextMIDI_110.Properties.Resources.undo;
            this.nmmUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmUndo.Name = "nmmUndo";
            this.nmmUndo.NormalImage = global::NextMIDI_110.Properties.Resources.undo;
            this.nmmUndo.SelectedImage = global::NextMIDI_110.Properties.Resources.undosel;
            this.nmmUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.nmmUndo.Size = new System.Drawing.Size(229, 30);
            this.nmmUndo.Text = "元に戻す(&U)";
            this.nmmUndo.Click += new System.EventHandler(this.nmmUndo_Click);
            // 
            // nmmRedo
            // 
            this.nmmRedo.Image = global::NextMIDI_110.Properties.Resources.redo;
            this.nmmRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmRedo.Name = "nmmRedo";
            this.nmmRedo.NormalImage = global::NextMIDI_110.Properties.Resources.redo;
            this.nmmRedo.SelectedImage = global::NextMIDI_110.Properties.Resources.redosel;
            this.nmmRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.nmmRedo.Size = new System.Drawing.Size(229, 30);
            this.nmmRedo.Text = "やり直し(&R)";
            this.nmmRedo.Click += new System.EventHandler(this.nmmRedo_Click);
            // 
            // nmmCut
            // 
            this.nmmCut.Image = global::NextMIDI_110.Properties.Resources.cut;
            this.nmmCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmCut.Name = "nmmCut";
            this.nmmCut.NormalImage = global::NextMIDI_110.Properties.Resources.cut;
            this.nmmCut.SelectedImage = global::NextMIDI_110.Properties.Resources.cutsel;
            this.nmmCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.nmmCut.Size = new System.Drawing.Size(229, 30);
            this.nmmCut.Text = "切り取り(&T)";
            this.nmmCut.Click += new System.EventHandler(this.nmmCut_Click);
            // 
            // nmmCopy
            // 
            this.nmmCopy.Image = global::NextMIDI_110.Properties.Resources.copy;
            this.nmmCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmCopy.Name = "nmmCopy";
            this.nmmCopy.NormalImage = global::NextMIDI_110.Properties.Resources.copy;
            this.nmmCopy.SelectedImage = global::NextMIDI_110.Properties.Resources.copysel;
            this.nmmCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.nmmCopy.Size = new System.Drawing.Size(229, 30);
            this.nmmCopy.Text = "コピー(&C)";
            this.nmmCopy.Click += new System.EventHandler(this.nmmCopy_Click);
            // 
            // nmmPaste
            // 
            this.nmmPaste.Image = global::NextMIDI_110.Properties.Resources.paste;
            this.nmmPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmPaste.Name = "nmmPaste";
            this.nmmPaste.NormalImage = global::NextMIDI_110.Properties.Resources.paste;
            this.nmmPaste.SelectedImage = global::NextMIDI_110.Properties.Resources.pastesel;
            this.nmmPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.nmmPaste.Size = new System.Drawing.Size(229, 30);
            this.nmmPaste.Text = "貼り付け(&P)";
            this.nmmPaste.Click += new System.EventHandler(this.nmmPaste_Click);
            // 
            // nmmDelete
            // 
            this.nmmDelete.Image = global::NextMIDI_110.Properties.Resources.delete;
            this.nmmDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmDelete.Name = "nmmDelete";
            this.nmmDelete.NormalImage = global::NextMIDI_110.Properties.Resources.delete;
            this.nmmDelete.SelectedImage = global::NextMIDI_110.Properties.Resources.deletesel;
            this.nmmDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.nmmDelete.Size = new System.Drawing.Size(229, 30);
            this.nmmDelete.Text = "削除(&D)";
            this.nmmDelete.Click += new System.EventHandler(this.nmmDelete_Click);
            // 
            // nmmSelectSameChord
            // 
            this.nmmSelectSameChord.Name = "nmmSelectSameChord";
            this.nmmSelectSameChord.NormalImage = null;
            this.nmmSelectSameChord.SelectedImage = null;
            this.nmmSelectSameChord.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.nmmSelectSameChord.Size = new System.Drawing.Size(229, 30);
            this.nmmSelectSameChord.Text = "同一和音を選択(&S)";
            this.nmmSelectSameChord.Click += new System.EventHandler(this.nmmSelectSameChord_Click);
            // 
            // nmmSelectLastChord
            // 
            this.nmmSelectLastChord.Name = "nmmSelectLastChord";
            this.nmmSelectLastChord.NormalImage = null;
            this.nmmSelectLastChord.SelectedImage = null;
            this.nmmSelectLastChord.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.nmmSelectLastChord.Size = new System.Drawing.Size(229, 30);
            this.nmmSelectLastChord.Text = "前の和音を選択(&N)";
            this.nmmSelectLastChord.Click += new System.EventHandler(this.nmmSelectLastChord_Click);
            // 
            // nmmSelectNextChord
            // 
            this.nmmSelectNextChord.Name = "nmmSelectNextChord";
            this.nmmSelectNextChord.NormalImage = null;
            this.nmmSelectNextChord.SelectedImage = null;
            this.nmmSelectNextChord.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.nmmSelectNextChord.Size = new System.Drawing.Size(229, 30);
            this.nmmSelectNextChord.Text = "次の和音を選択(&L)";
            this.nmmSelectNextChord.Click += new System.EventHandler(this.nmmSelectNextChord_Click);
            // 
            // nmmPen
            // 
            this.nmmPen.Checked = true;
            this.nmmPen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nmmPen.Image = global::NextMIDI_110.Properties.Resources.writepen;
            this.nmmPen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmPen.Name = "nmmPen";
            this.nmmPen.NormalImage = global::NextMIDI_110.Properties.Resources.writepen;
            this.nmmPen.SelectedImage = global::NextMIDI_110.Properties.Resources.writepensel;
            this.nmmPen.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.nmmPen.Size = new System.Drawing.Size(160, 30);
            this.nmmPen.Text = "入力(&I)";
            this.nmmPen.Click += new System.EventHandler(this.nmmPen_Click);
            // 
            // nmmSelRectangle
            // 
            this.nmmSelRectangle.Image = global::NextMIDI_110.Properties.Resources.selrectangle;
            this.nmmSelRectangle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmSelRectangle.Name = "nmmSelRectangle";
            this.nmmSelRectangle.NormalImage = global::NextMIDI_110.Properties.Resources.selrectangle;
            this.nmmSelRectangle.SelectedImage = global::NextMIDI_110.Properties.Resources.selrectanglesel;
            this.nmmSelRectangle.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.nmmSelRectangle.Size = new System.Drawing.Size(160, 30);
            this.nmmSelRectangle.Text = "矩形選択(&R)";
            this.nmmSelRectangle.Click += new System.EventHandler(this.nmmSelRectangle_Click);
            // 
            // nmmPlay
            // 
            this.nmmPlay.Image = global::NextMIDI_110.Properties.Resources.play;
            this.nmmPlay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmPlay.Name = "nmmPlay";
            this.nmmPlay.NormalImage = global::NextMIDI_110.Properties.Resources.play;
            this.nmmPlay.SelectedImage = global::NextMIDI_110.Properties.Resources.playsel;
            this.nmmPlay.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.nmmPlay.Size = new System.Drawing.Size(165, 30);
            this.nmmPlay.Text = "再生(&P)";
            this.nmmPlay.Click += new System.EventHandler(this.nmmPlay_Click);
            // 
            // nmmStop
            // 
            this.nmmStop.Checked = true;
            this.nmmStop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nmmStop.Image = global::NextMIDI_110.Properties.Resources.stop;
            this.nmmStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmStop.Name = "nmmStop";
            this.nmmStop.NormalImage = global::NextMIDI_110.Properties.Resources.stop;
            this.nmmStop.SelectedImage = global::NextMIDI_110.Properties.Resources.stopsel;
            this.nmmStop.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F5)));
            this.nmmStop.Size = new System.Drawing.Size(165, 30);
            this.nmmStop.Text = "停止(&S)";
            this.nmmStop.Click += new System.EventHandler(this.nmmStop_Click);
            // 
            // nmmRecord
            // 
            this.nmmRecord.Image = global::NextMIDI_110.Properties.Resources.record;
            this.nmmRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmRecord.Name = "nmmRecord";
            this.nmmRecord.NormalImage = global::NextMIDI_110.Properties.Resources.record;
            this.nmmRecord.SelectedImage = global::NextMIDI_110.Properties.Resources.recordsel;
            this.nmmRecord.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.nmmRecord.Size = new System.Drawing.Size(165, 30);
            this.nmmRecord.Text = "記録(&R)";
            this.nmmRecord.Click += new System.EventHandler(this.nmmRecord_Click);
            // 
            // nmmSendSoundOff
            // 
            this.nmmSendSoundOff.Name = "nmmSendSoundOff";
            this.nmmSendSoundOff.NormalImage = null;
            this.nmmSendSoundOff.SelectedImage = null;
            this.nmmSendSoundOff.Size = new System.Drawing.Size(165, 30);
            this.nmmSendSoundOff.Text = "オールサウンドオフ";
            this.nmmSendSoundOff.Click += new System.EventHandler(this.nmmSendSoundOff_Click);
            // 
            // nmmShowPiano
            // 
            this.nmmShowPiano.Image = global::NextMIDI_110.Properties.Resources.piano;
            this.nmmShowPiano.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmShowPiano.Name = "nmmShowPiano";
            this.nmmShowPiano.NormalImage = global::NextMIDI_110.Properties.Resources.piano;
            this.nmmShowPiano.SelectedImage = global::NextMIDI_110.Properties.Resources.pianosel;
            this.nmmShowPiano.Size = new System.Drawing.Size(167, 30);
            this.nmmShowPiano.Text = "ピアノロール(&P)";
            this.nmmShowPiano.Click += new System.EventHandler(this.nmmShowPiano_Click);
            // 
            // nmmShowNative
            // 
            this.nmmShowNative.Image = global::NextMIDI_110.Properties.Resources.native;
            this.nmmShowNative.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmShowNative.Name = "nmmShowNative";
            this.nmmShowNative.NormalImage = global::NextMIDI_110.Properties.Resources.native;
            this.nmmShowNative.SelectedImage = global::NextMIDI_110.Properties.Resources.nativesel;
            this.nmmShowNative.Size = new System.Drawing.Size(167, 30);
            this.nmmShowNative.Text = "数値入力(&N)";
            this.nmmShowNative.Click += new System.EventHandler(this.nmmShowNative_Click);
            // 
            // nmmShowTrackList
            // 
            this.nmmShowTrackList.Name = "nmmShowTrackList";
            this.nmmShowTrackList.NormalImage = null;
            this.nmmShowTrackList.SelectedImage = null;
            this.nmmShowTrackList.Size = new System.Drawing.Size(167, 30);
            this.nmmShowTrackList.Text = "トラックリスト(&L)";
            this.nmmShowTrackList.Visible = false;
            this.nmmShowTrackList.Click += new System.EventHandler(this.nmmShowTrackList_Click);
            // 
            // nmmShowTrack
            // 
            this.nmmShowTrack.Image = global::NextMIDI_110.Properties.Resources.track;
            this.nmmShowTrack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmShowTrack.Name = "nmmShowTrack";
            this.nmmShowTrack.NormalImage = global::NextMIDI_110.Properties.Resources.track;
            this.nmmShowTrack.SelectedImage = global::NextMIDI_110.Properties.Resources.tracksel;
            this.nmmShowTrack.Size = new System.Drawing.Size(167, 30);
            this.nmmShowTrack.Text = "トラックウィンドウ(&T)";
            this.nmmShowTrack.Click += new System.EventHandler(this.nmmShowTrack_Click);
            // 
            // nmmShowClip
            // 
            this.nmmShowClip.Image = global::NextMIDI_110.Properties.Resources.clip;
            this.nmmShowClip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmShowClip.Name = "nmmShowClip";
            this.nmmShowClip.NormalImage = global::NextMIDI_110.Properties.Resources.clip;
            this.nmmShowClip.SelectedImage = global::NextMIDI_110.Properties.Resources.clipsel;
            this.nmmShowClip.Size = new System.Drawing.Size(167, 30);
            this.nmmShowClip.Text = "クリップボード(&C)";
            this.nmmShowClip.Click += new System.EventHandler(this.nmmShowClip_Click);
            // 
            // nmmShowStep
            // 
            this.nmmShowStep.Image = global::NextMIDI_110.Properties.Resources.step;
            this.nmmShowStep.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmShowStep.Name = "nmmShowStep";
            this.nmmShowStep.NormalImage = global::NextMIDI_110.Properties.Resources.step;
            this.nmmShowStep.SelectedImage = global::NextMIDI_110.Properties.Resources.stepsel;
            this.nmmShowStep.Size = new System.Drawing.Size(167, 30);
            this.nmmShowStep.Text = "ステップ入力(&S)";
            this.nmmShowStep.Click += new System.EventHandler(this.nmmShowStep_Click);
            // 
            // nmmControlPanel
            // 
            this.nmmControlPanel.Name = "nmmControlPanel";
            this.nmmControlPanel.NormalImage = null;
            this.nmmControlPanel.SelectedImage = null;
            this.nmmControlPanel.Size = new System.Drawing.Size(167, 30);
            this.nmmControlPanel.Text = "ピアノロール設定";
            this.nmmControlPanel.Click += new System.EventHandler(this.nmmControlPanel_Click);
            // 
            // nextMIDIMenu1
            // 
            this.nextMIDIMenu1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmWinLDock,
            this.nmmWinRDock,
            this.nmmWinDockReset});
            this.nextMIDIMenu1.Name = "nextMIDIMenu1";
            this.nextMIDIMenu1.NormalImage = null;
            this.nextMIDIMenu1.SelectedImage = null;
            this.nextMIDIMenu1.Size = new System.Drawing.Size(57, 20);
            this.nextMIDIMenu1.Text = "配置(&D)";
            // 
            // nmmWinLDock
            // 
            this.nmmWinLDock.Name = "nmmWinLDock";
            this.nmmWinLDock.NormalImage = null;
            this.nmmWinLDock.SelectedImage = null;
            this.nmmWinLDock.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Left)));
            this.nmmWinLDock.Size = new System.Drawing.Size(214, 22);
            this.nmmWinLDock.Text = "左端に設定";
            this.nmmWinLDock.Click += new System.EventHandler(this.nmmWinLDock_Click);
            // 
            // nmmWinRDock
            // 
            this.nmmWinRDock.Name = "nmmWinRDock";
            this.nmmWinRDock.NormalImage = null;
            this.nmmWinRDock.SelectedImage = null;
            this.nmmWinRDock.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Right)));
            this.nmmWinRDock.Size = new System.Drawing.Size(214, 22);
            this.nmmWinRDock.Text = "右端に設定";
            this.nmmWinRDock.Click += new System.EventHandler(this.nmmWinRDock_Click);
            // 
            // nmmWinDockReset
            // 
            this.nmmWinDockReset.Name = "nmmWinDockReset";
            this.nmmWinDockReset.NormalImage = null;
            this.nmmWinDockReset.SelectedImage = null;
            this.nmmWinDockReset.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Up)));
            this.nmmWinDockReset.Size = new System.Drawing.Size(214, 22);
            this.nmmWinDockReset.Text = "設定解除";
            this.nmmWinDockReset.Click += new System.EventHandler(this.nmmWinDockReset_Click);
            // 
            // nmmShowOption
            // 
            this.nmmShowOption.Image = global::NextMIDI_110.Properties.Resources.option;
            this.nmmShowOption.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmShowOption.Name = "nmmShowOption";
            this.nmmShowOption.NormalImage = global::NextMIDI_110.Properties.Resources.option;
            this.nmmShowOption.SelectedImage = global::NextMIDI_110.Properties.Resources.optionsel;
            this.nmmShowOption.Size = new System.Drawing.Size(160, 30);
            this.nmmShowOption.Text = "オプション(&O)";
            this.nmmShowOption.Click += new System.EventHandler(this.nmmShowOption_Click);
            // 
            // nmmShowRight
            // 
            this.nmmShowRight.Image = global::NextMIDI_110.Properties.Resources.right;
            this.nmmShowRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nmmShowRight.Name = "nmmShowRight";
            this.nmmShowRight.NormalImage = global::NextMIDI_110.Properties.Resources.right;
            this.nmmShowRight.SelectedImage = global::NextMIDI_110.Properties.Resources.rightsel;
            this.nmmShowRight.Size = new System.Drawing.Size(160, 30);
            this.nmmShowRight.Text = "著作権情報(&R)";
            this.nmmShowRight.Click += new System.EventHandler(this.nmmShowRight_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 710);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "frmMain";
            this.Text = "Next MIDI";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panLeft.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region UI鯖
        private Wrapper.NextMIDIWrapper nextmidi_w = new Wrapper.NextMIDIWrapper();
        private Wrapper.MIDIDataWrapper mididata_w = new Wrapper.MIDIDataWrapper();
        private Wrapper.MIDIDataManagerWrapper mididatamanager_w =
            new Wrapper.MIDIDataManagerWrapper();
        private Wrapper.MIDIPlayWrapper midiplay_w = new Wrapper.MIDIPlayWrapper();
        private Wrapper.MIDIOutWrapper midiout_w = new Wrapper.MIDIOutWrapper();
        private Wrapper.MIDIThruWrapper midithru_w = new Wrapper.MIDIThruWrapper();
        private Wrapper.MIDIInWrapper midiin_w = new Wrapper.MIDIInWrapper();
        private Wrapper.TempoMapWrapper tempomap_w =
            new Wrapper.TempoMapWrapper();
        private Wrapper.TickManagerWrapper tickmanager_w =
            new Wrapper.TickManagerWrapper();
        private Wrapper.TimeSigWrapper timesig_w = new Wrapper.TimeSigWrapper();
        private Wrapper.InstMapListWrapper instmaplist_w =
            new Wrapper.InstMapListWrapper();
        private Wrapper.DataManagerWrapper datamanager_w =
            new Wrapper.DataManagerWrapper();
        private Wrapper.DataSelectWrapper dataselect_w =
            new Wrapper.DataSelectWrapper();
        private Wrapper.UndoManagerWrapper undomanager_w =
            new Wrapper.UndoManagerWrapper();
        private Wrapper.PCCWrapper pcc_w = new Wrapper.PCCWrapper();
        private Wrapper.MasterTimeWrapper mastertime_w =
            new Wrapper.MasterTimeWrapper();
        private Wrapper.MainWindowWrapper mainwindow_w = new Wrapper.MainWindowWrapper();
        #endregion

        #region データ
        private Data.MIDIData mididata = new Data.MIDIData();
        private DataManager datamanager = new DataManager();
        private Data.DataSelect dataselect = new Data.DataSelect();
        private MIDIOutPort.MIDIOut midiout = new MIDIOutPort.MIDIOut();
        private MIDIThru midithru = new MIDIThru();
        private MIDIInPort.MIDIIn midiin = new MIDIInPort.MIDIIn();
        private MasterTime mastertime = new MasterTime();
        private Instrument.InstMapList instmaplist = new Instrument.InstMapList();
        private MIDIPlay midiplay = new MIDIPlay();
        private PluginManager pluginmanager = new PluginManager();
        private UndoManager undomanager = new UndoManager();
        private MIDIDataManager mididatamanager = new MIDIDataManager();
        private NoteList notelist = new NoteList();
        private Data.TickManager tickmanager = new Data.TickManager();
        private Data.TimeSig timesig = new Data.TimeSig();
        private Data.TempoMap tempomap = new Data.TempoMap();
        private PCCMath pccmath = new PCCMath();
        private NMConfig nmconfig = new NMConfig();
        private EffectorManager effectormanager = new EffectorManager();
        private PianoRoleProperty pianoroleproperty = new PianoRoleProperty();
        #endregion

        #region 子ウィンドウインスタンス
        private frmPiano[] winPiano = new frmPiano[256];
        private frmNative[] winNative = new frmNative[256];
        private frmTrack winTrack = null;
        private frmClip winClip = null;
        private frmStep winStep = null;
        private frmOption winOption = null;
        private frmRight winRight = null;
        private frmTrackList winTrackList = null;
        private frmControlPanel winControlPanel = null;
        #endregion

        private System.Threading.Thread MIDIOutThread;
	}
}
