/*
 * Handles the main form's menus, buttons and background workers: it shows sync progress, persists
 * the recoup grid's sort, acts on the clicked or selected scans, runs a bulk upload of patients
 * from a Paradox database, emails a printed report, and opens the other dialogs. Most scan actions
 * read viewedScans[scanClicked] or selectedScans, change Global.patient and then call UpdateScans
 * to redraw. Calls on R follow one order: AddParameter for each value, then RunCommand, then
 * RemoveParameters. The upload and the periodic sync share the Global.Tytron22Upload flag, so only
 * one of the two workers runs at a time. Dialogs open through ReallyShowAsDialog, often between
 * LeaveMain(false) and ReturnToMain().
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Net.Mail;
using System.IO;
using System.Net;
using System.Data.OleDb;
using Microsoft.Win32;
using Microsoft.VisualBasic;

namespace Ralmetra
{
    public partial class Main : Form
    {
        private void WorkerDBSync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Negative values mark special states rather than progress: -1 shows "Sync", and any
            // other negative value only makes the label visible and keeps its text.
            if ((e.ProgressPercentage < 0))
            {
                lSyncProgress.Visible = true;
                if (e.ProgressPercentage == -1) lSyncProgress.Text = "Sync";
            }
            else
            {
                lSyncProgress.Visible = true;
                // A string UserState names the current stage, for example "Syncing: Scans: 40%".
                if (e.UserState is string)
                {
                    lSyncProgress.Text = string.Format("Syncing: {0}: {1}%", (string)e.UserState, e.ProgressPercentage);
                }
                else
                {
                    lSyncProgress.Text = string.Format("Syncing: {0}%", e.ProgressPercentage);
                }
            }
        }

        private void WorkerDBSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lSyncProgress.Visible = false;
            lSyncProgress.Text = "";
        }

        /// <summary>
        /// Starts a sync pass on each tick unless one is already running or an upload holds the
        /// flag. In screening or demo mode the timer switches itself off instead.
        /// </summary>
        private void TDBSync_Tick(object sender, EventArgs e)
        {
            if (!Global.Screening && !Global.Demo)
            {
                if (!workerDBSync.IsBusy && !Global.Tytron22Upload)
                {
                    workerDBSync.RunWorkerAsync();
                }
                // Unread messages are refreshed on every qualifying tick, even when the worker was
                // busy and no new pass started.
                UpdateUnreadMessages();
            }
            else
            {
                tDBSync.Enabled = false;
            }
        }

        private void DgvRecoup_Sorted(object sender, EventArgs e)
        {
            // The command runs only when the column or the direction changed, so re-sorting the
            // same way is not stored again.
            if (Global.Settings.RecoupSortColumn != dgvRecoup.SortedColumn.Name ||
                Global.Settings.RecoupSortOrder != dgvRecoup.SortOrder)
            {
                // The assignment inside the argument updates the setting and passes the new value
                // in one step.
                R.AddParameter("rsc", Global.Settings.RecoupSortColumn = dgvRecoup.SortedColumn.Name);
                // The order is stored as the integer value of the SortOrder enum, so Ascending is
                // saved as "1" and Descending as "2".
                R.AddParameter("rso", ((int)(Global.Settings.RecoupSortOrder = dgvRecoup.SortOrder)).ToString());
                R.RunCommand(R.Command.UpdateRecoupSorted, "", "", false);
                R.RemoveParameters();
            }
            // After every sort, the first five rows at most are relabelled A, B, C, D, E by
            // position, so the keys follow the displayed order. With three rows only A, B and C
            // are set.
            for (int i = 0; i < dgvRecoup.Rows.Count && i < 5; i++)
            {
                dgvRecoup["Key", i].Value = (char)('A' + i);
            }
        }

        private void DgvRecoup_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Only the RecoupTimeLeft column gets a custom comparison. For other columns Handled
            // stays false and the grid compares values itself. Each value here must have the form
            // hours:minutes.
            if (e.Column == dgvRecoup.Columns["RecoupTimeLeft"])
            {
                // try to sort based on the cells in the current column
                string[] sL = e.CellValue1.ToString().Split(new char[] { ':' });
                int mins1 = int.Parse(sL[0]) * 60;
                // The sign is read from the text, not from the parsed hours, so "-0:30" gives 0 -
                // 30 = -30 minutes, while "-1:30" gives -60 - 30 = -90 and "1:30" gives 90.
                if (sL[0][0] == '-')
                {
                    mins1 -= int.Parse(sL[1]);
                }
                else
                {
                    mins1 += int.Parse(sL[1]);
                }
                sL = e.CellValue2.ToString().Split(new char[] { ':' });
                int mins2 = int.Parse(sL[0]) * 60;
                if (sL[0][0] == '-')
                {
                    mins2 -= int.Parse(sL[1]);
                }
                else
                {
                    mins2 += int.Parse(sL[1]);
                }

                // The comparison is numeric, so -90 sorts before -30, and -30 sorts before 90.
                if (mins1 > mins2)
                {
                    e.SortResult = 1;
                }
                else if (mins2 > mins1)
                {
                    e.SortResult = -1;
                }
                else
                {
                    e.SortResult = 0;
                }

                e.Handled = true;
            }
        }

        private void DgvRecoup_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on column 1 sorts by recordID. When recordID is already the sort column the
            // direction flips; otherwise the stored direction is kept.
            if (e.ColumnIndex == 1)
            {
                if (Global.Settings.RecoupSortColumn == "recordID")
                {
                    if (Global.Settings.RecoupSortOrder == SortOrder.Ascending)
                    {
                        Global.Settings.RecoupSortOrder = SortOrder.Descending;
                    }
                    else
                    {
                        Global.Settings.RecoupSortOrder = SortOrder.Ascending;
                    }
                }
                Global.Settings.RecoupSortColumn = "recordID";
                // The grid is sorted only if it has a column named recordID. Sorting raises
                // Sorted, which stores the new column and direction.
                if (Global.Settings.RecoupSortColumn != null && dgvRecoup.Columns[Global.Settings.RecoupSortColumn] != null)
                {
                    dgvRecoup.Sort(dgvRecoup.Columns[Global.Settings.RecoupSortColumn],
                        (Global.Settings.RecoupSortOrder == SortOrder.Ascending ?
                        ListSortDirection.Ascending : ListSortDirection.Descending));
                }
            }
        }

        #region Tray menu and Click Function Handlers
        private void TransparentScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens until a scan has been clicked (scanClicked is -1 or below
            // otherwise).
            if (scanClicked >= 0)
            {
                // A hidden or unavailable window is disposed and rebuilt, so each reopening uses
                // the current selection. Selected scans take precedence over the single clicked
                // scan.
                if (!TpAvailable() || !tp.Visible)
                {
                    tp?.Dispose();
                    if (selectedScans.Count > 0)
                        tp = new TransparentPattern(this, selectedScans);
                    else
                        tp = new TransparentPattern(this, new List<ScanClass> { viewedScans[scanClicked] });
                }
                // Clicking toggles the window: a visible one is hidden, and a new or hidden one is
                // shown with opacity zero.
                if (tp.Visible)
                {
                    tp.Hide();
                }
                else
                {
                    tp.Opacity = 0;
                    tp.Show();
                }
            }
        }

        private void DeleteScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Ary you sure you want to delete this scan", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The scan is read from viewedScans before RemoveAt drops it, so these three steps
                // must stay in this order.
                R.RunCommand(R.Command.DeleteScan, "si", viewedScans[scanClicked].ScanID.ToString(), false);
                Global.patient.Scans.Remove(viewedScans[scanClicked]);
                viewedScans.RemoveAt(scanClicked);
                InvalidateRecoupLastUpdate();
                // The eight-week figures are recalculated from the shortened scan list before the
                // views are redrawn.
                Global.patient.Calc8Week();
                UpdateScans(true);
                Update8Week();
            }
        }

        private void BarGraphSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets its own copy of the selection, so changes to selectedScans while it
            // is open do not reach it.
            vs = new ViewScans(new List<ScanClass>(selectedScans), ViewType.BarDelta);
            LeaveMain(false);
            ReallyShowAsDialog(vs);
            // lastPatientUpdate is taken after the dialog closes, and UpdateScans then receives
            // the dialog's newScan flag.
            lastPatientUpdate = Global.patient.LastUpdate;
            ReturnToMain();
            UpdateScans(vs.newScan);
        }
 
        #endregion

        public void Start22Upload()
        {
            // The flag is set before the sync worker is cancelled, so TDBSync_Tick cannot start it
            // again while it winds down.
            Global.Tytron22Upload = true;
            tDBSync.Enabled = false;
            workerDBSync.CancelAsync();
            S.Cancel = true;
            // Pumps messages until the sync worker finishes, so its completion handler can run on
            // this thread. S.Cancel is raised only for this wait.
            while (workerDBSync.IsBusy)
                Application.DoEvents();
            S.Cancel = false;
            // An empty path is first set to the default folder and then replaced by the registry's
            // DBPath value when that key and value exist.
            if (Global.Tytron22DBPath == "")
            {
                Global.Tytron22DBPath = @"C:\C3000\DB";
                using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Ralmetra\VertaTherm 98\Main"))
                {
                    Global.Tytron22DBPath = registryKey?.GetValue("DBPath") as string ?? Global.Tytron22DBPath;
                }
            }

            OleDbConnection con = new OleDbConnection($"Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Paradox 7.x;Jet OLEDB:Database Password=<PARADOX_DB_PASSWORD>;Mode=readwrite;Data Source={Global.Tytron22DBPath}");
            con.Open();
            // The first SysID in ascending order is the lowest one. If the table is empty,
            // ExecuteScalar returns null and lowestSysID keeps its earlier value.
            using (OleDbCommand cmd = new OleDbCommand("SELECT SysID FROM Patients ORDER BY SysID ASC", con))
            {
                object o = cmd.ExecuteScalar();
                if (o != null)
                {
                    lowestSysID = (int)o;
                }
            }
            // The connection is closed here and passed to the worker as its argument; the worker
            // opens it again on its own thread.
            con.Close();
            // Waits for any earlier upload to end, because RunWorkerAsync throws while the worker
            // is busy.
            while (worker22Upload.IsBusy)
                Application.DoEvents();
            worker22Upload.RunWorkerAsync(con);
        }

        private void Worker22Upload_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                OleDbConnection con = (OleDbConnection)e.Argument;
                con.Open();
                using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Ralmetra", true))
                {
                    // The last uploaded SysID is the resume point. Without the value, int.MaxValue
                    // means no row counts as done.
                    int lastSysID = (int)registryKey.GetValue("Last22UploadSysID", int.MaxValue);
                    // Rows come from the highest SysID down, so everything at or above the resume
                    // point has already been uploaded.
                    using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Patients ORDER BY SysID DESC", con))
                    {
                        using (OleDbDataReader OleDbDR = cmd.ExecuteReader())
                        {
                            while (OleDbDR.Read() && !worker22Upload.CancellationPending)
                            {
                                try 
                                { 
                                    // Skips rows already uploaded but stops at lowestSysID. With
                                    // the resume point 500 and rows 510, 505, 500, 499, the first
                                    // three are skipped and 499 is uploaded.
                                    while (lastSysID <= OleDbDR.GetInt32(0) && OleDbDR.GetInt32(0) > lowestSysID) // create patient if never created before.
                                    {
                                        OleDbDR.Read();
                                    }
                                    // The SysID travels in the progress-percentage slot, not as a
                                    // percentage. The name fields come from columns 1, 2 and 8,
                                    // and null names become "NoName".
                                    worker22Upload.ReportProgress(OleDbDR.GetInt32(0), new Tytron22ImportReportData(
                                        OleDbDR.IsDBNull(1) ? "NoName" : OleDbDR.GetString(1),
                                        OleDbDR.IsDBNull(2) ? "NoName" : OleDbDR.GetString(2),
                                        OleDbDR.IsDBNull(8) ? "" : OleDbDR.GetString(8)));
                                    // A PatID of 0 after construction is reported as a failed
                                    // patient; any other value is logged as uploaded.
                                    PatientClass p = new PatientClass(OleDbDR, con);
                                    if (p.PatID == 0)
                                    {
                                        MessageBox.Show("Error with " + p.LName + ", " + p.FName + " " + p.UserID);
                                    }
                                    else
                                    {
                                        Global.UploadLog("Uploaded\t" + p.LName + ", " + p.FName + " " + p.UserID);
                                    }
                                    // The resume point is saved after each patient, so a cancelled
                                    // or interrupted run continues after the last one handled.
                                    registryKey.SetValue("Last22UploadSysID", OleDbDR.GetInt32(0), RegistryValueKind.DWord);
                                    Application.DoEvents();
                                }
                                catch (Exception ex)
                                {
                                    // An error on one row is shown and the loop moves on to the
                                    // next row.
                                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        // Only a run that reached the end without cancelling removes the resume
                        // point and clears the current-patient names.
                        if (!worker22Upload.CancellationPending)
                        {
                            registryKey.DeleteValue("Last22UploadSysID", false);
                            if (Global.T22 != null)
                            {
                                Global.T22.LName = Global.T22.FName = Global.T22.UserID = "";
                            }
                        }
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Worker22Upload_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // highestSysID is fixed by the first report only while it is still negative. A resumed
            // run therefore measures from its resume point.
            if (highestSysID < 0)
            {
                highestSysID = e.ProgressPercentage;
            }
            Global.T22 = (Tytron22ImportReportData)  e.UserState;
            if (lowestSysID > 0)
            {
                // Progress is the share of the SysID range already covered. With highest 1000,
                // lowest 200 and current 600: 100 * 400 / 800 = 50.00%.
                lSyncProgress.Text = (100f * ((float)(highestSysID - e.ProgressPercentage)) / (highestSysID - lowestSysID)).ToString("0.00") + "% " + Global.T22.FullName();
            }
            else
            {
                // Without a positive lowest SysID no range is known, so the raw SysID is shown.
                lSyncProgress.Text = e.ProgressPercentage.ToString() + "-" + Global.T22.FullName();
            }
            lSyncProgress.Visible = true;
        }

        private void Worker22Upload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lSyncProgress.Text = "";
            lSyncProgress.Visible = false;
            // Clearing the flag lets TDBSync_Tick start the sync worker again whenever the timer
            // runs.
            Global.Tytron22Upload = false;
        }

        private void PrintPreviewDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 27 is Escape and closes the preview; P in either case prints.
            if (e.KeyChar == 27) printPreviewDialog.Close();
            if (e.KeyChar == 'p' || e.KeyChar == 'P') PrintPreview_PrintClick(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Moves the demo data toward today in whole weeks: the offset moves the stored demo date
        /// to the latest earlier day with the same weekday, before today.
        /// </summary>
        private void UpdateDemoDates()
        {
            R.RunCommand(R.Command.GetDemoDate, "", "", false);
            if (R.Read())
            {
                DateTime demoDate = R.GetDateTime("scanDateTime");
                TimeSpan daysAgo = DateTime.Now.Date - demoDate.Date;
                // Example: demo on a Monday nine days ago and today a Wednesday gives 9 - 2 = 7.
                // Demo on a Wednesday 12 days ago and today a Monday gives 12 - (1 - 3 + 7) = 7.
                // On the same weekday, 14 days becomes 14 - 7 = 7.
                if ((int)DateTime.Now.DayOfWeek > (int)demoDate.DayOfWeek)
                    daysAgo = daysAgo.Add(-TimeSpan.FromDays((int)DateTime.Now.DayOfWeek - (int)demoDate.DayOfWeek));
                else daysAgo = daysAgo.Add(-TimeSpan.FromDays((int)DateTime.Now.DayOfWeek - (int)demoDate.DayOfWeek + 7));
                // A zero offset (demo date already last week) sends no command.
                if (daysAgo.Days != 0)
                {
                    R.RunCommand(R.Command.UpdateDemoScans, "do", daysAgo.Days.ToString(), false);
                }
            }

        }

        public static void SendEmail(PrintDocument pd, string addy)
        {
            // The window is shown topmost and messages are pumped so it paints before the work
            // below blocks the thread.
            using (SendingEmail se = new SendingEmail())
            {
                se.TopMost = true;
                se.Show();
                Application.DoEvents();
                // A random folder name keeps concurrent sends from sharing the fixed file name
                // RalmetraReport.pdf.
                string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(tempDirectory);

                pd.PrinterSettings.PrintFileName = Path.Combine(tempDirectory, "RalmetraReport.pdf");
                pd.PrinterSettings.PrintToFile = true;
                Printing.PrintToFile(pd);
                // Later prints of the same document go to the printer again.
                pd.PrinterSettings.PrintToFile = false;
                Printing.PrintFileToPdf(pd.PrinterSettings.PrintFileName);
                // The message goes from the configured account to the given address, with subject
                // and body taken from settings.
                var mail = new MailMessage(Global.Settings.EmailUserName, addy)
                {
                    Subject = Global.Settings.EmailSubject,
                    Body = Global.Settings.EmailBody
                };
                bool report_written = false;
                Attachment attach = null;
                // Retries, pumping messages, until the printed file can be opened as an
                // attachment, because printing to file may still be writing it. When no file was
                // written the error is shown and nothing is sent.
                while (!report_written)
                {
                    try
                    {
                        Application.DoEvents();
                        attach = new Attachment(pd.PrinterSettings.PrintFileName);
                        mail.Attachments.Add(attach);
                        report_written = true;
                    }
                    catch (Exception ex) { if (!File.Exists(pd.PrinterSettings.PrintFileName)) { MessageBox.Show(ex.Message); break; } }
                }

                // The client uses SSL and the account's username and password from settings.
                SmtpClient client = new SmtpClient(Global.Settings.EmailServer, Global.Settings.EmailPort)
                {
                    Credentials = new NetworkCredential(Global.Settings.EmailUserName, Global.Settings.EmailPassword),
                    EnableSsl = true
                };
                Application.DoEvents();
                try
                {
                    // Nothing is sent when no attachment was made. Send errors are shown and do
                    // not stop the cleanup below.
                    if (report_written) client.Send(mail);
                }
                catch (Exception exD)
                {
                    MessageBox.Show(exD.Message);
                }
                // The attachment is disposed before File.Delete so the file is no longer open when
                // it is removed.
                attach?.Dispose();
                mail?.Dispose();
                File.Delete(pd.PrinterSettings.PrintFileName);
                Directory.Delete(tempDirectory);
            }
            // When the report went to an address other than the patient's, the user may store it.
            // The new address and the patient ID are passed as "e" and "i".
            if (addy != Global.patient.Email && MessageBox.Show("Save patient email address?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Global.patient.Email = addy;
                R.AddParameter("e", Global.patient.Email);
                R.AddParameter("i", Global.patient.PatID.ToString());
                R.RunCommand(R.Command.UpdateEmailTouch, "", "", false);
                R.RemoveParameters();
            }
        }

        private void btnSameSlope_Click(object sender, EventArgs e)
        {
            // Runs only with a loaded patient. For a null patient the lifted comparison null > 0
            // is false.
            if (Global.patient?.PatID > 0)
            {
                LeaveMain(false);
                ReallyShowAsDialog(new SameSlope(new List<ScanClass>(selectedScans)));
                ReturnToMain();
            }
        }

        /// <summary>
        /// This shows a modal dialog that won't open another dialog over another dialog.
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static DialogResult ReallyShowAsDialog(Form f)
        {
            // The current activeForm is saved and restored around ShowDialog, so nested calls
            // unwind back to each earlier form in turn.
            Form wasActiveForm = activeForm;
            activeForm = f;
            DialogResult res = f.ShowDialog();
            activeForm = wasActiveForm;
            // Mono does not hand the keyboard back to the dialog below when this one closes.
            wasActiveForm?.Focus();
            return res;
        }
       
        private void ExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReallyShowAsDialog(new Export(new List<ScanClass>(selectedScans)));
        }

        private void BtnStatType_Click(object sender, EventArgs e)
        {
            // The label shows Global.Settings.StatType as read after the switch, and the graphs
            // are redrawn without a new scan.
            RalmetraStats.NextStatType();
            lStatType.Text = RalmetraStats.NameOf(Global.Settings.StatType);
            UpdateScans(false);
        }

        private void BtnROM_Click(object sender, EventArgs e)
        {
            LeaveMain(false);
            ReallyShowAsDialog(new ROM());
            ReturnToMain();
        }

        private void adminSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens only when Level is exactly 1.
            if (Global.Settings.Level == 1ul)
            {
                ReallyShowAsDialog(new AdminSettings());
            }
        }

        private void RestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same handler serves several menu items; only patientsToolStripMenuItem opens the
            // dialog in its patients mode.
            RestoreData rd = new RestoreData(sender == patientsToolStripMenuItem);
            ReallyShowAsDialog(rd);
            if (rd.ScansRestored)
            {
                // When scans were restored the current patient is reloaded, passing
                // DateTime.MaxValue as the date.
                LoadPatient(Global.patient.PatID, DateTime.MaxValue);
            }
        }

        private void btnJustShowScans_Click(object sender, EventArgs e)
        {
            // Toggles ShowLines and redraws the same scans.
            Global.Settings.ShowLines = !Global.Settings.ShowLines;
            UpdateScans(false);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Serial scanners are closed before calibration and reopened after it, but only with a
            // loaded patient.
            if (Global.patient?.PatID > 0 ) Scanner.CloseSerialScanners();
            Calibrate cal = new Calibrate();
            LeaveMain(false);
            ReallyShowAsDialog(cal);
            ReturnToMain();
            if (Global.patient?.PatID > 0) Scanner.OpenSerialScanners();
        }

        private void moveScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadPatient dialog = new LoadPatient()
            {
                Text = "Select Patient",
                excludeCurrent = true
            };
            if (ReallyShowAsDialog(dialog) == DialogResult.OK)
            {
                // The target is exactSearch when it is nonzero, otherwise the selected row's
                // patID. Choosing the current patient does nothing.
                if ((ulong)(dialog.exactSearch != 0 ? dialog.exactSearch : dialog.dgvPatients.SelectedRows[0].Cells["patID"].Value) != Global.patient.PatID)
                {
                    R.AddParameter("si", viewedScans[scanClicked].ScanID.ToString());
                    R.AddParameter("i", (dialog.exactSearch != 0 ? dialog.exactSearch : dialog.dgvPatients.SelectedRows[0].Cells["patID"].Value).ToString());
                    R.RunCommand(R.Command.MoveScan, "", "", false);
                    R.RemoveParameters();
                    // The scan leaves the patient's list here; UpdateScans(true) then redraws from
                    // that list.
                    Global.patient.Scans.Remove(viewedScans[scanClicked]);
                    Global.patient.Calc8Week();
                    Update8Week();
                    UpdateScans(true);
                }
            }
        }

        private void togglePrePostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The stored flag is toggled first, then the local copy is flipped to match.
            R.RunCommand(R.Command.TogglePrePost, "si", viewedScans[scanClicked].ScanID.ToString(), false);
            InvalidateRecoupLastUpdate();
            viewedScans[scanClicked].Pre = !viewedScans[scanClicked].Pre;
            UpdateScans(true);
        }

        private void btnFossa_Click(object sender, EventArgs e)
        {
            LeaveMain(false);
            // btnFossa and btnMCT share this handler; sender picks which value NCM measures and
            // which field is saved.
            NCM ncm = new NCM(sender == btnFossa , sender == btnMCT);
            ReallyShowAsDialog(ncm);
            // A NaN Delta means no value came back, and nothing is saved.
            if (!float.IsNaN(ncm.Delta))
            {
                if (MessageBox.Show("Save " + (sender == btnFossa ? "Fossa" : "MCT") + "?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Save the new Fossa or MCT value and create a new scan for the patient
                    Global.newScans.Add(new ScanClass());
                    Global.newScans[Global.newScans.Count - 1].ScannerSerial = ncm.ScannerSerial;
                    Global.newScans[Global.newScans.Count - 1].ScanDateTime = DateTime.Now;
                    Global.newScans[Global.newScans.Count - 1].Listing = Global.patient.Listing;
                    Global.newScans[Global.newScans.Count - 1].Composite = false;
                    // The new scan carries no readings (an array of 2 by 0) and holds only the
                    // Fossa or MCT value.
                    Global.newScans[Global.newScans.Count - 1].Data = new float[2, 0];
                    Global.newScans[Global.newScans.Count - 1].Comment = "";
                    Global.newScans[Global.newScans.Count - 1].Note = "";
                    Global.newScans[Global.newScans.Count - 1].Pre = true;
                    Global.newScans[Global.newScans.Count - 1].Pat = false;
                    // The edit dialog appears only when SaveMode is nonzero and not in demo mode.
                    // If it is cancelled, the defaults set above are kept.
                    if ((int)Global.Settings.SaveMode != 0 && !Global.Demo)
                    {
                        EditScan es = new EditScan();
                        es.tbDateTime.Text = Global.newScans[Global.newScans.Count - 1].ScanDateTime.ToString();
                        es.cbPattern.Visible = false;
                        es.tbNote.Text = "";
                        es.tbListing.Text = Global.patient.Listing;
                        es.cbPre.Visible = false;
                        es.cbPre.Checked = Global.newScans[Global.newScans.Count - 1].Pre;
                        es.tbComment.Text = "";
                        if (ReallyShowAsDialog(es) == DialogResult.OK)
                        {
                            Global.newScans[Global.newScans.Count - 1].Note = es.tbNote.Text;
                            Global.newScans[Global.newScans.Count - 1].Listing = es.tbListing.Text;
                            Global.newScans[Global.newScans.Count - 1].Pre = es.cbPre.Checked;
                            Global.newScans[Global.newScans.Count - 1].Comment = es.tbComment.Text;
                        }
                    }
                    // Only the measured field gets the delta; the other is set to NaN.
                    if (sender == btnFossa)
                    {
                        Global.newScans[Global.newScans.Count - 1].Fossa = ncm.Delta;
                        Global.newScans[Global.newScans.Count - 1].MCT = float.NaN;
                    }
                    else
                    {
                        Global.newScans[Global.newScans.Count - 1].Fossa = float.NaN;
                        Global.newScans[Global.newScans.Count - 1].MCT = ncm.Delta;
                    }
                    Global.newScans[Global.newScans.Count - 1].ScannedBy = Global.Settings.UserID;

                    // Save returns the ID, which is stored on the scan.
                    Global.newScans[Global.newScans.Count - 1].ScanID = Global.newScans[Global.newScans.Count - 1].Save();
                    int i = 0;
                    // The new scan is inserted after the leading run of scans with Pat set, or at
                    // the end if all have it.
                    while (i < Global.patient.Scans.Count && Global.patient.Scans[i].Pat) { i++; }

                    Global.patient.Scans.Insert(i, Global.newScans[Global.newScans.Count - 1]);
                    // newScans is cleared so the next measurement starts again at index 0.
                    Global.newScans.Clear();
                }
            }
            // The redraw and return run whether or not a value was saved.
            UpdateScans(true);
            ReturnToMain();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void cloudPortalToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            UpdateUnreadMessages();
            // Without a patient the invite item is disabled; otherwise it is checked when the
            // patient's TCP equals 1.
            if (Global.patient == null)
            {
                invitePatientToolStripMenuItem.Enabled = false;
                return;
            }
            invitePatientToolStripMenuItem.Enabled = true;
            invitePatientToolStripMenuItem.Checked = (Global.patient.TCP == 1);
        }

        private void messagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReallyShowAsDialog(new TCMessaging());
            // The count is refreshed after the dialog, since messages may have been read in it.
            UpdateUnreadMessages();
        }

        private void invitePatientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReallyShowAsDialog(new TCInvite());
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
