/*
 * Keeps a pre-rendered Bitmap selected into a memory device context and copies it to the window on
 * each paint, then raises GDIPaint so handlers can draw over it. The cache is sized in blocks:
 * RenderWidth and RenderHeight round the control size up to the next block. A resize asks owners
 * for a new bitmap through RequireRender only when the cached one is a full block or more off.
 * Owners answer by passing a Bitmap to UpdateRenderedBitmap, which releases the previous GDI
 * handles.
 */
using System;
using System.Drawing;

namespace NextMIDI_110
{
    public class RenderedGDIPictureBox : GDIPictureBox
    {
        int p_RenderBlockSize = 100;

        /// <summary>
        /// サイズが変更されたときに発生させるイベントです。
        /// </summary>
        public event EventHandler RequireRender;

        /// <summary>
        /// With no cache, a render is always requested and the method returns before
        /// base.OnSizeChanged. With a block size of 100, a 300-wide cache and a new width of 420
        /// give a RenderWidth of 500, which is 200 off, so a render is requested. A new width of
        /// 250 gives 300, so none is. Both checks can fire, requesting two renders.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (p_RenderedBitmap == null)
            {
                OnRequireRender();
                return;
            }
            else
            {
                if (Math.Abs(p_RenderedBitmap.Width - RenderWidth) >= p_RenderBlockSize) OnRequireRender();
                if (Math.Abs(p_RenderedBitmap.Height - RenderHeight) >= p_RenderBlockSize) OnRequireRender();
            }
            base.OnSizeChanged(e);
        }

        protected void OnRequireRender()
        {
            if (RequireRender != null) RequireRender(this, new EventArgs());
            // Refresh repaints at once, so a bitmap that a handler supplied during the event is
            // shown immediately.
            Refresh();
        }

        private IntPtr RenderedDC = IntPtr.Zero;
        private IntPtr RenderedHBitmap = IntPtr.Zero;
        private Bitmap p_RenderedBitmap = null;
        IntPtr oldBitmap;

        protected override void OnGDIPaint(IntPtr hdc)
        {
            // With no cache, the base fill is called directly, because this class's override of it
            // is empty, and GDIPaint is not raised.
            if (p_RenderedBitmap == null)
            {
                base.BackGroundPaint(hdc);
                return;
            }
            else
            {
                GDI.BitBlt(hdc, 0, 0, p_RenderedBitmap.Width, p_RenderedBitmap.Height, RenderedDC, 0, 0, 0x00CC0020u);
            }
            base.OnGDIPaint(hdc);
        }

        protected override void BackGroundPaint(IntPtr hdc)
        {
            //白く塗りつぶす必要はありません。
        }

        public int RenderWidth
        {
            // Always strictly larger than Width. With a block size of 100, a width of 250 gives
            // 300, and a width of 300 gives 400.
            get { return (Width / p_RenderBlockSize + 1) * p_RenderBlockSize; }
        }
        public int RenderHeight
        {
            get { return (Height / p_RenderBlockSize + 1) * p_RenderBlockSize; }
        }

        /// <summary>レンダリング済みのBitmapを更新します</summary>
        public void UpdateRenderedBitmap(Bitmap UpdatedBitmap)
        {
            // The original bitmap must be selected back into the DC before the DC is deleted and
            // the HBITMAP is freed. The Bitmap object itself is not disposed here.
            if (RenderedDC != IntPtr.Zero)
            {
                GDI.SelectObject(RenderedDC, oldBitmap);
                GDI.DeleteDC(RenderedDC);
                GDI.DeleteObject(RenderedHBitmap);
                RenderedDC = IntPtr.Zero;
                RenderedHBitmap = IntPtr.Zero;
                p_RenderedBitmap = null;
            }

            if (UpdatedBitmap != null)
            {
                p_RenderedBitmap = UpdatedBitmap;
                // A DC compatible with the screen holds the HBITMAP that GetHbitmap creates, ready
                // for the BitBlt in OnGDIPaint. Passing null only clears the cache.
                RenderedDC = GDI.CreateCompatibleDC(IntPtr.Zero);
                RenderedHBitmap = UpdatedBitmap.GetHbitmap();
                oldBitmap = GDI.SelectObject(RenderedDC, RenderedHBitmap);
            }
            GC.Collect();
        }

        public int RenderBlockSize
        {
            get
            {
                // Reads never return less than 50, but the setter stores any value, and
                // RenderWidth, RenderHeight and OnSizeChanged read the raw field.
                if (p_RenderBlockSize < 50) return 50;
                return p_RenderBlockSize;
            }
            set { p_RenderBlockSize = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (RenderedDC != IntPtr.Zero)
            {
                GDI.SelectObject(RenderedDC, oldBitmap); 
                GDI.DeleteDC(RenderedDC); 
                GDI.DeleteObject(RenderedHBitmap);
                RenderedDC = IntPtr.Zero;
                RenderedHBitmap = IntPtr.Zero;
                p_RenderedBitmap = null;
            }
            base.Dispose(disposing);
        }
    }
}
