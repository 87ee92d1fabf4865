/*
 * A ListBox that paints its own rows at a fixed 16-pixel height. Each row gets a white background,
 * a silver outline when selected, and blue text over a light gray shadow.
 */
namespace NextMIDI_110
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class NextMIDIListBox : ListBox
    {
        private Brush bluebrush = Brushes.Blue;
        private Brush whitebrush = Brushes.White;
        private Brush TextShadow = new SolidBrush(Color.FromArgb(0xe0, 0xe0, 0xe0));
        private Pen silverpen = Pens.Silver;

        /// <summary>
        /// Runs only when DrawMode is an owner-draw mode. Text is centred vertically: with a
        /// 16-pixel row and a 12-pixel font, the offset is (16 - 12) / 2 = 2.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if ((e.Index >= 0) && (base.Items.Count != 0))
            {
                if (e.Index < base.Items.Count)
                {
                    e.Graphics.FillRectangle(this.whitebrush, e.Bounds);
                    if ((e.State & DrawItemState.Selected) != DrawItemState.None)
                    {
                        // The selected row is refilled white inside a silver outline 14 pixels
                        // tall, so selection shows only as the outline.
                        e.Graphics.FillRectangle(this.whitebrush, 0, e.Bounds.Top + 1, e.Bounds.Width - 2, 13);
                        e.Graphics.DrawRectangle(this.silverpen, 0, e.Bounds.Top, e.Bounds.Width - 1, 14);
                    }
                    // The shadow sits one pixel right of and two pixels below the blue text drawn
                    // next, which paints over it.
                    e.Graphics.DrawString(base.Items[e.Index].ToString(), this.Font, this.TextShadow, 2f, (float) ((2 + e.Bounds.Top) + ((e.Bounds.Height - this.Font.Height) / 2)));
                    e.Graphics.DrawString(base.Items[e.Index].ToString(), this.Font, this.bluebrush, 1f, (float) (e.Bounds.Top + ((e.Bounds.Height - this.Font.Height) / 2)));
                }
            }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (base.Items.Count == 0)
            {
                base.OnMeasureItem(e);
            }
            else
            {
                // WinForms raises OnMeasureItem only under OwnerDrawVariable.
                e.ItemHeight = 0x10;
            }
        }
    }
}
