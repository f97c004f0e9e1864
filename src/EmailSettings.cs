using System;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class EmailSettings : Form
    {
        public EmailSettings()
        {
            InitializeComponent();
            
            Global.LoadFormLocation(this, true);

            Icon = Properties.Resources.ralmetraIcon;            
            tbEmailServer.Text = Global.Settings.EmailServer;
            // The Gmail check below reads the port from this control, so it must be filled first.
            Global.SetNudValue(nudEmailPort, Global.Settings.EmailPort);
            tbEmailUserName.Text = Global.Settings.EmailUserName;
            tbEmailPassword.Text = Global.Settings.EmailPassword;

            // Determine email provider from values
            if (Global.Settings.EmailServer == "smtp.gmail.com" && nudEmailPort.Value == 587)
                rbGmail.Checked = true;

            tbEmailSubject.Text = Global.Settings.EmailSubject;
            tbEmailBody.Text = Global.Settings.EmailBody;
        }

        // Provider radio button checked status changed. Set the server name and
        // port of the checked one
        private void Provider_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons are wired here, so a switch runs this twice, once for each
            // button. Reading rbGmail each time makes the call order irrelevant.
            if (rbGmail.Checked)
            {
                // Gmail is checked. Write the Gmail server name and port to the GUI
                tbEmailServer.Text = "smtp.gmail.com";
                nudEmailPort.Value = 587;

                // Because we know them, disable editing of those fields                
                tbEmailServer.Enabled = nudEmailPort.Enabled = false;
            }
            else
                tbEmailServer.Enabled = nudEmailPort.Enabled = true;
        }

        private void EmailSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs whether the dialog ends with OK or Cancel.
            Global.SaveFormLocation(this);
        }

        // If user clicked OK, then save the entered values to settings
        private void EmailSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the OK button sets DialogResult.OK, so Cancel, Escape or the close box leave
            // the settings unchanged.
            if (DialogResult == DialogResult.OK)
            {
                Global.Settings.EmailBody = tbEmailBody.Text;
                Global.Settings.EmailSubject = tbEmailSubject.Text;
                Global.Settings.EmailServer = tbEmailServer.Text;
                // The port control has no decimal places and tops out at 65535, so this cast loses
                // nothing.
                Global.Settings.EmailPort = (int)nudEmailPort.Value;
                Global.Settings.EmailUserName = tbEmailUserName.Text;
                Global.Settings.EmailPassword = tbEmailPassword.Text;
            }
        }

        private void BtnHelpWithGMail_Click(object sender, EventArgs e)
        {
            // A browser that cannot be started is reported instead of ending the program.
            try
            {
                Global.OpenUrl("https://support.google.com/accounts/answer/185833?hl=en&ref_topic=7189145");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
