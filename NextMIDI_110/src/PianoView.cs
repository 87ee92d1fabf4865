/*
 * Draws and edits a piano roll for one track: a ruler with measure numbers and markers, a keyboard
 * strip, the note grid, and a controller lane whose events are shown as steps. It works on
 * collaborators passed in through the Slot properties and PianoRolePropertySlot: song data, time
 * signature, tick math, selection, playback, MIDI output, undo and curve shapes. XToMTime turns a
 * pixel into a measure and tick by walking beats from the first visible beat IShowX, and MTimeToX
 * turns a time back into pixels, using VBeatLen and VNoteHeight for the sizes. The mouse handlers
 * share drag state in fields such as MMusicX, MDragStartX and the selection rectangle; the paint
 * handlers read it for previews, and MouseUp applies it and records an undo state. ReDraw repaints
 * the ruler, roll and controller panels once the collaborators are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NextMIDI110;
using NextMIDI110.DataElement;
using NextMIDI_110.Data;
using NextMIDI_110.MIDIOutPort;
using NextMIDI_110.Properties;

namespace NextMIDI_110
{
    public partial class PianoView : UserControl
    {
        /// <summary>
        /// Snap grid passed to XToMTime when MouseMove turns the cursor x into MMusicX. MouseDown
        /// converts with grid 0 instead, so a drag is measured from an unsnapped start tick to a
        /// snapped current tick.
        /// </summary>
        int AGridSize = 32;
        /// <summary>
        /// Length in ticks given to each note inserted by a click in pen mode 0. With AnPerQN 480
        /// this is one quarter note; the value is not scaled by AnPerQN.
        /// </summary>
        int SetNoteTick = 480;

        /// <summary>
        /// Follow-playback flag read by ReDraw; while it is true the view pages forward as the play
        /// position passes the right edge. The menu handler sets it to true.
        /// </summary>
        bool ViewPlay = true;
        /// <summary>
        /// Selects the controller lane input: true writes one point per click, false draws a
        /// two-click curve shaped by CnWriteMode. nmmWritePoint_Click and ControlMenu_Click switch
        /// it.
        /// </summary>
        bool CnWritePoint = true;
        /// <summary>
        /// Snap grid for controller lane positions and the spacing of curve points; a curve tests
        /// one candidate point every AnPerQN*4/CnGridSize ticks, which is 30 ticks with AnPerQN
        /// 480.
        /// </summary>
        int CnGridSize = 64;
        /// <summary>
        /// Smallest change in controller value between two written curve points. With 2, a curve
        /// that moves by 1 per step writes a point only every second step.
        /// </summary>
        int CnPGridSize = 2;

        /// <summary>
        /// Status text rebuilt by picCenter_MouseMove before it raises StatusChanged; read through
        /// Status_NoteHeight and Status_MTime.
        /// </summary>
        string p_Status_NoteHeight = "";
        string p_Status_MTime = "";

        /// <summary>
        /// When true, picCenter_Paint leaves out the shading of black-key rows; nothing else in
        /// this class reads it.
        /// </summary>
        private bool p_IsDrumTrack = false;
        public bool IsDrumTrack
        {
            get { return p_IsDrumTrack; }
            set { p_IsDrumTrack = value; }
        }
        /// <summary>
        /// Collaborators handed in through the Slot properties. The class creates none of them, so
        /// each stays null until set, and many handlers return early while one they need is still
        /// null.
        /// </summary>
        private TimeSig p_TimeSig = null;
        private MIDIData p_MIDIData = null;
        private DataSelect p_DataSelect = null;
        private DataManager p_DataManager = null;
        private TickManager p_TickManager = null;
        private MIDIOut p_MIDIOutSlot = null;
        private MIDIPlay p_MIDIPlay = null;
        private UndoManager p_UndoManager = null;
        private PCCMath p_PCCMath = null;
        private EffectorManager p_EffectorManager = null;
        private PianoRoleProperty p_PianoRoleProperty = null;
        /// <summary>
        /// ID passed to DataSelect to find the viewed track and to read and set the cursor tick;
        /// nmmChangeSyncID_Click changes it and pushes it into DataSelect.ActiveSyncID.
        /// </summary>
        private int p_WSyncID = 0;
        /// <summary>
        /// Notes to draw and hit-test. Paint and the mouse handlers cast every element to
        /// NextMIDINote, so the array is expected to hold notes only; setting it does not repaint.
        /// </summary>
        private NextMIDIData[] p_NoteData = null;
        /// <summary>
        /// Markers drawn under the measure numbers in the ruler.
        /// </summary>
        private MIDIMarker[] p_MarkerData = null;
        /// <summary>
        /// Controller events for the lane; picControl_Paint shows only those whose DType equals
        /// p_ControlID and, for IMultiData items, whose MultiID equals p_MultiID.
        /// </summary>
        private NextMIDIData[] p_ControlData = null;

        public PCCMath PCCMathSlot
        {
            get { return p_PCCMath; }
            set { p_PCCMath = value; }
        }

        /// <summary>
        /// Member pens and brushes used when painting picCenter and picControl. picWidth_Paint
        /// declares local pens with the same names, which hide these inside that method.
        /// </summary>
        Pen BPen = new Pen(Color.FromArgb(128, 128, 255));
		Pen GPen = new Pen(Color.LightGray);
		Pen RPen = new Pen(Color.FromArgb(255, 128, 128));

		Brush bpenbrush = new SolidBrush(Color.FromArgb(128, 128, 255));
		Brush gpenbrush = Brushes.LightGray;
		Brush rpenbrush = new SolidBrush(Color.FromArgb(255, 128, 128));

        /// <summary>
        /// Fill for the rows of black-key pitches in picCenter_Paint.
        /// </summary>
        SolidBrush backline = new SolidBrush(Color.FromArgb(240, 240, 240));

        /// <summary>
        /// Pitch under the cursor before the latest mouse event, used to notice a change of pitch
        /// during a drag.
        /// </summary>
        byte LMHeight;

        /// <summary>
        /// Index of the first visible beat, counted over the whole song. It is the horizontal
        /// scrollbar value and the start of every beat walk in XToMTime and the paint methods.
        /// </summary>
        int IShowX;
        /// <summary>
        /// Number of pitch rows scrolled down from 127; the top row shows pitch 127 - IShowY.
        /// </summary>
        int IShowY;

        /// <summary>
        /// Tick and pitch where the left button went down. MouseUp and the drag preview subtract
        /// them from MMusicX and MMusicY to get the drag distance.
        /// </summary>
        int MDragStartX;
        int MDragStartY;
        /// <summary>
        /// Set by MouseMove once the cursor leaves the start tick or pitch; MouseUp moves,
        /// lengthens or selects only when it is set, and then clears it.
        /// </summary>
        bool MDragging=false;
        /// <summary>
        /// Chosen by hovering, not by the click: the last MouseMove without a button decides
        /// whether the next drag lengthens or moves the selection.
        /// </summary>
        bool MNoteLengthen = false;
        /// <summary>
        /// Whether the last pen-0 click landed on a note; false leads MouseDown to insert a new
        /// note.
        /// </summary>
        bool MOverNote;
        /// <summary>
        /// Raw pixel position of the last mouse event in picCenter or the ruler; the marker and
        /// time-signature menu items use MouseX.
        /// </summary>
        int MouseX;
        int MouseY;
        /// <summary>
        /// Absolute tick (tick sum) and pitch 0..127 under the cursor, updated by MouseDown and
        /// MouseMove.
        /// </summary>
        int MMusicX;
        int MMusicY;
        

        /// <summary>
        /// Selection rectangle in absolute ticks and pitches. MouseUp orders it with AdjustRegion,
        /// after which start is not above end on either axis.
        /// </summary>
        int SelectStartX;
        int SelectStartY;
        int SelectEndX;
        int SelectEndY;
        /// <summary>
        /// True once a rectangle has been dragged out; paint draws it and the hover test checks it
        /// only while it is set.
        /// </summary>
        bool RegionSelect;
        /// <summary>
        /// True when the current drag began inside the rectangle, so the drag moves the rectangle
        /// and its notes instead of drawing a new one.
        /// </summary>
        bool RegionMove;

        /// <summary>
        /// Two-click curve state: FControlDrawing is true between the first and second click. The X
        /// values are pixels in the lane and the Y values are controller values, 127 at the top.
        /// </summary>
        bool FControlDrawing;
        int FControlDrawStartX;
        int FControlDrawStartY;
        int FControlDrawEndX;
        int FControlDrawEndY;

        /// <summary>
        /// Curve ID from the clicked ControlMenu, passed to PCCMath.GetPCCLevel for both the
        /// preview and the written points.
        /// </summary>
        int CnWriteMode;
        /// <summary>
        /// DType of the controller shown and edited in the lane, taken from the last controllable
        /// data menu item clicked.
        /// </summary>
        int p_ControlID;
        /// <summary>
        /// MultiID that IMultiData controller events must also match to be shown or replaced.
        /// </summary>
        int p_MultiID;

        /// <summary>
        /// Menu item whose node creates new controller events and whose text names the lane; lane
        /// input does nothing while it is null.
        /// </summary>
        NativeDataMenu p_CurrentControl;

        public PianoView()
        {
            InitializeComponent();
            // Starts the vertical scroll centered in the 0..127 pitch range.
            vsbPosition.Value = (vsbPosition.Maximum - vsbPosition.LargeChange) / 2;
        }

        #region PianoView.ReDraw()

        /// <summary>
        /// Refreshes the ruler, piano roll, controller lane and lane name together, after first
        /// paging the view when playback has run off the right edge. It does nothing until
        /// MIDIPlay, TickManager and TimeSig are set.
        /// </summary>
        public void ReDraw()
        {
            if (p_MIDIPlay == null) return;
            if (p_TickManager == null) return;
            if (p_TimeSig == null) return;

            if (ViewPlay)
            {
                // Follow-playback mode: once the play position passes the right edge, the view
                // jumps so that the measure holding that edge becomes the first visible measure.
                if (p_MIDIPlay.Playing == true && p_MIDIPlay.PlayTick >= p_TickManager.MTimeToTickSum(XToMTime(picCenter.Width, 0)))
                {

                    // t is the measure and tick at the right edge, so its measure becomes the new
                    // first measure. For example, if the edge lies in measure 5, both values
                    // become BeatSum(4), the index of that measure's first beat.
                    SequentialTime t = XToMTime(picCenter.Width, 0);
                    hsbPosition.Value = p_TimeSig.BeatSum(t.Measure - 1);
                    // IShowX is set directly as well, because assigning the scrollbar Value does
                    // not raise the Scroll event that normally updates it.
                    IShowX = p_TimeSig.BeatSum(t.Measure - 1);

                }
            }

            picWidth.Refresh();
            picCenter.Refresh();
            picControl.Refresh();
            picControlName.Refresh();
        }

        #endregion

        #region コンテクストメニュー処理

        /// <summary>
        /// Builds the menu item for a data-tree node recursively. It returns true when the node, or
        /// something under it, can be used as a controller lane; submenus that return false are
        /// left out.
        /// </summary>
        private bool AddMenu(NativeDataMenu menu, Node node)
        {

            try
            {
                bool Temp = false;
                DataNode dn = (DataNode)node;

                // The node is attached and the Click handler is wired before the children are
                // known, so a kept submenu item also reacts to clicks through DataMenu_Clicked.
                menu.AttachNode = dn;
                menu.Text = dn.ViewName;

                menu.Click += new System.EventHandler(this.DataMenu_Clicked);

                Node[] Nodes = dn.Items;

                if (Nodes != null)
                {
                    // Sized for every child, but only children that return true are added to the
                    // dropdown; the others stay unused in the array.
                    NativeDataMenu[] Menus = new NativeDataMenu[Nodes.Length];

                    for (int X = 0; X < Nodes.Length; X++)
                    {
                        if (Nodes[X] != null)
                        {
                            Menus[X] = new NativeDataMenu();

                            // Recursion follows the depth of the tree; a child subtree with no
                            // controllable leaf returns false and is not added.
                            if (AddMenu(Menus[X], Nodes[X]))
                            {
                                Temp = true;

                                menu.DropDownItems.Add(Menus[X]);
                            }
                        }
                    }
                }

                // A node with at least one kept child is kept without checking its own instance.
                if (Temp)
                {
                    return true;
                }

                // A leaf is kept only when the instance it creates is IControllable. Any exception
                // in the node or its children drops the item.
                if (menu.AttachNode.CreateInstance() is IControllable)
                {
                    return true;
                }

            }
            catch
            {

            }

            return false;

        }

        #endregion

        #region 同期用シグナル・プロパティ
        //----------同期用シグナル・プロパティ----------

        //データが更新された際に送信する
        public event EventHandler DataChanged;
        /// <summary>
        /// Raised after changes to notes, the selection, the lane's controller or the sync ID, so
        /// that owners can refresh other views.
        /// </summary>
        protected void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new System.EventArgs());
            }
        }

        //ステータスバーに表示する情報が変更された
        public event EventHandler StatusChanged;
        /// <summary>
        /// Raised by picCenter_MouseMove after the status strings are rebuilt.
        /// </summary>
        protected void OnStatusChanged()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, new System.EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// Converts an x pixel in the view into a measure and tick. It walks beat by beat from the
        /// first visible beat IShowX until it reaches the beat that holds the pixel. AdjustLevel is
        /// passed to MTimeAdjust as the snap grid; 0 is used throughout for an unsnapped time.
        /// </summary>
        private SequentialTime XToMTime(int mX, int AdjustLevel)
        {
            SequentialTime TempST;

            TempST.Measure = 0;
            TempST.Tick = 0;

            if (p_TimeSig == null) { return TempST; }
            if (p_MIDIData == null) { return TempST; }
            if (p_TickManager == null) { return TempST; }
            if (p_PianoRoleProperty == null) { return TempST; }

            // MTimeX is the absolute beat index being tested, starting at the first visible beat.
            int MTimeX = IShowX;

            int BarL = 0;
            int TimeX = 0;

            // The loop has no upper bound and ends only once BarL passes mX, so the beat width
            // computed below must be at least one pixel or BarL never grows. A negative mX stops
            // at the first beat with a negative pixel offset, which gives a tick before that beat.
            while (true)
            {
                // TimeX keeps the left pixel of the beat about to be measured.
                TimeX = BarL;

                // One beat's width in pixels is 4*VBeatLen/denominator. For example, VBeatLen 32
                // with a denominator of 8 gives 16 pixels per beat.
                BarL += 4 * p_PianoRoleProperty.VBeatLen / p_TimeSig.GetTSP(p_TimeSig.ReturnBar(MTimeX));

                // Example: VBeatLen 32 in 4/4 with IShowX at a measure start and mX 70. BarL
                // reaches 32, 64, then 96 > 70, so the pixel is in the third beat with TimeX 64;
                // with AnPerQN 480 the tick is 2*480 + 6*480/32 = 1050 within that measure.
                if (BarL > mX)
                {
                    int MTimeB = p_TimeSig.ReturnBar(MTimeX);
                    // The beat index within the measure, counted from that measure's first beat.
                    int MTimeB2 = MTimeX - p_TimeSig.BeatSum(MTimeB - 1);

                    // The ticks before this beat within the measure. For example, with AnPerQN 480
                    // and denominator 4, beat 2 starts at 2*480*4/4 = 960 ticks.
                    int TickL = MTimeB2 * p_MIDIData.AnPerQN * 4 / p_TimeSig.GetTSP(MTimeB);
                    // Adds the pixel offset within the beat, scaled so that VBeatLen pixels equal
                    // one quarter note's AnPerQN ticks.
                    TickL += (mX - TimeX) * p_MIDIData.AnPerQN / p_PianoRoleProperty.VBeatLen;

                    // The measure and the tick inside it go through MTimeAdjust, which applies the
                    // AdjustLevel grid.
                    TempST = p_TickManager.MTimeAdjust(MTimeB, TickL, AdjustLevel);

                    return TempST;
                }
                MTimeX++;
            }
        }

        /// <summary>
        /// Converts a measure and tick into an x pixel relative to the left edge of the view. A
        /// time before the left edge returns 0, so such items are clamped to the edge and are not
        /// drawn off-screen to the left.
        /// </summary>
        private int MTimeToX(int tBar, int tTick)
        {
            if (p_TickManager == null) { return 0; }
            if (p_MIDIData == null) { return 0; }
            if (p_TimeSig == null) { return 0; }
            if (p_PianoRoleProperty == null) { return 0; }

            // Temp1 is the unsnapped time at the left edge; the comparison below converts the edge
            // again instead of reusing it.
            SequentialTime Temp1 = XToMTime(0, 0);

            // Compares absolute ticks, so a time exactly at the left edge passes and the
            // arithmetic below places it at x 0.
            if (p_TickManager.MTimeToTickSum(XToMTime(0, 0)) > (p_TickManager.MTimeToTickSum(tBar,tTick)))
            {
                return 0;
            }

            int MTimeA = Temp1.Measure;

            // Starts negative when the left edge falls partway into a measure, so that the measure
            // loop below can add whole measures from the start of that measure.
            int TimeX = -Temp1.Tick * p_PianoRoleProperty.VBeatLen / p_MIDIData.AnPerQN;

            // Adds whole measures from the left-edge measure up to but not including tBar.
            // Example: left edge at measure 2 tick 240, target measure 3 tick 120, 4/4, VBeatLen
            // 32, AnPerQN 480 gives -16 + 128 + 8 = 120 pixels.
            for (int X = MTimeA; X < tBar; X++)
            {

                // Width of one whole measure: its number of beats times the beat width. For
                // example, 3/4 with VBeatLen 32 gives 3*32*4/4 = 96 pixels.
                TimeX += p_TimeSig.GetTSC(X) * p_PianoRoleProperty.VBeatLen * 4 / p_TimeSig.GetTSP(X);

            }

            // Ticks inside the target measure convert at VBeatLen pixels per AnPerQN ticks,
            // whatever the denominator.
            TimeX += tTick * p_PianoRoleProperty.VBeatLen / p_MIDIData.AnPerQN;

            return TimeX;

        }

        /// <summary>
        /// Overload for SequentialTime values, such as those returned by MTimeAdjust.
        /// </summary>
        private int MTimeToX(SequentialTime tST)
        {
            return MTimeToX(tST.Measure, tST.Tick);
        }

        /// <summary>
        /// Builds the context menu groups from the collaborators: the data tree under nmmData, one
        /// curve item per PCC under nmmCurve, and one item per effector below the separator
        /// nmmPianoLine1. It needs the Slot properties set first to add anything.
        /// </summary>
        public void InitSetting()
        {
            // The data menu is emptied and rebuilt from the root node; AddMenu drops branches
            // without controllable data.
            nmmData.DropDownItems.Clear();

            if (p_DataManager != null)
            {
                if (p_DataManager.DataTree != null)
                {
                    if (p_DataManager.DataTree.RootNode != null)
                    {
                        AddMenu(nmmData, p_DataManager.DataTree.RootNode);
                    }
                }
            }

            if (p_PCCMath != null)
            {
                ControlMenu CTemp;

                for (int X = 0; X < p_PCCMath.PCCCount; X++)
                {
                    // GetPCCID maps the position X to a curve ID, and that ID is stored on the
                    // item so ControlMenu_Click can hand it to CnWriteMode.
                    PCCInfo PTemp = p_PCCMath.GetPCCInfo(p_PCCMath.GetPCCID(X));

                    CTemp = new ControlMenu();

                    CTemp.Text = PTemp.Name;
                    CTemp.CurveID = PTemp.ID;

                    CTemp.Click += new EventHandler(ControlMenu_Click);

                    nmmCurve.DropDownItems.Add(CTemp);
                }
            }

            if (p_EffectorManager != null)
            {
                // The separator is shown only when there is at least one effector.
                if (p_EffectorManager.EffectorList.Count > 0)
                {
                    nmmPianoLine1.Visible = true;
                }

                NMTagMenu<IEffector> ItemTemp;

                foreach (IEffector E in p_EffectorManager.EffectorList)
                {
                    ItemTemp = new NMTagMenu<IEffector>();

                    ItemTemp.AttachItem = E;
                    ItemTemp.Text = E.Title;
                    ItemTemp.Click += new EventHandler(EffectorMenu_Click);

                    // Each item goes directly after the separator, so the list order is reversed:
                    // with effectors A then B, B ends up above A.
                    ctmPiano.Items.Insert(ctmPiano.Items.IndexOf(nmmPianoLine1) + 1, ItemTemp);
                }
            }

        }

        /// <summary>
        /// Runs the effector attached to the clicked item, then records an undo state named after
        /// its Title; any exception is swallowed.
        /// </summary>
        private void EffectorMenu_Click(object sender, EventArgs e)
        {

            try
            {

                ((NMTagMenu<IEffector>)sender).AttachItem.Execute();
                // Creates an undo state only after the effector ran without throwing.
                p_UndoManager.CreateState(((NMTagMenu<IEffector>)sender).AttachItem.Title);

            }
            catch
            {
                
            }

        }

        /// <summary>
        /// Returns the controller lane to single-point input and repaints it.
        /// </summary>
        private void nmmWritePoint_Click(object sender, EventArgs e)
        {
            CnWritePoint = true;
            picControl.Refresh();
        }

        /// <summary>
        /// Switches the lane to curve input with the clicked item's CurveID; the sender must be a
        /// ControlMenu.
        /// </summary>
        public void ControlMenu_Click(object sender, EventArgs e)
        {
            CnWritePoint = false;
            CnWriteMode = ((ControlMenu)sender).CurveID;
            picControl.Refresh();
        }

        /// <summary>
        /// Rebuilds the data menu whenever the data tree raises Changed; the sender is cast to
        /// Tree.
        /// </summary>
        void DataTree_Changed(object sender, System.EventArgs e)
        {
            Tree Tree1 = (Tree)sender;

            nmmData.DropDownItems.Clear();
            AddMenu(nmmData, Tree1.RootNode);
        }

        /// <summary>
        /// Chooses the controller shown in the lane from a data menu click. The node's instance is
        /// created only to read its type; items that are not IControllable leave the lane unchanged
        /// but still raise DataChanged.
        /// </summary>
        private void DataMenu_Clicked(object sender, EventArgs e)
        {

            if (p_MIDIData == null) return;
            if (p_DataManager == null) return;
            if (p_DataSelect == null) return;

            try
            {
                if (((NativeDataMenu)sender).AttachNode == null) return;

                NextMIDIData Temp = ((NativeDataMenu)sender).AttachNode.CreateInstance();

                if (Temp == null) return;

                if (Temp is IControllable)
                {
                    // p_MultiID keeps the previous value when the new data is not IMultiData; the
                    // lane filters compare it only for IMultiData items, so that value does not
                    // matter there.
                    p_ControlID = Temp.DType;

                    if (Temp is IMultiData)
                    {
                        p_MultiID = ((IMultiData)Temp).MultiID;
                    }

                    // Storing the menu item also makes its node the source of new lane points and
                    // its text the lane name.
                    p_CurrentControl = (NativeDataMenu)sender;
                }

                OnDataChanged();
            }
            catch
            {

            }

            picControlName.Refresh();
            picControl.Refresh();
        }

        #region ピアノロール

        /// <summary>
        /// Orders both pairs in place so each start is not greater than its end; for example, ticks
        /// 960 and 480 become 480 and 960. Each axis is handled on its own.
        /// </summary>
        private void AdjustRegion(ref int StartX, ref int EndX, ref int StartY, ref int EndY)
        {
			if (EndX < StartX)
			{
				int Temp = EndX;
				EndX = StartX;
				StartX = Temp;
			}

			if (EndY < StartY)
			{
				int Temp = EndY;
				EndY = StartY;
				StartY = Temp;
			}
        }

        #region picCenter

        /// <summary>
        /// Handles a left click on the piano roll. Pen 0 selects a clicked note or inserts one,
        /// then previews the pitch; pen 1 starts or grabs the selection rectangle. The start
        /// position saved here drives MouseMove, MouseUp and the drag preview in Paint.
        /// </summary>
        private void picCenter_MouseDown(object sender, MouseEventArgs e)
        {
            if (p_MIDIData == null) return;
            if (p_DataSelect == null) return;
            if (p_TickManager == null) return;
            if (p_MIDIOutSlot == null) return;
            if (p_MIDIPlay == null) return;
            if (p_UndoManager == null) { return; }

            if (e.Button == MouseButtons.Left)
            {

                // Keeps the pitch from the previous event before MMusicY is overwritten.
                LMHeight = (byte)MMusicY;

				MouseX = e.X;
				MouseY = e.Y;

                // The row on screen, VNoteHeight pixels high as paint draws it, is turned into a
                // note number counted down from 127 at the top and offset by the vertical scroll.
                int MusicXHeight = 127 - IShowY - MouseY / p_PianoRoleProperty.VNoteHeight;

                if (MusicXHeight < 0)
                {
                    MusicXHeight = 0;
                }
                else if (MusicXHeight > 127)
                {
                    MusicXHeight = 127;
                }

				// The click is converted without snapping, so MMusicX and the drag start are exact
				// ticks; only the inserted note's start is snapped.
				MMusicX = p_TickManager.MTimeToTickSum(XToMTime(e.X, 0));
                MMusicY = MusicXHeight;

                MDragStartX = MMusicX;
                MDragStartY = MMusicY;

                if (p_PenMode == 0)
                {
                    MOverNote = false;
                    if (NoteData != null)
                    {
                        if (NoteData.Length > 0)
                        {
                            // Every note covering the click on that pitch is processed, so
                            // overlapping notes on one pitch are all counted as hit and, with
                            // Ctrl, all added.
                            for (int X = 0; X < NoteData.Length; X++)
                            {
                                // A click hits a note when it lies in [Tick, Tick+TickLen) on the
                                // same pitch; the end tick is excluded.
                                if (((NextMIDINote)NoteData[X]).Tick <= MMusicX && ((NextMIDINote)NoteData[X]).Tick + ((NextMIDINote)NoteData[X]).TickLen > MMusicX)
                                {
                                    if (((NextMIDINote)NoteData[X]).NoteHeight == MMusicY)
                                    {

                                        NextMIDIData[] ST = new NextMIDIData[1];
                                        ST[0] = NoteData[X];

                                        // With nothing selected, the clicked note becomes the
                                        // selection. The branch below only runs when the note is
                                        // not already part of the selection.
                                        if (p_DataSelect.GetSelectedDataCount() == 0)
                                        {
                                            p_DataSelect.SetSelectedData(ST);
                                        }

                                        if (p_DataSelect.IsSelected(ST[0]) == false)
                                        {

                                            // Holding Ctrl adds the note to the current selection;
                                            // without Ctrl the note replaces it.
                                            if (CommonParam.GetKeyDownFlag((int)Keys.ControlKey))
                                            {
                                                DataList DTemp = new DataList();

                                                // The old selection and the clicked note are merged
                                                // through a DataList before being set as the new
                                                // selection.
                                                DTemp.Add(p_DataSelect.GetSelectedData());
                                                DTemp.Add(ST);

                                                p_DataSelect.SetSelectedData(DTemp.Data);
                                            }
                                            else
                                            {
                                                p_DataSelect.SetSelectedData(ST);
                                            }

                                        }

                                        MOverNote = true;
                                    }
                                }
                            }

                        }
                    }

                    // No note was hit, so a new note is built on the viewed track.
                    if (MOverNote == false)
                    {

                        NextMIDINote NTemp = new NextMIDINote();
                        NTemp.BaseTrackID = p_DataSelect.GetViewTrackID(p_WSyncID);

                        TrackInfo TITemp = p_MIDIData.GetTrackInfo(NTemp.BaseTrackID);

                        // Without track info the handler leaves at once, with no selection change,
                        // sound or DataChanged.
                        if (TITemp == null) { return; }

                        // The note takes the track's send channel and the same velocities, 96 and
                        // 64, that the preview uses.
                        NTemp.CH = TITemp.SendCH;

                        NTemp.ID = 0;
                        NTemp.NoteHeight = (byte)MMusicY;
						NTemp.NoteOnVel = (byte)96;
						NTemp.NoteOffVel = (byte)64;
						// The new note's start is snapped to the global grid p_GridSize, while its
						// length is always SetNoteTick.
						NTemp.Tick = p_TickManager.MTimeToTickSum(p_TickManager.MTimeAdjust(0, MMusicX, p_GridSize));
						NTemp.TickLen = this.SetNoteTick;

                        p_MIDIData.Insert(NTemp);

                        // One undo state per inserted note.
                        p_UndoManager.CreateState("ノート");

                    }

                    // Clicking empty space without Ctrl clears the selection. This runs after a
                    // new note was inserted, so the newly inserted note does not stay selected.
                    if (MOverNote == false && CommonParam.GetKeyDownFlag((int)Keys.ControlKey) == false)
                    {
                        p_DataSelect.SetSelectedData(null);
                    }

                    // Only a click on empty space moves the cursor, and it moves the play position
                    // too unless playback is running.
                    if (MOverNote == false)
                    {
                        p_DataSelect.SetCursorTick(p_WSyncID, MMusicX);
                        if (p_MIDIPlay.Playing == false)
                        {
                            p_MIDIPlay.PlayTick = MMusicX;
                        }
                    }

                    int VID = p_DataSelect.GetViewTrackID(p_WSyncID);

                    // The preview is sent for every pen-0 click that gets this far, whether a note
                    // was hit or a new one inserted.
                    MIDINoteOn NOn = new MIDINoteOn();
                    MIDINoteOff NOff = new MIDINoteOff();
                    TrackInfo TI = p_MIDIData.GetTrackInfo(p_DataSelect.GetViewTrackID(p_WSyncID));

                    if (TI != null)
                    {
                        NOn.CH = TI.SendCH;
                        NOn.NoteHeight = (byte)MMusicY;
                        NOn.NoteOnVel = 96;

                        NOff.CH = TI.SendCH;
                        NOff.NoteHeight = (byte)MMusicY;
                        NOff.NoteOffVel = 64;

                        // Previews the pitch under the cursor: note-on at once, note-off 500
                        // later, so the sound does not hang.
                        p_MIDIOutSlot.SendData(VID, TI.SendBUSNum, NOn, 0);
                        p_MIDIOutSlot.SendData(VID, TI.SendBUSNum, NOff, 500);
                    }

                }
                else if (p_PenMode == 1)
                {

                    // A click outside the current selection rectangle starts a new rectangle; a
                    // click inside it begins moving the rectangle instead.
                    if (!(SelectStartX <= MMusicX && MMusicX <= SelectEndX) || !(SelectStartY <= MMusicY && MMusicY <= SelectEndY))
                    {
                        // A new rectangle starts as a single point at the click; RegionSelect
                        // stays false until MouseMove extends it, so it is not drawn yet. Before
                        // any rectangle exists all bounds are 0, so only a click at tick 0 on
                        // pitch 0 counts as inside.
                        RegionSelect = false;

                        SelectStartX = MMusicX;
                        SelectStartY = MMusicY;

                        SelectEndX = MMusicX;
                        SelectEndY = MMusicY;

                        // Starting a new rectangle clears the current selection.
                        p_DataSelect.SetSelectedData(null);
                    }
                    else
                    {
                        // The drag will shift the rectangle and, on release, move the selected
                        // notes.
                        RegionMove = true;
                    }
                }

                // Raised for every handled left click, including rectangle clicks that change only
                // the selection.
                OnDataChanged();

            }

        }

        /// <summary>
        /// Tracks the cursor over the piano roll. It updates MMusicX, MMusicY and the status
        /// strings on every move, then either follows a left-button drag or sets the hover cursor
        /// that decides between moving and lengthening.
        /// </summary>
        private void picCenter_MouseMove(object sender, MouseEventArgs e)
        {

			if (p_TickManager == null) { return; }
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }

            if (p_MIDIOutSlot == null) { return; }

            // LMHeight keeps the pitch from before this move, so the code can tell whether the
            // cursor has crossed onto another pitch.
            LMHeight = (byte)MMusicY;

			MouseX = e.X;
			MouseY = e.Y;

            // Same row-to-pitch mapping as MouseDown, clamped to 0..127; for example, with
            // VNoteHeight 8, IShowY 40 and y 100 the pitch is 127 - 40 - 12 = 75.
            int NoteNumber = 127 - IShowY - MouseY / p_PianoRoleProperty.VNoteHeight;

            if (NoteNumber < 0)
            {
                NoteNumber = 0;
            }
            else if (NoteNumber > 127)
            {
                NoteNumber = 127;
            }

			// Unlike MouseDown, this position is snapped with AGridSize.
			MMusicX = p_TickManager.MTimeToTickSum(XToMTime(MouseX, this.AGridSize));
            MMusicY = NoteNumber;

            p_Status_NoteHeight = NoteNumber.ToString() + ":" + NextMIDINote.NHeightToNName(NoteNumber);
			// The status time is snapped with the shared p_GridSize, which can differ from the
			// AGridSize used for MMusicX.
			p_Status_MTime = XToMTime(e.X, p_GridSize).Measure + ":" + XToMTime(e.X, p_GridSize).Tick;

            OnStatusChanged();

            #region マウスの左ボタンが押されてる時

            if (e.Button == MouseButtons.Left)
            {

				// Any change of tick or pitch from the drag start marks a drag; the flag stays set
				// until MouseUp.
				if (MDragStartX - MMusicX != 0)
				{
					MDragging = true;
				}

                if (!(MDragStartY == MMusicY))
                {
                    MDragging = true;
                }

                // In pen 1, a drag that did not begin inside the rectangle stretches the
                // rectangle's end to the cursor.
                if (p_PenMode == 1 && RegionMove == false)
                {
                    SelectEndX = MMusicX;
                    SelectEndY = MMusicY;
                    RegionSelect = true;
                }

                // Re-previews only when the cursor changes pitch. The note-off for the previous
                // pitch goes first so notes do not pile up.
                if (LMHeight != MMusicY)
                {
                    int VID = p_DataSelect.GetViewTrackID(p_WSyncID);

                    TrackInfo TI = p_MIDIData.GetTrackInfo(VID);

                    if (TI != null)
                    {
                        byte Temp1 = TI.SendCH;

                        // MIDI channels are 0 to 15; any higher send channel is capped at the last
                        // one.
                        if (Temp1 >= 16)
                        {
                            Temp1 = 15;
                        }

                        int Temp2 = TI.SendBUSNum;

                        NextMIDINote NOn = new NextMIDINote();

                        NOn.BaseTrackID = VID;
                        NOn.CH = Temp1;
                        NOn.NoteOnVel = 96;
                        NOn.NoteOffVel = 64;
                        NOn.NoteHeight = (byte)MMusicY;

                        MIDINoteOff NOff = new MIDINoteOff();

                        NOff.BaseTrackID = VID;
                        NOff.CH = Temp1;
                        NOff.NoteOffVel = 64;
                        NOff.NoteHeight = LMHeight;

                        // The previous pitch, LMHeight, is silenced at once.
                        p_MIDIOutSlot.SendData(VID, Temp2, NOff, 0);

                        // A note-on is sent only in pen 0, so a rectangle drag in pen 1 sends
                        // note-offs but makes no sound.
                        if (p_PenMode == 0)
                        {
                            p_MIDIOutSlot.SendData(VID, Temp2, NOn.GetNoteOn(), 0);
                        }

                        // The note-off for the new pitch follows 500 later, matching the click
                        // preview.
                        p_MIDIOutSlot.SendData(VID, Temp2, NOn.GetNoteOff(), 500);

                    }
                }
                // While the button is held the hover code below is skipped, so the cursor shape
                // and MNoteLengthen stay as they were when the drag began.
                picCenter.Refresh();
                return;
            }

            #endregion

            #region 押されていないとき
            try
            {
                if (p_PenMode == 0)
                {
                    bool Temp = false;
                    if (p_NoteData != null)
                    {
                        if (p_NoteData.Length > 0)
                        {
                            // Hover uses the unsnapped tick, not MMusicX, so the handle test works
                            // at exact positions.
                            int TempB = p_TickManager.MTimeToTickSum(XToMTime(e.X ,0));

                            // Every note under the cursor is tested, and the last match decides
                            // the cursor and MNoteLengthen.
                            for (int X = 0; X < p_NoteData.Length; X++)
                            {
                                // Unlike MouseDown, the end tick is included here, so the cursor
                                // shape can differ from what a click hits at a note's exact end.
                                if (p_NoteData[X].Tick <= TempB && p_NoteData[X].Tick + ((NextMIDINote)p_NoteData[X]).TickLen >= TempB)
                                {
                                    if (((NextMIDINote)p_NoteData[X]).NoteHeight == MMusicY)
                                    {
                                        // The last quarter of a note is the resize handle.
                                        // Grabbing there lengthens the note; grabbing elsewhere
                                        // moves it.
                                        if ((p_NoteData[X].Tick + ((NextMIDINote)p_NoteData[X]).TickLen * 3 / 4) <= TempB)
                                        {
                                            // Example: a note at tick 960 with length 480 has its
                                            // handle from tick 1320 to 1440.
                                            MNoteLengthen = true;
                                            picCenter.Cursor = Cursors.SizeWE;
                                        }
                                        else
                                        {
                                            MNoteLengthen = false;
                                            picCenter.Cursor = Cursors.SizeAll;
                                        }
                                        Temp = true;
                                    }
                                }
                            }

                        }
                    }

                    // Off any note the cursor goes back to Default; the check avoids setting it
                    // again on every move.
                    if(!Temp && picCenter.Cursor != Cursors.Default) {
                        picCenter.Cursor = Cursors.Default;
                    }

                }
                else if (p_PenMode == 1)
                {

                    bool Temp = false;

                    // In pen 1 the move cursor shows only over an existing rectangle; everywhere
                    // else the cursor is a cross.
                    if(RegionSelect && SelectStartX<=MMusicX && MMusicX <=SelectEndX && SelectStartY <= MMusicY && MMusicY <= SelectEndY){
                        Temp = true;
                        if(picCenter.Cursor!=Cursors.SizeAll){
                         picCenter.Cursor = Cursors.SizeAll;
                        }
                    }

                    if(!Temp && picCenter.Cursor!=Cursors.Cross){
                        picCenter.Cursor = Cursors.Cross;
                    }

                }
            }
            catch
            {

            }

            #endregion
        }

        /// <summary>
        /// Finishes a left-button drag. It closes a new rectangle and selects the notes in it, or
        /// shifts the selected notes by the grid-snapped drag distance, in pitch and time or in
        /// length. A click without movement only raises DataChanged.
        /// </summary>
        private void picCenter_MouseUp(object sender, MouseEventArgs e)
        {
            if (p_DataSelect == null) { return; }

            if (e.Button == MouseButtons.Left)
            {
                if (MDragging)
                {
                    
					MDragging = false;

					// Captured before RegionMove is reset below, because the choice between moving
					// notes and reselecting depends on its value at the start of the drag.
					bool LRegionMove = RegionMove;

					// A new rectangle takes the release point as its end and is put in order.
					if (RegionMove == false)
					{
						SelectEndX = MMusicX;
						SelectEndY = MMusicY;
						AdjustRegion(ref SelectStartX, ref SelectEndX, ref SelectStartY, ref SelectEndY);
					}
					else
					{
						// The whole selection rectangle is shifted by the drag distance in ticks
						// and pitch.
						SelectStartX = SelectStartX + MMusicX - MDragStartX;
						SelectStartY = SelectStartY + MMusicY - MDragStartY;
						SelectEndX = SelectEndX + MMusicX - MDragStartX;
						SelectEndY = SelectEndY + MMusicY - MDragStartY;
						
						RegionMove = false;
					}

					// Notes change in pen 0, and in pen 1 only when the drag moved the rectangle;
					// a newly drawn rectangle reselects instead.
					if (p_PenMode == 0 || (p_PenMode == 1 && LRegionMove ==true))
					{

						NextMIDIData[] Temp = p_DataSelect.GetSelectedData();

						// With no selection the handler ends here, before DataChanged is raised.
						if (Temp == null) { return; }

						try
						{

							// A rectangle move always shifts the notes and never lengthens them.
							if (p_PenMode == 1)
							{
								MNoteLengthen = false;
							}

							// The length in ticks of one grid step. For example, AnPerQN 480 with
							// GridSize 16 gives 120.
							int LGS = p_MIDIData.AnPerQN*4 / p_GridSize;
							
							// Pitch moves by the exact pitch distance, time by the drag distance
							// rounded to whole grid steps with a quarter step of lead. With LGS
							// 120, a drag of 100 gives (100+30)/120*120 = 120 and 80 gives 0;
							// integer division truncates toward zero, so -100 gives -70/120 = 0.
							// Notes keep their offset from the grid.
							if (MNoteLengthen == false)
							{
								// Convert.ToByte throws for a pitch below 0; the catch below then
								// ends the loop, leaving earlier notes moved and no undo state
								// made.
								for (int X = 0; X < Temp.Length; X++)
								{
									// Only DType 13 items are treated as notes; other selected
									// data is left untouched.
									if (Temp[X].DType == 13) 
                                    {
                                        ((NextMIDINote)Temp[X]).NoteHeight = Convert.ToByte(((NextMIDINote)Temp[X]).NoteHeight + MMusicY - MDragStartY);
                                        ((NextMIDINote)Temp[X]).Tick = ((NextMIDINote)Temp[X]).Tick + (MMusicX - MDragStartX + LGS / 4) / LGS * LGS;
                                    }
								}

								// One undo state covers the whole move.
								p_UndoManager.CreateState("ノートの移動");
							}
							else
							{
								// Lengthening adds the same rounded drag distance to each selected
								// note's length, so all selected notes grow or shrink by the same
								// number of ticks.
								for (int X = 0; X < Temp.Length; X++)
								{
									if (Temp[X].DType == 13) 
                                    {
                                        ((NextMIDINote)Temp[X]).TickLen = ((NextMIDINote)Temp[X]).TickLen + (MMusicX - MDragStartX + LGS / 4) / LGS * LGS;
                                    }

								}

								p_UndoManager.CreateState("ノートの長さ変更");

							}


						}
						catch
						{

						}
						// Cleared after every move or resize, so the next drag is a move unless
						// the hover sets it again.
						MNoteLengthen = false;
					}
					else if (p_PenMode == 1)
					{
                        // Rectangle selection needs note data; without it the handler leaves
                        // before DataChanged.
                        if (NoteData == null)
                        {
                            return;
                        }

                        DataList DTemp = new DataList();

                        for (int X = 0; X < NoteData.Length; X++)
                        {
                            // Rectangle selection covers notes that start at or after the left
                            // edge and strictly before the right edge, and whose pitch lies within
                            // both row limits.
                            if (NoteData[X] != null && SelectStartX <= NoteData[X].Tick && NoteData[X].Tick < SelectEndX && SelectStartY <= ((NextMIDINote)NoteData[X]).NoteHeight && ((NextMIDINote)NoteData[X]).NoteHeight <= SelectEndY)
                            {
                                DTemp.Add(NoteData[X]);
                            }
                        }

                        // The notes inside the rectangle replace the old selection.
                        p_DataSelect.SetSelectedData(DTemp.Data);

					}

                }

                OnDataChanged();
            }
        }

        /// <summary>
        /// Paints the piano roll in layers: black-key rows, shadowed beat lines, pitch row lines,
        /// beat and measure lines, notes with velocity labels and selection, the drag outline, the
        /// play and cursor lines, then the selection rectangle. Each later layer draws over the
        /// earlier ones.
        /// </summary>
        private void picCenter_Paint(object sender, PaintEventArgs e)
        {
            if (p_TimeSig == null) { return; }
            if (p_MIDIData == null) { return; }
            if (p_DataSelect == null) { return; }
            if (p_TickManager == null) { return; }
            if (p_MIDIPlay == null) { return; }
            if (p_PianoRoleProperty == null) { return; }

            int VNH = p_PianoRoleProperty.VNoteHeight;
            int Temp2 = 0;

            if (IsDrumTrack == false)
            {
                // One extra row is drawn so a partly visible row at the bottom is covered.
                for (int X = 0; X < picCenter.Height / VNH + 1; X++)
                {
                    Temp2 = 127 - IShowY - X;

                    if (NextMIDINote.IsBlackKey(Temp2))
                    {
                        e.Graphics.FillRectangle(backline, 0, X * VNH, picCenter.Width, VNH);
                    }
                }
            }

            int MTimeX = IShowX;
            int BarW = 0;

            while (true)
            {
                // Light-gray beat lines one pixel right of the coloured lines drawn later, giving
                // them a shadow.
                e.Graphics.FillRectangle(gpenbrush, BarW + 1, 0, 1, picCenter.Height);
                BarW += 4 * p_PianoRoleProperty.VBeatLen / p_TimeSig.GetTSP(p_TimeSig.ReturnBar(MTimeX));
                if (BarW > picCenter.Width)
                {
                    break;
                }
                MTimeX++;
            }

            for (int X = 0; X < picCenter.Height / VNH + 1; X++)
            {
                Temp2 = 127 - IShowY - X;

                // Rows whose pitch mod 12 is 11 get a red line on their top edge, the boundary to
                // the C above, since MIDI pitch 0 is C.
                if (Temp2 % 12 == 11)
                {
                    e.Graphics.FillRectangle(rpenbrush, 0, X * VNH, picCenter.Width, 1);
                }
                else {
                    e.Graphics.FillRectangle(gpenbrush, 0, X * VNH, picCenter.Width, 1);
                }
            }

            MTimeX = IShowX;
            BarW = 0;

            while (true)
            {
                // A beat is the first of its measure when BeatSum of the previous measure equals
                // its index; those beats get red lines and the others blue.
                if (p_TimeSig.BeatSum(p_TimeSig.ReturnBar(MTimeX) - 1) == MTimeX)
                {
                    e.Graphics.FillRectangle(rpenbrush, BarW, 0, 1, picCenter.Height);
                }
                else {
                    e.Graphics.FillRectangle(bpenbrush, BarW, 0, 1, picCenter.Height);
                }

                BarW += 4 * p_PianoRoleProperty.VBeatLen / p_TimeSig.GetTSP(p_TimeSig.ReturnBar(MTimeX));
                if (BarW > picCenter.Width)
                {
                    break;
                }
                MTimeX++;

            }

            // Red border along the top edge.
            e.Graphics.FillRectangle(rpenbrush, 0, 0, picCenter.Width, 1);


            Brush WhiteP = Brushes.White;
            Brush SilverP = Brushes.Silver;
            Brush BlueP = Brushes.Blue;
            Brush LGP = Brushes.LightGray;

            if (p_NoteData != null)
            {
                int NHeight = 0;

                int TickLeft1 = 0;
                int TickRight1 = 0;

                int NWidth1 = 0;
                int NTop = 0;
                int NWidth2 = 0;

                // Visible tick range, taken unsnapped at both edges.
                int TickLeftA = p_TickManager.MTimeToTickSum(XToMTime(0, 0));
                int TickRightA = p_TickManager.MTimeToTickSum(XToMTime(picCenter.Width, 0));

                for (int X = 0; X < p_NoteData.Length; X++)
                {
                    NHeight = ((NextMIDINote)p_NoteData[X]).NoteHeight;
                    TickLeft1 = p_NoteData[X].Tick;
                    TickRight1 = p_NoteData[X].Tick + ((NextMIDINote)p_NoteData[X]).TickLen;

                    // Skips notes that lie fully outside the visible tick range, so only notes
                    // that overlap it are drawn.
                    if (TickLeft1 >= TickLeftA || TickRight1 >= TickLeftA)
                    {
                        if (TickLeft1 <= TickRightA || TickRight1 <= TickRightA)
                        {
                            // For a note that starts before the left edge MTimeToX returns 0, so
                            // NWidth1 is 0 and NWidth2 is the width from the edge to the note's
                            // end.
                            NWidth1 = MTimeToX(p_TickManager.MTimeAdjust(0, TickLeft1, 0));
                            // Top pixel of the note's row plus 1. Example: pitch 60 with IShowY 40
                            // and VNoteHeight 8 gives (127-60-40)*8+1 = 217.
                            NTop = (127 - NHeight - IShowY) * VNH + 1;

                            NWidth2 = MTimeToX(p_TickManager.MTimeAdjust(0, TickRight1, 0)) - NWidth1;

                            // Very short notes are widened to 4 pixels so they stay visible and
                            // clickable.
                            if (NWidth2 < 4)
                            {
                                NWidth2 = 4;
                            }

                            // A white box the size of the velocity text sits behind the note, so
                            // on a short note it shows past the note's end.
                            e.Graphics.FillRectangle(WhiteP, NWidth1 + 2, NTop, e.Graphics.MeasureString(((NextMIDINote)p_NoteData[X]).NoteOnVel.ToString(), this.Font).Width + 1, VNH - 1);

                            // The silver rectangle one pixel down and right is the shadow; the
                            // blue body is drawn over it.
                            e.Graphics.FillRectangle(SilverP, NWidth1 + 1, NTop + 1, NWidth2 - 1, VNH - 2);
                            
                            e.Graphics.FillRectangle(BlueP, NWidth1, NTop, NWidth2 - 1, VNH - 2);

                            // The velocity label is drawn only when the note starts inside the
                            // view; notes clipped at the left edge would otherwise put their label
                            // at x 0.
                            if (TickLeft1 >= TickLeftA)
                            {
                                // Notes wider than 16 pixels get a light-gray label over a
                                // dark-blue copy one pixel lower; narrower notes get a plain green
                                // label.
                                if (NWidth2 > 16)
                                {
                                    e.Graphics.DrawString(((NextMIDINote)p_NoteData[X]).NoteOnVel.ToString(),this.Font, Brushes.DarkBlue, NWidth1 + 2, NTop + 2);
                                    e.Graphics.DrawString(((NextMIDINote)p_NoteData[X]).NoteOnVel.ToString(), this.Font, LGP, NWidth1 + 2, NTop + 1);
                                }
                                else
                                {
                                    e.Graphics.DrawString(((NextMIDINote)p_NoteData[X]).NoteOnVel.ToString(), this.Font, Brushes.Green, NWidth1 + 2, NTop + 1);
                                }
                            }

                            // The selection is fetched again for each visible note and compared by
                            // ID; selected notes are repainted sky blue with a dark-blue label
                            // over a deep-sky-blue copy.
                            NextMIDIData[] ST = p_DataSelect.GetSelectedData();

                            if (ST != null)
                            {
                                for (int XX = 0; XX < ST.Length; XX++)
                                {
                                    if (p_NoteData[X].ID == ST[XX].ID)
                                    {
                                        e.Graphics.FillRectangle(Brushes.SkyBlue, NWidth1, NTop, NWidth2 - 1, VNH - 2);
                                        if (TickLeft1 >= TickLeftA)
                                        {
                                            e.Graphics.DrawString(((NextMIDINote)p_NoteData[X]).NoteOnVel.ToString(), this.Font, Brushes.DeepSkyBlue, NWidth1 + 2, NTop + 2);
                                            e.Graphics.DrawString(((NextMIDINote)p_NoteData[X]).NoteOnVel.ToString(), this.Font, Brushes.DarkBlue, NWidth1 + 2, NTop + 1);
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // The drag outline is drawn inside the note loop, once per selected note,
                    // using that note's NWidth1 and NTop.
                    if (MDragging == true)
                    {

                        // Grid step in ticks, as in MouseUp.
                        int LGS = p_MIDIData.AnPerQN * 4 / p_GridSize;

                        // The outline shows only for drags that will change notes: any pen-0 drag,
                        // or a pen-1 drag of the rectangle.
                        if (p_PenMode == 0 || (p_PenMode == 1 && RegionMove == true))
                        {
                            NextMIDIData[] ST = p_DataSelect.GetSelectedData();

                            if (ST != null)
                            {

                                if (MNoteLengthen == false)
                                {
                                    for (int XX = 0; XX < ST.Length; XX++)
                                    {
                                        if (p_NoteData[X].ID == ST[XX].ID)
                                        {
                                            // The drag preview uses the same quarter-step rounding
                                            // as MouseUp, converted to pixels, so the outline
                                            // matches where the notes will land.
                                            e.Graphics.DrawRectangle(Pens.Blue, NWidth1 + (MMusicX - MDragStartX + LGS / 4) / LGS * LGS * p_PianoRoleProperty.VBeatLen / p_MIDIData.AnPerQN, NTop - (MMusicY - MDragStartY) * VNH, NWidth2 - 1, VNH - 2);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int XX = 0; XX < ST.Length; XX++)
                                    {
                                        if (p_NoteData[X].ID == ST[XX].ID)
                                        {
                                            // For a resize the outline keeps its left edge and
                                            // grows by the rounded drag distance in pixels.
                                            e.Graphics.DrawRectangle(Pens.Blue, NWidth1, NTop, NWidth2 + (MMusicX - MDragStartX + LGS / 4) / LGS * LGS * p_PianoRoleProperty.VBeatLen / p_MIDIData.AnPerQN - 1, VNH - 2);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // The playback position line, measured from the left edge in pixels using VBeatLen per
            // AnPerQN ticks.
            int LineX = (p_MIDIPlay.PlayTick - p_TickManager.MTimeToTickSum(XToMTime(0, 0))) * p_PianoRoleProperty.VBeatLen / p_MIDIData.AnPerQN;
            e.Graphics.FillRectangle(BlueP, LineX, 0, 2, picCenter.Height);

            // The edit cursor line uses the same conversion as the play line; both are blue and 2
            // pixels wide.
            LineX = (p_DataSelect.GetCursorTick(p_WSyncID) - p_TickManager.MTimeToTickSum(XToMTime(0, 0))) * p_PianoRoleProperty.VBeatLen / p_MIDIData.AnPerQN;
            e.Graphics.FillRectangle(BlueP, LineX, 0, 2, picCenter.Height);

            int TickLeft2 = 0;
            int NoteHeight1 = 0;
            int TickRight2 = 0;
            int NoteHeight2 = 0;

            int NWidth3 = 0;
            int NWidth4 = 0;
            int NWidth5 = 0;
            int NWidth6 = 0;

            // The rectangle is drawn only in pen 1, once a drag has made it.
            if (p_PenMode == 1 && RegionSelect == true)
            {
                TickLeft2 = SelectStartX;
                NoteHeight1 = SelectStartY;
                TickRight2 = SelectEndX;
                NoteHeight2 = SelectEndY;

                // While the rectangle is being moved it is drawn at its shifted place, by the same
                // drag distance MouseUp will apply.
                if (RegionMove == true)
                {
                    TickLeft2 = TickLeft2 + MMusicX - MDragStartX;
                    NoteHeight1 = NoteHeight1 + MMusicY - MDragStartY;
                    TickRight2 = TickRight2 + MMusicX - MDragStartX;
                    NoteHeight2 = NoteHeight2 + MMusicY - MDragStartY;
                }


                AdjustRegion(ref TickLeft2, ref TickRight2, ref NoteHeight1, ref NoteHeight2);

                NWidth3 = MTimeToX(p_TickManager.MTimeAdjust(0, TickLeft2, 0));
                // The rectangle's top is the higher pitch, NoteHeight2, after AdjustRegion has put
                // the pair in order.
                NWidth4 = (127 - NoteHeight2 - IShowY) * VNH;

                NWidth5 = MTimeToX(p_TickManager.MTimeAdjust(0, TickRight2, 0)) - NWidth3;
                // Adds 1 so the rectangle covers both end rows inclusively.
                NWidth6 = (NoteHeight2 - NoteHeight1 + 1) * VNH;

                // A translucent fill with alpha 64 and a blue outline, so the notes stay visible
                // beneath it.
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(64, 64, 128, 255)), NWidth3, NWidth4, NWidth5, NWidth6);

                e.Graphics.DrawRectangle(Pens.Blue, NWidth3, NWidth4, NWidth5, NWidth6);
            }

        }

        /// <summary>
        /// Keeps the vertical page size in step with the view height; for example, 400 pixels at
        /// VNoteHeight 8 gives 50 rows per page.
        /// </summary>
        private void picCenter_Resize(object sender, System.EventArgs e)
        {
            if (p_PianoRoleProperty == null) { return; }

            // One page of vertical scroll equals the number of whole note rows that fit in the
            // view.
            vsbPosition.LargeChange = picCenter.Height / p_PianoRoleProperty.VNoteHeight;
        }
        #endregion

        #region picWidth

        /// <summary>
        /// A click on the ruler moves the edit cursor, and the play position when not playing, to a
        /// beat-snapped tick.
        /// </summary>
        private void picWidth_MouseDown(object sender, MouseEventArgs e)
        {
            if (p_TickManager == null) { return; }
            if (p_TimeSig == null) { return; }
            if (p_MIDIPlay == null) { return; }

            MouseX = e.X;

            SequentialTime S1 = XToMTime(e.X, 0);

            // Snaps the ruler click using the measure's denominator as the grid, so a ruler click
            // lands on a beat.
            int GridS = p_TimeSig.GetTSP(S1.Measure);

            MMusicX = p_TickManager.MTimeToTickSum(XToMTime(e.X, GridS));
            MDragStartX = MMusicX;

            p_DataSelect.SetCursorTick(p_WSyncID, MMusicX);
            if (p_MIDIPlay.Playing == false)
            {
                p_MIDIPlay.PlayTick = MMusicX;
            }
        }

        /// <summary>
        /// Paints the ruler: a shadow beat grid, red measure lines with numbers and blue beat
        /// lines, then the marker texts in the visible range.
        /// </summary>
        private void picWidth_Paint(object sender, PaintEventArgs e)
        {
            if (p_TimeSig == null) { return; }
            if (p_TickManager == null) { return; }
            if (p_PianoRoleProperty == null) { return; }

            Pen BPen = new Pen(Color.Blue);
            Pen GPen = new Pen(Color.LightGray);
            Pen RPen = new Pen(Color.Red);

            e.Graphics.DrawLine(GPen, 1, 2, picWidth.Width, 2);

            int MTimeX = IShowX;
            int BarW = 0;

            while (true)
            {
                e.Graphics.DrawLine(GPen, BarW + 1, 2, BarW + 1, picWidth.Height);
                BarW += 4 * p_PianoRoleProperty.VBeatLen / p_TimeSig.GetTSP(p_TimeSig.ReturnBar(MTimeX));
                if (BarW > picWidth.Width)
                {
                    break;
                }
                MTimeX++;
            }

            MTimeX = IShowX;
            BarW = 0;

            while (true)
            {
                // At a measure start the measure number is written twice, light gray one pixel
                // right and two down, then blue, which gives a shadow.
                if (p_TimeSig.BeatSum(p_TimeSig.ReturnBar(MTimeX) - 1) == MTimeX)
                {
                    e.Graphics.DrawLine(RPen, BarW, 0, BarW, picWidth.Height);
                    e.Graphics.DrawString(p_TimeSig.ReturnBar(MTimeX).ToString(), this.Font, Brushes.LightGray, BarW + 3, 4);
                    e.Graphics.DrawString(p_TimeSig.ReturnBar(MTimeX).ToString(), this.Font, Brushes.Blue, BarW + 2, 2);
                }
                else {
                    e.Graphics.DrawLine(BPen, BarW, 0, BarW, picWidth.Height);
                }

                BarW += 4 * p_PianoRoleProperty.VBeatLen / p_TimeSig.GetTSP(p_TimeSig.ReturnBar(MTimeX));
                if (BarW > picWidth.Width)
                {
                    break;
                }
                MTimeX++;

            }

            e.Graphics.DrawLine(BPen, 0, 0, picWidth.Width, 0);

            #region マーカー表示

            if (p_MarkerData != null)
            {

                int WW1 = 0;
                int WW2 = 0;
                // A marker is drawn when its tick lies in the half-open range from the left edge
                // up to the right edge.
                int TickLeftA = p_TickManager.MTimeToTickSum(XToMTime(0, 0));
                int TickRightA = p_TickManager.MTimeToTickSum(XToMTime(picWidth.Width, 0));

                for (int X = 0; X < p_MarkerData.Length; X++)
                {
                    WW1 = ((NextMIDIData)p_MarkerData[X]).Tick;

                    if (WW1 >= TickLeftA && WW1 < TickRightA)
                    {
                        // Markers are drawn at y 18, below the measure numbers, again with a
                        // light-gray shadow.
                        WW2 = MTimeToX(p_TickManager.MTimeAdjust(0,WW1,0));
                        e.Graphics.DrawString(p_MarkerData[X].Text, this.Font, Brushes.LightGray, WW2 + 3, 20);
                        e.Graphics.DrawString(p_MarkerData[X].Text, this.Font, Brushes.Blue, WW2 + 2, 18);
                    }
                }

            }

            #endregion

        }
        #endregion

        #region picHeight

        /// <summary>
        /// Paints the keyboard strip beside the piano roll in two passes over the visible rows: a
        /// light-gray pass shifted 2 pixels down, then the blue and red pass, so every line has a
        /// shadow.
        /// </summary>
        private void picHeight_Paint(object sender, PaintEventArgs e)
        {
            if (p_PianoRoleProperty == null) { return; }

            int VNH = p_PianoRoleProperty.VNoteHeight;

            Pen BPen = Pens.Blue;
            Pen RPen = Pens.Red;
            Pen LPen = Pens.LightGray;

            int currentTempo = 0;
            string T = "";

            bool Sline = false;
            bool Fline = false;

            for (int X = 0; X <= picHeight.Height / VNH + 1; X++)
            {
                // Pitch of row X, counting down from the top row.
                int MusicXHeight = 127 - X - IShowY;
                if (MusicXHeight % 12 == 11)
                {
                    // The octave number for the row whose pitch mod 12 is 11; it is drawn with a
                    // "C" prefix unless the number is negative.
                    currentTempo = (MusicXHeight - 2) / 12;
                    T = "C";
                    if (currentTempo < 0)
                    {
                        T = "";
                    }
                    e.Graphics.DrawLine(LPen, 0, X * VNH + 2, picWidth.Width, X * VNH + 2);
                    // The octave label is drawn 11 pixels above the top edge of that row (13 in
                    // the second pass), over the C row above it. Example: pitch 71 gives (71-2)/12
                    // = 5, so the label reads C5; pitch 11 gives C0.
                    e.Graphics.DrawString(T + currentTempo.ToString(), this.Font, Brushes.LightGray, 0, X * VNH - 11);

                }
                else
                {
                    // Residue 4 is E, which has no black key above it, so its row gets a
                    // full-width line marking the E to F boundary.
                    if (MusicXHeight % 12 == 11 || MusicXHeight % 12 == 4)
                    {

                        Sline = false;
                        Fline = false;
                    }
                    else
                    {
                        Fline = true;
                        // Residues 9, 0, 2, 5 and 7 are A, C, D, F and G, white keys with a black
                        // key directly above; the key block is drawn in row X-1, the sharp above.
                        // Black-key rows themselves draw nothing.
                        if (MusicXHeight % 12 == 9 || MusicXHeight % 12 == 0 || MusicXHeight % 12 == 2 || MusicXHeight % 12 == 5 || MusicXHeight % 12 == 7)
                        {
                            Sline = true;
                            // The top row is left undrawn, because a key there would be cut off at
                            // the edge.
                            if (X == 0)
                            {
                                Sline = false;
                                Fline = false;
                            }
                        }
                        else
                        {
                            Sline = false;
                        }
                    }

                    if (Fline)
                    {
                        if (Sline)
                        {
                            e.Graphics.DrawLine(LPen, 10, X * VNH - VNH / 2 + 2, VNH, X * VNH - VNH / 2 + 2);
                            // The shadow key block is 11 pixels wide and one row plus one pixel
                            // high, drawn in row X-1.
                            e.Graphics.FillRectangle(Brushes.Silver, 0, X * VNH - VNH + 2, 11, VNH + 1);
                        }
                    }
                    else
                    {
                        e.Graphics.DrawLine(LPen, 0, X * VNH + 2, picHeight.Width, X * VNH + 2);
                    }
                }
            }

            Sline = false;
            Fline = false;

            // A second pass over the same rows. It draws the blue and red keyboard over the
            // light-gray pass just above, offset by 2 pixels, which gives a shadow.
            for (int X = 0; X <= picHeight.Height / VNH + 1; X++)
            {
                int MusicXHeight = 127 - X - IShowY;
                if (MusicXHeight % 12 == 11)
                {
                    currentTempo = (MusicXHeight - 2) / 12;
                    T = "C";
                    if (currentTempo < 0)
                    {
                        T = "";
                    }
                    e.Graphics.DrawLine(RPen, 0, X * VNH, picWidth.Width, X * VNH);
                    e.Graphics.DrawString(T + currentTempo.ToString(), this.Font, Brushes.Red, -1, X * VNH - 13);

                }
                else
                {
                    if (MusicXHeight % 12 == 11 || MusicXHeight % 12 == 4)
                    {

                        Sline = false;
                        Fline = false;
                    }
                    else
                    {
                        Fline = true;
                        if (MusicXHeight % 12 == 9 || MusicXHeight % 12 == 0 || MusicXHeight % 12 == 2 || MusicXHeight % 12 == 5 || MusicXHeight % 12 == 7)
                        {
                            Sline = true;
                            if (X == 0)
                            {
                                Sline = false;
                                Fline = false;
                            }
                        }
                        else
                        {
                            Sline = false;
                        }
                    }

                    if (Fline)
                    {
                        if (Sline)
                        {
                            e.Graphics.DrawLine(BPen, 10, X * VNH - VNH / 2, picWidth.Width, X * VNH - VNH / 2);
                            // The blue key block, 10 pixels wide, fills row X-1 above the white
                            // key, with its mid-row line beside it.
                            e.Graphics.FillRectangle(Brushes.Blue, 0, X * VNH - VNH, 10, VNH + 1);
                        }
                    }
                    else
                    {
                        e.Graphics.DrawLine(BPen, 0, X * VNH, picWidth.Width, X * VNH);
                    }
                }
            }

        }
        #endregion

        #region hsb,vsb

        /// <summary>
        /// IShowX follows the scrollbar's new value, a beat index, and all four horizontally linked
        /// panels repaint.
        /// </summary>
        private void hsbPosition_Scroll(object sender, ScrollEventArgs e)
        {
            IShowX = e.NewValue;
            picWidth.Refresh();
            picCenter.Refresh();
            picControl.Refresh();
            picControlName.Refresh();
        }

		/// <summary>
		/// Vertical scrolling changes only the pitch rows, so only the keyboard strip and the piano
		/// roll repaint; the ruler and controller lane do not depend on IShowY.
		/// </summary>
		private void vsbPosition_ValueChanged(object sender, EventArgs e)
		{
			IShowY = vsbPosition.Value;
			picHeight.Refresh();
			picCenter.Refresh();
		}
        #endregion

        #endregion

        #region ピアノロール：コントロール部

        #region picControlName
        /// <summary>
        /// Writes the current controller's menu text, a silver shadow first and then blue; it stays
        /// blank until a controllable data item is chosen.
        /// </summary>
        private void picControlName_Paint(object sender, PaintEventArgs e)
        {
            if (p_CurrentControl != null) {
               e.Graphics.DrawString(p_CurrentControl.Text, this.Font, Brushes.Silver, 2, 4);
                e.Graphics.DrawString(p_CurrentControl.Text, this.Font, Brushes.Blue, 1, 2);
            }
        }
        #endregion

        #region picControl

        /// <summary>
        /// Edits the controller lane with the left button. In point mode each click inserts one
        /// event at the snapped time with the value under the cursor. In curve mode the first click
        /// stores the start, and the second deletes that controller's old events in the range and
        /// writes new ones along the chosen curve.
        /// </summary>
        private void picControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (p_MIDIData == null) { return; }
            if (p_DataSelect == null) { return; }
            if (p_TickManager == null) { return; }
            if (p_PCCMath == null) { return; }
            if (p_CurrentControl == null) { return; }

            if (e.Button == MouseButtons.Left)
            {

                if (CnWritePoint == true)
                {
                    int CnWriteX = e.X;
                    // The control lane is 128 pixels high (0 to 127), so the pixel row maps
                    // directly onto the controller value, with the top row at 127.
                    int MusicXHeight = 127 - e.Y;

                    // Example: y 40 gives 87; y below the lane's 128 rows gives 0, and a y above
                    // the lane gives 127.
                    if (MusicXHeight < 0)
                    {
                        MusicXHeight = 0;
                    }
                    else if (MusicXHeight >= 128)
                    {
                        MusicXHeight = 127;
                    }

                    Byte NTemp1 = Convert.ToByte(MusicXHeight);
                    // The event is created from the current menu node; if it is not IControllable
                    // it is inserted with whatever value it was created with.
                    NextMIDIData NTemp2 = p_CurrentControl.AttachNode.CreateInstance();

                    if (NTemp2 is IControllable)
                    {
                        ((IControllable)NTemp2).ControlValue = NTemp1;
                    }

                    NTemp2.BaseTrackID = p_DataSelect.GetViewTrackID(this.p_WSyncID);
                    // The time is snapped with CnGridSize and stored as an absolute tick.
                    NTemp2.Tick = p_TickManager.MTimeToTickSum(XToMTime(CnWriteX, this.CnGridSize));

                    p_MIDIData.Insert(NTemp2);
                    p_UndoManager.CreateState("入力 [" + p_CurrentControl.AttachNode.ViewName + " ]");

                    OnDataChanged();
                }
                else
                {
                    // Curve input takes two clicks. The first click stores the snapped start, and
                    // the second click writes the curve.
                    if (FControlDrawing == false)
                    {
                        FControlDrawing = true;

						// The start is stored as the pixel of the snapped time and its value as
						// 127 minus y without clamping; the written values are clamped later.
						SequentialTime StartST = XToMTime(e.X, this.CnGridSize);

                        FControlDrawStartX = MTimeToX(StartST.Measure,StartST.Tick);
                        FControlDrawStartY = 127 - e.Y;
                        FControlDrawEndX = FControlDrawStartX;
                        FControlDrawEndY = FControlDrawStartY;
                    }
                    else
                    {
                        int Temp = 0;

                        if (e.Button == MouseButtons.Left)
                        {
                            bool rev = false;

                            // The start pixel is turned back into a snapped time against the
                            // scroll position at the second click.
                            SequentialTime StST = XToMTime(FControlDrawStartX, CnGridSize);
                            SequentialTime EndST = XToMTime(e.X, CnGridSize);

                            FControlDrawEndX = MTimeToX(EndST.Measure, EndST.Tick);
                            // The end value is not clamped here; each written value is clamped to
                            // 0..127 below.
                            FControlDrawEndY = 127 - e.Y;

                            // The two clicks may be made right to left. The x positions, the
                            // values and the snapped times are all swapped together so the later
                            // steps can assume start is before end.
                            if (FControlDrawStartX > FControlDrawEndX)
                            {
                                Temp = FControlDrawStartX;
                                FControlDrawStartX = FControlDrawEndX;
                                FControlDrawEndX = Temp;

                                Temp = FControlDrawStartY;
                                FControlDrawStartY = FControlDrawEndY;
                                FControlDrawEndY = Temp;

                                rev = true;

                                SequentialTime SqTemp = EndST;
                                EndST = StST;
                                StST = SqTemp;
                            }

                            // Absolute tick range of the curve, used both to find old events and
                            // as the base for the new ticks.
                            int TickLeftA = p_TickManager.MTimeToTickSum(StST);
                            int TickRightA = p_TickManager.MTimeToTickSum(EndST);

                            // The predicate matches the same events the lane displays: the current
                            // DType, IControllable, and for IMultiData the current MultiID.
                            NextMIDIData[] NTemp1 = p_MIDIData.GetData(p_DataSelect.GetViewTrackID(this.p_WSyncID), delegate(NextMIDIData data)
                              {
                                  if (data.DType == p_ControlID)
                                  {
                                      if (data is IControllable)
                                      {
                                          if (data is IMultiData)
                                          {
                                              if (((IMultiData)data).MultiID == p_MultiID)
                                              {
                                                  return true;
                                              }
                                          }
                                          else
                                          {
                                              return true;
                                          }
                                      }
                                  }

                                  return false;
                              }, TickLeftA, TickRightA);

                            if (NTemp1 != null)
                            {

                                // Existing events of the same controller (and the same MultiID for
                                // multi data) inside the curve's tick range are removed first, so
                                // the new curve replaces them.
                                for (int X = 0; X < NTemp1.Length; X++)
                                {
                                    NTemp1[X].Delete();
                                }

                            }

                            // Temp2 is the curve length in ticks. For example, start tick 960 and
                            // end tick 1920 give 960, which at 30 ticks per step makes 33 sample
                            // points.
                            int Temp2 = p_TickManager.MTimeToTickSum(EndST) - p_TickManager.MTimeToTickSum(StST);

                            double Ratio1 = 0;
                            Byte RT1 = 0;
                            Byte RT2 = 0;

                            // Steps through the tick span between the snapped start and end; the X
                            // increment at the bottom of the loop skips ahead by one control grid
                            // step, so with AnPerQN 480 and CnGridSize 64 a point is considered
                            // every 30 ticks.
                            for (int X = 0; X <= Temp2; X++)
                            {
                                // Temp2 can be zero when both ends snap to the same tick. The
                                // division then yields NaN, and the loop runs once with that
                                // ratio.
                                Ratio1 = (double)X / (double)Temp2;

                                // Example: start value 20, end value 100 and a curve level of 0.5
                                // give 0.5*80 + 20 = 60.
                                if (rev == false)
                                {
                                    // Maps the curve shape from 0..1 onto the vertical span
                                    // between the two clicked values.
                                    Temp = (int)(p_PCCMath.GetPCCLevel(CnWriteMode, Ratio1) * (FControlDrawEndY - FControlDrawStartY) + FControlDrawStartY);
                                }
                                else
                                {
                                    // After the ends were swapped to run left to right, the shape
                                    // is sampled backwards so the curve keeps the direction in
                                    // which it was drawn.
                                    Temp = (int)(p_PCCMath.GetPCCLevel(CnWriteMode, 1 - Ratio1) * (FControlDrawStartY - FControlDrawEndY) + FControlDrawEndY);
                                }

                                if (Temp < 0)
                                {
                                    Temp = 0;
                                }
                                else if (Temp >= 127)
                                {
                                    Temp = 127;
                                }

                                // Temp holds 0..127 here, so the byte conversion cannot overflow.
                                RT1 = Convert.ToByte(Temp);

                                // A point is written only when the value has moved at least
                                // CnPGridSize from the last written value. RT2 starts at 0, so a
                                // curve that begins at a value below CnPGridSize writes no point
                                // at its start.
                                if (Math.Abs(RT1 - RT2) >= this.CnPGridSize)
                                {
                                    // RT2 remembers the last written value, so flat stretches
                                    // write no extra points.
                                    RT2 = RT1;
                                    // The return value of this call is not used.
                                    p_TickManager.MTimeAdjust(StST.Measure, StST.Tick + X, CnGridSize);
                                    try
                                    {
                                        NextMIDIData NTemp2 = p_CurrentControl.AttachNode.CreateInstance();
                                        NTemp2.BaseTrackID = p_DataSelect.GetViewTrackID(this.p_WSyncID);
                                        // Points land at multiples of the step from the snapped
                                        // start, so they stay on the control grid.
                                        NTemp2.Tick = TickLeftA + X;

                                        // The cast throws for a node whose instance is not
                                        // IControllable; the catch then skips that point without a
                                        // message.
                                        IControllable NTemp3 = (IControllable)NTemp2;
                                        NTemp3.ControlValue = Convert.ToByte(Temp);

                                        p_MIDIData.Insert(NTemp2);
                                    }
                                    catch
                                    {

                                    }
                                }

                                // Adds a grid step minus one because the for statement adds the
                                // final one. With AnPerQN 480 and CnGridSize 64 that is 29 here
                                // plus 1, giving 30 ticks per step.
                                X += p_MIDIData.AnPerQN * 4 / CnGridSize-1;
                            }

                            // Drawing ends, and a single undo state covers the removed and
                            // inserted events.
                            FControlDrawing = false;

                            p_UndoManager.CreateState("入力 [" + p_CurrentControl.AttachNode.ViewName + " ]");

                            OnDataChanged();

                        }

                    }
                }

            }

        }

        /// <summary>
        /// While a curve is pending, moves its preview end to the snapped time and clamped value
        /// under the cursor.
        /// </summary>
        private void picControl_MouseMove(object sender, MouseEventArgs e)
        {
            int MusicXHeight = 127 - e.Y;

            if (MusicXHeight < 0)
            {
                MusicXHeight = 0;
            }
            else if (MusicXHeight >= 128)
            {
                MusicXHeight = 127;
            }

            if (FControlDrawing == true)
            {

                SequentialTime STemp = XToMTime(e.X, CnGridSize);

                FControlDrawEndX = MTimeToX(STemp.Measure, STemp.Tick);
                FControlDrawEndY = MusicXHeight;

                picControl.Refresh();
            }
        }

        /// <summary>
        /// Paints the controller lane: value guide lines every 32, a shadowed beat grid, measure
        /// and beat lines, the current controller's events as steps with point marks, and the
        /// pending curve preview.
        /// </summary>
        private void picControl_Paint(object sender, PaintEventArgs e)
        {
            if (p_TimeSig == null) { return; }
            if (p_MIDIData == null) { return; }
            if (p_DataSelect == null) { return; }
            if (p_TickManager == null) { return; }
            if (p_PCCMath == null) { return; }
            if (p_PianoRoleProperty == null) { return; }

            int MTimeX = IShowX;
            int BarW = 0;

            // Gray shadow lines at y 1, 32, 64 and 96; the blue lines after the grid sit at y 0,
            // 31, 63, 95 and 127, the rows of values 127, 96, 64, 32 and 0.
            e.Graphics.DrawLine(GPen, 1, 1, picControl.Width, 1);
            e.Graphics.DrawLine(GPen, 1, 32, picControl.Width, 32);
            e.Graphics.DrawLine(GPen, 1, 64, picControl.Width, 64);
            e.Graphics.DrawLine(GPen, 1, 96, picControl.Width, 96);

            while (true)
            {
                e.Graphics.DrawLine(GPen, BarW + 1, 0, BarW + 1, picControl.Height);
                BarW += 4 * p_PianoRoleProperty.VBeatLen / p_TimeSig.GetTSP(p_TimeSig.ReturnBar(MTimeX));
                if (BarW > picControl.Width)
                {
                    break;
                }
                MTimeX++;
            }

            e.Graphics.DrawLine(BPen, 0, 0, picControl.Width, 0);
            e.Graphics.DrawLine(BPen, 0, 31, picControl.Width, 31);
            e.Graphics.DrawLine(BPen, 0, 63, picControl.Width, 63);
            e.Graphics.DrawLine(BPen, 0, 95, picControl.Width, 95);
            e.Graphics.DrawLine(BPen, 0, 127, picControl.Width, 127);

            MTimeX = IShowX;
            BarW = 0;

            while (true)
            {
                if (p_TimeSig.BeatSum(p_TimeSig.ReturnBar(MTimeX) - 1) == MTimeX)
                {
                    e.Graphics.DrawLine(RPen, BarW, 0, BarW, picControl.Height);
                }
                else {
                    e.Graphics.DrawLine(BPen, BarW, 0, BarW, picControl.Height);
                }

                BarW += 4 * p_PianoRoleProperty.VBeatLen / p_TimeSig.GetTSP(p_TimeSig.ReturnBar(MTimeX));
                if (BarW > picControl.Width)
                {
                    break;
                }
                MTimeX++;

            }

            // Without controller data the handler stops after the grid, which also skips the curve
            // preview at the end.
            if (p_ControlData == null)
            {
                return;
            }

            int x1 = 0;
            int y1 = 0;

            int Ax1 = 0;
            int Ay1 = 0;

            // Visible tick range; unlike the ruler markers, events exactly at the right edge are
            // included.
            int TickLeftA = p_TickManager.MTimeToTickSum(XToMTime(0, 0));
            int TickRightA = p_TickManager.MTimeToTickSum(XToMTime(picControl.Width, 0));

            // Steps join points in array order, so they read as a timeline only when ControlData
            // is ordered by tick.
            for (int X = 0; X < p_ControlData.Length; X++)
            {
                if (p_ControlData[X] != null)
                {
                    if (p_ControlData[X].DType == p_ControlID)
                    {
                        if (p_ControlData[X] is IControllable)
                        {
                            bool DFlag = false;

                            if (p_ControlData[X] is IMultiData)
                            {
                                if (((IMultiData)p_ControlData[X]).MultiID == p_MultiID)
                                {
                                    DFlag = true;
                                }
                            }
                            else
                            {
                                DFlag = true;
                            }

                            if(DFlag){
                                if (p_ControlData[X].Tick >= TickLeftA && p_ControlData[X].Tick <= TickRightA)
                                {
                                    x1 = MTimeToX(p_TickManager.MTimeAdjust(0, p_ControlData[X].Tick,0));
                                    // Converts the value back to a row in the 128-pixel lane, so
                                    // value 127 is drawn at y 0.
                                    y1 = 127 - ((IControllable)p_ControlData[X]).ControlValue;
                                    // A vertical stem from the point down to the bottom row, value
                                    // 0.
                                    e.Graphics.DrawLine(BPen, x1, y1, x1, 127);
                                    // Ax1 and Ay1 both being 0 is used to mean there is no earlier
                                    // point. A point that really lands at (0, 0) does not get a
                                    // step line joined to it.
                                    if (Ax1 != 0 || Ay1 != 0)
                                    {
                                        // Controller values are drawn as steps: the level is held
                                        // horizontally until the next point, then drops or rises
                                        // vertically.
                                        e.Graphics.DrawLine(BPen, Ax1, Ay1, x1, Ay1);
                                        e.Graphics.DrawLine(BPen, x1, Ay1, x1, y1);
                                    }
                                    Ax1 = x1;
                                    Ay1 = y1;
                                }
                            }
                        }
                    }
                }
            }

            // A second pass draws the point markers, so they are painted above every step line
            // from the first pass.
            for (int X = 0; X < p_ControlData.Length; X++)
            {
                if (p_ControlData[X] != null)
                {

                    if (p_ControlData[X].DType == p_ControlID)
                    {

                        if (p_ControlData[X] is IControllable)
                        {
                            bool DFlag = false;

                            if (p_ControlData[X] is IMultiData)
                            {
                                if (((IMultiData)p_ControlData[X]).MultiID == p_MultiID)
                                {
                                    DFlag = true;
                                }
                            }
                            else
                            {
                                DFlag = true;
                            }

                            if (DFlag)
                            {

                                if (p_ControlData[X].Tick >= TickLeftA && p_ControlData[X].Tick <= TickRightA)
                                {
                                    x1 = MTimeToX(p_TickManager.MTimeAdjust(0, p_ControlData[X].Tick, 0));
                                    y1 = 127 - ((IControllable)p_ControlData[X]).ControlValue;
                                    // Each point is a small plus sign: a silver shadow offset down
                                    // and right, then blue.
                                    e.Graphics.DrawLine(Pens.Silver, x1 - 1, y1 + 2, x1 + 3, y1 + 2);
                                    e.Graphics.DrawLine(Pens.Silver, x1 + 1, y1, x1 + 1, y1 + 4);
                                    e.Graphics.DrawLine(Pens.Blue, x1 - 2, y1, x1 + 2, y1);
                                    e.Graphics.DrawLine(Pens.Blue, x1, y1 - 2, x1, y1 + 2);
                                }
                            }

                        }


                    }
                }
            }

            int CX = 0;
            int CY = 0;
            int CsX = 0;
            int CsY = 0;

            if (FControlDrawing == true)
            {
                CX = FControlDrawStartX;
				// FControlDraw values are stored as controller values (127 at the top), so they
				// are flipped back into pixel rows here.
				CY = 127 - FControlDrawStartY;
                CsX = FControlDrawEndX;
                CsY = 127 - FControlDrawEndY;

                // 4x4 box marking the start point.
                e.Graphics.DrawRectangle(BPen, CX - 2, CY - 2, 4, 4);

                x1 = CX;
                y1 = CY;

                // The curve preview is drawn as 64 straight segments across the dragged span.
                for (int X = 1; X <= 64; X++)
                {
                    // x moves linearly from start to end, while y follows the curve level at X/64,
                    // mapped between the two values.
                    Ax1 = (int)(CX + ((double)CsX - (double)CX) * X / 64);
                    Ay1 = (int)(CY + p_PCCMath.GetPCCLevel(CnWriteMode, X / 64.0) * (CsY - CY));
                    e.Graphics.DrawLine(BPen, x1, y1, Ax1, Ay1);
                    x1 = Ax1;
                    y1 = Ay1;
                }

                // The end box sits at the curve's level at 1.0, which differs from the pointer's
                // value when the curve does not end at 1.
                CsY = (int)(CY + p_PCCMath.GetPCCLevel(CnWriteMode, 1.0) * (CsY - CY));
                e.Graphics.DrawRectangle(BPen, CsX - 2, CsY - 2, 4, 4);

            }
        }

        #endregion

        #endregion

        #region プロパティ

        #region ピアノロール：参照系
        /// <summary>
        /// The reference Slot properties below store their values without repainting; owners call
        /// ReDraw after changing them.
        /// </summary>
        public TimeSig TimeSigSlot
        {
            set { p_TimeSig = value; }
            get { return p_TimeSig; }
        }

        public MIDIData MIDIDataSlot
        {
            set { p_MIDIData = value; }
            get { return p_MIDIData; }
        }

        //Dataを選択：常時参照
        public DataSelect DataSelectSlot
        {
            set { p_DataSelect = value; }
            get { return p_DataSelect; }
        }

        public DataManager DataManagerSlot
        {
            set
            {
                // The data menu is emptied here and refilled only when the tree raises Changed or
                // InitSetting runs.
                nmmData.DropDownItems.Clear();

                p_DataManager = value;

                // value.DataTree must not be null when a manager is set.
                if (value != null)
                {
                    // The handler is added on every set and never removed, so setting this more
                    // than once adds the handler again.
                    p_DataManager.DataTree.Changed += new EventHandler(DataTree_Changed);
                }
            }

            get { return p_DataManager; }
        }

        //TimeSignature(TS)とテンポ情報(TM)から小節を割り出すのに使用：常時参照
        public TickManager TickManagerSlot
        {
            set { p_TickManager = value; }
            get { return p_TickManager; }
        }

        //音を出すのに使用
        public MIDIOut MIDIOutSlot
        {
            set { p_MIDIOutSlot = value; }
            get { return p_MIDIOutSlot; }
        }

        //PlayTickを参照して同期を行う。マウスが押されたときはPlayTickを書き換える
        public MIDIPlay MIDIPlaySlot
        {
            set { p_MIDIPlay = value; }
            get { return p_MIDIPlay; }
        }

        //データ変更をした時は必ずここにデータを書き込む
        public UndoManager UndoManagerSlot
        {
            set { p_UndoManager = value; }
            get { return p_UndoManager; }
        }

        public EffectorManager EffectorManagerSlot
        {
            set { p_EffectorManager = value; }
            get { return p_EffectorManager; }
        }

        #endregion

        #region ピアノロール

        /// <summary>
        /// Setting the data arrays does not repaint; ReDraw is needed afterwards.
        /// </summary>
        public NextMIDIData[] NoteData
        {
            set { p_NoteData = value; }
            get { return p_NoteData; }
        }

        public MIDIMarker[] MarkerData
        {
            set { p_MarkerData = value; }
            get { return p_MarkerData; }
        }

        public NextMIDIData[] ControlData
        {
            set { p_ControlData = value; }
            get { return p_ControlData; }
        }


        /// <summary>
        /// Setting this property does not update DataSelect.ActiveSyncID; only the sync ID menu
        /// does that.
        /// </summary>
        public int WSyncID
        {
            set { p_WSyncID = value; }
            get { return p_WSyncID; }
        }

        /// <summary>
        /// Pitch number with its note name, rebuilt on every MouseMove over the piano roll.
        /// </summary>
        public string Status_NoteHeight
        {
            get { return p_Status_NoteHeight; }
        }

        /// <summary>
        /// Measure and tick under the cursor, snapped with GridSize, written as measure:tick.
        /// </summary>
        public string Status_MTime
        {
            get { return p_Status_MTime; }
        }

        public PianoRoleProperty PianoRolePropertySlot
        {
            get { return p_PianoRoleProperty; }
            set
            {
                p_PianoRoleProperty = value;
                if (p_PianoRoleProperty != null)
                {
                    // The handlers are added on every set and never removed, so setting the same
                    // property object again adds them once more.
                    p_PianoRoleProperty.VBeatLenChanged += new EventHandler(PianoRoleProperty_VBeatLenChanged);
                    p_PianoRoleProperty.VNoteHeightChanged += new EventHandler(PianoRoleProperty_VNoteHeightChanged);
                }
            }
        }

        /// <summary>
        /// Repaints the whole control so every panel picks up the new beat width.
        /// </summary>
        void PianoRoleProperty_VBeatLenChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Row height changes repaint at once, but the vertical page size is only updated on the
        /// next resize of picCenter.
        /// </summary>
        void PianoRoleProperty_VNoteHeightChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        #endregion

        #region Static ピアノロール

        /// <summary>
        /// Grid, pen mode and their event are static, so every PianoView shares them. Pen 0
        /// inserts, moves and lengthens notes; pen 1 does rectangle selection.
        /// </summary>
        static int p_GridSize = 16;

        /// <summary>
        /// Shared snap grid in parts of a whole note: one step is AnPerQN*4/GridSize ticks, 120 for
        /// 16 with AnPerQN 480. It is used as a divisor, so it must not be 0; changing it does not
        /// repaint.
        /// </summary>
        public static int GridSize
        {
            set { p_GridSize = value; }
            get { return p_GridSize; }
        }

        /// <summary>
        /// Values other than 0 and 1 leave both mouse branches in the piano roll inactive.
        /// </summary>
        static int p_PenMode = 0;

        public static int PenMode
        {
            set
            {
                // The event is raised on every set, even when the value does not change.
                p_PenMode = value;
                OnPenModeChanged();
            }

            get
            {
                return p_PenMode;
            }
        }

        public static event EventHandler PenModeChanged;

        /// <summary>
        /// The event is raised with a null sender because the state it reports is static.
        /// </summary>
        protected static void OnPenModeChanged()
        {
            if (PenModeChanged != null)
            {
                PenModeChanged(null, new System.EventArgs());
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Lets the user pick a sync ID. DataChanged is raised even when no DataSelect is set, and
        /// the ID is then kept only in this view.
        /// </summary>
        private void nmmChangeSyncID_Click(object sender, EventArgs e)
        {
            frmIDSelect fidsel = new frmIDSelect();
            if (fidsel.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            p_WSyncID = fidsel.SelID;

            this.OnDataChanged();

            if (p_DataSelect == null) { return; }

            p_DataSelect.ActiveSyncID = p_WSyncID;

        }

        /// <summary>
        /// Cut, copy, paste and delete go straight to DataSelect; these handlers raise no
        /// DataChanged and create no undo state themselves.
        /// </summary>
        private void nmmCut_Click(object sender, EventArgs e)
        {
            if (p_DataSelect == null) { return; }

            p_DataSelect.SelCut();
        }

        private void nmmCopy_Click(object sender, EventArgs e)
        {
            if (p_DataSelect == null) { return; }

            p_DataSelect.SelCopy();
        }

        private void nmmPaste_Click(object sender, EventArgs e)
        {
            if (p_DataSelect == null) { return; }

            // Paste targets this view's sync ID.
            p_DataSelect.DataPaste(p_WSyncID);
        }

        private void nmmDelete_Click(object sender, EventArgs e)
        {
            if (p_DataSelect == null) { return; }

            p_DataSelect.SelDelete();
        }

        /// <summary>
        /// Turns follow-playback on for ReDraw.
        /// </summary>
        private void nmmViewPlay_Click(object sender, EventArgs e)
        {
            ViewPlay = true;
        }

        private void nmmCreateMarker_Click(object sender, EventArgs e)
        {
            if (p_TickManager == null) { return; }
            if (p_MIDIData == null) { return; }

            // Uses the last mouse x recorded on a view, so the marker goes at the start of the
            // measure under the point that was last clicked or moved over.
            int Temp1 = XToMTime(MouseX, 0).Measure;

            MIDIMarker MM = new MIDIMarker();
            // The text is built from the measure number, for example Marker 5.
            MM.Text = "Marker " + Temp1.ToString();
            MM.Tick = p_TickManager.MTimeToTickSum(Temp1, 0);
            // Markers and time signatures are stored on track index 0 of the song.
            MM.BaseTrackID = p_MIDIData.GetTrackID(0);

            p_MIDIData.Insert(MM);

            // Each inserted marker or time signature gets its own undo state; the view is not
            // repainted here.
            p_UndoManager.CreateState("マーカー作成");
        }

        /// <summary>
        /// Inserts a 3/4 time signature at the start of the measure under the last mouse position;
        /// the 4/4 and 3/8 handlers below work the same way with other values.
        /// </summary>
        private void nmmInsert3Per4_Click(object sender, EventArgs e)
        {
            if (p_TickManager == null) { return; }
            if (p_MIDIData == null) { return; }

            int Temp1 = XToMTime(MouseX, 0).Measure;

            MIDIBeat MB = new MIDIBeat();
            MB.Numerator = 3;
            MB.Denominator = 4;
            // A time signature always starts at the beginning of the measure under the mouse.
            MB.Tick = p_TickManager.MTimeToTickSum(Temp1, 0);
            MB.BaseTrackID = p_MIDIData.GetTrackID(0);

            p_MIDIData.Insert(MB);

            p_UndoManager.CreateState("3/4");
        }

        /// <summary>
        /// Same as the 3/4 handler, with numerator 4.
        /// </summary>
        private void nmmInsert4Per4_Click(object sender, EventArgs e)
        {
            if (p_TickManager == null) { return; }
            if (p_MIDIData == null) { return; }

            int Temp1 = XToMTime(MouseX, 0).Measure;

            MIDIBeat MB = new MIDIBeat();
            MB.Numerator = 4;
            MB.Denominator = 4;
            MB.Tick = p_TickManager.MTimeToTickSum(Temp1, 0);
            MB.BaseTrackID = p_MIDIData.GetTrackID(0);

            p_MIDIData.Insert(MB);

            p_UndoManager.CreateState("4/4");

        }

        /// <summary>
        /// Same with numerator 3 and denominator 8; with VBeatLen 32 each beat of 3/8 is 16 pixels
        /// wide.
        /// </summary>
        private void nmmInsert3Per8_Click(object sender, EventArgs e)
        {
            if (p_TickManager == null) { return; }
            if (p_MIDIData == null) { return; }

            int Temp1 = XToMTime(MouseX, 0).Measure;

            MIDIBeat MB = new MIDIBeat();
            MB.Numerator = 3;
            MB.Denominator = 8;
            MB.Tick = p_TickManager.MTimeToTickSum(Temp1, 0);
            MB.BaseTrackID = p_MIDIData.GetTrackID(0);

            p_MIDIData.Insert(MB);

            p_UndoManager.CreateState("3/8");
        }

    }
}
