/*
 * A tool window for piano-roll display settings. InitSetting lists note lengths from the NoteList,
 * and picking one sets PianoView.GridSize. Two bars show and set VBeatLen on a 0-128 scale and
 * VNoteHeight on a 0-16 scale, and repaint when those values change. Closing raises Deleted so
 * listeners such as WindowSelector can drop the window. NoteListSlot must be set before
 * InitSetting, and PianoRolePropertySlot before the bars are clicked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NextMIDI_110
{
    public partial class frmControlPanel : Form, IInputWindow
    {
        private NoteList p_NoteList;
        private PianoRoleProperty p_PianoRoleProperty;

        /// <summary>
        /// One gradient that spans picWidth's width at construction, shared by both bars.
        /// </summary>
        private LinearGradientBrush brush;

        public frmControlPanel()
        {
            InitializeComponent();
            brush = new LinearGradientBrush(new Point(0, 0),
                new Point(picWidth.Width, 0),
                Color.SkyBlue, Color.Blue);
        }

        public void InitSetting()
        {
            if (p_NoteList == null)
            {
                return;
            }
            if (p_NoteList.NoteInfoList == null)
            {
                return;
            }
            ListItem<NoteInfo> p_Item;
            foreach (NoteInfo p_Info in p_NoteList.NoteInfoList)
            {
                // Keeps only entries whose TSP is a multiple of TSC, so the GridSize division is
                // exact. TSP 16 with TSC 4 stays and gives grid 4, while TSP 12 with TSC 8 is left
                // out.
                if (p_Info.TSP % p_Info.TSC == 0)
                {
                    p_Item = new ListItem<NoteInfo>();
                    p_Item.AttachedItem = p_Info;
                    p_Item.Title = p_Info.Title;
                    lstNote.Items.Add(p_Item);
                }
            }
            // Resizes the form so the list fits 16 pixels per item plus 4. Five items need 84
            // pixels against the list's 208, so the form shrinks by 124. Items are appended
            // without clearing, so a second call lists everything twice.
            this.Height += lstNote.Items.Count * 16 + 4 - lstNote.Height;
        }


        public event EventHandler TitleChanged;

        public string Title
        {
            // Fixed title; TitleChanged is never raised in this class.
            get { return "ピアノロール設定"; }
        }

        public event EventHandler Deleted;

        protected void OnDeleted()
        {
            if (Deleted != null)
            {
                Deleted(this, new EventArgs());
            }
        }

        public void View()
        {
            this.BringToFront();
        }

        private void frmControlPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnDeleted();
        }

        private void lstNote_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selection this line throws; the empty catch swallows it and leaves
                // GridSize as it was.
                NoteInfo p_Info = ((ListItem<NoteInfo>)lstNote.SelectedItem).AttachedItem;
                PianoView.GridSize = p_Info.TSP / p_Info.TSC;
            }
            catch
            {
            }
        }

        private void picWidth_Paint(object sender, PaintEventArgs e)
        {
            if (brush == null)
            {
                return;
            }
            if (p_PianoRoleProperty == null)
            {
                return;
            }
            // The fill width scales VBeatLen from 0-128 to the bar, so on a 120-pixel bar a value
            // of 64 fills 60 pixels.
            e.Graphics.FillRectangle(brush, 0, 0,
                picWidth.Width * p_PianoRoleProperty.VBeatLen / 128,
                picWidth.Height);
        }


        public NoteList NoteListSlot
        {
            get { return p_NoteList; }
            set { p_NoteList = value; }
        }

        public PianoRoleProperty PianoRolePropertySlot
        {
            get { return p_PianoRoleProperty; }
            set
            {
                p_PianoRoleProperty = value;
                if (p_PianoRoleProperty != null)
                {
                    p_PianoRoleProperty.VBeatLenChanged += PianoRoleProperty_VBeatLenChanged;
                    p_PianoRoleProperty.VNoteHeightChanged += PianoRoleProperty_VNoteHeightChanged;
                }
            }
        }

        private void PianoRoleProperty_VBeatLenChanged(object sender, EventArgs e)
        {
            picWidth.Refresh();
        }

        private void PianoRoleProperty_VNoteHeightChanged(object sender, EventArgs e)
        {
            picHeight.Refresh();
        }

        private void picWidth_MouseDown(object sender, MouseEventArgs e)
        {
            // Inverse of the paint scale: a click at x 60 on a 120-pixel bar sets 64. The value is
            // not clamped, so a drag past either end gives values below 0 or above 128.
            p_PianoRoleProperty.VBeatLen =
                e.X * 128 / picWidth.Width;
        }

        private void picWidth_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                p_PianoRoleProperty.VBeatLen =
                e.X * 128 / picWidth.Width;
            }
        }

        private void picHeight_Paint(object sender, PaintEventArgs e)
        {
            if (brush == null)
            {
                return;
            }
            if (p_PianoRoleProperty == null)
            {
                return;
            }
            e.Graphics.FillRectangle(brush, 0, 0,
                picHeight.Width * p_PianoRoleProperty.VNoteHeight / 16,
                picWidth.Height);
        }

        private void picHeight_MouseDown(object sender, MouseEventArgs e)
        {
            // Scales x to 0-16 using picWidth's width, which the designer makes equal to
            // picHeight's, so x 60 gives 8.
            p_PianoRoleProperty.VNoteHeight =
                e.X * 16 / picWidth.Width;
        }

        private void picHeight_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                p_PianoRoleProperty.VNoteHeight =
                e.X * 16 / picWidth.Width;
            }
        }
    }

}
