/*
 * Draws one tile of the home-screen scan grid into the bitmap that `UpdateScans` creates, placing
 * it from its position and the grid's column and row counts. It first paints a selection or border
 * frame and a background. For a scan with data it then draws the detail line, picks a line colour
 * from the scan's kind and hands the plot to the scan's own `DrawScan`. In line views it also
 * overlays the patient's break regions, with per-region statistics against the pattern scan and a
 * length-weighted summary badge. A scan without data shows its date and time plus its Fossa and
 * MCT values instead. It depends on `drawScanGraphics`, `scanWidth`, `scanHeight`,
 * `maxlenF`/`maxlenC` and `patternCS`/`patternFS` being set first, and it invalidates `pbScans` so
 * the tile appears.
 */
using OpenCvSharp;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using static Ralmetra.RalmetraStats;
using Color = System.Drawing.Color;
using Scanner = Ralmetra.Scanner;

namespace Ralmetra
{
    public partial class Main : Form
    {
        private void DrawScan(int position)
        {
            // The column is `position % columns`, and the multiplication by the width happens in
            // integers before the float division. With 4 columns, a width of 800 and position 6,
            // this gives 2*800/4 = 400, plus the 3-pixel margin = 403.
            var l = position % Global.Settings.HomeScreenColumns * pbScans.Width / (float)Global.Settings.HomeScreenColumns + 3;
            // The row comes from integer division, but the row height uses the visible panel
            // `pScans`, not the taller `pbScans`, so each row is one viewport-row high. With
            // position 6, 4 columns, a panel height of 600 and 3 rows: row 1 * 200 + 3 = 203.
            var t = (position / Global.Settings.HomeScreenColumns) * ((float)pScans.Height / Global.Settings.HomeScreenRows) + 3;

            if (selectedScans.Contains(viewedScans[position]))
            {
                // When the full/cervical label mode is off, a 3-pixel band around a selected tile
                // is filled with the select colour to form a frame. `Full` chooses between the
                // full-spine and cervical colour sets.
                if (!Global.Settings.HistoryFC)
                {
                    drawScanGraphics.FillRectangle(new SolidBrush(viewedScans[position].Full ?
                        Global.Settings.ColorHistorySelectF :
                        Global.Settings.ColorHistorySelectC),
                          l - 3, t - 3, scanWidth + 6, scanHeight + 6);
                }
                drawScanGraphics.FillRectangle(new SolidBrush(viewedScans[position].Full ?
                    Global.Settings.ColorHistorySelectedBackgroundF :
                    Global.Settings.ColorHistorySelectedBackgroundC),
                      l, t, scanWidth, scanHeight);
            }
            else
            {
                // `SourceCopy` makes the transparent fill below really replace the pixels, erasing
                // an earlier selection frame. Under `SourceOver`, a transparent fill would leave
                // them unchanged.
                drawScanGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                if (Global.Settings.HistoryFC)
                {
                    drawScanGraphics.FillRectangle(new SolidBrush(Color.Transparent),
                          l - 3, t - 3, scanWidth + 6, scanHeight + 6);
                }
                else
                {
                    drawScanGraphics.FillRectangle(new SolidBrush(viewedScans[position].Full ?
                        Global.Settings.ColorHistoryBorderF :
                        Global.Settings.ColorHistoryBorderC),
                          l - 3, t - 3, scanWidth + 6, scanHeight + 6);
                }
                // Blending is restored so that the background and all later drawing composite
                // normally.
                drawScanGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                drawScanGraphics.FillRectangle(new SolidBrush(viewedScans[position].Full ?
                    Global.Settings.ColorHistoryBackgroundF :
                    Global.Settings.ColorHistoryBackgroundC),
                      l, t, scanWidth, scanHeight);
            }

            // The detail text is drawn with a single-bit grid-fit hint, and the configured hint is
            // restored right after the `DrawString` call.
            drawScanGraphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            if (viewedScans[position].Data.Length > 0)
            {
                Pen linePen;
                // The highlight band is only drawn in the Left, Right and DT views. It is a
                // translucent white strip placed by mapping `HighlightLow`..`HighlightHigh` onto
                // the `DTMin`..`DTMax` range across the tile width.
                if (Global.Settings.YoungbloodArea && (view == ViewType.Left || view == ViewType.Right || view == ViewType.DT))
                {
                    using (var brush = new SolidBrush(Color.FromArgb(Global.Settings.HighlightAlpha, Color.White)))
                    {
                        drawScanGraphics.FillRectangle(brush, l + (Global.Settings.HighlightLow - Global.Settings.DTMin) / (Global.Settings.DTMax - Global.Settings.DTMin) * scanWidth, t,
                            scanWidth * (Global.Settings.HighlightHigh - Global.Settings.HighlightLow) / (Global.Settings.DTMax - Global.Settings.DTMin), scanHeight);
                    }
                }

                drawScanGraphics.DrawString(viewedScans[position].GetDetailString(),
                    Global.Settings.DetailFont, Brushes.Black,
                      new RectangleF(l, t + scanHeight, scanWidth, Global.Settings.DetailFont.GetHeight(drawScanGraphics)));
                drawScanGraphics.TextRenderingHint = Global.Settings.textRender;

                // The pen colour is chosen in a fixed order of precedence: Composite, Pattern,
                // PreWhenPost, Pre, then Post. A scan flagged both as a pattern and as Pre is
                // therefore drawn in the pattern colour.
                if (viewedScans[position].Composite)
                {
                    linePen = new Pen(Global.Settings.ColorComposite, Global.Settings.LineGraphWidth);
                }
                else if (viewedScans[position].Pat)
                {
                    linePen = new Pen(Global.Settings.ColorPattern, Global.Settings.LineGraphWidth);
                }
                else if (viewedScans[position].PreWhenPost)
                {
                    linePen = new Pen(Global.Settings.ColorPreWhenPost, Global.Settings.LineGraphWidth);
                }
                else if (viewedScans[position].Pre)
                {
                    linePen = new Pen(Global.Settings.ColorPre, Global.Settings.LineGraphWidth);
                }
                else
                {
                    linePen = new Pen(Global.Settings.ColorPost, Global.Settings.LineGraphWidth);
                }

                // The scan plots itself. It receives the largest length of its own category (full
                // or cervical), so every tile of that category shares one vertical scale.
                viewedScans[position].DrawScan(
                    view,
                    linePen,
                    drawScanGraphics,
                    viewedScans[position].Full ? maxlenF : maxlenC,
                    l, t, scanWidth, scanHeight, view == ViewType.X || Global.Settings.DTLines,
                    Global.Settings.DeltaDT, true, 0f, 0f, true, true, 1f);

                // Clipping keeps the break overlays, statistics and label inside the tile;
                // `ResetClip` at the end of this branch removes it.
                drawScanGraphics.Clip = new Region(new RectangleF(l, t, scanWidth, scanHeight));
                if (Global.IsLines(view) && Global.Settings.ShowLines)
                {
                    // Maps the view to an index into `Breaks`: Left uses 0, Right uses 1, and any
                    // other line view uses 2.
                    var viewForBreaks = (view == ViewType.Left ? 0 : (view == ViewType.Right ? 1 : 2));

                    // draw statistics
                    if (Global.Settings.ShowStats)
                    {
                        lStatType.Visible = btnStatType.Visible = true;
                        // `sum` and `weight` build an average of the region statistics weighted by
                        // the pixel height of each region.
                        double sum = 0; double weight = 0;

                        // highlight break region and calculate statistic
                        for (int i = 0; i < Global.patient.Breaks[viewForBreaks].Count / 2; i++)
                        {
                            // Breaks are read in start/end pairs, so an odd last break gets no
                            // region. The position is scaled by `(maxlen - 2) / 12.8` to a
                            // fraction of the tile height. For example, with a maxlen of 130 and a
                            // break at 5, the scale is 128/12.8 = 10, 5/10 = 0.5, so the break
                            // sits halfway down the tile.
                            var startY = t + Global.patient.Breaks[viewForBreaks][i * 2] /
                                (((viewedScans[position].Full ? maxlenF : maxlenC) - 2) / 12.8f) * scanHeight;
                            var endY = t + Global.patient.Breaks[viewForBreaks][i * 2 + 1] /
                                (((viewedScans[position].Full ? maxlenF : maxlenC) - 2) / 12.8f) * scanHeight;

                            // Statistics are only computed when patterns exist and this scan is
                            // not itself its category's pattern. Checking `patternCS` alone is
                            // enough because `UpdateScans` leaves both patterns set or both null.
                            // Other regions get the plain white highlight in the else branch.
                            if (patternCS != null && (viewedScans[position].Full ? patternFS : patternCS) != viewedScans[position])
                            {
                                double statistic;
                                switch (Global.Settings.StatType)
                                {
                                    case StatType.None:
                                        // `NaN` makes the `continue` below skip the region, so it
                                        // is neither shaded nor counted in the summary.
                                        statistic = double.NaN;
                                        break;
                                    case StatType.RelativeSlope:
                                        // The break values are converted to sample counts by
                                        // `Global.CmToCount` before comparing the pattern's data
                                        // with this scan's data over that span.
                                        statistic = RalmetraStats.RelativeSlope((viewedScans[position].Full ? patternFS : patternCS).Data, 0, viewedScans[position].Data, 0,
                                            Global.CmToCount(Global.patient.Breaks[viewForBreaks][i * 2]), Global.CmToCount(Global.patient.Breaks[viewForBreaks][i * 2 + 1]), viewForBreaks, out _);
                                        break;
                                    case StatType.AbsoluteSlope:
                                        statistic = RalmetraStats.AbsoluteSlope((viewedScans[position].Full ? patternFS : patternCS).Data, 0, viewedScans[position].Data, 0,
                                            Global.CmToCount(Global.patient.Breaks[viewForBreaks][i * 2]), Global.CmToCount(Global.patient.Breaks[viewForBreaks][i * 2 + 1]), viewForBreaks, out _);
                                        break;
                                    // Pearson is also what any unlisted stat type falls back to.
                                    default: // StatType.Pearson
                                        statistic = RalmetraStats.Pearson((viewedScans[position].Full ? patternFS : patternCS).Data, 0, viewedScans[position].Data, 0,
                                            Global.CmToCount(Global.patient.Breaks[viewForBreaks][i * 2]), Global.CmToCount(Global.patient.Breaks[viewForBreaks][i * 2 + 1]), viewForBreaks);
                                        break;
                                }

                                if (double.IsNaN(statistic)) continue;

                                // With regions 20 and 60 pixels high and statistics 0.5 and 0.9,
                                // sum = 10 + 54 = 64 and weight = 80, so the summary is 0.8.
                                sum += statistic * (endY - startY);
                                weight += endY - startY;
                                using (var brush = ViewScans.GetBackgroundBrush(statistic, Global.Settings.PearsonAlpha))
                                {
                                    // A region that starts inside the top text row, where the
                                    // full/cervical label is drawn, is shifted right by the
                                    // label's width so the label stays readable.
                                    if (startY < t + drawScanGraphics.MeasureString("S", fontFC).Height)
                                    {
                                        // The shaded width is measured from a sample string with a
                                        // one-letter suffix, so it fits a three-decimal value plus
                                        // its P, R or A tag.
                                        drawScanGraphics.FillRectangle(brush, l + drawScanGraphics.MeasureString(
                                            viewedScans[position].Full ? Global.Settings.LabelF : Global.Settings.LabelC,
                                            fontFC).Width, startY, drawScanGraphics.MeasureString(statistic.ToString("0.000R"), Global.Settings.DetailFont).Width, endY - startY);

                                        // The suffix is P for Pearson, R for relative slope, and A
                                        // otherwise; `None` never gets here because its `NaN` was
                                        // skipped.
                                        drawScanGraphics.DrawString(statistic.ToString("0.000") +
                                                                    (Global.Settings.StatType == StatType.Pearson ? "P" :
                                                                    (Global.Settings.StatType == StatType.RelativeSlope ? "R" : "A")),
                                                                    Global.Settings.DetailFont, new SolidBrush(Global.Settings.ColorBreakLines),
                                                                            l + drawScanGraphics.MeasureString(
                                                viewedScans[position].Full ? Global.Settings.LabelF : Global.Settings.LabelC, fontFC).Width, startY);
                                    }
                                    else
                                    {
                                        drawScanGraphics.FillRectangle(brush, l, startY,
                                            drawScanGraphics.MeasureString(statistic.ToString("0.000R"), Global.Settings.DetailFont).Width, endY - startY);

                                        drawScanGraphics.DrawString(statistic.ToString("0.000") +
                                                                    (Global.Settings.StatType == StatType.Pearson ? "P" :
                                                                    (Global.Settings.StatType == StatType.RelativeSlope ? "R" : "A")),
                                                                    Global.Settings.DetailFont, new SolidBrush(Global.Settings.ColorBreakLines),
                                                                            l, startY);
                                    }
                                }
                            }
                            else
                            {
                                // Without a usable pattern, the whole region width gets the same
                                // translucent white used for the highlight band.
                                Brush brush = new SolidBrush(Color.FromArgb(Global.Settings.HighlightAlpha, Color.White));
                                drawScanGraphics.FillRectangle(brush, l, startY, scanWidth,
                                    endY - startY);
                            }
                        }
                        // When no region was counted, weight is 0 and `sum/weight` is 0/0 = `NaN`,
                        // so no summary badge is drawn.
                        if (!double.IsNaN(sum / weight) && patternCS != null && (
                            viewedScans[position].Full ? patternFS : patternCS) != viewedScans[position])
                        {
                            if (!double.IsNaN(sum))
                            {
                                using (var brush = ViewScans.GetBackgroundBrush(sum / weight, 255))
                                {
                                    // A weighted result of 0.8 with Pearson becomes "80%P".
                                    var sumPercentage = (sum * 100 / weight).ToString("0") + "%" +
                                                        (Global.Settings.StatType == StatType.Pearson ? "P" :
                                                        (Global.Settings.StatType == StatType.RelativeSlope ? "R" : "A"));
                                    // The badge is right-aligned at the top edge of the tile,
                                    // sized to the measured text.
                                    drawScanGraphics.FillRectangle(brush, l + scanWidth - drawScanGraphics.MeasureString(
                                        sumPercentage, Global.Settings.DetailFont).Width, t,
                                            drawScanGraphics.MeasureString(sumPercentage, Global.Settings.DetailFont).Width,
                                            drawScanGraphics.MeasureString(sumPercentage, Global.Settings.DetailFont).Height);

                                    // A pure black background gets white text so the value stays
                                    // visible; every other colour gets black text.
                                    if (brush is SolidBrush s && s.Color.R == 0 && s.Color.G == 0 && s.Color.B == 0)
                                    {
                                        drawScanGraphics.DrawString(sumPercentage, Global.Settings.DetailFont, Brushes.White,
                                            l + scanWidth - drawScanGraphics.MeasureString(sumPercentage, Global.Settings.DetailFont).Width, t);
                                    }
                                    else
                                    {
                                        drawScanGraphics.DrawString(sumPercentage, Global.Settings.DetailFont, Brushes.Black,
                                            l + scanWidth - drawScanGraphics.MeasureString(sumPercentage, Global.Settings.DetailFont).Width, t);
                                    }
                                }
                            }
                        }
                    }
                    // draw break lines
                    for (int i = 0; i < Global.patient.Breaks[viewForBreaks].Count; i++)
                    {
                        // Every break is drawn as a line, unpaired ones included, using the same
                        // scaling as the regions.
                        var currentY = t + Global.patient.Breaks[viewForBreaks][i] /
                                (((viewedScans[position].Full ? maxlenF : maxlenC) - 2) / 12.8f) * scanHeight;
                        // Breaks beyond the bottom of the tile are skipped.
                        if (currentY < scanHeight + t)
                        {
                            // In the top text row, when patterns exist, the line is shortened. It
                            // starts after the label and stops before room for a value such as the
                            // summary badge.
                            if (currentY < t + drawScanGraphics.MeasureString("S", fontFC).Height && patternCS != null)
                            {
                                drawScanGraphics.DrawLine(new Pen(Global.Settings.ColorBreakLines),
                                    l + drawScanGraphics.MeasureString(viewedScans[position].Full ? Global.Settings.LabelF : Global.Settings.LabelC, fontFC).Width, currentY,
                                    l + scanWidth - drawScanGraphics.MeasureString("0.000D", Global.Settings.DetailFont).Width, currentY);
                            }
                            else
                            {
                                drawScanGraphics.DrawLine(new Pen(Global.Settings.ColorBreakLines),
                                    l, currentY, l + scanWidth, currentY);
                            }
                        }
                    }
                }
                // The label is drawn last so it sits on top of the overlays.
                if (Global.Settings.HistoryFC && Global.IsLines(view))
                {
                    drawScanGraphics.DrawString(viewedScans[position].Full ? Global.Settings.LabelF : Global.Settings.LabelC,
                        fontFC, Brushes.White, l, t);
                }
                drawScanGraphics.ResetClip();
            }
            else
            {
                // A scan with no data shows its date and time under the tile instead of the detail
                // string.
                drawScanGraphics.DrawString(viewedScans[position].ScanDateTime.ToShortDateString() + " " + viewedScans[position].ScanDateTime.ToShortTimeString(),
                          Global.Settings.DetailFont, Brushes.Black,
                            new RectangleF(l, t + scanHeight, scanWidth, Global.Settings.DetailFont.GetHeight(drawScanGraphics)));
                using (Font font = new Font("Microsoft Sans Serif", 24, FontStyle.Bold))
                {
                    var sf = new StringFormat(StringFormat.GenericDefault);
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;

                    var str = "";
                    // Each value appears only when it is not `NaN`, as its magnitude with R for
                    // negative and L otherwise. For example, -1.234 gives "Fossa: 1.23R". A line
                    // break is added only when both values are present, and the text is empty when
                    // neither is.
                    if (!float.IsNaN(viewedScans[position].Fossa))
                    {
                        str += "Fossa: " + Math.Abs(viewedScans[position].Fossa).ToString("0.00") + (viewedScans[position].Fossa < 0 ? "R" : "L");
                    }
                    if (!float.IsNaN(viewedScans[position].Fossa) && !float.IsNaN(viewedScans[position].MCT))
                    {
                        str += Environment.NewLine;
                    }
                    if (!float.IsNaN(viewedScans[position].MCT))
                    {
                        str += "MCT: " + Math.Abs(viewedScans[position].MCT).ToString("0.00") + (viewedScans[position].MCT < 0 ? "R" : "L");
                    }

                    drawScanGraphics.DrawString(str, font, Brushes.White, new RectangleF(l, t, scanWidth, scanHeight), sf);
                    sf.Dispose();
                }
            }
            // The bitmap was drawn off-screen, so the picture box must be invalidated to repaint.
            pbScans.Invalidate();
        }
    }
}
