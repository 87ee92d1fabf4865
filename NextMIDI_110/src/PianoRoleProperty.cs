/*
 * Holds two piano-roll display settings: note height, limited to 4 to 16, and quarter-note width
 * in pixels, limited to 8 to 128. A value outside the range is clamped to the nearest limit. Each
 * setter raises its change event when a value is stored, so views can redraw. The defaults are a
 * height of 16 and a width of 60.
 */
using System;

namespace NextMIDI_110
{
    /// <summary>
    /// ピアノロール画面の表示に関するデータを保持します。
    /// </summary>
    public class PianoRoleProperty
    {
        /// <summary>
        /// ピアノロール画面の音符の縦幅を取得、または設定します。
        /// 4以上16以下の値のみが受付られます。
        /// </summary>
        public int VNoteHeight
        {
            get
            {
                return p_VNoteHeight;
            }
            set
            {
                // A value in range is stored and the event is raised, even if the value is
                // unchanged.
                if (value >= 4 && value <= 16)
                {
                    p_VNoteHeight = value;
                    OnVNoteHeightChanged(EventArgs.Empty);
                }
                else if ((value < 4) && (p_VNoteHeight != 4))
                {
                    p_VNoteHeight = 4;
                    OnVNoteHeightChanged(EventArgs.Empty);
                }
                else if ((value > 16) && (p_VNoteHeight != 16))
                {
                    p_VNoteHeight = 16;
                    OnVNoteHeightChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// ピアノロール画面上のクォーターノートの横ピクセル幅を取得、または設定します。
        /// 8以上128以下の値のみが受付られます。
        /// </summary>
        public int VBeatLen
        {
            get
            {
                return p_VBeatLen;
            }
            set
            {
                // Same rule as VNoteHeight: at 60, setting 200 stores 128 and raises the event; at
                // 128, setting 200 again does nothing.
                if (value >= 8 && value <= 128)
                {
                    p_VBeatLen = value;
                    OnVBeatLenChanged(EventArgs.Empty);
                }
                else if (value < 8 && p_VBeatLen != 8)
                {
                    p_VBeatLen = 8;
                    OnVBeatLenChanged(EventArgs.Empty);
                }
                else if (value > 128 && p_VBeatLen != 128)
                {
                    p_VBeatLen = 128;
                    OnVBeatLenChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// ピアノロール画面の音符の縦幅を現します。
        /// </summary>
        private int p_VNoteHeight = 16;
        /// <summary>
        /// ピアノロール画面上のクォーターノートの横ピクセル幅を現します。
        /// </summary>
        private int p_VBeatLen = 60;
        /// <summary>
        /// VBeatLen プロパティの変更時に発生します。
        /// </summary>
        public event EventHandler VBeatLenChanged;
        /// <summary>
        /// VBeatLen プロパティの変更時に発生するイベントを発生させます。
        /// </summary>
        protected void OnVBeatLenChanged(EventArgs e)
        {
            // The handlers receive this instance as the sender.
            if (VBeatLenChanged != null)
            {
                VBeatLenChanged(this, e);
            }
        }
        /// <summary>
        /// VNoteHeight プロパティの変更時に発生します。
        /// </summary>
        public event EventHandler VNoteHeightChanged;
        /// <summary>
        /// VNoteHeight プロパティの変更時に発生するイベントを発生させます。
        /// </summary>
        protected void OnVNoteHeightChanged(EventArgs e)
        {
            if (VNoteHeightChanged != null)
            {
                VNoteHeightChanged(this, e);
            }
        }
    }
}
