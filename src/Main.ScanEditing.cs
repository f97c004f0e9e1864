/*
 * Provides the main form's scan-editing actions, title text, scanner polling and a timestamp hash.
 * TogglePattern and EditScan share one flow: they bracket their work with LeaveMain and
 * ReturnToMain, send changes to the server through R, copy the same changes onto
 * Global.patient.Scans, then refresh with UpdatePatient. TogglePattern re-sorts the scan list, so
 * EditScan finds its scan again by ID after calling it. The timer tick polls Global.Scanners and,
 * when one reports a reading and a patient is loaded, pauses itself while a delta view is shown.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class Main : Form
    {
        /// <summary>
        /// Toggles the pattern flag of the scan at index, which must be a valid position in
        /// Global.patient.Scans.
        /// </summary>
        private void TogglePattern(int index)
        {
            LeaveMain(true);
            // The flag is flipped directly if the setting allows it, the scan is already a
            // pattern, it is the first scan, or the first scan is not a pattern. Otherwise the
            // user is asked to confirm making this scan the only pattern.
            if (Global.Settings.PiercePattern || Global.patient.Scans[index].Pat || index == 0 || !Global.patient.Scans[0].Pat)
            {
                R.AddParameter("si", Global.patient.Scans[index].ScanID.ToString());
                // The value sent is the new state: "1" when the scan was not yet a pattern.
                R.AddParameter("sp", !Global.patient.Scans[index].Pat ? "1" : "0");
                R.RunCommand(R.Command.SetPattern, "", "", false);
                // Parameters are cleared after the command so they are not sent with the next one.
                R.RemoveParameters();
                InvalidateRecoupLastUpdate();

                Global.patient.Scans[index].Pat = !Global.patient.Scans[index].Pat;
                // ReSortScans can reorder the list, so index may no longer point to this scan
                // after this call.
                Global.patient.ReSortScans();
                UpdatePatient(true);
            }
            else if (MessageBox.Show("Change Pattern?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The patient-wide SetPattern runs before the per-scan one. The loop below then
                // clears every local flag and sets only this scan, so exactly one scan ends up as
                // the pattern.
                R.RunCommand(R.Command.SetPattern, "i", Global.patient.PatID.ToString(), false);
                R.AddParameter("si", Global.patient.Scans[index].ScanID.ToString());
                R.AddParameter("sp", "1");
                R.RunCommand(R.Command.SetPattern, "", "", false);
                R.RemoveParameters();
                InvalidateRecoupLastUpdate();
                for (int i = 0; i < Global.patient.Scans.Count; i++)
                {
                    Global.patient.Scans[i].Pat = false;
                }
                Global.patient.Scans[index].Pat = true;
                Global.patient.ReSortScans();
                UpdatePatient(true);
            }
            ReturnToMain();
        }
        private void EditScan(UInt64 scanID)
        {
            // Linear search by ID. If nothing matches, index ends at Scans.Count, which selects
            // the error branch.
            int index = 0;
            for (; index < Global.patient.Scans.Count; index++)
            {
                if (Global.patient.Scans[index].ScanID == scanID)
                {
                    break;
                }
            }

            if (index < Global.patient.Scans.Count)
            {
                LeaveMain(true);
                EditScan es = new EditScan();
                es.tbDateTime.Text = Global.patient.Scans[index].ScanDateTime.ToString();
                es.cbPattern.Checked = Global.patient.Scans[index].Pat;
                es.tbNote.Text = Global.patient.Scans[index].Note;
                es.tbListing.Text = Global.patient.Scans[index].Listing;
                es.cbPre.Checked = Global.patient.Scans[index].Pre;
                es.tbComment.Text = Global.patient.Scans[index].Comment;
                es.cbPattern.Visible = es.cbPre.Visible = (Global.patient.Scans[index].Data.Length > 0);
                es.cbPre.Visible = es.cbPattern.Visible = (Global.patient.Scans[index].Length > 0);
                if (ReallyShowAsDialog(es) == DialogResult.OK)
                {
                    // The pattern is toggled only when the checkbox changed. Because TogglePattern
                    // re-sorts the scans, the loop below finds the edited scan's new index by ID.
                    if (es.cbPattern.Checked != Global.patient.Scans[index].Pat)
                    {
                        TogglePattern(index);
                        for (index = 0; index < Global.patient.Scans.Count && Global.patient.Scans[index].ScanID != scanID; index++) { }
                    }
                    // Note, listing, comment and the Pre flag are sent to the server by ID and
                    // then copied onto the local scan.
                    R.UpdateScan(new R.JsonScanMetaData()
                    {
                        Note = es.tbNote.Text,
                        Listing = es.tbListing.Text,
                        Comment = es.tbComment.Text,
                        Pre = es.cbPre.Checked ? 1 : 0,
                    }, scanID);
                    Global.patient.Scans[index].Note = es.tbNote.Text;
                    Global.patient.Scans[index].Listing = es.tbListing.Text;
                    Global.patient.Scans[index].Comment = es.tbComment.Text;
                    Global.patient.Scans[index].Pre = es.cbPre.Checked;
                    UpdatePatient(true);
                }
                ReturnToMain();
            }
            else
            {
                MessageBox.Show("Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// With no selection, the server's last scan for the patient is edited. With exactly one
        /// selection, that scan is edited. With more than one, nothing happens.
        /// </summary>
        private void BtnEditScan_Click(object sender, EventArgs e)
        {
            object scanID = null;

            if (selectedScans.Count == 0)
            {
                R.RunCommand(R.Command.GetLastScan, "i", Global.patient.PatID.ToString(), false);
                // If the query returns no row, scanID stays null and no editor opens.
                if (R.Read())
                {
                    scanID = R.GetUInt64("scanID");
                }
            }
            else if (selectedScans.Count == 1)
            {
                scanID = selectedScans[0].ScanID;
            }

            if (scanID != null)
            {
                EditScan((UInt64)scanID);
            }
        }
        private void BtnExpandRecoup_Click(object sender, EventArgs e)
        {
            // The panel alternates between two heights whose sum is the client height minus
            // pPatInfo.Bottom plus 119. For example, with height 800 and bottom 200, a height of
            // 119 becomes 600, and 600 becomes 119.
            pRecoup.Height = (this.ClientRectangle.Height - pPatInfo.Bottom) + 119 - pRecoup.Height;
        }
        private void BtnClearSelection_Click(object sender, EventArgs e)
        {
            selectedScans.Clear();
            UpdateScans(false);
        }
        private void BtnNotes_Click(object sender, EventArgs e)
        {
            ReallyShowAsDialog(new Notes());
        }

        private void UpdateTTMain(object sender, EventArgs e)
        {
            ttMain.SetToolTip((Label)sender, ((Label)sender).Text);
        }
        private void UpdateText()
        {
            Text = "Ralmetra Cloud - " + Global.Settings.ClinicName + " - " + Global.Settings.DisplayName;
            string connected = "";
            for (int i = 0; i < Global.Scanners.Count; i++)
            {
                // An attached HID scanner contributes its serial only when the serial is nonzero.
                // Other scanners always add their serial, and serial-port scanners also add their
                // open, closed or error state.
                if (Global.Scanners[i] is HIDScanner)
                {
                    HIDScanner hs = (HIDScanner)Global.Scanners[i];
                    if (hs._isAttached)
                    {
                        if (hs.Serial != 0)
                        {
                            connected = "#" + hs.Serial.ToString() + " ";
                        }
                    }
                }
                else
                {
                    connected += "#" + Global.Scanners[i].Serial.ToString() + " ";
                    if (Global.Scanners[i] is SerialScanner ss)
                    {
                        if (ss.IsOpen)
                        {
                            connected += "Open ";
                        }
                        else if (ss.ErrorState == "")
                        {
                            connected += "Closed ";
                        }
                        else
                        {
                            connected += ss.ErrorState + " ";
                        }
                    }
                }
            }
            // " Detected" is added to the title only when at least one scanner produced text.
            if (connected != "")
            {
                Text += " Detected " + connected;
            }
            if (Global.Screening)
            {
                Text += " - Screening (Offline) Mode";
            }
        }
        private void TScanners_Tick(object sender, EventArgs e)
        {
            // The tp window fades in by 0.2 per tick, so it goes from 0 to fully opaque in five
            // ticks.
            if (TpAvailable() && tp.Opacity < 1)
            {
                tp.Opacity += 0.2;
            }

            // The title is rebuilt only when UpdateScanners reports true.
            if (FTDIScanner.UpdateScanners())
            {
                UpdateText();
            }

            for (int i = 0; i < Global.Scanners.Count; i++)
            {
                if (Global.Scanners[i].FoundT())
                {
                    if (Global.patient != null)
                    {
                        // The timer is stopped while the view dialog is open, so ticks cannot open
                        // another view. It restarts after UpdateScans.
                        tScanners.Stop();
                        ScanClass scan = null;
                        // Picks the first scan from today that is marked Pre, is not a composite
                        // and has data.
                        for (int a = 0; a < Global.patient.Scans.Count && scan == null; a++)
                        {
                            if (Global.patient.Scans[a].ScanDateTime.Date == DateTime.Today &&
                                Global.patient.Scans[a].Pre == true &&
                                Global.patient.Scans[a].Composite == false &&
                                Global.patient.Scans[a].Data.Length > 0)
                            {
                                scan = Global.patient.Scans[a];
                            }
                        }

                        List<ScanClass> s = new List<ScanClass>();
                        // Without such a scan, the view gets the scan that follows each pattern
                        // scan in the sorted list. A pattern scan in the last position adds
                        // nothing.
                        if (scan == null)
                        {
                            for (int a = 0; a < Global.patient.Scans.Count; a++)
                            {
                                if (Global.patient.Scans[a].Pat && a + 1 < Global.patient.Scans.Count)
                                {
                                    s.Add(Global.patient.Scans[a + 1]);
                                }
                            }
                        }
                        else
                        {
                            s.Add(scan);
                        }
                        LeaveMain(false);
                        vs = new ViewScans(s, ViewType.Delta);
                        ReallyShowAsDialog(vs);
                        lastPatientUpdate = Global.patient.LastUpdate;
                        // Recoup is triggered once for each recoupData entry that matches this
                        // patient, and never in screening mode.
                        for (int a = 0; a < recoupData.Count; a++)
                        {
                            if (recoupData[a].patID == Global.patient.PatID && !Global.Screening)
                            {
                                btn0Recoup.PerformClick();
                            }
                        }
                        ReturnToMain();
                        UpdateScans(vs.newScan);
                        tScanners.Start();
                    }
                    else
                    {
                        // With no patient loaded, the scanner's ReadAll is called instead of
                        // opening a view.
                        Global.Scanners[i].ReadAll();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the SHA-256 of the time formatted to whole seconds, as 64 uppercase hex
        /// characters. Two times within the same second give the same hash. The "/" in the format
        /// is the current culture's date separator, so the input text depends on culture.
        /// </summary>
        public static string HashTime(DateTime dt)
        {
            byte[] a;
            using (HashAlgorithm ha = SHA256.Create())
            {
                a = ha.ComputeHash(Encoding.UTF8.GetBytes(dt.ToString("yyyy/MM/dd HH:mm:ss")));
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < a.Length; i++)
            {
                sb.Append(a[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
