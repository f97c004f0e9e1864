using System;
using System.Windows.Forms;

namespace Ralmetra {
    /// <summary>
    /// Advanced color calibration controller
    /// </summary>
    public partial class AdjustCalibration : Form {
        private readonly int scannerIdx;
        private readonly Action updateCallback;
        private bool waitUpdate;

        /// <summary>
        /// Constructor for advanced color calibration
        /// </summary>
        /// <param name="Caption">Window title</param>
        /// <param name="ScannerIndex">Which scanner is using this calibration</param>
        public AdjustCalibration(String Caption, int ScannerIndex) {
            this.InitializeComponent();
            Global.LoadFormLocation(this, true);

            scannerIdx = ScannerIndex;

            // Populate form values with what is in the scanner datastructure
            Global.SetNudValue(this.nudSF0, Global.Scanners[scannerIdx].sf[0]);
            Global.SetNudValue(this.nudSF2, Global.Scanners[scannerIdx].sf[2]);
            Global.SetNudValue(this.nudOS0, Global.Scanners[scannerIdx].os[0]);
            Global.SetNudValue(this.nudOS1, Global.Scanners[scannerIdx].os[1]);
            Global.SetNudValue(this.nudOS2, Global.Scanners[scannerIdx].os[2]);

            this.Text = Caption;

            this.Icon = Properties.Resources.ralmetraIcon;
            
            // The form starts in the basic view. The value controls sit beyond this width and
            // appear only when BtnAdvanced_Click widens the form.
            this.Width = this.MinimumSize.Width;

            UpdateSetting();
        }

        /// <summary>
        /// Constructor for advanced color calibration with a GUI update callback
        /// </summary>
        /// <param name="Caption">Window title</param>
        /// <param name="ScannerIndex">Which scanner is using this calibration</param>
        /// <param name="UpdateCallback">Method to call in the main form to update the GUI</param>
        public AdjustCalibration(String Caption, int ScannerIndex, Action UpdateCallback) {
            this.InitializeComponent();
            Global.LoadFormLocation(this, true);

            scannerIdx = ScannerIndex;
            Global.SetNudValue(this.nudSF0, Global.Scanners[scannerIdx].sf[0]);
            Global.SetNudValue(this.nudSF2, Global.Scanners[scannerIdx].sf[2]);
            Global.SetNudValue(this.nudOS0, Global.Scanners[scannerIdx].os[0]);
            Global.SetNudValue(this.nudOS1, Global.Scanners[scannerIdx].os[1]);
            Global.SetNudValue(this.nudOS2, Global.Scanners[scannerIdx].os[2]);
            // The callback is assigned after the values are loaded, so loading them neither writes
            // back to Global.Scanners nor invokes the callback.
            this.updateCallback = UpdateCallback;

            this.Text = Caption;

            this.Icon = Properties.Resources.ralmetraIcon;

            this.Width = this.MinimumSize.Width;

            UpdateSetting();
        }

        /// <summary>
        /// Edit advanced calibration settings
        /// </summary>
        private void BtnAdvanced_Click(object sender, EventArgs e) {
            // Any width below MaximumSize counts as the basic view.
            if (this.Width < this.MaximumSize.Width) {
                this.Width = this.MaximumSize.Width;
                btnAdvanced.Text = "Basic Settings";
            } else {
                this.Width = this.MinimumSize.Width;
                btnAdvanced.Text = "Advanced Settings";
            }
        }

        /// <summary>
        /// Move the test read left, used for diagnostics
        /// </summary>
        private void BtnLeft_Click(object sender, EventArgs e) {
            // Raising waitUpdate makes Nud_ValueChanged skip UpdateSetting for each value this
            // handler changes, so the summary and callback run once at the end. The warm and
            // cooler steps change two values, which would otherwise fire the callback twice.
            this.waitUpdate = true;
            // Left first undoes a right shift held in SF2, then lowers SF0. With base 1000: SF2
            // 985 goes to 995, then snaps to 1000, then SF0 goes from 1000 to 990.
            if (this.nudSF2.Value - Global.Scanners[scannerIdx].basesf[2] < -10) {
                this.nudSF2.Value += 10;
            } else if (this.nudSF2.Value - Global.Scanners[scannerIdx].basesf[2] < 0) {
                Global.SetNudValue(this.nudSF2, Global.Scanners[scannerIdx].basesf[2]);
            } else if (this.nudSF0.Value >= this.nudSF0.Minimum + 10) {
                this.nudSF0.Value -= 10;
            } else {
                MessageBox.Show("Maximum reached.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            UpdateSetting();
        }

        /// <summary>
        /// Move the test read right, used for diagnostics
        /// </summary>
        private void BtnRight_Click(object sender, EventArgs e) {
            this.waitUpdate = true;
            // This mirrors BtnLeft_Click with SF0 and SF2 swapped. It first undoes a left shift
            // held in SF0, then lowers SF2.
            if (this.nudSF0.Value - Global.Scanners[scannerIdx].basesf[0] < -10) {
                this.nudSF0.Value += 10;
            } else if (this.nudSF0.Value - Global.Scanners[scannerIdx].basesf[0] < 0) {
                Global.SetNudValue(this.nudSF0, Global.Scanners[scannerIdx].basesf[0]);
            } else if (this.nudSF2.Value >= this.nudSF2.Minimum + 10) {
                this.nudSF2.Value -= 10;
            } else {
                MessageBox.Show("Maximum reached.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            UpdateSetting();
        }

        /// <summary>
        /// Move the test read warmer, used for diagnostics
        /// </summary>
        private void BtnWarm_Click(object sender, EventArgs e) {
            this.waitUpdate = true;
            // Both outer offsets must be below base to be raised together. Either branch adds 10
            // to the summed offset shown by UpdateSetting.
            if (this.nudOS0.Value - Global.Scanners[scannerIdx].baseos[0] < 0 &&
                this.nudOS2.Value - Global.Scanners[scannerIdx].baseos[2] < 0) {
                this.nudOS0.Value += 5;
                this.nudOS2.Value += 5;
            } else if (this.nudOS1.Value <= this.nudOS1.Maximum - 10) {
                this.nudOS1.Value += 10;
            } else {
                MessageBox.Show("Maximum reached.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            UpdateSetting();
        }

        /// <summary>
        /// Move the test read cooler, used for diagnostics
        /// </summary>
        private void BtnCooler_Click(object sender, EventArgs e) {
            this.waitUpdate = true;
            // This mirrors BtnWarm_Click. Either branch takes 10 from the summed offset.
            if (this.nudOS0.Value - Global.Scanners[scannerIdx].baseos[0] > 0 &&
                this.nudOS2.Value - Global.Scanners[scannerIdx].baseos[2] > 0) {
                this.nudOS0.Value -= 5;
                this.nudOS2.Value -= 5;
            } else if (this.nudOS1.Value >= this.nudOS1.Minimum + 10) {
                this.nudOS1.Value -= 10;
            } else {
                MessageBox.Show("Maximum reached.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            UpdateSetting();
        }

        /// <summary>
        /// Updates the setting summary label from the scaling and offset values relative to the scanner's base values
        /// </summary>
        private void UpdateSetting() {
            // Clearing the flag here ends the suppression set by the nudge handlers.
            this.waitUpdate = false;
            // The callback runs before the label is rebuilt, so it sees the current values.
            this.updateCallback?.Invoke();

            // The reading is the SF0 shift minus the SF2 shift. For example, SF0 990 and SF2 1000
            // with base 1000 gives -10, shown as "L10". A result of zero is shown as "B".
            int cold = (int)this.nudSF0.Value - Global.Scanners[scannerIdx].basesf[0] - ((int)this.nudSF2.Value - Global.Scanners[scannerIdx].basesf[2]);
            // This is the sum of the three offset shifts from base. For example, OS0 +5 and OS2 +5
            // gives 10, shown as "W10".
            int hot = (int)this.nudOS0.Value - Global.Scanners[scannerIdx].baseos[0] + (int)this.nudOS1.Value - Global.Scanners[scannerIdx].baseos[1] + (int)this.nudOS2.Value - Global.Scanners[scannerIdx].baseos[2];
            this.lSetting.Text = (cold < 0 ? "L" + -cold : cold > 0 ? "R" + cold : "B") + " " + (hot < 0 ? "C" + -hot : hot > 0 ? "W" + hot : "B");
        }

        /// <summary>
        /// Calibration value changed
        /// </summary>
        private void Nud_ValueChanged(object sender, EventArgs e) {
            // Only update the scanner values if this form has an update callback
            if (updateCallback != null) {
                // Update the values in the Scanners
                Global.Scanners[scannerIdx].sf[0] = (int)this.nudSF0.Value;
                // Values are written back only when a callback was given. Without one,
                // Global.Scanners is never changed by this form.
                Global.Scanners[scannerIdx].sf[2] = (int)this.nudSF2.Value;
                Global.Scanners[scannerIdx].os[0] = (int)this.nudOS0.Value;
                Global.Scanners[scannerIdx].os[1] = (int)this.nudOS1.Value;
                Global.Scanners[scannerIdx].os[2] = (int)this.nudOS2.Value;
            }
            
            if (this.waitUpdate) {
                return;
            }

            this.UpdateSetting();
        }

        /// <summary>
        /// Keyboard shortcuts
        /// </summary>
        private void AdjustCalibration_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Left:
                    this.btnLeft.PerformClick();
                    break;
                case Keys.Right:
                    this.btnRight.PerformClick();
                    break;
                case Keys.Up:
                    this.btnWarm.PerformClick();
                    break;
                case Keys.Down:
                    this.btnCooler.PerformClick();
                    break;
                case Keys.R:
                    this.btnReset.PerformClick();
                    break;
                case Keys.A:
                    this.btnAdvanced.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Reset calibration to default values
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e) {
            // This handler does not set waitUpdate. The final call keeps the label current even
            // when no value changed.
            Global.SetNudValue(this.nudSF0, Global.Scanners[scannerIdx].basesf[0]);
            Global.SetNudValue(this.nudSF2, Global.Scanners[scannerIdx].basesf[2]);
            Global.SetNudValue(this.nudOS0, Global.Scanners[scannerIdx].baseos[0]);
            Global.SetNudValue(this.nudOS1, Global.Scanners[scannerIdx].baseos[1]);
            Global.SetNudValue(this.nudOS2, Global.Scanners[scannerIdx].baseos[2]);
            UpdateSetting();
        }

        /// <summary>
        /// Calibration settings arrow keys have focus to make using keyboard shortcuts easier
        /// </summary>
        private void AdjustCalibration_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            switch (e.KeyData) {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    // Marking arrows as input keys keeps them from moving focus between controls.
                    // This lets the KeyPreview KeyDown handler turn them into nudges.
                    e.IsInputKey = true;
                    break;
            }
        }

        /// <summary>
        /// Window close logic
        /// </summary>
        private void AdjustCalibration_FormClosing(object sender, FormClosingEventArgs e) {
            // This pairs with LoadFormLocation in the constructors.
            Global.SaveFormLocation(this);
        }
    }
}
