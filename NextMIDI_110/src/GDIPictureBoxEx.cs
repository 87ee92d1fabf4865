/*
 * Takes over painting of a PictureBox. It handles WM_PAINT itself: it opens a native paint session
 * with BeginPaint and, when PaintBackground is set, fills the control with BackColor using a GDI
 * brush. It then raises GDIPaint with a Graphics wrapped around the same device context, and
 * closes with EndPaint. Every other message goes to the base PictureBox.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace NextMIDI_110
{
    public class GDIPictureBoxEx : PictureBox
    {

        new private const int
            WM_PAINT = 0x000F;

        /// <summary>
        /// Handlers receive a Graphics bound to the native paint device context that is disposed as
        /// soon as they return, so they must not keep it.
        /// </summary>
        new public event PaintEventHandler GDIPaint;

        /// <summary>
        /// The clip rectangle passed to handlers is the whole control, not only the area Windows
        /// asked to repaint; with no handler attached no Graphics is created.
        /// </summary>
        protected virtual void OnGDIPaint(IntPtr hdc)
        {
            // ペイントイベントハンドラがバインドされていたら
            if (GDIPaint != null)
            {
                // Graphicsオブジェクトのインスタンスを生成
                Graphics g = Graphics.FromHdc(hdc);
                GDIPaint(
                    this,
                    new PaintEventArgs(
                        g,
                        new Rectangle(
                            0,
                            0,
                            this.Width,
                            this.Height)));
                //Graphicsクラスのインスタンスを開放化
                g.Dispose();
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // WM_PAINT is not passed to base.WndProc, so the PictureBox's own image drawing
                // and Paint event do not run here.
                case WM_PAINT:
                    PAINTSTRUCT ps = new PAINTSTRUCT();
                    // BeginPaint and EndPaint must stay paired, since EndPaint validates the
                    // update region; without it Windows keeps sending WM_PAINT.
                    IntPtr hDC = GDI.BeginPaint(m.HWnd, out ps);

                    if (p_PaintBackground)
                    {
                        // 背景の描画
                        BackGroundPaint(hDC);
                    }

                    // 自分のPaintイベント呼び出し
                    OnGDIPaint(hDC);

                    GDI.EndPaint(m.HWnd, ref ps);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        // 背景を描画するメソッド
        protected virtual void BackGroundPaint(IntPtr hdc)
        {
            IntPtr hBrush;

            // GDI colours are 0x00BBGGRR, so blue goes in bits 16–23 and red in the low byte;
            // R=255, G=128, B=0 gives 0x0080FF.
            hBrush = GDI.CreateSolidBrush(
                (uint)(
                    (uint)this.BackColor.B << 16) +
                    (uint)(this.BackColor.G << 8) +
                    (uint)(this.BackColor.R
                ));

            IntPtr hRgn = GDI.CreateRectRgn(0, 0, this.Width, this.Height);
            GDI.FillRgn(hdc, hRgn, hBrush);
            // The region and brush are created on every paint, so both are deleted here to keep
            // GDI handles from piling up.
            GDI.DeleteObject(hRgn);
            GDI.DeleteObject(hBrush);
        }

        // 背景のペイントするするしないを操作するプロパティ
        public bool PaintBackground
        {
            get
            {
                return p_PaintBackground;
            }
            set
            {
                p_PaintBackground = value;
            }
        }
        /// <summary>
        /// Background filling is on by default.
        /// </summary>
        private bool p_PaintBackground = true;
    }
}
