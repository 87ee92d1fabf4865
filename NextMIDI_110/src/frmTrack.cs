/*
 * Track panel that lists the tracks of the shared MIDIData in a picture box and edits the settings
 * of the track currently viewed for the chosen sync ID. The owner assigns MIDIDataSlot,
 * DataSelectSlot, MIDIOutSlot, MIDIInSlot and InstMapListSlot, then calls InitSetting to fill the
 * combo boxes. ReDraw does nothing until the first four are set. ReDraw copies the viewed
 * TrackInfo into the controls. Each control handler looks that TrackInfo up again through
 * DataSelect and WSyncID, writes its value back, and most of them raise DataChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NextMIDI_110.MIDIOutPort;
using NextMIDI_110.Data;
using NextMIDI_110.MIDIInPort;
using NextMIDI_110.Instrument;
using NextMIDI110.DataElement;

namespace NextMIDI_110
{
    public partial class frmTrack : Form
    {
        /// <summary>
        /// Raised after a track is selected, added, deleted or edited, and after the sync ID
        /// changes.
        /// </summary>
        public event EventHandler DataChanged;

        protected void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        public frmTrack()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills sync IDs 0 to 255, channels 1 to 16 and the names "BUS 1" to "BUS 64" for both
        /// port lists. Call it once, since items are appended rather than replaced.
        /// </summary>
        public void InitSetting()
        {
            for (int i = 0; i < 256; i = i + 1)
            {
                this.cbbSyncID.Items.Add(i);
            }
            // The items are boxed ints, so the boxed 0 matches the first item. Selecting it raises
            // cbbSyncID_SelectedIndexChanged, which sets WSyncID and calls ReDraw.
            this.cbbSyncID.SelectedItem = 0;

            // Channel items are bytes; cbbCH_SelectedIndexChanged unboxes them as byte, and ReDraw
            // selects them with a byte, so an int item would not match.
            for (byte i = 1; i <= 16; i++)
            {
                this.cbbCH.Items.Add(i);
            }

            // The display text "BUS n" holds the zero-based index n-1; the port handlers scan
            // these names to get the index back.
            for (int i = 0; i < 64; i = i + 1)
            {
                this.cbbPort.Items.Add("BUS " + (i + 1));
                this.cbbInPort.Items.Add("BUS " + (i + 1));
            }
            this.ReDraw();
        }

        public MIDIData MIDIDataSlot
        {
            set { this.p_MIDIData = value; }
            get { return this.p_MIDIData; }
        }

        public DataSelect DataSelectSlot
        {
            set { this.p_DataSelect = value; }
            get { return this.p_DataSelect; }
        }

        public MIDIOut MIDIOutSlot
        {
            set { this.p_MIDIOutSlot = value; }
            get { return this.p_MIDIOutSlot; }
        }

        public MIDIIn MIDIInSlot
        {
            set { p_MIDIIn = value; }
            get { return p_MIDIIn; }
        }

        /// <summary>
        /// Rebuilds the instrument list each time it is set. Maps are listed by Title, skipping
        /// null entries.
        /// </summary>
        public InstMapList InstMapListSlot
        {
            set
            {
                this.p_InstMapList = value;

                this.cbbTrackInst.Items.Clear();
                // The empty first item matches a track whose TrackInst is "", and choosing it
                // stores "".
                this.cbbTrackInst.Items.Add("");

                if (this.p_InstMapList != null)
                {
                    for (int i = 0; i < this.p_InstMapList.MapCount; i = i + 1)
                    {
                        if (this.p_InstMapList.GetInstMapList()[i] != null)
                        {
                            this.cbbTrackInst.Items.Add(this.p_InstMapList.GetInstMapList()[i].Title);
                        }
                    }
                }
            }
            get { return this.p_InstMapList; }
        }

        /// <summary>
        /// Fills the controls in a fixed order: output port, channel, name, instrument, drum, input
        /// port, record flags. A failing guard returns early, so the controls after it keep their
        /// previous values. Setting each control raises its change handler, which writes the same
        /// value back to the track.
        /// </summary>
        public void ReDraw()
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_MIDIOutSlot == null) { return; }
            if (this.p_MIDIIn == null) { return; }
            if (this.p_DataSelect == null) { return; }

            // The list is repainted before the guards, so the highlight follows the selection even
            // when a later check returns.
            this.picTrack.Refresh();

            // WSyncID is 0 until a sync ID is chosen, since the field starts at its default value.
            int ViewTrackID = this.p_DataSelect.GetViewTrackID(this.WSyncID);

            TrackInfo TTrackInfo = this.p_MIDIData.GetTrackInfo(ViewTrackID);
            if (TTrackInfo == null) { return; }

            int BUSNum = TTrackInfo.SendBUSNum;
            if (BUSNum < 0) { return; }

            if (this.p_MIDIOutSlot.BUSPortID == null) { return; }
            if (BUSNum >= this.p_MIDIOutSlot.BUSPortID.Length) { return; }

			MIDIOutPortInfo TDeviceInfo = this.p_MIDIOutSlot.GetDeviceInfo(this.p_MIDIOutSlot.BUSPortID[BUSNum]);

			if (TDeviceInfo != null)
            {
                this.lblBUSPort.Text = TDeviceInfo.Name;
            }
            else
            {
                this.lblBUSPort.Text = "";
            }

            // A SendBUSNum of 2 selects "BUS 3".
            this.cbbPort.SelectedItem = "BUS " + (BUSNum + 1);

            int CH = TTrackInfo.SendCH;
            if (CH < 0) { return; }
            if (CH >= 16) { return; }

            // A SendCH of 9 selects the byte item 10; the range check keeps the value within the
            // 16 channel items.
            this.cbbCH.SelectedItem = Convert.ToByte(CH + 1);

            this.txtTrackName.Text = TTrackInfo.Title;

            this.cbbTrackInst.SelectedItem = TTrackInfo.TrackInst;

            this.chkDrum.Checked = TTrackInfo.IsDrumTrack;

            int InBUSNum = TTrackInfo.RecBUSNum;
            if (InBUSNum < 0) { return; }
            if (this.p_MIDIIn.BUSPortID == null) { return; }
            if (InBUSNum >= this.p_MIDIIn.BUSPortID.Length) { return; }

			MIDIInPortInfo TInDeviceInfo = this.p_MIDIIn.GetDeviceInfo(this.p_MIDIIn.BUSPortID[InBUSNum]);

			if (TInDeviceInfo != null)
            {
                this.lblInBUSPort.Text = TInDeviceInfo.Name;
            }
            else
            {
                this.lblInBUSPort.Text = "";
            }

            this.cbbInPort.SelectedItem = "BUS " + (InBUSNum + 1);

            bool IsRecordNormal = TTrackInfo.RecNormal;
            this.chkRecNormal.Checked = IsRecordNormal;

            bool IsRecordExclusive = TTrackInfo.RecExclusive;
            this.chkRecExclusive.Checked = IsRecordExclusive;
        }

        /// <summary>
        /// MIDIデータを管理しているインスタンスへの参照です。
        /// </summary>
        private MIDIData p_MIDIData;

        /// <summary>
        /// MIDIデータセレクタを管理しているインスタンスへの参照です。
        /// </summary>
        private DataSelect p_DataSelect;

        /// <summary>
        /// MIDI出力を管理しているインスタンスへの参照です。
        /// </summary>
        private MIDIOut p_MIDIOutSlot;

        /// <summary>
        /// MIDI入力を管理しているインスタンスへの参照です。
        /// </summary>
        private MIDIIn p_MIDIIn;

        /// <summary>
        /// 楽器マップリストを管理しているインスタンスへの参照です。
        /// </summary>
        private InstMapList p_InstMapList;

        /// <summary>
        /// Sync ID whose view track this panel shows; it is changed only through cbbSyncID.
        /// </summary>
        private int WSyncID;

        private void picTrack_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.p_DataSelect == null) { return; }
            if (this.p_MIDIData == null) { return; }

            // Rows are 16 pixels tall, so a click at Y = 40 picks list row 2, the third track. The
            // row index is turned into a track ID through GetTrackID before it is stored as the
            // view track.
            int TrackListID = e.Y / 16;
            if (TrackListID < 0) { return; }

            if (TrackListID < this.p_MIDIData.TrackCount)
            {
                this.p_DataSelect.SetViewTrackID(WSyncID, this.p_MIDIData.GetTrackID(TrackListID));
                MIDICC.ResetCCTitle();
                this.OnDataChanged();
                this.ReDraw();
            }
        }

        /// <summary>
        /// Draws one 16-pixel row per track in list order and marks the row whose track ID is the
        /// current view track for WSyncID.
        /// </summary>
        private void picTrack_Paint(object sender, PaintEventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            for (int i = 0; i < this.p_MIDIData.TrackCount; i = i + 1)
            {
                int iID = this.p_MIDIData.GetTrackID(i);
                if (iID == this.p_DataSelect.GetViewTrackID(this.WSyncID))
                {
                    // The selected row gets a white fill and a silver frame, one pixel inside the
                    // row bounds.
                    e.Graphics.FillRectangle(Brushes.White, 0, (i * 16) + 1, picTrack.Width - 2, 13);
                    e.Graphics.DrawRectangle(Pens.Silver, 1, (i * 16), picTrack.Width - 3, 14);
                }

                TrackInfo ti = this.p_MIDIData.GetTrackInfo(iID);
                if (ti != null)
                {
                    if (ti.Title != "")
                    {
                        // The title is drawn twice: light gray shifted one pixel right and two
                        // down, then blue on top, giving a shadow.
                        e.Graphics.DrawString(ti.Title, this.Font, Brushes.LightGray, 2, (i * 16) + 3);
                        e.Graphics.DrawString(ti.Title, this.Font, Brushes.Blue, 1, (i * 16) + 1);
                    }
                    else
                    {
                        // An untitled track is labelled by its row, so row 0 shows "Track 1"
                        // whatever its track ID.
                        e.Graphics.DrawString("Track " + (i + 1), this.Font, Brushes.LightGray, 2, (i * 16) + 3);
                        e.Graphics.DrawString("Track " + (i + 1), this.Font, Brushes.Silver, 1, (i * 16) + 1);
                    }
                }
            }
        }

        private void cbbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            string DeviceName = this.cbbPort.SelectedItem.ToString();

            // The index comes from the item text: "BUS 5" gives SendBUSNum 4.
            for (int i = 0; i < 64; i = i + 1)
            {
                if (("BUS " + (i + 1)) == DeviceName)
                {
                    TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));
                    if (ti == null) { break; }
                    ti.SendBUSNum = i;
                    break;
                }
            }

            // DataChanged is raised even when no track was found to update.
            this.OnDataChanged();
        }

        private void cbbCH_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            try
            {
                // Items 1 to 16 become channels 0 to 15. An exception here, such as from unboxing
                // a null selection, skips the update and the event.
                byte ch = Convert.ToByte(((byte)this.cbbCH.SelectedItem) - 1);

                TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));
                if (ti != null)
                {
                    ti.SendCH = ch;
                    this.OnDataChanged();
                }
            }
            catch
            {
            }
        }

        private void txtTrackName_TextChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            try
            {
                TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));

                if (ti != null)
                {
                    ti.Title = this.txtTrackName.Text;
                    this.OnDataChanged();
                }
            }
            catch
            {
            }
            // Refreshing the list shows the new title as it is typed.
            this.picTrack.Refresh();
        }

        private void cbbTrackInst_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));

            if (ti == null) { return; }
            // No selection (a map that is not installed): the track keeps its map name.
            if (this.cbbTrackInst.SelectedItem == null) { return; }
            
            // The selected item text is stored as the track's instrument map name.
            ti.TrackInst = this.cbbTrackInst.SelectedItem.ToString();
            this.OnDataChanged();
        }

        private void chkDrum_CheckedChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));

            if (ti == null) { return; }

            ti.IsDrumTrack = this.chkDrum.Checked;
            this.OnDataChanged();
        }

        /// <summary>
        /// Same index mapping as cbbPort_SelectedIndexChanged, but it sets RecBUSNum and raises no
        /// DataChanged.
        /// </summary>
        private void cbbInPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            string DeviceName = this.cbbInPort.SelectedItem.ToString();

            for (int i = 0; i < 64; i = i + 1)
            {
                if (("BUS " + (i + 1)) == DeviceName)
                {
                    TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));
                    if (ti == null) { break; }
                    ti.RecBUSNum = i;
                    break;
                }
            }
        }

        private void chkRecNormal_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));
            if (ti == null) { return; }

            ti.RecNormal = this.chkRecNormal.Checked;
            this.OnDataChanged();
        }

        private void chkRecExclusive_CheckedChanged(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            TrackInfo ti = this.p_MIDIData.GetTrackInfo(this.p_DataSelect.GetViewTrackID(this.WSyncID));
            if (ti == null) { return; }

            ti.RecExclusive = this.chkRecExclusive.Checked;
            this.OnDataChanged();
        }

        private void btnAddTrack_Click(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }

            // Only the list is refreshed; the side controls keep showing the current view track.
            this.p_MIDIData.AddTrack();
            this.OnDataChanged();
            this.picTrack.Refresh();
        }

        private void btnDeleteTrack_Click(object sender, EventArgs e)
        {
            if (this.p_MIDIData == null) { return; }
            if (this.p_DataSelect == null) { return; }

            // Deletes the track currently viewed for WSyncID. The view track ID is not changed
            // here, and only the list is repainted.
            this.p_MIDIData.DeleteTrack(this.p_DataSelect.GetViewTrackID(this.WSyncID));
            this.OnDataChanged();
            this.picTrack.Refresh();
        }

        private void cbbSyncID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are boxed ints, so the cast unboxes them. Changing the sync ID changes which
            // view track ReDraw loads into the controls.
            this.WSyncID = (int)this.cbbSyncID.SelectedItem;
            MIDICC.ResetCCTitle();
            OnDataChanged();
            this.ReDraw();
        }
    }
}
