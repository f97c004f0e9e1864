using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Small modeless notice that ScanUtilities shows at the mouse when a row without scan data
    /// is clicked during a two-scan pick. A click on it, or activating any other window, closes
    /// it.
    /// </summary>
    public partial class ScanUtilitiesNoScan : Form
    {
        public ScanUtilitiesNoScan(Point location)
        {
            InitializeComponent();
            Location = location;
        }

        private void Notice_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ScanUtilitiesNoScan_Deactivate(object sender, EventArgs e)
        {
            Close();
        }
    }
}
