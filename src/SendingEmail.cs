using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Busy notice that Main.SendEmail shows while it prints the report to a file and mails it.
    /// </summary>
    public partial class SendingEmail : Form
    {
        public SendingEmail()
        {
            InitializeComponent();
        }
    }
}
