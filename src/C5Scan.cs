/*
 * Runs one scan in a modal window and reports the result through DialogResult and the public scan
 * field. Once shown, it polls the scanners until one answers. It then sends "G" and reads text
 * lines of hexadecimal readings, turning each data line into one left and one right value. Paint
 * handlers read those growing lists to draw a needle dial of the left-minus-right difference, a
 * progress bar of sample count and distance, and a scrolling chart, while a timer batches
 * repaints. The two-part modes call WaitForPower again from inside TakeScan, so the second part
 * runs nested inside the first call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class C5Scan : Form
    {
        /// <summary>
        /// Set by Escape or by a user close. The power wait and the read loop both stop on it, and
        /// while it is true no record is built and the result is Cancel.
        /// </summary>
        private bool abort;
        /// <summary>
        /// Time of the last parsed line. It drives the one-second sensor warm-up and the 250 ms and
        /// 500 ms silence timeouts of the read loop.
        /// </summary>
        private DateTime lastData;
        /// <summary>
        /// Ends the read loop. It is set by the timeout, by infant part 2 catching up with part 1,
        /// by Done and by closing. It is reset to false before each further part.
        /// </summary>
        private bool scanDone;
        /// <summary>
        /// Index into Global.Scanners of the unit that answered, or -1 while none has.
        /// </summary>
        private int scannerIdx = -1;
        private int power;
        /// <summary>
        /// Sample count at the end of segmental part 1, handed to ScanClass. It stays 0 for the
        /// other scan types and is zeroed by Restart.
        /// </summary>
        private int segmenalBreak;
        /// <summary>
        /// The finished record. It stays null unless a pass ended with at least 7 samples and no
        /// abort, and callers should read it only after an OK result.
        /// </summary>
        public ScanClass scan;
        /// <summary>
        /// Converted per-sample values read by all three paint handlers. The two lists grow
        /// together, except in infant part 2, where rights already holds part 1 and lefts grows
        /// until it matches.
        /// </summary>
        private readonly List<float> lefts = new List<float>();
        private readonly List<float> rights = new List<float>();
        private ScanTypes scanType;
        /// <summary>
        /// Dial radius in pixels, fixed in the constructor. It stays 0 when the dial is turned off
        /// in settings.
        /// </summary>
        private readonly float radius;
        /// <summary>
        /// Distance to compare against while scanning. A value of 0 or less hides the comparison
        /// and disables the approach beeps.
        /// </summary>
        private readonly float previousDistance;
        /// <summary>
        /// Approach beeps already given in this pass, from 0 to 3.
        /// </summary>
        private int beepCount;
        private int formatExceptionCount;
        private readonly Font deltaGuageFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
        private readonly Font scanningStateFont = new Font("Microsoft Sans Serif", 16, FontStyle.Bold);
        private readonly Pen needlePen = new Pen(Brushes.Black, 3);
        private string scanningState = "";
        private Brush messageColor = Brushes.Red;
        /// <summary>
        /// A private copy of the paper background, tiled vertically behind the chart.
        /// </summary>
        private Bitmap bg;
        /// <summary>
        /// Set for every parsed line and cleared on each timer tick, so repaints happen at most
        /// once per tick.
        /// </summary>
        private bool newData;
        /// <summary>
        /// Only written to the scanner log at the end of each pass.
        /// </summary>
        private bool Quick;
        public enum ScanTypes { Normal, SegmentalPart1, SegmentalPart2, InfantPart1, InfantPart2 }

        public C5Scan(ScanTypes ScanType, float Distance, bool quick)
        {
            InitializeComponent();

            Global.LoadFormLocation(this, true);
            Quick = quick;
            bg = (Bitmap)Properties.Resources.paper2.Clone();

            previousDistance = Distance;
            Width = Global.ScanScreen.WorkingArea.Width;
            // Client-area size the form would have if it filled the screen's working area. The
            // halves below are split from its height.
            Size realsize = Global.ScanScreen.WorkingArea.Size - (Size - ClientSize);
            pbDistanceBar.Height = Global.Settings.ScanDistanceHeight;
            pbDistanceBar.Image?.Dispose();
            pbDistanceBar.Image = new Bitmap(pbDistanceBar.Width, pbDistanceBar.Height);
            using (Graphics g = Graphics.FromImage(pbDistanceBar.Image))
            {
                g.FillRectangle(Brushes.White, 0, 0, pbDistanceBar.Width, pbDistanceBar.Height);
                g.TextRenderingHint = Global.Settings.textRender;
            }

            // Starts the form height at the distance bar plus the window frame; the dial and chart
            // heights are added below. Example: a 1000-pixel realsize with a 50-pixel bar leaves
            // 950, so each enabled half gets 475.
            Height = pbDistanceBar.Height + (Height - ClientRectangle.Height);
            if (Global.Settings.ScanSideBySide)
            {
                // In side-by-side mode the dial and the chart share one half-height row. The two
                // controls are moved into the split panels and fill them.
                splitContainer1.Height = (realsize.Height - Global.Settings.ScanDistanceHeight) / 2;
                Height += splitContainer1.Height;
                splitContainer1.Visible = true;
                splitContainer1.SplitterDistance = splitContainer1.Width / 2;

                pbNCM.Parent = splitContainer1.Panel1;
                pbNCM.Dock = DockStyle.Fill;
                pChart.Parent = splitContainer1.Panel2;
                pChart.Dock = DockStyle.Fill;
            }
            else
            {
                // Stacked mode: the dial and the chart each add half of the remaining height, and
                // only when enabled. The chart fills whatever the docked controls leave.
                if (Global.Settings.ScanNCM)
                {
                    pbNCM.Height = (realsize.Height - Global.Settings.ScanDistanceHeight) / 2;
                    Height += pbNCM.Height;
                }

                if (Global.Settings.ScanChart)
                {
                    Height += (realsize.Height - Global.Settings.ScanDistanceHeight) / 2;
                }
            }

            if (Global.Settings.ScanNCM)
            {
                pbNCM.Visible = true;
                pbNCM.Image?.Dispose();
                // The static face of the dial is drawn once into the picture box image. The paint
                // handler only adds the needle on top.
                pbNCM.Image = new Bitmap(pbNCM.Width, pbNCM.Height);
                using (Graphics g = Graphics.FromImage(pbNCM.Image))
                {
                    g.DrawImage(Properties.Resources.titlebackground, 0, 0, pbNCM.Image.Width, pbNCM.Image.Height + 100);
                    g.TextRenderingHint = Global.Settings.textRender;
                    SizeF stringSize = g.MeasureString(Global.TempStr(2, true), deltaGuageFont);
                    // The radius is the smaller of two limits, so the half-circle and its side
                    // labels fit. Example: width 1350, height 300, and a label 40 by 20 give 1270
                    // > 560, so the radius is 280.
                    if (pbNCM.Width - 2 * stringSize.Width > 2 * (pbNCM.Height - stringSize.Height))
                    {
                        radius = pbNCM.Height - stringSize.Height;
                    }
                    else
                    {
                        radius = (pbNCM.Width - 2 * stringSize.Width) / 2;
                    }

                    using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        // The arc is a half-circle centred on the bottom edge. Its sweep from 180
                        // to 360 degrees is the upper half, matching the needle's pivot at the
                        // bottom middle.
                        path.AddArc(new RectangleF(pbNCM.Width / 2f - radius, pbNCM.Height - radius, radius * 2, radius * 2), 180, 180);
                        using (System.Drawing.Drawing2D.PathGradientBrush pgb = new System.Drawing.Drawing2D.PathGradientBrush(path) { CenterPoint = new Point(pbNCM.Width / 2, pbNCM.Height), SurroundColors = new[] { Color.LightGray }, CenterColor = Color.Black })
                        {
                            g.FillPath(pgb, path);
                        }
                    }

                    // Colour bands are measured in GDI+ degrees clockwise from the x axis, so -90
                    // points straight up. With 45 degrees per unit of difference, as in the needle
                    // code: green covers -103.5 to -76.5, under 0.3; yellow covers 0.3 to 0.5;
                    // orange covers 0.5 to 0.8; red covers 0.8 to 2 on each side.
                    if (Global.Settings.ColorNCM)
                    {
                        using (Brush b = new SolidBrush(Color.FromArgb(100, 0, 255, 0)))
                        {
                            g.FillPie(b, new Rectangle((int)(pbNCM.Width / 2f - radius), (int)(pbNCM.Height - radius), (int)(radius * 2), (int)(radius * 2)), -103.5f, 27);
                        }
                        using (Brush b = new SolidBrush(Color.FromArgb(100, 255, 255, 0)))
                        {
                            g.FillPie(b, new Rectangle((int)(pbNCM.Width / 2f - radius), (int)(pbNCM.Height - radius), (int)(radius * 2), (int)(radius * 2)), -112.5f, 9);
                            g.FillPie(b, new Rectangle((int)(pbNCM.Width / 2f - radius), (int)(pbNCM.Height - radius), (int)(radius * 2), (int)(radius * 2)), -76.5f, 9);
                        }
                        using (Brush b = new SolidBrush(Color.FromArgb(100, 255, 127, 0)))
                        {
                            g.FillPie(b, new Rectangle((int)(pbNCM.Width / 2f - radius), (int)(pbNCM.Height - radius), (int)(radius * 2), (int)(radius * 2)), -126, 13.5f);
                            g.FillPie(b, new Rectangle((int)(pbNCM.Width / 2f - radius), (int)(pbNCM.Height - radius), (int)(radius * 2), (int)(radius * 2)), -67.5f, 13.5f);
                        }
                        using (Brush b = new SolidBrush(Color.FromArgb(100, 255, 0, 0)))
                        {
                            g.FillPie(b, new Rectangle((int)(pbNCM.Width / 2f - radius), (int)(pbNCM.Height - radius), (int)(radius * 2), (int)(radius * 2)), -180, 54);
                            g.FillPie(b, new Rectangle((int)(pbNCM.Width / 2f - radius), (int)(pbNCM.Height - radius), (int)(radius * 2), (int)(radius * 2)), -54, 54);
                        }
                    }

                    // Labels the top, both ends and four intermediate positions of the dial,
                    // offset by the measured label size so they sit outside the arc.
                    g.DrawString(Global.TempStr(0, true), deltaGuageFont, Brushes.Black, (pbNCM.Width - stringSize.Width) / 2, pbNCM.Height - radius - stringSize.Height);

                    g.DrawString(Global.TempStr(2, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 - radius - stringSize.Width, pbNCM.Height - stringSize.Height);
                    g.DrawString(Global.TempStr(2, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 + radius, pbNCM.Height - stringSize.Height);

                    g.DrawString(Global.TempStr(1, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 - radius * (float)Math.Sin(45 * Math.PI / 180) - stringSize.Width, pbNCM.Height - radius * (float)Math.Sin(45 * Math.PI / 180) - stringSize.Height);
                    g.DrawString(Global.TempStr(1, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 + radius * (float)Math.Sin(45 * Math.PI / 180), pbNCM.Height - radius * (float)Math.Sin(45 * Math.PI / 180) - stringSize.Height);

                    g.DrawString(Global.TempStr(1.5f, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 - radius * (float)Math.Sin(1.178097245) - stringSize.Width, pbNCM.Height - radius * (float)Math.Sin(2.748893571) - stringSize.Height);
                    g.DrawString(Global.TempStr(1.5f, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 + radius * (float)Math.Sin(1.178097245), pbNCM.Height - radius * (float)Math.Sin(2.748893571) - stringSize.Height);

                    g.DrawString(Global.TempStr(0.5f, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 - radius * (float)Math.Sin(2.748893571) - stringSize.Width, pbNCM.Height - radius * (float)Math.Sin(1.178097245) - stringSize.Height);
                    g.DrawString(Global.TempStr(0.5f, true), deltaGuageFont, Brushes.Black, pbNCM.Width / 2 + radius * (float)Math.Sin(2.748893571), pbNCM.Height - radius * (float)Math.Sin(1.178097245) - stringSize.Height);

                    // Tick marks every 11.25 degrees, a quarter unit of difference. Positions at
                    // multiples of 22.5 degrees get longer ticks than the ones between.
                    DrawAngleLine(g, Pens.Black, -67.5f - 11.25f, radius * .95f, radius);
                    DrawAngleLine(g, Pens.Black, -67.5f, radius * .925f, radius);
                    DrawAngleLine(g, Pens.Black, -67.5f + 11.25f, radius * .95f, radius);

                    DrawAngleLine(g, Pens.Black, -45f, radius * .90f, radius);
                    DrawAngleLine(g, Pens.Black, -45f + 11.25f, radius * .95f, radius);

                    DrawAngleLine(g, Pens.Black, -22.5f, radius * .925f, radius);
                    DrawAngleLine(g, Pens.Black, -22.5f + 11.25f, radius * .95f, radius);

                    DrawAngleLine(g, Pens.Black, 0f, radius * .90f, radius);
                    DrawAngleLine(g, Pens.Black, 0f + 11.25f, radius * .95f, radius);

                    DrawAngleLine(g, Pens.Black, 22.5f, radius * .925f, radius);
                    DrawAngleLine(g, Pens.Black, 22.5f + 11.25f, radius * .95f, radius);

                    DrawAngleLine(g, Pens.Black, 45f, radius * .90f, radius);
                    DrawAngleLine(g, Pens.Black, 45f + 11.25f, radius * .95f, radius);

                    DrawAngleLine(g, Pens.Black, 67.5f, radius * .925f, radius);
                    DrawAngleLine(g, Pens.Black, 67.5f + 11.25f, radius * .95f, radius);
                }
            }

            // The chart panel is hidden when disabled, and Redraw then skips invalidating it.
            pChart.Visible = Global.Settings.ScanChart;
            // Aligns the form with the working area's left edge and centres it vertically, using
            // the height built up above.
            Location = new Point(Global.ScanScreen.WorkingArea.Left, Global.ScanScreen.WorkingArea.Top + (Global.ScanScreen.WorkingArea.Height - Height) / 2);
            scanType = ScanType;
            Icon = Properties.Resources.ralmetraIcon;
        }

        /// <summary>
        /// Closing covers an Escape press, the window's close box, and a DialogResult being set
        /// after a scan.
        /// </summary>
        private void C5Scan_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
            scanDone = true;
            // Setting scanDone ends the read loop. abort also skips building a record, but only
            // when the user closed the form. Mono closes the form as soon as DialogResult is set,
            // also with UserClosing; a result of OK (a second part's record, Done) is no abort.
            abort = e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK;
            // Disposed here because the form owns these. The paint handlers use them, so they must
            // not repaint after the close.
            needlePen.Dispose();
            deltaGuageFont.Dispose();
            scanningStateFont.Dispose();
        }

        /// <summary>
        /// Standard Windows message for a double-click on the non-client area, such as the title
        /// bar.
        /// </summary>
        private const int WM_NCLBUTTONDBLCLK = 0xA3;
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Swallows title-bar double-clicks, so they cannot maximise or restore the window. All
            // other messages go to the base handler.
            if (m.Msg == WM_NCLBUTTONDBLCLK || m.Msg == WM_NCLBUTTONDBLCLK)
                m.Result = IntPtr.Zero;
            else
                base.WndProc(ref m);
        }

        /// <summary>
        /// The scan starts only once the window is visible. Everything after that runs inside this
        /// handler and keeps the UI alive through Application.DoEvents.
        /// </summary>
        private void C5Scan_Shown(object sender, EventArgs e)
        {
            MaximizeBox = false;
            WaitForPower(true);
        }

        /// <summary>
        /// Polls every scanner until one reports FoundT or the scan is aborted, then starts reading
        /// from that one. The first scanner found wins. The loop pumps messages, so Escape and
        /// closing can set abort while it waits.
        /// </summary>
        private void WaitForPower(bool clear)
        {
            scanningState = "Waiting for power";
            messageColor = Brushes.Red;
            Redraw();
            // Cleared here because WaitForPower is entered again for second parts and Restart, and
            // a leftover index would skip the wait.
            scannerIdx = -1;
            while (scannerIdx < 0 && !abort)
            {
                Application.DoEvents();
                FTDIScanner.UpdateScanners();
                for (int i = 0; i < Global.Scanners.Count && scannerIdx < 0; i++)
                {
                    if (Global.Scanners[i].FoundT())
                    {
                        scannerIdx = i;
                    }
                }
            }

            if (!abort)
            {
                TakeScan(clear);
            }
        }

        /// <summary>
        /// Runs one pass of the read loop, then decides what to do with the samples. A first part
        /// switches the type and calls WaitForPower for the second part, nested inside this call.
        /// Any other type builds the record. The outer call then sets DialogResult once the nested
        /// part has returned.
        /// </summary>
        private void TakeScan(bool clear)
        {
            if (Global.Settings.Sound)
            {
                if (Global.Settings.AltSound)
                {
                    Console.Beep();
                }
                else
                {
                    Global.Sounds.beepSound2.Play();
                }
            }
            lastData = DateTime.Now;

            scanningState = "Initializing sensors";
            messageColor = Brushes.Yellow;
            Redraw();
            // Busy-waits one second while pumping messages. This gives the sensors time before the
            // first "G" and keeps the status text visible.
            while (DateTime.Now - lastData < TimeSpan.FromSeconds(1))
            {
                Application.DoEvents();
            }

            if (Global.Settings.Sound && Global.Settings.AltSound)
            {
                Console.Beep();
            }

            scanningState = "Scanning...";
            messageColor = Brushes.Green;
            Redraw();
            Application.DoEvents();

            Global.Scanners[scannerIdx].ReadAll();

            Global.Scanners[scannerIdx].Write("G");
            lastData = DateTime.Now;
            bool reask = false;
            // Every data line updates the running reference, which later lines subtract. Ambient
            // is then derived from the reference read before it.
            int barray, leftv, rightv;
            float reference = 0, ambient = 0, adjLeft, adjRight;
            beepCount = 0;
            // Raw readings are kept only for Normal scans. For the other types the record gets
            // null lists.
            List<int> rawlefts = null, rawrights = null;
            if (scanType == ScanTypes.Normal)
            {
                rawlefts = new List<int>();
                rawrights = new List<int>();
            }

            int rawref = 0;
            int rawamb = 0;
            RedrawTimer.Enabled = true;
            // Each iteration reads at most one line. Lines matching none of the patterns still
            // count as data for the timeouts and the redraw flag.
            while (!scanDone & !abort)
            {
                Application.DoEvents();
                string incomingData = Global.Scanners[scannerIdx].Readln();
                if (incomingData != "" && incomingData != null)
                {
                    try
                    {
                        if (incomingData.Trim().StartsWith("Power = "))
                        {
                            // Power is four hex digits after the prefix. The factor maps it to
                            // volts, e.g. 0x0800 = 2048 gives 2048 * 6.6 / 4096 = 3.3.
                            power = Convert.ToUInt16(incomingData.Substring(8), 16);
                            Global.lastVoltage = power * 6.6f / 4096;
                        }
                        if (incomingData.StartsWith("Reference = "))
                        {
                            rawref = Convert.ToUInt16(incomingData.Substring(12), 16);
                            reference = rawref;
                        }
                        if (incomingData.StartsWith("Ambient = "))
                        {
                            rawamb = Convert.ToUInt16(incomingData.Substring(10), 16);
                            // Ambient subtracts the reference and halves, then applies this
                            // scanner's second offset from its calibration array.
                            ambient = (rawamb - reference) / 2;
                            ambient = (ambient - 204.8f) * 10 + Global.Scanners[scannerIdx].os[1];
                        }
                        // A data line has a comma followed by exactly ten characters, with two
                        // four-digit hex fields at offsets 2 and 7 after it. Example: left 0x0900
                        // = 2304 with reference 2048 gives (2304 - 2048) / 2 = 128 before scaling.
                        if ((barray = incomingData.IndexOf(',')) >= 0 && incomingData.Length - barray == 11)
                        {
                            leftv = Convert.ToUInt16(incomingData.Substring(barray + 2, 4), 16);
                            adjLeft = (leftv - reference) / 2;
                            rightv = Convert.ToUInt16(incomingData.Substring(barray + 7, 4), 16);
                            adjRight = (rightv - reference) / 2;
                            if (scanType == ScanTypes.Normal)
                            {
                                rawlefts.Add(leftv);
                                rawrights.Add(rightv);
                            }
                            // Each side uses its own calibration: sf[0] and os[0] for the left,
                            // and sf[2] and os[2] for the right. It is scaled by 1000 / sf and
                            // shifted by 1024 plus the offset.
                            adjLeft = adjLeft * 1000 / Global.Scanners[scannerIdx].sf[0];
                            adjLeft = adjLeft + 1024 + Global.Scanners[scannerIdx].os[0];
                            adjRight = adjRight * 1000 / Global.Scanners[scannerIdx].sf[2];
                            adjRight = adjRight + 1024 + Global.Scanners[scannerIdx].os[2];

                            adjLeft = (((adjLeft + ambient + 1024) / 40.96f) - 32) * 5f / 9f;
                            adjRight = (((adjRight + ambient + 1024) / 40.96f) - 32) * 5f / 9f;

                            // Infant part 1 stores the left sensor into rights and NaN into lefts.
                            // Part 2 starts with lefts cleared and stores the left sensor into
                            // lefts. It ends as soon as lefts catches up, so both parts line up
                            // sample by sample. Segmental parts simply keep appending to both
                            // lists.
                            switch (scanType)
                            {
                                case ScanTypes.InfantPart2:
                                    lefts.Add(adjLeft);
                                    scanDone = lefts.Count >= rights.Count;
                                    break;
                                case ScanTypes.InfantPart1:
                                    lefts.Add(float.NaN);
                                    rights.Add(adjLeft);
                                    break;
                                case ScanTypes.SegmentalPart1:
                                case ScanTypes.SegmentalPart2:
                                default:
                                    lefts.Add(adjLeft);
                                    rights.Add(adjRight);
                                    break;
                            }

                        }
                        // A good line ends any pending re-ask and restarts the silence timers.
                        reask = false;
                        lastData = DateTime.Now;
                        newData = true;
                    }
                    catch (FormatException)
                    {
                        formatExceptionCount++;
                        // Only FormatException is counted. After ten of them one message box is
                        // shown and counting starts over.
                        if (formatExceptionCount >= 10)
                        {
                            MessageBox.Show("Data Error");
                            formatExceptionCount = 0;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Silence handling: after 250 ms without data "G" is sent once more. If data is
                // still missing 500 ms after the last line, the pass ends. lastData is not
                // refreshed by the re-send.
                if (DateTime.Now - lastData > TimeSpan.FromMilliseconds(500) & reask)
                {
                    scanDone = true;
                    RedrawTimer.Enabled = false;
                }
                if (DateTime.Now - lastData > TimeSpan.FromMilliseconds(250) && !reask)
                {
                    reask = true;
                    Global.Scanners[scannerIdx].Write("G");
                }
            }
            Global.ScannerLog($"End of Scan - Points:{lefts.Count} - " + Quick, false);
            // Fewer than 7 samples builds nothing, so scan stays null and the result is Cancel.
            if (!abort && lefts.Count >= 7)
            {
                if (scanType == ScanTypes.InfantPart2)
                {
                    // Part 1 may have more samples than part 2. The extras at the end are dropped
                    // so both lists match.
                    while (rights.Count > lefts.Count)
                    {
                        rights.RemoveAt(rights.Count - 1);
                    }
                }
                switch (scanType)
                {
                    case ScanTypes.InfantPart1:
                        lefts.Clear();
                        scanType = ScanTypes.InfantPart2;
                        scanDone = false;
                        // The second part runs nested here. When it returns, this call falls
                        // through to setting DialogResult from whatever the nested call produced.
                        WaitForPower(false);
                        break;
                    case ScanTypes.SegmentalPart1:
                        segmenalBreak = lefts.Count;
                        scanType = ScanTypes.SegmentalPart2;
                        scanDone = false;
                        WaitForPower(false);
                        break;
                    default:
                        // An existing record is kept, so another pass that reaches this point does
                        // not replace it.
                        if (scan != null)
                        {
                            break;
                        }
                        scan = new ScanClass(lefts, rights, segmenalBreak)
                        {
                            Pre = true,
                            ScanDateTime = DateTime.Now,
                            Comment = "",
                            Note = "",
                            Fossa = float.NaN,
                            RawAmbient = rawamb,
                            RawReference = rawref,
                            RawLefts = rawlefts,
                            RawRights = rawrights,
                            ScannerSerial = Global.Scanners[scannerIdx].Serial,
                        };
                        Global.ScannerLog($"{Global.Scanners[scannerIdx].Serial} - {Global.Scanners[scannerIdx].sf[0]} - {Global.Scanners[scannerIdx].sf[2]} - {Global.Scanners[scannerIdx].os[0]} - {Global.Scanners[scannerIdx].os[1]} - {Global.Scanners[scannerIdx].os[2]}" + Environment.NewLine + DateTime.Now.ToString() + Environment.NewLine, true);
                        if (Global.patient != null)
                        {
                            scan.ScannedBy = Global.Settings.UserID;
                            scan.Listing = Global.patient.Listing;
                            // The record counts as Pre only if the patient has no scan with data
                            // dated today. The loop stops at the first such scan.
                            for (int i = 0; i < Global.patient.Scans.Count && scan.Pre; i++)
                            {
                                scan.Pre &= !(Global.patient.Scans[i].ScanDateTime.Date == DateTime.Today && Global.patient.Scans[i].Data.Length > 0);
                            }
                        }
                        else
                        {
                            scan.Listing = "";
                        }

                        break;
                }
            }
            if (!abort && scan != null)
            {
                // Setting DialogResult on a modal form closes it. FormClosing then ends any outer
                // loops and treats OK as no abort.
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Throws away everything collected, including a finished first part, and returns a second
        /// part to its first part. It then waits for power again from inside this click handler.
        /// </summary>
        private void BtnRestart_Click(object sender, EventArgs e)
        {
            lefts.Clear();
            rights.Clear();
            if (scanType == ScanTypes.InfantPart2)
            {
                scanType = ScanTypes.InfantPart1;
            }
            if (scanType == ScanTypes.SegmentalPart2)
            {
                scanType = ScanTypes.SegmentalPart1;
            }
            segmenalBreak = 0;
            scanDone = false;
            WaitForPower(false);
        }

        /// <summary>
        /// Accepts the samples as they are. The OK result closes the form without building a record
        /// here.
        /// </summary>
        private void BtnDone_Click(object sender, EventArgs e)
        {
            scanDone = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The dial is invalidated only when enabled and the chart only when visible. The distance
        /// bar is always invalidated, since it also shows the status text.
        /// </summary>
        private void Redraw()
        {
            pbDistanceBar.Invalidate();
            if (Global.Settings.ScanNCM)
            {
                pbNCM.Invalidate();
            }
            if (pChart.Visible)
            {
                pChart.Invalidate();
            }
        }

        /// <summary>
        /// The angle is in degrees from straight up, and positive values swing left of centre. The
        /// line runs between two radii from the pivot at the bottom middle of the dial, e.g. 0.9 to
        /// 1.0 of the radius for a tick.
        /// </summary>
        private void DrawAngleLine(Graphics g, Pen p, float angle, float startRadius, float endRadius)
        {
            g.DrawLine(p, pbNCM.Width / 2 - (float)Math.Sin(angle * Math.PI / 180) * startRadius, pbNCM.Height - (float)Math.Cos(angle * Math.PI / 180) * startRadius, pbNCM.Width / 2 - (float)Math.Sin(angle * Math.PI / 180) * endRadius, pbNCM.Height - (float)Math.Cos(angle * Math.PI / 180) * endRadius);
        }

        private void PbDeltaGuage_Paint(object sender, PaintEventArgs e)
        {
            // The needle shows the newest left-minus-right value at 45 degrees per unit. Example:
            // 0.5 gives 22.5 degrees left of vertical. Values outside -2 to 2 draw no needle.
            if (lefts.Count > 0 && lefts[lefts.Count - 1] - rights[lefts.Count - 1] > -2 && lefts[lefts.Count - 1] - rights[lefts.Count - 1] < 2)
            {
                DrawAngleLine(e.Graphics, needlePen, (lefts[lefts.Count - 1] - rights[lefts.Count - 1]) * 11.25f * 4, 0, radius);
            }
        }

        private void PbDistanceBar_Paint(object sender, PaintEventArgs e)
        {
            // The bar fills in proportion to sample count, with 640 samples as full width. It has
            // ticks and labels at each quarter, marked 25, 50, 75 and 100.
            e.Graphics.FillRectangle(Brushes.Blue, 0, 0, (int)((float)pbDistanceBar.Width * lefts.Count / 640f), pbDistanceBar.Height);
            for (int i = 1; i < 5; i++)
            {
                e.Graphics.DrawLine(Pens.Black, i * pbDistanceBar.Width / 4f, 0, i * pbDistanceBar.Width / 4f, pbDistanceBar.Height / 8f);
                e.Graphics.DrawLine(Pens.Black, i * pbDistanceBar.Width / 4f, pbDistanceBar.Height * 7f / 8f, i * pbDistanceBar.Width / 4f, pbDistanceBar.Height);
                e.Graphics.DrawString(Global.DistStr(i * 25, "0"), deltaGuageFont, Brushes.Black, i * pbDistanceBar.Width / 4f - e.Graphics.MeasureString(Global.DistStr(i * 25, "0"), deltaGuageFont).Width, 0);
            }

            // The status text and its colour come from the state set by WaitForPower and TakeScan.
            e.Graphics.DrawString("Status: ", scanningStateFont, Brushes.Black, 0, (pbDistanceBar.Height - e.Graphics.MeasureString("T", scanningStateFont).Height) / 2);
            e.Graphics.DrawString(scanningState, scanningStateFont, messageColor, e.Graphics.MeasureString("Status:", scanningStateFont).Width, (pbDistanceBar.Height - e.Graphics.MeasureString("T", scanningStateFont).Height) / 2);

            // Distance in display units from the sample count. Example: 320 samples give (320 -
            // 2.5) * 5 / 32 = 49.6, and it is clamped at 0 for the first samples.
            float dist = (lefts.Count - 2.5f) * 5f / 32f;
            if (dist < 0)
            {
                dist = 0;
            }

            if (previousDistance > 0 && Global.Settings.DistanceOnScan)
            {
                e.Graphics.DrawString(Global.DistStr(dist) + " / " + Global.DistStr(previousDistance), scanningStateFont, Brushes.Black, (pbDistanceBar.Width - e.Graphics.MeasureString(Global.DistStr(dist) + " / " + Global.DistStr(previousDistance), scanningStateFont).Width) / 2, (pbDistanceBar.Height - e.Graphics.MeasureString("T", scanningStateFont).Height) * 3 / 4);
                // Up to three approach beeps: within 5 units of the previous distance, within 2.5,
                // and on reaching it. They are checked only when the bar repaints.
                if (beepCount < 3 && previousDistance - dist <= 5 - beepCount * 2.5)
                {
                    if (Global.Settings.Sound && Global.Settings.ScanDistanceBeep)
                    {
                        if (Global.Settings.AltSound)
                        {
                            Console.Beep();
                        }
                        else
                        {
                            Global.Sounds.beepSound.Play();
                        }
                    }
                    beepCount++;
                }
            }
            else
            {
                e.Graphics.DrawString(Global.DistStr(dist), scanningStateFont, Brushes.Black, (pbDistanceBar.Width - e.Graphics.MeasureString(Global.DistStr(dist), scanningStateFont).Width) / 2, (pbDistanceBar.Height - e.Graphics.MeasureString("T", scanningStateFont).Height) * 3 / 4);
            }
        }

        private void C5Scan_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape aborts at any stage. Close then stops the wait or read loop through
            // FormClosing.
            if (e.KeyChar == 27)
            {
                abort = true;
                Close();
            }
        }

        /// <summary>
        /// A strip chart with the newest sample at the top, 8 pixels per sample, growing downward.
        /// The left third plots the left value, the right third the right value, and the middle
        /// third the right-minus-left difference around the centre.
        /// </summary>
        private void pChart_Paint(object sender, PaintEventArgs e)
        {
            int multiple = 8;
            if (lefts.Count > 1 && Global.Settings.ScanChart)
            {
                // Scrolls the tiled paper with the data. With 10 samples in a 416-pixel panel the
                // offset is (80 - 416) % 416 = -336, so the paper ends level with the newest 80
                // pixels.
                int offset = (-pChart.Height + lefts.Count * multiple) % (pChart.Height);
                e.Graphics.DrawImage(bg, 0, offset, pChart.Width, pChart.Height);
                e.Graphics.DrawImage(bg, 0, offset - pChart.Height, pChart.Width, pChart.Height);
                // Optional grid lines every twenty-fourth of the width inside the two outer
                // thirds. They are drawn only as far down as the data reaches.
                if (Global.Settings.DTLines)
                {
                    for (float x = 1; x < 8; x++)
                    {
                        e.Graphics.DrawLine(new Pen(Global.Settings.ColorOtherLinesScanning), pChart.Width / 24f * x, 0, pChart.Width / 24f * x, lefts.Count * multiple);
                    }
                    for (float x = 17; x < 24; x++)
                    {
                        e.Graphics.DrawLine(new Pen(Global.Settings.ColorOtherLinesScanning), pChart.Width / 24f * x, 0, pChart.Width / 24f * x, lefts.Count * multiple);
                    }
                }
                // White separators between the thirds, then the middle grid and a centre line for
                // zero difference.
                e.Graphics.DrawLine(new Pen(Color.White), pChart.Width / 3f, 0, pChart.Width / 3f, lefts.Count * multiple);
                e.Graphics.DrawLine(new Pen(Color.White), pChart.Width / 3f * 2, 0, pChart.Width / 3f * 2, lefts.Count * multiple);
                for (float x = 9; x < 16; x++)
                {
                    e.Graphics.DrawLine(new Pen(Global.Settings.ColorOtherLinesScanning), pChart.Width / 24f * x, 0, pChart.Width / 24f * x, lefts.Count * multiple);
                }
                e.Graphics.DrawLine(new Pen(Global.Settings.ColorCenterLineScanning), pChart.Width / 2f, 0, pChart.Width / 2f, lefts.Count * multiple);

                for (int i = 0; i < lefts.Count - 1; i++)
                {
                    if (!float.IsNaN(lefts[i]))
                    {
                        // Difference trace: 6 units span half the width, so ±6 reaches the panel
                        // edges. The side traces place the value 30 at the left edge of their
                        // third, and a third covers 8 units.
                        e.Graphics.DrawLine(Pens.Black, (rights[i + 1] - lefts[i + 1]) * pChart.Width / 12 + pChart.Width / 2f, (lefts.Count - i - 2) * multiple, (rights[i] - lefts[i]) * pChart.Width / 12 + pChart.Width / 2f, (lefts.Count - i - 1) * multiple);
                        e.Graphics.DrawLine(Pens.Black, (lefts[i + 1] - 30) * pChart.Width / 24, (lefts.Count - i - 2) * multiple, (lefts[i] - 30) * pChart.Width / 24, (lefts.Count - i - 1) * multiple);
                    }
                    // The right trace is drawn even where the left is NaN, which is how infant
                    // part 1 appears before part 2 fills lefts.
                    e.Graphics.DrawLine(Pens.Black, (rights[i + 1] - 30) * pChart.Width / 24 + pChart.Width / 3f * 2, (lefts.Count - i - 2) * multiple, (rights[i] - 30) * pChart.Width / 24 + pChart.Width / 3f * 2, (lefts.Count - i - 1) * multiple);
                }
            }
        }

        /// <summary>
        /// Runs every 30 ms while a pass is reading. It repaints only if a line arrived since the
        /// last tick.
        /// </summary>
        private void RedrawTimer_Tick(object sender, EventArgs e)
        {
            if (newData)
            {
                Redraw();
            }
            newData = false;
        }
    }
}
