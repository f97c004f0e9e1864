using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Modeless overlay that lies over Main's scan panel and draws one scan (nudScan, 1-based)
    /// into every grid cell of the same kind (full or cervical spine), in Main's current view,
    /// so it can be compared by eye with each scan below it. The form's background is its
    /// TransparencyKey, so only the trace, nudScan and the scan's detail line cover Main; Main
    /// fades it in through Opacity and compares the chosen scan with a clicked one. scans may be
    /// null, and then the patient's scans are offered.
    /// </summary>
    public partial class TransparentPattern : Form
    {
        public readonly List<ScanClass> scans;
        private readonly Main main;

        public TransparentPattern(Main owner, List<ScanClass> scans)
        {
            InitializeComponent();
            main = owner;
            this.scans = scans;
            Owner = owner;
            nudScan.Maximum = Math.Max(1, Scans.Count);
            UpdateDetail();

            main.LocationChanged += Main_Moved;
            main.pScans.SizeChanged += Main_Moved;
            main.pbScans.LocationChanged += Main_Redrawn;
            main.pbScans.Paint += Main_Redrawn;
            Disposed += TransparentPattern_Disposed;
        }

        private List<ScanClass> Scans => scans ?? Global.patient.Scans;

        protected override bool ShowWithoutActivation => true;

        private void TransparentPattern_Disposed(object sender, EventArgs e)
        {
            main.LocationChanged -= Main_Moved;
            main.pScans.SizeChanged -= Main_Moved;
            main.pbScans.LocationChanged -= Main_Redrawn;
            main.pbScans.Paint -= Main_Redrawn;
        }

        private void Main_Moved(object sender, EventArgs e)
        {
            if (Visible)
            {
                Bounds = main.pScans.RectangleToScreen(main.pScans.ClientRectangle);
                Invalidate();
            }
        }

        private void Main_Redrawn(object sender, EventArgs e)
        {
            if (Visible)
            {
                Invalidate();
            }
        }

        private void TransparentPattern_VisibleChanged(object sender, EventArgs e)
        {
            Main_Moved(sender, e);
        }

        private void UpdateDetail()
        {
            lDetail.Text = Scans.Count > 0 ? Scans[(int)nudScan.Value - 1].GetDetailString() : "";
        }

        private void NudScan_ValueChanged(object sender, EventArgs e)
        {
            UpdateDetail();
            Invalidate();
        }

        private void TransparentPattern_Paint(object sender, PaintEventArgs e)
        {
            if (Scans.Count == 0)
            {
                return;
            }
            ScanClass scan = Scans[(int)nudScan.Value - 1];
            if (scan.Data.Length == 0)
            {
                return;
            }
            // Blended edges would mix with the key colour and show as a coloured fringe.
            e.Graphics.SmoothingMode = SmoothingMode.None;
            e.Graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            int columns = Global.Settings.HomeScreenColumns;
            using (Pen pen = new Pen(Global.Settings.ColorPattern, Global.Settings.LineGraphWidth))
            {
                for (int position = 0; position < main.viewedScans.Count; position++)
                {
                    if (main.viewedScans[position].Full != scan.Full || main.viewedScans[position].Data.Length == 0)
                    {
                        continue;
                    }
                    // The same cell origin as Main's DrawScan, moved by pbScans' scroll position
                    // inside pScans.
                    float l = main.pbScans.Left + position % columns * main.pbScans.Width / (float)columns + 3;
                    float t = main.pbScans.Top + (position / columns) * ((float)main.pScans.Height / Global.Settings.HomeScreenRows) + 3;
                    scan.DrawScan(main.View, pen, e.Graphics, scan.Full ? main.maxlenF : main.maxlenC,
                        l, t, main.scanWidth, main.scanHeight, main.View == ViewType.X || Global.Settings.DTLines,
                        Global.Settings.DeltaDT, true, 0f, 0f, true, false, 1f);
                }
            }
        }
    }
}
