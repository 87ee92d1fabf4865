/*
 * Configuration window; its designer code lays out one empty bordered panel.
 */
using System.Windows.Forms;

namespace NextMIDI_110
{
    public partial class frmConfig : Form
    {
        public frmConfig()
        {
            InitializeComponent();
        }
    }
}
