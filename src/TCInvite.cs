/*
 * Dialog that takes an email address, prefilled from the current patient, and passes it and the
 * patient ID to R's commands. Send stays disabled until the text passes a rough shape check. The
 * form is locked during the calls, and a nonempty R.LastError is shown and stops the flow.
 */
using System;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class TCInvite : Form
    {
        public TCInvite()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            tbEmail.Text = Global.patient.Email;
        }

        private void TCInvite_FormClosed(object sender, FormClosedEventArgs e)
        {
            Global.SaveFormLocation(this);
        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            btnSend.Enabled = tbEmail.Text.IndexOf('@') > 0 && tbEmail.Text.IndexOf('@') < tbEmail.Text.Length - 4 && tbEmail.Text.LastIndexOf('.') > tbEmail.Text.IndexOf('@') && tbEmail.Text.LastIndexOf('.') < tbEmail.Text.Length - 2;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // A TCP other than -1 counts as already registered, so the user must confirm an
            // update.
            if (Global.patient.TCP != -1 && MessageBox.Show("Patient is already Registered with the Cloud Portal. Do you want to update them?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            Enabled = false;
            Cursor = Cursors.WaitCursor;
            // Lets the disabled state and wait cursor paint before the blocking calls.
            Application.DoEvents();

            if (tbEmail.Text != Global.patient.Email)
            {
                R.AddParameter("e", tbEmail.Text);
                R.AddParameter("i", Global.patient.PatID.ToString());
                R.RunCommand(R.Command.UpdateEmailTouch, "", "", false);
                R.RemoveParameters();
                // On failure the stored email stays unchanged and the form is unlocked before
                // returning.
                if (R.LastError != "")
                {
                    Cursor = Cursors.Default;
                    Enabled = true;
                    MessageBox.Show(R.LastError);
                    return;
                }
                Global.patient.Email = tbEmail.Text;
            }

            R.RunCommand(R.Command.CreateCognitoUser, "i", Global.patient.PatID.ToString(), false);

            Cursor = Cursors.Default;
            Enabled = true;
            if (R.LastError != "")
                MessageBox.Show(R.LastError);
            else
            {
                MessageBox.Show("Success");
                Close();
            }
        }
    }
}
