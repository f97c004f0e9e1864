/*
 * Runs the recoup-suite board on the main form, along with its keyboard shortcuts, patient
 * loading, an occasional update check and the eight-week visit strip. UpdateRecoup must run first:
 * it sets suiteSize, builds the board bitmap and its drawRecoupGraphics, and then starts
 * tRecoupDraw. Each tick counts recoupCheckCounter down, and when it reaches zero GetRecoupData
 * merges the server's rows into recoupData and rebuilds dgvRecoup. DrawRecoupData then repaints
 * the suite cells and the time-left column. Grid rows find their entry through a recordID cell
 * that holds an index into recoupData, so the grid is rebuilt whenever that list changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Media;
using System.Text;
using System.Windows.Forms;
using Microsoft.Toolkit.Uwp.Notifications;

namespace Ralmetra
{
    public partial class Main : Form
	{
		#region note

        /// <summary>
        /// One occupied suite as read from the server. Entries live in recoupData and are matched
        /// to fresh server rows by patID.
        /// </summary>
        private class RecoupEntry
        {
            public ulong patID;
            /// <summary>
            /// Zero-based suite number. The board draws it at column suite / 10, row suite % 10,
            /// and the grid shows suite + 1.
            /// </summary>
            public int suite;
            public DateTime doneTime;
            public string fName;
            public string lName;
            public string userID;
            public string comment;

            /// <summary>
            /// Passed to LoadPatient when the row is double-clicked. InvalidateRecoupLastUpdate
            /// overwrites it with DateTime.MaxValue.
            /// </summary>
            public DateTime lastUpdate;

            /// <summary>
            /// Set once the done time has passed, so the sound and toast fire only once per entry.
            /// Server rows arrive with it false.
            /// </summary>
            public bool warned;
        }

        public void Main_KeyDown(object sender, KeyEventArgs e)
        {
            // Only unmodified keys are handled, so Alt, Ctrl and Shift combinations go elsewhere.
            if (!e.Alt && !e.Control && !e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Next:
                        // AutoScrollPosition reads back negative but is set with positive values,
                        // so -Y is the current offset. For example, offset 300 and height 400 give
                        // Y = -300 and a new offset of 200 + 300 = 500.
                        pScans.AutoScrollPosition = new Point(0, (pScans.Height / 2) - pScans.AutoScrollPosition.Y);
                        break;
                    case Keys.Prior:
                        // Pages up by half the panel height. With the same numbers, 300 - 200 =
                        // 100.
                        pScans.AutoScrollPosition = new Point(0, -1 * pScans.AutoScrollPosition.Y - (pScans.Height / 2));
                        break;
                    case Keys.Home:
                        pScans.AutoScrollPosition = new Point(0, 0);
                        break;
                    case Keys.End:
                        pScans.AutoScrollPosition = new Point(0, pScans.VerticalScroll.Maximum);
                        break;

                    case Keys.Down:
                        // Arrow keys scroll by a tenth of the panel height instead of half.
                        pScans.AutoScrollPosition = new Point(0, (pScans.Height / 10) - pScans.AutoScrollPosition.Y);
                        break;
                    case Keys.Up:
                        pScans.AutoScrollPosition = new Point(0, -1 * pScans.AutoScrollPosition.Y - (pScans.Height / 10));
                        break;
                    case Keys.Left:
                        // Left arrow switches to the left view, or back to delta when the left
                        // view is already showing. Right arrow does the same for the right view.
                        if (leftToolStripMenuItem.Checked)
                        {
                            deltaToolStripMenuItem.PerformClick();
                        }
                        else
                        {
                            leftToolStripMenuItem.PerformClick();
                        }
                        break;
                    case Keys.Right:
                        if (rightToolStripMenuItem.Checked)
                        {
                            deltaToolStripMenuItem.PerformClick();
                        }
                        else
                        {
                            rightToolStripMenuItem.PerformClick();
                        }
                        break;

                    case Keys.F4:
                        btnScanUtilities.PerformClick();
                        // Only F4 marks the key as handled.
                        e.Handled = true;
                        break;
                    case Keys.F5:
                        btnPatPlusAll.PerformClick();
                        break;
                    case Keys.F6:
                        btnPatPlusPre.PerformClick();
                        break;
                    case Keys.F7:
                        btnPatPlusPost.PerformClick();
                        break;
                    case Keys.F8:
                        btnPatPlusPreifPost.PerformClick();
                        break;

                    case Keys.F9:
                        btnTogglePrePost.PerformClick();
                        break;
                    case Keys.F10:
                        btnEditScan.PerformClick();
                        break;
                    case Keys.F11:
                        // F11 cycles the spine filter from both checked, to cervical only, to full
                        // only, and back to both. The final branch also turns on both filters when
                        // neither is checked.
                        if (fullSpineToolStripMenuItem.Checked && cervicalSpineToolStripMenuItem.Checked)
                        {
                            fullSpineToolStripMenuItem.Checked = false;
                        }
                        else if (cervicalSpineToolStripMenuItem.Checked)
                        {
                            cervicalSpineToolStripMenuItem.Checked = false;
                            fullSpineToolStripMenuItem.Checked = true;
                        }
                        else
                        {
                            fullSpineToolStripMenuItem.Checked = true;
                            cervicalSpineToolStripMenuItem.Checked = true;
                        }
                        UpdateScans(true);
                        break;
                    case Keys.F12:
                        reloadLastPatientToolStripMenuItem.PerformClick();
                        break;
                }
            }
        }
        /// <summary>
        /// Loads a patient by SysID. It builds PatientClass from the SysID, then reloads it by
        /// PatID through the other overload with DateTime.MaxValue. A SysID of zero or less clears
        /// the patient.
        /// </summary>
        private void LoadPatient(long SysID)
        {
            Cursor = Cursors.WaitCursor;
            // Any open ViewScans window is closed first, so it never shows scans from the previous
            // patient.
            if (vs != null)
            {
                vs.Close();
                vs.Dispose();
            }
            if (SysID > 0)
            {
                Global.patient = new PatientClass(SysID);
                LoadPatient(Global.patient.PatID, DateTime.MaxValue);
            }
            else
            {
                Global.patient = null;
                UpdateControls(new object(), EventArgs.Empty);
                UpdatePatient(true);
            }
            Cursor = Cursors.Default;
        }
        private void LoadPatient(ulong PatID, DateTime lastUpdate)
        {
            if (vs != null)
            {
                vs.Close();
                vs.Dispose();
            }
            // lastPatient is updated only for a real patient, so clearing the patient keeps the
            // last one loaded.
            if (PatID > 0)
            {
                lastPatient = PatID;
            }
            Cursor = Cursors.WaitCursor;
            if (PatID > 0)
            {
                pictureBox1.Visible = false;
                // lastPatientUpdate takes the loaded patient's timestamp for later comparison.
                Global.patient = new PatientClass(PatID, lastUpdate);
                lastPatientUpdate = Global.patient.LastUpdate;
            }
            else
            {
                Global.patient = null;
            }
            // Every load resets all pre, post and spine filters to checked, so a new patient
            // starts with every scan visible.
            preToolStripMenuItem.Checked = true;
            postToolStripMenuItem.Checked = true;
            prewhenPostToolStripMenuItem.Checked = true;
            fullSpineToolStripMenuItem.Checked = true;
            cervicalSpineToolStripMenuItem.Checked = true;

            if (Global.patient != null)
            {
                // The patient counts as shared when its ClinicID differs from this clinic's
                // ClinicID. The label then names the owning clinic, if the query returns a row.
                lSharedPatient.Visible = Global.patient?.ClinicID != Global.Settings.ClinicID;
                if (lSharedPatient.Visible)
                {
                    if (R.RunCommand(R.Command.GetClinicNameFromPatient, "i", Global.patient.PatID.ToString()))
                    {
                        if (R.Read())
                        {
                            lSharedPatient.Text = "Shared from " + R.GetString("clinicName");
                        }
                    }
                    // Right-aligns the label 6 pixels inside the patient group box.
                    lSharedPatient.Left = gbPatient.Width - lSharedPatient.Width - 6;
                }
            }
            else
            {
                lSharedPatient.Visible = false;
                pictureBox1.Visible = true;
                pictureBox1.BringToFront();
            }

            UpdateControls(new object(), EventArgs.Empty);
            UpdatePatient(true);

            // The home-screen view is applied by clicking its menu item, so the same handlers run
            // as for a user click. Other ViewType values leave the current view unchanged.
            switch(Global.Settings.HomeScreenView)
            {
                case ViewType.Delta:
                    deltaToolStripMenuItem.PerformClick();
                    break;
                case ViewType.Left:
                    leftToolStripMenuItem.PerformClick();
                    break;
                case ViewType.Right:
                    rightToolStripMenuItem.PerformClick();
                    break;
                case ViewType.DT:
                    dTToolStripMenuItem.PerformClick();
                    break;
                case ViewType.BarDelta:
                    barGraphDeltaToolStripMenuItem.PerformClick();
                    break;
                case ViewType.BarDT:
                    barGraphDTToolStripMenuItem.PerformClick();
                    break;
            }

            Cursor = Cursors.Default;
            if (!Global.Screening)
            {
                R.progress.Hide();
            }
        }

        /// <summary>
        /// Marks every recoup entry of the current patient with DateTime.MaxValue, so a later
        /// double-click passes the same value that a fresh load uses. Global.patient must be set.
        /// </summary>
        public void InvalidateRecoupLastUpdate()
        {
            for (int i = 0; i < recoupData.Count; i++)
            {
                if (recoupData[i].patID == Global.patient.PatID)
                {
                    recoupData[i].lastUpdate = DateTime.MaxValue;
                }
            }
        }
        private void DgvRecoup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvRecoup.SelectedRows.Count > 0 && e.RowIndex >= 0)
            {
                LeaveMain(true);
                // Uses the selected row, not e.RowIndex, and its recordID cell as an index into
                // recoupData.
                LoadPatient(recoupData[(int)dgvRecoup.SelectedRows[0].Cells["recordID"].Value].patID, recoupData[(int)dgvRecoup.SelectedRows[0].Cells["recordID"].Value].lastUpdate);
                ReturnToMain();
            }
        }
        private void PbRecoup_Click(object sender, EventArgs e)
        {
            // Maps a click to a suite index. Columns are suiteSize pixels wide and rows are 12
            // pixels high, 10 rows per column. For example, suiteSize 75 at X 160, Y 30 gives 2 *
            // 10 + 2 = 22, which is suite 23 on the board.
            recoupIdx = ((MouseEventArgs)e).X / suiteSize * 10 + ((MouseEventArgs)e).Y / 12;
        }
        private void TRecoupDraw_Tick(object sender, EventArgs e)
        {
            // The timer stays off while the tick runs, so a slow server call or a message box
            // cannot start a second tick. It is switched back on at the end, and any exception is
            // swallowed first.
            tRecoupDraw.Enabled = false;
            try
            {
                if (!Global.Screening)
                {
                    // GetRecoupData resets this counter to RecoupCheckInterval, so the server is
                    // queried once every that many ticks.
                    recoupCheckCounter--;
                    if (recoupCheckCounter <= 0)
                    {
                        GetRecoupData(false);
                        // Counts server refreshes. The first update check comes after 241
                        // refreshes. Resetting to -1200 then spaces later checks 1441 refreshes
                        // apart.
                        minuteCounter++;
                        if (minuteCounter > 4 * 60)
                        {
                            minuteCounter = -4 * 60 * 5;

                            MyWebClient wc = new MyWebClient();
                            char[] splitChars = { '\r', '\n' };
                            string[] lines;
                            try
                            {
                                lines = wc.DownloadString(Global.ServerUrl("https://updates.example/Ralmetra.txt")).Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                            }
                            catch (Exception)
                            {
                                lines = new string[] { Global.GetVersion(false) };
                            }
                            Application.DoEvents();
                            wc.Dispose();

                            // Any difference from the running version triggers the prompt, not
                            // only a newer version.
                            if (lines[0] != Global.GetVersion(false))
                            {
                                bool doupdate;
                                if (lines.Length > 3)
                                {
                                    // A fourth line that parses as true forces the update and
                                    // shows only an OK button.
                                    if (bool.TryParse(lines[3], out bool force) && force)
                                    {
                                        MessageBox.Show("An update is available. You must update.", "Update", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        doupdate = true;
                                    }
                                    else
                                    {
                                        doupdate = (MessageBox.Show("An update is available. Do you want to update?", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                                    }
                                }
                                else
                                {
                                    doupdate = (MessageBox.Show("An update is available. Do you want to update?", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                                }
                                if (doupdate)
                                {
                                    Process pr = new Process
                                    {
                                        StartInfo =
                                        {
                                            FileName = "RalmetraUpdater.exe",
                                            Arguments = "\"" + lines[1].Replace("\"", "") + "\"",
                                            UseShellExecute = true,
                                            Verb = "runas"
                                        }
                                    };
                                    pr.Start();
                                    Close();
                                }
                            }
                        }
                    }
                    // Redraws on every tick, even without a server refresh, so the countdown and
                    // the warning blink keep moving.
                    DrawRecoupData();
                }
                else
                {
                    tRecoupDraw.Enabled = false;
                }
            }
            catch (Exception) { }
            tRecoupDraw.Enabled = true;
        }

        private void DrawRecoupData()
        {
            if (Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup)
            {
                // Flips between 0 and 1 on each draw, so expired suites alternate between the two
                // warn colours.
                warnedColor = 1 - warnedColor;
                for (int i = 0; i < recoupData.Count; i++)
                {
                    if (recoupData[i].doneTime < DateTime.Now)
                    {
                        if (!recoupData[i].warned)
                        {
                            // Sound and toast need Sound on and suppressRecoupOnStart off. warned
                            // is set either way, so an entry that expires while suppressed never
                            // alerts later.
                            if (Global.Settings.Sound && !suppressRecoupOnStart)
                            {
                                // A custom sound is used only when its path is non-empty and the
                                // file exists. Otherwise the built-in recoup sound plays.
                                if (Global.Settings.CustomRecoupSound != "" && File.Exists(Global.Settings.CustomRecoupSound))
                                {
                                    SoundPlayer customRecoupSound = new SoundPlayer(Global.Settings.CustomRecoupSound);
                                    customRecoupSound.Play();
                                }
                                else
                                {
                                    Global.Sounds.recoupSound.Play();
                                }

                                string name;
                                if (Global.Settings.RecoupInitials)
                                {
                                    name = RecoupInitials(recoupData[i]);
                                }
                                else
                                {
                                    name = recoupData[i].fName + " " + recoupData[i].lName;
                                }

                                try
                                {
                                    // The toast carries the action and PatID as arguments. Any
                                    // failure to show it is ignored.
                                    new ToastContentBuilder()
                                        .AddArgument("action", "loadPatient")
                                        .AddArgument("PatID", recoupData[i].patID.ToString())
                                        .AddText("Recoup done for " + name)
                                        .Show();
                                }
                                catch (Exception) { }
                            }
                            recoupData[i].warned = true;
                        }
                        FillRecoupSpace(recoupData[i].suite, Global.Settings.ColorRecoupWarn[warnedColor]);
                    }
                    else
                    {
                        FillRecoupSpace(recoupData[i].suite, Global.Settings.ColorRecoupFilled);
                    }
                }

                pbRecoup.Invalidate();

                for (int i = 0; i < dgvRecoup.Rows.Count; i++)
                {
                    dgvRecoup.Rows[i].Cells["RecoupTimeLeft"].Value = "";
                    // The cell holds minutes and seconds, not hours: TotalMinutes gives whole
                    // minutes, and the fraction times 60 gives seconds. For example, 2.5 minutes
                    // left shows "2:30", and 6 seconds overdue shows "-0:06".
                    double dtLeft = (recoupData[(int)dgvRecoup.Rows[i].Cells["recordID"].Value].doneTime - DateTime.Now).TotalMinutes;

                    if (dtLeft < 0)
                    {
                        dgvRecoup.Rows[i].Cells["RecoupTimeLeft"].Value += "-";
                        dtLeft *= -1;
                    }

                    dgvRecoup.Rows[i].Cells["RecoupTimeLeft"].Value += Math.Floor(dtLeft) + ":";

                    // Seconds below 10 get a leading zero, so 65 seconds shows "1:05".
                    if (Math.Floor((dtLeft - Math.Floor(dtLeft)) * 60) < 10)
                    {
                        dgvRecoup.Rows[i].Cells["RecoupTimeLeft"].Value += "0";
                    }

                    dgvRecoup.Rows[i].Cells["RecoupTimeLeft"].Value += Math.Floor((dtLeft - Math.Floor(dtLeft)) * 60).ToString(); 
                }
            }
        }
        private void GetRecoupData(bool force)
        {
            // The counter is reset before the query, so a failing server still waits a full
            // interval before the next try.
            recoupCheckCounter = Global.Settings.RecoupCheckInterval;

            // lru stays at MinValue if the query fails or returns no row, so the list reloads only
            // when the server time is newer or force is set.
            DateTime lru = DateTime.MinValue;
            if (R.RunCommand(R.Command.GetLastRecoupUpdate))
            {
                if (R.Read())
                {
                    lru = R.GetDateTime("lastRecoupUpdate");
                }
            }

            if (lru > lastRecoupUpdate || force)
            {
                lastRecoupUpdate = lru;
                // The RecoupIdx setting is sent as parameter "r".
                R.RunCommand(R.Command.GetRecoupData, "r", Global.Settings.RecoupIdx.ToString());
                List<RecoupEntry> newData = new List<RecoupEntry>();
                while (R.Read())
                {
                    RecoupEntry re = new RecoupEntry
                    {
                        patID = R.GetUInt64("patID"),
                        suite = R.GetInt32("suite"),
                        doneTime = R.GetDateTime("doneTime"),
                        lName = R.GetString("lName"),
                        fName = R.GetString("fName"),
                        userID = R.GetString("userID"),
                        comment = R.GetString("comment"),
                        lastUpdate = R.GetDateTime("lastUpdate"),
                        warned = false
                    };
                    newData.Add(re);
                }

                // Merges the new rows into recoupData in place. An entry whose patID is gone has
                // its cell painted empty and is removed, and i stays put because RemoveAt shifts
                // the list. Only the first match for each patID counts.
                int i = 0;
                while (i < recoupData.Count)
                {
                    bool found = false;
                    int j = 0;
                    for (; j < newData.Count && !found; j++)
                    {
                        found |= recoupData[i].patID == newData[j].patID;
                    }
                    if (!found)
                    {
                        FillRecoupSpace(recoupData[i].suite, Global.Settings.ColorRecoupEmpty);
                        recoupData.RemoveAt(i);
                    }
                    else
                    {
                        // The for loop steps j once past the match, so it is stepped back.
                        j--;
                        // When the patient moves to another suite, the old cell is painted empty
                        // before the suite changes.
                        if (recoupData[i].suite != newData[j].suite)
                        {
                            FillRecoupSpace(recoupData[i].suite, Global.Settings.ColorRecoupEmpty);
                            recoupData[i].suite = newData[j].suite;
                        }
                        // A new done time replaces the whole entry, which clears warned so the new
                        // deadline alerts again. Otherwise the entry keeps its names, comment and
                        // warned flag, and only lastUpdate is taken.
                        if (recoupData[i].doneTime != newData[j].doneTime)
                        {
                            recoupData[i] = newData[j];
                        }
                        recoupData[i].lastUpdate = newData[j].lastUpdate;
                        // Matched rows leave newData, so only unseen patients remain to be
                        // appended below.
                        newData.RemoveAt(j);
                        i++;
                    }
                }

                for (int j = 0; j < newData.Count; j++)
                {
                    recoupData.Add(newData[j]);
                }
            }

            // The grid is rebuilt on every call, even without a reload, in suite order from 0 to
            // 299. Only the first entry found for a suite is listed.
            dgvRecoup.Rows.Clear();
            for (int i = 0; i < 300; i++)
            {
                int j = 0;
                while (j < recoupData.Count && recoupData[j].suite != i)
                {
                    j++;
                }
                if (j < recoupData.Count)
                {
                    dgvRecoup.Rows.Add();
                    // Stores the entry's index in recoupData. It stays valid until the next merge,
                    // which is always followed by this rebuild.
                    dgvRecoup.Rows[dgvRecoup.RowCount - 1].Cells["recordID"].Value = j;

                    if (Global.Settings.RecoupInitials)
                    {
                        dgvRecoup.Rows[dgvRecoup.RowCount - 1].Cells["RecoupName"].Value = RecoupInitials(recoupData[j]);
                    }
                    else
                    {
                        dgvRecoup.Rows[dgvRecoup.RowCount - 1].Cells["RecoupName"].Value = recoupData[j].fName + " " + recoupData[j].lName;
                    }

                    dgvRecoup.Rows[dgvRecoup.RowCount - 1].Cells["RecoupSuite"].Value = recoupData[j].suite + 1;
                    dgvRecoup.Rows[dgvRecoup.RowCount - 1].Cells["RecoupUserID"].Value = recoupData[j].userID;
                    dgvRecoup.Rows[dgvRecoup.RowCount - 1].Cells["Comment"].Value = recoupData[j].comment;

                    // The first five rows get the letters A to E. DgvRecoup_Sorted relabels them
                    // after sorting.
                    if (dgvRecoup.RowCount < 6)
                    {
                        dgvRecoup.Rows[dgvRecoup.RowCount - 1].Cells["Key"].Value = (char)(dgvRecoup.RowCount - 1 + 'A');
                    }
                }
            }
            // Drawing runs before the sort. Then the saved sort column and direction are applied
            // again, and any sort error is ignored.
            DrawRecoupData();
            try
            {
                if (Global.Settings.RecoupSortColumn != null && dgvRecoup.Columns[Global.Settings.RecoupSortColumn] != null)
                {
                    dgvRecoup.Sort(dgvRecoup.Columns[Global.Settings.RecoupSortColumn], Global.Settings.RecoupSortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Fills one suite cell, skipping the 22-pixel number area and leaving the 12th pixel row
        /// for the grid line. For example, suite index 23 with suiteSize 75 fills from x = 2 * 75 +
        /// 22 = 172, y = 36, 53 by 11 pixels. Drawing errors are swallowed.
        /// </summary>
        private void FillRecoupSpace(int i, Color c)
        {
            try
            {
                drawRecoupGraphics.FillRectangle(new SolidBrush(c), (i / 10) * suiteSize + 22, (i % 10) * 12, suiteSize - 22, 11);
            }
            catch (Exception) { }
        }

        private void UpdateRecoup()
        {
            // Button and menu labels take their minutes from the RecoupTimes setting, whatever the
            // control names say. The "&" gives each an Alt shortcut digit.
            btn15Recoup.Text = String.Format("&1 {0} min", Global.Settings.RecoupTimes[0]);
            btn20Recoup.Text = String.Format("&2 {0} min", Global.Settings.RecoupTimes[1]);
            btn30Recoup.Text = String.Format("&3 {0} min", Global.Settings.RecoupTimes[2]);
            btn45Recoup.Text = String.Format("&4 {0} min", Global.Settings.RecoupTimes[3]);

            add15ToolStripMenuItem.Text = String.Format("&1 Add {0} min", Global.Settings.RecoupTimes[0]);
            add20ToolStripMenuItem.Text = String.Format("&2 Add {0} min", Global.Settings.RecoupTimes[1]);
            add30ToolStripMenuItem.Text = String.Format("&3 Add {0} min", Global.Settings.RecoupTimes[2]);
            add45ToolStripMenuItem.Text = String.Format("&4 Add {0} min", Global.Settings.RecoupTimes[3]);

            btn0Recoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            btn15Recoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            btn20Recoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            btn30Recoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            btn45Recoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            btnExpandRecoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            btnClearRecoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            pRecoup.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;
            recoupToolStripMenuItem.Visible = Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup;

            if (Global.Settings.RecoupSuites > 0 && Global.Settings.ShowRecoup)
            {
                dgvRecoup.Columns["RecoupUserID"].Visible = Global.Settings.RecoupIDs;

                // Cells narrow as the suite count grows: 75 pixels up to 100 suites, 37 up to 200,
                // and 25 above that.
                if (Global.Settings.RecoupSuites > 200)
                {
                    suiteSize = 25;
                }
                else if (Global.Settings.RecoupSuites > 100)
                {
                    suiteSize = 37;
                }
                else
                {
                    suiteSize = 75;
                }

                // One column per ten suites, rounded up. For example, 25 suites gives (24 / 10 +
                // 1) * 75 = 225 pixels.
                pbRecoup.Width = ((Global.Settings.RecoupSuites - 1) / 10 + 1) * suiteSize;

                // A new bitmap and drawRecoupGraphics are made on every call. They must exist
                // before FillRecoupSpace or DrawRecoupData can paint.
                pbRecoup.Image = new Bitmap(pbRecoup.Width, pbRecoup.Height);
                drawRecoupGraphics = Graphics.FromImage(pbRecoup.Image);
                drawRecoupGraphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                drawRecoupGraphics.FillRectangle(SystemBrushes.Control, 0, 0, pbRecoup.Width, pbRecoup.Height);
                // Horizontal lines at y = 11, 23 and so on, the last pixel row of each 12-pixel
                // row.
                for (int i = 1; i < 11; i++)
                {
                    drawRecoupGraphics.DrawLine(Pens.Black, 0, i * 12 - 1, pbRecoup.Width - 1, i * 12 - 1);
                }

                for (int i = 0; i < (Global.Settings.RecoupSuites + 9) / 10; i++)
                {
                    // Each column gets a divider at x + 21, after the suite number, and a right
                    // border.
                    drawRecoupGraphics.DrawLine(Pens.Black, i * suiteSize + 21, 0, i * suiteSize + 21, pbRecoup.Height - 1);
                    drawRecoupGraphics.DrawLine(Pens.Black, (i + 1) * suiteSize, 0, (i + 1) * suiteSize, pbRecoup.Height - 1);
                }
                for (int i = 0; i < Global.Settings.RecoupSuites; i++)
                {
                    drawRecoupGraphics.DrawString((i + 1).ToString(), Font, Brushes.Black, i / 10 * suiteSize, (i % 10) * 12 - 1);
                    FillRecoupSpace(i, Global.Settings.ColorRecoupEmpty);
                }
                // Occupied suites are painted again over the freshly emptied bitmap, through the
                // draw at the end of GetRecoupData, even when no reload is needed.
                GetRecoupData(false);

                pbRecoup.Invalidate();
                tRecoupDraw.Enabled = true;
            }
        }

        /// <summary>
        /// The first letters of the first and last names, with a space for an empty name.
        /// </summary>
        private static string RecoupInitials(RecoupEntry entry)
        {
            // For example, "Ann" and "Lee" give "A L".
            return ((entry.fName.Length > 0) ? entry.fName[0] : ' ') + " " + ((entry.lName.Length > 0) ? entry.lName[0] : ' ');
        }

        private void DrawStringCenterPoint(Graphics g, string s, Brush b, Font f, float l, float t)
        {
            // Centers the text horizontally on l. t is the top edge, not the center.
            g.DrawString(s, f, b, l - g.MeasureString(s, f).Width / 2, t);
        }
        /// <summary>
        /// Draws eight week columns of seven day letters, ending with the current week.
        /// Global.patient.color8Week is read at index week * 7 + day, so 56 entries are used. A
        /// value of 1 fills lime and 2 fills red.
        /// </summary>
        private void Update8Week()
        {            
            if (Global.patient != null && Global.patient.PatID != 0)
            {
                string[] ds = { "S", "M", "T", "W", "R", "F", "S" };

                pb8Week.Image = new Bitmap(pb8Week.Width, pb8Week.Height);

                using (Graphics g = Graphics.FromImage(pb8Week.Image))
                {
                    g.DrawLine(Pens.Black, 0, 0, pb8Week.Width, 0);
                    g.DrawLine(Pens.Black, 0, pb8Week.Height - 1, pb8Week.Width, pb8Week.Height - 1);
                    g.DrawLine(Pens.Black, pb8Week.Width - 1, 0, pb8Week.Width - 1, pb8Week.Height - 1);

                    Font f = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
                    // The width of "W" plus 2 pixels sets the spacing, so every letter gets a slot
                    // the size of the widest one.
                    float d = g.MeasureString("W", f).Width + 2;

                    g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

                    // Goes back to this week's Sunday, then 49 days more. For example, on a
                    // Wednesday it subtracts 3 + 49 = 52 days, the Sunday seven weeks before this
                    // one.
                    DateTime sunday = DateTime.Today - TimeSpan.FromDays((int)DateTime.Now.DayOfWeek + 49);

                    for (int i = 0; i < 8; i++)
                    {
                        g.DrawLine(Pens.Black, (pb8Week.Width) * i / 8, 0, (pb8Week.Width) * i / 8, pb8Week.Height);

                        for (int j=0; j<7; j++)
                        {
                            // Letters are centered in their column at offsets -3 to +3 slots from
                            // the column center.
                            float c = (pb8Week.Width) * (i + 0.5f) / 8 + (j - 3) * d;

                            if (Global.patient.color8Week[i * 7 + j] == 1)
                            {
                                g.FillRectangle(Brushes.Lime, c - d / 2, 1, d-2, 11);
                            }
                            if (Global.patient.color8Week[i * 7 + j] == 2)
                            {
                                g.FillRectangle(Brushes.Red, c - d / 2, 1, d - 2, 11);
                            }

                            // Coloured days and today are lettered in black. Other days are
                            // lettered in white.
                            if (Global.patient.color8Week[i * 7 + j] > 0 || sunday + TimeSpan.FromDays(i * 7 + j) == DateTime.Today)
                            {
                                g.DrawString(ds[j], f, Brushes.Black, c - g.MeasureString(ds[j], f).Width / 2 - 1, 0);
                            }
                            else
                            {
                                g.DrawString(ds[j], f, Brushes.White, c - g.MeasureString(ds[j], f).Width / 2 - 1, 0);
                            }
                        }

                        // The date of each week's Sunday is centered under its column at y = 15.
                        DrawStringCenterPoint(g, (sunday + TimeSpan.FromDays(i * 7)).ToShortDateString(), Brushes.Black, f, (pb8Week.Width) * (i + 0.5f) / 8, 15);
                    }
                }
            }
        }
        #endregion
    }
}
