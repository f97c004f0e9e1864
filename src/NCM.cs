using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Measures the left−right temperature difference with a scanner and shows it on a gauge.
    /// fossa and mct name the reading being taken; with neither, the form is only a live gauge
    /// and offers Close alone. A reading starts when a scanner's button is pressed (FoundT): the
    /// scanner is sent "G" and its sample lines are read as in C5Scan. Delta is the latest
    /// difference, or with NCMPeakHold the one of largest size, of the current reading; a new
    /// press starts a new reading. Delta stays NaN until a sample arrives and is set back to NaN
    /// when the form closes without OK, so callers that read it regardless of the result see
    /// "nothing measured". ScannerSerial is the serial of the scanner that gave Delta.
    /// </summary>
    public partial class NCM : Form
    {
        public float Delta = float.NaN;
        public uint ScannerSerial;

        /// <summary>
        /// -1 while no reading is running.
        /// </summary>
        private int scannerIdx = -1;
        private float reference, ambient;
        private float current = float.NaN;
        private DateTime lastData;
        private bool reask;
        private readonly Pen needlePen = new Pen(Brushes.Black, 3);

        public NCM(bool fossa, bool mct)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;

            Text = fossa ? "Fossa" : (mct ? "MCT" : "NCM");
            btnOK.Visible = fossa || mct;
            btnCancel.Text = (fossa || mct) ? "Cancel" : "Close";
            ShowDelta();
        }

        private void TRead_Tick(object sender, EventArgs e)
        {
            if (scannerIdx < 0)
            {
                FTDIScanner.UpdateScanners();
                for (int i = 0; i < Global.Scanners.Count && scannerIdx < 0; i++)
                {
                    if (Global.Scanners[i].FoundT())
                    {
                        scannerIdx = i;
                    }
                }
                if (scannerIdx >= 0)
                {
                    Delta = current = float.NaN;
                    reference = ambient = 0;
                    Global.Scanners[scannerIdx].ReadAll();
                    Global.Scanners[scannerIdx].Write("G");
                    lastData = DateTime.Now;
                    reask = false;
                    lStatus.Text = "Measuring...";
                    ShowDelta();
                }
                return;
            }

            Scanner scanner = Global.Scanners[scannerIdx];
            string line;
            while (!string.IsNullOrEmpty(line = scanner.Readln()))
            {
                ReadLine(scanner, line);
                lastData = DateTime.Now;
                reask = false;
            }

            // The same timing as C5Scan: after 250 ms without a line "G" is sent once more, and
            // after 500 ms the reading has ended.
            if (DateTime.Now - lastData > TimeSpan.FromMilliseconds(500) && reask)
            {
                scannerIdx = -1;
                lStatus.Text = "Press the scanner button to measure";
            }
            else if (DateTime.Now - lastData > TimeSpan.FromMilliseconds(250) && !reask)
            {
                reask = true;
                scanner.Write("G");
            }
        }

        /// <summary>
        /// Converts one line from the scanner with C5Scan's formulas; lines that do not parse are
        /// ignored.
        /// </summary>
        private void ReadLine(Scanner scanner, string line)
        {
            ushort v, left, right;
            int barray;
            if (line.Trim().StartsWith("Power = ") && ushort.TryParse(line.Trim().Substring(8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
            {
                Global.lastVoltage = v * 6.6f / 4096;
            }
            else if (line.StartsWith("Reference = ") && ushort.TryParse(line.Substring(12), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
            {
                reference = v;
            }
            else if (line.StartsWith("Ambient = ") && ushort.TryParse(line.Substring(10), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
            {
                ambient = (v - reference) / 2;
                ambient = (ambient - 204.8f) * 10 + scanner.os[1];
            }
            else if ((barray = line.IndexOf(',')) >= 0 && line.Length - barray == 11 &&
                ushort.TryParse(line.Substring(barray + 2, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out left) &&
                ushort.TryParse(line.Substring(barray + 7, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out right))
            {
                float adjLeft = (left - reference) / 2 * 1000 / scanner.sf[0] + 1024 + scanner.os[0];
                float adjRight = (right - reference) / 2 * 1000 / scanner.sf[2] + 1024 + scanner.os[2];
                adjLeft = (((adjLeft + ambient + 1024) / 40.96f) - 32) * 5f / 9f;
                adjRight = (((adjRight + ambient + 1024) / 40.96f) - 32) * 5f / 9f;

                current = adjLeft - adjRight;
                if (!Global.Settings.NCMPeakHold || float.IsNaN(Delta) || Math.Abs(current) > Math.Abs(Delta))
                {
                    Delta = current;
                }
                ScannerSerial = scanner.Serial;
                ShowDelta();
            }
        }

        private void ShowDelta()
        {
            // As on the home screen, a positive difference is left-hot and shown with "L".
            lDelta.Text = float.IsNaN(Delta) ? "-" : Global.TempStr(Math.Abs(Delta), true) + (Delta < 0 ? " R" : " L");
            btnOK.Enabled = !float.IsNaN(Delta);
            pbGauge.Invalidate();
        }

        /// <summary>
        /// Angle 0 points straight up from the bottom centre, and positive angles lean left.
        /// </summary>
        private void DrawAngleLine(Graphics g, Pen p, float angle, float startRadius, float endRadius)
        {
            float cx = pbGauge.Width / 2f, cy = pbGauge.Height - 4;
            g.DrawLine(p, cx - (float)Math.Sin(angle * Math.PI / 180) * startRadius, cy - (float)Math.Cos(angle * Math.PI / 180) * startRadius,
                cx - (float)Math.Sin(angle * Math.PI / 180) * endRadius, cy - (float)Math.Cos(angle * Math.PI / 180) * endRadius);
        }

        /// <summary>
        /// The scale of C5Scan's gauge: 45° per degree of difference, so ±2 lies on the baseline.
        /// The needle shows the latest sample.
        /// </summary>
        private void PbGauge_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SizeF labelSize = g.MeasureString(Global.TempStr(2, true), Font);
            float radius = Math.Min(pbGauge.Height - 4 - labelSize.Height, pbGauge.Width / 2f - labelSize.Width);
            float cx = pbGauge.Width / 2f, cy = pbGauge.Height - 4;
            g.DrawArc(Pens.Black, cx - radius, cy - radius, radius * 2, radius * 2, 180, 180);
            for (float d = -2; d <= 2; d += 0.25f)
            {
                DrawAngleLine(g, Pens.Black, d * 45, radius * (d % 1 == 0 ? 0.9f : 0.95f), radius);
            }
            for (int d = -2; d <= 2; d++)
            {
                string label = Global.TempStr(Math.Abs(d), true);
                SizeF size = g.MeasureString(label, Font);
                float x = cx - (float)Math.Sin(d * 45 * Math.PI / 180) * (radius + size.Width / 2);
                float y = cy - (float)Math.Cos(d * 45 * Math.PI / 180) * (radius + size.Height / 2);
                g.DrawString(label, Font, Brushes.Black, x - size.Width / 2, y - size.Height / 2);
            }
            if (!float.IsNaN(current) && current > -2 && current < 2)
            {
                DrawAngleLine(g, needlePen, current * 45, 0, radius);
            }
        }

        private void PbGauge_SizeChanged(object sender, EventArgs e)
        {
            pbGauge.Invalidate();
        }

        private void NCM_FormClosing(object sender, FormClosingEventArgs e)
        {
            tRead.Stop();
            Global.SaveFormLocation(this);
            if (DialogResult != DialogResult.OK)
            {
                Delta = float.NaN;
            }
            needlePen.Dispose();
        }
    }
}
