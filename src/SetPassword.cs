using System;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Asks for a new password twice; OK is enabled only when both entries are equal and not
    /// empty. askForOldPassword adds a field for the current password, which must then be filled
    /// in as well. forced is the reset the server demands at login: it cannot be cancelled, and
    /// the caller repeats the dialog until the server accepts the new password.
    /// </summary>
    public partial class SetPassword : Form
    {
        private readonly bool askForOldPassword;

        public SetPassword(bool askForOldPassword = false, bool forced = false)
        {
            InitializeComponent();
            Icon = Properties.Resources.ralmetraIcon;
            this.askForOldPassword = askForOldPassword;

            lOldPassword.Visible = tbOldPassword.Visible = askForOldPassword;
            lForced.Visible = forced;
            btnCancel.Visible = !forced;
            ControlBox = !forced;
            if (forced)
            {
                CancelButton = null;
            }
            UpdateOK(this, EventArgs.Empty);
        }

        private void UpdateOK(object sender, EventArgs e)
        {
            btnOK.Enabled = tbPassword.Text != "" && tbPassword.Text == tbConfirm.Text &&
                (!askForOldPassword || tbOldPassword.Text != "");
        }
    }
}
