/*
 * A track panel that shows and edits the send bus and MIDI channel of the active track. It needs
 * three slots: DataSelectSlot for the active track, MIDIDataSlot for track settings, and
 * MIDIOutSlot for bus-to-port lookup. InitSetting fills the lists, and the view refreshes when the
 * active selection or the active track's bus or channel changes. A pick in a combo box is written
 * straight into the active track's TrackInfo. ParamSetting keeps the refresh code's own selections
 * from being written back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NextMIDI110;
using NextMIDI_110.Data;
using NextMIDI_110.MIDIOutPort;

namespace NextMIDI_110
{
    public class TrackView : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ComboBox cbbSendCH;
        private System.Windows.Forms.ComboBox cbbSendBUS;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblSendBUS;

        public TrackView()
        {
            // この呼び出しは Windows.Forms フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbbSendCH = new System.Windows.Forms.ComboBox();
            this.cbbSendBUS = new System.Windows.Forms.ComboBox();
            this.lblSendBUS = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbbSendCH
            // 
            this.cbbSendCH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbSendCH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSendCH.FormattingEnabled = true;
            this.cbbSendCH.Location = new System.Drawing.Point(0, 56);
            this.cbbSendCH.Name = "cbbSendCH";
            this.cbbSendCH.Size = new System.Drawing.Size(112, 20);
            this.cbbSendCH.TabIndex = 1;
            this.cbbSendCH.SelectedIndexChanged += new System.EventHandler(this.cbbSendCH_SelectedIndexChanged);
            // 
            // cbbSendBUS
            // 
            this.cbbSendBUS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbSendBUS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSendBUS.FormattingEnabled = true;
            this.cbbSendBUS.Location = new System.Drawing.Point(0, 24);
            this.cbbSendBUS.Name = "cbbSendBUS";
            this.cbbSendBUS.Size = new System.Drawing.Size(112, 20);
            this.cbbSendBUS.TabIndex = 2;
            this.cbbSendBUS.SelectedIndexChanged += new System.EventHandler(this.cbbSendBUS_SelectedIndexChanged);
            // 
            // lblSendBUS
            // 
            this.lblSendBUS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSendBUS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSendBUS.Location = new System.Drawing.Point(0, 0);
            this.lblSendBUS.Name = "lblSendBUS";
            this.lblSendBUS.Size = new System.Drawing.Size(112, 16);
            this.lblSendBUS.TabIndex = 3;
            this.lblSendBUS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TrackView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSendBUS);
            this.Controls.Add(this.cbbSendBUS);
            this.Controls.Add(this.cbbSendCH);
            this.Name = "TrackView";
            this.Size = new System.Drawing.Size(112, 300);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Bus items carry 0..63 and channel items 0..15, shown one-based as BUS 1..BUS 64 and CH
        /// 1..CH 16. Each call appends another full set of items.
        /// </summary>
        public void InitSetting()
        {
            for (int i = 0; i < 64; i++)
            {
                ListItem<int> item = new ListItem<int>();
                item.Title = "BUS " +(i + 1).ToString();
                item.AttachedItem = i;
                cbbSendBUS.Items.Add(item);
            }
            for (byte i = 0; i < 16; i++)
            {
                ListItem<byte> item = new ListItem<byte>();
                item.Title = "CH " + (i + 1).ToString();
                item.AttachedItem = i;
                cbbSendCH.Items.Add(item);
            }
            ResetView();
        }

        /// <summary>
        /// Refreshes only when all three slots are set. info is fetched first because SetSendBUS
        /// and SetSendCH read that cached field.
        /// </summary>
        private void ResetView()
        {
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }
            if (p_MIDIOut == null) { return; }
            info = GetActiveTrackInfo();
            SetSendBUS();
            SetSendCH();
        }

        /// <summary>
        /// Returns null if either slot is missing; otherwise it returns what GetTrackInfo gives for
        /// the active track ID.
        /// </summary>
        private TrackInfo GetActiveTrackInfo()
        {
            if (p_DataSelect == null) { return null; }
            if (p_MIDIData == null) { return null; }
            TrackInfo info =
                p_MIDIData.GetTrackInfo(p_DataSelect.ActiveTrackID);
            return info;
        }

        /// <summary>
        /// Selects the item whose bus number equals the track's; for example, SendBUSNum 2 selects
        /// BUS 3. It labels that item with the device name of the port BUSPortID[2] maps to, or No
        /// Port when no device is found. If no item matches, nothing is selected and the label
        /// keeps its text.
        /// </summary>
        private void SetSendBUS()
        {
            if (p_MIDIOut == null) { return; }
            if (info == null) { return; }

            ParamSetting = true;
            for (int i = 0; i < cbbSendBUS.Items.Count; i++)
            {
                if (((ListItem<int>)cbbSendBUS.Items[i]).AttachedItem == info.SendBUSNum)
                {
                    MIDIOutPortInfo dev = p_MIDIOut.GetDeviceInfo(p_MIDIOut.BUSPortID[info.SendBUSNum]);
                    if (dev != null)
                    {
                        lblSendBUS.Text = dev.Name;
                    }
                    else
                    {
                        lblSendBUS.Text = "No Port";
                    }
                    cbbSendBUS.SelectedIndex = i;
                    break;
                }
            }
            ParamSetting = false;
        }

        /// <summary>
        /// Same matching for the channel; unlike the bus, it does not need the MIDIOut slot.
        /// </summary>
        private void SetSendCH()
        {
            if (info == null) { return; }
            ParamSetting = true;
            for (int i = 0; i < cbbSendCH.Items.Count; i++)
            {
                if (((ListItem<byte>)cbbSendCH.Items[i]).AttachedItem == info.SendCH)
                {
                    cbbSendCH.SelectedIndex = i;
                    break;
                }
            }
            ParamSetting = false;
        }

        public DataSelect DataSelectSlot
        {
            get { return p_DataSelect; }
            // Subscribes to the new object's events on each assignment; a null value only clears
            // the slot.
            set
            {
                p_DataSelect = value;
                if (p_DataSelect != null)
                {
                    p_DataSelect.ActiveSyncIDChanged += new EventHandler(DataSelect_ActiveSyncIDChanged);
                    p_DataSelect.ViewTrackIDChanged += new EventHandler<IDEventArgs>(DataSelect_ViewTrackIDChanged);
                }
            }
        }

        private void DataSelect_ActiveSyncIDChanged(object sender, EventArgs e)
        {
            ResetView();
        }

        /// <summary>
        /// Refreshes only when the changed view ID is the active sync ID.
        /// </summary>
        private void DataSelect_ViewTrackIDChanged(object sender, IDEventArgs e)
        {
            if (p_DataSelect.ActiveSyncID == e.ID)
            {
                ResetView();
            }
        }

        public MIDIData MIDIDataSlot
        {
            get { return p_MIDIData; }
            set
            {
                p_MIDIData = value;
                if (p_MIDIData != null)
                {
                    p_MIDIData.SendBUSNumChanged += new EventHandler<IDEventArgs>(MIDIData_SendBUSNumChanged);
                    p_MIDIData.SendCHChanged += new EventHandler<IDEventArgs>(MIDIData_SendCHChanged);
                }
            }
        }

        /// <summary>
        /// Reacts only to changes on the active track, re-reading its TrackInfo before updating the
        /// selection.
        /// </summary>
        private void MIDIData_SendBUSNumChanged(object sender, IDEventArgs e)
        {
            if (p_DataSelect == null) { return; }
            if (p_DataSelect.ActiveTrackID == e.ID)
            {
                info = GetActiveTrackInfo();
                SetSendBUS();
            }
        }

        private void MIDIData_SendCHChanged(object sender, IDEventArgs e)
        {
            if (p_DataSelect == null) { return; }
            if (p_DataSelect.ActiveTrackID == e.ID)
            {
                info = GetActiveTrackInfo();
                SetSendCH();
            }
        }

        public MIDIOut MIDIOutSlot
        {
            get { return p_MIDIOut; }
            set
            {
                p_MIDIOut = value;
            }
        }
        
        #region Control Event

        /// <summary>
        /// Ignored while the view itself is changing the selection; otherwise stores the chosen bus
        /// number in the active track's TrackInfo.
        /// </summary>
        private void cbbSendBUS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ParamSetting) { return; }
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }
            TrackInfo p_info =
                p_MIDIData.GetTrackInfo(p_DataSelect.ActiveTrackID);
            if (p_info == null) { return; }
            p_info.SendBUSNum = ((ListItem<int>)cbbSendBUS.SelectedItem).AttachedItem;
        }

        private void cbbSendCH_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ParamSetting) { return; }
            if (p_DataSelect == null) { return; }
            if (p_MIDIData == null) { return; }
            TrackInfo p_info =
                p_MIDIData.GetTrackInfo(p_DataSelect.ActiveTrackID);
            if (p_info == null) { return; }
            p_info.SendCH = ((ListItem<byte>)cbbSendCH.SelectedItem).AttachedItem;
        }


        #endregion

        /// <summary>
        /// True while SetSendBUS or SetSendCH changes a selection, so the SelectedIndexChanged
        /// handlers ignore that change.
        /// </summary>
        private bool ParamSetting;
        /// <summary>
        /// Cached TrackInfo of the active track, refreshed before each SetSendBUS or SetSendCH
        /// call.
        /// </summary>
        private TrackInfo info;
        private MIDIData p_MIDIData;
        private DataSelect p_DataSelect;
        private MIDIOut p_MIDIOut;
    }
}
