/*
 * Handles the Setup form's scanner page and a mix of option controls. UpdateScanners rebuilds one
 * group box per entry in Global.Scanners and tags each button with that scanner's list index. The
 * click handlers change the list, the scanner objects and the per-user registry, then call
 * UpdateScanners again so that boxes, names and tags match the list. A timer tick asks
 * FTDIScanner.UpdateScanners whether to rebuild, marks trigger pulls and reads every scanner. The
 * ROM handlers move ROM_C_P entries between two list boxes and set ROM_Procedures_Changed; the
 * rest wire check boxes, dialogs, unit conversion and the logo upload.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Net.NetworkInformation;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Text.Json;
using Microsoft.Win32;
using System.Runtime.Remoting.Channels;
using System.IO.Ports;

namespace Ralmetra
{
    public partial class Setup : Form
    {
        private void UpdateScanners()
        {
            // Old boxes are cleared first, so ScannerBoxes[i] lines up with Global.Scanners[i] for
            // every i below; other handlers index both lists with the same button Tag.
            DisposeScannerBoxes();
            for (int i = 0; i < Global.Scanners.Count; i++)
            {
                // Boxes are 100 pixels tall and stacked every 103 pixels, leaving a 3-pixel gap.
                // For example, scanner 2 starts at 3 + 2 * 103 = 209. Each control name carries
                // the index i, so later lookups by name such as "lTrigger{i}" find the right box's
                // control.
                ScannerBoxes.Add(new GroupBox { Parent = pScanners, Left = 3, Top = 3 + i * 103, Width = ScannersPage.Width - 6, Height = 100, Name = $"gbScanner{i}" });
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = 3,
                    Top = 3,
                    Font = new Font(Font.FontFamily, 14),
                    Text = $"Detected Scanner #{Global.Scanners[i].Serial}" + Global.Scanners[i].ErrorState,
                    Name = $"lDetected{i}"
                });
                // Placed just right of the detected label, which must already be added so its
                // Right reflects the AutoSize width. The second line appears only when
                // AdjustedCal() is true.
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = ScannerBoxes[i].Controls[$"lDetected{i}"].Right + 3,
                    Top = 3,
                    Font = new Font(Font.FontFamily, 12),
                    Text = "Calibrated " + Global.Scanners[i].LastCal.ToShortDateString() + (Global.Scanners[i].AdjustedCal() ? Environment.NewLine + "Adjusted Calibration " + Global.Scanners[i].adjTime.ToShortDateString() : ""),
                    Name = $"lAdjusted{i}"
                });
                // Later labels are positioned from the Right and Bottom of labels added before
                // them, so the order of these Add calls sets the layout.
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = 3,
                    Top = ScannerBoxes[i].Controls[$"lDetected{i}"].Bottom + 3,
                    Text = $"Scale Factor 0: {Global.Scanners[i].sf[0]}",
                    Name = $"lSF0{i}"
                });
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = ScannerBoxes[i].Controls[$"lSF0{i}"].Right + 3,
                    Top = ScannerBoxes[i].Controls[$"lDetected{i}"].Bottom + 3,
                    Text = $"Offset 0: {Global.Scanners[i].os[0]}",
                    Name = $"lOS0{i}"
                });
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = ScannerBoxes[i].Controls[$"lSF0{i}"].Right + 3,
                    Top = ScannerBoxes[i].Controls[$"lOS0{i}"].Bottom + 3,
                    Text = $"Offset 1: {Global.Scanners[i].os[1]}",
                    Name = $"lOS1{i}"
                });
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = ScannerBoxes[i].Controls[$"lSF0{i}"].Right + 3,
                    Top = ScannerBoxes[i].Controls[$"lOS1{i}"].Bottom + 3,
                    Text = $"Offset 2: {Global.Scanners[i].os[2]}",
                    Name = $"lOS2{i}"
                });
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = 3,
                    Top = ScannerBoxes[i].Controls[$"lOS1{i}"].Bottom + 3,
                    Text = $"Scale Factor 2: {Global.Scanners[i].sf[2]}",
                    Name = $"lSF2{i}"
                });
                // The trigger label starts empty; TScanners_Tick fills it when a trigger is found,
                // and it stays filled until the boxes are rebuilt.
                ScannerBoxes[i].Controls.Add(new Label
                {
                    AutoSize = true,
                    Left = ScannerBoxes[i].Controls[$"lDetected{i}"].Right + 3,
                    Top = ScannerBoxes[i].Controls[$"lAdjusted{i}"].Bottom + 3,
                    Font = new Font(Font.FontFamily, 14),
                    Text = "",
                    Name = $"lTrigger{i}"
                });
                // Tag holds the list index that the click handler reads to find the scanner. The
                // index stays valid only because every list change is followed by a rebuild.
                ScannerBoxes[i].Controls.Add(new Button { Text = "Adjust Calibration", Width = 100, Left = ScannerBoxes[i].Width - 184, Top = ScannerBoxes[i].Height - 29, Tag = i, Name = $"AdjustCalibration{i}" });
                ((Button)ScannerBoxes[i].Controls[$"AdjustCalibration{i}"]).Click += SerialScannerAdjustCalibration_Click;
                // Only serial scanners get a port label and Edit and Remove buttons; other scanner
                // types show just the calibration controls.
                if (Global.Scanners[i] is SerialScanner)
                {
                    ScannerBoxes[i].Controls.Add(new Label
                    {
                        AutoSize = true,
                        Left = ScannerBoxes[i].Controls[$"lTrigger{i}"].Left,
                        Top = ScannerBoxes[i].Controls[$"lTrigger{i}"].Bottom + 3,
                        Text = ((SerialScanner)Global.Scanners[i]).PortName,
                        Name = $"lPort{i}"
                    });
                    ScannerBoxes[i].Controls.Add(new Button { Text = "Edit", Left = ScannerBoxes[i].Width - 81, Top = ScannerBoxes[i].Height - 29, Tag = i, Name = $"btnEdit{i}" });
                    ((Button)ScannerBoxes[i].Controls[$"btnEdit{i}"]).Click += SerialScannerEdit_Click;
                    ScannerBoxes[i].Controls.Add(new Button { Text = "Remove", Left = ScannerBoxes[i].Width - 81, Top = ScannerBoxes[i].Height - 55, Tag = i, Name = $"btnRemove{i}" });
                    ((Button)ScannerBoxes[i].Controls[$"btnRemove{i}"]).Click += SerialScannerRemove_Click;
                }
            }
            // When the first scanner is an HIDScanner that is not attached, its box is hidden and
            // every later box moves up one 103-pixel slot to close the gap.
            if (ScannerBoxes.Count > 0 && Global.Scanners[0] is HIDScanner hID && !hID._isAttached)
            {
                ScannerBoxes[0].Visible = false;
                for (int i = 1; i < ScannerBoxes.Count; i++)
                {
                    ScannerBoxes[i].Top -= 103;
                }
            }
        }
        
        /// <summary>
        /// Runs only after the user confirms the warning; the default button is Cancel.
        /// </summary>
        private void SerialScannerAdjustCalibration_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This may seriously change the way that your scanner processes thermal data.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                int i = (int)((Button)sender).Tag;
                // The dialog gets the scanner index as well as a caption naming the scanner's
                // serial.
                AdjustCalibration aC = new AdjustCalibration($"Adjust Calibration for scanner #{Global.Scanners[i].Serial}", i);
                if (Main.ReallyShowAsDialog(aC) == DialogResult.OK)
                {
                    // The five dialog values become the live scale factors and offsets, truncated
                    // to int.
                    Global.Scanners[i].sf[0] = (int)aC.nudSF0.Value;
                    Global.Scanners[i].sf[2] = (int)aC.nudSF2.Value;
                    Global.Scanners[i].os[0] = (int)aC.nudOS0.Value;
                    Global.Scanners[i].os[1] = (int)aC.nudOS1.Value;
                    Global.Scanners[i].os[2] = (int)aC.nudOS2.Value;
                    // The key path is per serial, so each scanner keeps its own adjustment and it
                    // survives a change of list position.
                    using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey($"Software\\Ralmetra\\Scanners\\{Global.Scanners[i].Serial}", true))
                    {
                        // Stored values are differences from the base values, not the values
                        // themselves. For example, sf[0] = 105 with basesf[0] = 100 stores SF0adj
                        // = 5; a negative difference is still written as a DWord.
                        regKey.SetValue("SF0adj", Global.Scanners[i].sf[0] - Global.Scanners[i].basesf[0], RegistryValueKind.DWord);
                        regKey.SetValue("SF2adj", Global.Scanners[i].sf[2] - Global.Scanners[i].basesf[2], RegistryValueKind.DWord);
                        regKey.SetValue("OS0adj", Global.Scanners[i].os[0] - Global.Scanners[i].baseos[0], RegistryValueKind.DWord);
                        regKey.SetValue("OS1adj", Global.Scanners[i].os[1] - Global.Scanners[i].baseos[1], RegistryValueKind.DWord);
                        regKey.SetValue("OS2adj", Global.Scanners[i].os[2] - Global.Scanners[i].baseos[2], RegistryValueKind.DWord);
                        // A DateTime is not a native registry type, so RegistryKey.SetValue stores
                        // its string form.
                        regKey.SetValue("adjDateTime", DateTime.Now);
                    }
                    Global.Scanners[i].adjTime = DateTime.Now;
                    // Rebuilding refreshes the calibration label, which now shows the adjusted
                    // date.
                    UpdateScanners();
                }
            }
        }

        private void SerialScannerRemove_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove this scanner?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int i = (int)((Button)sender).Tag;
                // The persisted entry is removed before the object is disposed and dropped from
                // the list.
                Scanner.RemoveSerialScanner(Global.Scanners[i].Serial);
                Global.Scanners[i].Dispose();
                Global.Scanners.RemoveAt(i);
                // Rebuilding renumbers the boxes and button Tags so the remaining scanners line up
                // again.
                UpdateScanners();
            }
        }
        
        private void SerialScannerEdit_Click(object sender, EventArgs e)
        {
            int i = (int)((Button)sender).Tag;
            // The dialog is preloaded with the current serial and port text before it is shown.
            AddEditSerialScanner aESS = new AddEditSerialScanner("Edit Scanner", i);
            Global.SetNudValue(aESS.nudSerial, Global.Scanners[i].Serial);
            aESS.cbPort.Text = ((SerialScanner)Global.Scanners[i]).PortName;
            if (Main.ReallyShowAsDialog(aESS) == DialogResult.OK)
            {
                bool dup = false;
                // A serial counts as a duplicate only when another scanner (j != i) already has
                // it, so keeping this scanner's own serial is allowed.
                for (int j = 0; j < Global.Scanners.Count; j++) { dup |= Global.Scanners[j].Serial == aESS.nudSerial.Value && j != i; }
                if (!dup)
                {
                    // A new serial is handled as a remove and re-add: the old persisted entry
                    // goes, the port is closed, a new entry is stored and the scanner is loaded
                    // again by serial.
                    if (aESS.nudSerial.Value != Global.Scanners[i].Serial)
                    {
                        Scanner.RemoveSerialScanner(Global.Scanners[i].Serial);
                        ((SerialScanner)Global.Scanners[i]).Close();
                        Scanner.AddSerialScanner((uint)aESS.nudSerial.Value, aESS.cbPort.Text);
                        Scanner s = SerialScanner.LoadScanner((uint)aESS.nudSerial.Value);
                        // If loading fails, the old object stays in the list; otherwise it is
                        // disposed and replaced by the loaded scanner, which is then opened.
                        if (s != null)
                        {
                            Global.Scanners[i].Dispose();
                            Global.Scanners[i] = s;
                            ((SerialScanner)Global.Scanners[i]).Open();
                        }
                    }
                    // The port is compared after GetPortName, so a list entry such as "USB Serial
                    // Port (COM3)" matches a scanner already on COM3 and no reopen happens.
                    if (GetPortName(aESS.cbPort.Text) != ((SerialScanner)Global.Scanners[i]).PortName)
                    {
                        string oldPort = ((SerialScanner)Global.Scanners[i]).PortName;
                        ((SerialScanner)Global.Scanners[i]).PortName = GetPortName(aESS.cbPort.Text);
                        ((SerialScanner)Global.Scanners[i]).Open();
                        // A port that fails to open falls back to the old one, and the persisted
                        // entry is rewritten only when the new port opened.
                        if (!((SerialScanner)Global.Scanners[i]).IsOpen)
                        {
                            MessageBox.Show($"Error opening {aESS.cbPort.Text}. Using old port.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ((SerialScanner)Global.Scanners[i]).PortName = oldPort;
                            ((SerialScanner)Global.Scanners[i]).Open();
                        }
                        else
                        {
                            Scanner.AddSerialScanner(Global.Scanners[i].Serial, GetPortName(aESS.cbPort.Text));
                        }
                        ScannerBoxes[i].Controls[7].Text = ((SerialScanner)Global.Scanners[i]).PortName;
                    }
                }
                else
                {
                    MessageBox.Show("Duplicate Scanner.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs on every OK, including after a duplicate, so the page always shows the
                // current list.
                UpdateScanners();
            }
        }

        private string GetPortName(string portText)
        {
            // Text with a closing parenthesis keeps the part from the last "COM" up to the last
            // ")". For example, "USB Serial Port (COM3)" has "COM" at 17 and ")" at 21, giving
            // Substring(17, 4) = "COM3". Text without ")" is returned unchanged.
            return portText.Contains(")") ? portText.Substring(portText.LastIndexOf("COM"), portText.LastIndexOf(")") - portText.LastIndexOf("COM")) : portText;
        }

        private void TScanners_Tick(object sender, EventArgs e)
        {
            // A true result means the detected scanners changed, so the boxes are rebuilt before
            // the loop below indexes them.
            if (FTDIScanner.UpdateScanners())
            {
                UpdateScanners();
            }
            for (int i = 0; i < Global.Scanners.Count; i++)
            {
                // FoundT is checked before ReadAll on each tick; the label text is only ever set
                // here, never cleared.
                if (Global.Scanners[i].FoundT())
                {
                    ScannerBoxes[i].Controls[$"lTrigger{i}"].Text = "Trigger Pulled";
                }
                Global.Scanners[i].ReadAll();
            }
        }

        private void BtnAddSerialScanner_Click(object sender, EventArgs e)
        {
            // The index -1 is passed where edit mode passes the scanner's list position.
            AddEditSerialScanner aESS = new AddEditSerialScanner("Add Serial Scanner", -1);
            if (Main.ReallyShowAsDialog(aESS) == DialogResult.OK)
            {
                bool dup = false;
                // Every existing scanner is checked, since a new scanner has no position of its
                // own to exclude.
                for (int i = 0; i < Global.Scanners.Count; i++) { dup |= Global.Scanners[i].Serial == aESS.nudSerial.Value; }
                if (!dup)
                {
                    // Unlike the edit path, the port text is reduced to its port name before it is
                    // stored.
                    Scanner.AddSerialScanner((uint)aESS.nudSerial.Value, GetPortName(aESS.cbPort.Text));
                    Global.Scanners.Add(SerialScanner.LoadScanner((uint)aESS.nudSerial.Value));
                    // LoadScanner may return null; the entry just stored is then removed and the
                    // null is popped so the list holds only loaded scanners.
                    if (Global.Scanners[Global.Scanners.Count - 1] == null)
                    {
                        Scanner.RemoveSerialScanner((uint)aESS.nudSerial.Value);
                        Global.Scanners.RemoveAt(Global.Scanners.Count - 1);
                    }
                    UpdateScanners();
                }
                else
                {
                    MessageBox.Show("Duplicate Scanner.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // These three start programs outside this one. As in btnFix39_Click, a start that fails
        // (the Windows tools do not exist outside Windows) is reported instead of ending the
        // program.
        private void BtnSupport_Click(object sender, EventArgs e)
        {
            try
            {
                Global.OpenUrl("https://secure.logmeinrescue.com/Customer/Download.aspx?EntryID=YOUR_ENTRY_ID");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnDeviceManager_Click(object sender, EventArgs e)
        {
            try
            {
                _ = Process.Start("devmgmt.msc");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnDevicesAndPrinters_Click(object sender, EventArgs e)
        {
            try
            {
                _ = Process.Start("shell:::{A8A91A66-3A7D-4424-8D24-04E180695C7A}");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Setup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The tool tip is cleared and disposed when the form closes.
            toolTip.RemoveAll();
            toolTip.Dispose();
        }

        private void CbScan_CheckedChanged(object sender, EventArgs e)
        {
            // Side by side is available only when both the chart and NCM options are checked.
            cbScanSidebySide.Enabled = cbScanChart.Checked && cbScanNCM.Checked;
            // The &= clears the check whenever the box has just been disabled, and leaves it
            // unchanged otherwise.
            cbScanSidebySide.Checked &= cbScanSidebySide.Enabled;
        }

        private void BtnResetLocations_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset the position and size of all windows?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Deleting the Locations tree removes every stored window position and size at
                // once.
                using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Ralmetra", true))
                {
                    // The false argument means a missing Locations key raises no exception.
                    regKey.DeleteSubKeyTree("Locations", false);
                }
            }
        }

        private void CbDistanceOnScan_CheckedChanged(object sender, EventArgs e)
        {
            cbScanDistanceBeep.Enabled = cbDistanceOnScan.Checked;
        }

        private void EmailSettingChanged(object sender, EventArgs e)
        {
            // Each radio button maps to a code from 0 to 3; only one is checked at a time, so one
            // assignment takes effect.
            if (rbEmailDisabled.Checked) { Global.Settings.EmailDefault = 0; }
            if (rbEmailPrintDefault.Checked) { Global.Settings.EmailDefault = 1; }
            if (rbEmailifSaved.Checked) { Global.Settings.EmailDefault = 2; }
            if (rbEmailDefault.Checked) { Global.Settings.EmailDefault = 3; }
            // Server settings matter only when email is not disabled (code 0).
            btnEmailServerSettings.Enabled = Global.Settings.EmailDefault > 0;
        }

        private void BtnEmailServerSettings_Click(object sender, EventArgs e)
        {
            _ = Main.ReallyShowAsDialog(new EmailSettings());
        }

        private void CbROMPort_DropDown(object sender, EventArgs e)
        {
            // The current text is saved before the list is refreshed from SerialPort.GetPortNames.
            string t = cbROMPort.Text;
            cbROMPort.Items.Clear();
            cbROMPort.Items.AddRange(SerialPort.GetPortNames());
            // A port that is not currently present, such as an unplugged device, is kept as the
            // first item so the setting is not lost.
            if (!cbROMPort.Items.Contains(t))
            {
                cbROMPort.Items.Insert(0, t);
            }
            cbROMPort.Text = t;
        }

        /// <summary>
        /// Builds a display name from the guideline name, a space and the procedure name, looked up
        /// by the entry's two IDs.
        /// </summary>
        string ProcedureName(ROM_C_P proc) => Global.Settings.ROM_Gs[proc.guidelineID].guidelineName + " " + Global.Settings.ROM_P_Ds[proc.procedureID].procedureName;

        void UpdateROMSelectedProcedures()
        {
            lbROMSelectedProcedures.Items.Clear();
            for (int i = 0; i < Global.Settings.ROM_C_Ps.Count; i++)
            {
                // Each list item is a new ROM_C_P holding only the two IDs, so reordering or
                // removing items in the list box does not edit Global.Settings.ROM_C_Ps directly.
                ROM_C_P p = new ROM_C_P();
                p.guidelineID = Global.Settings.ROM_C_Ps[i].guidelineID;
                p.procedureID = Global.Settings.ROM_C_Ps[i].procedureID;
                lbROMSelectedProcedures.Items.Add(p);
            }
            foreach (ROM_G g in Global.Settings.ROM_Gs.Values)
            {
                cbROMGuidelines.Items.Add(g.guidelineName);
            }
            // Setting the index can raise CbROMGuidelines_SelectedIndexChanged, which fills the
            // available list. UpdateROMProcedures treats index 0 as no guideline filter.
            cbROMGuidelines.SelectedIndex = 0;
        }

        void UpdateROMProcedures()
        {
            lbROMProcedures.Items.Clear();
            // Every guideline and procedure ID pair is a candidate, so the available list is built
            // from the full cross product.
            foreach (sbyte g in Global.Settings.ROM_Gs.Keys)
            {
                foreach (short p in Global.Settings.ROM_P_Ds.Keys)
                {
                    bool alreadAdded = false;
                    // The loop body is empty: the increment sets alreadAdded from item i, and the
                    // test stops at the first match. For example, with selected items (1,5) and
                    // (2,7), the pair (1,5) matches at i = 0 and the scan ends.
                    for (int i = 0; i < lbROMSelectedProcedures.Items.Count && !alreadAdded; alreadAdded = ((ROM_C_P)lbROMSelectedProcedures.Items[i]).guidelineID == g && ((ROM_C_P)lbROMSelectedProcedures.Items[i]).procedureID == p, i++) { }
                    if (!alreadAdded)
                    {
                        // A pair passes when no specific guideline is chosen (index 0) or its
                        // guideline's name equals the chosen name.
                        if (cbROMGuidelines.SelectedIndex == 0 || Global.Settings.ROM_Gs[g].guidelineName == cbROMGuidelines.SelectedItem.ToString())
                        {
                            // Only pairs for which GetROMTests returns true are offered; the test
                            // data it outputs is discarded here.
                            if (Global.GetROMTests(p, g, out _, out _))
                            {
                                lbROMProcedures.Items.Add(new ROM_C_P { guidelineID = g, procedureID = p });
                            }
                        }
                    }
                }
            }
        }

        void BtnROMProcedureAdd_Click(object sender, EventArgs e)
        {
            if (lbROMProcedures.SelectedIndex >= 0)
            {
                ROM_Procedures_Changed = true;
                // The item is appended to the selected list and then removed from the available
                // list, so it appears in only one list.
                lbROMSelectedProcedures.Items.Add(lbROMProcedures.Items[lbROMProcedures.SelectedIndex]);
                lbROMProcedures.Items.RemoveAt(lbROMProcedures.SelectedIndex);
            }
        }

        void LbROMProcedures_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnROMProcedureAdd.Enabled = lbROMProcedures.SelectedIndex >= 0;
        }

        void CbROMGuidelines_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateROMProcedures();
        }

        void BtnROMProcedureRemove_Click(object sender, EventArgs e)
        {
            if (lbROMSelectedProcedures.SelectedIndex >= 0)
            {
                ROM_Procedures_Changed = true;
                lbROMSelectedProcedures.Items.RemoveAt(lbROMSelectedProcedures.SelectedIndex);
                // Rebuilding the available list, rather than adding the item back, keeps the
                // guideline filter and the GetROMTests check in force.
                UpdateROMProcedures();
            }
        }
        
        void BtnROMProcedureRemoveAll_Click(object sender, EventArgs e)
        {
            ROM_Procedures_Changed = true;
            lbROMSelectedProcedures.Items.Clear();
            UpdateROMProcedures();
        }

        void BtnROMProcedureAddAll_Click(object sender, EventArgs e)
        {
            ROM_Procedures_Changed = true;
            // Each pass selects the first item, which raises LbROMProcedures_SelectedIndexChanged
            // and enables the add button before the click is performed; the add handler then
            // removes that item, so the count falls each pass.
            while (lbROMProcedures.Items.Count > 0)
            {
                lbROMProcedures.SelectedIndex = 0;
                btnROMProcedureAdd.PerformClick();
            }
        }

        void LbROMSelectedProcedures_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnROMProcedureRemove.Enabled = lbROMSelectedProcedures.SelectedIndex >= 0;
            btnROMProcedureMoveUp.Enabled = lbROMSelectedProcedures.SelectedIndex > 0;
            btnROMProcedureMoveDown.Enabled = lbROMSelectedProcedures.SelectedIndex < lbROMSelectedProcedures.Items.Count - 1;
        }

        void BtnROMProcedureMoveUp_Click(object sender, EventArgs e)
        {
            if (lbROMSelectedProcedures.SelectedIndex > 0)
            {
                int currIndex = lbROMSelectedProcedures.SelectedIndex;
                ROM_Procedures_Changed = true;
                // Inserting a copy at the earlier slot pushes the original one place down, so it
                // is removed at currIndex + 1. For example, A,B,C with C selected becomes A,C,B,C
                // and then A,C,B, with index 1 selected.
                lbROMSelectedProcedures.Items.Insert(currIndex - 1, lbROMSelectedProcedures.Items[currIndex]);
                lbROMSelectedProcedures.Items.RemoveAt(currIndex + 1);
                lbROMSelectedProcedures.SelectedIndex = currIndex - 1;
            }
        }

        void BtnROMProcedureMoveDown_Click(object sender, EventArgs e)
        {
            if (lbROMSelectedProcedures.SelectedIndex >= 0 && lbROMSelectedProcedures.SelectedIndex < lbROMSelectedProcedures.Items.Count - 1)
            {
                int currIndex = lbROMSelectedProcedures.SelectedIndex;
                ROM_Procedures_Changed = true;
                // The copy goes two slots ahead and the original is removed, which moves the item
                // one place down. For example, A,B,C with A selected becomes A,B,A,C and then
                // B,A,C, with index 1 selected.
                lbROMSelectedProcedures.Items.Insert(currIndex + 2, lbROMSelectedProcedures.Items[currIndex]);
                lbROMSelectedProcedures.Items.RemoveAt(currIndex);
                lbROMSelectedProcedures.SelectedIndex = currIndex + 1;
            }
        }

        private void BtnBrowseSound_Click(object sender, EventArgs e)
        {
            if (ofdRecoupSound.ShowDialog() == DialogResult.OK)
            {
                tbCustomRecoupSound.Text = ofdRecoupSound.FileName;
            }
        }

        private void btnDetailFont_Click(object sender, EventArgs e)
        {
            // The dialog opens on the font currently shown, and the sample changes only on OK.
            fontDialog1.Font = lDetailFontExample.Font;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                lDetailFontExample.Font = fontDialog1.Font;
            }
        }

        private void btnImageSaveBrowse_Click(object sender, EventArgs e)
        {
            // The folder dialog starts at the path already in the text box.
            fbdSaveImages.SelectedPath = tbImageSaveLocation.Text;
            if (fbdSaveImages.ShowDialog() == DialogResult.OK)
            {
                tbImageSaveLocation.Text = fbdSaveImages.SelectedPath;
            }
        }

        private void btnFix39_Click(object sender, EventArgs e)
        {
            // The relative path is resolved against the current working directory.
            if (!System.IO.File.Exists("FixCode39.exe"))
            {
                MessageBox.Show("Missing File. You may need to reinstall.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The runas verb asks Windows to run the tool with elevated rights. A refused
                // prompt makes Process.Start throw, and that is caught below.
                ProcessStartInfo proc = new ProcessStartInfo
                {
                    FileName = "FixCode39.exe",
                    Verb = "runas"
                };
                _ = Process.Start(proc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnUploadLogo_Click(object sender, EventArgs e)
        {
            if (ofdLogo1.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Image img = System.Drawing.Image.FromFile(ofdLogo1.FileName);
                // The IDs of all existing images are collected before any delete is issued, so the
                // listing is read in full first.
                R.RunCommand(R.Command.ListImages, "", "", false);
                List<ulong> remove = new List<ulong>();
                while (R.Read())
                {
                    remove.Add(R.GetUInt64("imagesID"));
                }
                for (int i = 0; i < remove.Count; i++)
                {
                    R.RunCommand(R.Command.DeleteImage, "imgID", remove[i].ToString(), false);
                }
                // A returned ID of 0 is taken as a failed save, and the logo in memory and on disk
                // is left unchanged.
                Global.Settings.LogoID = R.SaveImage(img, 0, "Logo");
                if (Global.Settings.LogoID != 0)
                {
                    Global.Settings.Logo = img;
                    // The local copy is named after the ID. For example, ID 7 gives "logo7.png" in
                    // localDataPath. GDI+ writes the file itself, beyond Mono's path mapping, so
                    // the path takes this system's separator.
                    Global.Settings.Logo.Save((Global.localDataPath + "logo" + Global.Settings.LogoID.ToString() + ".png").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        private void btnReSync_Click(object sender, EventArgs e)
        {
            // The flag is set before the OK button is clicked, so the usual OK path runs with the
            // resync request already in settings.
            Global.Settings.DoReSync = true;
            btnOK.PerformClick();
        }

        /// <summary>
        /// Minimum and maximum are converted before the value so the new value fits the new range.
        /// For example, 20 °C becomes 20 * 9 / 5 + 32 = 68 °F. The arithmetic goes through double
        /// and back to decimal.
        /// </summary>
        private void CtoF(NumericUpDown nud)
        {
            decimal value = nud.Value;
            decimal min = nud.Minimum;
            decimal max = nud.Maximum;
            nud.Minimum = (decimal)((double)min * 9 / 5 + 32);
            nud.Maximum = (decimal)((double)max * 9 / 5 + 32);
            nud.Value = (decimal)((double)value * 9 / 5 + 32);
        }
        /// <summary>
        /// Mirrors CtoF with (F - 32) * 5 / 9; for example, 68 °F becomes 20 °C. A round trip
        /// through both can differ slightly because of the double arithmetic.
        /// </summary>
        private void FtoC(NumericUpDown nud)
        {
            decimal value = nud.Value;
            decimal min = nud.Minimum;
            decimal max = nud.Maximum;
            nud.Minimum = (decimal)(((double)min - 32) * 5.0 / 9);
            nud.Maximum = (decimal)(((double)max - 32) * 5.0 / 9);
            nud.Value = (decimal)(((double)value - 32) * 5.0 / 9);
        }

        private void cbEnglishUnits_CheckedChanged(object sender, EventArgs e)
        {
            // The same four controls are converted in each direction, so toggling the box moves
            // their ranges and values between the two units.
            if (cbEnglishUnits.Checked)
            {
                CtoF(nudHilightLow);
                CtoF(nudHilightHigh);
                CtoF(nudDTMin);
                CtoF(nudDTMax);
            }
            else
            {
                FtoC(nudHilightLow);
                FtoC(nudHilightHigh);
                FtoC(nudDTMin);
                FtoC(nudDTMax);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard form disposal: components held by the designer container are released only
            // on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
