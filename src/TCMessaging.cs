/*
 * Keeps a grid of portal message headers in step with the server through R commands, beside a
 * compose box whose Send button needs a recipient and non-blank text. toPatID is the shared state.
 * It is set from the loaded patient at start, replaced on each row selection and read when
 * sending. A successful send and Refresh both rebuild the list with no row selected, which empties
 * the reading pane.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// The clinic's Cloud Portal messages. The list comes from GetMessageHeaders; selecting a
    /// message loads its text (LoadMessage) and marks an unread patient message as read
    /// (MarkMessageRead). A new message goes to the patient of the selected message, or to the
    /// loaded patient while none is selected (SendMessage).
    /// </summary>
    public partial class TCMessaging : Form
    {
        /// <summary>
        /// Recipient for new messages; 0 means none, which keeps Send disabled.
        /// </summary>
        private ulong toPatID;
        private readonly Font unreadFont;

        public TCMessaging()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            // Rows of unread patient messages use this bold copy of the grid font, and their font
            // is set back to null once they are read; it is disposed in FormClosed.
            unreadFont = new Font(dgvMessages.Font, FontStyle.Bold);
            if (Global.patient != null)
            {
                SetRecipient(Global.patient.PatID, Global.patient.LName + ", " + Global.patient.FName);
            }
            LoadHeaders();
        }

        private void SetRecipient(ulong patID, string name)
        {
            toPatID = patID;
            lTo.Text = "To: " + name;
            UpdateSend();
        }

        private void UpdateSend()
        {
            // Whitespace-only text counts as empty, so "  " keeps Send disabled; the subject is
            // not checked.
            btnSend.Enabled = toPatID != 0 && tbNew.Text.Trim() != "";
        }

        private void LoadHeaders()
        {
            // Detached while the rows are read, so no message is loaded in the middle of reading
            // the list.
            dgvMessages.SelectionChanged -= DgvMessages_SelectionChanged;
            dgvMessages.Rows.Clear();
            tbMessage.Text = "";
            R.RunCommand(R.Command.GetMessageHeaders);
            while (R.Read())
            {
                // The values follow the designer's column order, with four hidden cells first. The
                // selection handler casts them back to ulong and bool, so they are stored as typed
                // values, not text.
                int row = dgvMessages.Rows.Add(R.GetUInt64("messageID"), R.GetUInt64("patID"), R.GetBoolean("fromPatient"), R.GetBoolean("isRead"),
                    R.GetDateTime("sentDateTime").ToString("g"), R.GetString("lName") + ", " + R.GetString("fName"),
                    R.GetBoolean("fromPatient") ? "Patient" : "Clinic", R.GetString("subject"));
                // Only patient messages not yet read are bold; clinic messages never are.
                if (!R.GetBoolean("isRead") && R.GetBoolean("fromPatient"))
                {
                    dgvMessages.Rows[row].DefaultCellStyle.Font = unreadFont;
                }
            }
            // Runs before the handler is reattached, so clearing the grid's default selection
            // neither loads a message nor changes the recipient.
            dgvMessages.ClearSelection();
            dgvMessages.SelectionChanged += DgvMessages_SelectionChanged;
        }

        private void DgvMessages_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvMessages.SelectedRows.Count == 0)
            {
                return;
            }
            DataGridViewRow row = dgvMessages.SelectedRows[0];
            ulong messageID = (ulong)row.Cells["messageID"].Value;
            tbMessage.Text = "";
            // If the command fails or returns no row, the pane stays empty.
            if (R.RunCommand(R.Command.LoadMessage, "mi", messageID.ToString()) && R.Read())
            {
                tbMessage.Text = R.GetString("body");
            }
            if ((bool)row.Cells["fromPatient"].Value && !(bool)row.Cells["isRead"].Value)
            {
                R.RunCommand(R.Command.MarkMessageRead, "mi", messageID.ToString());
                // The row is updated in place instead of reloading the list, so the bold font
                // clears at once.
                row.Cells["isRead"].Value = true;
                row.DefaultCellStyle.Font = null;
            }
            SetRecipient((ulong)row.Cells["patID"].Value, (string)row.Cells["patient"].Value);
        }

        private void TbNew_TextChanged(object sender, EventArgs e)
        {
            UpdateSend();
        }

        private void BtnSend_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Parameters are added before the command and removed after it, so they do not reach
            // later commands such as those in LoadHeaders.
            R.AddParameter("i", toPatID.ToString());
            R.AddParameter("s", tbSubject.Text);
            R.AddParameter("b", tbNew.Text);
            R.RunCommand(R.Command.SendMessage);
            R.RemoveParameters();
            Cursor = Cursors.Default;
            // Success is judged by LastError, not by RunCommand's result, and on error the typed
            // message is kept for another try.
            if (R.LastError != "")
            {
                MessageBox.Show(R.LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                tbNew.Text = "";
                tbSubject.Text = "";
                LoadHeaders();
            }
        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            LoadHeaders();
        }

        private void TCMessaging_FormClosed(object sender, FormClosedEventArgs e)
        {
            unreadFont.Dispose();
            Global.SaveFormLocation(this);
        }
    }
}
