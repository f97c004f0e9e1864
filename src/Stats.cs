/*
 * Shows two of the patient's scans, picked in the two combo boxes, as traces in a strip on the
 * left of a single bitmap. When both are picked, it also plots one scan's Data[0]-Data[1]
 * difference against the other's as a connected point cloud on a fixed -2..2 grid. Redraw renders
 * into pbData.Image through the field g and rebuilds the bitmap only when the box size changes.
 * Changing either selection resets both alignment offsets. A vertical left-drag then slides the
 * longer scan's sample window against the shorter one, redrawing at each move.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class Stats : Form
    {
        /// <summary>
        /// Drawing surface bound to pbData.Image; replaced whenever Redraw creates a new bitmap and
        /// disposed when the form closes.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Lets loops index the designer combo boxes by slot: 0 feeds the top band and X axis, 1
        /// the bottom band and Y axis.
        /// </summary>
        private readonly ComboBox[] cbScans = new ComboBox[2];
        private readonly ViewType view;
        /// <summary>
        /// Pen for the most recently traced scan; Redraw assigns a new one for each selected scan.
        /// </summary>
        private Pen p;
        /// <summary>
        /// Longest and shortest Length among the selected scans, recomputed at the start of each
        /// Redraw and reused by DrawDataY and the drag handler.
        /// </summary>
        private int maxlen = 0;
        private int minlen = int.MaxValue;
        /// <summary>
        /// Per-slot starting Data index for the cross plot; after any drag at most one of the two
        /// is nonzero.
        /// </summary>
        private readonly int[] offset = new int[2];
        /// <summary>
        /// Mouse position and active offset captured at button press; drag distance is measured
        /// from these.
        /// </summary>
        private Point startDrag;
        private int startDragOffset;

        public Stats()
        {
            InitializeComponent();

            if (cbScans[0] == null)
                cbScans[0] = cbScan0;
            if (cbScans[1] == null)
                cbScans[1] = cbScan1;

            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
        }

        private void Stats_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
        }

        private void Stats_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < Global.patient.Scans.Count; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Both lists get identical entries in patient scan order, so either
                    // SelectedIndex indexes Global.patient.Scans directly.
                    cbScans[j].Items.Add(Global.DistStr((Global.patient.Scans[i].Length - 1) / 12.8f, "0.00", true) + " " + Global.patient.Scans[i].GetDetailString());
                }
            }

            // Nothing is selected yet, so this only prepares and clears the bitmap.
            Redraw();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Maximize and restore resize the window without raising ResizeEnd, so it is raised
            // here; the low four bits of WParam are masked off before comparing, as WM_SYSCOMMAND
            // requires.
            if (m.Msg == Main.WM_SYSCOMMAND)
                if ((m.WParam.ToInt64() & 0xFFF0) == Main.SC_MAXIMIZE || (m.WParam.ToInt64() & 0xFFF0) == Main.SC_RESTORE)
                    OnResizeEnd(EventArgs.Empty);
        }

        private void Pb_Resize(object sender, EventArgs e)
        {
            Redraw();
        }

        private void Redraw()
        {
            // The bitmap is rebuilt only when missing or mismatched in size; a zero width or
            // height keeps the previous image and Graphics.
            if (pbData.Image == null || pbData.Image.Size != pbData.Size)
            {
                if (pbData.Width > 0 && pbData.Height > 0)
                {
                    // The size is captured before the old image is disposed and written back after
                    // the new bitmap is assigned.
                    Size bmpSize = pbData.Size;
                    pbData.Image?.Dispose();
                    pbData.Image = new Bitmap(bmpSize.Width, bmpSize.Height);
                    pbData.Size = bmpSize;
                    g?.Dispose();
                    // g must follow the new bitmap; the old Graphics targets the disposed image.
                    g = Graphics.FromImage(pbData.Image);
                }
            }

            g.Clear(Color.Black);

            maxlen = 0;
            minlen = int.MaxValue;
            // Example: lengths 400 and 300 give maxlen 400 and minlen 300; with one selection both
            // equal that scan's length.
            for (int i = 0; i < 2; i++)
            {
                if (cbScans[i].SelectedIndex >= 0)
                {
                    maxlen = Math.Max(maxlen, Global.patient.Scans[cbScans[i].SelectedIndex].Length);
                    minlen = Math.Min(minlen, Global.patient.Scans[cbScans[i].SelectedIndex].Length);
                }
            }

            for (int i = 0; i < 2; i++)
            {
                if (cbScans[i].SelectedIndex >= 0)
                {
                    // Colour precedence is Normal, then Composite, then Pat, otherwise the overlay
                    // colour for this slot's index.
                    if (Global.patient.Scans[cbScans[i].SelectedIndex].Normal)
                        p = new Pen(Global.Settings.ColorNormal, Global.Settings.LineGraphWidth);
                    else if (Global.patient.Scans[cbScans[i].SelectedIndex].Composite)
                        p = new Pen(Global.Settings.ColorComposite, Global.Settings.LineGraphWidth);
                    else if (Global.patient.Scans[cbScans[i].SelectedIndex].Pat)
                        p = new Pen(Global.Settings.ColorPattern, Global.Settings.LineGraphWidth);
                    else if (i < 10)
                        p = new Pen(Global.Settings.ColorOverlay[i], Global.Settings.LineGraphWidth);
                    else
                        p = new Pen(Color.White, Global.Settings.LineGraphWidth);

                    // Both traces receive the same maxlen, and slot i's vertical offset of i*H/2
                    // places slot 0 in the top half and slot 1 in the bottom half, matching
                    // DrawDataY.
                    Global.patient.Scans[cbScans[i].SelectedIndex].DrawScan(view, p, g, maxlen, 0, i * pbData.Image.Height / 2f, pbData.Image.Height / 2.5f, pbData.Image.Height / 2f, Global.Settings.DTLines || view == ViewType.Delta, false, false, 0f, 0f, true, false, 1f);
                }
            }

            if (cbScan0.SelectedIndex >= 0 && cbScan1.SelectedIndex >= 0)
            {
                // Point k takes X from scan0's difference at offset[0]+k and Y from scan1's at
                // offset[1]+k, joined to the previous point from k=1 on; minlen/2 points are
                // drawn, and the markers below scale offsets by two.
                for (int i = 0; i < minlen / 2; i++)
                {
                    if (i > 0)
                        g.DrawLine(Pens.LightBlue, X(Global.patient.Scans[cbScan0.SelectedIndex].Data[0, offset[0] + i - 1] - Global.patient.Scans[cbScan0.SelectedIndex].Data[1, offset[0] + i - 1]), Y(Global.patient.Scans[cbScan1.SelectedIndex].Data[0, offset[1] + i - 1] - Global.patient.Scans[cbScan1.SelectedIndex].Data[1, offset[1] + i - 1]), X(Global.patient.Scans[cbScan0.SelectedIndex].Data[0, offset[0] + i] - Global.patient.Scans[cbScan0.SelectedIndex].Data[1, offset[0] + i]), Y(Global.patient.Scans[cbScan1.SelectedIndex].Data[0, offset[1] + i] - Global.patient.Scans[cbScan1.SelectedIndex].Data[1, offset[1] + i]));
                    g.DrawEllipse(Pens.White, X(Global.patient.Scans[cbScan0.SelectedIndex].Data[0, offset[0] + i] - Global.patient.Scans[cbScan0.SelectedIndex].Data[1, offset[0] + i]) - 1, Y(Global.patient.Scans[cbScan1.SelectedIndex].Data[0, offset[1] + i] - Global.patient.Scans[cbScan1.SelectedIndex].Data[1, offset[1] + i]) - 1, 2, 2);
                }

                // Axes through zero span -2..2, short ticks of half-length 0.025 mark every 0.1
                // from -1.9 to 1.9, and full grid lines mark every 0.5.
                g.DrawLine(Pens.White, X(0), Y(-2), X(0), Y(2));
                g.DrawLine(Pens.White, X(-2), Y(0), X(2), Y(0));
                for (int i = 1; i < 40; i++)
                {
                    g.DrawLine(Pens.White, X(-25f / 1000), Y((i - 20f) / 10), X(25f / 1000), Y((i - 20f) / 10));
                    g.DrawLine(Pens.White, X((i - 20f) / 10), Y(-25f / 1000), X((i - 20f) / 10), Y(25f / 1000));
                }
                for (int i = 0; i < 9; i++)
                {
                    g.DrawLine(Pens.White, X((i - 4f) / 2), Y(-2), X((i - 4f) / 2), Y(2));
                    g.DrawLine(Pens.White, X(-2), Y((i - 4f) / 2), X(2), Y((i - 4f) / 2));
                }

                // Marks the first and last sample of each scan's window in its own band: offset*2
                // and offset*2+minlen-2.
                DrawDataY(g, offset[0] * 2, 0);
                DrawDataY(g, offset[1] * 2, 1);
                DrawDataY(g, offset[0] * 2 + minlen - 2, 0);
                DrawDataY(g, offset[1] * 2 + minlen - 2, 1);
            }

            pbData.Invalidate();
        }

        /// <summary>
        /// Maps cnt, out of maxlen-2, to a height within the band chosen by data (0 top, 1 bottom)
        /// and draws it across the strip. Example: height 360, maxlen 258, cnt 128, data 1 gives
        /// 128/256*180+180 = 270.
        /// </summary>
        private void DrawDataY(Graphics gr, int cnt, float data)
        {
            float y = (cnt / ((float)maxlen - 2)) * pbData.Height / 2 + data * pbData.Height / 2;
            gr.DrawLine(Pens.LightBlue, 0, y, pbData.Height / 2.5f, y);
        }

        /// <summary>
        /// Maps a value into the area right of the H/2.5 strip, reversed so +2 lands on the strip
        /// edge and -2 on the right edge; the DT form spreads 30..38 left to right instead.
        /// Example: W 661, H 360 gives a 144 px strip and X(0) = 0.5*517+144 = 402.5.
        /// </summary>
        private float X(float t, bool DT = false)
        {
            return (DT) ? ((t - 30) / 8) * (pbData.Image.Width - pbData.Image.Height / 2.5f) + pbData.Image.Height / 2.5f : (-t + 2) / 4 * (pbData.Image.Width - pbData.Image.Height / 2.5f) + pbData.Image.Height / 2.5f;
        }

        private float Y(float t, bool DT = false)
        {
            // The value -2 maps to the top edge and +2 to the bottom; Y(0) is half the height, 180
            // for H 360.
            return (DT) ? ((t - 30) / 8) * pbData.Image.Height : (t + 2) / 4 * pbData.Image.Height;
        }

        private void Stats_FormClosed(object sender, FormClosedEventArgs e)
        {
            g?.Dispose();
            p?.Dispose();
        }

        private void Stats_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so Escape reaches this handler whichever control has focus.
            if (e.KeyChar == (char)Keys.Escape)
                Close();
        }

        private void CbScan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Old offsets can exceed the length gap of the new pair, so both restart at zero.
            offset[0] = 0;
            offset[1] = 0;
            Redraw();
        }

        private void PbData_MouseDown(object sender, MouseEventArgs e)
        {
            startDrag = e.Location;
            // Only one offset is nonzero after a drag, so the larger one is the active offset.
            startDragOffset = Math.Max(offset[0], offset[1]);
        }

        private void PbData_MouseMove(object sender, MouseEventArgs e)
        {
            if (cbScan0.SelectedIndex >= 0 && cbScan1.SelectedIndex >= 0)
            {
                if (e.Button.HasFlag(MouseButtons.Left))
                {
                    // Vertical pixels are scaled by maxlen/Height into samples, then clamped to
                    // 0..half the length gap. Example: maxlen 400, minlen 300, Height 360, a 36 px
                    // drag gives 40, under the cap of 50; equal lengths cap it at 0.
                    float move = e.Location.Y - startDrag.Y;

                    // Scan0's window slides when it is the longer scan; otherwise scan1's does,
                    // including when both lengths are equal.
                    if (Global.patient.Scans[cbScan0.SelectedIndex].Length > minlen)
                    {
                        offset[1] = 0;
                        offset[0] = startDragOffset + (int)(move * maxlen / pbData.Height);
                        if (offset[0] < 0)
                            offset[0] = 0;
                        if (offset[0] > Math.Abs(Global.patient.Scans[cbScan0.SelectedIndex].Length - Global.patient.Scans[cbScan1.SelectedIndex].Length) / 2)
                            offset[0] = Math.Abs(Global.patient.Scans[cbScan0.SelectedIndex].Length - Global.patient.Scans[cbScan1.SelectedIndex].Length) / 2;
                    }
                    else
                    {
                        offset[1] = startDragOffset + (int)(move * maxlen / pbData.Height);
                        offset[0] = 0;
                        if (offset[1] < 0)
                            offset[1] = 0;
                        if (offset[1] > Math.Abs(Global.patient.Scans[cbScan0.SelectedIndex].Length - Global.patient.Scans[cbScan1.SelectedIndex].Length) / 2)
                            offset[1] = Math.Abs(Global.patient.Scans[cbScan0.SelectedIndex].Length - Global.patient.Scans[cbScan1.SelectedIndex].Length) / 2;
                    }
                    Redraw();
                }
            }
        }
    }
}
