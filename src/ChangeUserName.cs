using System;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Rename-user dialog. It only collects the new name; on OK the caller reads tbUserName.Text
    /// and sends the rename to the server.
    /// </summary>
    public partial class ChangeUserName : Form
    {
        private readonly string oldName;

        /// <summary>
        /// User names hold letters, digits, '_' and '-' (the set BatchAddUsers accepts). Upper
        /// case is allowed because the name is lower-cased before it is sent. Control characters
        /// such as Backspace and Ctrl+C/V/X pass so that editing keeps working.
        /// </summary>
        public static bool LegalChar(char c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_' || c == '-' || char.IsControl(c);
        }

        public ChangeUserName(string userName)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            oldName = userName;
            lOldName.Text = "Current name: " + userName;
            tbUserName.Text = userName;
        }

        private void TbUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !LegalChar(e.KeyChar);
        }

        private void TbUserName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = tbUserName.Text != "" && tbUserName.Text.ToLower() != oldName.ToLower();
        }

        private void ChangeUserName_FormClosed(object sender, FormClosedEventArgs e)
        {
            Global.SaveFormLocation(this);
        }
    }
}
