/*
 * Menu items that swap their image as the mouse enters and leaves, plus a generic variant that
 * carries one typed item.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NextMIDI_110
{
    // MenuStripに直接画像を渡す処理がうまく出来ないため、
    // MenuStrip専用のMenuItemを用いて、MouseOverイベントに
    // 画像処理を行わせます。
    public class NextMIDIMenu : ToolStripMenuItem
    {
        private Image p_NormalImage;
        /// <summary>
        /// ストレートな描写画像を設定・参照します
        /// </summary>
        public Image NormalImage
        {
            get { return p_NormalImage; }
            set { p_NormalImage = value; }
        }
        private Image p_SelectedImage;
        /// <summary>
        /// フォーカス時の描写画像を設定・参照します
        /// </summary>
        public Image SelectedImage
        {
            get { return p_SelectedImage; }
            set { p_SelectedImage = value; }
        }

        /// <summary>
        /// Image is replaced before the base handler runs. Setting NormalImage does not change
        /// Image, so the item shows whatever Image was set directly until the first mouse leave.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Image = p_SelectedImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.Image = p_NormalImage;
            base.OnMouseLeave(e);
        }
    }

    //任意の型を保持できるメニューです。
    public class NMTagMenu<T> : NextMIDIMenu
    {
        /// <summary>
        /// Stored and returned as is; nothing here reads it.
        /// </summary>
        private T p_Tag;
        public T AttachItem
        {
            get { return p_Tag; }
            set { p_Tag = value; }
        }
    }
}
