/*
 * Builds a restore dialog that has two modes, set once in the constructor. The constructor runs
 * one query, fills the grid with an id and three text cells per row, and loads the saved window
 * position. The Restore button sends one undelete command per selected row, drops each row that
 * succeeds from the grid, and stops at the first failure. Closing the form saves its position.
 */
using System;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Lists deleted patients of the clinic (GetDeletedPatients) or deleted scans of
    /// Global.patient (GetDeletedScans, i = patient) and restores the selected ones one by one
    /// with UnDeletePatient (i = patID) or UnDeleteScan (si = scanID). ScansRestored tells the
    /// caller that scans of the loaded patient came back, so it reloads the patient.
    /// </summary>
    public partial class RestoreData : Form
    {
        /// <summary>
        /// Stays false in patient mode and is never reset. It becomes true after the first
        /// successful scan restore.
        /// </summary>
        public bool ScansRestored;
        private readonly bool patients;

        public RestoreData(bool patients)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            this.patients = patients;

            if (patients)
            {
                Text = "Restore Patients";
                colText1.HeaderText = "Last Name";
                colText2.HeaderText = "First Name";
                colText3.HeaderText = "File Number";
                if (R.RunCommand(R.Command.GetDeletedPatients))
                {
                    while (R.Read())
                    {
                        // The hidden column is named "id", and BtnRestore_Click reads it back
                        // through Cells["id"]. Here it holds patID.
                        dgvDeleted.Rows.Add(R.GetUInt64("patID"), R.GetString("lName"), R.GetString("fName"), R.GetString("userID"));
                    }
                }
            }
            else
            {
                Text = "Restore Scans - " + Global.patient.LName + ", " + Global.patient.FName;
                colText1.HeaderText = "Date";
                colText2.HeaderText = "Comment";
                colText3.HeaderText = "Listing";
                if (R.RunCommand(R.Command.GetDeletedScans, "i", Global.patient.PatID.ToString()))
                {
                    while (R.Read())
                    {
                        // The same hidden "id" cell holds scanID in this mode.
                        dgvDeleted.Rows.Add(R.GetUInt64("scanID"), R.GetDateTime("scanDateTime"), R.GetString("comment"), R.GetString("listing"));
                    }
                }
            }
            // With nothing preselected, clicking Restore at once does nothing, because the copied
            // array is empty.
            dgvDeleted.ClearSelection();
        }

        private void BtnRestore_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Collected first, since removing a row changes SelectedRows.
            DataGridViewRow[] rows = new DataGridViewRow[dgvDeleted.SelectedRows.Count];
            dgvDeleted.SelectedRows.CopyTo(rows, 0);
            foreach (DataGridViewRow row in rows)
            {
                bool ok = patients ? R.RunCommand(R.Command.UnDeletePatient, "i", row.Cells["id"].Value.ToString())
                    : R.RunCommand(R.Command.UnDeleteScan, "si", row.Cells["id"].Value.ToString());
                if (ok)
                {
                    dgvDeleted.Rows.Remove(row);
                    // The |= keeps the flag true. If a first scan restores and a second fails, it
                    // stays true.
                    ScansRestored |= !patients;
                }
                else
                {
                    MessageBox.Show(R.LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Rows restored earlier are already gone from the grid. The failed row and all
                    // later ones stay listed.
                    break;
                }
            }
            Cursor = Cursors.Default;
        }

        private void RestoreData_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
        }
    }
}
