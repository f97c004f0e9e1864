using System;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Collects a new user's name, password, display name and level. The user name accepts only
    /// the characters ChangeUserName.LegalChar allows, as on the login screen. OK is enabled once
    /// a user name and a password are entered.
    /// </summary>
    public partial class NewUser : Form
    {
        public NewUser()
        {
            InitializeComponent();
            Icon = Properties.Resources.ralmetraIcon;
            UpdateOK(this, EventArgs.Empty);
        }

        private void TbUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !ChangeUserName.LegalChar(e.KeyChar);
        }

        private void UpdateOK(object sender, EventArgs e)
        {
            btnOK.Enabled = tbUserName.Text != "" && tbPassword.Text != "";
        }
    }
}
