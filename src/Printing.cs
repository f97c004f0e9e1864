/*
 * Lays out and draws the printed reports through System.Drawing.Printing events: patient scan
 * pages in several graph layouts, a narrative page, range of motion pages, a daily patient list
 * and two fixed text pages. A caller fills pages, pagesROM, PagePrintModes, dailyPatients and
 * Comment, hooks BeginPrint, Print_QueryPageSettings, Print_PrintPage and EndPrint to a
 * PrintDocument, and prints; BeginPrint must run first because it resets the page counters and
 * creates the shared fonts and pens the drawing methods read. For each page, QueryPageSettings
 * picks the mode and orientation from PagePrintModes, then PrintPageContent advances currentPage
 * and dispatches to the page method for that mode, most of which start from PrintBackground's
 * header and footer. Under Mono, pages are rendered to a 300 dpi bitmap first, printing to a file
 * goes through a PostScript controller, and PDF output is converted with ps2pdf.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Ralmetra.Global;

namespace Ralmetra
{
    /// <summary>
    /// Class containing logic to print reports
    /// </summary>
    static class Printing
    {
        ///<summary>The date of the daily report</summary>
        public static DateTime dailyDay;

        ///<summary>Comment printed on the report pages</summary>
        public static string Comment { get; set; }

        ///<summary>
        /// The printer that e-mailed reports print through, to a PDF file: Windows' own, or under
        /// Mono the CUPS queue "PDF" of cups-pdf (CUPS names take no spaces)
        ///</summary>
        public static readonly string PdfPrinter = Type.GetType("Mono.Runtime") != null ? "PDF" : "Microsoft Print to PDF";

        /// <summary>
        /// Under Mono a print to a file is PostScript whatever the printer, so there the file is
        /// turned into a PDF in place with Ghostscript's ps2pdf.
        /// </summary>
        public static void PrintFileToPdf(string fileName)
        {
            // Type.GetType("Mono.Runtime") finds a type only under the Mono runtime, and it is the
            // test this class uses for every platform branch; elsewhere the method returns at once
            // and leaves the printed file as it is.
            if (Type.GetType("Mono.Runtime") == null) return;
            // Renaming first frees the requested name for ps2pdf's output, so the finished PDF
            // ends up under exactly the name the print was sent to, with the PostScript input
            // beside it as name.ps. File.Move throws if a file with that .ps name already exists.
            File.Move(fileName, fileName + ".ps");
            // Both paths are quoted so names with spaces stay single arguments. With
            // UseShellExecute false, the ps2pdf executable is started directly by name from the
            // search path, and Process.Start throws if it cannot be found, after the rename has
            // already happened.
            using (Process p = Process.Start(new ProcessStartInfo("ps2pdf", "\"" + fileName + ".ps\" \"" + fileName + "\"") { UseShellExecute = false }))
            {
                // Waiting is required because the next step deletes the PostScript input, which
                // ps2pdf reads until it exits.
                p.WaitForExit();
            }
            // Only the intermediate .ps copy is removed; the PDF written by ps2pdf keeps the
            // original file name.
            File.Delete(fileName + ".ps");
        }

        /// <summary>
        /// Prints the document into its PrintFileName. Under Mono a print to a file also hands the
        /// file to the printer as a job, so there the pages are drawn by a controller of its own on
        /// libgdiplus' PostScript surface, the one Mono's print to a file draws on, with no job.
        /// </summary>
        public static void PrintToFile(PrintDocument pd)
        {
            // The current controller is kept so the document leaves this method with the same
            // controller it came in with, whichever platform branch ran.
            PrintController controller = pd.PrintController;
            // The document's controller is swapped only under Mono. Elsewhere, Print uses whatever
            // controller the document already had, which for a print to file writes the document's
            // PrintFileName.
            if (Type.GetType("Mono.Runtime") != null) pd.PrintController = new PostScriptFileController();
            // Print runs the whole job synchronously, raising BeginPrint, the per-page events and
            // EndPrint before it returns, so the controller is not restored until every page is
            // written.
            pd.Print();
            pd.PrintController = controller;
        }

        /// <summary>
        /// Under Mono, draws every page on one PostScript surface that writes PrintFileName, of the
        /// paper size in points at 300 dpi, as Mono's own print to a file does.
        /// </summary>
        private class PostScriptFileController : PrintController
        {
            /// <summary>
            /// Binds the libgdiplus function that opens a PostScript surface writing to fileName,
            /// sized in points, and returns the native graphics handle through the ref argument.
            /// The int result is a GDI+ status code, where 0 means success.
            /// </summary>
            [DllImport("gdiplus.dll", CharSet = CharSet.Ansi)]
            private static extern int GdipGetPostScriptGraphicsContext(string fileName, int width, int height, double dpiX, double dpiY, ref IntPtr graphics);

            /// <summary>
            /// Closes the current PostScript page on the surface given by the handle, so the next
            /// drawing lands on a fresh page.
            /// </summary>
            [DllImport("gdiplus.dll")]
            private static extern int GdipGetPostScriptSavePage(IntPtr graphics);

            /// <summary>
            /// Native handle of the PostScript surface. It is created once in OnStartPrint and
            /// passed to each OnEndPage to close that page.
            /// </summary>
            private IntPtr context;
            /// <summary>
            /// The single Graphics wrapped around the surface. Every page of the job draws on this
            /// same object, so transforms a page sets remain unless that page undoes them, as
            /// Print_PrintPage does with Save and Restore.
            /// </summary>
            private Graphics graphics;

            public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
            {
                // Only DefaultPageSettings is read, so all pages on this surface share the first
                // page's size and orientation, even if QueryPageSettings later turns a page.
                PageSettings page = document.DefaultPageSettings;
                // PaperSize is given upright, so a landscape page swaps the two sides: an 850 by
                // 1100 Letter sheet in landscape gives width 1100 and height 850, both in
                // hundredths of an inch.
                int width = page.Landscape ? page.PaperSize.Height : page.PaperSize.Width, height = page.Landscape ? page.PaperSize.Width : page.PaperSize.Height;
                // Multiplying by 72 and dividing by 100 turns hundredths of an inch into
                // PostScript points using integer division, so 850 by 1100 becomes 612 by 792. The
                // 300 dpi matches the bitmaps Print_PrintPage renders under Mono.
                GdipGetPostScriptGraphicsContext(document.PrinterSettings.PrintFileName, width * 72 / 100, height * 72 / 100, 300, 300, ref context);
                // FromHdc wraps the native surface handle in a managed Graphics, which lets the
                // page methods draw onto the PostScript file through ordinary drawing calls.
                graphics = Graphics.FromHdc(context);
            }

            /// <summary>
            /// Each page receives the shared Graphics rather than a new one, which is why page
            /// drawing must not leave transforms behind.
            /// </summary>
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e) => graphics;

            /// <summary>
            /// Runs after each PrintPage handler returns and ends that page on the surface; the
            /// last page is also ended here before OnEndPrint disposes the Graphics.
            /// </summary>
            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e) => GdipGetPostScriptSavePage(context);

            // Disposing the Graphics finishes the surface and closes the file.
            public override void OnEndPrint(PrintDocument document, PrintEventArgs e) => graphics.Dispose();
        }

        /// <summary>
        /// Makes the print button of a print preview's toolbar raise printClick, which asks for the
        /// printer first. The toolbar is a ToolStrip (Controls[1]) whose first button is replaced.
        /// Under Mono it is a ToolBar (Controls[0]) whose own print button does nothing, so
        /// printClick is added to its clicks, once however often the preview is shown; and as the
        /// preview leaves its own print controller in the document, the document gets its
        /// controller back before printClick and when the preview closes.
        /// </summary>
        public static void SetPreviewPrintButton(PrintPreviewDialog preview, EventHandler printClick)
        {
            // On the .NET preview, the print button is swapped for a new one that copies only the
            // image. The dialog's own print handler leaves with the old button, so clicks reach
            // printClick alone. A repeated call replaces item 0 again, so buttons never pile up,
            // and each replacement copies the icon of the one before it.
            if (preview.Controls[1] is ToolStrip toolStrip)
            {
                ToolStripButton print = new ToolStripButton
                {
                    Image = toolStrip.Items[0].Image,
                    DisplayStyle = ToolStripItemDisplayStyle.Image
                };
                print.Click += printClick;
                // Removing and then inserting at index 0 keeps the new button in the first slot,
                // where the old one sat.
                toolStrip.Items.RemoveAt(0);
                toolStrip.Items.Insert(0, print);
            }
            else if (preview.Controls[0] is ToolBar toolBar)
            {
                // Captured before the preview prints anything, this is the controller the caller's
                // document should print with; the closures below put it back.
                PrintController controller = preview.Document.PrintController;
                // The handler added by an earlier call is kept in the toolbar's Tag and removed
                // here, so only one print handler stays attached however many times the same
                // preview is set up.
                if (toolBar.Tag is ToolBarButtonClickEventHandler old) toolBar.ButtonClick -= old;
                ToolBarButtonClickEventHandler click = (sender, e) =>
                {
                    // Buttons[0] is taken as the toolbar's print button; clicks on any other
                    // button fall through untouched.
                    if (e.Button == toolBar.Buttons[0])
                    {
                        // The preview's own controller is still in the document at this point.
                        // Restoring the saved one first makes printClick print to the printer
                        // rather than into the preview.
                        preview.Document.PrintController = controller;
                        printClick(sender, e);
                    }
                };
                toolBar.ButtonClick += click;
                // Storing the new handler in Tag lets the next call find and unhook it.
                toolBar.Tag = click;
                // The handler variable is declared as null first so the lambda can refer to itself
                // and unsubscribe. Each call therefore adds one FormClosed handler that runs once
                // and then removes itself.
                FormClosedEventHandler closed = null;
                closed = (sender, e) =>
                {
                    // Restores the saved controller when the preview closes, so a later Print on
                    // the same document does not draw into the preview's controller.
                    preview.Document.PrintController = controller;
                    preview.FormClosed -= closed;
                };
                preview.FormClosed += closed;
            }
        }

        /// <summary>
        /// Call back for print events to reset values
        /// </summary>
        /// <param name="sender">Object in which the event occurred</param>
        /// <param name="e">Arguments about the event</param>
        public static void BeginPrint(object sender, PrintEventArgs e)
        {
            //Initialize print variables
            currentPage = 0;
            // The counters are static and survive between jobs, so each job resets them here.
            // currentPage counts the pages already drawn and is raised at the start of each page,
            // so the first page shows 1. DailyIndex restarts the daily list at its first patient.
            // A dailyPages of 0 makes PrintBackground compute the daily total afresh on the first
            // daily page.
            DailyIndex = 0;
            dailyPages = 0;

            //Instatiate Fonts
            fontTitle = PrintFont(12, FontStyle.Bold);
            // Every size passes through PrintFont, so the sizes read as points even though the
            // fonts are made in the 1/300 inch world units the pages draw in; a 12 point font is
            // 50 units. The page methods share these fonts, and EndPrint disposes them.
            fontHeaderFooter = PrintFont(12);
            fontDetail = PrintFont(10);
            fontDetailBold = PrintFont(10, FontStyle.Bold);
            fontName = PrintFont(15, FontStyle.Bold);
            fontDate = PrintFont(10);
            fontROMLabel = PrintFont(12, FontStyle.Bold);
            fontComment = PrintFont(12);
            fontDetailHeader = PrintFont(10, FontStyle.Bold | FontStyle.Underline);
            fontDailyHeaders = PrintFont(10, FontStyle.Bold | FontStyle.Underline);
            fontDailyHeaders2 = PrintFont(10, FontStyle.Bold);
            fontDailyList = PrintFont(10);
            fontROMDial = PrintFont(8);
            fontROMChart = PrintFont(7);

            //Instantiate Pens
            penBorder = new System.Drawing.Pen(Color.FromArgb(255, 40, 85, 135), 3);
            // Pen widths use the same 1/300 inch units, so penBorder's width of 3 is one hundredth
            // of an inch, and a graph line width of 6 from Settings would be two hundredths.
            penPattern = new Pen(Settings.ColorPatternPrint, Settings.LineGraphWidthPrint);
            penComposite = new Pen(Settings.ColorCompositePrint, Settings.LineGraphWidthPrint);
            penNormal = new Pen(Settings.ColorNormalPrint, Settings.LineGraphWidthPrint);
            penPre = new Pen(Settings.ColorPrePrint, Settings.LineGraphWidthPrint);
            penPost = new Pen(Settings.ColorPostPrint, Settings.LineGraphWidthPrint);
            penPreWhenPost = new Pen(Settings.ColorPreWhenPostPrint, Settings.LineGraphWidthPrint);

            //Cycle Pages to determine size of graph to print
            maxlen = 0;
            // maxlen becomes the longest scan on any page that is not a range of motion page. The
            // history and overlay graphs are drawn against it, so their scans share one vertical
            // scale; pages holding scans of length 120 and 150 give 150. pages and PagePrintModes
            // are read with the same index, one entry per page, so PagePrintModes needs at least
            // as many entries as pages.
            for (int i = 0; i < pages.Count; i++)
            {
                for (int j = 0; j < pages[i].Count; j++)
                {
                    if (PagePrintModes[i] != PrintModes.ROMSingle && PagePrintModes[i] != PrintModes.ROMMulti)
                    {
                        maxlen = Math.Max(maxlen, pages[i][j].Length);
                    }
                }
            }

            //Instantiate string formatting rules for wrapping text
            stringFormat = new StringFormat(StringFormat.GenericDefault)
            {
                Trimming = StringTrimming.EllipsisCharacter,
                FormatFlags = StringFormatFlags.LineLimit
            };
        }
        /// <summary>
        /// Call back for print events to dispose of values
        /// </summary>
        /// <param name="sender">Object in which the event occurred</param>
        /// <param name="e">Arguments about the event</param>
        public static void EndPrint(object sender, PrintEventArgs e)
        {
            //Dispose fonts
            fontTitle.Dispose();
            // EndPrint disposes the fonts and pens that BeginPrint made for this job. No page
            // method may draw after this, because these fields then hold disposed objects.
            fontHeaderFooter.Dispose();
            fontDetail.Dispose();
            fontDetailBold.Dispose();
            fontName.Dispose();
            fontDate.Dispose();
            fontComment.Dispose();
            fontDetailHeader.Dispose();
            fontDailyHeaders.Dispose();
            fontDailyHeaders2.Dispose();
            fontDailyList.Dispose();
            fontROMLabel.Dispose();
            fontROMDial.Dispose();

            //Dispose pens
            penBorder.Dispose();
            // The pens also belong to this job only. penPattern through penPreWhenPost take their
            // colors from Settings at BeginPrint, so color changes made during a job apply from
            // the next job.
            penPattern.Dispose();
            penComposite.Dispose();
            penNormal.Dispose();
            penPre.Dispose();
            penPost.Dispose();
            penPreWhenPost.Dispose();

            //Dispose of string formatter
            stringFormat.Dispose();
        }

        ///<summary>
        /// Call back for print event to determine the orientation of the page
        ///</summary>
        /// <param name="sender">Object in which the event occurred</param>
        /// <param name="e">Arguments about the event</param>
        public static void Print_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            //Check if pages still enumerate
            if (PagePrintModes.Count > currentPage)
            {
                //Set print mode
                CurrentPrintMode = PagePrintModes[currentPage];
            }            

            //Set page to landscape according to mode
            switch (CurrentPrintMode)
            {
                // QueryPageSettings is raised before each page while currentPage still counts the
                // pages already drawn, so the check above reads the coming page's mode by
                // zero-based index. A daily report that prints past the end of PagePrintModes
                // keeps the previous mode. These ten modes print landscape: the graph layouts that
                // need width, and the range of motion pages.
                case PrintModes.BarGraph2:
                case PrintModes.BarGraphHistory:
                case PrintModes.BarGraph2DT:
                case PrintModes.BarGraphHistoryDT:
                case PrintModes.LineHistory:
                case PrintModes.LineHistoryDT:
                case PrintModes.Chart:
                case PrintModes.ChartDT:
                case PrintModes.ROMSingle:
                case PrintModes.ROMMulti:                    
                    e.PageSettings.Landscape = true;
                    break;
                // BarGraph and every mode not listed above print portrait: BarGraphDT, both
                // overlays, Narrative, Utilization, Info and Daily. The setting is written for
                // each page, so one job can mix orientations.
                case PrintModes.BarGraph:
                default:
                    e.PageSettings.Landscape = false;
                    break;
            }
        }

        /// <summary>
        /// A print font of the given size in points, given in world units of 1/300 inch (300/72
        /// of them to the point), the units the pages draw in. A font in points would be sized in
        /// page units and then shrunk with the drawing by a third.
        /// </summary>
        private static Font PrintFont(float size, FontStyle style = FontStyle.Regular) =>
            new Font("Microsoft Sans Serif", size * 300 / 72, style, GraphicsUnit.World);

        /// <summary>
        /// The gap the word-by-word lines leave after a word: none where GDI+ measures a word with
        /// its padding, which makes the gap; libgdiplus (Mono) measures it bare, so there a space.
        /// </summary>
        private static float WordGap(Graphics g, Font f) => Type.GetType("Mono.Runtime") != null ? g.MeasureString(" ", f).Width : 0;

        /// <summary>
        /// Sum up a range of floats
        /// </summary>
        /// <param name="list">Array of values</param>
        /// <returns>Sum of all the values in the array</returns>
        private static float ListSum(List<float> list)
        {
            // Adds the values in order. An empty list gives 0, which is how the column-fitting
            // loops start with no columns placed.
            float sum = 0;
            for (int i = 0; i < list.Count; i++)
            {
                sum += list[i];
            }
            return sum;
        }
        /// <summary>
        /// Sum up the first few floats in the range
        /// </summary>
        /// <param name="list">Array of values</param>
        /// <param name="count">Number of values to sum</param>
        /// <returns>Sum of the first few values in the range</returns>
        private static float ListSum(List<float> list, int count)
        {
            // count must not exceed list.Count, or the indexer throws. The daily report uses this
            // to find a column's left edge: with widths 300, 400 and 350, ListSum(list, 2) is 700,
            // the left of the third column, and count 0 gives the left margin 0.
            float sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += list[i];
            }
            return sum;
        }

        /// <summary>
        /// Get a graphics path for a curved rectangle
        /// </summary>
        /// <param name="l">Left of the rectangle</param>
        /// <param name="t">Top of the rectangle</param>
        /// <param name="w">Width of the rectangle</param>
        /// <param name="h">Height of the rectangle</param>
        /// <param name="c">Curvature of the rectangle</param>
        /// <returns>A path which defines the curved rectangle</returns>
        private static GraphicsPath CurvedRectanglePath(float l, float t, float w, float h, float c)
        {
            GraphicsPath p = new GraphicsPath();
            // Each corner is a quarter arc in a square of side 2c, added clockwise from the top
            // left starting at 180 degrees. GraphicsPath joins consecutive arcs with straight
            // lines, forming the top, right and bottom edges, and CloseFigure adds the left edge.
            // For l 0, t 0, w 100, h 50, c 10, the squares sit at (0,0), (80,0), (80,30) and
            // (0,30).
            p.AddArc(l + 0, t + 0, c * 2, c * 2, 180, 90);
            p.AddArc(l + w - c * 2, t + 0, c * 2, c * 2, 270, 90);
            p.AddArc(l + w - c * 2, t + h - c * 2, c * 2, c * 2, 0, 90);
            p.AddArc(l + 0, t + h - c * 2, c * 2, c * 2, 90, 90);
            p.CloseFigure();
            return p;
        }
        /// <summary>
        /// Draw a curved rectangle
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="p">Pen ti draw with</param>
        /// <param name="l">Left of the rectangle</param>
        /// <param name="t">Top of the rectangle</param>
        /// <param name="w">Width of the rectangle</param>
        /// <param name="h">Height of the rectangle</param>
        /// <param name="c">Curvature of the rectangle</param>
        private static void DrawCurvedRectangle(Graphics g, Pen p, float l, float t, float w, float h, float c)
        {
            // The path is rebuilt on each call from the same corner arithmetic the fill uses, so
            // the outline and fill for the same arguments line up exactly.
            g.DrawPath(p, CurvedRectanglePath(l, t, w, h, c));
        }
        /// <summary>
        /// Fill a curved rectangle
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="b">Brush to fill with</param>
        /// <param name="l">Left of the rectangle</param>
        /// <param name="t">Top of the rectangle</param>
        /// <param name="w">Width of the rectangle</param>
        /// <param name="h">Height of the rectangle</param>
        /// <param name="c">Curvature of the rectangle</param>
        private static void FillCurvedRectangle(Graphics g, Brush b, float l, float t, float w, float h, float c)
        {
            g.FillPath(b, CurvedRectanglePath(l, t, w, h, c));
        }
        /// <summary>
        /// Draw and fill a curved rectangle
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="b">Brush to fill with</param>
        /// <param name="p">Pen to draw with</param>
        /// <param name="l">Left of the rectangle</param>
        /// <param name="t">Top of the rectangle</param>
        /// <param name="w">Width of the rectangle</param>
        /// <param name="h">Height of the rectangle</param>
        /// <param name="c">Curvature of the rectangle</param>
        private static void DrawFillCurvedRectangle(Graphics g, Brush b, Pen p, float l, float t, float w, float h, float c)
        {
            // The fill goes first, so the outline is drawn over its edge and stays fully visible.
            FillCurvedRectangle(g, b, l, t, w, h, c);
            DrawCurvedRectangle(g, p, l, t, w, h, c);
        }
        /// <summary>
        /// Dray and fill a dropshadow curved rectangle
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="b">Brush to fill with</param>
        /// <param name="p">Pen to draw with</param>
        /// <param name="l">Left of the rectangle</param>
        /// <param name="t">Top of the rectangle</param>
        /// <param name="w">Width of the rectangle</param>
        /// <param name="h">Height of the rectangle</param>
        /// <param name="c">Curvature of the rectangle</param>
        /// <param name="ds">Fraction for the dropshadow distance</param>
        private static void DrawFillCurvedRectangleDropShadow(Graphics g, Brush b, Pen p, float l, float t, float w, float h, float c, float ds)
        {
            // The shadow is the same shape moved ds units right and down, so ds is a distance in
            // drawing units, not a fraction. It is drawn first in half-transparent black, so once
            // the body covers the rest it shows only as a strip on the right and bottom.
            FillCurvedRectangle(g, new SolidBrush(Color.FromArgb(128, Color.Black)), l + ds, t + ds, w, h, c);
            FillCurvedRectangle(g, b, l, t, w, h, c);
            DrawCurvedRectangle(g, p, l, t, w, h, c);
        }
        /// <summary>
        /// Draws a drop shadow curved rectangle with a gradient fill
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="p">Pen to draw with</param>
        /// <param name="c1">One of the colors to fill with</param>
        /// <param name="c2">Second color to fill with</param>
        /// <param name="a">Angle of the gradient to fill with</param>
        /// <param name="l">Left of the rectangle</param>
        /// <param name="t">Top of the rectangle</param>
        /// <param name="w">Width of the rectangle</param>
        /// <param name="h">Height of the rectangle</param>
        /// <param name="c">Curvature of the rectangle</param>
        /// <param name="ds">Fraction for the dropshadow distance</param>
        private static void DrawFillGradientCurvedRectangleDropShadow(Graphics g, Pen p, Color c1, Color c2, float a, float l, float t, float w, float h, float c, float ds)
        {
            FillCurvedRectangle(g, new SolidBrush(Color.FromArgb(128, Color.Black)), l + ds, t + ds, w, h, c);
            // The gradient brush spans the rectangle's bounds. At angle 90 the blend runs
            // downward, from c1 at the top edge to c2 at the bottom, as in the header band and the
            // graph panels.
            DrawFillCurvedRectangle(g, new LinearGradientBrush(new RectangleF(l, t, w, h), c1, c2, a), p, l, t, w, h, c);
        }
        /// <summary>
        /// Draws a string within a field centered horizontally
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="f">Font to draw the string with</param>
        /// <param name="b">Brush to draw the string with</param>
        /// <param name="s">String to draw on the page</param>
        /// <param name="l1">Left of the text field to draw in</param>
        /// <param name="l2">Right of the text field to draw in</param>
        /// <param name="t">Top of the text field to draw in</param>
        public static void DrawStringCenter(Graphics g, Font f, Brush b, string s, float l1, float l2, float t)
        {
            // The left position is the midpoint of l1 and l2 less half the measured width: for a
            // field from 0 to 1000 and text 200 wide, x = (1000 - 200) / 2 = 400.
            g.DrawString(s, f, b, ((l2 + l1) - g.MeasureString(s, f).Width) / 2, t);
        }
        /// <summary>
        /// Draws a string within a field right justified, and optionally with a drop shadow
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="f">Font to draw the string with</param>
        /// <param name="b">Brush to draw the string with</param>
        /// <param name="s">String to draw on the page</param>
        /// <param name="l1">Left of the text field to draw in</param>
        /// <param name="t">Top of the text field to draw in</param>
        /// <param name="ds">Whether to draw the string with a drop shadow</param>
        public static void DrawStringRight(Graphics g, Font f, Brush b, string s, float l1, float t, bool ds)
        {
            // l1 is the right edge here. The string starts its own measured width to the left of
            // it, so text 150 wide at l1 900 starts at 750; the drop shadow is offset 3 units.
            if (ds)
            {
                DrawStringDropShadow(g, s, f, b, l1 - g.MeasureString(s, f).Width, t, 3);
            }
            else
            {
                g.DrawString(s, f, b, l1 - g.MeasureString(s, f).Width, t);
            }
        }
        /// <summary>
        /// Draws a dropshadowed string on the page
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="s">String to draw on the page</param>
        /// <param name="f">Font to draw the string with</param>
        /// <param name="b">Brush to draw the string with</param>
        /// <param name="x">X position to draw the string at</param>
        /// <param name="y">Y position to draw the string at</param>
        /// <param name="ds">Fraction for the drop shadow distance</param>
        private static void DrawStringDropShadow(Graphics g, string s, Font f, Brush b, float x, float y, float ds)
        {
            // The shadow goes first, then the text at its true position on top, so the shadow
            // shows only on the lower right.
            g.DrawString(s, f, new SolidBrush(Color.FromArgb(128, Color.Black)), x + ds, y + ds);
            g.DrawString(s, f, b, x, y);
        }
        /// <summary>
        /// Draws an image fitted and centered ina  field
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="i">Image to draw</param>
        /// <param name="rect">Field to draw into</param>
        private static void DrawImageCentered(Graphics g, Image i, RectangleF rect)
        {
            RectangleF drawRect;
            // Comparing the field's width-to-height ratio with the image's decides which side
            // limits the fit. If the field is relatively wider, the image takes the full height
            // and is centered across; otherwise it takes the full width and is centered down. A
            // 400 by 100 field with a 200 by 200 image gives a 100 by 100 drawing at x = left +
            // 150.
            if (rect.Width / rect.Height > (float)i.Width / (float)i.Height)
            {
                drawRect = new RectangleF(0, rect.Top, (float)i.Width / (float)i.Height * rect.Height, rect.Height);
                drawRect.X = rect.Left + (rect.Width - drawRect.Width) / 2;
            }
            else
            {
                // Here the width fills the field and the height follows the image's ratio: a 100
                // by 400 field with a 200 by 100 image gives 100 by 50, placed 175 below the
                // field's top.
                drawRect = new RectangleF(rect.Left, 0, rect.Width, (float)i.Height / (float)i.Width * rect.Width);
                drawRect.Y = rect.Top + (rect.Height - drawRect.Height) / 2;
            }
            g.DrawImage(i, drawRect);
        }

        /// <summary>Space added after the patient name in each daily report column</summary>
        private const float DailyNameSpace = 20;

        /// <summary>
        /// Draws the background for a standard page
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        /// <param name="daily">Whether this is for a daily report or a patient report</param>
        /// <param name="title">Title to overall the page under the clinic logo</param>
        /// <returns>A field describing the draw area left for specific content</returns>
        private static RectangleF PrintBackground(Graphics g, float w, float h, bool daily, string title)
        {
            //Output page title
            SizeF headerFooterSize;
            // A daily report's total comes from CalcDailyPages because its pages are not in the
            // pages list. Other pages drawn here show pages.Count as the total, so pages needs an
            // entry for each page of the job.
            if (daily)
            {
                // The total is measured once per job, on the first daily page, because measuring
                // names needs a Graphics; BeginPrint resets it to 0.
                if (dailyPages == 0) dailyPages = CalcDailyPages(g, w, h);
                    
                // The page label sits in the bottom right corner: its measured size places it at w
                // minus its width and h minus its height. That size also positions the footer rule
                // and divider below.
                headerFooterSize = g.MeasureString($"Page {currentPage} of {dailyPages}", fontHeaderFooter);            
                g.DrawString($"Page {currentPage} of {dailyPages}", fontHeaderFooter, Brushes.Black, w - headerFooterSize.Width, h - headerFooterSize.Height);
            }
            else
            {
                headerFooterSize = g.MeasureString($"Page {currentPage} of {pages.Count}", fontHeaderFooter);
                g.DrawString($"Page {currentPage} of {pages.Count}", fontHeaderFooter, Brushes.Black, w - headerFooterSize.Width, h - headerFooterSize.Height);
            }
            // A rule runs across the page at the top of the footer, and a short vertical stroke
            // marks the left edge of the page label.
            g.DrawLine(penBorder, 0, h - headerFooterSize.Height, w, h - headerFooterSize.Height);
            g.DrawLine(penBorder, w - headerFooterSize.Width, h - headerFooterSize.Height, w - headerFooterSize.Width, h);

            //Output the small content
            float logoSize = 200;
            // The product image is drawn 0.8 of logoSize tall, 160 units for a logoSize of 200,
            // starting 20 units down. Its width and the start of the heading text are 160 times
            // the image's width-to-height ratio, so a 400 by 200 image puts it at 320.
            g.DrawImage(Properties.Resources.tytronlogo, new RectangleF(0, logoSize * 0.1f, logoSize * 0.8f * Properties.Resources.tytronlogo.Width / Properties.Resources.tytronlogo.Height, logoSize * 0.8f));
            // The product heading sits 0.7 of a title-font line down and the page title 1.8 lines
            // down. Both start at the image's right edge, worked out as in the comment above.
            DrawStringDropShadow(g, "Ralmetra Cloud", fontTitle, Brushes.Black, logoSize * 0.8f * Properties.Resources.tytronlogo.Width / Properties.Resources.tytronlogo.Height, g.MeasureString("T", fontTitle).Height * 0.7f, 3);
            DrawStringDropShadow(g, title, fontTitle, Brushes.Black, logoSize * 0.8f * Properties.Resources.tytronlogo.Width / Properties.Resources.tytronlogo.Height, g.MeasureString("T", fontTitle).Height * 1.8f, 3);
            // A full-width band starts at logoSize, 200 units down, and is 1.5 name-font lines
            // tall. It is w - 10 wide to leave room for its 10-unit shadow, and its corner radius
            // is the name-font line height divided by nameDateCurveFactor.
            DrawFillGradientCurvedRectangleDropShadow(g, penBorder, gradientStart, gradientEnd, 90, 0, logoSize, w - 10, g.MeasureString("T", fontName).Height * 1.5f, g.MeasureString("T", fontName).Height / nameDateCurveFactor, 10);
            // From here, headerFooterSize.Width holds the widest of the page label and the three
            // clinic lines, so the clinic block is right-aligned as a whole at w minus that width.
            // The height stays one footer-font line and spaces the three lines.
            if (g.MeasureString(Settings.ClinicName, fontHeaderFooter).Width > headerFooterSize.Width) headerFooterSize.Width = g.MeasureString(Settings.ClinicName, fontHeaderFooter).Width;
            if (g.MeasureString(Settings.ClinicAddress1, fontHeaderFooter).Width > headerFooterSize.Width) headerFooterSize.Width = g.MeasureString(Settings.ClinicAddress1, fontHeaderFooter).Width;
            if (g.MeasureString(Settings.ClinicAddress2, fontHeaderFooter).Width > headerFooterSize.Width) headerFooterSize.Width = g.MeasureString(Settings.ClinicAddress2, fontHeaderFooter).Width;
            g.DrawString(Settings.ClinicName, fontHeaderFooter, Brushes.Black, w - headerFooterSize.Width, 0);
            g.DrawString(Settings.ClinicAddress1, fontHeaderFooter, Brushes.Black, w - headerFooterSize.Width, headerFooterSize.Height);
            g.DrawString(Settings.ClinicAddress2, fontHeaderFooter, Brushes.Black, w - headerFooterSize.Width, headerFooterSize.Height * 2);
            // The clinic's own logo, when set, is fitted between the end of the longer heading
            // line and the divider 5 units left of the clinic block, and is 200 units tall. With
            // the image edge at 320, a 600-wide heading and the block starting at 2050, the logo
            // gets x 920 and width 1125.
            if (Settings.Logo != null)
            {
                DrawImageCentered(g, Settings.Logo, new RectangleF(Math.Max(g.MeasureString("Ralmetra Cloud", fontTitle).Width, g.MeasureString(title, fontTitle).Width) + logoSize * 0.8f * Properties.Resources.tytronlogo.Width / Properties.Resources.tytronlogo.Height, 0, w - headerFooterSize.Width - 5 - (Math.Max(g.MeasureString("Ralmetra Cloud", fontTitle).Width, g.MeasureString(title, fontTitle).Width) + logoSize * 0.8f * Properties.Resources.tytronlogo.Width / Properties.Resources.tytronlogo.Height), logoSize));
            }
            // The divider between the logo and the clinic block runs the full 200-unit header
            // height.
            g.DrawLine(penBorder, w - headerFooterSize.Width - 5, 0, w - headerFooterSize.Width - 5, logoSize);

            //Output the large content
            if (!daily)
            {
                // The patient name is drawn a quarter of a name-font line below the header, just
                // inside the band drawn above.
                DrawStringDropShadow(g, patient.FullName, fontName, System.Drawing.Brushes.Black, 0, logoSize + g.MeasureString("T", fontName).Height / 4, (float)2.5);
                // Measuring the label with a trailing bar character right-aligns it one bar width
                // short of the edge, leaving a small margin. The date uses the same approach one
                // date-font line lower.
                g.DrawString("Print Date:", fontDate, System.Drawing.Brushes.Black, w - g.MeasureString("Print Date:|", fontDate).Width, logoSize + g.MeasureString("T", fontDate).Height / 4);
                g.DrawString(DateTime.Today.ToLongDateString(), fontDate, System.Drawing.Brushes.Black, w - g.MeasureString(DateTime.Today.ToLongDateString() + "|", fontDate).Width, logoSize + g.MeasureString("T", fontDate).Height * 5 / 4);
                // Symptoms and diagnosis fill the space between the name and the date column, one
                // detail-font line each. The shared stringFormat keeps whole lines only and ends
                // cut text with an ellipsis. An empty string skips the line.
                if (patient.Symptoms != "")
                    g.DrawString("Symptoms: " + patient.Symptoms, fontDetail, Brushes.Black, new RectangleF(g.MeasureString(patient.FullName, fontName).Width + spacing, logoSize + g.MeasureString("T", fontName).Height / 8, w - g.MeasureString(DateTime.Today.ToLongDateString() + "|", fontName).Width - (g.MeasureString(patient.FullName, fontName).Width + spacing), g.MeasureString("T", fontDetail).Height), stringFormat);
                if (patient.Diagnosis != "")
                    g.DrawString("Diagnosis: " + patient.Diagnosis, fontDetail, Brushes.Black, new RectangleF(g.MeasureString(patient.FullName, fontName).Width + spacing, logoSize + g.MeasureString("T", fontName).Height / 8 + g.MeasureString("T", fontDetail).Height, w - g.MeasureString(DateTime.Today.ToLongDateString() + "|", fontName).Width - (g.MeasureString(patient.FullName, fontName).Width + spacing), g.MeasureString("T", fontDetail).Height), stringFormat);
            }
            else {
                // A daily report shows its heading on the left and the report's day, dailyDay,
                // right-aligned, both in the name font.
                DrawStringDropShadow(g, "Daily Scan Report", fontName, Brushes.Black, 0, logoSize + g.MeasureString("T", fontName).Height / 4, (float)2.5);
                DrawStringDropShadow(g, dailyDay.ToLongDateString(), fontName, Brushes.Black, w - g.MeasureString(dailyDay.ToLongDateString() + "|", fontName).Width, logoSize + g.MeasureString("T", fontName).Height / 4, (float)2.5);
            }

            // The content area starts below the band, at 200 plus 1.5 name-font lines. It ends 10
            // short of the right edge and stops at the footer rule; with a 70-unit name line, its
            // top is 305.
            return RectangleF.FromLTRB(0, logoSize + g.MeasureString("T", fontName).Height * 1.5f, w - 10, h - headerFooterSize.Height);
        }
        /// <summary>
        /// Prints a scan on a history page
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="scan">Scan to print</param>
        /// <param name="l">X position to top left corner of scan field</param>
        /// <param name="t">Y position to top left corner of scan field</param>
        /// <param name="w">Width of the scan field</param>
        /// <param name="h">Height of the scan field</param>
        private static void PrintHistoryScan(Graphics g, ScanClass scan, float l, float t, float w, float h)
        {            
            // The card has a 21-unit corner radius, a 10-unit shadow and penBorder as its frame.
            DrawFillCurvedRectangleDropShadow(g, Brushes.White, penBorder, l, t, w, h, 21f, 10);
            // The bottom strip of the card is one detail-font line tall, set off by a rule. The
            // graph gets the rest of the card, inset by half the border pen on each side so the
            // border is not overdrawn.
            float elementHeight = g.MeasureString("T", fontDetail).Height;
            g.DrawLine(penBorder, l, t + h - elementHeight, l + w, t + h - elementHeight);

            //Output graph and details
            if (scan.Data.Length > 0)
            {
                //Format details string based on scan
                string detailStr = scan.GetDetailString();

                //Output details bar
                g.DrawString(detailStr, fontDetail, System.Drawing.Brushes.Black, new RectangleF(l + 10, t + h - elementHeight, w - 10, elementHeight), stringFormat);
                
                //Determine pen to use for scan
                Pen p;
                // The first flag that is set picks the pen, in this order. A scan marked both
                // Normal and Pre draws in the normal color, and a scan with none of these flags
                // uses the post pen.
                if (scan.Normal)
                    p = penNormal;
                else if (scan.Composite)
                    p = penComposite;
                else if (scan.Pat)
                    p = penPattern;
                else if (scan.PreWhenPost)
                    p = penPreWhenPost;
                else if (scan.Pre)
                    p = penPre;
                else
                    p = penPost;

                //Highlight the configured area on the delta-T line graph
                if (CurrentPrintMode == PrintModes.LineHistoryDT && Settings.YoungbloodArea)
                {
                    // Only the line delta-T history highlights Settings' range, using half of
                    // HighlightAlpha as the shade's alpha. The range maps linearly from
                    // DTMin..DTMax onto the graph width: with DTMin -2, DTMax 2, HighlightLow 0.5,
                    // HighlightHigh 1 and a 400-wide graph, the shade starts 250 in and is 50
                    // wide. Below, LineHistoryDT draws the DT view, LineHistory the left view,
                    // BarGraphHistory the delta bars, and any other mode the delta-T bars.
                    using (Brush b = new SolidBrush(Color.FromArgb(Settings.HighlightAlpha / 2, Color.Black)))
                    {
                        g.FillRectangle(
                            b,
                            l + penBorder.Width / 2 + (Settings.HighlightLow - Settings.DTMin) / (Settings.DTMax - Settings.DTMin) * (w - penBorder.Width), t + penBorder.Width / 2,
                            (Settings.HighlightHigh - Settings.HighlightLow) / (Settings.DTMax - Settings.DTMin) * (w - penBorder.Width), h - elementHeight - penBorder.Width
                        );
                    }
                }

                //Draw scan
                scan.DrawScan((CurrentPrintMode == PrintModes.LineHistoryDT)? 
                    ViewType.DT : (CurrentPrintMode == PrintModes.LineHistory)? 
                    ViewType.Left : (CurrentPrintMode == PrintModes.BarGraphHistory)? 
                    ViewType.BarDelta : ViewType.BarDT,
                    p, g, maxlen, 
                    l + penBorder.Width / 2, t + penBorder.Width / 2, 
                    w - penBorder.Width, h - elementHeight - penBorder.Width, 
                    (CurrentPrintMode == PrintModes.LineHistory || (CurrentPrintMode == PrintModes.LineHistoryDT && Settings.DTLines)),
                    Settings.DeltaDT, true);

                //Draw break lines if appropriate
                if (CurrentPrintMode == PrintModes.LineHistory)
                {
                    // Breaks[2] holds the break values the single-graph history uses. Each value
                    // is divided by (maxlen - 2) / 12.8 and scaled by the graph height, so breaks
                    // share the longest scan's scale. With maxlen 130 the divisor is 10, and a
                    // value of 5 lands half the graph height down.
                    for (int i = 0; i < patient.Breaks[2].Count; i++)
                    {
                        float b = t + patient.Breaks[2][i] / ((maxlen - 2) / 12.8f) * (h - elementHeight);
                        // Each break line gets a new pen in Settings' break-line color at the
                        // default width of 1.
                        g.DrawLine(new Pen(Settings.ColorBreakLinesPrint), l, b, l + w, b);
                    }
                }
            }
            //Output that no scan exists
            else
            {
                // A scan with no data shows only its date and time in the strip, and its Fossa and
                // MCT values in large type.
                g.DrawString($"{scan.ScanDateTime.ToShortDateString()} {scan.ScanDateTime.ToShortTimeString()}", fontDetail, Brushes.Black, new RectangleF(l + 10, t + h - elementHeight, w - 10, elementHeight), stringFormat);
                string s = "";
                // NaN marks a value that was not taken. The sign picks the side: -0.42 prints as
                // "Fossa: 0.42R" and 0.3 as "Fossa: 0.30L".
                if (!float.IsNaN(scan.Fossa))
                {
                    s += "Fossa: " + Math.Abs(scan.Fossa).ToString("0.00") + (scan.Fossa < 0 ? "R" : "L");
                }
                // The line break is added only when both values are present, so a single value
                // stays on one line.
                if (!float.IsNaN(scan.Fossa) && !float.IsNaN(scan.MCT))
                {
                    s += Environment.NewLine;
                }
                if (!float.IsNaN(scan.MCT))
                {
                    s += "MCT: " + Math.Abs(scan.MCT).ToString("0.00") + (scan.MCT < 0 ? "R" : "L");
                }
                // Centering both ways in the whole card puts the values in its middle; the format
                // is disposed right after drawing.
                StringFormat sf = new StringFormat(StringFormat.GenericDefault)
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };
                g.DrawString(s, fontName, Brushes.Black, new RectangleF(l, t, w, h), sf);
                sf.Dispose();
            }
        }
        
        /// <summary>
        /// Print a page showing a grid of scans from the history
        /// </summary>
        /// <param name="scans">Set of scans to print in the page</param>
        /// <param name="g">Graphics context to print within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        private static void PrinHistoryPage(List<ScanClass> scans, Graphics g, float w, float h)
        {
            // Every history page shares this header, and r is the content area it leaves.
            RectangleF r = PrintBackground(g, w, h, false, "Spinal Thermography Report");

            //Output white space on bottom for comments
            float commentSpace = g.MeasureString("T", fontComment).Height * Settings.PrintoutComentLines;

            //Calculate sizes
            float targetScanWidth = (r.Width - (spacing * (Settings.PrintHistoryColumns - 1))) / Settings.PrintHistoryColumns;
            // Cells share the width left after the gaps between columns, and the height left after
            // the comment space and a gap for each row plus two more. With a 3000-wide area, 3
            // columns and spacing 30, each cell is (3000 - 60) / 3 = 980 wide. With 1800 high, 150
            // for comments and 2 rows, each is (1800 - 150 - 120) / 2 = 765 high.
            float targetScanHeight = (r.Height - commentSpace - (spacing * (Settings.PrintHistoryRows + 2))) / Settings.PrintHistoryRows;

            //Outline the first scan field
            g.DrawRectangles(Pens.Red, new[] { new RectangleF(r.Left + spacing, r.Top + spacing, targetScanWidth, targetScanHeight) });

            //Print scans
            for (int i = 0; i < scans.Count && i < Settings.PrintHistoryColumns * Settings.PrintHistoryRows; i++)
            {
                // Scans fill the grid row by row: with 3 columns, scan 4 goes to column 1 of row
                // 1. Scans beyond columns times rows are not drawn. x counts from 0, which is
                // r.Left as PrintBackground returns it.
                PrintHistoryScan(g, scans[i], (i % Settings.PrintHistoryColumns) * (targetScanWidth + spacing), r.Top + (i / Settings.PrintHistoryColumns) * (targetScanHeight + spacing) + spacing, targetScanWidth, targetScanHeight);
            }

            //Comments area
            DrawFillCurvedRectangleDropShadow(g, Brushes.White, penBorder, r.Left, r.Bottom - commentSpace - 30, r.Width, commentSpace, 21f, 10);
            // The comment box and its text both start 30 above commentSpace from the bottom, since
            // spacing is 30. The shared stringFormat cuts text that does not fit and ends it with
            // an ellipsis.
            g.DrawString(Comment, fontComment, Brushes.Black, new RectangleF(r.Left + 10, r.Bottom - commentSpace - spacing, r.Width - 10, commentSpace), stringFormat);
        }

        /// <summary>
        /// Print a page with a multiple line graph overlay
        /// </summary>
        /// <param name="scans">Set of scans to print in the page</param>
        /// <param name="g">Graphics context to print within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        private static void PrintLineOverlayPage(List<ScanClass> scans, Graphics g, float w, float h)
        {

            string lengthUnit;
            // Settings.SI picks the unit label printed at the top of the distance scales.
            if (Settings.SI)
            {
                lengthUnit = "cm";
            }
            else
            {
                lengthUnit = "in";
            }

            //Build header
            RectangleF r = PrintBackground(g, w, h, false, "Spinal Thermography Report");
            // The summary table has one detail-font line per scan plus a header line, and its box
            // is sized to fit that many rows.
            float elementHeight = g.MeasureString("T", fontDetail).Height;
            DrawFillCurvedRectangleDropShadow(g, Brushes.White, penBorder, r.Left, r.Top + spacing, r.Width, elementHeight * (scans.Count + 1), 21f, 10);
            float[] xpos = new float[6];
            xpos[0] = r.Left;
            // Column starts come from the header-font widths of fixed sample strings, not from the
            // data, so the table layout is the same for any scans. The trailing space and dot in
            // each sample leave a gap after the column. A long value can run into the next column,
            // except listing and comment, which are clipped.
            xpos[1] = xpos[0] + g.MeasureString("12/12/2022 12:12:12 PM", fontDetailHeader).Width;
            xpos[2] = xpos[1] + g.MeasureString("PAT - Pre .", fontDetailHeader).Width;
            xpos[3] = xpos[2] + g.MeasureString("Listing .", fontDetailHeader).Width;
            xpos[4] = xpos[3] + g.MeasureString("Note .", fontDetailHeader).Width;
            xpos[5] = xpos[4] + g.MeasureString("Fossa .", fontDetailHeader).Width;
            DrawStringDropShadow(g, "Date/Time", fontDetailHeader, Brushes.Black, xpos[0], r.Top + spacing, 2.5f);
            DrawStringDropShadow(g, "Type", fontDetailHeader, Brushes.Black, xpos[1], r.Top + spacing, 2.5f);
            DrawStringDropShadow(g, "Listing", fontDetailHeader, Brushes.Black, xpos[2], r.Top + spacing, 2.5f);
            DrawStringDropShadow(g, "Note", fontDetailHeader, Brushes.Black, xpos[3], r.Top + spacing, 2.5f);
            DrawStringDropShadow(g, "Fossa", fontDetailHeader, Brushes.Black, xpos[4], r.Top + spacing, 2.5f);
            DrawStringDropShadow(g, "Comment", fontDetailHeader, Brushes.Black, xpos[5], r.Top + spacing, 2.5f);

            //Create comment area
            float commentSpace = 0;
            // The comment box appears only for a non-empty Comment. Its height is the text wrapped
            // to the content width plus one spacing, and that height is taken off the graph below.
            if (Comment != "")
            {
                commentSpace = g.MeasureString(Comment, fontComment, (int)r.Width).Height + spacing;
                DrawFillCurvedRectangleDropShadow(g, Brushes.White, penBorder, r.Left, r.Bottom - commentSpace, r.Width, commentSpace - spacing, 21f, 10);
                g.DrawString(Comment, fontComment, Brushes.Black, new RectangleF(r.Left, r.Bottom - commentSpace, r.Width, commentSpace - spacing));
            }

            //Create graph area
            RectangleF graph = new RectangleF(r.Left, r.Top + elementHeight * (scans.Count + 1) + spacing * 2, r.Width, r.Height - elementHeight * (scans.Count + 1) - spacing * 3 - commentSpace);
            // The graph panel starts two spacings below the table and fills the height left after
            // the table, three spacings and the comment box.
            DrawFillGradientCurvedRectangleDropShadow(g, penBorder, gradientStart, gradientEnd, 90, graph.Left, graph.Top, graph.Width, graph.Height, 21f, 10);

            //Output graph y-axis scale bars
            for (float i = 0; i < 6; i++)
            {
                // Six labels, i from 0 to 5, run from the bottom up in five equal steps over the
                // graph height less two lines. Each shows (maxlen - 1) * i / 64, formatted by
                // DistStr with "0.0"; with maxlen 129 the values are 0, 2, 4, 6, 8 and 10. The
                // same label is drawn again, right-aligned, on the right.
                g.DrawString(DistStr((maxlen - 1) * i / 64f, "0.0", false), fontDetail, Brushes.Black, graph.Left, graph.Bottom - elementHeight - i * (graph.Bottom - (graph.Top + 2 * elementHeight)) / 5);
                g.DrawString(DistStr((maxlen - 1) * i / 64f, "0.0", false), fontDetail, Brushes.Black, graph.Right - g.MeasureString(DistStr((maxlen - 1) * i / 64f, "0.0", false), fontDetail).Width, graph.Bottom - elementHeight - i * (graph.Bottom - (graph.Top + 2 * elementHeight)) / 5);
            }
            g.DrawString(lengthUnit, fontDetail, Brushes.Black, graph.Left, graph.Top);
            g.DrawString(lengthUnit, fontDetail, Brushes.Black, graph.Right - g.MeasureString(lengthUnit, fontDetail).Width, graph.Top);
            // Inflating by a negative width trims the width of "10.0" from both sides, so the
            // plots start inside the scale labels.
            graph.Inflate(-g.MeasureString("10.0", fontDetail).Width, 0);

            //Output graph dividers
            g.DrawLine(penBorder, graph.Left, graph.Top, graph.Left, graph.Bottom);
            g.DrawLine(penBorder, graph.Right, graph.Top, graph.Right, graph.Bottom);
            // The divider at two thirds is common to both overlay layouts. LineOverlay splits the
            // graph into left temperature, delta and right temperature thirds. LineOverlayDT gives
            // the first two thirds to the delta-T plot and the last third to the delta plot.
            g.DrawLine(penBorder, graph.Left + graph.Width * 2 / 3, graph.Top, graph.Left + graph.Width * 2 / 3, graph.Bottom);

            //Output temperature scale labels
            if (CurrentPrintMode == PrintModes.LineOverlay)
            {
                // In three-part mode, each temperature third is labelled with TempStr(30) at its
                // left and TempStr(38) at its right, and the delta third with TempStr(2) at both
                // ends.
                g.DrawLine(penBorder, graph.Left + graph.Width / 3, graph.Top, graph.Left + graph.Width / 3, graph.Bottom);
                g.DrawString(TempStr(30f, false, "", true), fontDetail, Brushes.Black, graph.Left, graph.Top);
                g.DrawString(TempStr(38f, false, "", true), fontDetail, Brushes.Black, graph.Left + graph.Width / 3 - g.MeasureString(TempStr(38f, false, "", true), fontDetail).Width, graph.Top);
                g.DrawString(TempStr(2f, true, "", true), fontDetail, Brushes.Black, graph.Left + graph.Width / 3, graph.Top);
                // Centering across the whole graph puts DELTA-T over the middle third, since the
                // two share a center.
                DrawStringCenter(g, fontDetail, Brushes.Black, "DELTA-T", graph.Left, graph.Right, graph.Top);
                g.DrawString(TempStr(2f, true, "", true), fontDetail, Brushes.Black, graph.Left + graph.Width * 2 / 3 - g.MeasureString(TempStr(2f, true, "", true), fontDetail).Width, graph.Top);
                g.DrawString(TempStr(30f, false, "", true), fontDetail, Brushes.Black, graph.Left + graph.Width * 2 / 3, graph.Top);
                g.DrawString(TempStr(38f, false, "", true), fontDetail, Brushes.Black, graph.Right - g.MeasureString(TempStr(38f, false, "", true), fontDetail).Width, graph.Top);
            }
            else
            {
                g.DrawString(TempStr(30f, false, "", true), fontDetail, Brushes.Black, graph.Left, graph.Top);
                g.DrawString(TempStr(38f, false, "", true), fontDetail, Brushes.Black, graph.Left + graph.Width * 2 / 3 - g.MeasureString(TempStr(38f, false, "", true), fontDetail).Width, graph.Top);
                g.DrawString(TempStr(2f, true, "", true), fontDetail, Brushes.Black, graph.Left + graph.Width * 2 / 3, graph.Top);
                // In delta-T mode the caption is centered over the last third, where the delta
                // plot is drawn.
                DrawStringCenter(g, fontDetail, Brushes.Black, "DELTA-T", graph.Left + graph.Width * 2 / 3, graph.Right, graph.Top);
                g.DrawString(TempStr(2f, true, "", true), fontDetail, Brushes.Black, graph.Right - g.MeasureString(TempStr(2f, true, "", true), fontDetail).Width, graph.Top);
            }

            //Output temp graph
            graph.Y += elementHeight;
            graph.Height -= elementHeight;
            // The white fill covers the panel gradient, so the border and dividers are drawn again
            // over it below.
            g.FillRectangles(Brushes.White, new[] { graph });
            g.DrawRectangles(penBorder, new[] { graph });
            if (Settings.YoungbloodArea)
            {
                using (Brush bb = new SolidBrush(Color.FromArgb(Settings.HighlightAlpha / 2, Color.Black)))
                {
                    if (CurrentPrintMode == PrintModes.LineOverlay)
                    {
                        // In three-part mode, the same highlight band is drawn in the left and
                        // right temperature thirds, mapped across one third's width; otherwise it
                        // is drawn once across the two-thirds delta-T section. With DTMin -2,
                        // DTMax 2 and a 900-wide third, a range from 0.5 to 1 begins 562.5 in and
                        // is 112.5 wide.
                        g.FillRectangle(bb, graph.Left + (Settings.HighlightLow - Settings.DTMin) / (Settings.DTMax - Settings.DTMin) * graph.Width / 3, graph.Top, (Settings.HighlightHigh - Settings.HighlightLow) / (Settings.DTMax - Settings.DTMin) * graph.Width / 3, graph.Height);
                        g.FillRectangle(bb, graph.Left + graph.Width * 2 / 3 + (Settings.HighlightLow - Settings.DTMin) / (Settings.DTMax - Settings.DTMin) * graph.Width / 3, graph.Top, (Settings.HighlightHigh - Settings.HighlightLow) / (Settings.DTMax - Settings.DTMin) * graph.Width / 3, graph.Height);
                    }
                    else
                    {
                        g.FillRectangle(bb, graph.Left + (Settings.HighlightLow - Settings.DTMin) / (Settings.DTMax - Settings.DTMin) * graph.Width * 2 / 3, graph.Top, (Settings.HighlightHigh - Settings.HighlightLow) / (Settings.DTMax - Settings.DTMin) * graph.Width * 2 / 3, graph.Height);
                    }
                }
            }
            if (CurrentPrintMode == PrintModes.LineOverlay)
            {
                g.DrawLine(penBorder, graph.Left + graph.Width / 3, graph.Top, graph.Left + graph.Width / 3, graph.Bottom);
            }
            g.DrawLine(penBorder, graph.Left + graph.Width * 2 / 3, graph.Top, graph.Left + graph.Width * 2 / 3, graph.Bottom);

            //Plot graphs in reverse order
            for (int i = scans.Count - 1; i >= 0; i--)
            {
                // Scans are drawn from last to first, so scan 0 lands on top. Normal, composite
                // and pattern scans use their Settings colors. Other scans take the overlay color
                // at their index for the first ten and black after that, so ColorOverlayPrint
                // needs an entry for each of those first ten indexes used.
                Brush b;
                Pen p;
                if (scans[i].Normal)
                {
                    b = new SolidBrush(Settings.ColorNormalPrint);
                    p = penNormal;
                }
                else if (scans[i].Composite)
                {
                    b = new SolidBrush(Settings.ColorCompositePrint);
                    p = penComposite;
                }
                else if (scans[i].Pat)
                {
                    b = new SolidBrush(Settings.ColorPatternPrint);
                    p = penPattern;
                }
                else
                {
                    b = (i < 10) ? new SolidBrush(Settings.ColorOverlayPrint[i]) : Brushes.Black;
                    p = (i < 10) ? new Pen(Settings.ColorOverlayPrint[i], Settings.LineGraphWidthPrint) : new Pen(Color.Black, Settings.LineGraphWidthPrint);
                }

                //Print details for every line in the specified location
                g.DrawString($"{scans[i].ScanDateTime}", fontDetail, b, xpos[0], elementHeight * (i + 1) + r.Top + spacing);
                // Each scan's row sits i + 1 lines under the table top, below the header row. The
                // type reads "No Scan" when there is no data; otherwise it is "PAT-" for a pattern
                // scan followed by Pre or Post, so a pattern scan not marked Pre reads "PAT-Post".
                string scanStr = "";
                if (scans[i].Data.Length == 0)
                {
                    scanStr = "No Scan";
                }
                else
                {
                    if (scans[i].Pat)
                    {
                        scanStr = $"{scanStr}PAT-";
                    }
                    if (scans[i].Pre)
                    {
                        scanStr = $"{scanStr}Pre";
                    }
                    else
                    {
                        scanStr = $"{scanStr}Post";
                    }
                }
                g.DrawString(scanStr, fontDetail, b, xpos[1], elementHeight * (i + 1) + r.Top + spacing);
                // The listing is clipped to its column by the rectangle and the shared
                // stringFormat.
                g.DrawString(scans[i].Listing, fontDetail, b, new RectangleF(xpos[2], elementHeight * (i + 1) + r.Top + spacing, xpos[3] - xpos[2], elementHeight), stringFormat);
                g.DrawString(scans[i].Note, fontDetail, b, xpos[3], elementHeight * (i + 1) + r.Top + spacing);
                // Fossa prints only when present, as the magnitude through TempStr with two
                // decimals, followed by R for a negative value and L otherwise.
                if (!float.IsNaN(scans[i].Fossa))
                {
                    if (scans[i].Fossa < 0)
                    {
                        g.DrawString(TempStr(-scans[i].Fossa, false, "0.00") + "R", fontDetail, b, xpos[4], elementHeight * (i + 1) + r.Top + spacing);
                    }
                    else
                    {
                        g.DrawString(TempStr(scans[i].Fossa, false, "0.00") + "L", fontDetail, b, xpos[4], elementHeight * (i + 1) + r.Top + spacing);
                    }
                }
                // The comment column runs from its start to the content width and is clipped
                // there.
                g.DrawString(scans[i].Comment, fontDetail, b, new RectangleF(xpos[5], elementHeight * (i + 1) + r.Top + spacing, r.Width - xpos[5], elementHeight), stringFormat);

                //Draw plots
                if (CurrentPrintMode == PrintModes.LineOverlay)
                {
                    // Three views go into the thirds side by side. The scan drawn first, at the
                    // highest index, is the only one passing true for the argument that the delta
                    // view always sets and the temperature views set with Settings.DTLines, so
                    // those extras are drawn once, beneath all plots. The next argument is true
                    // only for a single-scan page with Settings.DeltaDT.
                    scans[i].DrawScan(ViewType.Left, p, g, maxlen,
                        graph.Left, graph.Top, graph.Width / 3, graph.Height,
                        i == scans.Count - 1 && Settings.DTLines,
                        scans.Count == 1 && Settings.DeltaDT, false);
                    scans[i].DrawScan(ViewType.Delta, p, g, maxlen,
                        graph.Left + graph.Width / 3, graph.Top, graph.Width / 3, graph.Height,
                        i == scans.Count - 1,
                        scans.Count == 1 && Settings.DeltaDT, false);
                    scans[i].DrawScan(ViewType.Right, p, g, maxlen,
                        graph.Left + graph.Width * 2 / 3, graph.Top, graph.Width / 3, graph.Height,
                        i == scans.Count - 1 && Settings.DTLines,
                        scans.Count == 1 && Settings.DeltaDT, false);
                }
                else
                {
                    // In delta-T mode, the delta view takes the last third and the DT view the
                    // first two thirds, with the same first-scan and single-scan rules for the
                    // extra arguments.
                    scans[i].DrawScan(ViewType.Delta, p, g, maxlen,
                        graph.Left + graph.Width * 2 / 3, graph.Top, graph.Width / 3, graph.Height,
                        i == scans.Count - 1,
                        scans.Count == 1 && Settings.DeltaDT, false);
                    scans[i].DrawScan(ViewType.DT, p, g, maxlen,
                        graph.Left, graph.Top, graph.Width * 2 / 3, graph.Height,
                        i == scans.Count - 1 && Settings.DTLines,
                        scans.Count == 1 && Settings.DeltaDT, false);
                }
            }

            //Draw break lines on graph where specified
            if (CurrentPrintMode == PrintModes.LineOverlay)
            {
                // Each break list belongs to one third: Breaks[0] spans 0 to 1/3, Breaks[1] spans
                // 2/3 to the right edge, and Breaks[2] spans the middle third from 1/3 to 2/3. All
                // use the same scaling as the history page.
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < patient.Breaks[i].Count; j++)
                    {
                        float y = graph.Top + patient.Breaks[i][j] / ((maxlen - 2) / 12.8f) * graph.Height;
                        g.DrawLine(new Pen(Settings.ColorBreakLinesPrint), graph.Left + graph.Width * ((i == 0) ? 0 : (i == 1) ? 2 : 1) / 3, y, graph.Left + graph.Width * ((i == 0) ? 1 : (i == 1) ? 3 : 2) / 3, y);
                    }
                }
            }
            else
            {
                // Delta-T mode draws only Breaks[2], across the last third where the delta plot
                // is.
                for (int i = 0; i < patient.Breaks[2].Count; i++)
                {
                    float y = graph.Top + patient.Breaks[2][i] / ((maxlen - 2) / 12.8f) * graph.Height;
                    g.DrawLine(new Pen(Settings.ColorBreakLinesPrint), graph.Left + graph.Width * 2 / 3, y, graph.Left + graph.Width, y);
                }
            }
        }

        /// <summary>
        /// Print a page with essential scan info in bar graphs
        /// </summary>
        /// <param name="scans">Set of scans to print within the page</param>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        private static void PrintBarGraphPage(List<ScanClass> scans, Graphics g, float w, float h)
        {
            //Print background
            RectangleF r = PrintBackground(g, w, h, false, "Spinal Thermography Report");

            //Print comment box
            if (scans.Count > 2)
            {
                // This layout holds one or two scans. A page with more throws
                // IndexOutOfRangeException with an empty message, before anything but the
                // background is drawn.
                throw new IndexOutOfRangeException("");
            }
            // The detail box height is Settings.PrintoutComentLines lines of the comment font.
            float commentHeight = g.MeasureString("T", fontComment).Height * Settings.PrintoutComentLines;
            // Two scans, or a chart page, split the detail row into two halves. A chart page fills
            // only the left half, with scan 0's details, because the chart itself reaches into the
            // right half.
            if (scans.Count > 1 || CurrentPrintMode == PrintModes.Chart || CurrentPrintMode == PrintModes.ChartDT)
            {
                DrawFillCurvedRectangleDropShadow(g, Brushes.White, penBorder, r.Left, r.Bottom - commentHeight - spacing, r.Width / 2 - spacing, commentHeight, 21f, 10);
                g.DrawString(scans[0].GetDetailString(), fontComment, Brushes.Black, new RectangleF(r.Left, r.Bottom - commentHeight - spacing / 2, r.Width / 2 - spacing / 2, commentHeight), stringFormat);
                if (CurrentPrintMode != PrintModes.Chart && CurrentPrintMode != PrintModes.ChartDT)
                {
                    DrawFillCurvedRectangleDropShadow(g, Brushes.White, penBorder, r.Left + r.Width / 2 + spacing, r.Bottom - commentHeight - spacing, r.Width / 2 - spacing, commentHeight, 21f, 10);
                    g.DrawString(scans[1].GetDetailString(), fontComment, Brushes.Black, new RectangleF(r.Left + r.Width / 2 + spacing, r.Bottom - commentHeight - spacing / 2, r.Width / 2 - spacing, commentHeight), stringFormat);
                }
            }
            else
            {
                // A single bar graph has one full-width detail box.
                DrawFillCurvedRectangleDropShadow(g, Brushes.White, penBorder, r.Left, r.Bottom - commentHeight - spacing, r.Width, commentHeight, 21f, 10);
                g.DrawString(scans[0].GetDetailString(), fontComment, Brushes.Black, new RectangleF(r.X, r.Y + r.Height - commentHeight - spacing / 2, r.Width, commentHeight), stringFormat);
            }

            //Shrink print for comments box
            r.Height -= (commentHeight + spacing);

            //Print bar graphs
            if (CurrentPrintMode == PrintModes.Chart || CurrentPrintMode == PrintModes.ChartDT)
            {
                // A chart page puts the bar view of scan 0 on the left half. The chart on the
                // right starts a quarter spacing down; because it is also given the comment row's
                // height, it reaches one spacing below where the content area ended before it was
                // shrunk.
                scans[0].DrawScan(
                    (CurrentPrintMode == PrintModes.ChartDT) ?
                        ViewType.BarDT : ViewType.BarDelta, 
                    penBorder, g, 0, r.X, r.Y + spacing / 4, r.Width / 2, r.Height - spacing / 4,
                    false,
                    false, false,
                    r.X, r.Width / 2, true, true, 1f
                );
                scans[0].DrawChart(g, r.X + r.Width / 2, r.Y + spacing / 4, r.Width / 2, r.Height + commentHeight + spacing * 2 - spacing / 4);
            }
            else if (scans.Count == 2)
            {
                // Two scans draw side by side: delta-T bars for BarGraph2DT and delta bars for any
                // other mode. The value returned by the second call gives the height where the
                // middle divider starts, and the divider runs from there to the bottom.
                float size;
                if (CurrentPrintMode == PrintModes.BarGraph2DT)
                {
                    scans[0].DrawScan(ViewType.BarDT, penBorder, g, 0, r.X, r.Y, r.Width / 2, r.Height, false, false, false, r.X, r.Width, true, true, 1f);
                    size = scans[1].DrawScan(
                        ViewType.BarDT, penBorder, g, 0, r.X + r.Width / 2, r.Y, r.Width / 2, r.Height, false, false, false, r.X, r.Width, true, true, 1f
                    );
                }
                else
                {
                    scans[0].DrawScan(
                        ViewType.BarDelta, penBorder, g, 0, r.X, r.Y, r.Width / 2, r.Height, false, false, false, r.X, r.Width, true, true, 1f
                    );
                    size = scans[1].DrawScan(
                        ViewType.BarDelta, penBorder, g, 0, r.X + r.Width / 2, r.Y, r.Width / 2, r.Height, false, false, false, r.X, r.Width, true, true, 1f
                    );
                }
                g.DrawLine(penBorder, r.X + r.Width / 2, r.Y + size, r.X + r.Width / 2, r.Y + r.Height);
            }
            else
            {
                // One scan fills the whole area, with delta-T bars for BarGraphDT and delta bars
                // otherwise.
                if (CurrentPrintMode == PrintModes.BarGraphDT)
                {
                    scans[0].DrawScan(ViewType.BarDT, penBorder, g, 0, r.X, r.Y, r.Width, r.Height, false, false, false, r.X, r.Width, true, true, 1f);
                }
                else
                {
                    scans[0].DrawScan(ViewType.BarDelta, penBorder, g, 0, r.X, r.Y, r.Width, r.Height, false, false, false, r.X, r.Width, true, true, 1f);
                }
            }
        }

        /// <summary>
        /// Calculate the total number of pages to be printed for a daily report
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        /// <returns>Total pages to be printed for the daily report</returns>
        private static int CalcDailyPages(Graphics g, float w, float h)
        {
            //Calculate sizes
            float headerFooterHeight = g.MeasureString("T", fontHeaderFooter).Height;
            // These sizes mirror PrintBackground and PrintDailyPage: 200 is the header height
            // there, and taking a spacing off the bottom here equals PrintDailyPage moving the top
            // down a spacing, so both see the same table height. If they drift apart, the footer's
            // page total will not match the pages printed.
            float titleSize = 200;
            RectangleF r2 = RectangleF.FromLTRB(0, titleSize + g.MeasureString("T", fontName).Height * 1.5f, w - 10, h - headerFooterHeight - spacing);
            int pageCount = 0;
            // When days since post is shown, the header is three lines tall to hold its stacked
            // Days, Since and Post labels.
            float headerSize = g.MeasureString("T", fontDailyHeaders).Height * (Settings.DailySincePost?3:1);
            float rowSize = g.MeasureString("T", fontDailyList).Height;
            // Rows per column is the whole number of list lines that fit under the header: 1850
            // units left with 50-unit lines gives 37.
            int patientCount = (int)((r2.Height - headerSize) / rowSize);

            //Calculate column sizes
            List<float> colSizes = new List<float>();
            int k = 0;
            // Each pass of the outer loop plans one page. Columns are added while their widths
            // still fit and patients remain, then k moves on by the number of rows those columns
            // hold. With 100 patients, 37 rows and room for two columns, page one takes 74 and
            // page two the last 26, for a total of 2.
            while (k < dailyPatients.Count)
            {
                colSizes.Clear();
                pageCount++;
                // A column starts with the header widths as its minimum and grows to fit its
                // widest name, pre and post counts and days value among the patients it would
                // hold.
                while (ListSum(colSizes) <= r2.Width && colSizes.Count * patientCount + k < dailyPatients.Count)
                {
                    float nameSize = g.MeasureString("Patient", fontDailyHeaders).Width;
                    float preSize = 0;
                    float postSize = 0;
                    if (Settings.DailyPrePost)
                    {
                        preSize = g.MeasureString("Pre", fontDailyHeaders).Width;
                        postSize = g.MeasureString("Post", fontDailyHeaders).Width;
                    }
                    float specsSize = 0;
                    if (Settings.DailySincePost)
                    {
                        specsSize = g.MeasureString("Since", fontDailyHeaders).Width;
                    }
                    // The patients of the column being measured run from colSizes.Count *
                    // patientCount + k up to one column later, or to the end of the list.
                    for (int i = colSizes.Count * patientCount + k; ListSum(colSizes) <= r2.Width && i < (colSizes.Count + 1) * patientCount + k && i < dailyPatients.Count; i++)
                    {
                        nameSize = Math.Max(nameSize, g.MeasureString(dailyPatients[i].Name, fontDailyList).Width);
                        if (Settings.DailyPrePost)
                        {
                            preSize = Math.Max(preSize, g.MeasureString(dailyPatients[i].pre.ToString(), fontDailyList).Width);
                            postSize = Math.Max(postSize, g.MeasureString(dailyPatients[i].post.ToString(), fontDailyList).Width);
                        }
                        if (Settings.DailySincePost)
                        {
                            specsSize = Math.Max(specsSize, g.MeasureString(dailyPatients[i].daysSincePost.ToString(), fontDailyHeaders).Width);
                        }
                    }
                    // The column width is the name width plus DailyNameSpace, plus the pre, post
                    // and days parts when Settings shows them.
                    float colSize = nameSize + DailyNameSpace;
                    if (Settings.DailyPrePost)
                    {
                        colSize += preSize + postSize;
                    }
                    if (Settings.DailySincePost)
                    {
                        colSize += specsSize;
                    }
                    colSizes.Add(colSize);
                }
                //Remove last column if it has exceeded the space
                if (ListSum(colSizes) > r2.Width) colSizes.RemoveAt(colSizes.Count - 1);

                k += colSizes.Count * patientCount;
            }

            return pageCount;
        }
        /// <summary>
        /// Print a page of a daily report
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        /// <returns>Whether more pages to come</returns>
        private static bool PrintDailyPage(Graphics g, float w, float h)
        {
            //Print background
            RectangleF r = PrintBackground(g, w, h, true, "Daily Report");
            // The table starts one spacing below the header band; CalcDailyPages allows for this
            // in the same way.
            r.Y += spacing;
            r.Height -= spacing;

            //Calculate sizes
            float headerSize = g.MeasureString("T", fontDailyHeaders).Height * (Settings.DailySincePost ? 3 : 1);
            float rowSize = g.MeasureString("T", fontDailyList).Height;
            int patientCount = (int)((r.Height - headerSize) / rowSize);
            // Leftover height is shared out over the header and the rows. With 1920 units, a 150
            // header and 50-unit rows, 35 rows fit, leaving 20; about 0.57 is added to the header
            // and to each row.
            float padding = (r.Height - headerSize - rowSize * patientCount) / patientCount;
            headerSize += padding;
            rowSize += padding;

            //Determine column sizes
            List<float> colSizesToFit = new List<float>();
            List<float> colSizesTotal = new List<float>();
            List<float> colSizesPre = new List<float>();
            List<float> colSizesPost = new List<float>();
            List<float> colSizesSpecs = new List<float>();
            // Columns are fitted exactly as in CalcDailyPages, starting from DailyIndex, the first
            // patient not yet printed.
            while (ListSum(colSizesToFit) <= r.Width && colSizesToFit.Count * patientCount + DailyIndex < dailyPatients.Count)
            {
                float nameSize = g.MeasureString("Patient", fontDailyHeaders).Width;
                float preSize = 0;
                float postSize = 0;
                if (Settings.DailyPrePost)
                {
                    preSize = g.MeasureString("Pre", fontDailyHeaders).Width;
                    postSize = g.MeasureString("Post", fontDailyHeaders).Width;
                }
                float specsSize = 0;
                if (Settings.DailySincePost)
                {
                    specsSize = g.MeasureString("Since", fontDailyHeaders).Width;
                }
                for (int i = colSizesToFit.Count * patientCount + DailyIndex; ListSum(colSizesToFit) <= r.Width && i < (colSizesToFit.Count + 1) * patientCount + DailyIndex && i < dailyPatients.Count; i++)
                {
                    nameSize = Math.Max(nameSize, g.MeasureString(dailyPatients[i].Name, fontDailyList).Width);
                    if (Settings.DailyPrePost)
                    {
                        preSize = Math.Max(preSize, g.MeasureString(dailyPatients[i].pre.ToString(), fontDailyList).Width);
                        postSize = Math.Max(postSize, g.MeasureString(dailyPatients[i].post.ToString(), fontDailyList).Width);
                    }
                    if (Settings.DailySincePost)
                    {
                        specsSize = Math.Max(specsSize, g.MeasureString(dailyPatients[i].daysSincePost.ToString(), fontDailyHeaders).Width);

                    }
                }
                // The width of each part is kept per column, so headers and rows can step across a
                // column part by part.
                colSizesTotal.Add(nameSize + DailyNameSpace);
                colSizesPre.Add(preSize);
                colSizesPost.Add(postSize);
                colSizesSpecs.Add(specsSize);
                float colSize = nameSize + DailyNameSpace;
                if (Settings.DailyPrePost)
                {
                    colSize += preSize + postSize;
                }
                if (Settings.DailySincePost)
                {
                    colSize += specsSize;
                }
                colSizesToFit.Add(colSize);
            }
            //Remove last column if it has exceeded the space
            if (ListSum(colSizesToFit) > r.Width)
            {
                // The overflowing column is dropped, and the leftover width is added to every
                // column but the last: three columns totalling 2200 on a 2400-wide page get 100
                // more each on the first two.
                colSizesToFit.RemoveAt(colSizesToFit.Count - 1);
                float shrunkenMorningSize = (r.Width - ListSum(colSizesToFit)) / (colSizesToFit.Count - 1);
                for (int i = 0; i < colSizesToFit.Count - 1; i++) colSizesToFit[i] += shrunkenMorningSize;
            }
            //Output table headers to column widths
            for (int i = 0; i < colSizesToFit.Count; i++)
            {
                if (i > 0)
                {
                    // Every column but the first has a vertical rule at its left edge, found with
                    // ListSum of the earlier widths.
                    g.DrawLine(penBorder, ListSum(colSizesToFit, i), r.Top, ListSum(colSizesToFit, i), r.Bottom);
                }
                float xPos = ListSum(colSizesToFit, i);
                // When days since post is shown, the single-line labels go on the header's last
                // line, two thirds down, level with Post under Days and Since.
                g.DrawString("Patient", fontDailyHeaders, Brushes.Black, xPos, r.Y + (Settings.DailySincePost ? headerSize * 2 / 3 : 0));
                xPos += colSizesTotal[i];
                if (Settings.DailyPrePost)
                {
                    g.DrawString("Pre", fontDailyHeaders, Brushes.Black, xPos, r.Y + (Settings.DailySincePost ? headerSize * 2 / 3 : 0));
                    xPos += colSizesPre[i];
                    g.DrawString("Post", fontDailyHeaders, Brushes.Black, xPos, r.Y + (Settings.DailySincePost ? headerSize * 2 / 3 : 0));
                    xPos += colSizesPost[i];
                }
                if (Settings.DailySincePost)
                {
                    // The three words are stacked at 0, 1/3 and 2/3 of the header height.
                    g.DrawString("Days", fontDailyHeaders, Brushes.Black, xPos, r.Y);
                    g.DrawString("Since", fontDailyHeaders, Brushes.Black, xPos, r.Y + headerSize / 3);
                    g.DrawString("Post", fontDailyHeaders, Brushes.Black, xPos, r.Y + headerSize * 2 / 3);
                    xPos += colSizesSpecs[i];
                }

                //Output table rows to column widths
                for (int j = 0; j < patientCount && DailyIndex < dailyPatients.Count; j++)
                {
                    // The x position restarts at the column's left for each row, because the
                    // header pass moved it to the right.
                    xPos = ListSum(colSizesToFit, i);
                    // Rows step down by the padded row height from the bottom of the header, each
                    // printing the next patient in order.
                    g.DrawString(dailyPatients[DailyIndex].Name, fontDailyList, Brushes.Black, xPos, r.Y + headerSize + j * rowSize);
                    xPos += colSizesTotal[i];
                    if (Settings.DailyPrePost)
                    {
                        g.DrawString(dailyPatients[DailyIndex].pre.ToString(), fontDailyList, Brushes.Black, xPos, r.Y + headerSize + j * rowSize);
                        xPos += colSizesPre[i];
                        g.DrawString(dailyPatients[DailyIndex].post.ToString(), fontDailyList, Brushes.Black, xPos, r.Y + headerSize + j * rowSize);
                        xPos += colSizesPost[i];
                    }
                    if (Settings.DailySincePost)
                    {
                        // A daysSincePost of 0 or less prints N/A.
                        if (dailyPatients[DailyIndex].daysSincePost > 0)
                        {
                            g.DrawString(dailyPatients[DailyIndex].daysSincePost.ToString(), fontDailyList, Brushes.Black, xPos, r.Y + headerSize + j * rowSize);
                        }
                        else
                        {
                            g.DrawString("N/A", fontDailyList, Brushes.Black, xPos, r.Y + headerSize + j * rowSize);
                        }
                        xPos += colSizesSpecs[i];
                    }

                    //Increment data structures to continue printing other columns
                    DailyIndex++;
                }
            }
            // PrintPageContent combines this result with the page count, so the daily report keeps
            // asking for pages while patients remain.
            return DailyIndex < dailyPatients.Count;
        }

        /// <summary>
        /// Draws a string wrapped within a field, ending with an ellipsis when it does not fit
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="f">Font to draw the string with</param>
        /// <param name="b">Brush to draw the string with</param>
        /// <param name="s">String to draw</param>
        /// <param name="l">Left of the field</param>
        /// <param name="t">Top of the field</param>
        /// <param name="w">Width of the field</param>
        /// <param name="h">Height of the field</param>
        /// <param name="sp">Line spacing factor</param>
        private static void DrawWrapString(Graphics g, Font f, Brush b, string s, float l, float t, float w, float h, float sp)
        {
            PointF cursor = new PointF(l, t);
            PointF lastEnd = new PointF(l, t);
            // Surrounding each line break with spaces makes it a word of its own after the split,
            // and each run of extra spaces becomes empty entries: "a  b" splits into "a", "" and
            // "b".
            s = s.Replace(Environment.NewLine, " " + Environment.NewLine + " ");
            string[] words = s.Split(' ');
            int i = 0;

            //Skip leading spaces
            for (; i < words.Length && words[i] == ""; i++)
            {
                // Each empty entry stands for one space and moves the cursor by a space width
                // instead of drawing anything.
                cursor.X += g.MeasureString(" ", f).Width;
            }

            //Output words while space remains
            while (i < words.Length && cursor.Y < t + h - g.MeasureString("H", f).Height * sp)
            {
                // Words are drawn only while a whole line still fits above the field's bottom, so
                // the text stops on the last line that fits.
                g.DrawString(words[i], f, b, cursor);
                // The cursor moves past the word plus WordGap, which is a space width only under
                // Mono.
                cursor.X += g.MeasureString(words[i], f).Width + WordGap(g, f);
                i++;
                for (; i < words.Length && words[i] == ""; i++)
                {
                    cursor.X += g.MeasureString(" ", f).Width;
                }
                if (i < words.Length)
                {
                    // The line breaks before a word that would cross the right edge l + w, or at a
                    // line-break word. lastEnd keeps where the broken line ended, for the
                    // ellipsis.
                    if (cursor.X + g.MeasureString(words[i], f).Width > l + w || words[i] == Environment.NewLine)
                    {
                        lastEnd = cursor;
                        cursor.X = l;
                        cursor.Y += g.MeasureString("H", f).Height * sp;
                    }
                    // The line-break word itself is skipped, since the cursor has already moved to
                    // the next line.
                    if (words[i] == Environment.NewLine)
                    {
                        i++;
                    }
                }
            }

            //Mark text that did not fit
            if (i < words.Length)
            {
                // When words remain, "..." is drawn a space width back from the end of the last
                // line that was broken, or from the field's start if no line broke.
                lastEnd.X -= g.MeasureString(" ", f).Width;
                g.DrawString("...", f, b, lastEnd);
            }
        }

        /// <summary>
        /// Draws a string wrapped within a field starting at a given position on the first line
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="f">Font to draw the string with</param>
        /// <param name="b">Brush to draw the string with</param>
        /// <param name="s">String to draw</param>
        /// <param name="ls">Start position of the first line</param>
        /// <param name="l">Left of the field</param>
        /// <param name="t">Top of the field</param>
        /// <param name="w">Width of the field</param>
        /// <param name="h">Height of the field</param>
        /// <param name="sp">Line spacing factor</param>
        /// <returns>Position following the drawn text</returns>
        private static PointF DrawWrapString(Graphics g, Font f, Brush b, string s, float ls, float l, float t, float w, float h, float sp)
        {
            // This overload starts the first line at ls, wraps later lines to l, and returns the
            // cursor after the last word. A caller can then continue on the same line with another
            // call, as the underlined words on the information page do.
            PointF cursor = new PointF(ls, t);
            PointF lastEnd = new PointF(ls, t);
            s = s.Replace(Environment.NewLine, " " + Environment.NewLine + " ");
            string[] words = s.Split(' ');
            int i = 0;

            //Skip leading spaces
            for (; i < words.Length && words[i] == ""; i++)
            {
                cursor.X += g.MeasureString(" ", f).Width;
            }

            //Move to the next line when the first word does not fit
            if (cursor.X + g.MeasureString(words[i], f).Width > l + w || words[i] == Environment.NewLine)
            {
                // If the first word does not fit between ls and the right edge, writing begins on
                // the next line at l instead.
                lastEnd = cursor;
                cursor.X = l;
                cursor.Y += g.MeasureString("H", f).Height * sp;
            }

            //Output words while space remains
            while (i < words.Length && cursor.Y < t + h - g.MeasureString("H", f).Height * sp)
            {
                g.DrawString(words[i], f, b, cursor);
                cursor.X += g.MeasureString(words[i], f).Width + WordGap(g, f);
                i++;
                for (; i < words.Length && words[i] == ""; i++)
                {
                    cursor.X += g.MeasureString(" ", f).Width;
                }
                if (i < words.Length)
                {
                    if (cursor.X + g.MeasureString(words[i], f).Width > l + w || words[i] == Environment.NewLine)
                    {
                        lastEnd = cursor;
                        cursor.X = l;
                        cursor.Y += g.MeasureString("H", f).Height * sp;
                    }
                    if (words[i] == Environment.NewLine)
                    {
                        i++;
                    }
                }
            }

            //Mark text that did not fit
            if (i < words.Length)
            {
                lastEnd.X -= g.MeasureString(" ", f).Width;
                g.DrawString("...", f, b, lastEnd);
                // After an ellipsis, the returned cursor moves to the start of the next line, so
                // following text does not run onto the cut line.
                cursor.X = l;
                cursor.Y += g.MeasureString("H", f).Height * sp;
            }
            // Without overflow, the cursor stays on the last line just after the final word and
            // its gap.
            return cursor;
        }

        /// <summary>
        /// Draws a string wrapped and justified across a given width
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="f">Font to draw the string with</param>
        /// <param name="b">Brush to draw the string with</param>
        /// <param name="s">String to draw</param>
        /// <param name="ls">Start position of the first line</param>
        /// <param name="l">Left position of the following lines</param>
        /// <param name="t">Top of the text</param>
        /// <param name="w">Right limit of the lines</param>
        /// <param name="sp">Line spacing factor</param>
        /// <returns>Position following the drawn text</returns>
        private static PointF DrawWrapStringJustified(Graphics g, Font f, Brush b, string s, float ls, float l, float t, float w, float sp)
        {
            //Join the words of a line
            string lineText(List<string> line, bool spaces)
            {
                // Joins the words with single spaces and drops the trailing one; both calls below
                // pass true.
                string text = "";
                for (int x = 0; x < line.Count; x++)
                {
                    text = text + line[x] + (spaces ? " " : "");
                }
                if (!spaces)
                {
                    return s;
                }
                return text.Remove(text.Length - 1);
            }

            //Measure the words of a line with a given gap after each
            float measureLine(List<string> line, float minSpace)
            {
                // Sums each word's width plus minSpace after it, including after the last word, so
                // a line of four words at minSpace 20 measures 80 more than its words.
                float width = 0;
                for (int x = 0; x < line.Count; x++)
                {
                    width += g.MeasureString(line[x], f).Width + minSpace;
                }
                return width;
            }

            // The width of a space is the difference between "W W" and "WW". This cancels the
            // padding MeasureString adds to every string, which a lone space would include.
            float spaceWidth = g.MeasureString("W W", f).Width - g.MeasureString("WW", f).Width;
            PointF cursor = new PointF(ls, t);
            // Only spaces split words, so line breaks in s stay inside a word.
            List<string> words = new List<string>(s.Split(' '));
            while (words.Count > 0)
            {
                //Gather words until the line is full
                float lineWidth;
                List<string> lineWords = new List<string>();
                do
                {
                    // Words are taken until the line, measured from the cursor's x with a space
                    // after each word, reaches w, or until the words run out; w is therefore an
                    // absolute right edge rather than a width.
                    lineWords.Add(words[0]);
                    words.RemoveAt(0);
                    lineWidth = measureLine(lineWords, spaceWidth);
                    lineWidth += cursor.X;
                } while (lineWidth < w && words.Count > 0);

                // When the words run out, the line is drawn as plain text from the cursor,
                // unjustified.
                if (words.Count == 0)
                {
                    //Last line is not justified
                    g.DrawString(lineText(lineWords, true), f, b, cursor);
                    cursor.X += g.MeasureString(lineText(lineWords, true), f).Width;
                }
                else
                {
                    //Return the overflowing word and spread the rest across the line
                    words.Insert(0, lineWords[lineWords.Count - 1]);
                    // The word that overflowed goes back to the front of the list for the next
                    // line.
                    lineWords.RemoveAt(lineWords.Count - 1);
                    // The gap spreads the spare width between the words, so the first starts at
                    // the cursor and the last ends at w: with w 2000, cursor 150 and five words
                    // 1650 wide, the gap is (2000 - 1800) / 4 = 50.
                    float gap = (w - (measureLine(lineWords, 0) + cursor.X)) / (lineWords.Count - 1);
                    for (int p = 0; p < lineWords.Count; p++)
                    {
                        g.DrawString(lineWords[p], f, b, cursor);
                        cursor.X += g.MeasureString(lineWords[p], f).Width + gap;
                    }
                }
                // Later lines start at l; only the first line starts at ls.
                cursor.X = l;
                cursor.Y += g.MeasureString("H", f).Height * sp;
            }
            // The returned cursor is at l on the line below the last one drawn, so callers add a
            // line to make a paragraph gap.
            return cursor;
        }

        /// <summary>
        /// Print a page describing the clinical utilization of thermography
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        private static void PrintUtilization(Graphics g, float w, float h)
        {
            // The returned content area is not used. This page places its text at fixed positions
            // in 1/300 inch units, with the heading 360 down and the text from 500.
            PrintBackground(g, w, h, false, "Tytron Utilization Report");
            DrawStringCenter(g, fontName, Brushes.Black, "Utilization of Clinical Paraspinal Thermography", 0, w, 360);
            // Each paragraph's first line starts 150 in and the rest start at 0, giving a
            // first-line indent; w, the page width, is the right edge.
            PointF cursor = new PointF(150, 500);
            float lineSpacing = 1.1f;
            cursor = DrawWrapStringJustified(g, fontComment, Brushes.Black, "Utilization of surface temperature analysis in a clinical setting is germane to the practice of chiropractic whenever a clinician deems it is necessary for an examination of physiology. Just as it is well known that core temperature yields valuable information on the clinical status of the patient, surface temperature has been shown to produce invaluable information on the status of the nervous system as it relates to neuromusculoskeletal conditions.", cursor.X, 0, cursor.Y, w, lineSpacing);
            // Adds an extra line between paragraphs, and sets x back to the indent because the
            // returned cursor sits at 0.
            cursor.Y += g.MeasureString("H", fontComment).Height * lineSpacing;
            cursor.X = 150;
            cursor = DrawWrapStringJustified(g, fontComment, Brushes.Black, "The use of thermography is well past the investigational or experimental stage and is approved for clinical use by the FDA. On review of the relevant research at the time, the Department of Health Education and Welfare (HEW) declared thermography non-investigational in 1972. Thomas Tierney, then director of the department of HEW, stated that “the medical consultants indicate that thermography in its present state of development is beyond the experimental state as a diagnostic procedure in the following four areas: 1.) Pathology of the female breast, 2.) Extra-cranial vessel disease, 3.) Peripheral vascular disease, and 4.) musculoskeletal injury.” In 1982, the FDA approved the use of thermography and stated that “….thermography can be a useful adjunct for diagnosis in many areas, including musculoskeletal injuries.” This classification was published in the Federal Register: Vol 147, No. 20, pp 4419-4420, January 29, 1982.", cursor.X, 0, cursor.Y, w, lineSpacing);
            cursor.Y += g.MeasureString("H", fontComment).Height * lineSpacing;
            cursor.X = 150;
            cursor = DrawWrapStringJustified(g, fontComment, Brushes.Black, "The specific thermographic system utilized is the Tytron. The system is registered with the FDA as a neurological diagnostic device (Code of Federal Regulations 882.1570, FDA 510(K) #K974208). The Tytron is manufactured by Ralmetra which is an FDA registered facility following CGMP. The design of the system is specifically intended for paraspinal thermal analysis. As such, the system is well suited to the needs of the chiropractic clinician.", cursor.X, 0, cursor.Y, w, lineSpacing);
            cursor.Y += g.MeasureString("H", fontComment).Height * lineSpacing;
            cursor.X = 150;
            DrawWrapStringJustified(g, fontComment, Brushes.Black, "Since patients presenting for chiropractic care fall into the neuromusculoskeletal category, the use of thermography becomes germane to the practice of chiropractic and a valuable procedure in the analysis of neuromusculoskeletal conditions. Thermography may be used as an additional test during the initial work-up of the patient and as an adjunctive tool to monitor the progress of treatment. Typical uses of thermography in chiropractic practice may include, but are not limited to: evaluation of spinal nerve root/fiber irritation, soft tissue injuries, segmental dysfunction/subluxation, myofascial conditions, strain/sprains, and other neuromusculoskeletal conditions.", cursor.X, 0, cursor.Y, w, lineSpacing);
        }

        /// <summary>
        /// Print the patient information page about thermography
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        private static void PrintInfoReport(Graphics g)
        {
            // This page is laid out in the printer's default hundredths of an inch with no margin
            // offset, so its fonts are made directly in points and disposed at the end of the
            // method.
            string title = "Tytron Thermography";
            string pageText = "Page " + currentPage.ToString();
            Pen thinPen = new Pen(Color.FromArgb(40, 85, 135), 1);
            Pen thickPen = new Pen(Color.FromArgb(40, 85, 135), 2);
            Font titleFont = new Font("arial", 24, FontStyle.Bold);
            Font textFont = new Font("arial", 9);
            Font underlineFont = new Font("arial", 9, FontStyle.Underline);
            Font pageFont = new Font("arial", 10);
            Font headerFont = new Font("arial", 12, FontStyle.Bold);
            Color panelTop = Color.FromArgb(203, 216, 231);
            Color panelBottom = Color.FromArgb(238, 242, 247);

            //Output header
            g.DrawImage(Properties.Resources.tytronlogo, 50, 50, 50, 40);
            // Drawing the title in light gray one unit down and right, then in black, gives it a
            // shadow.
            g.DrawString(title, titleFont, Brushes.LightGray, 101f, 51f);
            g.DrawString(title, titleFont, Brushes.Black, 100f, 50f);
            // The clinic lines are joined with line breaks, which DrawWrapString turns into
            // separate lines.
            string clinic = Settings.ClinicName + Environment.NewLine + Settings.ClinicAddress1 + Environment.NewLine + Settings.ClinicAddress2;
            float clinicLeft = 0;
            // When the clinic text and title fit together within 682, the clinic block is
            // right-aligned to end at 790, with a divider 8 to its left. Otherwise the block
            // follows the title, 8 past a divider at title width + 102. The large width and height
            // given to DrawWrapString keep it from wrapping the short clinic lines.
            if (g.MeasureString(clinic, textFont).Width + g.MeasureString(title, titleFont).Width < 682)
            {
                DrawWrapString(g, textFont, Brushes.Black, clinic, 790 - g.MeasureString(clinic, textFont).Width, 50, 1150, 100, 0.9f);
                g.DrawLine(thinPen, 782 - g.MeasureString(clinic, textFont).Width, 50f, 782 - g.MeasureString(clinic, textFont).Width, 89f);
                // clinicLeft is the divider's x, which is the right limit for the clinic's logo
                // below.
                clinicLeft = 782 - g.MeasureString(clinic, textFont).Width;
            }
            else
            {
                DrawWrapString(g, textFont, Brushes.Black, clinic, g.MeasureString(title, titleFont).Width + 110, 50, 1150, 100, 0.9f);
                g.DrawLine(thinPen, g.MeasureString(title, titleFont).Width + 102, 50f, g.MeasureString(title, titleFont).Width + 102, 89f);
                clinicLeft = g.MeasureString(title, titleFont).Width + 102;
            }
            if (Settings.Logo != null)
            {
                // The logo gets the space from just past the title to the divider, 39 units tall.
                DrawImageCentered(g, Settings.Logo, new RectangleF(g.MeasureString(title, titleFont).Width + 101, 50, clinicLeft - (g.MeasureString(title, titleFont).Width + 101), 39));
            }

            //Output footer
            g.DrawString(pageText, pageFont, Brushes.Black, 795 - g.MeasureString(pageText, pageFont).Width, 1040 - g.MeasureString(pageText, pageFont).Height);
            g.DrawLine(thinPen, 50, 1020, 795, 1020);
            // Measuring the label with an extra "X" puts the divider one character's width to the
            // left of the text.
            g.DrawLine(thinPen, 795 - g.MeasureString(pageText + "X", pageFont).Width, 1020f, 795 - g.MeasureString(pageText + "X", pageFont).Width, 1040f);

            //Output panels and pictures
            float lineSpacing = 0.9f;
            PointF gradientFrom = new PointF(50, 105);
            PointF gradientTo = new PointF(50, 730);
            // Each panel gets a vertical gradient between its own top and bottom, so the brush is
            // rebuilt for the lower panel, and each brush is disposed once used.
            Brush panelBrush = new LinearGradientBrush(gradientFrom, gradientTo, panelTop, panelBottom);
            // Two upper panels of equal width sit side by side from 105 to 730, and the lower
            // panel spans both from 746.25; shadows are offset 2 units.
            DrawFillCurvedRectangleDropShadow(g, panelBrush, thickPen, 50, 105, 358.2f, 625, 10, 2);
            DrawFillCurvedRectangleDropShadow(g, panelBrush, thickPen, 432.5f, 105, 358.2f, 625, 10, 2);
            panelBrush.Dispose();
            gradientFrom.Y = 746.25f;
            gradientTo.Y = 1002.55f;
            panelBrush = new LinearGradientBrush(gradientFrom, gradientTo, panelTop, panelBottom);
            DrawFillCurvedRectangleDropShadow(g, panelBrush, thickPen, 50, 746.25f, 745, 256.3f, 10, 2);
            panelBrush.Dispose();
            g.DrawString("What is Thermography?", headerFont, Brushes.Black, 55f, 110f);
            g.DrawString("Why do Chiropractors use it?", headerFont, Brushes.Black, 437.5f, 110f);
            g.DrawImage(Properties.Resources.chart, 585.5f, 118.5f, 198.8f, 288.2f);
            g.DrawImage(Properties.Resources.nervoussystem, 295f, 135f, 106.3f, 238.8f);
            g.DrawImage(Properties.Resources.HernDisk, 437.5f, 390f, 129.2f, 125f);
            g.DrawImage(Properties.Resources.dermatomechart, 55f, 475f, 176.2f, 243.3f);
            g.DrawImage(Properties.Resources.enhancedreports, 620.5f, 520f, 163.1f, 203.9f);
            g.DrawImage(Properties.Resources.abnormal_fs, 172.5f, 763f, 212.5f, 223.4f);
            g.DrawImage(Properties.Resources.normal_fs, 486.3f, 763f, 212.5f, 223.4f);
            DrawCurvedRectangle(g, thickPen, 167.5f, 762, 306.2f, 225.3f, 10);
            DrawCurvedRectangle(g, thickPen, 481.3f, 762, 306.2f, 225.3f, 10);

            //Output left panel text
            PointF cursor = new PointF(60, 135);
            // The panel text is drawn in fragments, each with its own width, so the lines break
            // where the pictures beside them leave room. After each fragment the cursor moves down
            // one line and back to the panel's left at 60.
            cursor = DrawWrapString(g, textFont, Brushes.Black, "Thermography is a safe, painless, and reliable", 60, cursor.X, cursor.Y, 1000, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 60;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "test that measures the infrared heat emitted from the body’s surface; without the use of", 60, cursor.X, cursor.Y, 280, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 60;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "radiation. Unlike many other tests, Thermography is unique in that it has the ability to display areas of nerve irritation.", 60, cursor.X, cursor.Y, 260, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 60;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "Since the health of the nervous system can determine the health of the body, this examination provides critical information which is vital to your care.", 60, cursor.X, cursor.Y, 240, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 60;
            // A second line step leaves a blank line between paragraphs.
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "The process is based on a precise analysis of the body’s surface temperature along the spine. Differences in temperature between opposite sides of the spine are compared to established normal values in the same way blood tests are. The significance of these", 60, cursor.X, cursor.Y, 260, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 60;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "temperature differences may indicate the presence of abnormal nervous system function.", 60, cursor.X, cursor.Y, 340, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 60;
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "In less than 15 seconds the Tytron can be used to find these areas of asymmetry as well as indicating areas that may be warm due to acute soft tissue damage, joint inflammation, disc protrusion, and other spinal related", 60, cursor.X, cursor.Y, 348, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            // These lines start at 240, clear of the picture drawn at 55 with width 176.2, which
            // ends at 231.2.
            cursor.X = 240;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "conditions. Colder regions may indicate long term chronic issues. The Tytron Paraspinal Thermal Scanner utilizes precision sensors, special lenses and unique focusing barrels. The Tytron takes multiple temperature readings along the spine starting from the low back to the upper neck.", 240, cursor.X, cursor.Y, 160, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            // The last paragraph wraps with 140 as the left edge of its later lines.
            cursor.X = 140;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "The scanner rolls up your spine while performing this painless test. It can be completed on patients ranging from infants to adults.", cursor.X, 140, cursor.Y, 240, 1000, lineSpacing);

            //Output right panel text
            cursor.Y = 135;
            cursor.X = 442.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "The focus of chiropractic care is proper nervous system function. Since the nervous system", cursor.X, 442.5f, cursor.Y, 285, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 442.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "controls and coordinates every function in", cursor.X, 442.5f, cursor.Y, 265, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 442.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "the body, normal nervous system function becomes the core reason for good health. These nerves run from the brain, down the spinal", cursor.X, 442.5f, cursor.Y, 205, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 442.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "column, and out to affect various organs throughout the body including your eyes, ears, lungs, kidneys,", cursor.X, 442.5f, cursor.Y, 140, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 442.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "skin and even your heart.", cursor.X, 442.5f, cursor.Y, 185, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 442.5f;
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "Chiropractic focuses on a specific condition that robs the body of normal nerve impulses. This", cursor.X, 442.5f, cursor.Y, 220, 1000, lineSpacing);
            cursor.X = 442.5f;
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "condition is called spinal subluxation.", cursor.X, 442.5f, cursor.Y, 250, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            // From here the text starts at 572.5, right of the picture at 437.5 that is 129.2 wide
            // and ends at 566.7.
            cursor.X = 572.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "The subluxation is defined", cursor.X, cursor.X, cursor.Y, 210, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 572.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "as an abnormal positioning and/or mechanical function of the spine that interferes with the normal functioning of the nervous system.", cursor.X, cursor.X, cursor.Y, 210, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 572.5f;
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "By using the Tytron and comparing spinal temperature differences to established normal values, a", cursor.X, cursor.X, cursor.Y, 210, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 442.5f;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "chiropractor can make important decisions about the health of your nervous system and what care may be needed. The results of these tests are readily available to discuss and view.", cursor.X, 442.5f, cursor.Y, 184, 1000, lineSpacing);
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor.X = 442.5f;
            cursor.Y += g.MeasureString("H", textFont).Height * lineSpacing;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "Neural irritation may also begin without warning as subluxations return. Regular chiropractic care may improve your quality of life by correcting these subluxations.", cursor.X, 442.5f, cursor.Y, 180, 1000, lineSpacing);

            //Output bottom panel text
            cursor.Y = 795;
            cursor.X = 55;
            // The bottom panel's description wraps in a 110-wide column from 55, ending at 165,
            // left of the first sample picture at 172.5.
            DrawWrapString(g, textFont, Brushes.Black, "These sample images show how Thermography is used to detect when nervous system irritation exists and when the nervous system has been returned to normal function.", cursor.X, cursor.Y, 110, 1000, lineSpacing);
            g.DrawString("Abnormal Scan", headerFont, Brushes.Black, 340f, 765f);
            cursor.X = 360;
            cursor.Y = 785;
            // Three calls share one cursor, each starting where the previous one ended, so the
            // underlined word runs inside the sentence; all wrap at 360 with width 110.
            cursor = DrawWrapString(g, textFont, Brushes.Black, "Thermographic image taken", cursor.X, 360, cursor.Y, 110, 1000, lineSpacing);
            cursor = DrawWrapString(g, underlineFont, Brushes.Black, "before", cursor.X, 360, cursor.Y, 110, 1000, lineSpacing);
            cursor = DrawWrapString(g, textFont, Brushes.Black, "care showing many areas of nervous system irritation.", cursor.X, 360, cursor.Y, 110, 1000, lineSpacing);
            g.DrawString("Normal Scan", headerFont, Brushes.Black, 670f, 765f);
            cursor.X = 670;
            cursor.Y = 785;
            cursor = DrawWrapString(g, textFont, Brushes.Black, "Thermographic image taken", cursor.X, 670, cursor.Y, 110, 1000, lineSpacing);
            cursor = DrawWrapString(g, underlineFont, Brushes.Black, "after", cursor.X, 670, cursor.Y, 110, 1000, lineSpacing);
            DrawWrapString(g, textFont, Brushes.Black, "care showing normalization of nervous system function.", cursor.X, 670, cursor.Y, 110, 1000, lineSpacing);

            //Dispose drawing resources
            thinPen.Dispose();
            thickPen.Dispose();
            titleFont.Dispose();
            textFont.Dispose();
            underlineFont.Dispose();
            pageFont.Dispose();
            headerFont.Dispose();
        }

        /// <summary>
        /// Call back for print event to populate page
        /// </summary>
        /// <param name="sender">Object in which the event occurred</param>
        /// <param name="e">Arguments about the event</param>
        public static void Print_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Under Mono, libgdiplus sets text on a printer's page 100/72 too large and too far
            // out, so there each page is drawn on a 300 dpi bitmap that goes to the page as one
            // image. Mono also leaves PageBounds upright for a landscape page; such a page is
            // turned a quarter to the left onto it, except into PrintControllerFile's images,
            // which are landscape.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono can report PageBounds upright for a landscape page, so the size is swapped
                // when the orientation and the bounds disagree: landscape with bounds of 850 by
                // 1100 gives 1100 by 850.
                Size size = e.PageSettings.Landscape == (e.PageBounds.Width > e.PageBounds.Height) ? e.PageBounds.Size : new Size(e.PageBounds.Height, e.PageBounds.Width);
                // Three pixels per hundredth of an inch turn 1100 by 850 into a 3300 by 2550
                // bitmap.
                using (Bitmap page = new Bitmap(size.Width * 3, size.Height * 3))
                {
                    // 300 dpi matches three pixels per hundredth of an inch, so the bitmap's
                    // physical size equals the page.
                    page.SetResolution(300, 300);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        // A new bitmap starts transparent, so it is cleared to white first.
                        g.Clear(Color.White);
                        // Scaling by 3 lets the content draw in hundredths of an inch, as on a
                        // real page. PrintPageContent's own scale of 1/3 then gives one pixel per
                        // 1/300 inch.
                        g.ScaleTransform(3, 3);
                        // The page content draws on this bitmap's Graphics, with the same margins
                        // and an upright page of the chosen size.
                        PrintPageEventArgs pe = new PrintPageEventArgs(g, e.MarginBounds, new Rectangle(Point.Empty, size), e.PageSettings);
                        PrintPageContent(pe);
                        // HasMorePages is set on the substitute arguments, so it is copied back to
                        // the real ones.
                        e.HasMorePages = pe.HasMorePages;
                    }
                    // A printer's pages share one Graphics, so the turn is undone after the page.
                    GraphicsState upright = e.Graphics.Save();
                    // The quarter turn applies only when the size was swapped, and not for
                    // PrintControllerFile.
                    if (size != e.PageBounds.Size && !(((PrintDocument)sender).PrintController is PrintControllerFile))
                    {
                        // With the default prepend order, the rotation acts first and the
                        // translation after, so a point (x, y) of the image lands at (y, H - x),
                        // where H is the page height. The image's top left corner therefore goes
                        // to the page's bottom left.
                        e.Graphics.TranslateTransform(0, e.PageBounds.Height);
                        e.Graphics.RotateTransform(-90);
                    }
                    // The bitmap is drawn at the page's size in page units, shrinking 3300 pixels
                    // into 1100 hundredths.
                    e.Graphics.DrawImage(page, 0, 0, size.Width, size.Height);
                    e.Graphics.Restore(upright);
                }
            }
            else PrintPageContent(e);
        }

        /// <summary>
        /// Draws one page for CurrentPrintMode on either Graphics, the printer's or Mono's bitmap.
        /// It raises currentPage first, so each page method reads its content at currentPage - 1.
        /// It ends by asking for more pages while currentPage is below pages.Count or a daily page
        /// reports patients left.
        /// </summary>
        private static void PrintPageContent(PrintPageEventArgs e)
        {
            //Translate and scale graphics context to use document units regardless of printing device
            if (CurrentPrintMode != PrintModes.Info) 
            {
                // Every page except the information leaflet draws in document units of 1/300
                // inch, through a third of the printer's default unit of 1/100 inch (not through
                // GraphicsUnit.Document, whose text libgdiplus misplaces); PrintFont sizes its
                // fonts in these units. The leaflet keeps the default unit and has no margin
                // offset, which is why its coordinates are fixed numbers between about 50 and 795.
                e.Graphics.TranslateTransform(e.MarginBounds.X, e.MarginBounds.Y);
                // MarginBounds is in hundredths of an inch, so the margin width and height times
                // 3 give the page size passed to every page method.
                e.Graphics.ScaleTransform(1 / 3f, 1 / 3f);
            }
            //Don't forget to round off edges..
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            //Increment page count
            currentPage++;

            //Page has more content
            bool hasMorePages = false;

            //Output page based on mode
            switch (CurrentPrintMode)
            {
                // The page methods receive the margin box times three as their width and height in
                // 1/300 inch units: a 650 by 900 margin box gives 1950 by 2700.
                case PrintModes.Utilization:
                    PrintUtilization(e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
                // The information page draws in the unscaled default units, so it is passed no
                // size.
                case PrintModes.Info:
                    PrintInfoReport(e.Graphics);
                    break;
                // Only the daily report decides its own continuation, and it does not index the
                // pages list.
                case PrintModes.Daily:
                    hasMorePages = PrintDailyPage(e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
                // currentPage was raised before the switch, so the first page reads pages[0].
                case PrintModes.BarGraphHistory:
                case PrintModes.BarGraphHistoryDT:
                case PrintModes.LineHistory:
                case PrintModes.LineHistoryDT:
                    PrinHistoryPage(pages[currentPage - 1], e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
                case PrintModes.LineOverlay:
                case PrintModes.LineOverlayDT:
                    PrintLineOverlayPage(pages[currentPage - 1], e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
                case PrintModes.BarGraph:
                case PrintModes.BarGraph2:
                case PrintModes.BarGraphDT:
                case PrintModes.BarGraph2DT:
                case PrintModes.Chart:
                case PrintModes.ChartDT:
                    PrintBarGraphPage(pages[currentPage - 1], e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
                case PrintModes.Narrative:
                    PrintNarative(pages[currentPage - 1], e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
                // Range of motion pages read pagesROM at the same index, so pagesROM and pages
                // must line up page for page.
                case PrintModes.ROMSingle:
                    PrintROMSingle(pagesROM[currentPage - 1], e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
                case PrintModes.ROMMulti:
                    PrintROMMulti(pagesROM[currentPage - 1], e.Graphics, e.MarginBounds.Width * 3, e.MarginBounds.Height * 3);
                    break;
            }

            //Determine if continued content exists
            e.HasMorePages = currentPage < pages.Count || hasMorePages;
        }

        ///<summary>Structure to contain context for printing performance</summary>
        [StructLayout(LayoutKind.Auto)]
        private struct PrintContext
        {
            public string text;
            public Graphics graphics;
            public Font font;
        }

        /// <summary>
        /// Print a narrative page
        /// </summary>
        /// <param name="scans">Set of scans to print in narrative</param>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        private static void PrintNarative(List<ScanClass> scans, Graphics g, float w, float h)
        {
            // Only the first scan of the page is described.
            ScanClass scan = scans[0];
            RectangleF r = PrintBackground(g, w, h, false, "Spinal Thermography Report");

            // The opening paragraph's first line is indented 150 and starts one detail line below
            // the content top.
            float x = 150;
            float y = r.Top;
            string s;
            int severeCount;
            int totalAbNormal;
            float[] eyes;
            float colWidth;

            SizeF elementHeight = g.MeasureString("H", fontDetail);

            PointF cursor = new PointF(x, y + elementHeight.Height);

            s = "Paraspinal infrared imaging is an extremely sensitive and accepted method of analysis for the presence of abnormal autonomic neurophysiology (1,2,3,4,5). The data presented in the thermal scan is compared to literature based normative values to determine the extent of neuropathophysiology (5,6,7). Any paraspinal thermal asymmetry of 0.5 °C or above is indicative of abnormal nervous system function (5,6,7,8). The higher the asymmetry, the greater the extent of neural dysfunction. In accordance with accepted thermographic protocol (9,10), a high resolution paraspinal scan was performed on this patient in the ";
            // A nonzero SegmentalIndex names the cervical and lumbar regions even when Full is
            // set; Full alone names all three.
            if (scan.SegmentalIndex != 0)
            {
                s += "Cervical and Lumbar regions ";
            }
            else if (scan.Full)
            {
                s += "Cervical, Thoracic, and Lumbar regions ";
            }
            else
            {
                s += "Cervical region ";
            }
            s += $"of the spine. Approximately {scan.Length} infrared samples were taken for analysis. The data was digitally analyzed and found to contain ";

            //Count number of abnormalities on the spine
            severeCount = 0;
            totalAbNormal = 0;
            // CalcBars fills BarsDelta before it is read. Its first index is the side, 0 for left
            // and 1 for right as the table below labels them, and its second index is the segment.
            scan.CalcBars();
            for (int i = 0; i < scan.BarsDelta.GetLength(1); i++)
            {
                // Each side of each segment is counted separately. A value of 0.3 or more counts
                // as abnormal, and 0.8 or more counts as severe as well, so 0.9 on one side adds
                // one to each count.
                if (scan.BarsDelta[0, i] >= 0.3)
                {
                    totalAbNormal++;
                }
                if (scan.BarsDelta[1, i] >= 0.3)
                {
                    totalAbNormal++;
                }
                if (scan.BarsDelta[0, i] >= 0.8)
                {
                    severeCount++;
                }
                if (scan.BarsDelta[1, i] >= 0.8)
                {
                    severeCount++;
                }
            }
            
            //Print blurb about scan
            s += totalAbNormal + $" area{(totalAbNormal != 1 ? "s" : "")} of thermal asymmetry when compared to established normal values.";
            // The count takes a plural unless it is exactly 1: "1 area", "0 areas", "3 areas".
            cursor = DrawWrapStringJustified(g, fontDetail, Brushes.Black, s, cursor.X, 0, cursor.Y, w, 0.93f);
            // The returned cursor is already at the left on the next line. The sentence drawn
            // there is not tracked, so one line is added to move past it.
            cursor.X = 0;
            DrawWrapStringJustified(g, fontDetail, Brushes.Black, "The findings on this examination are as follows:", cursor.X, 0, cursor.Y, w, 0.93f);
            cursor.Y += g.MeasureString("H", fontDetail).Height;

            //Print left and right column headers
            eyes = new[] { cursor.Y + g.MeasureString("H", fontDetail).Height, cursor.Y + g.MeasureString("H", fontDetail).Height };
            // Two boxes sit 15 in from each edge with a 150-unit gap plus 15 on each side between
            // them: for w 2550, the left box spans 15 to 1185 and the right 1365 to 2535.
            float[] cols = new[] { 15f, (w - 150f) / 2 - 15f, (w + 150f) / 2 + 15f, w - 15f };
            // Vertebra labels are centered between a point colWidth (a fifteenth of the width)
            // past the box's left and the box's right edge.
            colWidth = w / 15;
            // The table is drawn only when some value reached 0.3.
            if (totalAbNormal > 0)
            {
                using (Font f = new Font(fontDetail, FontStyle.Underline))
                {                    
                    for (int j = 0; j < 2; j++)
                    {
                        g.DrawString("Abnormal Delta-T", f, Brushes.Black, cols[j * 2], cursor.Y);
                        DrawStringCenter(g, f, Brushes.Black, "Approx. Vertebra", cols[j * 2] + colWidth, cols[j * 2 + 1], cursor.Y);
                        DrawStringRight(g, f, Brushes.Black, "Rating", cols[j * 2 + 1], cursor.Y, false);

                        //Populate left and right columns
                        for (int i = 0; i < scan.BarsDelta.GetLength(1); i++)
                        {
                            // Each side lists only its abnormal segments, one line per segment;
                            // eyes[j] is the next free line for that side.
                            if (scan.BarsDelta[j, i] >= 0.3)
                            {
                                g.DrawString((j == 0 ? "Left " : "Right ") + TempStr(scan.BarsDelta[j, i], true, "0.00", true), fontDetail, Brushes.Black, cols[j * 2], eyes[j]);
                                // The segment index maps to a vertebra label: 0 to 6 are C1 to C7,
                                // 7 to 18 are T1 to T12, 19 to 23 are L1 to L5, and 24 and above
                                // is S1. Index 7 reads T1 and index 19 reads L1.
                                if (i < 7)
                                {
                                    DrawStringCenter(g, fontDetail, Brushes.Black, $"C{i + 1}", cols[j * 2] + colWidth, cols[j * 2 + 1], eyes[j]);
                                }
                                else if (i < 19)
                                {
                                    DrawStringCenter(g, fontDetail, Brushes.Black, $"T{i - 6}", cols[j * 2] + colWidth, cols[j * 2 + 1], eyes[j]);
                                }
                                else if (i < 24)
                                {
                                    DrawStringCenter(g, fontDetail, Brushes.Black, $"L{i - 18}", cols[j * 2] + colWidth, cols[j * 2 + 1], eyes[j]);
                                }
                                else
                                {
                                    DrawStringCenter(g, fontDetail, Brushes.Black, "S1", cols[j * 2] + colWidth, cols[j * 2 + 1], eyes[j]);
                                }
                                if (scan.BarsDelta[j, i] < 0.3)
                                {
                                    DrawStringRight(g, fontDetail, scan.DeltaBarColor(scan.BarsDelta[j, i], 1), Settings.WordBarGraphNormal, cols[j * 2 + 1], eyes[j], true);
                                }
                                else if (scan.BarsDelta[j, i] < 0.5)
                                {
                                    // Below 0.5 the rating is Settings' mild word, below 0.8 the
                                    // moderate word, and the severe word otherwise. Each is drawn
                                    // in the color DeltaBarColor gives for the value, with a drop
                                    // shadow.
                                    DrawStringRight(g, fontDetail, scan.DeltaBarColor(scan.BarsDelta[j, i], 1), Settings.WordBarGraphMild, cols[j * 2 + 1], eyes[j], true);
                                }
                                else if (scan.BarsDelta[j, i] < 0.8)
                                {
                                    DrawStringRight(g, fontDetail, scan.DeltaBarColor(scan.BarsDelta[j, i], 1), Settings.WordBarGraphModerate, cols[j * 2 + 1], eyes[j], true);
                                }
                                else
                                {
                                    DrawStringRight(g, fontDetail, scan.DeltaBarColor(scan.BarsDelta[j, i], 1), Settings.WordBarGraphSevere, cols[j * 2 + 1], eyes[j], true);
                                }
                                eyes[j] += g.MeasureString("H", fontDetail).Height;
                            }
                        }
                    }
                }

                //Print boxes for abnormality lists
                DrawCurvedRectangle(g, penBorder, cols[0], cursor.Y, cols[1] - cols[0], Math.Max(eyes[0], eyes[1]) - cursor.Y, 21);
                DrawCurvedRectangle(g, penBorder, cols[2], cursor.Y, cols[3] - cols[2], Math.Max(eyes[0], eyes[1]) - cursor.Y, 21);
                cursor.Y = Math.Max(eyes[0], eyes[1]);
            }
            cursor.Y += g.MeasureString("H", fontDetail).Height;

            //Print a statement based on the severity of the abnormalities
            using (Font f = new Font(fontDetail, FontStyle.Bold))
            {
                // The verdict follows the counts: any severe value makes it highly indicative, any
                // abnormal value mildly indicative, and none essentially normal.
                cursor = DrawWrapStringJustified(g, f, Brushes.Black, "This examination is " + (severeCount > 0 ? "highly indicative of autonomic neuropathophysiology." : (totalAbNormal > 0 ? "mildly indicative of autonomic neuropathophysiology." : "essentially normal.")), 0, 0, cursor.Y, w, 0.93f);
            }
            cursor.X = 0;

            //Print a bank of references for the related blurbs
            Font italic = PrintFont(8, FontStyle.Italic);
            // The reference fonts come from PrintFont in the page's units and are disposed after
            // the list.
            Font norm = PrintFont(8);
            void printReference(string s1, string s2, string s3)
            {
                // A reference is three chained pieces. The first starts at 0 and wraps later lines
                // to 150, giving a hanging indent; the italic title and the source each continue
                // from where the previous piece ended.
                cursor = DrawWrapString(g, norm, Brushes.Black, s1, 0, 150, cursor.Y, w - 150, 1200, 0.93f);
                cursor = DrawWrapString(g, italic, Brushes.Black, s2, cursor.X, 150, cursor.Y, w - 150, 1200, 0.93f);
                cursor = DrawWrapString(g, norm, Brushes.Black, s3, cursor.X, 150, cursor.Y, w - 150, 1200, 0.93f);
                // One line is added after each reference, then x returns to 0.
                cursor.Y += g.MeasureString("H", norm).Height;
                cursor.X = 0;
            }
            printReference("1.) Hobbins, W.", "Thermography and Pain.", "Biomedical Thermography, Alan R. Liss, Inc., New York. 1982:361-375.");
            printReference("2.) Uematsu, S.", "Thermographic Imaging of Cutaneous Sensory Segment in Patients with Peripheral Nerve Injury - Skin Temperature Stability Between Sides of the Body.", "J Neurosurg 1985;62:716-720.");
            printReference("3.) Hubbard, J., Hoyt, C.", "Pain Evaluation in 805 Studies by Infrared Imaging.", "Thermology 1986;1:161-166.");
            printReference("4.) Joint Council of State Neurological Societies of the American Association of Neurological Surgeons and the Congress of Neurological Surgeons.", "Council Report - Neurosurgical Clinical Procedure Review of Thermography.", "Original Report 1988.");
            printReference("5.) Feldman, F., Nickoloff, E.", "Normal Thermographic Standards in the Cervical Spine and Upper Extremities.", "Skeletal Radiol 1984;12:235-249.");
            printReference("6.) Uematsu, S., Edwin, D., et al.", "Quantification of Thermal Asymmetry. Part 1: Normal Values and Reproducibility.", "J Neurosurg 1988;69:552-555.");
            printReference("7.) Uematsu, S.", "Symmetery of Skin Temperature Comparing One Side of the Body to the Other.", "Thermology 1985;1:4-7.");
            printReference("8.) Uematsu, S., Edwin, D., et al.", "Quantification of Thermal Asymmetry. Part 2: Application in Low-Back Pain and Sciatica.", "J Neurosurg 1988;69:556-561.");
            printReference("9.) Thermography Protocols -", "International Thermographic Society", "1997.");
            printReference("10.) Thermography Protocols -", "International Academy of Clinical Thermology", "2001.");
            italic.Dispose();
            norm.Dispose();
        }
        /// <summary>
        /// Draws a subrectangle within a rectangle at a specific scale
        /// </summary>
        /// <param name="area">Rectangle to draw inotside of</param>
        /// <param name="amt">Scale to draw the subrectangle at</param>
        /// <returns>Rectangle</returns>
        private static RectangleF SubRect(RectangleF area, float amt)
        {
            // amt is taken off every side as a fraction of that side: 0.1 on a 200 by 200 square
            // at the origin gives 160 by 160 at (20, 20).
            return new RectangleF(area.X + area.Width * amt, area.Y + area.Height * amt, area.Width * (1 - 2 * amt), area.Height * (1 - 2 * amt));
        }
        /// <summary>Color for normal range of motion values</summary>
        private static Color cROMn = Color.FromArgb(0x00, 0xCA, 0x5B);
        /// <summary>Color for tested range of motion values</summary>
        private static Color cROMt = Color.FromArgb(0x28, 0x55, 0x87);
        /// <summary>Color for range of motion impairment values</summary>
        private static Color cROMi = Color.FromArgb(0xEE, 0x20, 0x25);

        /// <summary>
        /// Draws a dial
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="area">Area to draw the dial within</param>
        /// <param name="normals">Normals for the motions</param>
        /// <param name="e1">Value to show on the dial</param>
        /// <param name="e2">Value to show on the dial</param>
        private static void DrawROMSingleDial(Graphics g, RectangleF area, float[] normals, float e1, float e2)
        {
            using (GraphicsPath p = new GraphicsPath())
            {
                // PathGradientBrush blend positions run from the ellipse edge at 0 to the center
                // at 1. The face is therefore clear at the rim, shades through gray just inside
                // it, and is white from 15% inward.
                p.AddEllipse(area);
                using (PathGradientBrush b = new PathGradientBrush(p))
                {
                    ColorBlend c = new ColorBlend();
                    b.CenterPoint = new PointF(area.Width / 2 + area.Left, area.Height / 2 + area.Top);
                    c.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(255, 200, 200, 200), Color.FromArgb(255, 240, 240, 240), Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 255, 255, 255) };
                    c.Positions = new[] { 0, 0.07F, 0.12F, 0.15F, 1 };
                    b.InterpolationColors = c;
                    g.FillPath(b, p);
                    // Tick marks are made in steps of 45 degrees. A wide mark 2 degrees across
                    // runs from 0.8 to 0.75 of the radius, then two narrow marks 1 degree across
                    // run to 0.775 at 15 and 30 degrees further on. The inner loop moves j on by
                    // 30 and the outer by 15, reaching the next 45.
                    for (float j = 0; j < 360; j += 15)
                    {
                        PointF[] points = new[]
                        {
                    new PointF((float)(area.Left + area.Width / 2 + area.Width / 2 * Math.Cos((j - 1) * Math.PI / 180) * 0.8f), (float)(area.Top + area.Height / 2 + area.Height / 2 * Math.Sin((j - 1) * Math.PI / 180) * 0.8f)),
                    new PointF((float)(area.Left + area.Width / 2 + area.Width / 2 * Math.Cos((j + 1) * Math.PI / 180) * 0.8f), (float)(area.Top + area.Height / 2 + area.Height / 2 * Math.Sin((j + 1) * Math.PI / 180) * 0.8f)),
                    new PointF((float)(area.Left + area.Width / 2 + area.Width / 2 * Math.Cos(j * Math.PI / 180) * 0.75), (float)(area.Top + area.Height / 2 + area.Height / 2 * Math.Sin(j * Math.PI / 180) * 0.75))
                };
                        g.FillPolygon(Brushes.DarkGray, points);
                        for (int i = 0; i < 2; i++)
                        {
                            j += 15;
                            points = new[]
                            {
                        new PointF((float)(area.Left + area.Width / 2 + area.Width / 2 * Math.Cos((j - 0.5f) * Math.PI / 180) * 0.8f), (float)(area.Top + area.Height / 2 + area.Height / 2 * Math.Sin((j - 0.5f) * Math.PI / 180) * 0.8f)),
                        new PointF((float)(area.Left + area.Width / 2 + area.Width / 2 * Math.Cos((j + 0.5f) * Math.PI / 180) * 0.8f), (float)(area.Top + area.Height / 2 + area.Height / 2 * Math.Sin((j + 0.5f) * Math.PI / 180) * 0.8f)),
                        new PointF((float)(area.Left + area.Width / 2 + area.Width / 2 * Math.Cos(j * Math.PI / 180) * 0.775f), (float)(area.Top + area.Height / 2 + area.Height / 2 * Math.Sin(j * Math.PI / 180) * 0.775f))
                    };
                            g.FillPolygon(Brushes.DarkGray, points);
                        }
                    }
                    //use segment of Cos to get x and use segment of Sin to get y
                    for (float j = -180; j < 180; j += 45)
                    {
                        // Labels sit at 0.6 of the radius every 45 degrees. The angle is j - 90,
                        // so 0 is at the top, and the absolute value makes both sides read 45, 90
                        // and 135, with 180 at the bottom.
                        g.DrawString(Math.Abs(j).ToString("0"), fontROMDial, Brushes.Black, (float)(area.Left + area.Width / 2 + area.Width / 2 * Math.Cos((j - 90) * Math.PI / 180) * 0.6f - g.MeasureString(Math.Abs(j).ToString("0"), fontROMDial).Width / 2), (float)(area.Top + area.Height / 2 + area.Height / 2 * Math.Sin((j - 90) * Math.PI / 180) * 0.6f - g.MeasureString(Math.Abs(j).ToString("0"), fontROMDial).Height / 2));
                    }
                }
            }

            //Draw Normal Values
            using (GraphicsPath p = new GraphicsPath())
            {
                // The normal range is a band between insets 0.075 and 0.1. The outer arc goes from
                // the top (angle -90) counterclockwise by normals[0], and the inner arc returns,
                // closing the band; with normals[0] at 45 it covers the top left eighth.
                p.AddArc(SubRect(area, 0.075F), -90, -normals[0]);
                p.AddArc(SubRect(area, 0.1F), -90 - normals[0], normals[0]);
                g.FillPath(new SolidBrush(Color.FromArgb(127, cROMn)), p);
            }
            // A second part, when the test has one, is shown by the same kind of band turning
            // clockwise to the right.
            if (normals[1] > 0)
            {
                using (GraphicsPath p = new GraphicsPath())
                {
                    p.AddArc(SubRect(area, 0.075F), -90, normals[1]);
                    p.AddArc(SubRect(area, 0.1F), -90 + normals[1], -normals[1]);
                    g.FillPath(new SolidBrush(Color.FromArgb(127, cROMn)), p);
                }
            }

            //Draw Test Values
            RectangleF mid = SubRect(area, 0.125F);
            // The tested values fill a pie at inset 0.125, with e1 to the left of the top and e2
            // to the right.
            g.FillPie(new SolidBrush(Color.FromArgb(127, cROMt)), mid.Left, mid.Top, mid.Width, mid.Height, -90, -e1);
            if (normals[1] > 0)
            {
                g.FillPie(new SolidBrush(Color.FromArgb(127, cROMt)), mid.Left, mid.Top, mid.Width, mid.Height, -90, e2);
            }
            mid = SubRect(area, 0.1F);
            // The needle ends at x = cx - cos(e1 - 90) * r and y = cy + sin(e1 - 90) * r, so e1 0
            // points straight up and e1 90 straight left, matching the pie.
            g.DrawLine(new Pen(cROMt, 5F), mid.Left + mid.Width / 2, mid.Top + mid.Height / 2, mid.Left + mid.Width / 2 - (float)Math.Cos((e1 - 90) * Math.PI / 180) * mid.Width / 2, mid.Top + mid.Height / 2 + (float)Math.Sin((e1 - 90) * Math.PI / 180) * mid.Height / 2);
            if (normals[1] > 0)
            {
                // The second needle mirrors the first through the angle -e2 - 90, so e2 90 points
                // straight right.
                g.DrawLine(new Pen(cROMt, 5F), mid.Left + mid.Width / 2, mid.Top + mid.Height / 2, mid.Left + mid.Width / 2 - (float)Math.Cos((-e2 - 90) * Math.PI / 180) * mid.Width / 2, mid.Top + mid.Height / 2 + (float)Math.Sin((-e2 - 90) * Math.PI / 180) * mid.Height / 2);
            }
            // A fixed needle marks zero at the top.
            g.DrawLine(new Pen(cROMt, 5F), mid.Left + mid.Width / 2, mid.Top + mid.Height / 2, mid.Left + mid.Width / 2 - (float)Math.Cos(-90 * Math.PI / 180) * mid.Width / 2, mid.Top + mid.Height / 2 + (float)Math.Sin(-90 * Math.PI / 180) * mid.Height / 2);
            StringFormat f = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Near
            };
            // The value labels sit at the dial's outer edge at the needle's angle, centered across
            // and hanging below that point.
            g.DrawString(e1.ToString(Settings.ROMPrec) + "°", fontROMDial, new SolidBrush(Color.FromArgb(255, 40, 85, 135)), area.Left + area.Width / 2 - (float)Math.Cos((e1 - 90) * Math.PI / 180) * area.Width / 2, area.Top + area.Height / 2 + (float)Math.Sin((e1 - 90) * Math.PI / 180) * area.Height / 2, f);
            if (normals[1] > 0)
            {
                g.DrawString(e2.ToString(Settings.ROMPrec) + "°", fontROMDial, new SolidBrush(Color.FromArgb(255, 40, 85, 135)), area.Left + area.Width / 2 - (float)Math.Cos((-90 - e2) * Math.PI / 180) * area.Width / 2, area.Top + area.Height / 2 + (float)Math.Sin((-90 - e2) * Math.PI / 180) * area.Height / 2, f);
            }
        }
        /// <summary>
        /// Draws a color gradiented rectangle with suseqruent value text for result values
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="area">Area to draw the rectangle within</param>
        /// <param name="center">One of the colors to fill with</param>
        /// <param name="edge">Second fill color</param>
        /// <param name="val">Value to print</param>
        private static void DrawROMResultRectangle(Graphics g, RectangleF area, Color center, Color edge, float val)
        {
            using (GraphicsPath p = new GraphicsPath())
            {
                p.AddRectangle(area);
                // With factors 1, 0, 1, the edge color is at the top and bottom and the center
                // color in the middle, giving the bar a rounded look.
                using (LinearGradientBrush b = new LinearGradientBrush(new PointF(area.Left, area.Top), new PointF(area.Left, area.Bottom), center, edge))
                {
                    Blend bl = new Blend();
                    bl.Positions = new[] { 0, 0.5F, 1F };
                    bl.Factors = new[] { 1F, 0F, 1F };
                    b.Blend = bl;
                    g.FillPath(b, p);
                    g.DrawRectangles(Pens.Black, new[] { area });
                    // The value is centered in the bar, 5 units below its top.
                    DrawStringCenter(g, fontDetailBold, Brushes.Black, val.ToString(Settings.ROMPrec) + "°", area.Left, area.Right, area.Top + 5);
                }
            }
        }
        /// <summary>
        /// Print a procedure page for a single range of motion procedure
        /// </summary>
        /// <param name="roms">Procedure results to print, the first one being used</param>
        /// <param name="g">Graphics context to perform the drawing within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        private static void PrintROMSingle(List<ROMProcedureResult> roms, Graphics g, float w, float h)
        {
            // A three-reading procedure adds Test 1 to 3 columns, making seven table columns
            // instead of four.
            bool v2 = roms[0].tripple;
            // For each test, normals holds the normal value of its first part and of its second; a
            // second value of 0 means the test has one part.
            GetROMTests(roms[0].procedureID, roms[0].guidelineID, out _, out List<float[]> normals);
            RectangleF r = PrintBackground(g, w, h, false, "Range of Motion Report");

            //Print table
            PointF top = new PointF(r.Left + spacing, r.Top + spacing);
            // Seven detail lines and two spacings are taken off the bottom for the table: a header
            // row, plus two rows per test for up to three tests.
            r.Height -= (g.MeasureString("H", fontDetail).Height * 7 + spacing * 2);
            DrawFillCurvedRectangleDropShadow(g, Brushes.White, Pens.Black, r.Left, r.Top + spacing, r.Width, r.Height - spacing * 2, 21f, 15);
            g.DrawString($"{Settings.ROM_P_Ds[roms[0].procedureID].procedureName} - Performed: {roms[0].procedureDateTime}", fontROMLabel, Brushes.Black, top);
            top.Y += g.MeasureString("H", fontROMLabel).Height;
            // The panel is a two-by-two grid: the tests fill cells in order, and the comments take
            // the fourth cell, bottom right.
            SizeF resultSize = new SizeF((r.Width - spacing * 3) / 2, (r.Height - g.MeasureString("H", fontROMLabel).Height - spacing * 4) / 2);
            // Each table column is 1.5 times the width of "Impairment", its widest header.
            float w1 = g.MeasureString("Impairment", fontDetailBold).Width * 1.5f;
            float texth = g.MeasureString("H", fontDetail).Height;
            // The table is centered under the panel: seven columns of 200 in a 2400-wide area
            // start at 500.
            float left = r.Left + (r.Width - w1 * (v2 ? 7 : 4)) / 2;
            float top2 = r.Bottom + spacing;
            // Eight rules bound the header and the six result rows; the header labels are drawn on
            // the first pass only.
            for (int i = 0; i < 8; i++)
            {
                g.DrawLine(Pens.Black, left, top2 + i * texth, left + w1 * (v2 ? 7 : 4), top2 + i * texth);
                if (i == 0)
                {
                    g.DrawString("Motion", fontDetailBold, Brushes.Black, left, top2 + 5);
                    DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMn), "Normal", left + w1, left + w1 * 2, top2 + 5);
                    if (v2)
                    {
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMt), "Test 1", left + w1 * 2, left + w1 * 3, top2 + 5);
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMt), "Test 2", left + w1 * 3, left + w1 * 4, top2 + 5);
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMt), "Test 3", left + w1 * 4, left + w1 * 5, top2 + 5);
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMt), "Result", left + w1 * 5, left + w1 * 6, top2 + 5);
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMi), "Impairment", left + w1 * 6, left + w1 * 7, top2 + 5);
                    }
                    else
                    {
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMt), "Result", left + w1 * 2, left + w1 * 3, top2 + 5);
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMi), "Impairment", left + w1 * 3, left + w1 * 4, top2 + 5);
                    }
                }
            }

            // There is one more column rule than there are columns.
            for (int i = 0; i < (v2 ? 8 : 5); i++)
            {
                g.DrawLine(Pens.Black, left + i * w1, top2, left + i * w1, top2 + 7 * texth);
            }

            //Print Motions
            top2 += 5;
            for (int i = 0; i < roms[0].testResults.Count; i++)
            {
                //Sub Regions
                RectangleF area = new RectangleF(top.X + (i % 2) * (resultSize.Width + spacing), top.Y + (i / 2) * (resultSize.Height + spacing), resultSize.Width, resultSize.Height);
                // The dial is a square at the right of the cell, as tall as the cell less two
                // spacings.
                RectangleF diagArea = new RectangleF(area.Right - area.Height + spacing, area.Top + spacing, area.Height - spacing * 2, area.Height - spacing * 2);

                DrawCurvedRectangle(g, Pens.Black, area.Left, area.Top, area.Width, area.Height, 21f);

                //Print dial
                float r1 = roms[0].testResults[i].Result(0);
                // Result(0) and Result(1) give the first and second part values, which are drawn
                // on the dial and the bars.
                float r2 = roms[0].testResults[i].Result(1);
                DrawROMSingleDial(g, diagArea, normals[i], r1, r2);

                //Print Labels
                g.DrawString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].testName, fontROMLabel, Brushes.Black, area.Left + spacing, area.Top + spacing);
                // The label area shrinks to the space left of the dial and below the test name.
                area.Width -= (area.Height + spacing);
                area.X += spacing;
                area.Height -= (spacing * 2 + g.MeasureString("H", fontROMLabel).Height);
                area.Y += (g.MeasureString("H", fontROMLabel).Height + spacing);
                // The bars sit to the right of the widest label, "Normal", in the lower three
                // quarters of the area.
                RectangleF labelArea = new RectangleF(area.Left + g.MeasureString("Normal", fontROMLabel).Width + spacing, area.Top + area.Height * 0.25f, area.Width - g.MeasureString("Normal", fontROMLabel).Width - spacing, area.Height * 0.75f);
                g.DrawRectangle(Pens.Black, area.Left, labelArea.Top, area.Width, labelArea.Height);
                g.DrawString("Exam", fontROMLabel, Brushes.Black, area.Left, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 2);
                g.DrawString("Normal", fontROMLabel, Brushes.Black, area.Left, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 4);
                g.FillRectangle(new LinearGradientBrush(new RectangleF(area.Left, labelArea.Top, area.Width, g.MeasureString("H", fontDetailBold).Height * 1.5f), Color.FromArgb(203, 216, 231), Color.FromArgb(0xFF, 238, 242, 247), 90), area.Left, labelArea.Top, area.Width, g.MeasureString("H", fontDetailBold).Height * 1.5f);
                g.DrawRectangle(Pens.Black, area.Left, labelArea.Top, area.Width, g.MeasureString("H", fontDetailBold).Height * 1.5f);
                g.DrawString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].part1Name, fontDetailBold, Brushes.Black, labelArea.Left - 2 * spacing, labelArea.Top + spacing / 2);
                if (normals[i][1] > 0)
                {
                    g.DrawString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].part2Name, fontDetailBold, Brushes.Black, labelArea.Right - g.MeasureString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].part2Name, fontDetailBold).Width, labelArea.Top + spacing / 2);
                }

                //Setup Bars
                labelArea.Width -= spacing * 1;
                // The bar width is split at barMid. The left side is scaled to the larger of the
                // first normal and result, the right side to the larger of the second. Normals of
                // 60 and 60 with results of 45 and 70 give a total of 130; on a 1300-wide area the
                // middle is 600 in, the first result's bar is 450 wide and ends there, and the
                // second's is 700 wide and starts there.
                float barMax = Math.Max(normals[i][0], r1) + ((normals[i][1] > 0) ? Math.Max(normals[i][1], r2) : 0);
                float barMid = Math.Max(normals[i][0], r1) / barMax * labelArea.Width + labelArea.Left;
                DrawROMResultRectangle(g, new RectangleF(barMid - r1 / barMax * labelArea.Width, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 2, r1 / barMax * labelArea.Width, g.MeasureString("H", fontDetailBold).Height), cROMt, Color.FromArgb(0xFF, 238, 242, 247), r1);
                if (normals[i][1] > 0)
                {
                    DrawROMResultRectangle(g, new RectangleF(barMid, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 2, r2 / barMax * labelArea.Width, g.MeasureString("H", fontDetailBold).Height), cROMt, Color.FromArgb(0xFF, 238, 242, 247), r2);
                }
                DrawROMResultRectangle(g, new RectangleF(barMid - normals[i][0] / barMax * labelArea.Width, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 4, normals[i][0] / barMax * labelArea.Width, g.MeasureString("H", fontDetailBold).Height), cROMn, Color.FromArgb(0xFF, 238, 242, 247), normals[i][0]);
                if (normals[i][1] > 0)
                {
                    DrawROMResultRectangle(g, new RectangleF(barMid, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 4, normals[i][1] / barMax * labelArea.Width, g.MeasureString("H", fontDetailBold).Height), cROMn, Color.FromArgb(0xFF, 238, 242, 247), normals[i][1]);
                }
                // A heavy line marks the middle between the two parts.
                g.DrawLine(new Pen(Color.Black, 5), barMid, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 1.5f, barMid, labelArea.Top + g.MeasureString("H", fontDetailBold).Height * 5.5f);

                //Print table details
                g.DrawString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].part1Name, fontDetail, Brushes.Black, left, top2 + texth * (i * 2 + 1));
                if (normals[i][1] > 0)
                {
                    g.DrawString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].part2Name, fontDetail, Brushes.Black, left, top2 + texth * (i * 2 + 2));
                }
                else
                {
                    g.DrawString("None", fontDetail, Brushes.LightGray, left, top2 + texth * (i * 2 + 2));
                }
                for (int j = 0; j < 2; j++)
                {
                    // A part is shown only when it has a normal and a nonzero result; otherwise
                    // every cell of its row reads N/A in gray.
                    if (normals[i][j] > 0 && roms[0].testResults[i].Result(j) != 0)
                    {
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMn), normals[i][j].ToString("0") + "°", left + w1, left + w1 * 2, top2 + texth * (i * 2 + (j + 1)));
                        if (v2)
                        {
                            for (int k = 0; k < 3; k++)
                            {
                                DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMt), roms[0].testResults[i].data[j, k].ToString(Settings.ROMPrec) + "°", left + w1 * (2 + k), left + w1 * (3 + k), top2 + texth * (1 + i * 2 + j));
                            }
                        }
                        float avg = roms[0].testResults[i].Result(j);
                        DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMt), avg.ToString(Settings.ROMPrec) + "°", left + w1 * (v2 ? 5 : 2), left + w1 * (v2 ? 6 : 3), top2 + texth * (1 + i * 2 + j));
                        // Impairment is the shortfall as a share of the normal: a normal of 60 and
                        // a result of 45 give 25%, and a result at or above normal gives 0%.
                        if (avg < normals[i][j])
                        {
                            DrawStringCenter(g, fontDetailBold, new SolidBrush(cROMi), ((normals[i][j] - avg) * 100f / normals[i][j]).ToString("0") + "%", left + w1 * (v2 ? 6 : 3), left + w1 * (v2 ? 7 : 4), top2 + texth * (1 + i * 2 + j));
                        }
                        else
                        {
                            DrawStringCenter(g, fontDetail, Brushes.Black, "0%", left + w1 * (v2 ? 6 : 3), left + w1 * (v2 ? 7 : 4), top2 + texth * (1 + i * 2 + j));
                        }
                    }
                    else
                    {
                        DrawStringCenter(g, fontDetail, Brushes.LightGray, "N/A", left + w1, left + w1 * 2, top2 + texth * (i * 2 + (j + 1)));
                        if (v2)
                        {
                            for (int k = 0; k < 3; k++)
                            {
                                DrawStringCenter(g, fontDetail, Brushes.LightGray, "N/A", left + w1 * (2 + k), left + w1 * (3 + k), top2 + texth * (1 + i * 2 + j));
                            }
                        }
                        DrawStringCenter(g, fontDetail, Brushes.LightGray, "N/A", left + w1 * (v2 ? 5 : 2), left + w1 * (v2 ? 6 : 3), top2 + texth * (1 + i * 2 + j));
                        DrawStringCenter(g, fontDetail, Brushes.LightGray, "N/A", left + w1 * (v2 ? 6 : 3), left + w1 * (v2 ? 7 : 4), top2 + texth * (1 + i * 2 + j));
                    }
                }
            }
            //Print free space for comments
            RectangleF area2 = new RectangleF(top.X + (resultSize.Width + spacing), top.Y + (resultSize.Height + spacing), resultSize.Width, resultSize.Height);
            // The comments take the fourth grid cell, and the procedure's comment is clipped to
            // the box by the shared stringFormat.
            DrawCurvedRectangle(g, Pens.Black, area2.Left, area2.Top, area2.Width, area2.Height, 21f);
            g.DrawString("Comments: ", fontROMLabel, Brushes.Black, area2.Left + spacing, area2.Top + spacing);
            area2.Y += spacing + g.MeasureString("H", fontROMLabel).Height;
            area2.Height -= (spacing * 2 + g.MeasureString("H", fontROMLabel).Height);
            area2.X += spacing;
            area2.Width -= spacing * 2;
            g.DrawString(roms[0].comment, fontDetail, Brushes.Black, area2, stringFormat);
        }
        /// <summary>
        /// Draws a curved rectangle with a string placed in the top
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="p">Pen to draw with</param>
        /// <param name="l">Left of the rectangle</param>
        /// <param name="t">Top of the rectangle</param>
        /// <param name="w">Width of the rectangle</param>
        /// <param name="h">Height of the rectangle</param>
        /// <param name="c">Curvature of the rectangle</param>
        /// <param name="s">String to print in the top</param>
        /// <param name="b">Brush to print the string with</param>
        /// <param name="f">Font to print the string with</param>
        private static void DrawCurvedRectangleString(Graphics g, Pen p, float l, float t, float w, float h, float c, string s, Brush b, Font f)
        {
            // The frame is drawn piece by piece to leave a gap in the top edge for the label. The
            // label starts at l + 2c, raised half a spacing to sit on the line, and the top edge
            // resumes after its measured width.
            g.DrawArc(p, l, t, c * 2, c * 2, 180, 90);
            g.DrawLine(p, l + c, t, l + c * 2, t);
            g.DrawString(s, f, b, l + c * 2, t - spacing / 2);
            g.DrawLine(p, l + c * 2 + g.MeasureString(s, f).Width, t, l + w - c, t);
            g.DrawArc(p, l + w - c * 2, t, c * 2, c * 2, 270, 90);
            g.DrawLine(p, l + w, t + c, l + w, t + h - c);
            g.DrawArc(p, l + w - c * 2, t + h - c * 2, c * 2, c * 2, 0, 90);
            g.DrawLine(p, l + w - c, t + h, l + c, t + h);
            g.DrawArc(p, l, t + h - c * 2, c * 2, c * 2, 90, 90);
            g.DrawLine(p, l, t + h - c, l, t + c);
        }
        /// <summary>
        /// Print a pie graph of a singular motion's value
        /// </summary>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="area">Area to draw the graph within</param>
        /// <param name="r1">First part of the motion</param>
        /// <param name="r2">Second part of the motion</param>
        /// <param name="result">Brush to fill the value in with</param>
        /// <param name="rest">Brush to fill the remainder in with</param>
        private static void DrawMultiResult(Graphics g, RectangleF area, float r1, float r2, Brush result, Brush rest)
        {
            // The result sector starts r1 degrees left of the top and sweeps r1 + r2, and the rest
            // of the circle gets the other brush: with r1 40 and r2 30, the result covers 70
            // degrees and the rest 290.
            g.FillPie(result, area.Left, area.Top, area.Width, area.Height, -90 - r1, r1 + r2);
            g.FillPie(rest, area.Left, area.Top, area.Width, area.Height, -90 + r2, 360 - (r1 + r2));
            g.DrawArc(Pens.Black, area, 0, 360);
            // A heavy line from the center to the top marks zero.
            g.DrawLine(new Pen(Color.Black, 5), area.Left + area.Width / 2, area.Top, area.Left + area.Width / 2, area.Top + area.Height / 2);
        }
        /// <summary>
        /// Print a page comparing several results of the same range of motion procedure
        /// </summary>
        /// <param name="roms">Procedure results to compare</param>
        /// <param name="g">Graphics context to draw within</param>
        /// <param name="w">Width of the page</param>
        /// <param name="h">Height of the page</param>
        private static void PrintROMMulti(List<ROMProcedureResult> roms, Graphics g, float w, float h)
        {
            // lbr and dbr hold six colors each: index 0 for the normal values and 1 to 5 for the
            // compared procedures. The six colors therefore allow at most five procedures on a
            // page.
            List<Brush> lbr = new List<Brush>();
            List<Brush> dbr = new List<Brush>();
            lbr.Add(new SolidBrush(Color.FromArgb(31, 183, 19)));
            lbr.Add(new SolidBrush(Color.FromArgb(153, 204, 255)));
            lbr.Add(new SolidBrush(Color.FromArgb(102, 153, 255)));
            lbr.Add(new SolidBrush(Color.FromArgb(51, 102, 255)));
            lbr.Add(new SolidBrush(Color.FromArgb(0, 0, 212)));
            lbr.Add(new SolidBrush(Color.FromArgb(0, 0, 144)));
            dbr.Add(new SolidBrush(Color.FromArgb(179, 238, 179)));
            dbr.Add(new SolidBrush(Color.FromArgb(227, 241, 255)));
            dbr.Add(new SolidBrush(Color.FromArgb(212, 227, 255)));
            dbr.Add(new SolidBrush(Color.FromArgb(198, 213, 255)));
            dbr.Add(new SolidBrush(Color.FromArgb(198, 198, 255)));
            dbr.Add(new SolidBrush(Color.FromArgb(184, 185, 241)));
            StringFormat center = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            StringFormat left = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center
            };
            StringFormat right = new StringFormat()
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Center
            };
            List<float[]> normals;
            GetROMTests(roms[0].procedureID, roms[0].guidelineID, out _, out normals);

            //Output Background
            RectangleF r = PrintBackground(g, w, h, false, "Range of Motion Report");

            //Do table
            PointF titlePt = new PointF(r.Left, r.Top + spacing);
            g.DrawString(Settings.ROM_P_Ds[roms[0].procedureID].procedureName, fontROMLabel, Brushes.Black, titlePt);
            titlePt.Y += g.MeasureString("H", fontROMLabel).Height;
            // The test panels form a two-by-two grid under the title, and the fourth cell holds
            // the change table.
            SizeF area = new SizeF((r.Width - spacing * 2) / 2, (r.Height - g.MeasureString("H", fontROMLabel).Height - spacing * 3) / 2);
            for (int i = 0; i < roms[0].testResults.Count; i++)
            {
                //Print each test
                RectangleF top = new RectangleF(titlePt.X + spacing + (i % 2) * (area.Width + spacing), titlePt.Y + (i / 2) * (area.Height + spacing), area.Width, area.Height);
                DrawCurvedRectangleString(g, Pens.Black, top.Left, top.Top, top.Width, top.Height, 21, Settings.ROM_T_Ds[roms[0].testResults[i].testID].testName, Brushes.Black, fontDetail);
                // The dials fill a square at the left of each panel, as tall as the panel less one
                // line.
                RectangleF dial = new RectangleF(top.Left + spacing / 2, top.Top + g.MeasureString("H", fontDetail).Height - spacing / 2, top.Height - g.MeasureString("H", fontDetail).Height, top.Height - g.MeasureString("H", fontDetail).Height);
                RectangleF content = new RectangleF(dial.Right + spacing, dial.Top, top.Right - dial.Right - spacing * 2, dial.Height);

                //Print Dials
                for (int j = 0; j < roms.Count + 1; j++)
                {
                    // The normal dial is drawn full size, and each procedure's dial inside the one
                    // before it, inset j/15 per side, so the fifth procedure's dial is inset a
                    // third.
                    if (j == 0)
                    {
                        DrawMultiResult(g, dial, normals[i][0], normals[i][1], lbr[0], dbr[0]);
                    }
                    else
                    {
                        DrawMultiResult(g, SubRect(dial, j / 15F), roms[j - 1].testResults[i].Result(0), normals[i][1] == 0 ? 0 : roms[j - 1].testResults[i].Result(1), lbr[j], dbr[j]);
                    }
                }

                //Print Chart
                RectangleF[,] chart = new RectangleF[3, roms.Count + 2];
                // The chart has three columns: the label takes 30% and the two parts share the
                // rest. Its rows are a header row, a one-line Normal row and one row per
                // procedure; the header and procedure rows each take a sixth of the height left
                // after the Normal row.
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < roms.Count + 2; k++)
                    {
                        chart[j, k] = new RectangleF();
                        switch (j)
                        {
                            case 0:
                                chart[j, k].X = content.Left;
                                chart[j, k].Width = content.Width * 3 / 10;
                                break;
                            case 1:
                            case 2:
                                chart[j, k].X = chart[j - 1, k].Right;
                                chart[j, k].Width = (content.Right - chart[0, k].Right) / 2;
                                break;
                        }
                        switch (k)
                        {
                            case 0:
                                chart[j, k].Y = content.Top;
                                chart[j, k].Height = (content.Height - g.MeasureString("H", fontDetailBold).Height) / 6;
                                if (j == 1)
                                {
                                    g.DrawString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].part1Name, fontDetail, Brushes.Black, chart[j, k], center);
                                }
                                if (j == 2)
                                {
                                    if (normals[i][1] == 0)
                                    {
                                        g.DrawString("None", fontDetail, Brushes.Black, chart[j, k], center);
                                    }
                                    else
                                    {
                                        g.DrawString(Settings.ROM_T_Ds[roms[0].testResults[i].testID].part2Name, fontDetail, Brushes.Black, chart[j, k], center);
                                    }
                                }
                                break;
                            case 1:
                                chart[j, k].Y = chart[j, k - 1].Bottom;
                                chart[j, k].Height = g.MeasureString("H", fontDetailBold).Height;
                                if (j == 0)
                                {
                                    // Row k is filled with lbr[k - 1], the same color as that
                                    // row's dial.
                                    g.FillRectangle(lbr[k - 1], chart[j, k]);
                                }
                                if (j == 0)
                                {
                                    g.DrawString("Normal", fontDetailBold, Brushes.White, chart[j, k], center);
                                }
                                else
                                {
                                    if (normals[i][j - 1] > 0)
                                    {
                                        g.DrawString(normals[i][j - 1].ToString("0"), fontDetailBold, Brushes.Black, chart[j, k], center);
                                    }
                                    else
                                    {
                                        g.DrawString("N/A", fontDetailBold, Brushes.Black, chart[j, k], center);
                                    }
                                }
                                break;
                            default:
                                chart[j, k].Y = chart[j, k - 1].Bottom;
                                chart[j, k].Height = (content.Height - g.MeasureString("H", fontDetailBold).Height) / 6;
                                if (j == 0)
                                {
                                    g.FillRectangle(lbr[k - 1], chart[j, k]);
                                }
                                if (j == 0)
                                {
                                    // Procedure rows start at k = 2, so row k shows roms[k - 2].
                                    g.DrawString(roms[k - 2].procedureDateTime.ToShortDateString() + Environment.NewLine + roms[k - 2].procedureDateTime.ToShortTimeString(), fontROMChart, Brushes.White, chart[j, k], center);
                                }
                                else
                                {
                                    if (normals[i][j - 1] > 0)
                                    {
                                        g.DrawString(roms[k - 2].testResults[i].Result(j - 1).ToString(Settings.ROMPrec), fontDetailBold, Brushes.Black, chart[j, k], center);
                                    }
                                    else
                                    {
                                        g.DrawString("N/A", fontDetailBold, Brushes.Black, chart[j, k], center);
                                    }
                                }
                                break;
                        }
                        // Draws a rule under each row.
                        g.DrawLine(Pens.Black, content.Left, chart[0, k].Bottom, content.Right, chart[0, k].Bottom);
                    }
                }
                g.DrawRectangle(Pens.Black, content.Left, chart[0, 1].Top, content.Width, chart[0, roms.Count + 1].Bottom - chart[0, 1].Top);
            }
            // The change table fills the fourth grid cell, below a title line.
            RectangleF sub = new RectangleF(titlePt.X + spacing + (area.Width + spacing), titlePt.Y + (area.Height + spacing), area.Width, area.Height);
            g.DrawString("Percent of Change", fontDetailBold, Brushes.Black, new RectangleF(sub.Left, sub.Top, sub.Width, g.MeasureString("H", fontDetailBold).Height), center);
            sub.Y += g.MeasureString("H", fontDetailBold).Height;
            sub.Height -= g.MeasureString("H", fontDetailBold).Height;
            RectangleF rgnPR;
            // The table is a 6 by 6 grid: row 0 and column 0 hold labels, and column 1 compares
            // each procedure with normal. A cell in row j and column i of 2 or more compares
            // procedure i - 2 with procedure j - 1. Cells with i greater than j are grayed, which
            // leaves each earlier-with-later pair shown once.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    rgnPR = new RectangleF(sub.Left + sub.Width * i / 6, sub.Top + sub.Height * j / 6, sub.Width / 6, sub.Height / 6);
                    if (j > 0 && i > j)
                    {
                        g.FillRectangle(Brushes.LightGray, rgnPR);
                    }
                    else if (j == 0)
                    {
                        // In the header row, the corner shows the change symbol, column 1 shows
                        // Normal with Impairment, and columns from 2 show the date and time of
                        // each procedure.
                        if (i == 0)
                        {
                            g.DrawString("Δ %", fontName, Brushes.Black, rgnPR, center);
                        }
                        else if (i <= roms.Count)
                        {
                            g.FillRectangle(lbr[i - 1], rgnPR);
                            if (i == 1)
                            {
                                g.DrawString("Normal" + Environment.NewLine + Environment.NewLine, fontDetailBold, Brushes.White, rgnPR, center);
                                g.DrawString(Environment.NewLine + "(Impairment)", fontROMDial, Brushes.White, rgnPR, center);
                            }
                            else
                            {
                                g.DrawString(roms[i - 2].procedureDateTime.ToShortDateString() + Environment.NewLine + roms[i - 2].procedureDateTime.ToShortTimeString(), fontROMChart, Brushes.White, rgnPR, center);
                            }
                        }
                    }
                    else if (j < roms.Count + 1)
                    {
                        // Row labels show the procedure's date and time, with P1 and P2 marking
                        // the upper and lower lines of each cell.
                        if (i == 0)
                        {
                            g.FillRectangle(lbr[j], rgnPR);
                            g.DrawString(roms[j - 1].procedureDateTime.ToShortDateString() + Environment.NewLine + roms[j - 1].procedureDateTime.ToShortTimeString(), fontROMChart, Brushes.White, new RectangleF(rgnPR.Left, rgnPR.Top, rgnPR.Width - g.MeasureString("P2", fontROMChart).Width, rgnPR.Height), center);
                            g.DrawString("P1" + Environment.NewLine + Environment.NewLine + "P2", fontROMDial, Brushes.White, rgnPR, right);
                        }
                        else
                        {
                            // Each cell holds up to three tests across, at left, center and right.
                            // Each test shows its first part on the top line and its second two
                            // lines below, placed by the padding line breaks.
                            for (int k = 0; k < roms[j - 1].testResults.Count; k++)
                            {
                                if (i == 1)
                                {
                                    if (roms[j - 1].testResults[k].Result(0) == 0)
                                    {
                                        g.DrawString("N/A" + Environment.NewLine + Environment.NewLine + Environment.NewLine, fontROMDial, Brushes.Black, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                    }
                                    else if (roms[j - 1].testResults[k].Result(0) < normals[k][0])
                                    {
                                        // Impairment against normal is (normal - result) * 100 /
                                        // normal, drawn in red; a result of 0 means no reading and
                                        // prints N/A.
                                        g.DrawString(((normals[k][0] - roms[j - 1].testResults[k].Result(0)) * 100 / normals[k][0]).ToString(Settings.ROMPrec) + "%" + Environment.NewLine + Environment.NewLine + Environment.NewLine, fontROMDial, Brushes.Red, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                    }
                                    else
                                    {
                                        g.DrawString("0%" + Environment.NewLine + Environment.NewLine + Environment.NewLine, fontROMDial, Brushes.Black, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                    }
                                    if (normals[k][1] != 0)
                                    {
                                        if (roms[j - 1].testResults[k].Result(1) == 0)
                                        {
                                            g.DrawString(Environment.NewLine + Environment.NewLine + "N/A", fontROMDial, Brushes.Black, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                        }
                                        else if (roms[j - 1].testResults[k].Result(1) < normals[k][1])
                                        {
                                            g.DrawString(Environment.NewLine + Environment.NewLine + ((normals[k][1] - roms[j - 1].testResults[k].Result(1)) * 100 / normals[k][1]).ToString(Settings.ROMPrec) + "%", fontROMDial, Brushes.Red, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                        }
                                        else
                                        {
                                            g.DrawString(Environment.NewLine + Environment.NewLine + "0%", fontROMDial, Brushes.Black, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                        }
                                    }
                                    else
                                    {
                                        g.DrawString(Environment.NewLine + Environment.NewLine + "N/A", fontROMDial, Brushes.Black, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < 2; l++)
                                    {
                                        // The change is the difference over the larger value: a 40
                                        // and b 50 print "-20" in red, while a 50 and b 40 print
                                        // "20" in black. A missing normal or reading prints N/A.
                                        if (normals[k][l] != 0 && roms[i - 2].testResults[k].Result(l) != 0 && roms[j - 1].testResults[k].Result(l) != 0)
                                        {
                                            float a = roms[i - 2].testResults[k].Result(l);
                                            float b = roms[j - 1].testResults[k].Result(l);
                                            g.DrawString((l == 1 ? Environment.NewLine + Environment.NewLine : "") + (a < b ? "-" : "") + ((Math.Max(b, a) - Math.Min(b, a)) * 100 / Math.Max(b, a)).ToString(Settings.ROMPrec) + (l == 0 ? Environment.NewLine + Environment.NewLine + Environment.NewLine : ""), fontROMDial, a < b ? Brushes.Red : Brushes.Black, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                        }
                                        else
                                        {
                                            g.DrawString((l == 1 ? Environment.NewLine + Environment.NewLine : "") + "N/A" + (l == 0 ? Environment.NewLine + Environment.NewLine + Environment.NewLine : ""), fontROMDial, Brushes.Black, rgnPR, k == 1 ? center : k == 0 ? left : right);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    g.DrawRectangles(Pens.Black, new[] { rgnPR });
                }
            }
            // Each brush made above is disposed; lbr and dbr have the same count.
            for (int x = 0; x < lbr.Count; x++)
            {
                lbr[x].Dispose();
                dbr[x].Dispose();
            }
        }

        ///<summary>The space to pad inbetween columns and rows</summary>
        private static readonly float spacing = 30;

        ///<summary>List of pages to output in the form of scans</summary>
        public static List<List<ScanClass>> pages = new List<List<ScanClass>>();

        ///<summary>List of pages to output in the form of ROM procedures</summary>
        public static List<List<ROMProcedureResult>> pagesROM = new List<List<ROMProcedureResult>>();

        ///<summary>List of patients to output in a daily report</summary>
        public static List<DailyReportItem> dailyPatients = new List<DailyReportItem>();
        
        ///<summary>Context variable for printing daily reports</summary>
        private static int DailyIndex = 0;
        
        ///<summary>List of modes for each page to be printed under</summary>
        public static List<PrintModes> PagePrintModes = new List<PrintModes>();

        /// <summary>Modes of printing corresponding to the varaible length output</summary>
        public enum PrintModes
        {
            /// <summary>
            /// Modes ending in DT draw the delta-T views of their counterparts. The 2 modes show
            /// two scans side by side, History a grid of cards, Overlay all of a page's scans on
            /// one graph, and Chart a bar view beside a chart.
            /// </summary>
            BarGraph, BarGraph2, BarGraphHistory, BarGraphDT, BarGraph2DT, BarGraphHistoryDT, LineHistory, LineHistoryDT, LineOverlay, LineOverlayDT, Narrative, Utilization, Info, Daily, Chart, ChartDT, ROMSingle, ROMMulti
        }

        /// <summary>The length of the longest scan in print</summary>
        private static int maxlen;
        /// <summary>The progressive page count</summary>
        private static int currentPage = 0;
        /// <summary>The total page count of a daily report</summary>
        private static int dailyPages = 0;
        /// <summary>The current print mode for the page to be printed</summary>
        public static PrintModes CurrentPrintMode { get; set; }
        
        /// <summary>Start color of several gradient fills</summary>
        private static readonly Color gradientStart = Color.FromArgb(0xFF, 0xCB, 0xD8, 0xE7);
        /// <summary>End color of several gradient fills</summary>
        private static readonly Color gradientEnd = Color.FromArgb(0xFF, 0xEE, 0xF2, 0xF7);

        // Fonts for printing
        private static System.Drawing.Font fontTitle;
        /// <summary>
        /// These fonts exist only between BeginPrint and EndPrint, and the page methods use them
        /// without checks.
        /// </summary>
        private static System.Drawing.Font fontHeaderFooter;
        private static System.Drawing.Font fontDetail;
        private static System.Drawing.Font fontDetailBold;
        private static System.Drawing.Font fontName;
        private static System.Drawing.Font fontDate;
        private static System.Drawing.Font fontROMLabel;
        private static System.Drawing.Font fontComment;
        private static System.Drawing.Font fontDetailHeader;
        private static System.Drawing.Font fontDailyHeaders;
        private static System.Drawing.Font fontDailyHeaders2;
        private static System.Drawing.Font fontDailyList;
        private static System.Drawing.Font fontROMDial;
        private static System.Drawing.Font fontROMChart;

        // Pens for printing
        private static System.Drawing.Pen penBorder;
        /// <summary>
        /// The pens have the same lifetime as the fonts.
        /// </summary>
        private static System.Drawing.Pen penPattern;
        private static System.Drawing.Pen penComposite;
        private static System.Drawing.Pen penNormal;
        private static System.Drawing.Pen penPre;
        private static System.Drawing.Pen penPost;
        private static System.Drawing.Pen penPreWhenPost;

        // Miscellaneous drawing helpers
        private static StringFormat stringFormat;
        /// <summary>
        /// Equals the 21-unit corner radius that the card drawing calls pass as a literal.
        /// </summary>
        private const float rectangleRadius = 21f;
        /// <summary>
        /// PrintBackground divides the name-font line height by this to get the header band's
        /// corner radius: a 75-unit line gives 30.
        /// </summary>
        private const float nameDateCurveFactor = 2.5f;
    }
}
