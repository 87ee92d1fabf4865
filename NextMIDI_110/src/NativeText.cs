/*
 * A TextBox that reports the arrow, Delete and Return keys as events. Return is caught in
 * ProcessCmdKey and consumed, so the box never gets it. The other keys are announced from
 * IsInputKey, which Windows Forms calls while deciding whether the control takes a key. Returning
 * true for every key keeps arrows and Delete in the box instead of moving focus between controls.
 */
using System;
using System.Windows.Forms;

namespace NextMIDI_110
{
    /// <summary>
    /// TextBoxのコントロールキーイベントを補完するライブラリです
    /// </summary>
    public class NativeText : TextBox
    {
        #region PressLeftKey
        public event EventHandler PressLeftKey;

        protected void OnPressLeftKey()
        {
            if (PressLeftKey != null)
            {
                PressLeftKey(this, new EventArgs());
            }
        }
        #endregion

        #region PressRightKey
        public event EventHandler PressRightKey;

        protected void OnPressRightKey()
        {
            if (PressRightKey != null)
            {
                PressRightKey(this, new EventArgs());
            }
        }
        #endregion

        #region PressUpKey
        public event EventHandler PressUpKey;

        protected void OnPressUpKey()
        {
            if (PressUpKey != null)
            {
                PressUpKey(this, new EventArgs());
            }
        }
        #endregion

        #region PressDownKey
        public event EventHandler PressDownKey;

        protected void OnPressDownKey()
        {
            if (PressDownKey != null)
            {
                PressDownKey(this, new EventArgs());
            }
        }
        #endregion

        #region PressDeleteKey
        public event EventHandler PressDeleteKey;

        protected void OnPressDeleteKey()
        {
            if (PressDeleteKey != null)
            {
                PressDeleteKey(this, new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// Returning true marks Return as handled, so neither the text box nor the form processes
        /// it further; any other key goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                OnPressReturnKey();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The events fire during this check, not on KeyDown. Keys other than these five only get
        /// the true result.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                    OnPressLeftKey();
                    break;
                case Keys.Right:
                    OnPressRightKey();
                    break;
                case Keys.Up:
                    OnPressUpKey();
                    break;
                case Keys.Down:
                    OnPressDownKey();
                    break;
                case Keys.Delete:
                    OnPressDeleteKey();
                    break;
            }
            return true;
        }

        #region PressReturnKey
        public event EventHandler PressReturnKey;

        protected void OnPressReturnKey()
        {
            if (PressReturnKey != null)
            {
                PressReturnKey(this, new EventArgs());
            }
        }
        #endregion
    }
}
