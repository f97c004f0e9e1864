using System;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Download progress window. R creates one in Init and shows it from DownloadData while a
    /// reply takes longer than a second; R sets pbProgress.Maximum and Value, and Main hides it
    /// again.
    /// </summary>
    public partial class Progress : Form
    {
        public Progress()
        {
            InitializeComponent();
        }

        private void Progress_VisibleChanged(object sender, EventArgs e)
        {
            // DownloadData shows the window from inside its read loop, where no messages are
            // pumped, so it is painted here at once.
            if (Visible)
            {
                Refresh();
            }
        }
    }
}
