/*
 * Shows one list entry per track, rebuilt in full from MIDIData. The list is cleared, then the
 * TrackInfo for each ID in AllTrackID is added in that order, skipping IDs that have no info. A
 * change to the track list and a change of any track title both trigger the same full rebuild.
 */
using System;
using System.Windows.Forms;
using NextMIDI_110.Data;

using NextMIDI110;

namespace NextMIDI_110
{
    /// <summary>
    /// Lists the song's tracks and follows changes to the track list and to track titles.
    /// </summary>
    public class frmTrackList : Form
    {
        private NextMIDIListBox lstTrack;

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.lstTrack = new NextMIDI_110.NextMIDIListBox();
            this.SuspendLayout();
            // 
            // lstTrack
            // 
            this.lstTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTrack.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstTrack.Name = "lstTrack";
            // 
            // frmTrackList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(136, 309);
            this.Controls.Add(this.lstTrack);
            this.Name = "frmTrackList";
            this.Text = "トラックリスト";
            this.ResumeLayout(false);
        }
        #endregion

        public frmTrackList()
        {
            InitializeComponent();
        }

        private void ResetTrackList()
        {
            // Clearing comes first, so a missing MIDIData or track ID list leaves the list empty
            // rather than stale.
            lstTrack.Items.Clear();
            if (p_MIDIData == null) { return; }
            int[] t_TrackID = p_MIDIData.AllTrackID;
            if (t_TrackID == null) { return; }
            for (int i = 0; i < t_TrackID.Length; i++)
            {
                TrackInfo t = p_MIDIData.GetTrackInfo(t_TrackID[i]);
                if (t != null)
                {
                    lstTrack.Items.Add(t);
                }
            }
        }

        private void MIDIData_TrackListChanged(object sender, EventArgs e)
        {
            ResetTrackList();
        }

        private void MIDIData_TrackTitleChanged(object sender, IDEventArgs e)
        {
            ResetTrackList();
        }

        private MIDIData p_MIDIData;
        public MIDIData MIDIDataSlot
        {
            set
            {
                p_MIDIData = value;
                if (p_MIDIData != null)
                {
                    p_MIDIData.TrackListChanged += new EventHandler(MIDIData_TrackListChanged);
                    p_MIDIData.TrackTitleChanged += new EventHandler<IDEventArgs>(MIDIData_TrackTitleChanged);
                }
                // The list is rebuilt at once on assignment; assigning null empties it.
                ResetTrackList();
            }
        }
    }
}
