/*
 * Shows one track's events as a numeric list in a NativeView and keeps that list in step with
 * shared editor objects. The track comes from DataSelect, which maps this window's WSyncID to a
 * track ID, and the events come from MIDIData, narrowed by type and MultiID when the check box is
 * on. The slot properties hand the shared objects to the view, and the form also keeps its own
 * references to DataSelect, MIDIData and UndoManager so it can subscribe to their events.
 * Selection, track and undo events lead to UpdateData, SetTrackTitle or a redraw. InitSetting only
 * fills the list after DataSelectSlot and MIDIDataSlot are set, because UpdateData and
 * SetTrackTitle return early while either is null.
 */
using System;
using System.Windows.Forms;
using NextMIDI_110.Data;
using NextMIDI_110.MIDIOutPort;


using NextMIDI110.DataElement;
using System.Drawing;

using NextMIDI110;

namespace NextMIDI_110
{
    /// <summary>
    /// Numeric event list window; the check box can narrow the list to the type (and MultiID) of
    /// the first selected event.
    /// </summary>
    public class frmNative : Form, IInputWindow
    {
        private NativeView nativeView;
        private System.Windows.Forms.Panel panSystem;
        private System.Windows.Forms.CheckBox chkViewSameType;
        /// <summary>
        /// Designer 変数
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not when called from a finalizer;
            // the base call runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNative));
            this.panSystem = new System.Windows.Forms.Panel();
            this.chkViewSameType = new System.Windows.Forms.CheckBox();
            this.nativeView = new NextMIDI_110.NativeView();
            this.panSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // panSystem
            // 
            this.panSystem.Controls.Add(this.chkViewSameType);
            this.panSystem.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSystem.Location = new System.Drawing.Point(0, 0);
            this.panSystem.Name = "panSystem";
            this.panSystem.Size = new System.Drawing.Size(292, 32);
            this.panSystem.TabIndex = 1;
            // 
            // chkViewSameType
            // 
            this.chkViewSameType.AutoSize = true;
            this.chkViewSameType.Location = new System.Drawing.Point(8, 8);
            this.chkViewSameType.Name = "chkViewSameType";
            this.chkViewSameType.Size = new System.Drawing.Size(121, 16);
            this.chkViewSameType.TabIndex = 0;
            this.chkViewSameType.Text = "同種データのみ表示";
            this.chkViewSameType.UseVisualStyleBackColor = true;
            this.chkViewSameType.Enter += new System.EventHandler(this.chkViewSameType_Enter);
            this.chkViewSameType.CheckedChanged += new System.EventHandler(this.chkViewSameType_CheckedChanged);
            // 
            // nativeView
            // 
            this.nativeView.Data = null;
            this.nativeView.DataManagerSlot = null;
            this.nativeView.DataSelectSlot = null;
            this.nativeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nativeView.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nativeView.Location = new System.Drawing.Point(0, 32);
            this.nativeView.MIDIDataSlot = null;
            this.nativeView.MIDIPlaySlot = null;
            this.nativeView.Name = "nativeView";
            this.nativeView.Size = new System.Drawing.Size(292, 486);
            this.nativeView.TabIndex = 0;
            this.nativeView.TickManagerSlot = null;
            this.nativeView.UndoManagerSlot = null;
            this.nativeView.WSyncID = 0;
            this.nativeView.DataChanged += new System.EventHandler(this.nativeView_DataChanged);
            // 
            // frmNative
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 518);
            this.Controls.Add(this.nativeView);
            this.Controls.Add(this.panSystem);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNative";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNative_FormClosed);
            this.Enter += new System.EventHandler(this.frmNative_Enter);
            this.panSystem.ResumeLayout(false);
            this.panSystem.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only builds the controls. Slots, WSyncID and a call to InitSetting are still needed
        /// before the list shows anything.
        /// </summary>
        public frmNative()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// The view is initialised first so that the data assigned by UpdateData has a ready
        /// control to draw into.
        /// </summary>
        public void InitSetting()
        {
            nativeView.InitSetting();
            UpdateData();
            SetTrackTitle();
        }

        /// <summary>
        /// Refetches the full event array on each call rather than patching the existing list, so
        /// any change in the underlying track shows after one call.
        /// </summary>
        public void UpdateData()
        {
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }

            // A null filter type means the whole track is shown.
            if (p_ViewType == null)
            {
                // The track is looked up by this window's sync ID, so windows with different IDs
                // can show different tracks from the same DataSelect.
                nativeView.Data = p_MIDIData.GetAllData(p_DataSelect.GetViewTrackID(nativeView.WSyncID));
            }
            else
            {
                nativeView.Data = p_MIDIData.GetData(p_DataSelect.GetViewTrackID(nativeView.WSyncID),
                    delegate(NextMIDIData obj)
                    {
                        // IsInstanceOfType also accepts subclasses of the captured type. Example:
                        // with a multi-part type and MultiID 2 captured, an event of that type
                        // with MultiID 3 returns false and is left out of the list.
                        if (p_ViewType.IsInstanceOfType(obj))
                        {
                            // Multi-part events only match when their MultiID equals the one
                            // captured when filtering was turned on.
                            if (obj is IMultiData)
                            {
                                if (p_ViewMultiID == ((IMultiData)obj).MultiID)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                );
            }
            // If the fetch returns null the filter is cleared; unchecking re-enters UpdateData via
            // CheckedChanged with the type reset.
            if (nativeView.Data == null)
            {
                if (chkViewSameType.Checked) { chkViewSameType.Checked = false; }
            }
            nativeView.ReDraw();
        }
        
        
        /// <summary>
        /// If the track info lookup returns null, the method exits early and the previous title
        /// stays in place.
        /// </summary>
        public void SetTrackTitle()
        {
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }
            NextMIDI_110.Data.TrackInfo info
                = p_MIDIData.GetTrackInfo(p_DataSelect.GetViewTrackID(nativeView.WSyncID));
            if (info == null) { return; }
            // Title example: track "Piano" in window 3 becomes "Piano [ ID : 3 ]".
            this.Text = info.Title + " [ ID : " + nativeView.WSyncID.ToString() + " ]";
            // Raised after Text changes so listeners reading Title get the new value.
            this.OnTitleChanged();
        }

        #region 画面操作
        public event EventHandler Deleted;
        protected void OnDeleted()
        {
            if (Deleted != null)
            {
                Deleted(this, new EventArgs());
            }
        }
        #endregion

        #region IInputWindow メンバ

        public event EventHandler TitleChanged;
        protected void OnTitleChanged()
        {
            if (TitleChanged != null)
            {
                TitleChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Example: a form text of "Piano [ ID : 3 ]" gives a Title of "数値 - Piano [ ID : 3 ]".
        /// </summary>
        public string Title
        {
            get
            {
                return "数値 - " + this.Text;
            }
        }


        public void View()
        {
            this.BringToFront();
        }

        public void ReDraw()
        {
            nativeView.ReDraw();
        }
        #endregion
        #region 外部イベント
        /// <summary>
        /// A selection change does not alter which events are listed, so only a repaint is done,
        /// not a refetch.
        /// </summary>
        private void DataSelect_SelectedDataChanged(object sender, EventArgs e)
        {
            nativeView.ReDraw();
        }

        private void DataSelect_ViewTrackIDChanged(object sender, IDEventArgs e)
        {
            // Only reacts to view-track changes for this window's sync ID, since several windows
            // share one DataSelect.
            if (e.ID == nativeView.WSyncID)
            {
                UpdateData();
                SetTrackTitle();
            }
        }


        /// <summary>
        /// All three undo handlers do the same refetch; the title is not updated here.
        /// </summary>
        private void UndoManager_StateBack(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void UndoManager_StateCreated(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void UndoManager_StateForward(object sender, EventArgs e)
        {
            UpdateData();
        }
        #endregion


        #region コントロールイベント
        /// <summary>
        /// Edits made in the list can change the track, so both the data and the title are
        /// refreshed.
        /// </summary>
        private void nativeView_DataChanged(object sender, EventArgs e)
        {
            UpdateData();
            SetTrackTitle();
        }

        /// <summary>
        /// Checking the box captures a filter from the current selection, unchecking clears it, and
        /// both paths end in a refetch.
        /// </summary>
        private void chkViewSameType_CheckedChanged(object sender, EventArgs e)
        {
            if (chkViewSameType.Checked)
            {
                // With nothing selected, checking the box leaves the previous filter type in
                // place, or none at all.
                if (p_DataSelect.GetSelectedDataCount() > 0)
                {
                    // Only the first selected event sets the filter. With mixed types selected,
                    // the others are ignored.
                    NextMIDIData data = p_DataSelect.GetSelectedData()[0];
                    p_ViewType = data.GetType();
                    if (data is IMultiData)
                    {
                        // For non-multi data the old MultiID is kept, but the filter ignores it
                        // for such types.
                        p_ViewMultiID = ((IMultiData)data).MultiID;
                    }
                }
            }
            else
            {
                p_ViewType = null;
            }
            UpdateData();
        }
        #endregion
        #region スロット
        private NextMIDI110.DataElement.NextMIDIData[] NativeItem
        {
            get { return nativeView.Data; }
            set { nativeView.Data = value; }
        }

        private DataSelect p_DataSelect;
        /// <summary>
        /// The getter reads from the view, while the setter also keeps a local reference used for
        /// filtering and titles.
        /// </summary>
        public DataSelect DataSelectSlot
        {
            get { return nativeView.DataSelectSlot; }
            set
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // their target and method match.
                if (p_DataSelect != null)
                {
                    p_DataSelect.SelectedDataChanged -= new EventHandler(DataSelect_SelectedDataChanged);
                    p_DataSelect.ViewTrackIDChanged -= DataSelect_ViewTrackIDChanged;
                }
                p_DataSelect = value;
                if (p_DataSelect != null)
                {
                    // Handlers of the previous object are removed above, so each assignment
                    // leaves exactly one set attached.
                    p_DataSelect.SelectedDataChanged += new EventHandler(DataSelect_SelectedDataChanged);
                    p_DataSelect.ViewTrackIDChanged += DataSelect_ViewTrackIDChanged;
                }
                nativeView.DataSelectSlot = p_DataSelect;
            }
        }

        public TickManager TickManagerSlot
        {
            get { return nativeView.TickManagerSlot; }
            set { nativeView.TickManagerSlot = value; }
        }

        public DataManager DataManagerSlot
        {
            get { return nativeView.DataManagerSlot; }
            set { nativeView.DataManagerSlot = value; }
        }

        private MIDIData p_MIDIData;
        /// <summary>
        /// The local copy is what UpdateData and SetTrackTitle read. No events are subscribed, so
        /// replacing the MIDIData does not refresh the list until something calls UpdateData.
        /// </summary>
        public MIDIData MIDIDataSlot
        {
            get { return nativeView.MIDIDataSlot; }
            set
            {
                p_MIDIData = value;
                nativeView.MIDIDataSlot = p_MIDIData;
            }
        }

        public MIDIPlay MIDIPlaySlot
        {
            get { return nativeView.MIDIPlaySlot; }
            set { nativeView.MIDIPlaySlot = value; }
        }

        private UndoManager p_UndoManager;
        /// <summary>
        /// Unhooks from the previous UndoManager before hooking the new one, so a swap never leaves
        /// this form getting callbacks from both.
        /// </summary>
        public UndoManager UndoManagaerSlot
        {
            get { return nativeView.UndoManagerSlot; }
            set
            {
                if (p_UndoManager != null)
                {
                    p_UndoManager.StateCreated -= new EventHandler(UndoManager_StateCreated);
                    p_UndoManager.StateBack -= new EventHandler(UndoManager_StateBack);
                    p_UndoManager.StateForward -= new EventHandler(UndoManager_StateForward);
                }
                p_UndoManager = value;
                if (p_UndoManager != null)
                {
                    // Any undo state change refetches the list, since the underlying events may
                    // have been replaced.
                    p_UndoManager.StateCreated += new EventHandler(UndoManager_StateCreated);
                    p_UndoManager.StateBack += new EventHandler(UndoManager_StateBack);
                    p_UndoManager.StateForward += new EventHandler(UndoManager_StateForward);
                }
                nativeView.UndoManagerSlot = p_UndoManager;
            }
        }

        #endregion

        private void frmNative_Enter(object sender, EventArgs e)
        {
            if (nativeView.DataSelectSlot != null)
            {
                // Entering this window marks its sync ID active, which other views such as
                // TrackView follow.
                nativeView.DataSelectSlot.ActiveSyncID = nativeView.WSyncID;
            }
        }

        /// <summary>
        /// 内部的に使われる値です
        /// </summary>
        public int WSyncID
        {
            // Stored in the view itself. It is the key for track lookups, the ViewTrackIDChanged
            // filter and ActiveSyncID.
            get { return nativeView.WSyncID; }
            set { nativeView.WSyncID = value; }
        }

        /// <summary>
        /// Detaching here stops the shared DataSelect and UndoManager from calling into a closed
        /// form and from keeping it reachable through their event lists.
        /// </summary>
        private void frmNative_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (p_DataSelect != null)
            {
                p_DataSelect.SelectedDataChanged -= new EventHandler(DataSelect_SelectedDataChanged);
                p_DataSelect.ViewTrackIDChanged -= DataSelect_ViewTrackIDChanged;
            }
            if (p_UndoManager != null)
            {
                p_UndoManager.StateCreated -= new EventHandler(UndoManager_StateCreated);
                p_UndoManager.StateBack -= new EventHandler(UndoManager_StateBack);
                p_UndoManager.StateForward -= new EventHandler(UndoManager_StateForward);
            }
            // Raises Deleted so the owner can drop this window from its list when it closes.
            OnDeleted();
        }

        /// <summary>
        /// A null type means no filter. The MultiID is only read when the captured type's events
        /// implement IMultiData.
        /// </summary>
        private Type p_ViewType;
        private int p_ViewMultiID;

        private void chkViewSameType_Enter(object sender, EventArgs e)
        {
            // Focus is passed on to the list so the check box never holds keyboard input.
            nativeView.Focus();
        }

    }
}
