/*
 * A PictureBox that takes over WM_PAINT to hand subscribers a raw Win32 device context. It opens
 * the paint cycle with BeginPaint, optionally fills the client area with BackColor, raises
 * GDIPaint with the DC, and closes the cycle with EndPaint.
 */
using System;
using System.Windows.Forms;

namespace NextMIDI_110
{
    public class GDIPictureBox : PictureBox
    {
        private bool p_PaintBackground = true;
        public bool PaintBackground { get { return p_PaintBackground; } set { p_PaintBackground = value; } }

        private const int WM_PAINT = 0x000F;

        /// <summary>
        /// 再描画をするときに発生するイベントです。
        /// </summary>
        public event EventHandler<HdcEventArgs> GDIPaint;

        protected virtual void OnGDIPaint(IntPtr hdc)
        {
            if (GDIPaint != null) GDIPaint(this, new HdcEventArgs(hdc));
        }


        protected override void WndProc(ref Message m)
        {
            // WM_PAINT never reaches base.WndProc, so PictureBox's own painting and its Paint
            // event do not run. GDIPaint handlers may use the DC only during the event, before
            // EndPaint.
            if (m.Msg == WM_PAINT)
            {
                PAINTSTRUCT pss = new PAINTSTRUCT();
                IntPtr hdc = GDI.BeginPaint(m.HWnd, out pss);
                if (p_PaintBackground) BackGroundPaint(hdc);
                OnGDIPaint(hdc);
                GDI.EndPaint(m.HWnd, ref pss);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        protected virtual void BackGroundPaint(IntPtr hdc)
        {
                IntPtr oBr;
                // A COLORREF keeps red in the low byte, so the components are packed as B<<16 |
                // G<<8 | R. Pure red, for example, gives 0x0000FF.
                oBr = GDI.CreateSolidBrush((uint)((BackColor.B << 16) + (BackColor.G << 8) + BackColor.R));
                IntPtr oRgn = GDI.CreateRectRgn(0, 0, Width, Height);
                GDI.FillRgn(hdc, oRgn, oBr);
                GDI.DeleteObject(oRgn);
                GDI.DeleteObject(oBr);
        }
    }
}
