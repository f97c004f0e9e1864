/*
 * Drives two devices side by side. A serial controller streams "T1:" readings and "Kp:" settings;
 * readings are appended to T1, T2 and O, drawn on pDisplay, and its gains and setpoint are sent
 * back when the controls change. The selected scanner is polled by tScanners: valid hex samples
 * are averaged in tens into dpHistory, turned into temperatures using the scale factors and
 * offsets in the numeric controls, and drawn in the lower split panel. Locking copies recent
 * history into one of four dpLock sets. Redraw averages each set into dpAvg and repaints. AdjCold
 * and AdjHot then solve for offsets and scale factors that make those averages match ColdTemp and
 * the setpoint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Ralmetra
{
    public partial class Calibrate : Form
    {

        /// <summary>
        /// Trace pens for pDisplay: pH draws T2, pC draws T1 and pO draws the controller output.
        /// </summary>
        Pen pH;
        Pen pC;
        Pen pO;

        /// <summary>
        /// Collects valid scanner samples; once it holds ten, they are averaged into one dpHistory
        /// point and the buffer is emptied.
        /// </summary>
        List<DataPoint> dataPointsBuffer = new List<DataPoint>();
        /// <summary>
        /// Holds one averaged point per ten samples, oldest first; locks copy from its tail and the
        /// history panel draws its last rows.
        /// </summary>
        List<DataPoint> dpHistory = new List<DataPoint>();
        /// <summary>
        /// First index is 0 for left or 1 for right, second is 0 for hot or 1 for cold. An entry
        /// stays null until locked or loaded.
        /// </summary>
        List<DataPoint>[,] dpLock = new List<DataPoint>[2, 2];
        /// <summary>
        /// Rebuilt by Redraw from dpLock. An entry is null whenever its lock is missing or empty,
        /// and the paint and adjust methods test it before use.
        /// </summary>
        DataPoint[,] dpAvg = new DataPoint[2, 2];
        /// <summary>
        /// T1, T2 and O are appended together on the UI thread, so export and paint can index all
        /// three with one counter.
        /// </summary>
        List<float> T1 = new List<float>();
        List<float> T2 = new List<float>();
        List<float> O = new List<float>();

        /// <summary>
        /// Set only while the form loads, so a saved port that fails to open gives no message box
        /// at startup.
        /// </summary>
        bool cbPortSuppressError = false;
        /// <summary>
        /// Reused by the tScanners_Tick read loop; sp1_DataReceived declares its own local of the
        /// same name.
        /// </summary>
        string line;
        int formatExceptionCount = 0;

        public float leftC = float.NaN;
        public float rightC = float.NaN;
        public float ambientC = float.NaN;

        /// <summary>
        /// Cleared while device-reported values are written into the controls, so nudK_ValueChanged
        /// does not echo them back to the device.
        /// </summary>
        bool nudProcessChange = true;
        /// <summary>
        /// First averaged ambient and reference counts; once nonzero they replace those counts in
        /// every later average.
        /// </summary>
        ushort Amb, Ref;
        bool pDisplayMouseDownLeft, pDisplayMouseDownRight;
        Scanner currentScanner = null;

        /// <summary>
        /// NaN means no reference line is drawn; ColdTemp starts at 26 until a reference or a T1
        /// reading replaces it.
        /// </summary>
        float RefTemp = float.NaN;
        float ColdTemp = 26f;

        /// <summary>
        /// Arrow button held down, stepped by tButtons until mouse up.
        /// </summary>
        Button curButton = null;

        /// <summary>
        /// Pens and the scanner list are set up after InitializeComponent. Selecting the first
        /// scanner changes the combo text, which runs cbScanner_TextChanged to open that scanner
        /// and start polling.
        /// </summary>
        public Calibrate()
        {
            InitializeComponent();

            Global.LoadFormLocation(this, true);

            pH = new Pen(Color.Red, 2f);
            pC = new Pen(Color.LightBlue, 2f);
            pO = new Pen(Color.White, 2);
            LoadcbScanner();
            if (cbScanner.Items.Count > 0)
                cbScanner.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists each scanner by serial number, except HID scanners that are not attached;
        /// cbScanner_TextChanged parses the serial back to find the scanner.
        /// </summary>
        private void LoadcbScanner()
        {
            cbScanner.Items.Clear();
            for (int i = 0; i < Global.Scanners.Count; i++)
                if (!(Global.Scanners[i] is HIDScanner) || ((HIDScanner)Global.Scanners[i])._isAttached)
                    cbScanner.Items.Add(Global.Scanners[i].Serial.ToString());
        }

        /// <summary>
        /// Runs on the serial port's thread. List updates and Redraw are posted to the UI thread
        /// with BeginInvoke, and control updates go through the Invoke helpers.
        /// </summary>
        private void sp1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {

            string line = sp1.ReadLine();
            if (line.StartsWith("T1:"))
            {

                // Expected form "T1: a T2: b O: c H: d": labels sit at even indexes and values at
                // odd ones, so at least eight tokens are needed to read s[7].
                string[] s = line.Split(new char[] { ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                if (s.Length >= 8)
                {

                    float t1 = float.Parse(s[1], CultureInfo.InvariantCulture);
                    float t2 = float.Parse(s[3], CultureInfo.InvariantCulture);
                    float o = float.Parse(s[5], CultureInfo.InvariantCulture);
                    BeginInvoke(new Action(() =>
                    {
                        T1.Add(t1);
                        T2.Add(t2);
                        O.Add(o);
                    }));

                    // The heater box follows the device's state: token "1" checks it and anything
                    // else clears it.
                    CheckBoxSetCheck(cbHeating, s[7] == "1");

                }

            }
            if (line.StartsWith("Kp:"))
            {
                string[] s = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                // The helpers use synchronous Invoke, so each ValueChanged runs while the flag is
                // still false.
                nudProcessChange = false;
                NudSetValue(nudKP, s[1]);
                NudSetValue(nudKI, s[3]);
                NudSetValue(nudKD, s[5]);
                NudSetValue(nudSP, s[7]);
                nudProcessChange = true;

            }

            BeginInvoke(new Action(Redraw));
        }

        /// <summary>
        /// Marshals the call to the UI thread when needed and waits for it.
        /// </summary>
        private void CheckBoxSetCheck(CheckBox cb, Boolean Checked)
        {
            if (cb.InvokeRequired)
            {
                cb.Invoke(new Action(() => CheckBoxSetCheck(cb, Checked)));
                return;
            }
            cb.Checked = Checked;
        }

        private void LabelSetText(Label l, string s)
        {
            if (l.InvokeRequired)
            {
                l.Invoke(new Action(() => LabelSetText(l, s)));
                return;
            }
            l.Text = s;
        }

        /// <summary>
        /// Text that does not parse as an invariant-culture decimal is ignored and the control
        /// keeps its value.
        /// </summary>
        private void NudSetValue(NumericUpDown nud, string s)
        {
            decimal r;
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out r))
            {
                if (nud.InvokeRequired)
                {
                    nud.Invoke(new Action(() => NudSetValue(nud, s)));
                    return;
                }
                nud.Value = r;
            }
        }

        /// <summary>
        /// Filling the list first lets the saved port be selected; the selection raises
        /// cbPort_TextChanged, which opens the port.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            cbPortSuppressError = true;
            cbPortGetNames();
            cbPort.SelectedItem = Global.Settings.CalibratePort;

            cbPortSuppressError = false;

        }

        /// <summary>
        /// Maps 20–40 °C across the panel width, e.g. 30 °C on a 194-pixel panel gives x = 97;
        /// values outside that range fall off the panel.
        /// </summary>
        float X(float Temp, Panel p)
        {
            return p.Width * (Temp - 20f) / 20f;
        }

        /// <summary>
        /// Draws one row per sample, newest at the top: rows start at the bottom and rise one pixel
        /// per sample, covering at most the last Height samples.
        /// </summary>
        private void pDisplay_Paint(object sender, PaintEventArgs e)
        {

            e.Graphics.Clear(Color.Black);

            if (!float.IsNaN(RefTemp))
            {
                e.Graphics.DrawLine(Pens.Lime, X(RefTemp, pDisplay), 0f, X(RefTemp, pDisplay), pDisplay.Height);
                e.Graphics.DrawString(RefTemp.ToString("0.00"), lD.Font, Brushes.Lime, X(RefTemp, pDisplay), 0f);
            }
            e.Graphics.DrawLine(Pens.Pink, X((float)nudSP.Value, pDisplay), 0f, X((float)nudSP.Value, pDisplay), pDisplay.Height);



            // Each segment joins sample n to n+1, so at least two samples are needed.
            if (T1.Count > 1)
            {
                // The cold mark follows the dragged reference if there is one, otherwise the
                // latest T1; pC_Paint and the history panel also use ColdTemp.
                if (!float.IsNaN(RefTemp))
                    ColdTemp = RefTemp;
                else
                    ColdTemp = T1[T1.Count - 1];

                // Drawn from ColdTemp at the top to the latest T1 at the bottom, so the slant
                // shows the gap between them.
                e.Graphics.DrawLine(Pens.Blue, X(ColdTemp, pDisplay), 0f, X(T1[T1.Count - 1], pDisplay), pDisplay.Height);
                e.Graphics.DrawString(ColdTemp.ToString("0.00"), lD.Font, Brushes.Blue, X(T1[T1.Count - 1], pDisplay), 0f);

                int i = T1.Count - pDisplay.Height;
                if (i < 0) i = 0;
                for (int n = i; n < T1.Count - 1; n++)
                {
                    float y = pDisplay.Height - n + i;
                    // Output 0 maps to x = Height and 255 to x = 0, scaled by the panel height,
                    // not its width.
                    e.Graphics.DrawLine(pO, pDisplay.Height - pDisplay.Height * O[n] / 255f, y, pDisplay.Height - pDisplay.Height * O[n + 1] / 255f, y - 1);
                    e.Graphics.DrawLine(pC, X(T1[n], pDisplay), y, X(T1[n + 1], pDisplay), y - 1);
                    e.Graphics.DrawLine(pH, X(T2[n], pDisplay), y, X(T2[n + 1], pDisplay), y - 1);

                }

            }

        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sp1.IsOpen)
            {
                sp1.DiscardInBuffer();
                sp1.DiscardOutBuffer();
                sp1.Close();
            }
        }

        private void btnLoadEEPROM_Click(object sender, EventArgs e)
        {
            if (sp1.IsOpen)
            {
                // Sends the one-letter command "l"; the device's reply arrives through
                // sp1_DataReceived.
                sp1.Write("l");
            }
        }

        private void btnSaveEEPROM_Click(object sender, EventArgs e)
        {
            if (sp1.IsOpen)
            {
                sp1.Write("e");
            }
        }

        private void cbPortGetNames()
        {

            cbPort.Items.Clear();
            cbPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());

        }

        private void cbPort_DropDown(object sender, EventArgs e)
        {

            cbPortGetNames();

        }

        /// <summary>
        /// Any open port is closed first. Only a name that exists is opened, and it is followed by
        /// a "t" command. The name is saved to settings only when opening succeeds.
        /// </summary>
        private void cbPort_TextChanged(object sender, EventArgs e)
        {

            if (sp1.IsOpen) sp1.Close();

            if (System.IO.Ports.SerialPort.GetPortNames().Contains(cbPort.Text))
            {
                sp1.PortName = cbPort.Text;

                try
                {
                    sp1.Open();
                    sp1.Write("t");
                    Global.Settings.CalibratePort = cbPort.Text;
                }
                catch (Exception ex)
                {
                    if (!cbPortSuppressError)
                        MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // A name that no longer exists clears the selection, which raises this handler
                // again with empty text.
                cbPort.Text = "";
            }

        }
        /// <summary>
        /// Shared by the three gain controls and the setpoint. Each change is framed for the
        /// device, e.g. KP at 1.25 sends "KP1.25K". Redraw runs even with no port open, so the
        /// setpoint lines move at once.
        /// </summary>
        private void nudK_ValueChanged(object sender, EventArgs e)
        {
            if (nudProcessChange)
            {
                if (sp1.IsOpen)
                {
                    if (sender == this.nudKP) sp1.Write("KP" + nudKP.Value.ToString(CultureInfo.InvariantCulture) + "K");
                    if (sender == this.nudKI) sp1.Write("KI" + nudKI.Value.ToString(CultureInfo.InvariantCulture) + "K");
                    if (sender == this.nudKD) sp1.Write("KD" + nudKD.Value.ToString(CultureInfo.InvariantCulture) + "K");
                    if (sender == this.nudSP) sp1.Write("KS" + nudSP.Value.ToString(CultureInfo.InvariantCulture) + "K");
                }
                Redraw();
            }

        }

        private void cbHeating_Click(object sender, EventArgs e)
        {

            if (sp1.IsOpen)
                sp1.Write("H");

        }

        /// <summary>
        /// Form has KeyPreview set, so every typed character reaches the device regardless of
        /// focus.
        /// </summary>
        private void Main_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (sp1.IsOpen)
            {

                sp1.Write(e.KeyChar.ToString());

            }
        }

        /// <summary>
        /// Writes one row per sample with two decimals; this relies on T1, T2 and O having equal
        /// lengths.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (sfd1.ShowDialog() == DialogResult.OK)
            {

                StreamWriter w = new StreamWriter(sfd1.FileName);

                w.WriteLine("T1,T2,Output");

                for (int n = 0; n < T1.Count; n++)
                {

                    w.WriteLine(String.Format("{0:0.00},{1:0.00},{2:0.00}", T1[n], T2[n], O[n]));

                }

                w.Close();


            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            T1.Clear();
            T2.Clear();
            O.Clear();

            Redraw();
        }

        /// <summary>
        /// Also wired to the history panel, so sender may be either panel and its own width is
        /// used.
        /// </summary>
        private void pDisplay_MouseMove(object sender, MouseEventArgs e)
        {

            if (pDisplayMouseDownLeft)
            {

                if (e.X >= 0 && e.X < ((Panel)(sender)).Width)
                {
                    // Inverse of X, e.g. x = 97 on a 194-pixel panel gives 30 °C; leaving the
                    // panel clears the reference.
                    RefTemp = 20f + ((float)e.X / (float)((Panel)sender).Width) * 20f;
                }
                else
                    RefTemp = float.NaN;

                if (!float.IsNaN(RefTemp)) ColdTemp = RefTemp;

                Redraw();
            }

            if (pDisplayMouseDownRight)
            {

                if (e.X >= 0 && e.X < ((Panel)(sender)).Width)
                {
                    // Rounds to 0.1 °C, e.g. x = 50 of 194 gives 25.15 and then 25.2. Setting the
                    // control also sends the new setpoint through nudK_ValueChanged.
                    nudSP.Value = (decimal)(Math.Round((20f + ((float)e.X / (float)((Panel)sender).Width) * 20f) * 10) / 10);
                }
                else
                    nudSP.Value = 36.0m;

                Redraw();
            }

        }

        private void pDisplay_MouseDown(object sender, MouseEventArgs e)
        {

            pDisplayMouseDownLeft = e.Button == MouseButtons.Left;
            pDisplayMouseDownRight = e.Button == MouseButtons.Right;

            // Applies the press position at once, so a click without dragging still takes effect.
            pDisplay_MouseMove(sender, e);

        }

        private void pDisplay_MouseUp(object sender, MouseEventArgs e)
        {

            pDisplayMouseDownLeft = false;
            pDisplayMouseDownRight = false;

        }

        private void pDisplay_SizeChanged(object sender, EventArgs e)
        {
            Redraw();
        }

        private void Calibrate_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Polling stops before the scanner closes, so no tick reads from a closed scanner.
            tScanners.Stop();

            if (currentScanner is SerialScanner)
                ((SerialScanner)currentScanner).Close();

            Global.SaveFormLocation(this);
        }

        private void cbScanner_DropDown(object sender, EventArgs e)
        {

            FTDIScanner.UpdateScanners();
            LoadcbScanner();

        }

        /// <summary>
        /// Switches scanners: any open serial scanner is closed, the match is opened, and its sf
        /// and os values are loaded into the controls. Those assignments raise nud_ValueChanged,
        /// which recomputes all points.
        /// </summary>
        private void cbScanner_TextChanged(object sender, EventArgs e)
        {

            uint x;
            if (uint.TryParse(cbScanner.Text, out x))
            {

                if (currentScanner is SerialScanner)
                    ((SerialScanner)currentScanner).Close();

                for (int n = 0; n < Global.Scanners.Count; n++)
                {
                    if (Global.Scanners[n].Serial == x)
                    {

                        currentScanner = Global.Scanners[n];

                        if (currentScanner is SerialScanner)
                            ((SerialScanner)currentScanner).Open();

                        nudSF0.Value = (decimal)currentScanner.sf[0];
                        nudSF2.Value = (decimal)currentScanner.sf[2];
                        nudOS0.Value = (decimal)currentScanner.os[0];
                        nudOS1.Value = (decimal)currentScanner.os[1];
                        nudOS2.Value = (decimal)currentScanner.os[2];

                        tScanners.Start();
                    }
                }

            }
            else
            {
                // Non-numeric text, such as the empty text after the list is cleared, leaves x at
                // 0 and stops polling.
                if (currentScanner is null || currentScanner.Serial != x)
                {
                    if (currentScanner is SerialScanner)
                        ((SerialScanner)currentScanner).Close();

                }
                currentScanner = null;
                tScanners.Stop();
            }
        }

        /// <summary>
        /// Same row layout as pDisplay_Paint, with left, right and ambient traces over the setpoint
        /// and ColdTemp markers.
        /// </summary>
        private void pScannerHistory_Paint(object sender, PaintEventArgs e)
        {

            e.Graphics.Clear(Color.Black);
            e.Graphics.DrawLine(Pens.Pink, X((float)nudSP.Value, splitContainer1.Panel2), 0f, X((float)nudSP.Value, splitContainer1.Panel2), splitContainer1.Panel2.Height);
            e.Graphics.DrawLine(Pens.Blue, X(ColdTemp, splitContainer1.Panel2), 0f, X(ColdTemp, splitContainer1.Panel2), splitContainer1.Panel2.Height);

            if (dpHistory.Count > 1)
            {
                int i = dpHistory.Count - splitContainer1.Panel2.Height;
                if (i < 0) i = 0;
                for (int n = i; n < dpHistory.Count - 1; n++)
                {
                    float y = splitContainer1.Panel2.Height - n + i;
                    e.Graphics.DrawLine(Pens.Lime, X(dpHistory[n].Left, splitContainer1.Panel2), y, X(dpHistory[n + 1].Left, splitContainer1.Panel2), y - 1);
                    e.Graphics.DrawLine(Pens.Red, X(dpHistory[n].Right, splitContainer1.Panel2), y, X(dpHistory[n + 1].Right, splitContainer1.Panel2), y - 1);
                    e.Graphics.DrawLine(Pens.Yellow, X(dpHistory[n].Ambient, splitContainer1.Panel2), y, X(dpHistory[n + 1].Ambient, splitContainer1.Panel2), y - 1);
                }
                // The two white lines sit just above the newest row and 50 rows below it,
                // bracketing the span btnLock_Click copies.
                e.Graphics.DrawLine(Pens.White, 0, splitContainer1.Panel2.Height - dpHistory.Count + i, splitContainer1.Panel2.Width, splitContainer1.Panel2.Height - dpHistory.Count + i);
                e.Graphics.DrawLine(Pens.White, 0, splitContainer1.Panel2.Height - dpHistory.Count + 50 + i, splitContainer1.Panel2.Width, splitContainer1.Panel2.Height - dpHistory.Count + 50 + i);
            }

        }

        /// <summary>
        /// Index 1 is a zero placeholder; Calculate reads only SF[0] and SF[2].
        /// </summary>
        private int[] SFArray()
        {

            return new int[] { (int)nudSF0.Value, 0, (int)nudSF2.Value };

        }

        /// <summary>
        /// Runs for any scale or offset change, including each arrow-button step and each value set
        /// by AdjCold or AdjHot. It recomputes every history and locked point before Redraw
        /// rebuilds the averages.
        /// </summary>
        private void nud_ValueChanged(object sender, EventArgs e)
        {

            int[] SF = SFArray();
            int[] OS = OSArray();

            for (int i = 0; i < dpHistory.Count; i++)
            {
                dpHistory[i].Calculate(SF, OS);
            }

            for (int n = 0; n < 2; n++)
            {
                for (int m = 0; m < 2; m++)
                {
                    if (dpLock[n, m] != null)
                    {
                        for (int i = 0; i < dpLock[n, m].Count; i++)
                        {
                            dpLock[n, m][i].Calculate(SF, OS);
                        }

                    }
                }
            }

            Redraw();


        }

        int[] OSArray()
        {

            return new int[] { (int)nudOS0.Value, (int)nudOS1.Value, (int)nudOS2.Value };

        }

        /// <summary>
        /// Centres the setpoint and spans ±1 °C across the width, e.g. setpoint 36 and 36.05 °C on
        /// 337 pixels gives x ≈ 176.9.
        /// </summary>
        float XH(float Temp, Panel p) /* Temperature to x position */
        {
            float XH = ((Temp - (float)nudSP.Value) / 2.0f) * p.Width + p.Width / 2.0f;
            return XH;
        }

        /// <summary>
        /// Same ±1 °C scale as XH, centred on LV instead of the setpoint.
        /// </summary>
        float XC(float Temp, Panel p, float LV) /* Temperature to x position */
        {
            float XC = ((Temp - LV) / 2.0f) * p.Width + p.Width / 2.0f;
            return XC;
        }

        /// <summary>
        /// Shared by pLH and pRH. The background turns black once an average exists. Grey lines
        /// mark the setpoint ±0.05 and ±0.10 °C.
        /// </summary>
        private void pH_Paint(object sender, PaintEventArgs e)
        {

            if ((sender == pLH && dpAvg[0, 0] != null) || (sender == pRH && dpAvg[1, 0] != null))
                e.Graphics.Clear(Color.Black);
            else
                e.Graphics.Clear(Color.FromArgb(32, 32, 32));

            if (sender == pLH || sender == pRH)
                for (int n = -2; n <= 2; n++)
                    e.Graphics.DrawLine((n == 0) ? Pens.Pink : Pens.DarkGray, XH(((float)nudSP.Value) + n * 0.05f, (Panel)sender), 0f, XH(((float)nudSP.Value) + n * 0.05f, (Panel)sender), ((Panel)sender).Height);

            if (sender == pLH && dpAvg[0, 0] != null)
            {

                e.Graphics.DrawLine(Pens.Lime, XH(dpAvg[0, 0].Left, (Panel)sender), 0f, XH(dpAvg[0, 0].Left, (Panel)sender), ((Panel)sender).Height);
                // Stretches the locked points over the full height, so a set of any length fills
                // the panel; a single point draws no segment and avoids the divide.
                for (int n = 0; n < dpLock[0, 0].Count - 1; n++)
                    e.Graphics.DrawLine(Pens.Lime, XH(dpLock[0, 0][n].Left, (Panel)sender), ((Panel)sender).Height - n * (((Panel)sender).Height / (dpLock[0, 0].Count - 1f)), XH(dpLock[0, 0][n + 1].Left, (Panel)sender), ((Panel)sender).Height - (n + 1) * (((Panel)sender).Height / (dpLock[0, 0].Count - 1f)));
            }
            if (sender == pRH && dpAvg[1, 0] != null)
            {
                e.Graphics.DrawLine(Pens.Red, XH(dpAvg[1, 0].Right, (Panel)sender), 0f, XH(dpAvg[1, 0].Right, (Panel)sender), ((Panel)sender).Height);
                for (int n = 0; n < dpLock[1, 0].Count - 1; n++)
                    e.Graphics.DrawLine(Pens.Red, XH(dpLock[1, 0][n].Right, (Panel)sender), ((Panel)sender).Height - n * (((Panel)sender).Height / (dpLock[1, 0].Count - 1f)), XH(dpLock[1, 0][n + 1].Right, (Panel)sender), ((Panel)sender).Height - (n + 1) * (((Panel)sender).Height / (dpLock[1, 0].Count - 1f)));
            }

        }

        /// <summary>
        /// Cold counterpart of pH_Paint, centred on ColdTemp instead of the setpoint.
        /// </summary>
        private void pC_Paint(object sender, PaintEventArgs e)
        {

            if ((sender == pLC && dpAvg[0, 1] != null) || (sender == pRC && dpAvg[1, 1] != null))
                e.Graphics.Clear(Color.Black);
            else
                e.Graphics.Clear(Color.FromArgb(32, 32, 32));

            if (sender == pLC || sender == pRC)
                for (int n = -2; n <= 2; n++)
                    e.Graphics.DrawLine((n == 0) ? Pens.Blue : Pens.DarkGray, XC(ColdTemp + n * 0.05f, (Panel)sender, ColdTemp), 0f, XC(ColdTemp + n * 0.05f, (Panel)sender, ColdTemp), ((Panel)sender).Height);

            if (sender == pLC && dpAvg[0, 1] != null)
            {

                e.Graphics.DrawLine(Pens.Lime, XC(dpAvg[0, 1].Left, (Panel)sender, ColdTemp), 0f, XC(dpAvg[0, 1].Left, (Panel)sender, ColdTemp), ((Panel)sender).Height);
                for (int n = 0; n < dpLock[0, 1].Count - 1; n++)
                    e.Graphics.DrawLine(Pens.Lime, XC(dpLock[0, 1][n].Left, (Panel)sender, ColdTemp), ((Panel)sender).Height - n * (((Panel)sender).Height / (dpLock[0, 1].Count - 1f)), XC(dpLock[0, 1][n + 1].Left, (Panel)sender, ColdTemp), ((Panel)sender).Height - (n + 1) * (((Panel)sender).Height / (dpLock[0, 1].Count - 1f)));
            }
            if (sender == pRC && dpAvg[1, 1] != null)
            {
                e.Graphics.DrawLine(Pens.Red, XC(dpAvg[1, 1].Right, (Panel)sender, ColdTemp), 0f, XC(dpAvg[1, 1].Right, (Panel)sender, ColdTemp), ((Panel)sender).Height);
                for (int n = 0; n < dpLock[1, 1].Count - 1; n++)
                    e.Graphics.DrawLine(Pens.Red, XC(dpLock[1, 1][n].Right, (Panel)sender, ColdTemp), ((Panel)sender).Height - n * (((Panel)sender).Height / (dpLock[1, 1].Count - 1f)), XC(dpLock[1, 1][n + 1].Right, (Panel)sender, ColdTemp), ((Panel)sender).Height - (n + 1) * (((Panel)sender).Height / (dpLock[1, 1].Count - 1f)));
            }

        }

        /// <summary>
        /// Panels and lock buttons share this handler. The first index picks left or right and the
        /// second hot or cold, and any earlier set for that slot is replaced.
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {

            if (dpHistory.Count > 1)
            {

                List<DataPoint> d = null;
                if (sender == btnLockLH || sender == pLH)
                    d = dpLock[0, 0] = new List<DataPoint>();
                if (sender == btnLockRH || sender == pRH)
                    d = dpLock[1, 0] = new List<DataPoint>();
                if (sender == btnLockLC || sender == pLC)
                    d = dpLock[0, 1] = new List<DataPoint>();
                if (sender == btnLockRC || sender == pRC)
                    d = dpLock[1, 1] = new List<DataPoint>();

                // Copies up to 50 points ending one before the newest, e.g. 60 points gives
                // indexes 9–58. The lock holds the same objects as dpHistory, but clearing the
                // history leaves it intact.
                if (!(d is null))
                    for (int i = dpHistory.Count - 50 - 1; i < dpHistory.Count - 1; i++)
                        if (i >= 0)
                            d.Add(dpHistory[i]);

                Redraw();

            }

        }

        /// <summary>
        /// Press-and-hold stepping: tButtons repeats the step until the mouse is released.
        /// </summary>
        private void btnSTD_MouseDown(object sender, MouseEventArgs e)
        {

            curButton = sender as Button;

            tButtons.Start();

        }

        private void btnSTD_MouseUp(object sender, MouseEventArgs e)
        {

            tButtons.Stop();
            curButton = null;

        }

        private void tButtons_Tick(object sender, EventArgs e)
        {

            if (!(curButton is null))
            {

                // On the hot panels "<" raises the scale factor, which lowers the computed
                // temperature for a positive raw difference. On the cold panels "<" lowers the
                // offset. Either way the trace moves left.
                if (curButton == btnLHD) nudSF0.Value++;
                if (curButton == btnLHU) nudSF0.Value--;
                if (curButton == btnRHD) nudSF2.Value++;
                if (curButton == btnRHU) nudSF2.Value--;
                if (curButton == btnLCD) nudOS0.Value--;
                if (curButton == btnLCU) nudOS0.Value++;
                if (curButton == btnRCD) nudOS2.Value--;
                if (curButton == btnRCU) nudOS2.Value++;

            }

        }

        /// <summary>
        /// Saves only when all four locks exist.
        /// </summary>
        private void btnSaveSamples_Click(object sender, EventArgs e)
        {

            if (!(dpLock[0, 0] is null || dpLock[0, 1] is null || dpLock[1, 0] is null || dpLock[1, 1] is null))
            {

                // Suggests a file name from the current short time with colons and spaces removed.
                sfdSamp.FileName = DateTime.Now.ToShortTimeString().Replace(":", "").Replace(" ", "") + ".dat";

                if (sfdSamp.ShowDialog() == DialogResult.OK)
                {

                    using (StreamWriter outFile = new StreamWriter(sfdSamp.FileName))
                    {

                        int count = dpLock[0, 0].Count;
                        count = Math.Max(dpLock[0, 1].Count, count);
                        count = Math.Max(dpLock[1, 0].Count, count);
                        count = Math.Max(dpLock[1, 1].Count, count);
                        // Each row holds 16 values: four raw counts for each slot in the order LH,
                        // LC, RH, RC. Shorter sets are padded with "0,0,0,0".
                        for (int i = 0; i < count; i++)
                        {

                            for (int lr = 0; lr < 2; lr++)
                            {
                                for (int hc = 0; hc < 2; hc++)
                                {
                                    if (i < dpLock[lr, hc].Count)
                                        outFile.Write(dpLock[lr, hc][i].OutputRaw());
                                    else
                                        outFile.Write("0,0,0,0");
                                    if (!(lr == 1 && hc == 1)) outFile.Write(",");
                                }
                            }
                            outFile.WriteLine();
                        }

                        outFile.Close();

                    }

                }

            }

        }

        private void btnClearBuffer_Click(object sender, EventArgs e)
        {
            dpHistory.Clear();
            Redraw();
        }

        /// <summary>
        /// Replaces all four locks with the file's contents. Each row is split by the same slot
        /// order the save uses, at index lr*8 + hc*4.
        /// </summary>
        private void btnLoadSamples_Click(object sender, EventArgs e)
        {
            if (ofdSamp.ShowDialog() == DialogResult.OK)
            {

                dpLock[0, 0] = new List<DataPoint>();
                dpLock[0, 1] = new List<DataPoint>();
                dpLock[1, 0] = new List<DataPoint>();
                dpLock[1, 1] = new List<DataPoint>();

                using (StreamReader inFile = new StreamReader(ofdSamp.FileName))
                {

                    while (!inFile.EndOfStream)
                    {
                        string line = inFile.ReadLine();
                        string[] ln = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int lr = 0; lr < 2; lr++)
                        {
                            for (int hc = 0; hc < 2; hc++)
                            {
                                int[] dp = new int[4];
                                bool validDP = true;
                                for (int i = 0; i < 4; i++)
                                {
                                    validDP &= int.TryParse(ln[lr * 8 + hc * 4 + i], out dp[i]);
                                    // Any zero or unparseable count drops that slot's point, which
                                    // also drops the zero padding written by save.
                                    validDP &= dp[i] > 0;
                                }
                                if (validDP)
                                    dpLock[lr, hc].Add(new DataPoint(dp));

                            }
                        }

                    }

                    inFile.Close();

                }

                // Loaded points carry only raw counts; this computes their temperatures and
                // redraws.
                nud_ValueChanged(sender, EventArgs.Empty);

            }
        }

        /// <summary>
        /// Inverts DataPoint.Calculate to find the offset that puts each cold average exactly at
        /// ColdTemp. Example: ColdTemp 26 gives 1179.648 after converting to °F, scaling and
        /// subtracting 2048. With ambient term a = 2 and raw difference 500 at SF 1000 (scaled term
        /// 250), that leaves 927.648, set as 928.
        /// </summary>
        void AdjCold()
        {

            for (int lr = 0; lr < 2; lr++)
                if (!(dpAvg[lr, 1] is null))
                {
                    double a = (((double)dpAvg[lr, 1].Raw[1]) - ((double)dpAvg[lr, 1].Raw[3])) / 2.0; // Ambient
                    a = ((a - 204.8)) * 10.0 + (double)nudOS1.Value;

                    double CA = ((double)ColdTemp * 9.0 / 5.0 + 32.0) * 40.96 - 2048.0 - (double)a - ((((double)dpAvg[lr, 1].Raw[lr * 2 + 0] - (double)dpAvg[lr, 1].Raw[3]) / 2.0) * 1000.0 / (double)((lr == 0 ? nudSF0 : nudSF2).Value));


                    // Rounded, because the offset controls hold whole numbers.
                    if (lr == 0)
                        nudOS0.Value = Convert.ToDecimal(Math.Round(CA)); ;
                    if (lr == 1)
                        nudOS2.Value = Convert.ToDecimal(Math.Round(CA)); ;

                }
        }

        /// <summary>
        /// Solves Calculate for the scale factor that puts each hot average at the setpoint.
        /// Example: setpoint 36 gives 1916.928. With a = 2 and offset 928 that leaves 986.928, and
        /// a raw difference of 2000 gives 2000000 / 1973.856 ≈ 1013.
        /// </summary>
        void AdjHot()
        {

            for (int lr = 0; lr < 2; lr++)
                if (!(dpAvg[lr, 0] is null))
                {
                    double a = (((double)dpAvg[lr, 0].Raw[1]) - ((double)dpAvg[lr, 0].Raw[3])) / 2.0; // Ambient
                    a = ((a - 204.8)) * 10.0 + (double)nudOS1.Value;

                    double SFA =
                        1000.0 / (
                        (((double)nudSP.Value * 9.0 / 5.0 + 32.0) * 40.96 - 2048.0 - (double)a - (double)(lr == 0 ? nudOS0 : nudOS2).Value) *
                        2.0 / (
                        ((double)dpAvg[lr, 0].Raw[lr * 2 + 0] - (double)dpAvg[lr, 0].Raw[3])
                        )
                        )
                        ;

                    if (lr == 0)
                        nudSF0.Value = Convert.ToDecimal(Math.Round(SFA));
                    if (lr == 1)
                        nudSF2.Value = Convert.ToDecimal(Math.Round(SFA));

                }


        }

        private void btnCold_Click(object sender, EventArgs e)
        {

            AdjCold();

            Redraw();

        }

        private void btnHot_Click(object sender, EventArgs e)
        {

            AdjHot();

            Redraw();

        }

        /// <summary>
        /// Needs all four averages. Cold uses the current scale factor and hot uses the current
        /// offset, so ten alternating passes let both settle together.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {

            bool bLocksSet = true;

            for (int lr = 0; lr < 2; lr++)
                for (int hc = 0; hc < 2; hc++)
                    bLocksSet &= (!(dpAvg[lr, hc] is null));

            if (bLocksSet)
            {

                for (int i = 0; i < 10; i++)
                {
                    AdjCold();
                    AdjHot();
                }

                Redraw();

            }

        }

        /// <summary>
        /// Central refresh, also posted from the serial thread. Each lock is averaged per raw count
        /// with integer division, e.g. 1000 and 1001 give 1000, and the average is recalculated
        /// with the current controls before the four panels repaint.
        /// </summary>
        void Redraw()
        {

            pDisplay.Invalidate();
            splitContainer1.Panel2.Invalidate();

            int[] SF = SFArray();
            int[] OS = OSArray();

            for (int lr = 0; lr < 2; lr++)
                for (int hc = 0; hc < 2; hc++)
                {
                    if (!(dpLock[lr, hc] is null) && dpLock[lr, hc].Count > 0)
                    {
                        int[] avg = new int[4];
                        for (int i = 0; i < dpLock[lr, hc].Count; i++)
                            for (int j = 0; j < 4; j++)
                                avg[j] += dpLock[lr, hc][i].Raw[j];
                        for (int j = 0; j < 4; j++)
                            avg[j] /= dpLock[lr, hc].Count;

                        dpAvg[lr, hc] = new DataPoint(avg);
                        dpAvg[lr, hc].Calculate(SF, OS);

                    }
                    else
                    {
                        dpAvg[lr, hc] = null;
                    }
                }

            pLC.Invalidate();
            pLH.Invalidate();
            pRC.Invalidate();
            pRH.Invalidate();

        }

        /// <summary>
        /// Ticks every 20 ms. Stopping the timer during the read loop keeps another tick from
        /// starting inside this one, for example while the error message box is open.
        /// </summary>
        private void tScanners_Tick(object sender, EventArgs e)
        {

            FTDIScanner.UpdateScanners();

            if (!(currentScanner is null))
            {

                tScanners.Stop();

                // When FoundT reports true, the scanner gets "F" and partial samples are dropped,
                // so the next average starts fresh.
                if (currentScanner.FoundT())
                {
                    currentScanner.Write("F");
                    dataPointsBuffer.Clear();
                }

                line = "-";
                // Drains lines until Readln returns an empty string or throws.
                while (!(line == ""))
                {

                    try
                    {
                        // Emptied first, so a read that throws ends the loop.
                        line = "";
                        line = currentScanner.Readln();
                        if (!(line is null || line == ""))
                        {
                            if (line.Trim().StartsWith("Power = "))
                            {
                                // Hex count after the eight-character prefix, scaled by 6.6/4096,
                                // e.g. "Power = 0800" gives 3.3.
                                Global.lastVoltage = ((float)Convert.ToUInt16(line.Trim().Substring(8), 16) * 6.6f) / 4096.0f;
                            }
                            // A sample line is "D" followed by four 4-digit hex counts, 17
                            // characters in all.
                            if (line.StartsWith("D") && line.Length == 17)
                            {
                                DataPoint dp = new DataPoint(line);
                                if (dp.DataOK)
                                {
                                    dataPointsBuffer.Add(dp);
                                }
                                if (dataPointsBuffer.Count > 9)
                                {

                                    DataPoint avg = new DataPoint();

                                    for (int i = 0; i < dataPointsBuffer.Count; i++)
                                        dataPointsBuffer[i].Calculate(SFArray(), OSArray());

                                    for (int j = 0; j < 4; j++)
                                    {
                                        for (int i = 0; i < dataPointsBuffer.Count; i++)
                                            avg.Raw[j] += dataPointsBuffer[i].Raw[j];
                                        avg.Raw[j] /= (ushort)dataPointsBuffer.Count;
                                    }
                                    // The first nonzero ambient and reference averages are latched
                                    // and reused for every later point; nothing here resets them.
                                    if (Amb != 0)
                                    {
                                        avg.Raw[1] = Amb;
                                    }
                                    else
                                    {
                                        Amb = avg.Raw[1];
                                    }
                                    if (Ref != 0)
                                    {
                                        avg.Raw[3] = Ref;
                                    }
                                    else
                                    {
                                        Ref = avg.Raw[3];
                                    }
                                    avg.Calculate(SFArray(), OSArray());

                                    dpHistory.Add(avg);

                                    lTemps.Text = string.Format("Left:\t{0:0.00}\r\nRight:\t{1:0.00}\r\nAmb:\t{2:0.00}\r\nACount:\t{3}\r\nRCount:\t{4}",
                                        avg.Left, avg.Right, avg.Ambient, avg.Raw[1], avg.Raw[3]);

                                    dataPointsBuffer.Clear();

                                    Redraw();
                                }

                            }
                        }
                    }
                    catch (FormatException)
                    {
                        // Ten format errors in a row or spread out raise one message and restart
                        // the count.
                        formatExceptionCount++;
                        if (formatExceptionCount >= 10)
                        {
                            MessageBox.Show("Data Error");
                            formatExceptionCount = 0;
                        }

                    }
                    catch (Exception) { }
                }

                tScanners.Start();
            }
        }

        /// <summary>
        /// Raw holds four counts used as left, ambient, right and reference (indexes 0–3);
        /// temperatures stay NaN until Calculate runs.
        /// </summary>
        private class DataPoint
        {
            public bool DataOK;
            public ushort[] Raw = new ushort[4];
            public float Left = float.NaN;
            public float Ambient = float.NaN;
            public float Right = float.NaN;

            public DataPoint()
            {
                DataOK = true;
            }

            /// <summary>
            /// Reads four 4-digit hex fields after the leading character; DataOK turns false if any
            /// field fails to parse.
            /// </summary>
            public DataPoint(string s)
            {
                DataOK = true;
                for (int i = 0; i < 4; i++)
                    DataOK &= ushort.TryParse(s.Substring(1 + i * 4, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Raw[i]);
            }

            public DataPoint(int[] d)
            {
                for (int i = 0; i < 4; i++)
                    Raw[i] = (ushort)d[i];
                DataOK = true;
            }

            /// <summary>
            /// Temperatures are measured against the reference count, Raw[3]. Ambient stays in
            /// linear units until the end because Left and Right add it before conversion. Example:
            /// raw 1500, 1410, -, 1000 with SF 1000, OS 928 and 0 gives ambient 2, left 2202, and
            /// then 26.00 °C left and 10.03 °C ambient.
            /// </summary>
            public void Calculate(int[] SF, int[] OS)
            {
                Ambient = ((float)Raw[1] - (float)Raw[3]) / 2f;
                Ambient = (Ambient - 204.8f) * 10f + OS[1];
                Left = ((float)Raw[0] - (float)Raw[3]) / 2f;
                Right = ((float)Raw[2] - (float)Raw[3]) / 2f;
                Left = Left * 1000f / SF[0];
                Left = Left + 1024f + OS[0];
                Right = Right * 1000f / SF[2];
                Right = Right + 1024f + OS[2];
                Left = ((Left + Ambient + 1024f) / 40.96f - 32f) * 5f / 9f;
                Right = ((Right + Ambient + 1024f) / 40.96f - 32f) * 5f / 9f;
                Ambient = ((Ambient + 2048f) / 40.96f - 32f) * (5f / 9f);
            }

            /// <summary>
            /// Four decimal counts separated by commas, the layout btnLoadSamples parses.
            /// </summary>
            public string OutputRaw()
            {
                return Raw[0].ToString() + "," + Raw[1].ToString() + "," + Raw[2].ToString() + "," + Raw[3].ToString();
            }
        }
    }
}
