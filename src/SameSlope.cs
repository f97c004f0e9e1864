/*
 * Compares the slope profiles of the scans checked in a list and shades the position ranges where
 * all of them agree, in three columns: left, middle (delta) and right. Checking a scan rebuilds
 * the shared selectedScans list and calls Redraw. Redraw runs Recalc, which turns each scan's Data
 * into step differences (Slopes) and finds the runs where IsSame holds; it then paints runs,
 * graphs, slope curves and break lines into pbDisplay's bitmap through the cached Graphics g.
 * Place Lines copies the run boundaries into the patient's Breaks and saves them. Nothing is drawn
 * until Load has filled the list and offsets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralmetra
{
    public partial class SameSlope : Form
    {
        /// <summary>
        /// One entry per patient scan, in Global.patient.Scans order, so an item index is also a
        /// scan index. It is built in code and placed above the Place Lines button.
        /// </summary>
        private readonly ColorCheckedListBox clbScans;
        /// <summary>
        /// False while the code itself changes check states, so ClbScans_ItemCheck neither recurses
        /// nor rebuilds the selection in the middle of an update.
        /// </summary>
        private bool processCheckChange = true;

        /// <summary>
        /// Load adds one zero per patient scan. Redraw treats a non-empty list as the sign that
        /// Load has run.
        /// </summary>
        private readonly List<int> offsets = new List<int>();
        /// <summary>
        /// The caller's list, edited in place. After Load and after every check change it holds
        /// exactly the checked scans, in list order.
        /// </summary>
        private readonly List<ScanClass> selectedScans;
        /// <summary>
        /// One 3-row slope array per selected scan, in selectedScans order. Recalc rebuilds it on
        /// every Redraw.
        /// </summary>
        private readonly List<float[,]> scanSlopes = new List<float[,]>();

        /// <summary>
        /// Draws into pbDisplay.Image. It is recreated together with the bitmap whenever the
        /// picture box size changes.
        /// </summary>
        private Graphics g;

        /// <summary>
        /// Longest and shortest Length among the selected scans. maxlen sets the shared vertical
        /// scale; minlen bounds the positions that are compared.
        /// </summary>
        private int maxlen = int.MinValue;
        private int minlen = int.MaxValue;

        /// <summary>
        /// Largest absolute step in rows 0 and 1, and separately in row 2, over all selected scans.
        /// Slope curves are scaled by these so the largest slope reaches the column edge.
        /// </summary>
        private float slopeMaxDT = float.MinValue;
        private float slopeMaxDelta = float.MinValue;

        /// <summary>
        /// For each row (0 left, 1 right, 2 delta), a flat list of start and end position pairs
        /// where all scans agree. For example, [7, 15, 30, 41] holds two runs.
        /// </summary>
        private readonly List<int>[] sameAreas = new List<int>[] { new List<int>(), new List<int>(), new List<int>() };
        /// <summary>
        /// Alpha 64 keeps the shaded runs from hiding the graphs drawn over them.
        /// </summary>
        private readonly Brush matchBrush = new SolidBrush(Color.FromArgb(64, 255, 255, 0));

        public SameSlope(List<ScanClass> SelectedScans)
        {
            InitializeComponent();
            // The list is anchored on all four sides, so it stretches with the panel. It ends 6
            // pixels above the Place Lines button.
            Global.LoadFormLocation(this, true);

            clbScans = new ColorCheckedListBox
            {
                Parent = splitStat.Panel1,
                Location = new Point(0, 0),
                Size = new Size(splitStat.Panel1.Width, btnPlaceLines.Top - 6),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                CheckOnClick = false
            };
            clbScans.ItemCheck += ClbScans_ItemCheck;
            clbScans.SelectedIndexChanged += ClbScans_SelectedIndexChanged;

            // Keeps the caller's list itself, so later edits by Load and ClbScans_ItemCheck reach
            // the caller.
            selectedScans = SelectedScans;

            Icon = Properties.Resources.ralmetraIcon;
        }
        private void ClbScans_SelectedIndexChanged(object sender, EventArgs e)
        {
            clbScans.Invalidate();
        }

        private void ClbScans_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is stored. The state is applied here at once so
            // CheckedIndices is current, and the guard stops the nested ItemCheck that
            // SetItemCheckState raises.
            if (processCheckChange)
            {
                processCheckChange = false;
                clbScans.SetItemCheckState(e.Index, e.NewValue);

                selectedScans.Clear();
                // List indices match Global.patient.Scans indices because Load added every scan in
                // order.
                for (int i = 0; i < clbScans.CheckedIndices.Count; i++) selectedScans.Add(Global.patient.Scans[clbScans.CheckedIndices[i]]);

                clbScans.Invalidate();
                Redraw();
                processCheckChange = true;
            }
        }

        /// <summary>
        /// ResizeEnd is not raised when the window is maximized or restored. These system commands
        /// are caught after normal handling, and ResizeEnd is raised by hand so the form redraws at
        /// its new size.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MAXIMIZE = 0xF030;
            const int SC_RESTORE = 0xF120;
            if (m.Msg == WM_SYSCOMMAND)
            {
                // The system uses the low four bits of wParam, so they are masked off before the
                // command is compared.
                if ((m.WParam.ToInt64() & 0xFFF0) == SC_MAXIMIZE || (m.WParam.ToInt64() & 0xFFF0) == SC_RESTORE)
                {
                    OnResizeEnd(EventArgs.Empty);
                }
            }
        }
        private void SameSlope_ResizeEnd(object sender, EventArgs e)
        {
            Redraw();
        }

        /// <summary>
        /// Takes rows 0 and 1 of input as differences between neighbouring columns (current minus
        /// next) and adds row 2 as row 1 minus row 0. It widens maxDT and maxDelta with the
        /// absolute values found, and the output has one column fewer than input. Example: rows
        /// [5,3,4] and [2,2,6] give [2,-1], [0,-4] and [-2,-3], which raise maxDT to 4 and maxDelta
        /// to 3.
        /// </summary>
        private float[,] Slopes(float[,] input, ref float maxDT, ref float maxDelta)
        {
            float[,] output = new float[3, input.GetLength(1) - 1];
            for (int loc = 0; loc < input.GetLength(1) - 1; loc++)
            {
                for (int i = 0; i < 2; i++)
                {
                    output[i, loc] = input[i, loc] - input[i, loc + 1];
                    maxDT = Math.Max(Math.Abs(output[i, loc]), maxDT);
                }
                output[2, loc] = output[1, loc] - output[0, loc];
                maxDelta = Math.Max(Math.Abs(output[2, loc]), maxDelta);
            }
            return output;
        }

        /// <summary>
        /// Returns the smallest value of row Index at position Loc across all scans. With no scans
        /// it returns float.MaxValue.
        /// </summary>
        private float Min(List<float[,]> Slopes, int Index, int Loc)
        {
            float min = float.MaxValue;
            for (int i = 0; i < Slopes.Count; i++) min = Math.Min(min, Slopes[i][Index, Loc]);
            return min;
        }
        /// <summary>
        /// Decides whether all scans agree at one position of one row. Normally every neighbouring
        /// pair must have the same Math.Sign, which chains to all scans sharing one sign, with zero
        /// counted apart. With Relative checked, the spread (max minus min) must instead be within
        /// the threshold. Example: 0.02, 0.05 and 0.03 with a threshold of 0.010 pass on sign but
        /// fail on spread 0.03.
        /// </summary>
        private bool IsSame(List<float[,]> Slopes, int Index, int Loc)
        {
            if (Slopes.Count == 0)
            {
                return false;
            }

            // With a single scan the loop never runs and All stays true. In relative mode max
            // minus min then overflows to negative infinity, so one scan always counts as the
            // same.
            bool All = true;
            float min = float.MaxValue;
            float max = float.MinValue;

            for (int i = 0; i < Slopes.Count - 1; i++)
            {
                // A Loc past the end of any slope array gives false, so runs stop where the
                // shortest array ends.
                if (Loc >= Slopes[i].GetLength(1) || Loc >= Slopes[i + 1].GetLength(1)) return false;
                max = Math.Max(max, Math.Max(Slopes[i][Index, Loc], Slopes[i + 1][Index, Loc]));
                min = Math.Min(min, Math.Min(Slopes[i][Index, Loc], Slopes[i + 1][Index, Loc]));
                All &= Math.Sign(Slopes[i][Index, Loc]) == Math.Sign(Slopes[i + 1][Index, Loc]);
            }

            if (cbRealtive.Checked) All = max - min <= (float)nudThreshold.Value;

            return All;
        }

        /// <summary>
        /// Must run before sameAreas and scanSlopes are read. Redraw calls it on every pass, so
        /// both follow the current selection and options.
        /// </summary>
        private void Recalc()
        {
            scanSlopes.Clear();
            for (int i = 0; i < 3; i++) sameAreas[i].Clear();
            maxlen = int.MinValue;
            // With nothing selected, minlen is 0 and the run search below checks no positions.
            if (selectedScans.Count > 0)
                minlen = int.MaxValue;
            else
                minlen = 0;
            for (int i = 0; i < selectedScans.Count; i++)
            {
                maxlen = Math.Max(selectedScans[i].Length, maxlen);
                minlen = Math.Min(selectedScans[i].Length, minlen);
            }

            // Reset to 0, so Slopes raises them only to actual absolute values.
            slopeMaxDT = 0;
            slopeMaxDelta = 0;
            for (int i = 0; i < selectedScans.Count; i++)
            {
                float[,] slopes = Slopes(selectedScans[i].Data, ref slopeMaxDT, ref slopeMaxDelta);
                scanSlopes.Add(slopes);
            }
            // Walks positions 0 to minlen / 2 - 2. It records a start at the first matching
            // position and an end at the last match before a mismatch, toggling same at each
            // change.
            for (int i = 0; i < 3; i++)
            {
                int loc = 0;
                bool same = false;
                for (; loc < minlen / 2 - 1; loc++)
                {
                    if (same != IsSame(scanSlopes, i, loc))
                    {
                        if (same) sameAreas[i].Add(loc - 1);
                        else sameAreas[i].Add(loc);
                        same = !same;
                    }
                }
                // A run still open at the end is closed at the last position checked.
                if (sameAreas[i].Count % 2 == 1) sameAreas[i].Add(minlen / 2 - 2);
                // Drops runs whose end minus start is below 3. Pairs are walked backward so
                // earlier indices stay valid, and removing at j * 2 twice takes the start and then
                // the end that slides into its place. Example: [2, 4, 7, 15] loses the 2..4 pair
                // and leaves [7, 15].
                for (int j = sameAreas[i].Count / 2 - 1; j >= 0; j--)
                {
                    if (sameAreas[i][j * 2 + 1] - sameAreas[i][j * 2] < 3)
                    {
                        sameAreas[i].RemoveAt(j * 2);
                        sameAreas[i].RemoveAt(j * 2);
                    }
                }
            }
        }

        private void VertLine(Graphics g, Pen p, float x)
        {
            g.DrawLine(p, x, 0, x, pbDisplay.Image.Height);
        }

        /// <summary>
        /// Paints layers in order, each over the earlier ones: column dividers, shaded runs, the
        /// optional grid, zero lines or the threshold band, scans from last to first, the minimum
        /// slope curves again, and the stored break lines.
        /// </summary>
        private void Redraw()
        {
            // The bitmap and its Graphics are replaced together, old ones first disposed, so g
            // always draws into the image that is shown.
            if (pbDisplay.Image == null || pbDisplay.Image.Size != pbDisplay.Size)
            {
                pbDisplay.Image?.Dispose();
                pbDisplay.Image = new Bitmap(pbDisplay.Width, pbDisplay.Height);
                g?.Dispose();
                g = Graphics.FromImage(pbDisplay.Image);
            }

            // Before Load fills offsets, only the bitmap is kept in step with the size.
            if (selectedScans != null && offsets.Count > 0)
            {
                Recalc();

                g.Clear(Color.Black);

                if (selectedScans.Count > 0)
                {
                    g.DrawLine(Pens.White, pbDisplay.Width / 3f, 0, pbDisplay.Image.Width / 3f, pbDisplay.Image.Height);
                    g.DrawLine(Pens.White, pbDisplay.Width * 2f / 3f, 0, pbDisplay.Image.Width * 2f / 3f, pbDisplay.Image.Height);

                    Pen p;
                    for (int i = 0; i < 3; i++)
                    {
                        float left, right;
                        // Row 0 goes to the left third, row 1 to the right third and row 2 to the
                        // middle third. This matches where DrawScan puts the Left, Right and Delta
                        // views below.
                        switch (i)
                        {
                            case 0:
                                left = 0;
                                right = pbDisplay.Image.Width / 3f;
                                break;
                            case 1:
                                left = pbDisplay.Width * 2f / 3;
                                right = pbDisplay.Image.Width;
                                break;
                            case 2:
                                left = pbDisplay.Width / 3f;
                                right = pbDisplay.Image.Width * 2f / 3;
                                break;
                            default:
                                left = 0;
                                right = 0;
                                break;
                        }

                        // Position k maps to height times (2k + 1) / (maxlen - 2) in integer
                        // arithmetic. With height 224 and maxlen 50, a run from 7 to 15 spans y 70
                        // to 144, in line with the slope curves' (k + 0.5) * 2.
                        for (int j = 0; j < sameAreas[i].Count / 2; j++)
                        {
                            g.FillRectangle(matchBrush,
                                RectangleF.FromLTRB(left, pbDisplay.Height * (sameAreas[i][j * 2] * 2 + 1) / (maxlen - 2),
                                right, pbDisplay.Height * (sameAreas[i][j * 2 + 1] * 2 + 1) / (maxlen - 2)));
                        }
                    }

                    // Lines fall at height times 2i / (maxlen - 2), so each position's point sits
                    // midway between two grid lines.
                    if (cbGrid.Checked) for (int i = 0; i < maxlen; i++) g.DrawLine(Pens.White, 0, pbDisplay.Height * (i * 2) / (maxlen - 2), pbDisplay.Width, pbDisplay.Height * (i * 2) / (maxlen - 2));

                    if (cbSlopes.Checked)
                    {
                        // Draws the minimum slope of all scans and that minimum plus the
                        // threshold. A position counts as the same only when every scan lies
                        // between the two. x is the slope divided by its maximum, times a sixth of
                        // the width, plus the column centre; with width 600, a slope of maxDT / 2
                        // lands at 150.
                        if (cbRealtive.Checked)
                        {
                            for (int loc = 0; loc < minlen / 2 - 2; loc++)
                            {
                                g.DrawLine(Pens.Blue,
                                    (Min(scanSlopes, 0, loc) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    (Min(scanSlopes, 0, loc + 1) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                                g.DrawLine(Pens.Blue,
                                    (Min(scanSlopes, 2, loc) / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    (Min(scanSlopes, 2, loc + 1) / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                                g.DrawLine(Pens.Blue,
                                    (Min(scanSlopes, 1, loc) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    (Min(scanSlopes, 1, loc + 1) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                                g.DrawLine(Pens.Blue,
                                    ((Min(scanSlopes, 0, loc) + (float)nudThreshold.Value) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    ((Min(scanSlopes, 0, loc + 1) + (float)nudThreshold.Value) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                                g.DrawLine(Pens.Blue,
                                    ((Min(scanSlopes, 2, loc) + (float)nudThreshold.Value) / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    ((Min(scanSlopes, 2, loc + 1) + (float)nudThreshold.Value) / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                                g.DrawLine(Pens.Blue,
                                    ((Min(scanSlopes, 1, loc) + (float)nudThreshold.Value) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    ((Min(scanSlopes, 1, loc + 1) + (float)nudThreshold.Value) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                            }
                        }
                        else
                        {
                            // Marks zero slope at the centres of the left and right columns.
                            VertLine(g, Pens.White, pbDisplay.Image.Width / 6f);
                            VertLine(g, Pens.White, pbDisplay.Image.Width * 5f / 6f);
                        }
                        // These values are the slopes that reach a column edge: slopeMaxDT for the
                        // left and right columns, slopeMaxDelta for the middle.
                        g.DrawString(slopeMaxDT.ToString("0.000"), Font, Brushes.White, 0, 0);
                        g.DrawString(slopeMaxDelta.ToString("0.000"), Font, Brushes.White, pbDisplay.Image.Width / 3f, 0);
                    }

                    // Scans are drawn from last to first, so the first selected scan ends up on
                    // top.
                    for (int index = selectedScans.Count - 1; index >= 0; index--)
                    {
                        // Composite and pattern scans keep their own colours. Other scans take the
                        // overlay colour for their index, and those past the tenth fall back to
                        // light grey.
                        if (selectedScans[index].Composite) p = new Pen(Global.Settings.ColorComposite, Global.Settings.LineGraphWidth);
                        else if (selectedScans[index].Pat) p = new Pen(Global.Settings.ColorPattern, Global.Settings.LineGraphWidth);
                        else if (index < 10) p = new Pen(Global.Settings.ColorOverlay[index], Global.Settings.LineGraphWidth);
                        else p = new Pen(Color.LightGray, Global.Settings.LineGraphWidth);

                        if (cbGraphs.Checked)
                        {
                            // Every scan gets the same maxlen, so scans of different length share
                            // one vertical scale.
                            selectedScans[index].DrawScan(ViewType.Left, p, g, maxlen,
                                0, 0, pbDisplay.Image.Width / 3f, pbDisplay.Image.Height);
                            selectedScans[index].DrawScan(ViewType.Delta, p, g, maxlen,
                                pbDisplay.Image.Width / 3f, 0, pbDisplay.Image.Width / 3f, pbDisplay.Image.Height, true);
                            selectedScans[index].DrawScan(ViewType.Right, p, g, maxlen,
                                pbDisplay.Image.Width * 2 / 3f, 0, pbDisplay.Image.Width / 3f, pbDisplay.Image.Height);
                        }
                        if (cbSlopes.Checked)
                        {
                            // Slope curves use a 1-pixel pen after the graphs used the configured
                            // width.
                            p.Width = 1;
                            // scanSlopes[index] belongs to selectedScans[index] because Recalc
                            // built both lists in the same order.
                            for (int loc = 0; loc < selectedScans[index].Length / 2 - 2; loc++)
                            {
                                g.DrawLine(p,
                                    (scanSlopes[index][0, loc] / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    (scanSlopes[index][0, loc + 1] / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                                g.DrawLine(p,
                                    (scanSlopes[index][2, loc] / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    (scanSlopes[index][2, loc + 1] / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                                g.DrawLine(p,
                                    (scanSlopes[index][1, loc] / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                    pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                    (scanSlopes[index][1, loc + 1] / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                    pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                            }
                        }
                    }
                    // The minimum curves are drawn again after the scans so they stay on top. The
                    // threshold curves stay underneath.
                    if (cbSlopes.Checked && cbRealtive.Checked)
                    {
                        for (int loc = 0; loc < minlen / 2 - 2; loc++)
                        {
                            g.DrawLine(Pens.Blue,
                                (Min(scanSlopes, 0, loc) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                (Min(scanSlopes, 0, loc + 1) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 6f,
                                pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                            g.DrawLine(Pens.Blue,
                                (Min(scanSlopes, 2, loc) / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                (Min(scanSlopes, 2, loc + 1) / slopeMaxDelta) * pbDisplay.Image.Width / 6 + pbDisplay.Width / 2f,
                                pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                            g.DrawLine(Pens.Blue,
                                (Min(scanSlopes, 1, loc) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                pbDisplay.Height * (loc + 0.5f) * 2 / (maxlen - 2),
                                (Min(scanSlopes, 1, loc + 1) / slopeMaxDT) * pbDisplay.Image.Width / 6 + pbDisplay.Width * 5f / 6f,
                                pbDisplay.Height * (loc + 1.5f) * 2 / (maxlen - 2));
                        }
                    }

                    // Stored break values are scaled against maxlen - 2 to a height. Side 0 draws
                    // in the left third, side 1 in the right third and side 2 in the middle, as
                    // the runs do.
                    for (int side = 0; side < 3; side++)
                    {
                        for (int i = 0; i < Global.patient.Breaks[side].Count; i++)
                        {
                            float loc = Global.patient.Breaks[side][i] / ((maxlen - 2) / 12.8f) * pbDisplay.Image.Height;
                            g.DrawLine(new Pen(Global.Settings.ColorBreakLines),
                                (side == 1 ? 2 : (side == 0 ? 0 : 1)) * pbDisplay.Width / 3f, loc,
                                (side == 1 ? 3 : (side == 0 ? 1 : 2)) * pbDisplay.Image.Width / 3f, loc);
                        }
                    }
                }
                // Drawing into the Image does not repaint the box, so it is invalidated.
                pbDisplay.Invalidate();
            }
        }

        /// <summary>
        /// Fills the list with every patient scan while the guard is off, then rebuilds
        /// selectedScans in list order. This keeps only the passed scans that belong to the
        /// patient.
        /// </summary>
        private void SameSlope_Load(object sender, EventArgs e)
        {
            pbDisplay.Image = new Bitmap(pbDisplay.Width, pbDisplay.Height);
            g = Graphics.FromImage(pbDisplay.Image);

            processCheckChange = false;
            for (int i = 0; i < Global.patient.Scans.Count; i++)
            {
                clbScans.Items.Add(Global.DistStr((Global.patient.Scans[i].Length - 1) / 12.8f, "0.0", true) + " " + Global.patient.Scans[i].GetDetailString());
                if (selectedScans.Contains(Global.patient.Scans[i])) clbScans.SetItemChecked(i, true);
                offsets.Add(0);
            }
            selectedScans.Clear();
            for (int i = 0; i < clbScans.CheckedIndices.Count; i++) selectedScans.Add(Global.patient.Scans[clbScans.CheckedIndices[i]]);
            processCheckChange = true;

            splitStat.SplitterDistance = splitStat.Panel1MinSize;
            Redraw();
        }

        private void StatTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Frees the shading brush and stores the window position, which the constructor loads
            // next time.
            matchBrush.Dispose();
            Global.SaveFormLocation(this);
        }

        /// <summary>
        /// Shared by all four check boxes and the threshold box, so any option change redraws with
        /// a fresh Recalc.
        /// </summary>
        private void CbSlopes_CheckedChanged(object sender, EventArgs e)
        {
            Redraw();
        }

        /// <summary>
        /// Replaces the patient's break lines on all three sides with every start and end of the
        /// runs from the last Redraw. A boundary s is passed to CountToCm as (2s + 1) / 2, so a run
        /// [7, 15] gives CountToCm(7.5) and CountToCm(15.5).
        /// </summary>
        private void BtnPlaceLines_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            for (int i = 0; i < 3; i++)
            {
                Global.patient.Breaks[i].Clear();
                for (int j = 0; j < sameAreas[i].Count; j++) Global.patient.Breaks[i].Add(Global.CountToCm((sameAreas[i][j] * 2 + 1.0f) / 2));
            }
            Global.SaveBreaks();
            Redraw();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The bitmap no longer matches the box, so Redraw replaces it.
        /// </summary>
        private void PbDisplay_SizeChanged(object sender, EventArgs e)
        {
            Redraw();
        }
    }
}
