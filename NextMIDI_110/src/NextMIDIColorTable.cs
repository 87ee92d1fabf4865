/*
 * Provides the colours that a ToolStripProfessionalRenderer uses for menus, tool strips and
 * buttons. Most gradients run from white to silver, check backgrounds are WhiteSmoke, and borders
 * are gray. The middle stops of gradients are computed with Blend from the begin and end colours.
 * Checked buttons reuse the pressed-button colours, so changing the pressed colours changes both.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NextMIDI_110
{
    internal class NextMIDIColorTable : ProfessionalColorTable
    {
        public override Color MenuStripGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        public override Color CheckBackground
        {
            get
            {
                return Color.WhiteSmoke;
            }
        }
        public override Color CheckSelectedBackground
        {
            get
            {
                return Color.WhiteSmoke;
            }
        }
        public override Color CheckPressedBackground
        {
            get
            {
                return Color.WhiteSmoke;
            }
        }
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        public override Color ToolStripGradientMiddle
        {
            get
            {
                // The inner Blend gives the halfway colour and the outer one moves back toward
                // Begin, giving about three quarters Begin. With White (255) and Silver (192):
                // (255+192)/2 = 223, then (255+223)/2 = 239.
                return Blend(ToolStripGradientBegin, Blend(ToolStripGradientBegin, ToolStripGradientEnd));
            }
        }
        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.Silver;
            }
        }
        public override Color SeparatorDark
        {
            get
            {
                return Color.FromArgb(0x80, 0xC0, 0xFF);
            }
        }
        /// <summary>
        /// Averages red, green and blue with integer division, which rounds down. Alpha is not
        /// carried, so the result is opaque: White and Silver give 223, 223, 223.
        /// </summary>
        private Color Blend(Color col1, Color col2)
        {
            return Color.FromArgb((col1.R + col2.R) / 2, (col1.G + col2.G) / 2, (col1.B + col2.B) / 2);
        }
        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        public override Color MenuBorder
        {
            get
            {
                return Color.Gray;
            }
        }
        public override Color ImageMarginGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        public override Color ImageMarginGradientMiddle
        {
            get
            {
                // Same three-quarters blend as the tool strip: White (255) and LightGray (211)
                // give 233, then 244.
                return Blend(ImageMarginGradientBegin, Blend(ImageMarginGradientBegin, ImageMarginGradientEnd));
            }
        }
        public override Color ImageMarginGradientEnd
        {
            get
            {
                return Color.LightGray;
            }
        }
        public override Color ButtonSelectedGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        public override Color ButtonSelectedGradientMiddle
        {
            get
            {
                // Same blend as ToolStripGradientMiddle, giving 239, 239, 239.
                return Blend(ButtonSelectedGradientBegin, Blend(ButtonSelectedGradientBegin, ButtonSelectedGradientEnd));
            }
        }
        public override Color ButtonSelectedGradientEnd
        {
            get
            {
                return Color.Silver;
            }
        }
        public override Color ButtonCheckedGradientBegin
        {
            get
            {
                // The checked gradient mirrors the pressed one, so a checked button looks pressed.
                return ButtonPressedGradientBegin;
            }
        }
        public override Color ButtonCheckedGradientMiddle
        {
            get
            {
                return ButtonPressedGradientMiddle;
            }
        }
        public override Color ButtonCheckedGradientEnd
        {
            get
            {
                return ButtonPressedGradientEnd;
            }
        }
        public override Color ButtonPressedGradientBegin
        {
            get
            {
                return Color.Silver;
            }
        }
        public override Color ButtonPressedGradientMiddle
        {
            get
            {
                // A single Blend gives the halfway colour: Silver (192) and WhiteSmoke (245) give
                // 437/2 = 218.
                return Blend(ButtonPressedGradientBegin, ButtonPressedGradientEnd);
            }
        }
        public override Color ButtonPressedGradientEnd
        {
            get
            {
                return Color.WhiteSmoke;
            }
        }
        public override Color ButtonSelectedBorder
        {
            get
            {
                return Color.Gray;
            }
        }
        public override Color ToolStripDropDownBackground
        {
            get
            {
                return Color.White;
            }
        }
        public override Color MenuItemSelectedGradientEnd
        {
            get
            {
                return Color.WhiteSmoke;
            }
        }
        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return Color.Silver;
            }
        }
        public override Color MenuItemPressedGradientMiddle
        {
            get
            {
                // Same halfway blend as the pressed button, giving 218, 218, 218.
                return Blend(MenuItemPressedGradientBegin, MenuItemPressedGradientEnd);
            }
        }
        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return Color.WhiteSmoke;
            }
        }
        public override Color MenuStripGradientEnd
        {
            get
            {
                return Color.Silver;
            }
        }
        public override Color MenuItemSelected
        {
            get
            {
                return Color.Transparent;
            }
        }
        public override Color MenuItemBorder
        {
            get
            {
                return Color.Silver;
            }
        }
    }
}
