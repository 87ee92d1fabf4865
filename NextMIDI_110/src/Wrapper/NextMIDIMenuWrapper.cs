/*
 * Adapts a NextMIDIMenu to the INextMIDIMenu interface. Visible and Text pass through to the
 * wrapped menu and read as false and an empty string while none is set. The menu's Click is
 * re-raised as this wrapper's Click.
 */
using System;

namespace NextMIDI_110.Wrapper
{
    public class NextMIDIMenuWrapper : NextMIDI110.INextMIDIMenu
    {
        #region Event declaration
        /// <summary>
        /// メニューユーアイテムのクリックに使用します。
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// このNextMIDIMenuWrapper がクリックアクションを受け入れたときに発生します。
        /// </summary>
        protected void OnClick()
        {
            if (Click != null)
            {
                // The wrapper itself is the sender, so handlers never see the inner menu.
                Click(this, new EventArgs());
            }
        }
        #endregion

        //NextMIDIMenuクラス
        private NextMIDIMenu p_NextMIDIMenu;

        /// <summary>
        /// NextMIDIMenuクラスを操作します。
        /// </summary>
        public NextMIDIMenu NextMIDIMenuSlot
        {
            set
            {
                // Write-only; a menu is attached only here and its Click is subscribed each time,
                // so assigning the same menu twice makes one click raise Click twice.
                p_NextMIDIMenu = value;
                if (value != null)
                {
                    value.Click += NextMIDIMenu_Click;
                }
            }
        }

        /// <summary>
        /// NextMIDIMenuクラスからクリックイベントを受け取ったときに発生します。
        /// </summary>
        /// <param name="sender">NextMIDIMenu クラスから</param>
        /// <param name="e">空引数。</param>
        private void NextMIDIMenu_Click(object sender, EventArgs e)
        {
            OnClick();
        }

        #region INextMIDIMenu Members
        /// <summary>
        /// メニューアイテムを表示するかどうかを取得/設定します。
        /// </summary>
        /// <returns>表示されている場合は、true。それ以外の場合は、false。
        /// Visible.Get:取得した値;Visible.Set:セットする値;</returns>
        public bool Visible
        {
            get
            {
                // Reads false until a menu is attached.
                if (p_NextMIDIMenu != null)
                {
                    return p_NextMIDIMenu.Visible;
                }
                return false;
            }
            set
            {
                // Values assigned before a menu is attached are lost, not stored for later.
                if (p_NextMIDIMenu != null)
                {
                    p_NextMIDIMenu.Visible = value;
                }
            }
        }

        /// <summary>
        /// メニューアイテムのテキスト ラベルを取得/設定します。
        /// Text.Get:取得した値;Text.Set:セットする値;
        /// </summary>
        public string Text
        {
            get
            {
                if (p_NextMIDIMenu != null)
                {
                    return p_NextMIDIMenu.Text;
                }
                return "";
            }
            set
            {
                // As with Visible, text set before a menu is attached is discarded.
                if (p_NextMIDIMenu != null)
                {
                    p_NextMIDIMenu.Text = value;
                }
            }
        }
        #endregion
    }
}
