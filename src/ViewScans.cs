/*
 * Displays one patient's stored and newly taken scans in a window, either as line graphs split
 * into left, delta and right panels or as bar graphs, and handles keyboard, mouse, printing, CSV
 * export and scanner input for them. The saved scans on screen sit in displayedScans and the
 * unsaved ones in Global.newScans; scanOffsets holds one drag offset per scan, stored scans first
 * and new scans after, and every add or remove keeps these lists in step. DrawScans rebuilds the
 * whole picture from this state and runs after almost every change. The constructor sets the
 * threshold controls and starts scanner polling; Load lays out the button row and picks the first
 * page of scans; FormClosing saves the composite, the newest new scan or a fossa/MCT-only record
 * before the list of new scans is cleared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Diagnostics;

namespace Ralmetra {
    public partial class ViewScans : System.Windows.Forms.Form {
        #region Variables
        /// <summary>
        /// currentScan is the next index into Global.patient.Scans that GetNextScans examines, and
        /// patternCount is the number of leading pattern scans, counted in Load. maxlen holds the
        /// largest scan Length on the page; the drawing code halves it to get a point count per
        /// side and uses it as the vertical scale in CountToPixel, PixelToCm and OffsetToCount.
        /// </summary>
        int currentScan, patternCount, maxlen;
        /// <summary>
        /// Fixed at construction. GetNextScans uses it to decide which history scans join the
        /// leading patterns; SingleScan means the constructor's list is shown as given, and the 'C'
        /// paging key does nothing.
        /// </summary>
        readonly DisplayModes DisplayMode;
        /// <summary>
        /// The second constructor assigns the caller's list object to this field, so removals made
        /// here with the Delete key also change that list.
        /// </summary>
        readonly List<ScanClass> displayedScans = new List<ScanClass>();
        /// <summary>
        /// Set when SaveLastScan or the composite branch of FormClosing stores a scan, so it reads
        /// true after close if anything was saved.
        /// </summary>
        public bool newScan = false;
        /// <summary>
        /// Hold the last values taken with the Fossa and MCT buttons; NaN means none was taken,
        /// which FormClosing tests before offering to save them without a scan.
        /// </summary>
        float fossa = float.NaN, MCT = float.NaN;
        /// <summary>
        /// True while break lines are being placed ('L'); mouse clicks then edit
        /// Global.patient.Breaks, and Delete, 'C' and Backspace clear all three break lists.
        /// </summary>
        bool placeBreakLines;
        /// <summary>
        /// lineHeight is the height of one detail text row; topHeight is the height of the block of
        /// scan rows above the plot, recomputed on each line-layout draw and then increased by one
        /// pixel.
        /// </summary>
        float lineHeight, topHeight;
        /// <summary>
        /// Both fonts are disposed in Dispose in the designer part of the class.
        /// </summary>
        readonly Font placeLinesFont = new Font("Microsoft Sans Serif", 16, FontStyle.Bold);
        readonly Font statFont = new Font("Microsoft Sans Serif", 8.25f);
        /// <summary>
        /// In bar views with a single scan, true splits the window into the bar graph on the left
        /// and a chart on the right; 'A' toggles it.
        /// </summary>
        bool chart;
        /// <summary>
        /// One-based index into stored scans followed by new scans; 0 means nothing is selected.
        /// Digit keys, +/- and clicks in the scan rows set it.
        /// </summary>
        int selectedScan;
        /// <summary>
        /// Mouse position minus the selected scan's offset at the start of a drag, so during the
        /// drag the new offset is simply the mouse position minus this point.
        /// </summary>
        Point dragStart;
        /// <summary>
        /// Set only when more than two bar graphs are drawn as a grid; the hover tooltip uses it to
        /// work out which grid row the mouse is in.
        /// </summary>
        float legendHeight;
        /// <summary>
        /// True once 'N' has added a normal reference scan; it blocks a second one, and FormClosing
        /// then removes every scan flagged Normal from the patient.
        /// </summary>
        bool normal = false;
        ViewType view;
        /// <summary>
        /// lineLocation is the horizontal cursor line position in counts, -1 when there is none.
        /// left1 is where the plot starts after the left axis labels, left4 where it ends before
        /// the right ones, and the space between is split into three panels of panelWidth, with
        /// left2 and left3 at the inner borders.
        /// </summary>
        float lineLocation = -1, left1, left4, panelWidth, left2, left3;
        /// <summary>
        /// loading stays true until the constructor finishes, so NudThreshold_ValueChanged ignores
        /// the values set from settings and only user edits mark the thresholds for saving.
        /// </summary>
        bool showDataPoints = false, localClip = Global.Settings.ClipOnOverlay, loading = true;
        /// <summary>
        /// X is a horizontal and Y a vertical shift in pixels; OffsetToCount turns Y into counts
        /// when scans are compared, averaged or read at the cursor.
        /// </summary>
        List<Point> scanOffsets = new List<Point>();
        /// <summary>
        /// Alternate images offered in the bar view combo box, with a "Default" entry added in
        /// front; each one is disposed in FormClosed.
        /// </summary>
        List<ImageData> altImages = new List<ImageData>();
        /// <summary>
        /// The composite scan created by 'M'. It lives in Global.newScans while shown, and
        /// CalcComposite refills its Data on every draw until it is saved or discarded.
        /// </summary>
        ScanClass cmpScan = null;
        /// <summary>
        /// Set by any user change of a threshold, so FormClosing calls Global.SaveRelative once
        /// instead of on every change.
        /// </summary>
        bool relativeChanged = false;
        /// <summary>
        /// Quick mode shows "Quick Scan" in the title and turns off saving, break lines, stats
        /// shading, the composite, the normal scan and the external print.
        /// </summary>
        readonly bool quick;
        /// <summary>
        /// Time and scanner serial of the last fossa or MCT measurement, used for the record
        /// FormClosing can save when no scan was taken.
        /// </summary>
        DateTime fossaDateTime = DateTime.MinValue;
        uint fossaSerial;

        /// <summary>
        /// Windows message and system command values that WndProc compares against.
        /// </summary>
        const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_RESTORE = 0xF120;

        /// <summary>
        /// Screen position of the mouse at the last move; in bar layouts the hover timer restarts
        /// only after the mouse has moved more than 5 pixels from it.
        /// </summary>
        Point lastPoint;
        /// <summary>
        /// True while the mouse is over the picture box, between MouseEnter and MouseLeave.
        /// </summary>
        bool pbScansHoverListen;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the window for a patient's history view, where DM picks which history scans join
        /// the leading patterns; the scans themselves are loaded in ViewScans_Load, once the
        /// picture box has its final size.
        /// </summary>
        public ViewScans(DisplayModes DM, ViewType View, bool Quick = false) {
            InitializeComponent();
            Global.LoadFormLocation(this, true);

            quick = Quick;

            Icon = Properties.Resources.ralmetraIcon;

            // These values are set while loading is still true, so the ValueChanged handler does
            // not mark them as changed. Setting threshold 0's minimum to threshold 1 keeps the
            // rule threshold 0 >= threshold 1 that the handler also enforces.
            Global.SetNudValue(nudThreshold1, Global.Settings.Relative1);
            Global.SetNudValue(nudThreshold0, Global.Settings.Relative0);
            nudThreshold0.Minimum = Global.Settings.Relative1;

            view = View;

            // Printing, header lines and page settings are done by static Printing handlers; the
            // 'P' key fills Printing.pages and Printing.PagePrintModes before each run.
            pdPrint.PrintPage += Printing.Print_PrintPage;
            pdPrint.BeginPrint += Printing.BeginPrint;
            pdPrint.EndPrint += Printing.EndPrint;
            pdPrint.QueryPageSettings += Printing.Print_QueryPageSettings;

            DisplayMode = DM;

            this.Text = Global.IsLines(view) ? ("Line Graph: " + (Quick ? "Quick Scan" : Global.patient.FullName)) :
                ("Bar Graph: " + (Quick ? "Quick Scan" : Global.patient.FullName));

            // Polls the scanners every 20 ms through TScanners_Tick, which starts a scan dialog
            // when a scanner is triggered.
            tScanners.Start();

            // From this point on, threshold changes count as user edits.
            loading = false;
        }
        /// <summary>
        /// Builds the window for a fixed list of scans in SingleScan mode, with quick left false;
        /// one zero offset is added per scan so scanOffsets lines up with displayedScans from the
        /// start.
        /// </summary>
        public ViewScans(List<ScanClass> DisplayedScans, ViewType View) {
            InitializeComponent();
            Global.LoadFormLocation(this, true);

            Icon = Properties.Resources.ralmetraIcon;

            Global.SetNudValue(nudThreshold1, Global.Settings.Relative1);
            Global.SetNudValue(nudThreshold0, Global.Settings.Relative0);
            nudThreshold0.Minimum = Global.Settings.Relative1;

            view = View;

            pdPrint.PrintPage += Printing.Print_PrintPage;
            pdPrint.BeginPrint += Printing.BeginPrint;
            pdPrint.EndPrint += Printing.EndPrint;
            pdPrint.QueryPageSettings += Printing.Print_QueryPageSettings;

            DisplayMode = DisplayModes.SingleScan;

            displayedScans = DisplayedScans;
            for (int i = 0; i < displayedScans.Count; i++)
                scanOffsets.Add(new Point(0, 0));

            this.Text = Global.IsLines(view) ? ("Line Graph: " + Global.patient.FullName) :
                ("Bar Graph: " + Global.patient.FullName);

            tScanners.Start();

            loading = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the next page: first the leading pattern scans, up to ScansToShow of them, then,
        /// starting at currentScan, scans that fit DisplayMode and have data until the page holds
        /// patternCount + 1 entries. With two patterns and ScansToShow at least two, a page is both
        /// patterns plus the next matching scan, and currentScan ends one past that scan so the
        /// next call moves on. maxlen is recomputed from this page's scans only.
        /// </summary>
        void GetNextScans() {
            // The new scans' offsets follow those of the shown scans and are kept for the new page.
            List<Point> newOffsets = scanOffsets.GetRange(displayedScans.Count, scanOffsets.Count - displayedScans.Count);
            // Both lists are cleared and refilled together so the offset at index i still belongs
            // to the scan at index i.
            displayedScans.Clear();
            scanOffsets.Clear();
            maxlen = 0;
            // The first patternCount entries of the patient list are the pattern scans, as counted
            // in Load or set by SaveComposite and SaveLastScan.
            for (int r = 0; r < patternCount && displayedScans.Count < Global.Settings.ScansToShow; r++) {
                displayedScans.Add(Global.patient.Scans[r]);
                scanOffsets.Add(new Point(0, 0));
                if (Global.patient.Scans[r].Length > maxlen) maxlen = Global.patient.Scans[r].Length;
            }
            // The loop adds at most enough scans to reach patternCount + 1 entries and stops at
            // the end of the patient list; once past the end, 'C' wraps currentScan back to
            // patternCount.
            for (; currentScan < Global.patient.Scans.Count && displayedScans.Count < patternCount + 1; currentScan++) {
                bool add = false;
                // PatPlusAll takes every scan; PatPlusPre takes Pre or composite scans;
                // PatPlusPost takes non-Pre or composite scans; PatPlusPreWhenPost takes scans
                // flagged PreWhenPost or composite. SingleScan matches no case, so nothing is
                // added.
                switch (DisplayMode) {
                    case DisplayModes.PatPlusAll: add = true; break;
                    case DisplayModes.PatPlusPre:
                        add = Global.patient.Scans[currentScan].Pre || Global.patient.Scans[currentScan].Composite;
                        break;
                    case DisplayModes.PatPlusPost:
                        add = !Global.patient.Scans[currentScan].Pre || Global.patient.Scans[currentScan].Composite;
                        break;
                    case DisplayModes.PatPlusPreWhenPost:
                        add = Global.patient.Scans[currentScan].PreWhenPost || Global.patient.Scans[currentScan].Composite;
                        break;
                }
                // Scans with no data, such as the fossa/MCT-only records FormClosing can save, are
                // skipped even when they match the mode.
                if (add && Global.patient.Scans[currentScan].Data.Length > 0) {
                    displayedScans.Add(Global.patient.Scans[currentScan]);
                    scanOffsets.Add(new Point(0, 0));
                    if (Global.patient.Scans[currentScan].Length > maxlen) maxlen = Global.patient.Scans[currentScan].Length;
                }
            }
            // The kept offsets of the new scans go after the page's offsets, so index i +
            // displayedScans.Count still reaches new scan i.
            scanOffsets.AddRange(newOffsets);
        }
        /// <summary>
        /// Passed to AdjustCalibration so each calibration change recomputes every new scan and
        /// redraws; the 'Q' key also calls it after restoring the backed-up calibration on cancel.
        /// </summary>
        void RecalculateCallback() {
            foreach (ScanClass s in Global.newScans) s.Recalculate();
            DrawScans();
        }

        /// <summary>
        /// Picks a fill color for a statistic value R by testing PearsonLevels from index 0 down:
        /// the first level R reaches gives the color at the same index, level 6 needs a strictly
        /// greater R, and anything lower gets color 7. If the levels were 0.9, 0.8, ..., R = 0.85
        /// would fail level 0, pass level 1 and get color 1. NaN fails every test and gets color 7.
        /// The caller owns the new brush; the stats code disposes it with using.
        /// </summary>
        public static Brush GetBackgroundBrush(double R, int Alpha) {
            Brush ret;

            if (R >= Global.Settings.PearsonLevels[0]) ret = new SolidBrush(Color.FromArgb(Alpha,
                Global.Settings.PearsonColors[0]));
            else if (R >= Global.Settings.PearsonLevels[1]) ret = new SolidBrush(Color.FromArgb(Alpha,
                Global.Settings.PearsonColors[1]));
            else if (R >= Global.Settings.PearsonLevels[2]) ret = new SolidBrush(Color.FromArgb(Alpha,
                Global.Settings.PearsonColors[2]));
            else if (R >= Global.Settings.PearsonLevels[3]) ret = new SolidBrush(Color.FromArgb(Alpha,
                Global.Settings.PearsonColors[3]));
            else if (R >= Global.Settings.PearsonLevels[4]) ret = new SolidBrush(Color.FromArgb(Alpha,
                Global.Settings.PearsonColors[4]));
            else if (R >= Global.Settings.PearsonLevels[5]) ret = new SolidBrush(Color.FromArgb(Alpha,
                Global.Settings.PearsonColors[5]));
            else if (R > Global.Settings.PearsonLevels[6]) ret = new SolidBrush(Color.FromArgb(Alpha,
                Global.Settings.PearsonColors[6]));
            else ret = new SolidBrush(Color.FromArgb(Alpha, Global.Settings.PearsonColors[7]));

            return ret;
        }

        /// <summary>
        /// Redraws the whole picture into a new bitmap sized to pbScans. The line layout, used for
        /// line views and for more than ten scans in a bar view, draws the scan rows, axes, three
        /// panels, every scan, the cursor line, break lines and statistics; bar views draw one
        /// graph, two side by side or a grid. recalc false skips the statistics, which drags and
        /// the 'X' key use.
        /// </summary>
        private void DrawScans(bool recalc = true) {
            string cmd;
            // Unit label drawn at the top of both side label columns.
            if (Global.Settings.SI) cmd = "Cm";
            else cmd = "In";
            // The scan, fossa and MCT buttons show only when the line layout is in use, and
            // UpdateStatLabel then copies btnSegmental.Visible, so it has to run after this line.
            btnFossa.Visible = btnMCT.Visible = btnInfant.Visible = btnSegmental.Visible = Global.IsLines(view) ||
                displayedScans.Count + Global.newScans.Count > 10;
            UpdateStatLabel();

            // The combo box is hidden in line views and is filled only once, on the first bar
            // draw, while its DataSource is still null.
            if (Global.IsLines(view)) cbImage.Visible = false;
            else if (cbImage.DataSource == null) {
                // Outside screening mode the patient's alternate images are read into altImages; a
                // "Default" entry with id 0 goes in front only when at least one image was found,
                // and cbImage_SelectedIndexChanged treats index 0 as "no alternate image".
                if (!Global.Screening) {
                    R.RunCommand(R.Command.ListImages, "i", Global.patient.PatID.ToString(), false);
                    while (R.Read()) altImages.Add(new ImageData(R.GetUInt64("imagesID"), R.GetDateTime("imageDateTime"),
                            R.GetString("name")));
                }
                if (altImages.Count > 0) {
                    altImages.Insert(0, new ImageData(0, DateTime.Now, "Default"));
                    cbImage.Visible = true;
                    cbImage.DataSource = altImages;
                    cbImage.SelectedIndex = 0;
                }
                cbImage.DataSource = altImages;
            } else cbImage.Visible = altImages.Count > 0;

            // The old bitmap is disposed before being replaced, since a fresh one is made on every
            // draw.
            pbScans.Image?.Dispose();
            pbScans.Image = new Bitmap(pbScans.Width, pbScans.Height);
            // With no scans at all, the picture stays a blank bitmap of the current size.
            if (displayedScans.Count + Global.newScans.Count > 0) {
                // The composite is recomputed first so it reflects the current offsets and the
                // scans now on screen.
                CalcComposite();

                using (Graphics g = Graphics.FromImage(pbScans.Image)) {
                    // The bar grid lays out five columns by two rows, ten cells, so more than ten
                    // scans fall back to this line layout even in a bar view.
                    if (Global.IsLines(view) || displayedScans.Count + Global.newScans.Count > 10) {
                        // With a width of 832 and a "99.0" label 20 pixels wide, left1 = 20, left4
                        // = 812, panelWidth = 264, left2 = 284 and left3 = 548.
                        lineHeight = g.MeasureString("W", Global.Settings.DetailFont).Height - 1;
                        left1 = g.MeasureString("99.0", Font).Width;
                        left4 = pbScans.Width - g.MeasureString("99.0", Font).Width;
                        panelWidth = (left4 - left1) / 3f;
                        left2 = panelWidth + left1;
                        left3 = panelWidth * 2 + left1;
                        // One detail row per scan, but never less than the button height so the
                        // rows clear the button strip; three scans with a 14-pixel row give 42
                        // pixels, and one scan gives the button height.
                        topHeight = Math.Max(lineHeight * (displayedScans.Count + Global.newScans.Count), btnFossa.Height);

                        // Edge color fills: the column header strip under the scan rows and the
                        // left and right label margins.
                        g.FillRectangle(new SolidBrush(Global.Settings.ColorLineGraphEdges), 0, topHeight,
                            pbScans.Width, lineHeight);
                        g.FillRectangle(new SolidBrush(Global.Settings.ColorLineGraphEdges), 0, topHeight, left1,
                            pbScans.Height - topHeight);
                        g.FillRectangle(new SolidBrush(Global.Settings.ColorLineGraphEdges), left4, topHeight,
                            g.MeasureString("100.0", Font).Width, pbScans.Height - topHeight);

                        // The unit label is centered in the left margin and again in the right
                        // margin.
                        g.DrawString(cmd, Font, Brushes.Black, (left1 - g.MeasureString(cmd, Font).Width) / 2, topHeight);
                        g.DrawString(cmd, Font, Brushes.Black, (left1 - g.MeasureString(cmd, Font).Width) / 2 + left4,
                            topHeight);
                        // In DT view the left and right panels each span DTMin to DTMax and the
                        // middle panel shows the delta, so range labels go at both edges of the
                        // outer panels and the TempStr(2, ...) label at both edges of the middle
                        // one.
                        if (view == ViewType.DT) {
                            g.DrawString(Global.TempStr(Global.Settings.DTMin, false, "0.0", true), Font, Brushes.Black,
                                left1, topHeight);
                            g.DrawString(Global.TempStr(Global.Settings.DTMax, false, "0.0", true), Font, Brushes.Black,
                                left2 - g.MeasureString(Global.TempStr(Global.Settings.DTMax, false, "0.0", true),
                                    Font).Width, topHeight);
                            g.DrawString(Global.TempStr(Global.Settings.DTMin, false, "0.0", true), Font, Brushes.Black,
                                left3, topHeight);
                            g.DrawString(Global.TempStr(Global.Settings.DTMax, false, "0.0", true), Font, Brushes.Black,
                                left4 - g.MeasureString(Global.TempStr(Global.Settings.DTMax, false, "0.0", true),
                                    Font).Width, topHeight);
                            g.DrawString(Global.TempStr(2, true, "", true), Font, Brushes.Black, left2, topHeight);
                            g.DrawString(Global.TempStr(2, true, "", true), Font, Brushes.Black, left3 -
                                g.MeasureString(Global.TempStr(2, true, "", true), Font).Width, topHeight);
                            g.DrawString("DELTA-T", Font, Brushes.Black, (left3 - left2 - g.MeasureString("DELTA-T",
                                Font).Width) / 2 + left2, topHeight);
                            
                            // Border between the left and middle panels; the left3 border is drawn
                            // for both views further down.
                            g.DrawLine(Pens.White, left2, topHeight, left2, pbScans.Height);
                            // Shades HighlightLow to HighlightHigh on both outer panels by scaling
                            // each value to (value - DTMin) / (DTMax - DTMin) of the panel width.
                            // With DTMin 20, DTMax 40, low 28, high 32 and panelWidth 264, the
                            // band starts 105.6 pixels into the panel and is 52.8 pixels wide.
                            if (Global.Settings.YoungbloodArea) {
                                using (Brush b = new SolidBrush(Color.FromArgb(Global.Settings.HighlightAlpha,
                                    Color.White))) {  
                                    g.FillRectangle(b, left1 + (Global.Settings.HighlightLow - Global.Settings.DTMin) /
                                        (Global.Settings.DTMax - Global.Settings.DTMin) * panelWidth, topHeight +
                                        lineHeight, (Global.Settings.HighlightHigh - Global.Settings.HighlightLow) /
                                        (Global.Settings.DTMax - Global.Settings.DTMin) * panelWidth, pbScans.Height -
                                        topHeight - lineHeight);
                                    g.FillRectangle(b, left3 + (Global.Settings.HighlightLow - Global.Settings.DTMin) /
                                        (Global.Settings.DTMax - Global.Settings.DTMin) * panelWidth, topHeight +
                                        lineHeight, (Global.Settings.HighlightHigh - Global.Settings.HighlightLow) /
                                        (Global.Settings.DTMax -Global.Settings.DTMin) *panelWidth, pbScans.Height -
                                        topHeight - lineHeight);
                                }
                            }
                        } else {
                            // Outside DT view the first two panels join into one double-width
                            // panel spanning DTMin to DTMax, and the right panel shows the delta.
                            g.DrawString(Global.TempStr(Global.Settings.DTMin, false, "0.0", true), Font, Brushes.Black,
                                left1, topHeight);
                            g.DrawString(Global.TempStr(Global.Settings.DTMax, false, "0.0", true), Font, Brushes.Black,
                                left3 - g.MeasureString(Global.TempStr(Global.Settings.DTMax, false, "0.0", true),
                                    Font).Width, topHeight);
                            g.DrawString(Global.TempStr(2, true, "", true), Font, Brushes.Black, left3, topHeight);
                            g.DrawString(Global.TempStr(2, true, "", true), Font, Brushes.Black, left4 -
                                g.MeasureString(Global.TempStr(2, true, "", true), Font).Width, topHeight);
                            g.DrawString("DELTA-T", Font, Brushes.Black, (left4 - left3 - g.MeasureString("DELTA-T",
                                Font).Width) / 2 + left3, topHeight);
                            
                            // Same band as in DT view, scaled to the double-width panel.
                            if (Global.Settings.YoungbloodArea) {
                                using (Brush b = new SolidBrush(Color.FromArgb(Global.Settings.HighlightAlpha,
                                    Color.White))) {  
                                    g.FillRectangle(b, left1 + (Global.Settings.HighlightLow -Global.Settings.DTMin) /
                                        (Global.Settings.DTMax - Global.Settings.DTMin) * panelWidth * 2, topHeight +
                                        lineHeight, (Global.Settings.HighlightHigh - Global.Settings.HighlightLow) /
                                        (Global.Settings.DTMax - Global.Settings.DTMin) * panelWidth * 2, pbScans.Height -
                                        topHeight - lineHeight);
                                }
                            }
                        }

                        // Six vertical axis labels, for j = 0 to 5, spaced evenly from the bottom
                        // of the plot up to just under the column header; the value passed to
                        // DistStr is (maxlen - 1) * j / 64, so with maxlen 321 the top label gets
                        // 25.0.
                        for (float j = 0; j < 6; j++) {
                            g.DrawString(Global.DistStr((maxlen - 1) * j / 64, "0.0"), Font, Brushes.Black, 0,
                                pbScans.Height - lineHeight - j * (pbScans.Height - (topHeight + 2 * lineHeight)) / 5);
                            g.DrawString(Global.DistStr((maxlen - 1) * j / 64, "0.0"), Font, Brushes.Black, pbScans.Width -
                                g.MeasureString(((maxlen - 2) * j / 64).ToString("0.0"), Font).Width, pbScans.Height -
                                lineHeight - j * (pbScans.Height - (topHeight + 2 * lineHeight)) / 5);
                        }

                        // Panel borders, the header top line and the line under the column header
                        // row.
                        g.DrawLine(Pens.White, left1, topHeight, left1, pbScans.Height);
                        g.DrawLine(Pens.White, left3, topHeight, left3, pbScans.Height);
                        g.DrawLine(Pens.White, left4, topHeight, left4, pbScans.Height);
                        g.DrawLine(Pens.White, 0, topHeight, pbScans.Width, topHeight);
                        g.DrawLine(Pens.White, left1, lineHeight + topHeight, left4, lineHeight + topHeight);
                        // Scan plots and CountToPixel start one pixel below the header line;
                        // topHeight is recomputed from scratch on the next draw, so this does not
                        // build up.
                        topHeight += 1.0f;

                        // Stored scans are drawn from last to first, so scan 1 is drawn last and
                        // lies on top of the others.
                        for (int i = displayedScans.Count - 1; i >= 0; i--) {
                            Pen p;

                            // Pen color order: normal, then composite, then pattern, then the
                            // overlay color by row for the first ten rows, else white.
                            if (displayedScans[i].Normal) p = new Pen(Global.Settings.ColorNormal,
                                Global.Settings.LineGraphWidth);
                            else if (displayedScans[i].Composite) p = new Pen(Global.Settings.ColorComposite,
                                Global.Settings.LineGraphWidth);
                            else if (displayedScans[i].Pat) p = new Pen(Global.Settings.ColorPattern,
                                Global.Settings.LineGraphWidth);
                            else if (i < 10) p = new Pen(Global.Settings.ColorOverlay[i],
                                Global.Settings.LineGraphWidth);
                            else p = new Pen(Color.White, Global.Settings.LineGraphWidth);

                            // Converts the cursor position into an index into this scan by
                            // removing the scan's vertical offset in counts. For a segmental scan,
                            // positions at or after SegmentalIndex are moved: with SegmentalIndex
                            // 100 and 200 points per side, 150 becomes -50 and shows no readout,
                            // while 250 becomes 50 and then 150.
                            int off = (int)Math.Floor(lineLocation - OffsetToCount(scanOffsets[i].Y));
                            if (displayedScans[i].SegmentalIndex > 0 && off >= displayedScans[i].SegmentalIndex) {
                                off -= displayedScans[i].Data.Length / 2;
                                if (off >= 0) off += displayedScans[i].SegmentalIndex;
                            }
                            // Only positions inside the scan show a readout: the left value at x
                            // 0, the right value at the right edge and their difference in the
                            // middle, prefixed R when the right value is higher and L otherwise.
                            if (off >= 0 && off < displayedScans[i].Data.Length / 2) {
                                g.DrawString(Global.TempStr(displayedScans[i].Data[0, off], false, "00.00"),
                                    Global.Settings.DetailFont, new SolidBrush(p.Color), 0, i * lineHeight);
                                g.DrawString(Global.TempStr(displayedScans[i].Data[1, off], false, "00.00"),
                                    Global.Settings.DetailFont, new SolidBrush(p.Color), pbScans.Width -
                                    g.MeasureString("40.0°C", Global.Settings.DetailFont).Width, i * lineHeight);
                                if (displayedScans[i].Data[1, off] > displayedScans[i].Data[0, off])
                                    g.DrawString("R" + Global.TempStr(displayedScans[i].Data[1, off] -
                                        displayedScans[i].Data[0, off], true), Global.Settings.DetailFont,
                                        new SolidBrush(p.Color), (pbScans.Width - g.MeasureString("40.00°C ",
                                        Global.Settings.DetailFont).Width) / 2, i * lineHeight);
                                else
                                    g.DrawString("L" + Global.TempStr(displayedScans[i].Data[0, off] -
                                        displayedScans[i].Data[1, off], true), Global.Settings.DetailFont,
                                        new SolidBrush(p.Color), (pbScans.Width - g.MeasureString("40.00°C ",
                                        Global.Settings.DetailFont).Width) / 2, i * lineHeight);
                            }
                            // The selected row, counted from 1, gets a highlight behind its detail
                            // text.
                            if (selectedScan == i + 1) g.FillRectangle(Global.Settings.BrushOverlaySelected,
                                g.MeasureString("40.00°C ", Global.Settings.DetailFont).Width, i * lineHeight,
                                g.MeasureString((i + 1) + ": " + displayedScans[i].GetDetailString(),
                                Global.Settings.DetailFont).Width, lineHeight - 1);

                            // The detail text is clipped to a rectangle so it stops before the
                            // stats text in the right half.
                            g.DrawString((i + 1) + ": " + displayedScans[i].GetDetailString(), Global.Settings.DetailFont,
                                new SolidBrush(p.Color), new RectangleF(g.MeasureString("40.00°C ",
                                Global.Settings.DetailFont).Width, i * lineHeight, (pbScans.Width - 2.8f * g.MeasureString(
                                "40.00°C", Global.Settings.DetailFont).Width) / 2, lineHeight));

                            if (Global.Settings.ScanStats) g.DrawString(displayedScans[i].GetStatString(),
                                Global.Settings.DetailFont, new SolidBrush(p.Color), (pbScans.Width + g.MeasureString(
                                "40.00°C ", Global.Settings.DetailFont).Width) / 2, i * lineHeight);

                            // In DT view each stored scan is drawn three times, into the left,
                            // delta and right panels. The line flags passed to DrawScan are true
                            // only for the last stored scan, and the DeltaDT flag only when
                            // exactly one scan is on screen.
                            if (view == ViewType.DT) {
                                displayedScans[i].DrawScan(ViewType.Left, p, g, maxlen, left1, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), Global.Settings.DTLines &&
                                    i == displayedScans.Count - 1, Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false,
                                    scanOffsets[i].X, scanOffsets[i].Y, localClip);
                                displayedScans[i].DrawScan(ViewType.Delta, p, g, maxlen, left2, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), i == displayedScans.Count - 1,
                                    Global.Settings.DeltaDT && displayedScans.Count + Global.newScans.Count == 1,
                                    false, scanOffsets[i].X, scanOffsets[i].Y, localClip);
                                displayedScans[i].DrawScan(ViewType.Right, p, g, maxlen, left3, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), Global.Settings.DTLines &&
                                    i == displayedScans.Count - 1, Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false, scanOffsets[i].X,
                                    scanOffsets[i].Y, localClip);
                            } else {
                                // Outside DT view the delta goes into the right panel and the DT
                                // graph across the double-width panel.
                                displayedScans[i].DrawScan(ViewType.Delta, p, g, maxlen, left3, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), (i == displayedScans.Count - 1),
                                    Global.Settings.DeltaDT && displayedScans.Count + Global.newScans.Count == 1,
                                    false, scanOffsets[i].X, scanOffsets[i].Y, localClip);
                                displayedScans[i].DrawScan(ViewType.DT, p, g, maxlen, left1, lineHeight + topHeight,
                                    panelWidth * 2, pbScans.Height - (lineHeight + topHeight), Global.Settings.DTLines &&
                                    i == displayedScans.Count - 1, Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false, scanOffsets[i].X,
                                    scanOffsets[i].Y, localClip);
                            }
                        }
                        // New scans follow the stored ones: their row, color, offset and selection
                        // index are i + displayedScans.Count, and only composite or overlay colors
                        // apply to them.
                        for (int i = 0; i < Global.newScans.Count; i++) {
                            Pen p;

                            if (Global.newScans[i].Composite) p = new Pen(Global.Settings.ColorComposite,
                                Global.Settings.LineGraphWidth);
                            else if (i + displayedScans.Count < 10) p = new Pen(Global.Settings.ColorOverlay[i +
                                    displayedScans.Count], Global.Settings.LineGraphWidth);
                            else p = new Pen(Color.White, Global.Settings.LineGraphWidth);

                            // Same cursor-to-index conversion and segmental shift as for stored
                            // scans, using this scan's offset slot after the stored ones.
                            int off = (int)Math.Floor(lineLocation - OffsetToCount(scanOffsets[i +
                                displayedScans.Count].Y));
                            if (Global.newScans[i].SegmentalIndex > 0 && off >= Global.newScans[i].SegmentalIndex) {
                                off -= Global.newScans[i].Data.Length / 2;
                                if (off >= 0) off += Global.newScans[i].SegmentalIndex;
                            }
                            if (off >= 0 && off < Global.newScans[i].Length / 2) {
                                g.DrawString(Global.TempStr(Global.newScans[i].Data[0, off], false, "00.00"),
                                    Global.Settings.DetailFont, new SolidBrush(p.Color), 0,
                                    (i + displayedScans.Count) * lineHeight);
                                g.DrawString(Global.TempStr(Global.newScans[i].Data[1, off], false, "00.00"),
                                    Global.Settings.DetailFont, new SolidBrush(p.Color), pbScans.Width -
                                    g.MeasureString("40.0°C", Global.Settings.DetailFont).Width,
                                    (i + displayedScans.Count) * lineHeight);
                                if (Global.newScans[i].Data[1, off] > Global.newScans[i].Data[0, off]) g.DrawString("R" +
                                        Global.TempStr(Global.newScans[i].Data[1, off] -
                                        Global.newScans[i].Data[0, off], true), Global.Settings.DetailFont,
                                        new SolidBrush(p.Color), (pbScans.Width -
                                        g.MeasureString("40.00°C ", Global.Settings.DetailFont).Width) / 2,
                                        (i + displayedScans.Count) * lineHeight);
                                else g.DrawString("L" + Global.TempStr(Global.newScans[i].Data[0, off] -
                                        Global.newScans[i].Data[1, off], true), Global.Settings.DetailFont,
                                        new SolidBrush(p.Color), (pbScans.Width - g.MeasureString("40.00°C ",
                                        Global.Settings.DetailFont).Width) / 2, (i + displayedScans.Count) * lineHeight);
                            }

                            if (selectedScan == i + 1 + displayedScans.Count)
                                g.FillRectangle(Global.Settings.BrushOverlaySelected,
                                    g.MeasureString("40.00°C ", Global.Settings.DetailFont).Width,
                                    (i + displayedScans.Count) * lineHeight, g.MeasureString((i + 1 +
                                    displayedScans.Count) + ": " + Global.newScans[i].GetDetailString(),
                                    Global.Settings.DetailFont).Width, lineHeight - 1);

                            g.DrawString((i + 1 + displayedScans.Count) + ": " + Global.newScans[i].GetDetailString(),
                                Global.Settings.DetailFont, new SolidBrush(p.Color), g.MeasureString("40.00°C ",
                                Global.Settings.DetailFont).Width, (i + displayedScans.Count) * lineHeight);
                            if (Global.Settings.ScanStats) g.DrawString(Global.newScans[i].GetStatString(),
                                Global.Settings.DetailFont, new SolidBrush(p.Color), (pbScans.Width + g.MeasureString(
                                "40.00°C ", Global.Settings.DetailFont).Width) / 2, lineHeight *
                                (i + displayedScans.Count));

                            // For new scans the line flags are true only for the first new scan,
                            // and only when no stored scans are shown.
                            if (view == ViewType.DT) {
                                Global.newScans[i].DrawScan(ViewType.Left, p, g, maxlen, left1, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), Global.Settings.DTLines && i == 0 &&
                                    displayedScans.Count == 0, Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false, scanOffsets[i +
                                    displayedScans.Count].X, scanOffsets[i + displayedScans.Count].Y, localClip);
                                Global.newScans[i].DrawScan(ViewType.Delta, p, g, maxlen, left2, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), i == 0 &&
                                    displayedScans.Count == 0, Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false,
                                    scanOffsets[i + displayedScans.Count].X, scanOffsets[i +
                                    displayedScans.Count].Y, localClip);
                                Global.newScans[i].DrawScan(ViewType.Right, p, g, maxlen, left3, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), Global.Settings.DTLines && i == 0 &&
                                    displayedScans.Count == 0, Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false, scanOffsets[i +
                                    displayedScans.Count].X, scanOffsets[i + displayedScans.Count].Y, localClip);
                            } else {
                                Global.newScans[i].DrawScan(ViewType.Delta, p, g, maxlen, left3, lineHeight + topHeight,
                                    panelWidth, pbScans.Height - (lineHeight + topHeight), (i == 0 &&
                                    displayedScans.Count == 0), Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false,
                                    scanOffsets[i + displayedScans.Count].X,
                                    scanOffsets[i + displayedScans.Count].Y, localClip);
                                Global.newScans[i].DrawScan(ViewType.DT, p, g, maxlen, left1, lineHeight + topHeight,
                                    panelWidth * 2, pbScans.Height - (lineHeight + topHeight), Global.Settings.DTLines && i == 0 &&
                                    displayedScans.Count == 0, Global.Settings.DeltaDT &&
                                    displayedScans.Count + Global.newScans.Count == 1, false, scanOffsets[i +
                                    displayedScans.Count].X, scanOffsets[i + displayedScans.Count].Y, localClip);
                            }
                        }

                        // Banner centered at the top while break placement is on.
                        if (placeBreakLines) g.DrawString("Place Lines - Left Click to Add, Right Click to Remove, 'C' to Clear",
                            placeLinesFont, Brushes.Yellow, (pbScans.Width - g.MeasureString("Place Lines - Left Click" +
                            " to Add, Right Click to Remove, 'C' to Clear", placeLinesFont).Width) / 2, 0);
                        // The cursor line is yellow while placing breaks and white otherwise; with
                        // a scan selected it takes that scan's color, using composite and pattern
                        // colors for stored scans and overlay colors for selections up to 10.
                        if (lineLocation > 0.0f) {
                            Pen p;
                            if (placeBreakLines) p = new Pen(Color.Yellow);
                            else p = new Pen(Color.White, 1);
                            if (selectedScan > 0) {
                                if (selectedScan < displayedScans.Count) {
                                    if (displayedScans[selectedScan - 1].Composite)
                                        p = new Pen(Global.Settings.ColorComposite, 1);
                                    else if (displayedScans[selectedScan - 1].Pat) p = new Pen(Global.Settings.ColorPattern,
                                        1);
                                    else if (selectedScan < 11) p = new Pen(Global.Settings.ColorOverlay[selectedScan - 1],
                                        1);
                                } else if (selectedScan < 11) p = new Pen(Global.Settings.ColorOverlay[selectedScan - 1], 1);
                            }
                            // The line spans all three panels at the cursor's pixel row.
                            g.DrawLine(p, left1, CountToPixel(lineLocation), left4, CountToPixel(lineLocation));
                        }
                        // Break lists are stored in cm. In DT view list 0 is drawn on the left
                        // panel, list 1 on the right and list 2 on the middle; in other views only
                        // list 2 is drawn, on the delta panel from left3 to left4.
                        if (!quick && Global.Settings.ShowLines) {
                            using (Pen p = new Pen(Global.Settings.ColorBreakLines)) {  
                                for (int i = 0; i < 3; i++) {
                                    for (int j = 0; j < Global.patient.Breaks[i].Count; j++) {
                                        float h = CountToPixel(Global.CmToCount(Global.patient.Breaks[i][j]));
                                        if (view == ViewType.DT) {
                                            g.DrawLine(p, i == 0 ? left1 : (i == 1 ? left3 : left2), h,
                                                i == 0 ? left2 : (i == 1 ? left4 : left3), h);
                                        } else if (i == 2) g.DrawLine(p, left3, h, left4, h);
                                    }
                                }
                            }
                        }
                        // Debug grid from 'G': a line and its index at every count down the plot.
                        if (showDataPoints) for (int i = 0; i < maxlen / 2; i++) {
                                g.DrawLine(Pens.LightBlue, 0, CountToPixel(i), pbScans.Width, CountToPixel(i));
                                g.DrawString(i.ToString(), Font, Brushes.White, 0, CountToPixel(i));
                            }

                        // Statistics need ShowStats, ShowLines, recalc and a non-quick window.
                        // With other than exactly two scans, with StatType None or with a
                        // segmental scan shown, each break pair just gets a plain yellow band;
                        // otherwise the comparisons below are computed.
                        if (Global.Settings.ShowStats && recalc && !quick && Global.Settings.ShowLines) {
                            if (displayedScans.Count + Global.newScans.Count != 2 || Global.Settings.StatType ==
                                    RalmetraStats.StatType.None || IsSegmentalScanPresent()) {
                                using (Brush b = new SolidBrush(Color.FromArgb(Global.Settings.PearsonAlpha, Color.Yellow))) {
                                    // Breaks are read in pairs, entry i * 2 as start and i * 2 + 1
                                    // as end; Count / 2 leaves an odd last break out.
                                    for (int s = 0; s < 3; s++) for (int i = 0; i < Global.patient.Breaks[s].Count / 2; i++) {
                                            int start = (int)Global.CmToCount(Global.patient.Breaks[s][i * 2]),
                                                end = (int)Global.CmToCount(Global.patient.Breaks[s][i * 2 + 1]);
                                            if (s == 0) {
                                                if (view == ViewType.DT) g.FillRectangle(b, RectangleF.FromLTRB(left1 + 1,
                                                        CountToPixel(Global.CmToCount(Global.patient.Breaks[s][i * 2])) + 1, left2,
                                                        CountToPixel(Global.CmToCount(Global.patient.Breaks[s][i * 2 + 1]))));
                                            } else if (s == 1) {
                                                if (view == ViewType.DT) g.FillRectangle(b, RectangleF.FromLTRB(left3 + 1,
                                                        CountToPixel(Global.CmToCount(Global.patient.Breaks[s][i * 2])) + 1, left4 - 1,
                                                        CountToPixel(Global.CmToCount(Global.patient.Breaks[s][i * 2 + 1]))));
                                            } else if (view == ViewType.DT) g.FillRectangle(b, RectangleF.FromLTRB(left2 + 1,
                                                    CountToPixel(Global.CmToCount(Global.patient.Breaks[s][i * 2])) + 1, left3 - 1,
                                                    CountToPixel(Global.CmToCount(Global.patient.Breaks[s][i * 2 + 1]))));
                                            else g.FillRectangle(b, RectangleF.FromLTRB(left3 + 1, CountToPixel(
                                                    Global.CmToCount(Global.patient.Breaks[s][i * 2])), left4 - 1,
                                                    CountToPixel(Global.CmToCount(Global.patient.Breaks[s][i * 2 + 1]))));
                                        }
                                }
                            } else {
                                // k runs over the three statistic types in enum order and labels
                                // them P, R and A. All three labels are drawn, stacked one text
                                // row apart, but only the type equal to Settings.StatType fills
                                // the colored backgrounds and weight strips.
                                for (int k = 0; k < 3; k++) {
                                    double r = 0;
                                    string s = "";
                                    string a = "";
                                    double wavg = 0.0, wtot = 0.0;
                                    // Each break list with at least one pair gets a
                                    // length-weighted average of its pair results, so wavg and
                                    // wtot restart for every list.
                                    for (int j = 0; j < 3; j++) if (Global.patient.Breaks[j].Count > 1) using (Brush text =
                                                    new SolidBrush(Global.Settings.ColorBreakLines)) {
                                            wavg = wtot = 0;
                                            for (int i = 0; i< Global.patient.Breaks[j].Count / 2; i++) {
                                                // Segment ends are rounded to the nearest half
                                                // count: 12.3 counts becomes 24.6, rounds to 25, and
                                                // gives 12.5.
                                                float start = (float)Math.Round(Global.CmToCount(Global.patient.Breaks[j][i * 2])
                                                    * 2) / 2;
                                                float end = (float)Math.Round(Global.CmToCount(
                                                    Global.patient.Breaks[j][i * 2 + 1]) * 2) / 2;
                                                // RalmetraStats.Compare receives every scan on
                                                // screen, stored then new, in the same order as
                                                // scanOffsets, plus the counts per pixel, the
                                                // segment range, the list index and the statistic
                                                // type, and returns r and an optional weights array.
                                                r = RalmetraStats.Compare(new List<ScanClass>(displayedScans.Concat(Global.newScans)), scanOffsets,
                                                    OffsetToCount(1), start, end, j, (RalmetraStats.StatType)k, out
                                                        float[] weights);
                                                // NaN results are left out of the average. Pairs
                                                // 10–20 with r 0.8 and 30–35 with r 0.5 give wavg 8
                                                // + 2.5 = 10.5 and wtot 15, so the list shows 70%.
                                                if (!double.IsNaN(r)) {
                                                    wavg += r * (end - start);
                                                    wtot += end - start;
                                                }
                                                using (Brush background = GetBackgroundBrush(r, Global.Settings.PearsonAlpha)) {
                                                    if (!double.IsNaN(r)) {
                                                        // r = 0.873 with k = 0 gives the label "87%P".
                                                        s = (r * 100).ToString("0") + '%' + (k == 0 ? "P" : (k == 1 ? "R" : "A"));
                                                        // Draws background color of stat
                                                        if (j == 0 && view == ViewType.DT && (int)Global.Settings.StatType == k) {
                                                            g.FillRectangle(background, RectangleF.FromLTRB(left1 + 1,
                                                                CountToPixel(Global.CmToCount(Global.patient.Breaks[j][i * 2])) + 1,
                                                                left2, CountToPixel(Global.CmToCount(
                                                                Global.patient.Breaks[j][i * 2 + 1]))));
                                                            // Each weight is drawn as a 10-pixel strip one count
                                                            // high, starting at the segment start; weight * 255
                                                            // times 65793 copies that byte into the blue, green
                                                            // and red bytes, so a weight of 0 is black and 1 is
                                                            // white.
                                                            if (weights != null) {
                                                                for (int w = 0; w < weights.Length; w++) using (Brush wb =
                                                                                new SolidBrush(Color.FromArgb(255,
                                                                                Color.FromArgb(((int)(weights[w] * 255)) * 65793))))
                                                                            g.FillRectangle(wb, left1 + 1, CountToPixel(start + w), 10,
                                                                                CountToPixel(1) - CountToPixel(0));
                                                            }
                                                        }
                                                        // List 1 shades the right panel from left3 to left4
                                                        // in DT view.
                                                        if (j == 1 && view == ViewType.DT && (int)Global.Settings.StatType == k) {
                                                            g.FillRectangle(background, RectangleF.FromLTRB(left3 + 1,
                                                                CountToPixel(Global.CmToCount(Global.patient.Breaks[j][i * 2])) + 1,
                                                                left4 - 1, CountToPixel(Global.CmToCount(
                                                                Global.patient.Breaks[j][i * 2 + 1]))));
                                                            if (weights != null) {
                                                                for (int w = 0; w < weights.Length; w++) using (Brush wb =
                                                                                new SolidBrush(Color.FromArgb(255,
                                                                                Color.FromArgb(((int)(weights[w] * 255)) * 65793))))
                                                                            g.FillRectangle(wb, left3 + 1, CountToPixel(start + w), 10,
                                                                                CountToPixel(1) - CountToPixel(0));
                                                            }
                                                        }
                                                        // List 2 shades the middle panel in DT view, and the
                                                        // delta panel from left3 to left4 in other views.
                                                        if (j == 2 && view == ViewType.DT && (int)Global.Settings.StatType == k) {
                                                            g.FillRectangle(background, RectangleF.FromLTRB(left2 + 1,
                                                                CountToPixel(Global.CmToCount(Global.patient.Breaks[j][i * 2])) + 1,
                                                                left3 - 1, CountToPixel(Global.CmToCount(
                                                                Global.patient.Breaks[j][i * 2 + 1]))));
                                                            if (weights != null) {
                                                                for (int w = 0; w < weights.Length; w++) using (Brush wb =
                                                                                new SolidBrush(Color.FromArgb(255,
                                                                                Color.FromArgb(((int)(weights[w] * 255)) * 65793))))
                                                                            g.FillRectangle(wb, left2 + 1, CountToPixel(start + w), 10,
                                                                                CountToPixel(1) - CountToPixel(0));
                                                            }
                                                        } else if (j == 2 && view != ViewType.DT && (int)Global.Settings.StatType == k) {
                                                            g.FillRectangle(background, RectangleF.FromLTRB(left3 + 1,
                                                                CountToPixel(Global.CmToCount(Global.patient.Breaks[j][i * 2])),
                                                                left4 - 1, CountToPixel(Global.CmToCount(
                                                                Global.patient.Breaks[j][i * 2 + 1]))));
                                                            if (weights != null) {
                                                                for (int w = 0; w < weights.Length; w++) using (Brush wb =
                                                                                new SolidBrush(Color.FromArgb(255,
                                                                                Color.FromArgb(((int)(weights[w] * 255)) * 65793))))
                                                                            g.FillRectangle(wb, left3 + 1, CountToPixel(start + w), 10,
                                                                                CountToPixel(1) - CountToPixel(0));
                                                            }
                                                        }
                                                        // In DT view labels are drawn for every list; in
                                                        // other views only for list 2. Each label sits 10
                                                        // pixels into its panel, at the segment start plus
                                                        // one text row per k.
                                                        if (view == ViewType.DT || j == 2)
                                                            g.DrawString(s, statFont, text, j == 0 ? left1 + 10 : (j == 1 
                                                                ? (view == ViewType.DT ? left3 : left1 + g.MeasureString("-0.0000 -0.0000", statFont).Width) + 10 
                                                                : (view == ViewType.DT ? left2 : left3) + 10),
                                                                CountToPixel(Global.CmToCount(Global.patient.Breaks[j][i * 2]))
                                                                + k * g.MeasureString("H", statFont).Height);
                                                    }
                                                }
                                            }
                                            // When wtot is 0, wavg / wtot is 0 / 0 and therefore
                                            // NaN, so a list with no valid pairs shows no average.
                                            if (!double.IsNaN(wavg / wtot)) using (Brush background = GetBackgroundBrush(wavg / wtot, 255)) {
                                                    a = (wavg * 100 / wtot).ToString("0") + '%' + (k == 0 ? "P" : (k == 1 ? "R" : "A"));
                                                    float x = 0;
                                                    // The average is right-aligned against its panel's
                                                    // right edge; outside DT view lists 0 and 1 leave x
                                                    // at 0 and are skipped.
                                                    if (view == ViewType.DT) switch (j) {
                                                            case 0: x = left2; break;
                                                            case 1: x = left4 - 1; break;
                                                            case 2: x = left3 - 1; break;
                                                        }
                                                    else if (j == 2) x = left4 - 1;
                                                    if (x != 0) {
                                                        // The y position depends on whether the pixel row of
                                                        // the list's first entry is within one text height
                                                        // of the top; otherwise the averages stack from the
                                                        // top of the plot, one row per k.
                                                        g.FillRectangle(background, x - g.MeasureString(a, statFont).Width,
                                                            CountToPixel(Global.patient.Breaks[j][0]) < g.MeasureString("D",
                                                            statFont).Height ? CountToPixel(Global.patient.Breaks[j][0]) : CountToPixel (0) + 
                                                            k * g.MeasureString("H", statFont).Height, g.MeasureString(a, statFont).Width,
                                                            g.MeasureString(a, statFont).Height);
                                                        g.DrawString(a, statFont, Brushes.Black, x - g.MeasureString(a, statFont).Width,
                                                            CountToPixel(Global.patient.Breaks[j][0]) < g.MeasureString("D", statFont).Height ?
                                                            CountToPixel(Global.patient.Breaks[j][0]) : CountToPixel (0) + k * 
                                                            g.MeasureString("H", statFont).Height);
                                                    }
                                                }
                                        }
                                }
                            }
                        }
                        // Makes the picture box repaint from the bitmap just drawn.
                        pbScans.Invalidate();
                    } else {
                        // More than two scans form a grid under a legend drawn by the first new
                        // scan, or by the patient's first scan when there are none; the combo box
                        // moves to the legend's bottom.
                        if (displayedScans.Count + Global.newScans.Count > 2) {
                            if (Global.newScans.Count > 0) legendHeight = Global.newScans[0].DrawBarGraphLegend(g, 0, 0,
                                    pbScans.Width, 24, 16, view == ViewType.BarDelta);
                            else legendHeight = Global.patient.Scans[0].DrawBarGraphLegend(g, 0, 0, pbScans.Width, 24,
                                16, view == ViewType.BarDelta);
                            legendHeight *= 0.9f;
                            cbImage.Top = (int)legendHeight;
                            // Grid cell i sits in column i % 5 and row i / 5, each a fifth of the
                            // width and half the height below the legend; new scans take the first
                            // cells and stored scans follow, so with two new scans, stored scan 5
                            // lands in cell 7, column 2 of row 1.
                            for (int i = 0; i < Global.newScans.Count; i++) Global.newScans[i].DrawScan(view, Pens.White, g,
                                    0, pbScans.Width * (i % 5) / 5, legendHeight + (pbScans.Height - legendHeight) * (i / 5)
                                    / 2, pbScans.Width / 5, pbScans.Height / 2, false, false, false, 0, pbScans.Width, true);
                            for (int i = 0; i < displayedScans.Count; i++) displayedScans[i].DrawScan(view, Pens.White, g, 0,
                                    pbScans.Width * ((i + Global.newScans.Count) % 5) / 5, legendHeight + (pbScans.Height -
                                    legendHeight) * ((i + Global.newScans.Count) / 5) / 2, pbScans.Width / 5, pbScans.Height / 2,
                                    false, false, false, 0, pbScans.Width, true);
                        } else if (Global.newScans.Count == 2) {
                            // Two new scans are drawn side by side; DrawScan's return value sets
                            // the combo box top and the top of the dividing line.
                            cbImage.Top = (int)Global.newScans[0].DrawScan(view, Pens.White, g, 0, 0, 0, pbScans.Width / 2,
                                pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                            float x = Global.newScans[1].DrawScan(view, Pens.White, g, 0, pbScans.Width / 2, 0, pbScans.Width / 2,
                                pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                            g.DrawLine(Pens.White, pbScans.Width / 2f, x, pbScans.Width / 2f, pbScans.Height);
                        } else if (Global.newScans.Count == 1) {
                            // One new and one stored scan: stored on the left, new on the right.
                            if (displayedScans.Count == 1) {
                                cbImage.Top = (int)displayedScans[0].DrawScan(view, Pens.White, g, 0, 0, 0, pbScans.Width / 2,
                                    pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                                float x = Global.newScans[0].DrawScan(view, Pens.White, g, 0, pbScans.Width / 2, 0, pbScans.Width / 2,
                                    pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                                g.DrawLine(Pens.White, pbScans.Width / 2f, x, pbScans.Width / 2f, pbScans.Height);
                            } else {
                                // A single new scan with chart on takes the left half and its
                                // chart the right half; otherwise it fills the width.
                                if (chart) {
                                    cbImage.Top = (int)Global.newScans[0].DrawScan(view, Pens.White, g, 0, 0, 0, pbScans.Width / 2,
                                        pbScans.Height, false, false, false, 0, pbScans.Width / 2, true, true);
                                    Global.newScans[0].DrawChart(g, pbScans.Width / 2f, 0, pbScans.Width / 2f, pbScans.Height);
                                    g.DrawLine(Pens.White, pbScans.Width / 2f, 0f, pbScans.Width / 2f, pbScans.Height);
                                } else cbImage.Top = (int)Global.newScans[0].DrawScan(view, Pens.White, g, 0, 0, 0, pbScans.Width,
                                        pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                            }
                        } else if (displayedScans.Count > 1) {
                                // Reached with exactly two stored scans and no new ones, since
                                // more than two were handled by the grid: the first two are drawn
                                // side by side.
                                cbImage.Top = (int)displayedScans[0].DrawScan(view, Pens.White, g, 0, 0, 0, pbScans.Width / 2,
                                    pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                                float x = displayedScans[1].DrawScan(view, Pens.White, g, 0, pbScans.Width / 2, 0, pbScans.Width / 2,
                                    pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                                g.DrawLine(Pens.White, pbScans.Width / 2f, x, pbScans.Width / 2f, pbScans.Height);
                        } else if (displayedScans.Count > 0) {
                                // A single stored scan follows the same chart or full-width rule
                                // as a single new scan.
                                if (chart) {
                                    cbImage.Top = (int)displayedScans[0].DrawScan(view, Pens.White, g, 0, 0, 0, pbScans.Width / 2,
                                        pbScans.Height, false, false, false, 0, pbScans.Width / 2, true, true);
                                    displayedScans[0].DrawChart(g, pbScans.Width / 2f, 0, pbScans.Width / 2f, pbScans.Height);
                                    g.DrawLine(Pens.White, pbScans.Width / 2f, 0f, pbScans.Width / 2f, pbScans.Height);
                                } else cbImage.Top = (int)displayedScans[0].DrawScan(view, Pens.White, g, 0, 0, 0, pbScans.Width,
                                        pbScans.Height, false, false, false, 0, pbScans.Width, true, true);
                            }
                    }
                }
            }
        }
        /// <summary>
        /// True when any stored or new scan has a positive SegmentalIndex; the loop work is done in
        /// the for headers, and each loop stops at the first hit.
        /// </summary>
        bool IsSegmentalScanPresent() {
            bool ret = false;
            for (int i = 0; i < displayedScans.Count && !ret; ret |= displayedScans[i].SegmentalIndex > 0, i++);
            for (int i =0;i < Global.newScans.Count && !ret; ret |= Global.newScans[i].SegmentalIndex > 0, i++);
            return ret;
        }
        /// <summary>
        /// Maps a count to a pixel row: the plot starts at topHeight + lineHeight, and its height
        /// covers (maxlen - 2) / 2 counts. With topHeight 43, lineHeight 14, height 441 and maxlen
        /// 322, each count is 2.4 pixels and count 100 lands at row 297.
        /// </summary>
        int CountToPixel(float cnt) => (int)(topHeight + lineHeight + cnt * 2.0f * (pbScans.Height - topHeight -
            lineHeight) / (maxlen - 2));
        /// <summary>
        /// Inverse of CountToPixel, scaled so the result equals the count at that pixel divided by
        /// 6.4. With the same numbers, row 297 is 0.625 of the plot height and gives 0.625 * 320 /
        /// 12.8 = 15.625. Rows above the plot give zero or less.
        /// </summary>
        float PixelToCm(float pixel) => ((pixel - topHeight - lineHeight) / (pbScans.Height - (lineHeight + topHeight))) *
            ((maxlen - 2) / 12.8f);
        /// <summary>
        /// Turns a vertical pixel offset into counts on the same scale as CountToPixel; with the
        /// numbers above, 240 pixels is 100 counts.
        /// </summary>
        float OffsetToCount(float offset) => (offset / (pbScans.Height - topHeight - lineHeight)) * (maxlen - 2) / 2.0f;
        /// <summary>
        /// Returns the slope direction shared by all scans at Position, or 0. Each scan is read at
        /// Position minus its vertical offset in counts, and the sign is that of the value minus
        /// the next value, so 1 means falling. Graph 0 or 1 reads that side's row, and Graph 2 or
        /// more the left-minus-right difference. A flat first scan, or any disagreeing scan, gives
        /// 0. Callers keep Position so that Position + 1 stays inside every scan.
        /// </summary>
        int SameSlope(List<ScanClass> Scans, int Position, int Graph) {
            bool same = true; int samesign;
            if (Graph >= 2) samesign = Math.Sign(Scans[0].Data[0, Position - (int)OffsetToCount(scanOffsets[0].Y)] -
                Scans[0].Data[1, Position - (int)OffsetToCount(scanOffsets[0].Y)] - (Scans[0].Data[0, Position -
                (int)OffsetToCount(scanOffsets[0].Y) + 1] - Scans[0].Data[1, Position - (int)OffsetToCount(scanOffsets[0].Y) +
                1]));
            else samesign = Math.Sign(Scans[0].Data[Graph, Position - (int)OffsetToCount(scanOffsets[0].Y)] -
                Scans[0].Data[Graph, Position - (int)OffsetToCount(scanOffsets[0].Y) + 1]);
            if (samesign == 0) return 0;
            for (int i = 1; i < Scans.Count && same; i++) {
                if (Graph >= 2) same &= samesign == Math.Sign(Scans[i].Data[0, Position - (int)OffsetToCount(scanOffsets[i].Y)]
                    - Scans[i].Data[1, Position - (int)OffsetToCount(scanOffsets[i].Y)] - (Scans[i].Data[0, Position -
                    (int)OffsetToCount(scanOffsets[i].Y) + 1] - Scans[i].Data[1, Position - (int)OffsetToCount(scanOffsets[i].Y)
                    + 1]));
                else same &= samesign == Math.Sign(Scans[i].Data[Graph, Position - (int)OffsetToCount(scanOffsets[i].Y)] -
                    Scans[i].Data[Graph, Position - (int)OffsetToCount(scanOffsets[i].Y) + 1]);
            }
            if (same) return samesign; else return 0;
        }
        /// <summary>
        /// Rebuilds the composite as the point-by-point mean of the stored scans on screen and the
        /// non-composite new scans, each shifted by its vertical offset. It runs only when a
        /// composite exists and more than one scan is shown. Its length is the smallest Length / 2
        /// plus offset over those scans, and reads before the start or past the end of a scan are
        /// clamped to its first or last point; values 30 and 32 at one point give 31.
        /// </summary>
        void CalcComposite() {
            if (cmpScan != null && displayedScans.Count + Global.newScans.Count > 1) {
                List<ScanClass> scans = new List<ScanClass>(displayedScans);
                for (int i = 0; i < Global.newScans.Count; i++) if (!Global.newScans[i].Composite) scans.Add(Global.newScans[i]);
                int len = int.MaxValue;
                for (int i = 0; i < scans.Count; i++) len = Math.Min(scans[i].Length / 2 + (int)OffsetToCount(scanOffsets[i].Y),
                    len);
                cmpScan.Data = new float[2, len];
                for (int i = 0; i < len; i++) {
                    for (int j = 0; j < 2; j++) {
                        cmpScan.Data[j, i] = 0.0f;
                        for (int k = 0; k < scans.Count; k++) {
                            int loc = i - (int)OffsetToCount(scanOffsets[k].Y);
                            if (loc < 0) loc = 0;
                            if (loc >= scans[k].Length / 2) loc = scans[k].Length / 2 - 1;
                            cmpScan.Data[j, i] += scans[k].Data[j, loc];
                        }
                        cmpScan.Data[j, i] /= scans.Count;
                    }
                }
            }
        }
        /// <summary>
        /// Builds CSV text: a header with each scan's detail string, separated by ",," so each name
        /// sits over its two columns, then one row per point with the left and right value of each
        /// scan. The local maxlen shadows the field. A scan shorter than the longest fills its
        /// columns with blanks, so scans of 3 and 1 points give three rows, the last two reading
        /// "a0,a1,,".
        /// </summary>
        private string OutputScans(List<ScanClass> scans) {
            StringBuilder output = new StringBuilder();
            int maxlen = 0;
            for (int i = 0; i < scans.Count; i++) {
                output.Append(((i > 0) ? ",," : "") + Global.CsvField(scans[i].GetDetailString()));
                if (scans[i].Length > maxlen) maxlen = scans[i].Length;
            }
            output.Append(Environment.NewLine);
            for (int i = 0; i < maxlen / 2; i++) {
                for (int j = 0; j < scans.Count; j++) {
                    if (j > 0) output.Append(",");
                    if (i < scans[j].Length / 2) output.Append(scans[j].Data[0, i].ToString() + "," +
                            scans[j].Data[1, i].ToString());
                    else output.Append(",");
                }
                output.Append(Environment.NewLine);
            }
            return output.ToString();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Every key press is marked handled. Digits select a scan; the switch then runs the
        /// command for the key, compared in upper case so letters work either way, and 'K' shows
        /// the key list.
        /// </summary>
        private void ViewScans_KeyPress(object sender, KeyPressEventArgs e) {
            e.Handled = true;
            // '0' selects scan 10, and '1' to '9' select 1 to 9 because '1' is character code 49;
            // a number past the scans on screen clears the selection.
            if (e.KeyChar == '0') {
                selectedScan = 10;
                if (selectedScan > displayedScans.Count + Global.newScans.Count) selectedScan = 0;
                DrawScans();
            }
            if (e.KeyChar >= '1' && e.KeyChar <= '9') {
                selectedScan = e.KeyChar - 49 + 1;
                if (selectedScan > displayedScans.Count + Global.newScans.Count) selectedScan = 0;
                DrawScans();
            }
            switch (char.ToUpper(e.KeyChar)) {
                // Backspace clears all break lists while placing breaks; otherwise it resets only
                // the horizontal offsets and keeps the vertical ones.
                case '\b':
                    if (placeBreakLines) {
                        Global.patient.Breaks[0].Clear();
                        Global.patient.Breaks[1].Clear();
                        Global.patient.Breaks[2].Clear();
                    } else for (int i = 0; i < scanOffsets.Count; i++) scanOffsets[i] = new Point(0, scanOffsets[i].Y);
                    DrawScans();
                    break;
                // Enter or space saves the newest new scan at once, with Pre set by IsLastScanPre
                // and the patient's listing.
                case '\r':
                case ' ':
                    if (Global.newScans.Count > 0 && !quick) {
                        Global.newScans[Global.newScans.Count - 1].Pre = IsLastScanPre();
                        Global.newScans[Global.newScans.Count - 1].Listing = Global.patient.Listing;
                        SaveLastScan();
                        DrawScans();
                    }
                    break;
                // Escape closes the window only when its line or bar kind matches the home screen
                // view; otherwise it re-enters this handler as 'B' to switch kind.
                case '\x1B':
                    if (Global.IsLines(view) != Global.IsLines(Global.Settings.HomeScreenView)) {
                        e.KeyChar = 'B';
                        ViewScans_KeyPress(sender, e);
                    } else Close();
                    break;
                // + and - step the selection through 0 and every scan on screen, wrapping at both
                // ends.
                case '+':
                case '=':
                    if (++selectedScan > displayedScans.Count + Global.newScans.Count) selectedScan = 0;
                    DrawScans();
                    break;
                case '-':
                case '_':
                    if (--selectedScan < 0) selectedScan = displayedScans.Count + Global.newScans.Count;
                    DrawScans();
                    break;
                // In line views, places breaks automatically for each of the three graphs over the
                // counts that every scan covers: a pair opens where all scans start sloping the
                // same way, closes where they stop agreeing, and closes and reopens where the
                // shared direction flips. Slopes 0,1,1,1,-1,-1,0 from count 10 give 11,14,14,16;
                // the pair 14–16 is shorter than 3 counts and is dropped, leaving 11–14. In bar
                // views 'A' toggles the chart instead.
                case 'A':
                    if (Global.IsLines(view)) {
                        if (displayedScans.Count + Global.newScans.Count >= 1 && !quick) {
                            Global.Settings.ShowLines = true;
                            chart = false;
                            List<float>[] breaks = new List<float>[] { new List<float>(), new List<float>(),
                                    new List<float>()};
                            List<ScanClass> scans = new List<ScanClass>(displayedScans);
                            for (int i = 0; i < Global.newScans.Count; i++) scans.Add(Global.newScans[i]);
                            // The local maxlen shadows the field and holds the smallest scan end
                            // in shared counts, while minoff is the largest offset, so positions
                            // minoff to maxlen - 2 lie inside every scan.
                            int maxlen = Int32.MaxValue;
                            int minoff = 0;
                            for (int i = 0; i < scans.Count; i++) {
                                int curlen = scans[i].Length / 2;
                                maxlen = Math.Min(curlen + (int)OffsetToCount(scanOffsets[i].Y), maxlen);
                                minoff = Math.Max((int)OffsetToCount(scanOffsets[i].Y), minoff);
                            }
                            for (int gr = 0; gr < 3; gr++) {
                                int lastSlope = 0;
                                for (int i = minoff; i < maxlen - 1; i++) {
                                    int startSlope = SameSlope(scans, i, gr);
                                    if (lastSlope == 0 && startSlope != 0) breaks[gr].Add(i);
                                    if (lastSlope != 0 && startSlope == 0) breaks[gr].Add(i);
                                    else if (lastSlope != 0 && startSlope != lastSlope) {
                                        breaks[gr].Add(i);
                                        breaks[gr].Add(i);
                                    }
                                    lastSlope = startSlope;
                                }
                                // An open pair at the end is closed at the last shared position.
                                if (breaks[gr].Count % 2 == 1) breaks[gr].Add(maxlen - 1);
                                // Pairs are removed from the back so earlier pair indices stay
                                // valid; removing twice at i * 2 drops the start and then the end
                                // that moved into its place.
                                for (int i = breaks[gr].Count / 2 - 1; i >= 0; i--) if (breaks[gr][i * 2 + 1] -
                                            breaks[gr][i * 2] < 3) {
                                        breaks[gr].RemoveAt(i * 2);
                                        breaks[gr].RemoveAt(i * 2);
                                    }
                                Global.patient.Breaks[gr].Clear();
                                for (int i = 0; i < breaks[gr].Count; i++) Global.patient.Breaks[gr].Add(Global.CountToCm(
                                        breaks[gr][i]));
                            }
                            SaveBreaks();
                            DrawScans();
                        }
                    } else {
                        chart = !chart;
                        DrawScans();
                    }
                    break;
                // Leaves break placement with a save, switches between the line delta view and the
                // bar delta view, and updates the title.
                case 'B':
                    if (placeBreakLines) {
                        SaveBreaks();
                        placeBreakLines = false;
                    }
                    if (Global.IsLines(view)) view = ViewType.BarDelta;
                    else view = ViewType.Delta;
                    DrawScans();
                    if (Global.IsLines(view)) this.Text = "Line Graph: " + (quick ? "Quick Scan" : Global.patient.FullName);
                    else this.Text = "Bar Graph: " + (quick ? "Quick Scan" : Global.patient.FullName);
                    break;
                // While placing breaks 'C' clears them; otherwise, outside SingleScan mode, it
                // pages to the next history scan, wrapping back to the first non-pattern scan
                // after the last one.
                case 'C':
                    if (placeBreakLines) {
                        Global.patient.Breaks[0].Clear();
                        Global.patient.Breaks[1].Clear();
                        Global.patient.Breaks[2].Clear();
                        DrawScans();
                    } else if (DisplayMode != DisplayModes.SingleScan) {
                        if (currentScan >= Global.patient.Scans.Count) currentScan = patternCount;
                        GetNextScans();
                        DrawScans();
                    }
                    break;
                // Toggles between the DT and delta variants of the current view kind, saving
                // breaks first if they were being placed.
                case 'D':
                    if (placeBreakLines) {
                        SaveBreaks();
                        placeBreakLines = false;
                    }
                    if (Global.IsLines(view)) view = view == ViewType.DT ? ViewType.Delta : ViewType.DT;
                    else view = view == ViewType.BarDT ? ViewType.BarDelta : ViewType.BarDT;
                    DrawScans();
                    break;
                // 'E' toggles local clipping, 'F' and 'I' press the fossa and infant buttons, and
                // 'G' toggles the debug grid.
                case 'E':
                    localClip = !localClip;
                    DrawScans();
                    break;
                case 'F':
                    btnFossa.PerformClick();
                    break;
                case 'G':
                    showDataPoints = !showDataPoints;
                    DrawScans();
                    break;
                // Hands the stored scans to an external print program found in the working
                // directory, outside quick mode: old temp files are deleted, list 2 of the breaks
                // is written in cm with six decimals, and a header file of flags, clinic and
                // patient fields, colors and levels is written. Each stored scan then gets its own
                // data, bar and bar-DT files, with values scaled by 1000 or 10000 and rounded. New
                // scans are not included.
                case 'H':
                    if (File.Exists("Printman.exe") && !quick) {
                        File.Delete(Path.Combine(Path.GetTempPath(), "printdata.txt"));
                        for (int j = 0; j < 10; j++) File.Delete(Path.Combine(new string[] { Path.GetTempPath() +
                                string.Format("scan{0}.txt", j) }));
                        string path = Path.GetTempPath();
                        if (Global.patient.Breaks[2].Count > 0) {
                            using (StreamWriter sw = new StreamWriter(Path.Combine(path, "breaks.txt"))) {
                                for (int i = 0; i < Global.patient.Breaks[2].Count; i++)
                                    sw.WriteLine(Global.patient.Breaks[2][i].ToString("0.000000"));
                            }
                        } else File.Delete(Path.Combine(path, "breaks.txt"));

                        using (StreamWriter sw = new StreamWriter(Path.Combine(path, "printdata.txt"))) {
                            sw.Write("1");
                            sw.WriteLine();
                            sw.WriteLine(Global.Settings.CenterBarGraph ? "TRUE" : "FALSE");
                            sw.WriteLine("FALSE");
                            sw.WriteLine("TRUE");
                            sw.WriteLine(Global.Settings.ClinicName);
                            sw.WriteLine(Global.Settings.ClinicAddress1);
                            sw.WriteLine(Global.Settings.ClinicAddress2);
                            sw.WriteLine(Global.patient.FName + " " + Global.patient.LName);
                            sw.WriteLine(Global.patient.UserID);
                            sw.WriteLine(Global.patient.Doctor);
                            sw.WriteLine(Global.patient.Tech);
                            sw.WriteLine(Global.patient.Symptoms);
                            sw.WriteLine(Global.patient.Diagnosis);
                            // The listing and comment come from the first stored scan, or the
                            // first new scan, or are left blank.
                            if (displayedScans.Count > 0) {
                                sw.WriteLine(displayedScans[0].Listing);
                                sw.WriteLine(displayedScans[0].Comment);
                            } else if (Global.newScans.Count > 0) {
                                sw.WriteLine(Global.newScans[0].Listing);
                                sw.WriteLine(Global.newScans[0].Comment);
                            } else {
                                sw.WriteLine();
                                sw.WriteLine();
                            }
                            sw.WriteLine("C:\\C3000\\spine.png");
                            sw.WriteLine("FALSE");
                            sw.WriteLine("FALSE");
                            sw.WriteLine("FALSE");
                            sw.WriteLine(!Global.Settings.SI ? "TRUE" : "FALSE");
                            sw.WriteLine(Global.Settings.DeltaDT ? "TRUE" : "FALSE");
                            sw.WriteLine(Global.Settings.DeltaDTLines ? "TRUE" : "FALSE");
                            // Colors are written as integers from ColorToInt, with red in the low
                            // byte; the ColorDeltaDT entries are SolidBrush objects.
                            for (int i = 0; i < 2; i++) for (int j = 0; j < 5; j++) sw.WriteLine(ColorToInt(
                                        ((SolidBrush)Global.Settings.ColorDeltaDT[i, j]).Color));
                            // Only levels 1 to 4 of each row are written, times 1000, so 0.25 is
                            // written as "250".
                            for (int i = 0; i < 2; i++) for (int j = 1; j < 5; j++) sw.WriteLine((Global.Settings.LevelDeltaDT[
                                            i, j] * 1000).ToString("0"));
                            for (int i = 0; i < displayedScans.Count; i++) {
                                sw.WriteLine(displayedScans[i].ScanDateTime.ToString());
                                sw.WriteLine(displayedScans[i].Pat ? "TRUE" : "FALSE");
                                sw.WriteLine(displayedScans[i].Pre ? "TRUE" : "FALSE");
                                sw.WriteLine(displayedScans[i].Fossa);
                                sw.WriteLine(displayedScans[i].Comment);
                                if (displayedScans[i].Composite) sw.WriteLine(ColorToInt(Global.Settings.ColorCompositePrint));
                                else if (displayedScans[i].Pat)
                                    sw.WriteLine(ColorToInt(Global.Settings.ColorPatternPrint));
                                else sw.WriteLine(ColorToInt(Global.Settings.ColorOverlayPrint[i]));

                                using (StreamWriter scan = new StreamWriter(Path.Combine(path,
                                        string.Format("scan{0}.txt", i)))) {
                                    for (int j = 0; j < displayedScans[i].Length / 2; j++) scan.WriteLine((displayedScans[i].Data
                                                [0, j] * 1000).ToString("0") + " & " + (displayedScans[i].Data[1, j] * 1000)
                                                .ToString("0"));
                                }
                                // CalcBars fills BarsDelta and BarsDT before they are written.
                                displayedScans[i].CalcBars();
                                using (StreamWriter scan = new StreamWriter(Path.Combine(path,
                                        string.Format("bars{0}.txt", i)))) {
                                    for (int j = 0; j < displayedScans[i].BarsDelta.Length / 2; j++)
                                        scan.WriteLine((displayedScans[i].BarsDelta[0, j] * 10000).ToString("0") + " & " +
                                                (displayedScans[i].BarsDelta[1, j] * 10000).ToString("0"));
                                }
                                using (StreamWriter scan = new StreamWriter(Path.Combine(path,
                                        string.Format("barsDT{0}.txt", i)))) {
                                    for (int j = 0; j < displayedScans[i].BarsDT.Length / 2; j++)
                                        scan.WriteLine((displayedScans[i].BarsDT[0, j] * 10000).ToString("0") + " & " +
                                                (displayedScans[i].BarsDT[1, j] * 10000).ToString("0"));
                                }
                            }
                        }

                        Process.Start("printman.exe");
                    }
                    break;
                case 'I':
                    btnInfant.PerformClick();
                    break;
                case 'J':
                    Global.Settings.ShowLines = !Global.Settings.ShowLines;
                    DrawScans();
                    break;
                case 'K':
                    // The key list comes from a resource string split on any newline style.
                    Main.ReallyShowAsDialog(new HotKeys(Regex.Split(Properties.Resources.ViewScansKeys, "\r\n|\r|\n"), this));
                    break;
                // Works only in the DT line view outside quick mode: the first press starts
                // placing breaks, the second saves them and removes the cursor line; SaveBreaks
                // also turns placement off.
                case 'L':
                    if (view == ViewType.DT && !quick && Global.IsLines(view)) {
                        Global.Settings.ShowLines = true;
                        if (!placeBreakLines) {
                            placeBreakLines = true;
                            DrawScans();
                        } else {
                            SaveBreaks();
                            lineLocation = -1;
                            DrawScans();
                        }
                    }
                    break;
                // Creates the composite once, outside quick mode and with no segmental scan on
                // screen; it joins the new scans with a zero offset, and its Data is filled by
                // CalcComposite on the draw below. The segmental button is disabled while it
                // exists.
                case 'M':
                    if (cmpScan == null && !quick && !SegmentalScanShown()) {
                        cmpScan = new ScanClass {
                            Pre = true,
                            Composite = true,
                            Listing = Global.patient.Listing,
                            ScannerSerial = 0,
                            ScannedBy = Global.Settings.UserID,
                            ScanDateTime = DateTime.Now,
                            Comment = "",
                            Note = "",
                            Fossa = float.NaN,
                            MCT = float.NaN
                        };
                        Global.newScans.Add(cmpScan);
                        scanOffsets.Add(new Point(0, 0));
                        btnSegmental.Enabled = false;
                    }
                    DrawScans();
                    break;
                // Adds one normal scan of length maxlen to the patient and the page, once per
                // window; if maxlen was 0 it takes the new scan's Length. FormClosing removes it
                // again.
                case 'N':
                    if (!normal && !quick) {
                        normal = true;
                        Global.patient.Scans.Add(new ScanClass(maxlen));
                        displayedScans.Add(Global.patient.Scans[Global.patient.Scans.Count - 1]);
                        if (maxlen == 0) maxlen = Global.patient.Scans[Global.patient.Scans.Count - 1].Length;
                        scanOffsets.Add(new Point(0, 0));
                        DrawScans();
                    }
                    break;
                // Exports the selected scan, stored or new, or all stored scans when nothing is
                // selected.
                case 'O':
                    if (sfdSaveCSV.ShowDialog() == DialogResult.OK) {
                        string csv;
                        ScanClass scan;
                        if (selectedScan > 0) {
                            if (selectedScan <= displayedScans.Count) scan = displayedScans[selectedScan - 1];
                            else scan = Global.newScans[selectedScan - displayedScans.Count - 1];
                            csv = OutputScans(new List<ScanClass>() { scan });
                        } else csv = OutputScans(displayedScans);
                        File.WriteAllText(sfdSaveCSV.FileName, csv);
                    }
                    break;
                // Opens the print options with checkboxes enabled and ticked by scan count, view
                // and chart state. Each ticked report adds entries to Printing.pages and
                // Printing.PagePrintModes in step, one mode per page list. Yes shows a preview and
                // reopens the options, OK prints or emails, Ignore saves to an image.
                case 'P':
                    if (displayedScans.Count + Global.newScans.Count > 0) {
                        DialogResult r;
                        PrintOptions o = new PrintOptions();
                        o.cbBarGraphNarrative.Enabled = o.cbLinesNarrative.Enabled = o.cbBarGraph.Enabled =
                            (displayedScans.Count + Global.newScans.Count == 1);
                        o.cb2BarGraph.Enabled = (displayedScans.Count + Global.newScans.Count == 2);
                        if (displayedScans.Count + Global.newScans.Count == 1 && chart) {
                            o.cb2BarGraph.Enabled = true;
                            o.cb2BarGraph.Text = "BarGraph with Chart";
                            o.cb2BarGraph.Checked = true;
                        } else if (!Global.IsLines(view)) {
                            if (displayedScans.Count + Global.newScans.Count > 2) o.cbBargraphHistory.Checked = true;
                            if (displayedScans.Count + Global.newScans.Count == 2) o.cb2BarGraph.Checked = true;
                            if (displayedScans.Count + Global.newScans.Count == 1) o.cbBarGraph.Checked = true;
                        } else {
                            if (displayedScans.Count + Global.newScans.Count == 1 && Global.Settings.NarrativeDefault)
                                o.cbLinesNarrative.Checked = true;
                            else o.cbLineOverlay.Checked = true;
                        }

                        do {
                            r = Main.ReallyShowAsDialog(o);
                            if (r != DialogResult.Cancel) {
                                pdPrint.PrinterSettings.PrinterName = o.cbPrinter.Text;
                                printDialog.Document = pdPrint;
                                printPreviewDialog.Document = pdPrint;
                                pdPrint.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
                                Printing.pages.Clear();
                                Printing.PagePrintModes.Clear();
                                List<ScanClass> p = new List<ScanClass>(displayedScans);
                                for (int i = 0; i < Global.newScans.Count; i++) p.Add(Global.newScans[i]);

                                if (o.cbBarGraphNarrative.Checked) {
                                    Printing.pages.Add(p);
                                    Printing.PagePrintModes.Add(view == ViewType.BarDT ? Printing.PrintModes.BarGraphDT :
                                        Printing.PrintModes.BarGraph);
                                    Printing.pages.Add(p);
                                    Printing.PagePrintModes.Add(Printing.PrintModes.Narrative);
                                }
                                if (o.cbBarGraph.Checked) {
                                    Printing.pages.Add(p);
                                    Printing.PagePrintModes.Add(view == ViewType.BarDT ? Printing.PrintModes.BarGraphDT :
                                        Printing.PrintModes.BarGraph);
                                }
                                if (o.cb2BarGraph.Checked) {
                                    Printing.pages.Add(p);
                                    if (view == ViewType.BarDT) {
                                        if (displayedScans.Count + Global.newScans.Count == 1 && chart)
                                            Printing.PagePrintModes.Add(Printing.PrintModes.ChartDT);
                                        else Printing.PagePrintModes.Add(Printing.PrintModes.BarGraph2DT);
                                    } else {
                                        if (displayedScans.Count + Global.newScans.Count == 1 && chart)
                                            Printing.PagePrintModes.Add(Printing.PrintModes.Chart);
                                        else Printing.PagePrintModes.Add(Printing.PrintModes.BarGraph2);
                                    }
                                }
                                if (o.cbBargraphHistory.Checked) {
                                    // History reports split into pages of columns times rows
                                    // scans; at 3 by 2, fourteen scans give ceil(14 / 6) = 3 pages
                                    // of 6, 6 and 2.
                                    if (p.Count <= Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows) {
                                        Printing.pages.Add(p);
                                        Printing.PagePrintModes.Add(view == ViewType.BarDT ? Printing.PrintModes.BarGraphHistoryDT :
                                            Printing.PrintModes.BarGraphHistory);
                                    } else {
                                        for (int i = 0; i < System.Math.Ceiling((float)p.Count /
                                            (Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows)); i++) {
                                            List<ScanClass> pg = new List<ScanClass>();
                                            for (int j = i * (Global.Settings.PrintHistoryColumns *
                                                        Global.Settings.PrintHistoryRows); j < p.Count && j < (i + 1) *
                                                    (Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows);
                                                    j++) pg.Add(p[j]);
                                            Printing.pages.Add(pg);
                                            Printing.PagePrintModes.Add(view == ViewType.BarDT ? Printing.PrintModes.BarGraphHistoryDT :
                                                Printing.PrintModes.BarGraphHistory);
                                        }
                                    }
                                }
                                if (o.cbLinesNarrative.Checked) {
                                    Printing.pages.Add(p);
                                    Printing.PagePrintModes.Add(view == ViewType.DT ? Printing.PrintModes.LineOverlayDT :
                                        Printing.PrintModes.LineOverlay);
                                    Printing.pages.Add(p);
                                    Printing.PagePrintModes.Add(Printing.PrintModes.Narrative);
                                }
                                if (o.cbLineOverlay.Checked) {
                                    // Line overlays hold up to ten scans a page, so 23 scans give
                                    // pages of 10, 10 and 3.
                                    if (p.Count <= 10) {
                                        Printing.pages.Add(p);
                                        Printing.PagePrintModes.Add(view == ViewType.DT ? Printing.PrintModes.LineOverlayDT :
                                            Printing.PrintModes.LineOverlay);
                                    } else {
                                        for (int i = 0; i < System.Math.Ceiling(p.Count / 10.0); i++) {
                                            List<ScanClass> pg = new List<ScanClass>();
                                            for (int j = i * 10; j < p.Count && j < (i + 1) * 10; j++) pg.Add(p[j]);
                                            Printing.pages.Add(pg);
                                            Printing.PagePrintModes.Add(view == ViewType.DT ? Printing.PrintModes.LineOverlayDT :
                                                Printing.PrintModes.LineOverlay);
                                        }
                                    }
                                }
                                if (o.cbLineHistory.Checked) {
                                    if (p.Count <= Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows) {
                                        Printing.pages.Add(p);
                                        Printing.PagePrintModes.Add(view == ViewType.DT ? Printing.PrintModes.LineHistoryDT :
                                            Printing.PrintModes.LineHistory);
                                    } else {
                                        for (int i = 0; i < System.Math.Ceiling((float)p.Count /
                                            (Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows)); i++) {
                                            List<ScanClass> pg = new List<ScanClass>();
                                            for (int j = i * (Global.Settings.PrintHistoryColumns *
                                                    Global.Settings.PrintHistoryRows); j < p.Count && j < (i + 1) *
                                                    (Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows); j++)
                                                pg.Add(p[j]);
                                                Printing.pages.Add(pg);
                                                Printing.PagePrintModes.Add(view == ViewType.DT ? Printing.PrintModes.LineHistoryDT :
                                                    Printing.PrintModes.LineHistory);
                                        }
                                    }
                                }
                                if (o.cbInfoReport.Checked) {
                                    Printing.pages.Add(p);
                                    Printing.PagePrintModes.Add(Printing.PrintModes.Info);
                                }
                                if (o.cbUtilization.Checked) {
                                    Printing.pages.Add(p);
                                    Printing.PagePrintModes.Add(Printing.PrintModes.Utilization);
                                }

                                // Checked after the printer name from the options dialog has been
                                // set.
                                if (pdPrint.PrinterSettings.IsValid) {
                                    this.Cursor = Cursors.WaitCursor;
                                    if (r == DialogResult.Yes) {
                                        printPreviewDialog.WindowState = FormWindowState.Maximized;
                                        printPreviewDialog.KeyPreview = true;
                                        printPreviewDialog.Icon = Properties.Resources.ralmetraIcon;
                                        // The preview's print button opens the print dialog
                                        // before printing.
                                        Printing.SetPreviewPrintButton(printPreviewDialog, PrintPreview_PrintClick);
                                        Main.ReallyShowAsDialog(printPreviewDialog);
                                    }

                                    if (r == DialogResult.OK) {
                                        if (o.cbEmail.Checked) {
                                            if (o.tbEmail.Text.Trim().Contains("@") && o.tbEmail.Text.Trim().LastIndexOf(".") >
                                                    o.tbEmail.Text.Trim().LastIndexOf("@")) Main.SendEmail(pdPrint,
                                                    o.tbEmail.Text.Trim());
                                            else MessageBox.Show("Invalid Email Address", "Error", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                                        } else pdPrint.Print();
                                    }
                                    if (r == DialogResult.Ignore) Global.SavePrintToImage(pdPrint, "Scan" +
                                            ((displayedScans.Count + Global.newScans.Count > 1) ? "s" : ""));
                                    this.Cursor = Cursors.Default;
                                } else MessageBox.Show("Invalid Printer Settings", "Error", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                            }
                        } while (r == DialogResult.Yes);
                    }
                    break;
                // Adjusts the calibration of the scanner that took the newest new scan, found by
                // serial. The display range is set to 20–40 during the dialog and restored from
                // DTMinSet and DTMaxSet afterwards. The os and sf arrays are cloned first; a
                // cancelled dialog restores them and recalculates, and an accepted one asks
                // whether to keep the change.
                case 'Q':
                    if (Global.newScans.Count > 0) {
                        int i = 0;
                        for (; i < Global.Scanners.Count && Global.Scanners[i].Serial !=
                            Global.newScans[Global.newScans.Count - 1].ScannerSerial; i++) ;
                        if (i < Global.Scanners.Count) {
                            Global.Settings.DTMin = 20;
                            Global.Settings.DTMax = 40;
                            DrawScans();

                            int[] osbak = (int[])Global.Scanners[i].os.Clone(), sfbak = (int[])Global.Scanners[i].sf.Clone();

                            if (Main.ReallyShowAsDialog(new AdjustCalibration(string.Format("Adjust Calibration for scanner #{0}",
                                    Global.newScans[Global.newScans.Count - 1].ScannerSerial), i, RecalculateCallback)) !=
                                    DialogResult.OK) {
                                Global.Scanners[i].os = (int[])osbak.Clone();
                                Global.Scanners[i].sf = (int[])sfbak.Clone();
                                RecalculateCallback();
                            } else {
                                if (MessageBox.Show("Do you want to make these adjustments permanent?", "Confirmation",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                                        DialogResult.Yes) {
                                    // Save calibration
                                    using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(
                                            string.Format("Software\\Ralmetra\\Scanners\\{0}", Global.Scanners[i].Serial), true)) {
                                        // Stored values are differences from the base values, so
                                        // sf[0] 1030 over a base of 1000 is written as 30; only sf
                                        // entries 0 and 2 and os entries 0 to 2 are written, under
                                        // a per-scanner key in the current user's registry.
                                        regkey.SetValue("SF0adj", Global.Scanners[i].sf[0] - Global.Scanners[i].basesf[0],
                                            RegistryValueKind.DWord);
                                        regkey.SetValue("SF2adj", Global.Scanners[i].sf[2] - Global.Scanners[i].basesf[2],
                                            RegistryValueKind.DWord);
                                        regkey.SetValue("OS0adj", Global.Scanners[i].os[0] - Global.Scanners[i].baseos[0],
                                            RegistryValueKind.DWord);
                                        regkey.SetValue("OS1adj", Global.Scanners[i].os[1] - Global.Scanners[i].baseos[1],
                                            RegistryValueKind.DWord);
                                        regkey.SetValue("OS2adj", Global.Scanners[i].os[2] - Global.Scanners[i].baseos[2],
                                            RegistryValueKind.DWord);
                                        regkey.SetValue("adjDateTime", DateTime.Now);
                                    }
                                } else {
                                    Global.Scanners[i].os = (int[])osbak.Clone();
                                    Global.Scanners[i].sf = (int[])sfbak.Clone();
                                }
                            }

                            Global.Settings.DTMin = Global.Settings.DTMinSet;
                            Global.Settings.DTMax = Global.Settings.DTMaxSet;
                            DrawScans();
                        }
                    }
                    break;
                // 'R' resets every offset, 'S' presses the segmental button, and 'T' moves to the
                // next statistic type and updates its label.
                case 'R':
                    for (int i = 0; i < scanOffsets.Count; i++) scanOffsets[i] = new Point(0, 0);
                    DrawScans();
                    break;
                case 'S':
                    btnSegmental.PerformClick();
                    break;
                case 'T':
                    RalmetraStats.NextStatType();
                    UpdateStatLabel();
                    DrawScans();
                    break;
                // 'V' toggles the highlight band, and 'W' saves the window as an image.
                case 'V':
                    Global.Settings.YoungbloodArea = !Global.Settings.YoungbloodArea;
                    DrawScans();
                    break;
                case 'W':
                    Global.SaveScreenToImage(this);
                    break;
                // After confirmation, cuts the newest new scan down to the first stored scan's
                // point count, when it is longer and not segmental. The first points of each side
                // are copied into a new array, maxlen is recomputed, and the redraw skips
                // statistics.
                case 'X':
                    if (displayedScans.Count > 0 && Global.newScans.Count > 0 && Global.newScans[Global.newScans.Count -
                            1].SegmentalIndex == 0 && Global.newScans[Global.newScans.Count - 1].Length > displayedScans[0]
                            .Length && MessageBox.Show("Are you sure you want to truncate the last scan to the length of scan 1?",
                            "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        float[,] data = new float[2, displayedScans[0].Length / 2];
                        for (int i = 0; i < 2; i++) for (int j = 0; j< displayedScans[0].Length / 2; j++) data[i, j] =
                                    Global.newScans[Global.newScans.Count - 1].Data[i, j];
                        Global.newScans[Global.newScans.Count - 1].Data = data;
                        maxlen = GetMaxLen();
                        DrawScans(false);
                    }
                    break;
                case 'Y':
                    Global.Settings.DeltaDT = !Global.Settings.DeltaDT;
                    DrawScans();
                    break;
                // The notes dialog is unavailable in screening and demo modes.
                case 'Z':
                    if (!Global.Screening && !Global.Demo) Main.ReallyShowAsDialog(new Notes());
                    break;
            }
        }

        /// <summary>
        /// Same search as IsSegmentalScanPresent, but any non-zero SegmentalIndex counts, including
        /// negative ones.
        /// </summary>
        private bool SegmentalScanShown() {
            bool ret = false;
            for (int i = 0; i < displayedScans.Count && !ret; ret |= displayedScans[i].SegmentalIndex != 0, i++);
            for (int i = 0; i < Global.newScans.Count && !ret; ret |= Global.newScans[i].SegmentalIndex != 0, i++);
            return ret;
        }

        /// <summary>
        /// Packs a color with red in the low byte: red 10, green 20, blue 30 gives 30 * 65536 + 20
        /// * 256 + 10 = 1971210.
        /// </summary>
        int ColorToInt(Color c) => c.B * 65536 + c.G * 256 + c.R;

        /// <summary>
        /// Saves the patient's break lists through Global.SaveBreaks behind a wait cursor and ends
        /// placement; in quick mode it does nothing.
        /// </summary>
        void SaveBreaks() {
            if (!quick) {
                this.Cursor = Cursors.WaitCursor;
                placeBreakLines = false;
                Global.SaveBreaks();
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Largest Length among stored and new scans, 0 when there are none.
        /// </summary>
        int GetMaxLen() {
            int ret = 0;
            for (int i = 0; i < displayedScans.Count; i++) if (displayedScans[i].Length > ret) ret = displayedScans[i].Length;
            for (int i = 0; i < Global.newScans.Count; i++) if (Global.newScans[i].Length > ret) ret = Global.newScans[i].Length;
            return ret;
        }

        /// <summary>
        /// Shows the statistic type by name, treating unknown values as None. The label follows
        /// btnSegmental's visibility, so it shows in the line layout only; the two threshold
        /// controls show only for RelativeSlope. The label moves left of the threshold controls or
        /// left of the segmental button to match.
        /// </summary>
        void UpdateStatLabel() {
            switch (Global.Settings.StatType) {
                case RalmetraStats.StatType.RelativeSlope: lStatType.Text = "Relative Slope"; break;
                case RalmetraStats.StatType.AbsoluteSlope: lStatType.Text = "Absolute Slope"; break;
                default:
                case RalmetraStats.StatType.None: lStatType.Text = "None"; break;
                case RalmetraStats.StatType.Pearson: lStatType.Text = "Pearson"; break;
            }
            lStatType.Visible = btnSegmental.Visible;
            lRelativeThreshold0.Visible = Global.Settings.StatType == RalmetraStats.StatType.RelativeSlope && lStatType.Visible;
            lRelativeThreshold1.Visible = lRelativeThreshold0.Visible;
            nudThreshold0.Visible = lRelativeThreshold0.Visible;
            nudThreshold1.Visible = lRelativeThreshold0.Visible;
            if (Global.Settings.StatType == RalmetraStats.StatType.RelativeSlope)
                PositionLeft(lStatType, lRelativeThreshold1);
            else PositionLeft(lStatType, btnSegmental);
        }
        /// <summary>
        /// Puts c's right edge, plus its right margin, just left of f: f.Left 679, width 45 and
        /// margin 3 give c.Left 631.
        /// </summary>
        void PositionLeft(Control c, Control f) => c.Left = f.Left - c.Width - c.Margin.Right;
        void PositionLeft(Control c, int l) => c.Left = l - c.Width - c.Margin.Right;
        #endregion

        #region Printing
        /// <summary>
        /// The button row is laid out here, from the right edge leftward, once the picture box has
        /// its real size: the fossa button leaves room for the right-side temperature readout, then
        /// MCT, infant, segmental, threshold 0 with its label and threshold 1 with its label. The
        /// first page of scans is then chosen, or maxlen is taken from the given list in SingleScan
        /// mode, and the picture drawn.
        /// </summary>
        private void ViewScans_Load(object sender, EventArgs e) {
            pbScans.Image?.Dispose();
            pbScans.Image = new Bitmap(pbScans.Width, pbScans.Height);
            using (Graphics g = Graphics.FromImage(pbScans.Image))
                PositionLeft(btnFossa, pbScans.Width - (int)g.MeasureString("40.0°C", Global.Settings.DetailFont).Width);
            PositionLeft(btnMCT, btnFossa);
            PositionLeft(btnInfant, btnMCT);
            PositionLeft(btnSegmental, btnInfant);
            PositionLeft(nudThreshold0, btnSegmental);
            PositionLeft(lRelativeThreshold0, nudThreshold0);
            PositionLeft(nudThreshold1, lRelativeThreshold0);
            PositionLeft(lRelativeThreshold1, nudThreshold1);
            if (DisplayMode != DisplayModes.SingleScan) {
                while (patternCount < Global.patient.Scans.Count && Global.patient.Scans[patternCount].Pat) patternCount++;
                currentScan = patternCount;
                GetNextScans();
            } else maxlen = GetMaxLen();
            DrawScans();
        }
        /// <summary>
        /// Clears the alternate spine image setting, disposes the alternate images and stops
        /// scanner polling.
        /// </summary>
        private void ViewScans_FormClosed(object sender, FormClosedEventArgs e) {
            Global.Settings.AltSpine = null;
            while (altImages.Count > 0) {
                altImages[0].Dispose();
                altImages.RemoveAt(0);
            }
            tScanners.Stop();
        }
        /// <summary>
        /// Checks every scanner on each tick; when one reports FoundT, polling stops while a normal
        /// scan dialog runs. The dialog gets a length hint of (Length - 1) * 5 / 64 from the first
        /// stored or new scan, so 321 gives 25. A returned scan gets the current fossa and MCT and
        /// a zero offset, and polling restarts after the dialog closes.
        /// </summary>
        private void TScanners_Tick(object sender, EventArgs e) {
            FTDIScanner.UpdateScanners();
            for (int i = 0; i < Global.Scanners.Count; i++) if (Global.Scanners[i].FoundT()) {
                    tScanners.Stop();
                    float maxlen = 0;
                    // This local maxlen shadows the field; the field is updated from GetMaxLen
                    // once the scan is added.
                    if (displayedScans.Count > 0) maxlen = (displayedScans[0].Length - 1) * 5 / 64f;
                    else if (Global.newScans.Count > 0) maxlen = (Global.newScans[0].Length - 1) * 5 / 64f;
                    C5Scan scn = new C5Scan(C5Scan.ScanTypes.Normal, maxlen, quick);
                    if (Main.ReallyShowAsDialog(scn) == DialogResult.OK) {
                        if (scn.scan != null) {
                            scn.scan.Fossa = fossa;
                            scn.scan.MCT = MCT;
                            Global.newScans.Add(scn.scan);
                            scanOffsets.Add(new Point(0, 0));
                            this.maxlen = GetMaxLen();
                        }
                        DrawScans();
                        if (Global.Settings.AutoFossa) btnFossa.PerformClick();
                    }
                    this.Focus();
                    tScanners.Start();
                }
        }
        /// <summary>
        /// Outside demo and quick mode, saves the composite and moves it into the patient's list
        /// and the page: at the front when it is a pattern, otherwise right after the leading
        /// patterns. It then leaves the new scans and cmpScan is cleared.
        /// </summary>
        private void SaveComposite() {
            if (!Global.Demo && !quick) {
                cmpScan.Fossa = fossa;
                cmpScan.ScannedBy = Global.Settings.UserID;
                cmpScan.ScanID = cmpScan.Save();
                patternCount = cmpScan.Pat ? 0 : LeadingPatterns(Global.patient.Scans);
                Global.patient.Scans.Insert(patternCount, cmpScan);
                displayedScans.Insert(cmpScan.Pat ? 0 : LeadingPatterns(displayedScans), cmpScan);
                Global.newScans.Remove(cmpScan);
                cmpScan = null;
            }
        }
        /// <summary>
        /// Outside demo and quick mode, saves the newest new scan with the current fossa, MCT and
        /// user. It is inserted after the leading patterns in both the patient's list and the page,
        /// Calc8Week runs on the patient, and the scan leaves the new scans. With scans [P, P, A,
        /// B] it goes in at index 2.
        /// </summary>
        private void SaveLastScan() {
            if (!Global.Demo && !quick) {
                Global.newScans[Global.newScans.Count - 1].Fossa = fossa;
                Global.newScans[Global.newScans.Count - 1].MCT = MCT;
                Global.newScans[Global.newScans.Count - 1].ScannedBy = Global.Settings.UserID;
                Global.newScans[Global.newScans.Count - 1].ScanID = Global.newScans[Global.newScans.Count - 1].Save();
                patternCount = LeadingPatterns(Global.patient.Scans);
                Global.patient.Scans.Insert(patternCount, Global.newScans[Global.newScans.Count - 1]);
                Global.patient.Calc8Week();
                displayedScans.Insert(LeadingPatterns(displayedScans), Global.newScans[Global.newScans.Count - 1]);
                Global.newScans.RemoveAt(Global.newScans.Count - 1);
                newScan = true;
            }
        }
        /// <summary>
        /// The number of pattern scans at the head of the list.
        /// </summary>
        private static int LeadingPatterns(List<ScanClass> scans) {
            // Stops at the first non-pattern scan, so pattern scans later in the list are not
            // counted; an empty list gives 0.
            int n = 0;
            while (n < scans.Count && scans[n].Pat) n++;
            return n;
        }
        /// <summary>
        /// A new scan counts as Pre unless the patient already has a non-composite scan with data
        /// dated today, so the first scan of a day is Pre; quick mode gives false.
        /// </summary>
        private bool IsLastScanPre() {
            if (quick) return false;

            for (int i = 0; i < Global.patient.Scans.Count; i++) {
                if (Global.patient.Scans[i].ScanDateTime.Date == DateTime.Today && !Global.patient.Scans[i].Composite &&
                        Global.patient.Scans[i].Data.Length > 0) return false;
            }
            return true;
        }
        /// <summary>
        /// Saves the window position, removes normal scans, and saves breaks and thresholds if they
        /// changed. It then asks about the composite, saves the newest new scan or offers to save a
        /// fossa/MCT-only record, and finally clears the new scans unless closing was cancelled.
        /// Only the newest new scan is saved here; any others are dropped by that clear.
        /// </summary>
        private void ViewScans_FormClosing(object sender, FormClosingEventArgs e) {
            Cursor = Cursors.WaitCursor;
            Global.SaveFormLocation(this);
            if (normal) {
                for (int i = Global.patient.Scans.Count - 1; i >= 0; i--) if (Global.patient.Scans[i].Normal)
                        Global.patient.Scans.RemoveAt(i);
            }
            if (!Global.Screening && placeBreakLines) SaveBreaks();
            if (relativeChanged) Global.SaveRelative();
            // The composite dialog's Yes saves the composite as a pattern, No saves it as a plain
            // composite, and Cancel discards it; in demo mode no dialog shows and No applies.
            if (cmpScan != null) {
                SaveComposite s = new SaveComposite();
                DialogResult keep = DialogResult.No;
                if (!Global.Demo) keep = Main.ReallyShowAsDialog(s);
                if (keep == DialogResult.Yes) cmpScan.Pat = true;
                if (keep != DialogResult.Cancel) {
                    this.SaveComposite();
                    newScan = true;
                } else {
                    Global.newScans.Remove(cmpScan);
                    cmpScan = null;
                }
            }
            if (Global.newScans.Count > 0 && !quick) {
                Global.newScans[Global.newScans.Count - 1].Pre = IsLastScanPre();
                Global.newScans[Global.newScans.Count - 1].Listing = Global.patient.Listing;
                Global.newScans[Global.newScans.Count - 1].Composite = false;
                // Unless autosave is off, and outside demo mode, the save dialog lets the user
                // edit the note, listing, Pre flag and comment before saving.
                if (Global.Settings.SaveMode != Global.SaveModes.NoAutosave && !Global.Demo) {
                    EditScan saveOptions = new EditScan {
                        tbDateTime = { Text = Global.newScans[Global.newScans.Count - 1].ScanDateTime.ToString() },
                        cbPattern = { Visible = false },
                        tbNote = { Text = "" },
                        tbListing = { Text = Global.patient.Listing },
                        cbPre = { Checked = Global.newScans[Global.newScans.Count - 1].Pre },
                        tbComment = { Text = "" }
                    };
                    if (Main.ReallyShowAsDialog(saveOptions) == DialogResult.OK) {
                        Global.newScans[Global.newScans.Count - 1].Note = saveOptions.tbNote.Text;
                        Global.newScans[Global.newScans.Count - 1].Listing = saveOptions.tbListing.Text;
                        Global.newScans[Global.newScans.Count - 1].Pre = saveOptions.cbPre.Checked;
                        Global.newScans[Global.newScans.Count - 1].Comment = saveOptions.tbComment.Text;
                    }
                }
                // The scan is saved unless the mode is SaveOnlyIfComment and the comment is empty;
                // SaveLastScan itself does nothing in demo mode.
                if (Global.Settings.SaveMode != Global.SaveModes.SaveOnlyIfComment || Global.newScans[Global.newScans.Count -
                        1].Comment != "") SaveLastScan();
            } else if (Global.newScans.Count == 0 && !quick && (!float.IsNaN(fossa) || !float.IsNaN(MCT))) {
                // Reached when no scan was taken but a fossa or MCT was measured; Cancel keeps the
                // window open.
                DialogResult saveFossa = MessageBox.Show("Save Fossa/MCT without a scan?", "Confirmation",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                e.Cancel = saveFossa == DialogResult.Cancel;
                if (saveFossa == DialogResult.Yes) {
                    // A record with empty data carries the measurement: SaveLastScan copies fossa
                    // and MCT from the fields, and serial and time come from the measurement.
                    // GetNextScans skips such records because their Data is empty.
                    Global.newScans.Add(new ScanClass());
                    Global.newScans[Global.newScans.Count - 1].ScannerSerial = fossaSerial;
                    Global.newScans[Global.newScans.Count - 1].ScanDateTime = fossaDateTime;
                    Global.newScans[Global.newScans.Count - 1].Listing = Global.patient.Listing;
                    Global.newScans[Global.newScans.Count - 1].Composite = false;
                    Global.newScans[Global.newScans.Count - 1].Data = new float[2, 0];
                    Global.newScans[Global.newScans.Count - 1].Comment = "";
                    Global.newScans[Global.newScans.Count - 1].Note = "";
                    Global.newScans[Global.newScans.Count - 1].Pre = true;
                    Global.newScans[Global.newScans.Count - 1].Pat = false;
                    if (Global.Settings.SaveMode != Global.SaveModes.NoAutosave && !Global.Demo) {
                        EditScan saveOptions = new EditScan {
                            tbDateTime = { Text = Global.newScans[Global.newScans.Count - 1].ScanDateTime.ToString() },
                            cbPattern = { Visible = false },
                            tbNote = { Text = "" },
                            tbListing = { Text = Global.patient.Listing },
                            cbPre = { Visible = false, Checked = Global.newScans[Global.newScans.Count - 1].Pre },
                            tbComment = { Text = "" }
                        };
                        if (Main.ReallyShowAsDialog(saveOptions) == DialogResult.OK) {
                            Global.newScans[Global.newScans.Count - 1].Note = saveOptions.tbNote.Text;
                            Global.newScans[Global.newScans.Count - 1].Listing = saveOptions.tbListing.Text;
                            Global.newScans[Global.newScans.Count - 1].Pre = saveOptions.cbPre.Checked;
                            Global.newScans[Global.newScans.Count - 1].Comment = saveOptions.tbComment.Text;
                        }
                    }
                    SaveLastScan();
                }
            }
            // Only the fossa prompt sets e.Cancel, so the new scans survive a cancelled close.
            if (!e.Cancel) Global.newScans.Clear();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Serves both the Fossa and MCT buttons, told apart by sender, with polling stopped during
        /// the dialog. On OK the result goes into fossa or MCT, and also onto the newest new scan
        /// if there is one.
        /// </summary>
        private void BtnFossa_Click(object sender, EventArgs e) {
            tScanners.Stop();
            NCM nom = new NCM(sender == btnFossa, sender == btnMCT);
            if (Main.ReallyShowAsDialog(nom) == DialogResult.OK) {
                fossaSerial = nom.ScannerSerial;
                fossaDateTime = DateTime.Now;
                if (sender == btnMCT) {
                    MCT = nom.Delta;
                    if (Global.newScans.Count > 0) Global.newScans[Global.newScans.Count - 1].MCT = MCT;
                } else {
                    fossa = nom.Delta;
                    if (Global.newScans.Count > 0) Global.newScans[Global.newScans.Count - 1].Fossa = fossa;
                }
                DrawScans();
            }
            tScanners.Start();
        }
        /// <summary>
        /// The infant and segmental buttons start the first part of their scan types; any other
        /// sender gets a normal scan. The length hint is worked out as in TScanners_Tick, and the
        /// new scan gets the current fossa and a zero offset.
        /// </summary>
        private void BtnScan_Click(object sender, EventArgs e) {
            tScanners.Stop();
            C5Scan.ScanTypes type;
            if (sender == btnInfant) type = C5Scan.ScanTypes.InfantPart1;
            else if (sender == btnSegmental) type = C5Scan.ScanTypes.SegmentalPart1;
            else type = C5Scan.ScanTypes.Normal;
            float maxlen = 0;
            if (displayedScans.Count > 0) maxlen = (displayedScans[0].Length - 1) * 5 / 64f;
            else if (Global.newScans.Count > 0) maxlen = (Global.newScans[0].Length - 1) * 5 / 64f;
            C5Scan scn = new C5Scan(type, maxlen, quick);
            if (Main.ReallyShowAsDialog(scn) == DialogResult.OK) {
                scn.scan.Fossa = fossa;
                Global.newScans.Add(scn.scan);
                scanOffsets.Add(new Point(0, 0));
                this.maxlen = GetMaxLen();
                DrawScans();
                if (Global.Settings.AutoFossa) btnFossa.PerformClick();
            }
            this.Focus();
            tScanners.Start();
        }

        /// <summary>
        /// While placing breaks, a click turns its height into cm and picks the break list by
        /// panel. A left click inserts a break in sorted order; a right click removes the pair
        /// around the point or the nearest break. Every mouse-up redraws.
        /// </summary>
        private void PbScans_MouseUp(object sender, MouseEventArgs e) {
            if (placeBreakLines) {
                lineLocation = -1;
                float cm = Global.CountToCm(Global.CmToCount(PixelToCm(e.Y)));
                // Clicks at or above the top of the plot give cm of zero or less and are ignored.
                if (cm > 0) {
                    int pg;
                    // The panel under the click picks the list: with left2 284 and left3 548, x
                    // 100 picks list 0, x 400 list 2 and x 600 list 1, matching the panels the
                    // lists are drawn in.
                    if (e.X < left2) pg = 0;
                    else if (e.X < left3) pg = 2;
                    else pg = 1;
                    if (e.Button == MouseButtons.Left) {
                        // Walks back over breaks larger than cm: with [2, 5, 8] and cm 6 it stops
                        // at index 2, giving [2, 5, 6, 8].
                        int loc = Global.patient.Breaks[pg].Count;
                        while (loc > 0 && Global.patient.Breaks[pg][loc - 1] > cm) loc--;
                        Global.patient.Breaks[pg].Insert(loc, cm);
                    } else if (e.Button == MouseButtons.Right) {
                        float offset = float.MaxValue;
                        List<int> loc = new List<int>();
                        int i = 0;
                        // i ends at the first break not below cm; an odd i means cm lies inside a
                        // pair. With [2, 5, 7, 9] and cm 8, i is 3, so 7 and 9 are removed, and
                        // offset -1 lets the removal test pass.
                        for (; i < Global.patient.Breaks[pg].Count && Global.patient.Breaks[pg][i] - cm < 0; i++)
                            ;
                        if (i % 2 == 1 && i < Global.patient.Breaks[pg].Count) {
                            loc.Add(i - 1);
                            loc.Add(i);
                            offset = -1;
                        }
                        // Outside a pair, the break nearest to cm is picked, along with any others
                        // at the same distance.
                        if (loc.Count == 0) {
                            for (i = 0; i < Global.patient.Breaks[pg].Count; i++) {
                                if (Math.Abs(cm - Global.patient.Breaks[pg][i]) <= offset) {
                                    if (Math.Abs(cm - Global.patient.Breaks[pg][i]) < offset) {
                                        offset = Math.Abs(cm - Global.patient.Breaks[pg][i]);
                                        loc.Clear();
                                    }
                                    loc.Add(i);
                                }
                            }
                        }
                        // Removal runs from the highest index down so lower indices stay valid,
                        // and only when the nearest break lies within (maxlen - 1) / 20 counts in
                        // cm; with maxlen 321 that is 16 counts.
                        if (loc.Count >= 0 && offset < Global.CountToCm((maxlen - 1) / 20.0f)) for (i = loc.Count - 1; i >=
                                                                                                    0; i--)
                                Global.patient.Breaks[pg].RemoveAt(loc[i]);
                    }
                }
            }
            DrawScans();
        }
        /// <summary>
        /// A left click in the scan rows selects a row; with a row of 14 pixels, y 30 selects scan
        /// 3. A Shift or Ctrl click on the plot records the drag start for the selected scan. The
        /// event is then passed to MouseMove, so a plain click also moves the cursor line.
        /// </summary>
        private void PbScans_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (e.Y <= topHeight) selectedScan = (int)(e.Y / lineHeight) + 1;
                else if (selectedScan > 0) {
                    if (ModifierKeys.HasFlag(Keys.Shift) || ModifierKeys.HasFlag(Keys.Control))
                        dragStart = new Point(e.Location.X - scanOffsets[selectedScan - 1].X, e.Location.Y -
                            scanOffsets[selectedScan - 1].Y);
                }
                // A click below the last scan's row selects none.
                if (selectedScan > displayedScans.Count + Global.newScans.Count) selectedScan = 0;
            }
            PbScans_MouseMove(sender, e);
        }
        /// <summary>
        /// In the line layout a left drag with Ctrl moves the selected scan both ways, with Shift
        /// only vertically, and without modifiers moves the cursor line in counts; these redraws
        /// skip statistics. In bar layouts, moving more than 5 pixels since the last move restarts
        /// the hover timer.
        /// </summary>
        private void PbScans_MouseMove(object sender, MouseEventArgs e) {
            if (Global.IsLines(view) || displayedScans.Count + Global.newScans.Count > 10) {
                if (e.Button == MouseButtons.Left) {
                    if (ModifierKeys.HasFlag(Keys.Control)) {
                        if (selectedScan > 0) {
                            scanOffsets[selectedScan - 1] = new Point(e.X - dragStart.X, e.Y - dragStart.Y);
                            DrawScans(false);
                        }
                    } else if (ModifierKeys.HasFlag(Keys.Shift)) {
                        if (selectedScan > 0) {
                            scanOffsets[selectedScan - 1] = new Point(0, e.Y - dragStart.Y);
                            DrawScans(false);
                        }
                    } else {
                        lineLocation = Global.CmToCount(PixelToCm(e.Y));
                        DrawScans(false);
                    }
                }
            } else {
                if (pbScansHoverListen) {
                    if (Math.Abs(MousePosition.X - lastPoint.X) > 5 || Math.Abs(MousePosition.Y - lastPoint.Y) > 5)
                        tPbScansHover.Start();
                }
                lastPoint = MousePosition;
            }
        }

        /// <summary>
        /// Redraws at the new size once resizing ends.
        /// </summary>
        private void ViewScans_ResizeEnd(object sender, EventArgs e) => DrawScans();

        /// <summary>
        /// Maximize and restore do not end a resize loop, so after the base handler processes those
        /// system commands this raises ResizeEnd to redraw. The command is masked with 0xFFF0
        /// because Windows uses its low four bits.
        /// </summary>
        protected override void WndProc(ref Message m) {
            base.WndProc(ref m);
            if (m.Msg == WM_SYSCOMMAND) if ((m.WParam.ToInt64() & 0xFFF0) == SC_MAXIMIZE || (m.WParam.ToInt64() & 0xFFF0) == SC_RESTORE) {
                    OnResizeEnd(EventArgs.Empty);
                }
        }
        /// <summary>
        /// Delete clears all break lists while placing breaks. Otherwise it removes the selected
        /// scan from the page, or from the new scans, together with its offset slot, and drops the
        /// composite reference if that scan was removed. Stored scans stay in the patient's list.
        /// </summary>
        private void ViewScans_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                if (placeBreakLines) {
                    Global.patient.Breaks[0].Clear();
                    Global.patient.Breaks[1].Clear();
                    Global.patient.Breaks[2].Clear();
                } else if (selectedScan > 0) {
                    if (selectedScan - 1 < displayedScans.Count) {
                        displayedScans.RemoveAt(selectedScan - 1);
                        scanOffsets.RemoveAt(selectedScan - 1);
                    } else if (selectedScan - 1 < displayedScans.Count + Global.newScans.Count) {
                        if (Global.newScans[selectedScan - displayedScans.Count - 1] == cmpScan) cmpScan = null;
                        Global.newScans.RemoveAt(selectedScan - displayedScans.Count - 1);
                        scanOffsets.RemoveAt(selectedScan - 1);
                    }
                    maxlen = GetMaxLen();
                    if (selectedScan > displayedScans.Count + Global.newScans.Count) selectedScan = 0;
                }
                DrawScans();
            }
        }

        /// <summary>
        /// Starts the 500 ms hover timer and listens for moves.
        /// </summary>
        private void PbScans_MouseEnter(object sender, EventArgs e) {
            lastPoint = MousePosition;
            tPbScansHover.Start();
            pbScansHoverListen = true;
        }

        /// <summary>
        /// In bar layouts with one to ten scans, shows the detail string of the scan under the
        /// mouse, 16 pixels below and right of the pointer, using the same placement as DrawScans.
        /// </summary>
        private void TPbScansHover_Tick(object sender, EventArgs e) {
            if (!Global.IsLines(view) && displayedScans.Count + Global.newScans.Count <= 10 && displayedScans.Count +
                    Global.newScans.Count > 0) {
                if (displayedScans.Count + Global.newScans.Count == 1) {
                    if (displayedScans.Count == 1) ttPbScansHover.Show(displayedScans[0].GetDetailString(), pbScans,
                            pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                    else ttPbScansHover.Show(Global.newScans[0].GetDetailString(), pbScans,
                            pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                } else if (displayedScans.Count + Global.newScans.Count == 2) {
                    // With two scans the left half is the first stored scan when there is one; the
                    // right half is the second stored scan, the second new scan, or the only new
                    // scan.
                    if (pbScans.PointToClient(MousePosition).X < pbScans.Width / 2) {
                        if (displayedScans.Count > 0) ttPbScansHover.Show(displayedScans[0].GetDetailString(), pbScans,
                                pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                        else ttPbScansHover.Show(Global.newScans[0].GetDetailString(), pbScans,
                                pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                    } else {
                        if (displayedScans.Count == 2) ttPbScansHover.Show(displayedScans[1].GetDetailString(), pbScans,
                                pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                        else if (Global.newScans.Count == 2) ttPbScansHover.Show(Global.newScans[1].GetDetailString(), pbScans,
                                pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                        else ttPbScansHover.Show(Global.newScans[0].GetDetailString(), pbScans,
                                pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                    }
                } else {
                    // The grid cell is column x / (width / 5) plus five times the row from y /
                    // ((height - legend) / 2 + legend); new scans come first. With width 830, x
                    // 400 gives column 2, and with height 441, legend 40 and y 300 the row is 1,
                    // so cell 7.
                    int x = pbScans.PointToClient(MousePosition).X / (pbScans.Width / 5);
                    int total = 5;
                    int y = x + total * (pbScans.PointToClient(MousePosition).Y / ((pbScans.Height - (int)legendHeight) /
                        2 + (int)legendHeight));
                    if (y < Global.newScans.Count + displayedScans.Count) {
                        if (y < Global.newScans.Count) ttPbScansHover.Show(Global.newScans[y].GetDetailString(), pbScans,
                                pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                        else ttPbScansHover.Show(displayedScans[y - Global.newScans.Count].GetDetailString(), pbScans,
                                pbScans.PointToClient(MousePosition).X + 16, pbScans.PointToClient(MousePosition).Y + 16);
                    }
                }
            }
        }

        /// <summary>
        /// Stops listening and hides the tooltip.
        /// </summary>
        private void PbScans_MouseLeave(object sender, EventArgs e) {
            pbScansHoverListen = false;
            ttPbScansHover.Hide(pbScans);
            tPbScansHover.Stop();
        }

        /// <summary>
        /// Printing from the preview asks for a printer first and prints only on OK.
        /// </summary>
        private void PrintPreview_PrintClick(object sender, EventArgs e) {
            if (printDialog.ShowDialog() == DialogResult.OK) pdPrint.Print();
        }

        /// <summary>
        /// Escape closes the preview and P prints from it.
        /// </summary>
        private void PrintPreviewDialog_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == 27) printPreviewDialog.Close();
            else if (e.KeyChar == 'p' || e.KeyChar == 'P') PrintPreview_PrintClick(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Ignored while loading. Otherwise threshold 0 is kept at least as high as threshold 1 by
        /// raising its value and minimum; setting 1 to 0.4 with 0 at 0.3 lifts both to 0.4. The
        /// values go into settings and are saved on close.
        /// </summary>
        private void NudThreshold_ValueChanged(object sender, EventArgs e) {
            if (!loading) {
                relativeChanged = true;
                if (nudThreshold0.Value < nudThreshold1.Value) nudThreshold0.Value = nudThreshold1.Value;
                nudThreshold0.Minimum = nudThreshold1.Value;
                Global.Settings.Relative1 = nudThreshold1.Value;
                Global.Settings.Relative0 = nudThreshold0.Value;
                DrawScans();
            }
        }

        /// <summary>
        /// Index 0 is the "Default" entry and clears the alternate spine; any other entry uses its
        /// image.
        /// </summary>
        private void cbImage_SelectedIndexChanged(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            if (cbImage.SelectedIndex == 0) Global.Settings.AltSpine = null;
            else Global.Settings.AltSpine = ((ImageData)cbImage.SelectedItem).Image;
            DrawScans();
            Cursor = Cursors.Default;
        }
        #endregion
        /// <summary>
        /// Chooses which history scans GetNextScans adds after the leading patterns; SingleScan
        /// shows a fixed list instead.
        /// </summary>
        public enum DisplayModes {
            PatPlusAll, PatPlusPre, PatPlusPost, PatPlusPreWhenPost, SingleScan
        };
    }
}
