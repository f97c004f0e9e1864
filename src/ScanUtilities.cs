/*
 * Shows the current patient's scans in a grid and lets the user view, edit, flag, delete, move and
 * share them. The constructor builds the grid through UpdateList, which copies
 * Global.patient.Scans into rows in list order, so every handler uses a grid row index as an index
 * into that list. Each edit calls into R, then mirrors the change in Global.patient.Scans, and
 * then UpdateList rebuilds the grid from that cache. The any2 field carries state across clicks
 * for the two-scan view. Column order is read from the registry at start and saved back under the
 * same value names on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace Ralmetra
{
    public partial class ScanUtilities : Form
    {
        /// <summary>
        /// Menu availability is set once here from Global flags. The per-selection checks happen
        /// later, in the DropDownOpening and Opening handlers.
        /// </summary>
        public ScanUtilities()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);

            Icon = Properties.Resources.ralmetraIcon;

            // Sharing is offered only outside screening and demo mode, and only for a patient
            // whose ClinicID matches this installation's Settings.ClinicID.
            patientSharingToolStripMenuItem.Enabled = !Global.Screening && Global.patient.ClinicID == Global.Settings.ClinicID && !Global.Demo;//Hide on screening side

            if (!Global.Screening)
            {
                // The share count decides whether Unshare and Show Clinics start enabled. shares
                // stays null when R.Read finds no row, which leaves both items disabled, and a
                // count of 0 does the same.
                R.RunCommand(R.Command.GetPatientShareCount, "i", Global.patient.PatID.ToString());
                object shares = null;
                if (R.Read())
                {
                    shares = R.GetInt32("shares");
                }
                unsharePatientToolStripMenuItem.Enabled = showClinicsToolStripMenuItem.Enabled = shares != null && (int)shares > 0;
            }
            // For a patient owned by another clinic, the File delete item is relabelled.
            // DeletePatientToolStripMenuItem_Click branches on the same ClinicID comparison.
            if (Global.patient.ClinicID != Global.Settings.ClinicID)
            {
                deletePatientToolStripMenuItem.Text = "Remove Share";
            }

            // UpdateList must run first, because it creates the columns that the saved order is
            // applied to.
            UpdateList();
            string[] d = new string[dgvScans.Columns.Count];
            using (var curuser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Ralmetra", true))
            {
                // Index 0, the hidden scanID column, is skipped here and when saving. Each
                // column's stored display index picks its slot in d, and defaults to the column's
                // own index. For example, if scanDateTime was saved as 3 and composite as 1, d[1]
                // becomes composite and d[3] scanDateTime. If two columns share a stored index,
                // the later one overwrites the slot.
                for (int i = 1; i < dgvScans.Columns.Count; i++)
                {
                    d[(int)curuser.GetValue("dgvScansColumnOrder2" + dgvScans.Columns[i].Name, i)] = dgvScans.Columns[i].Name;
                }
            }

            // DisplayIndex is assigned in ascending slot order. Each assignment pushes later
            // columns right without disturbing the slots already placed. An empty slot leaves its
            // column where it is.
            for (int i = 1; i < dgvScans.Columns.Count; i++)
            {
                if (d[i] != null)
                {
                    dgvScans.Columns[d[i]].DisplayIndex = i;
                }
            }

            // The Scan menu and the editing items of the context menu are turned off in screening
            // and demo modes. The context menu's Opening handler later sets the view and toggle
            // items from the selected row.
            scanToolStripMenuItem.Enabled = !Global.Screening && !Global.Demo;//Hide on screening side
            deletePatientToolStripMenuItem.Enabled = moveScanToolStripMenuItem.Enabled =
                deleteScanToolStripMenuItem.Enabled = editScanToolStripMenuItem1.Enabled =
                togglePatternToolStripMenuItem1.Enabled = togglePrePostToolStripMenuItem1.Enabled =
                !Global.Screening && !Global.Demo;//Hide on screening side
        }

        /// <summary>
        /// any2 is null when no two-scan pick is running. The 2 key or View any 2 sets an empty
        /// list, and left clicks on scan rows fill it. Once it holds two scans,
        /// DgvScans_CellMouseDown shows both and resets it to null. Edit and the view actions also
        /// reset it.
        /// </summary>
        private List<ScanClass> any2;//Holds user selected scans
        private void UpdateList()
        {
            // Clearing the columns also drops every row and the selection. Callers must read
            // anything they need from SelectedRows before calling this.
            dgvScans.Columns.Clear();
            
            // The order of these Add calls must match the order of values in the row array below,
            // because rows are filled by position. The MCT column is named btt, and
            // DgvScans_CellFormatting switches on that name.
            dgvScans.Columns.Add("scanID", "scanID");
            dgvScans.Columns.Add("scanDateTime", "Date / Time");
            dgvScans.Columns.Add("composite", "Composite");
            dgvScans.Columns.Add("pat", "Pat");
            dgvScans.Columns.Add("note", "Note");
            dgvScans.Columns.Add("listing", "Listing");
            dgvScans.Columns.Add("full", "Full");
            dgvScans.Columns.Add("pre", "Pre");
            dgvScans.Columns.Add("fossa", "Fossa");
            dgvScans.Columns.Add("btt", "MCT");
            dgvScans.Columns.Add("comment", "Comment");
            dgvScans.Columns.Add("length", "Length");


            dgvScans.Columns["scanID"].Visible = false;

            dgvScans.Columns["scanDateTime"].AutoSizeMode =
                dgvScans.Columns["composite"].AutoSizeMode =
                dgvScans.Columns["pat"].AutoSizeMode =
                dgvScans.Columns["note"].AutoSizeMode =
                dgvScans.Columns["listing"].AutoSizeMode =
                dgvScans.Columns["full"].AutoSizeMode =
                dgvScans.Columns["pre"].AutoSizeMode =
                dgvScans.Columns["fossa"].AutoSizeMode =
                dgvScans.Columns["btt"].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.AllCells;
            dgvScans.Columns["comment"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The hidden length column holds the scan's Data.Length. Other handlers test for a
            // value above 0 to tell a scan row from a row without scan data.
            dgvScans.Columns["length"].Visible = false;

            // Rows are added in the cache's order, which is what lets row i stand for
            // Global.patient.Scans[i].
            for (int i = 0; i < Global.patient.Scans.Count; i++)
            {
                dgvScans.Rows.Add(new object[] { Global.patient.Scans[i].ScanID, Global.patient.Scans[i].ScanDateTime,
                    Global.patient.Scans[i].Composite, Global.patient.Scans[i].Pat, Global.patient.Scans[i].Note,
                    Global.patient.Scans[i].Listing, Global.patient.Scans[i].Full, Global.patient.Scans[i].Pre,
                    Global.patient.Scans[i].Fossa, Global.patient.Scans[i].MCT,
                    Global.patient.Scans[i].Comment, Global.patient.Scans[i].Data.Length });
            }
        }

        /// <summary>
        /// Changes only the displayed text. e.Value is replaced, but the cell keeps its raw bool or
        /// float, which other handlers cast directly.
        /// </summary>
        private void DgvScans_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Mono adds a row before it fills the row's values, and formats the still empty cells.
            if (e.Value == null)
                return;
            // The switch uses lower-cased column names. Only composite, pat, full, pre, fossa and
            // btt are reformatted; every other column shows its value as is.
            switch (dgvScans.Columns[e.ColumnIndex].Name.ToLower())
            {
                case "composite":
                    if ((bool)e.Value)
                        e.Value = "CMP";
                    else
                        e.Value = "";
                    break;
                case "pat":
                    if ((bool)e.Value)
                        e.Value = "PAT";
                    else
                        e.Value = "";
                    break;
                case "full":
                    if ((bool)e.Value)
                        e.Value = "FULL";
                    else
                        e.Value = "";
                    break;
                case "pre":
                    // A composite row shows nothing here. A row with length above 0 shows Pre when
                    // the flag is true and Post when it is false. Any other row is blank.
                    if ((bool)dgvScans.Rows[e.RowIndex].Cells["composite"].Value)//Don't list an LMR or RML
                        e.Value = "";
                    else if ((int)dgvScans.Rows[e.RowIndex].Cells["length"].Value > 0)
                        if ((bool)e.Value)
                            e.Value = "Pre";
                        else
                            e.Value = "Post";
                    else
                        e.Value = "";
                    break;
                case "fossa":
                    // NaN shows None. Positive values get L after the magnitude, and the rest get
                    // R. For example, 2.5 gives TempStr(2.5) followed by L, -2.5 gives
                    // TempStr(2.5) followed by R, and 0 takes the R branch.
                    if (float.IsNaN((float)e.Value))
                        e.Value = "None";
                    else if ((float)e.Value > 0)
                        e.Value = Global.TempStr((float)e.Value) + "L";
                    else
                        e.Value = Global.TempStr(-(float)e.Value) + "R";
                    break;
                case "btt":
                    // Same mapping as the fossa column.
                    if (float.IsNaN((float)e.Value))
                        e.Value = "None";
                    else if ((float)e.Value > 0)
                        e.Value = Global.TempStr((float)e.Value) + "L";
                    else
                        e.Value = Global.TempStr(-(float)e.Value) + "R";
                    break;
            }
        }

        private void ScanUtilities_KeyPress(object sender, KeyPressEventArgs e)
        {

            // KeyPreview is set on the form, so these keys arrive here even when the grid has
            // focus. ToUpper makes k and z act like K and Z.
            switch (char.ToUpper(e.KeyChar))
            {
                case (char)Keys.Escape:
                    Close();
                    break;
                case 'K':
                    keysToolStripMenuItem.PerformClick();
                    break;
                case 'Z':
                    Main.ReallyShowAsDialog(new Notes());
                    break;
                // A fresh list discards any half-finished two-scan pick.
                case '2':
                    any2 = new List<ScanClass>();
                    break;
            }
        }

        private void EditScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every scan action needs a selected row. MultiSelect is off on the grid, so
            // SelectedRows[0] is the only selected row.
            if (dgvScans.SelectedRows.Count > 0)
            {
                // The dialog is filled from raw cell values, so pat and pre are read as bools, not
                // as their formatted text. The pattern and pre boxes are shown only for rows whose
                // length is above 0.
                any2 = null;
                EditScan c = new EditScan();
                c.tbDateTime.Text = dgvScans.SelectedRows[0].Cells["scanDateTime"].Value.ToString();
                c.cbPattern.Checked = (bool)dgvScans.SelectedRows[0].Cells["pat"].Value;
                c.tbNote.Text = dgvScans.SelectedRows[0].Cells["note"].Value.ToString();
                c.tbListing.Text = dgvScans.SelectedRows[0].Cells["listing"].Value.ToString();
                c.cbPre.Checked = (bool)dgvScans.SelectedRows[0].Cells["pre"].Value;
                c.tbComment.Text = dgvScans.SelectedRows[0].Cells["comment"].Value.ToString();
                c.cbPattern.Visible = c.cbPre.Visible = (int)dgvScans.SelectedRows[0].Cells["length"].Value > 0;

                if (Main.ReallyShowAsDialog(c) == DialogResult.OK)
                {
                    // The scan is updated through R first, then the cached ScanClass at the same
                    // index. The rebuilt grid then shows the edit without a reload.
                    R.UpdateScan(new R.JsonScanMetaData { Note = c.tbNote.Text, Listing = c.tbListing.Text, Comment = c.tbComment.Text, Pre = c.cbPre.Checked ? 1 : 0 }, (ulong)dgvScans.SelectedRows[0].Cells["scanID"].Value);


                    //Also update the cache
                    Global.patient.Scans[dgvScans.SelectedRows[0].Index].Note = c.tbNote.Text;
                    Global.patient.Scans[dgvScans.SelectedRows[0].Index].Listing = c.tbListing.Text;
                    Global.patient.Scans[dgvScans.SelectedRows[0].Index].Comment = c.tbComment.Text;
                    Global.patient.Scans[dgvScans.SelectedRows[0].Index].Pre = c.cbPre.Checked;
                    // The old pattern flag is still in the grid cell at this point, so the
                    // comparison detects a change. TogglePattern must run before UpdateList, which
                    // clears the selection that TogglePattern reads.
                    if (c.cbPattern.Checked != (bool)dgvScans.SelectedRows[0].Cells["pat"].Value)
                        TogglePattern();

                    UpdateList();
                }
            }
            else
            {
                MessageBox.Show("No scan selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TogglePrePostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvScans.SelectedRows.Count > 0)
            {

                // UpdateScan takes all four fields. The current note, listing and comment are
                // passed through unchanged, beside the inverted pre flag.
                R.UpdateScan(new R.JsonScanMetaData { Note = dgvScans.SelectedRows[0].Cells["note"].Value.ToString(),
                    Listing = dgvScans.SelectedRows[0].Cells["listing"].Value.ToString(),
                    Comment = dgvScans.SelectedRows[0].Cells["comment"].Value.ToString(),
                    Pre = !(bool)dgvScans.SelectedRows[0].Cells["pre"].Value ? 1 : 0 },
                    (ulong)dgvScans.SelectedRows[0].Cells["scanID"].Value);

                //Also update the cache
                Global.patient.Scans[dgvScans.SelectedRows[0].Index].Pre = !(bool)dgvScans.SelectedRows[0].Cells["pre"].Value;

                UpdateList();
            }
            else
            {
                MessageBox.Show("No scan selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TogglePattern()
        {
            // A plain flip of the selected scan's pattern flag happens in four cases:
            // PiercePattern is set, the selected row is already a pattern, the first row is the
            // selected one, or the first row is not a pattern. The confirmation branch runs only
            // when PiercePattern is off, the first row is a pattern, and a different, non-pattern
            // row is selected.
            if (Global.Settings.PiercePattern || (bool)dgvScans.SelectedRows[0].Cells["pat"].Value || (bool)dgvScans.Rows[0].Selected || !(bool)dgvScans.Rows[0].Cells["pat"].Value)
            {
                // Parameters are added before RunCommand and cleared with RemoveParameters right
                // after it. The move, share and show-clinics handlers use the same sequence.
                R.AddParameter("si", dgvScans.SelectedRows[0].Cells["scanID"].Value.ToString());
                R.AddParameter("sp", (!(bool)dgvScans.SelectedRows[0].Cells["pat"].Value ? 1 : 0).ToString());
                R.RunCommand(R.Command.SetPattern);
                R.RemoveParameters();

                //Also update the cache
                Global.patient.Scans[dgvScans.SelectedRows[0].Index].Pat = !(bool)dgvScans.SelectedRows[0].Cells["pat"].Value;
            }
            else//Change pattern mode off
            {
                if (MessageBox.Show("Change Pattern?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // SetPattern is first called with only the patient id. A second call follows
                    // with the scan id and sp set to 1. The cache is then made to match: every
                    // scan's Pat is cleared and only the selected scan's is set.
                    R.RunCommand(R.Command.SetPattern, "i", Global.patient.PatID.ToString());
                    R.AddParameter("si", dgvScans.SelectedRows[0].Cells["scanID"].Value.ToString());
                    R.AddParameter("sp", "1");
                    R.RunCommand(R.Command.SetPattern);
                    R.RemoveParameters();

                    //Also update the cache
                    for (int i = 0; i < Global.patient.Scans.Count; i++)
                        Global.patient.Scans[i].Pat = false;
                    Global.patient.Scans[dgvScans.SelectedRows[0].Index].Pat = true;
                }
            }

            // ReSortScans runs on both paths, including a declined confirmation. Callers follow it
            // with UpdateList, so the grid rows match the cache's new order.
            Global.patient.ReSortScans();
        }

        private void TogglePatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvScans.SelectedRows.Count > 0)
            {
                TogglePattern();
                UpdateList();
            }
            else
            {
                MessageBox.Show("No scan selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvScans.SelectedRows.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to delete this scan", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The cached scan is removed by the selected row index before that row leaves
                    // the grid. Removing the grid row changes the selection that both lines read.
                    R.RunCommand(R.Command.DeleteScan, "si", dgvScans.SelectedRows[0].Cells["scanID"].Value.ToString());
                    Global.patient.Scans.RemoveAt(dgvScans.SelectedRows[0].Index);
                    dgvScans.Rows.RemoveAt(dgvScans.SelectedRows[0].Index);
                }
            }
            else
            {
                MessageBox.Show("No scan selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvScans.SelectedRows.Count > 0)
            {//Move scan

                LoadPatient l = new LoadPatient() { Text = "Select Patient" };
                // The target id is exactSearch when it is nonzero, otherwise the patID cell of the
                // picked row. For example, exactSearch 0 with patID 42 selected moves the scan to
                // patient 42. A target equal to the current PatID does nothing.
                l.excludeCurrent = true;
                if (Main.ReallyShowAsDialog(l) == DialogResult.OK)
                {
                    if ((ulong)(l.exactSearch != 0 ? l.exactSearch : l.dgvPatients.SelectedRows[0].Cells["patID"].Value) != Global.patient.PatID)
                    {
                        R.AddParameter("si", dgvScans.SelectedRows[0].Cells["scanID"].Value.ToString());
                        R.AddParameter("i", (l.exactSearch != 0 ? l.exactSearch : l.dgvPatients.SelectedRows[0].Cells["patID"].Value).ToString());
                        R.RunCommand(R.Command.MoveScan);
                        R.RemoveParameters();
                        
                        // As in delete, the cache entry goes first, while SelectedRows still
                        // points at the moved row.
                        Global.patient.Scans.RemoveAt(dgvScans.SelectedRows[0].Index);
                        dgvScans.Rows.RemoveAt(dgvScans.SelectedRows[0].Index);
                    }
                }
            }
            else
            {
                MessageBox.Show("No scan selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeletePatientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A patient owned by this clinic needs two confirmations before DeletePatient runs. A
            // shared-in patient only goes through RemoveShare. Both paths set DialogResult to
            // Abort; the caller receives it, and a modally shown form closes.
            if (Global.Settings.ClinicID == Global.patient.ClinicID)
            {
                if (MessageBox.Show("Are you sure you want to delete this patient?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (MessageBox.Show("Are you REALLY REALLY sure you want to delete this patient?" + Environment.NewLine + "There is no way to recover a deleted patient.", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        R.RunCommand(R.Command.DeletePatient, "i", Global.patient.PatID.ToString());
                        DialogResult = DialogResult.Abort;
                    }
                }
            }
            else
            {
                if (MessageBox.Show("Do you want to remove this shared patient?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    R.RunCommand(R.Command.RemoveShare, "i", Global.patient.PatID.ToString());
                    DialogResult = DialogResult.Abort;
                }
            }
        }

        private void DgvScans_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative RowIndex means a header click and is ignored. A right click selects the
            // row first, so the context menu and its Opening handler act on the row under the
            // mouse.
            if (e.RowIndex >= 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    dgvScans.Rows[e.RowIndex].Selected = true;
                }
                else if (e.Button == MouseButtons.Left)
                {//Collecting scans for two view mode
                    // Scans are taken by e.RowIndex from Global.patient.Scans, which relies on
                    // rows matching the cache order. The second scan row completes the pick, and
                    // clicking the same row twice counts twice. A row with length 0 pops a
                    // ScanUtilitiesNoScan window at the mouse and keeps the pick running.
                    if (any2 != null)//NULL if not collecting two scans
                    {
                        if ((int)dgvScans.Rows[e.RowIndex].Cells["length"].Value > 0)//Must be a scan
                        {
                            any2.Add(Global.patient.Scans[e.RowIndex]);
                            if (any2.Count > 1)//Done collecting, show scans
                            {
                                Main.ReallyShowAsDialog(new ViewScans(any2, Global.Settings.HomeScreenView));
                                any2 = null;
                            }
                        }
                        else
                        {
                            ScanUtilitiesNoScan scanP = new ScanUtilitiesNoScan(Control.MousePosition);
                            scanP.Show();
                        }
                    }
                }
            }
        }

        private void ViewToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens only when the selected row's cached scan has data. The list holds just that
            // one scan.
            if (dgvScans.SelectedRows.Count > 0 && Global.patient.Scans[dgvScans.SelectedRows[0].Index].Length > 0)
            {
                any2 = null;

                List<ScanClass> l = new List<ScanClass> { Global.patient.Scans[dgvScans.SelectedRows[0].Index] };
                
                Main.ReallyShowAsDialog(new ViewScans(l, Global.Settings.HomeScreenView));
            }
        }

        private void ViewWithPatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvScans.SelectedRows.Count > 0 && Global.patient.Scans[dgvScans.SelectedRows[0].Index].Length > 0)
            {
                any2 = null;

                List<ScanClass> l = new List<ScanClass>();

                // Every row flagged pat is gathered first, in grid order. The selected scan is
                // appended last.
                if (Global.Screening)//Get the pattern scan as active
                {
                    for (int i = 0; i < dgvScans.Rows.Count; i++)
                        if ((bool)dgvScans.Rows[i].Cells["pat"].Value)
                            l.Add(Global.patient.Scans[i]);
                }
                else
                {
                    for (int i = 0; i < dgvScans.Rows.Count; i++)
                        if ((bool)dgvScans.Rows[i].Cells["pat"].Value)
                            l.Add(Global.patient.Scans[i]);
                }
                l.Add(Global.patient.Scans[dgvScans.SelectedRows[0].Index]);
                Main.ReallyShowAsDialog(new ViewScans(l, Global.Settings.HomeScreenView));
            }
        }

        private void DgvScans_DoubleClick(object sender, EventArgs e)
        {
            // Double-click reuses the View menu item's handler, so it gets the same scan-data
            // check.
            if (dgvScans.SelectedRows.Count > 0)
            {
                viewToolStripMenuItem1.PerformClick();
            }
        }

        private void SharePatientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SharePatient s = new SharePatient();
            if (Main.ReallyShowAsDialog(s) == DialogResult.OK)
            {
                // SelectedItem supplies the clinic. RemoveParameters runs after every outcome of
                // the call. An error text starting with Already is shown as is; any other failure
                // shows Fail.
                if (s.lbClinics.SelectedItems.Count > 0)
                {
                    R.AddParameter("i", Global.patient.PatID.ToString());
                    R.AddParameter("ci", ((SharePatient.Clinic)s.lbClinics.SelectedItem).clinicID.ToString());
                    if (R.RunCommand(R.Command.SharePatient))
                    {
                        MessageBox.Show("Success", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        unsharePatientToolStripMenuItem.Enabled = showClinicsToolStripMenuItem.Enabled = true;
                    }
                    else if (R.LastError.StartsWith("Already"))
                        MessageBox.Show(R.LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Fail.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    R.RemoveParameters();
                }
                else
                    MessageBox.Show("Fail.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UnsharePatientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The share count comes back from this same call. When it reaches 0, the Unshare and
            // Show Clinics items are turned off.
            R.RunCommand(R.Command.UnSharePatient, "i", Global.patient.PatID.ToString());
            if (R.Read())
            {
                MessageBox.Show("Success", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                object shares = R.GetInt32("shares");
                unsharePatientToolStripMenuItem.Enabled = showClinicsToolStripMenuItem.Enabled = shares != null && (int)shares > 0;
            }
            else
                MessageBox.Show("Fail.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ScanUtilities_FormClosing(object sender, FormClosingEventArgs e)
        {
            // scanID is forced to display index 0, which keeps the saved indexes of the other
            // columns at 1 and above. The constructor expects this, because it skips slot 0. Value
            // names use the same dgvScansColumnOrder2 prefix the constructor reads.
            Global.SaveFormLocation(this);

            using (var curuser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Ralmetra", true))
            {
                dgvScans.Columns["scanID"].DisplayIndex = 0;
                for (int i = 1; i < dgvScans.Columns.Count; i++)
                {
                    curuser.SetValue("dgvScansColumnOrder2" + dgvScans.Columns[i].Name, dgvScans.Columns[i].DisplayIndex);
                }
            }
        }
        private void KeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Main.ReallyShowAsDialog(new HotKeys(new string[] { "K;Show this" }, this));
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void exportListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sfdSaveCSV.ShowDialog() == DialogResult.OK)
            {
                // d maps display position to column name. Slot 0 is left for scanID, which the
                // export skips.
                string[] d = new string[dgvScans.Columns.Count];
                for (int i = 1; i < dgvScans.Columns.Count; i++)
                {
                    d[dgvScans.Columns[i].DisplayIndex] = dgvScans.Columns[i].Name;
                }

                using (StreamWriter sw = new StreamWriter(sfdSaveCSV.FileName))
                {
                    // Columns are written in display order, with a comma after each and a newline
                    // after the last. With the 12 columns here, the index runs 1 to 11 and column
                    // 11 ends the line. The hidden length column is written too. Rows take Value,
                    // not the formatted text, so flags come out as True or False before passing
                    // through Global.CsvField.
                    for (int i = 1; i < dgvScans.Columns.Count; i++)
                    {
                        sw.Write(dgvScans.Columns[d[i]].HeaderText + (i < dgvScans.Columns.Count - 1 ? "," : Environment.NewLine));
                    }

                    for (int i = 0; i < dgvScans.Rows.Count; i++)
                    {
                        for (int k = 1; k < dgvScans.Columns.Count; k++)
                        {
                            sw.Write(Global.CsvField(dgvScans.Rows[i].Cells[d[k]].Value.ToString()) + (k < dgvScans.Columns.Count - 1 ? "," : Environment.NewLine));
                        }
                    }
                }
            }
        }

        private void viewAny2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a two-scan pick; see any2.
            any2 = new List<ScanClass>();
        }

        private void cmsDgvScans_Opening(object sender, CancelEventArgs e)
        {//Only show view contexts if a scan is selected. This is the context for scans but it also will show on other row types
            // With no selection, the menu is cancelled. Otherwise the view and toggle items follow
            // whether the selected row's cached scan has data. The edit, delete and move items
            // keep whatever the constructor set.
            if (dgvScans.SelectedRows.Count > 0)
            {
                viewToolStripMenuItem2.Enabled = viewWithPatternToolStripMenuItem1.Enabled =
                    togglePatternToolStripMenuItem1.Enabled = togglePrePostToolStripMenuItem1.Enabled = Global.patient.Scans[dgvScans.SelectedRows[0].Index].Length > 0;
            }
            else
                e.Cancel = true;
        }

        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // View any 2 needs only a selection, since the pick itself skips rows without scan
            // data.
            if (dgvScans.SelectedRows.Count > 0)
            {
                //Only show view scan and View any 2 options if there is a scan in the row
                viewToolStripMenuItem1.Enabled = viewWithPatternToolStripMenuItem.Enabled = Global.patient.Scans[dgvScans.SelectedRows[0].Index].Length > 0;
                viewAny2ToolStripMenuItem.Enabled = true;
            }
            else//No rows selected
                viewToolStripMenuItem1.Enabled = viewWithPatternToolStripMenuItem.Enabled = viewAny2ToolStripMenuItem.Enabled = false;
        }

        private void scanToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The toggle items also need scan data in the selected row, read from its length cell.
            // With no selection, every item set here is turned off.
            if (dgvScans.SelectedRows.Count > 0)
            {
                deleteScanToolStripMenuItem.Enabled = editScanToolStripMenuItem.Enabled = moveToolStripMenuItem.Enabled = true;
                togglePatternToolStripMenuItem.Enabled = togglePrePostToolStripMenuItem.Enabled = (int)dgvScans.SelectedRows[0].Cells["length"].Value > 0;
            }
            else
                deleteScanToolStripMenuItem.Enabled = editScanToolStripMenuItem.Enabled = moveToolStripMenuItem.Enabled = togglePatternToolStripMenuItem.Enabled = togglePrePostToolStripMenuItem.Enabled = false;
        }

        private void showClinicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows are read until R.Read returns false, giving one line per clinic in the form id
            // - name. No rows gives an empty message box.
            R.AddParameter("l", "l");
            R.RunCommand(R.Command.CheckPatientShared, "i", Global.patient.PatID.ToString());
            R.RemoveParameters();
            
            string print = "";
            while (R.Read())
                print += R.GetString("clinicID") + " - " + R.GetString("clinicName") + Environment.NewLine;

            MessageBox.Show(print);
        }
    }
}
