using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NextMIDI_110
{
    /// <summary>
    /// Text box that passes the keys in PreviewList (modifiers included, e.g. Keys.Up | Keys.Shift)
    /// to KeyPreview before it handles them itself. Such keys are used up there: they reach neither
    /// KeyDown, KeyPress nor the text.
    /// </summary>
    public class ProcessTextBox : TextBox
    {
        private List<Keys> p_PreviewList = new List<Keys>();

        public List<Keys> PreviewList
        {
            get { return p_PreviewList; }
        }

        public event EventHandler<PreviewKeyDownEventArgs> KeyPreview;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (p_PreviewList.Contains(e.KeyData))
            {
                if (KeyPreview != null)
                {
                    KeyPreview(this, new PreviewKeyDownEventArgs(e.KeyData));
                }
                // Handled keeps the text box from acting on the key; no KeyPress follows.
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
