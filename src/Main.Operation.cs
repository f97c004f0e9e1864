/*
 * Runs the home screen's scan grid and patient header. `UpdateScans` filters the patient's scans
 * through the menu checks into `viewedScans`, finds the pattern scans and sizes `pbScans`. It then
 * creates the bitmap and `Graphics` that `DrawScan` paints each tile into. `UpdatePatient` fills
 * the header labels and lays out the group boxes from right to left, calling `UpdateScans` when
 * the form can show it. `MouseDown` converts the pointer position into `scanClicked`, which the
 * click, double-click and context-menu handlers read afterwards. Handlers that open a dialog wrap
 * it in `LeaveMain`/`ReturnToMain` and then refresh the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class Main : Form
    {
        /// <summary>
        /// With `updateFilter` true the visible list is rebuilt and the selection cleared; with
        /// false the current list is just re-laid out and redrawn.
        /// </summary>
        private void UpdateScans(bool updateFilter)
        {
            if (updateFilter)
            {
                // A null patient or a `PatID` of 0 means no patient, and then the existing list is
                // left as it is.
                if ((Global.patient?.PatID ?? 0) != 0)
                {
                    viewedScans.Clear();
                    maxlenF = 0;
                    maxlenC = 0;
                    for (int i = 0; i < Global.patient.Scans.Count; i++)
                    {
                        // Because `&&` binds tighter than `||`, pattern and composite scans are
                        // shown whatever the pre/post and full/cervical checks are. Any other scan
                        // needs one matching pre/post/pre-when-post check and the matching spine
                        // check.
                        if (Global.patient.Scans[i].Pat || Global.patient.Scans[i].Composite
                            || (Global.patient.Scans[i].Pre && preToolStripMenuItem.Checked ||
                            !Global.patient.Scans[i].Pre && postToolStripMenuItem.Checked
                            || Global.patient.Scans[i].PreWhenPost && prewhenPostToolStripMenuItem.Checked)
                            && (Global.patient.Scans[i].Full && fullSpineToolStripMenuItem.Checked ||
                            !Global.patient.Scans[i].Full && cervicalSpineToolStripMenuItem.Checked))
                        {
                            viewedScans.Add(Global.patient.Scans[i]);

                            // Full and cervical maxima are tracked separately over the shown scans
                            // only. `DrawScan` scales each tile by the maximum of its category.
                            if (Global.patient.Scans[i].Full)
                            {
                                if (Global.patient.Scans[i].Length > maxlenF)
                                {
                                    maxlenF = Global.patient.Scans[i].Length;
                                }
                            }
                            else
                            {
                                if (Global.patient.Scans[i].Length > maxlenC)
                                {
                                    maxlenC = Global.patient.Scans[i].Length;
                                }
                            }
                        }
                    }
                    // The selection is emptied because it could otherwise still hold scans that
                    // the new filter hides.
                    selectedScans.Clear();
                }
            }

            patternCS = null;
            patternFS = null;
            if ((Global.patient?.PatID ?? 0) != 0)
            {
                // The loop ends at the first non-pattern scan or once both patterns are set, so
                // only the leading pattern scans can become patterns. A null Scans list skips the
                // loop, since null > i is false. Because i++ runs in the condition, i-1 is the scan
                // just tested.
                var i = 0;
                while (Global.patient.Scans?.Count > i &&
                    Global.patient.Scans[i++].Pat && (patternCS == null || patternFS == null))
                {
                    if (Global.patient.Scans[i-1].Full && patternFS == null)
                    {
                        patternFS = Global.patient.Scans[i-1];
                    }
                    if (!Global.patient.Scans[i-1].Full && patternCS == null)
                    {
                        patternCS = Global.patient.Scans[i-1];
                    }
                }
                // If only one kind of pattern was found, it serves both categories, so after this
                // both patterns are set or both are null.
                if (patternCS == null)
                {
                    patternCS = patternFS;
                }
                if (patternFS == null)
                {
                    patternFS = patternCS;
                }
            }

            // Rows needed are `ceil(count / columns)`, computed as `(count + columns - 1) /
            // columns`, and each row is one viewport-row high plus 0.5. For example, 7 scans in 3
            // columns need 3 rows; with a panel height of 600 and 2 rows, that is 300.5 * 3 = 901.
            // With no scans the height is 0 and no bitmap is made.
            pbScans.Height = (int)((pScans.Height / (float)Global.Settings.HomeScreenRows + 0.5) *
                ((viewedScans.Count + (Global.Settings.HomeScreenColumns - 1)) / Global.Settings.HomeScreenColumns));
            pbScans.Image?.Dispose();
            if (pbScans.Height > 0)
            {
                pbScans.Image = new Bitmap(pbScans.Width, pbScans.Height);
                // The previous `Graphics` belongs to the old bitmap, so it is replaced with one on
                // the new image.
                drawScanGraphics?.Dispose();
                drawScanGraphics = Graphics.FromImage(pbScans.Image);
                drawScanGraphics.TextRenderingHint = Global.Settings.textRender;
                // Tiles are 6 pixels smaller than their cell, matching the 3-pixel offsets in
                // `DrawScan`. Their height also leaves one detail-font line for the text drawn
                // under each tile.
                scanWidth = (float)pbScans.Width / Global.Settings.HomeScreenColumns - 6;
                scanHeight = (float)pScans.Height / Global.Settings.HomeScreenRows - 6 -
                                    Global.Settings.DetailFont.GetHeight(drawScanGraphics);

                for (int i = 0; i < viewedScans.Count; i++)
                {
                    DrawScan(i);
                }
            }

            Update8Week();
        }

        /// <summary>
        /// Fills the header for the loaded patient, or blanks it and closes the serial scanners
        /// when there is none.
        /// </summary>
        private void UpdatePatient(bool updatefilter)
        {
            tp?.Hide();
            if (Global.patient != null && Global.patient.PatID != 0)
            {
                // Serial scanners are opened whenever a patient is loaded and closed in the
                // no-patient branch.
                Scanner.OpenSerialScanners();
                UpdateText();
                lPatient.Text = Global.patient.FName + ' ' + Global.patient.LName;
                if (Global.patient.UserID != "")
                {
                    lPatient.Text += ": " + Global.patient.UserID;
                }
                lListing.Text = Global.patient.Listing;
                lFrequency.Text = Global.patient.Frequency;

                lCSSP.Text = Global.patient.CSSP;
                lSymptoms.MaximumSize = lDiagnosis.MaximumSize = Size.Empty;
                if (Global.patient.Symptoms != "")
                {
                    lSymptoms.Text = "Symptoms: " + Global.patient.Symptoms;
                }
                else
                {
                    lSymptoms.Text = "";
                }
                if (Global.patient.Diagnosis != "")
                {
                    lDiagnosis.Text = "Diagnosis: " + Global.patient.Diagnosis;
                }
                else
                {
                    lDiagnosis.Text = "";
                }
                lSymptoms.Left = lPatient.Right + 3;
                lDiagnosis.Left = lPatient.Right + 3;

                if (Global.patient.ReevalDate != DateTime.MinValue && Global.patient.ReevalFreq != 0)
                {
                    // The re-evaluation label shows once at least `ReevalFreq` weeks minus 3 days
                    // have passed since `ReevalDate`. With a `ReevalFreq` of 4 that is 25 days.
                    lReEval.Visible = DateTime.Now.Date - Global.patient.ReevalDate.Date - TimeSpan.FromDays(Global.patient.ReevalFreq * 7 - 3) >= TimeSpan.FromDays(0);
                }
                else
                {
                    lReEval.Visible = false;
                }

                // The grid is only rebuilt while the form is visible and its client area is taller
                // than 91 pixels; otherwise it keeps its old content.
                if (Visible && ClientSize.Height > 91)
                {
                    UpdateScans(updatefilter);
                }

                // Boxes are placed right to left with 6-pixel gaps: frequency left of battery,
                // listing left of frequency, then CSSP. Minimum widths are 100 and 120.
                gbFrequency.Width = Math.Max(lFrequency.Width, 100);
                gbFrequency.Left = gbBattery.Left - gbFrequency.Width - 6;
                gbListing.Width = Math.Max(lListing.Width, 100);
                gbListing.Left = gbFrequency.Left - gbListing.Width - 6;

                gbCSSP.Width = Math.Max(lCSSP.Width + 12, 120);
                gbCSSP.Left = gbListing.Left - gbCSSP.Width - 6;
                // The patient box fills the space up to the CSSP box but grows to the right edge
                // of the longer symptoms or diagnosis label if that is wider.
                gbPatient.Width = Math.Max(gbCSSP.Left - gbPatient.Left - 6, Math.Max(
                    lSymptoms.Right,
                    lDiagnosis.Right) + 6);
                // This caps the labels at the patient box width while keeping their current
                // height; the caps are lifted above before the new text sizes them.
                lSymptoms.MaximumSize = new Size(gbPatient.Width - lSymptoms.Left, lSymptoms.Height);
                lDiagnosis.MaximumSize = new Size(gbPatient.Width - lDiagnosis.Left, lDiagnosis.Height);
            }
            else
            {
                Scanner.CloseSerialScanners();

                UpdateText();
                viewedScans.Clear();
                lPatient.Text = "";
                lListing.Text = "";
                lFrequency.Text = "";
                lSymptoms.Text = "";
                lDiagnosis.Text = "";
                lCSSP.Text = "";

                gbFrequency.Width = Math.Max(lFrequency.Width, 100);
                gbFrequency.Left = gbBattery.Left - gbFrequency.Width - 6;
                gbListing.Width = Math.Max(lListing.Width, 100);
                gbListing.Left = gbFrequency.Left - gbListing.Width - 6;

                gbCSSP.Width = Math.Max(lCSSP.Width + 12, 120);
                gbCSSP.Left = gbListing.Left - gbCSSP.Width - 6;
                // Without a patient, the patient box simply fills the space left of the CSSP box.
                gbPatient.Width = gbCSSP.Left - gbPatient.Left - 6;

                pbScans.Image = null;
                pb8Week.Image = null;
                lReEval.Visible = false;
            }
        }

        private void PbScans_MouseEnter(object sender, EventArgs e)
        {
            // Entering records the pointer and starts the hover timer; moves are only watched
            // while the pointer is inside.
            lastPoint = MousePosition;
            tPbScansHover.Start();
            pbScansHoverListen = true;
        }

        private void PbScans_MouseMove(object sender, MouseEventArgs e)
        {
            if (pbScansHoverListen)
            {
                // A move of more than 5 pixels on either axis since the last event calls `Start`
                // on the hover timer again.
                if (Math.Abs(MousePosition.X - lastPoint.X) > 5 || Math.Abs(MousePosition.Y - lastPoint.Y) > 5)
                {
                    tPbScansHover.Start();
                }
            }
            lastPoint = MousePosition;
        }

        private void TPbScansHover_Tick(object sender, EventArgs e)
        {
            // Same cell mapping as `MouseDown`: row = Y * rows / panel height, times columns, plus
            // column = X * columns / width. With 2 rows, 3 columns, a panel height of 600, a width
            // of 900 and the point (450, 700): row 2, column 1, index 7.
            int scan = pbScans.PointToClient(MousePosition).Y * Global.Settings.HomeScreenRows / pScans.Height *
                Global.Settings.HomeScreenColumns + pbScans.PointToClient(MousePosition).X * Global.Settings.HomeScreenColumns / pbScans.Width;

            // Points in empty cells or outside the grid map to indices with no scan and show no
            // tooltip.
            if (scan < viewedScans.Count && scan >= 0)
            {
                ttPbScansHover.Show(viewedScans[scan].GetDetailString(), pbScans,
                    pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
            }
        }

        private void PbScans_MouseLeave(object sender, EventArgs e)
        {
            pbScansHoverListen = false;
            ttPbScansHover.Hide(pbScans);
            tPbScansHover.Stop();
        }

        /// <summary>
        /// Double-click adds the clicked scan to the selection if it has data, then opens all
        /// selected scans together. With nothing selected, nothing opens.
        /// </summary>
        private void PbScans_DoubleClick(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button == MouseButtons.Left && scanClicked < viewedScans.Count && scanClicked >= 0)
            {
                if (!selectedScans.Contains(viewedScans[scanClicked]) && viewedScans[scanClicked].Data.Length > 0)
                {
                    selectedScans.Add(viewedScans[scanClicked]);
                }
                if (selectedScans.Count > 0)
                {
                    // Redraws the tile so it shows as selected.
                    DrawScan(scanClicked);
                    vs = new ViewScans(new List<ScanClass>(selectedScans), view);
                    LeaveMain(false);
                    ReallyShowAsDialog(vs);
                    lastPatientUpdate = Global.patient.LastUpdate;
                    ReturnToMain();
                    // The grid is re-filtered only when the dialog reports a new scan; otherwise
                    // it is just redrawn.
                    UpdateScans(vs.newScan);
                }
            }
        }

        /// <summary>
        /// True only while the `tp` window exists and is not being or already disposed.
        /// </summary>
        private bool TpAvailable()
        {
            return tp != null && (!tp.IsDisposed && !tp.Disposing);
        }

        private void PbScans_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button == MouseButtons.Left && scanClicked < viewedScans.Count && scanClicked >= 0)
            {
                if (viewedScans[scanClicked].Data.Length > 0)
                {
                    if (ModifierKeys.HasFlag(Keys.Control))
                    {
                        mPbeditScanToolStripMenuItem.PerformClick();
                    }
                    else if (TpAvailable() && tp.Visible)
                    {
                        // With `tp` visible, a click compares the scan chosen by its 1-based
                        // `nudScan` against the clicked scan. It uses `tp`'s own list when set,
                        // else the patient's scans.
                        Congruence c;
                        if (tp.scans != null)
                        {
                            c = new Congruence(tp.scans[(int)tp.nudScan.Value - 1], viewedScans[scanClicked]);
                        }
                        else
                        {
                            c = new Congruence(Global.patient.Scans[(int)tp.nudScan.Value - 1], viewedScans[scanClicked]);
                        }

                        LeaveMain(false);
                        ReallyShowAsDialog(c);
                        ReturnToMain();
                    }
                    else
                    {
                        // A plain click toggles the scan in the selection.
                        if (selectedScans.Contains(viewedScans[scanClicked]))
                        {
                            selectedScans.Remove(viewedScans[scanClicked]);
                        }
                        else
                        {
                            selectedScans.Add(viewedScans[scanClicked]);
                        }
                        // Editing stays enabled only with zero or one selected scan and outside
                        // screening mode.
                        btnEditScan.Enabled = selectedScans.Count < 2 & !Global.Screening;
                        DrawScan(scanClicked);
                    }
                }
            }
        }

        private void MPbScansviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (scanClicked < viewedScans.Count && scanClicked >= 0)
            {
                // Opens just the clicked scan, in the configured home-screen view.
                vs = new ViewScans(new List<ScanClass>() { viewedScans[scanClicked] }, Global.Settings.HomeScreenView);
                LeaveMain(false);
                ReallyShowAsDialog(vs);
                lastPatientUpdate = Global.patient.LastUpdate;
                ReturnToMain();
                UpdateScans(vs.newScan);
            }
        }

        private void MPbeditScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (scanClicked < viewedScans.Count && scanClicked >= 0)
            {
                LeaveMain(false);
                EditScan(viewedScans[scanClicked].ScanID);
                ReturnToMain();
            }
        }

        private void MpbScansTogglePatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (scanClicked < viewedScans.Count && scanClicked >= 0)
            {
                // `TogglePattern` takes the index in the patient's full scan list, not in the
                // filtered `viewedScans`.
                TogglePattern(Global.patient.Scans.IndexOf(viewedScans[scanClicked]));
            }
        }

        private void PbScans_MouseDown(object sender, MouseEventArgs e)
        {
            // Any position outside the filled cells sets `scanClicked` to -1, which the other
            // handlers reject.
            scanClicked = e.Y * Global.Settings.HomeScreenRows / pScans.Height *
                        Global.Settings.HomeScreenColumns + e.X * Global.Settings.HomeScreenColumns / pbScans.Width;
            if (scanClicked >= viewedScans.Count || scanClicked < 0)
            {
                scanClicked = -1;
            }
        }

        private void PbRecoup_DoubleClick(object sender, EventArgs e)
        {
            // Every recoup entry whose suite matches the clicked suite loads its patient at that
            // entry's last-update stamp.
            if (recoupIdx < Global.Settings.RecoupSuites && recoupIdx >= 0)
            { 
                for (int j = 0; j < recoupData.Count; j++)
                {
                    if (recoupData[j].suite == recoupIdx)
                    {
                        LeaveMain(true);
                        LoadPatient(recoupData[j].patID, recoupData[j].lastUpdate);
                        ReturnToMain();
                    }
                }
            }
        }

        private void MPbScans_Opening(object sender, CancelEventArgs e)
        {
            batchPrintToolStripMenuItem1.Enabled = Global.patient != null && Global.patient.PatID != 0;

            overlaySelectedToolStripMenuItem.Enabled = barGraphSelectedToolStripMenuItem.Enabled =
                selectedScans.Count > 0;

            // Viewing needs a scan with data. Edit, delete and move need only a clicked cell but
            // are blocked in screening and demo modes. Pattern and pre/post toggles need both.
            mPbScansviewToolStripMenuItem.Enabled = transparentScanToolStripMenuItem.Enabled =
                scanClicked < viewedScans.Count && scanClicked >= 0 && viewedScans[scanClicked].Data.Length > 0;

            mPbeditScanToolStripMenuItem.Enabled = deleteScanToolStripMenuItem.Enabled =
                moveScanToolStripMenuItem.Enabled = 
                scanClicked < viewedScans.Count && scanClicked >= 0 && !Global.Screening && !Global.Demo;

            togglePatternToolStripMenuItem.Enabled = togglePrePostToolStripMenuItem.Enabled =
                scanClicked < viewedScans.Count && scanClicked >= 0 && !Global.Screening && !Global.Demo && viewedScans[scanClicked].Data.Length > 0;
        }

        /// <summary>
        /// Each preset sets the three pre/post checks and rebuilds the grid with the new filter.
        /// </summary>
        private void BtnPatPlusAll_Click(object sender, EventArgs e)
        {
            preToolStripMenuItem.Checked = true;
            postToolStripMenuItem.Checked = true;
            prewhenPostToolStripMenuItem.Checked = true;
            UpdateScans(updateFilter: true);
        }

        private void BtnPatPlusPre_Click(object sender, EventArgs e)
        {
            preToolStripMenuItem.Checked = true;
            postToolStripMenuItem.Checked = false;
            prewhenPostToolStripMenuItem.Checked = false;
            UpdateScans(updateFilter: true);
        }

        private void BtnPatPlusPost_Click(object sender, EventArgs e)
        {
            preToolStripMenuItem.Checked = false;
            postToolStripMenuItem.Checked = true;
            prewhenPostToolStripMenuItem.Checked = false;
            UpdateScans(updateFilter: true);
        }

        private void BtnPatPlusPreifPost_Click(object sender, EventArgs e)
        {
            preToolStripMenuItem.Checked = false;
            postToolStripMenuItem.Checked = false;
            prewhenPostToolStripMenuItem.Checked = true;
            UpdateScans(updateFilter: true);
        }

        private void BtnTogglePrePost_Click(object sender, EventArgs e)
        {
            // Only the first returned row is read, and the local scan with that `scanID` has its
            // `Pre` flag flipped to match the stored change.
            R.RunCommand(R.Command.TogglePrePost, "i", Global.patient.PatID.ToString(), false);
            InvalidateRecoupLastUpdate();
            if (R.Read())
            {
                for (int i = 0; i < Global.patient.Scans.Count; i++)
                {
                    if (Global.patient.Scans[i].ScanID == R.GetUInt64("scanID"))
                    {
                        Global.patient.Scans[i].Pre = !Global.patient.Scans[i].Pre;
                    }
                }
            }
            UpdateScans(updateFilter: true);
        }

        private void BtnScan_Click(object sender, EventArgs e)
        {
            // Quick scans outside screening ask for confirmation first, since they save nothing.
            if (sender == btnQuickScan && !Global.Screening && System.Windows.Forms.MessageBox.Show("This will not save any data. Continue?", "Confirmation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // Any sender other than the normal scan button opens the scanners here and creates the
            // dialog in the mode selected by its third argument.
            if (sender != btnScan)
            {
                Scanner.OpenSerialScanners();
            }
            LeaveMain(false);
            vs = new ViewScans(ViewScans.DisplayModes.SingleScan, ViewType.Delta, sender != btnScan);
            ReallyShowAsDialog(vs);
            // Without a patient, the last-update stamp is reset to `DateTime.MinValue`.
            if (Global.patient != null)
            {
                lastPatientUpdate = Global.patient.LastUpdate;
            }
            else
            {
                lastPatientUpdate = DateTime.MinValue;
            }
            if (Global.patient != null)
            {
                for (int i = 0; i < recoupData.Count; i++)
                {
                    // If the patient appears in the recoup list and screening is off, the first
                    // recoup button is clicked for each matching entry.
                    if (recoupData[i].patID == Global.patient.PatID && !Global.Screening)
                    {
                        btn0Recoup.PerformClick();
                    }
                }
                UpdateScans(vs.newScan);
            }
            ReturnToMain();
        }

        private void BtnNCM_Click(object sender, EventArgs e)
        {
            LeaveMain(false);
            ReallyShowAsDialog(new NCM(false, false));
            ReturnToMain();
        }
    }
}
