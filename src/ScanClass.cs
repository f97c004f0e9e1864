/*
 * ScanClass holds one scan as Data, a two-row float table with row 0 for the left side and row 1
 * for the right and one column per sample, together with metadata such as the date, comments,
 * Fossa and MCT. Its constructors fill Data from raw capture lists, OLE DB and SQL Server records,
 * an import adapter, a binary stream or the bundled normal example. The capture, record and
 * adapter paths smooth the samples with a seven-point moving average and keep the first and last
 * three columns of each segment raw. Save writes the scan to the local SQLite scans table, or
 * builds an R.JsonScanData for R.SaveScan and stores the scan locally when that returns 0.
 * DrawScan renders line traces or bar graphs, and CalcBars and CalcDeltaDT compute their arrays on
 * first use and keep them. When SegmentalIndex is above 0, Data holds two segments that smoothing,
 * drawing and bar grouping each keep apart.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Data.SqlClient;
using Microsoft.Data.Sqlite;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

namespace Ralmetra
{
    public partial class ScanClass
    {
        /// <summary>
        /// aspectImage equals SpineWidth / SpineHeight (1415 / 1439 ≈ 0.98332), the ratio DrawScan
        /// keeps when it fits the bar graph into its box.
        /// </summary>
        private const float SpineWidth = 1415.0f;
        private const float SpineHeight = 1439.0f;
        private const float aspectImage = 0.9833217f;
        /// <summary>
        /// Bar placement as fractions of the graph image, as used in DrawScan: the C constants
        /// serve bars 0-6, T bars 7-18 and L bars 19-24, with O the first bar's top, S the step
        /// between bar tops and H each bar's height, all scaled by the image height; Center, Width
        /// and MinWidth scale by the image width and give the gap from the centre line and the
        /// longest and shortest bar.
        /// </summary>
        private const float BarGraphCO = 0.0055594165f;
        private const float BarGraphCS = 0.0257123f;
        private const float BarGraphCH = 0.017373176f;
        private const float BarGraphTO = 0.18624045f;
        private const float BarGraphTS = 0.042390548f;
        private const float BarGraphTH = 0.027102154f;
        private const float BarGraphLO = 0.69562197f;
        private const float BarGraphLS = 0.0514246f;
        private const float BarGraphLH = 0.029881863f;
        private const float BarGraphCenter = 0.04310954f;
        private const float BarGraphWidth = 0.39363956f;
        private const float BarGraphMinWidth = 0.027373176f;

        /// <summary>
        /// Set only by the int constructor; GetDetailString then returns a fixed label instead of
        /// the date and flags.
        /// </summary>
        public bool Normal = false;
        /// <summary>
        /// Readings kept from a capture; Recalculate rebuilds Data from them only when both lists
        /// are set, and indexes RawRights with RawLefts' count, so the two lists must be the same
        /// length.
        /// </summary>
        public List<int> RawLefts, RawRights;
        /// <summary>
        /// Recalculate subtracts RawReference from every reading and from RawAmbient before halving
        /// them.
        /// </summary>
        public int RawAmbient, RawReference;
        /// <summary>
        /// Cache for CalcDeltaDT: each sample minus its side's mean, and the two means; filled once
        /// while DeltaDTData is null.
        /// </summary>
        private float[,] DeltaDTData;
        private float[] DeltaDTAverage;

        public ulong ScanID { set; get; }
        public DateTime ScanDateTime { set; get; }
        public String Note { set; get; }
        public String Listing { set; get; }
        public String Comment { set; get; }
        /// <summary>
        /// "" until a loaded record gives one; a new scan has none.
        /// </summary>
        public String UserComment { set; get; } = "";
        public float Fossa { set; get; }
        public float MCT { set; get; }
        public bool Pre { set; get; }
        public bool PreWhenPost { set; get; }
        public bool Pat { set; get; }
        public bool Composite { set; get; }
        /// <summary>
        /// Data[0, j] is the left side and Data[1, j] the right at column j. GetLength(1) is the
        /// column count and Data.Length twice that, which is why Data.Length / 2 appears throughout
        /// as the column count.
        /// </summary>
        public float[,] Data { set; get; }
        /// <summary>
        /// Filled by CalcBars with 25 bar columns for full or segmental scans and 7 otherwise; row
        /// 0 is the left bar and row 1 the right.
        /// </summary>
        public float[,] BarsDelta;
        public float[,] BarsDT;
        /// <summary>
        /// Mean of left minus right, subtracted by CalcBars when CenterBarGraph is on, otherwise 0.
        /// </summary>
        private float deltaAvg;
        public ulong ScannedBy { set; get; }
        public uint ScannerSerial { set; get; }

        /// <summary>
        /// Counts values rather than columns. Unsegmented, 150 columns give 300. Segmental, 100
        /// columns with SegmentalIndex 40 give (200 - 40) * 2 = 320, which DrawScan's row spacing
        /// uses to reach the last drawn row.
        /// </summary>
        public int Length
        {
            get
            {
                if (SegmentalIndex == 0)
                {
                    return Data.Length;
                }
                else
                {
                    return (Data.Length - SegmentalIndex) * 2;
                }
            }
        }
        /// <summary>
        /// First column of the second segment, 0 for an unsegmented scan. The record and adapter
        /// constructors find it from marker bytes equal to 1, the list constructor derives it from
        /// the break position, and the stream constructor reads it directly.
        /// </summary>
        public int SegmentalIndex { set; get; }
        /// <summary>
        /// With unsegmented scans this means more than 128 columns; CalcBars then uses 25 bars
        /// instead of 7.
        /// </summary>
        public bool Full { get { return this.Length > 256; } }

        public ScanClass()
        {
        }

        /// <summary>
        /// Builds the normal example from the Normal resource, one "left,right" pair per line
        /// parsed with R.USStyle. length counts values, so a length of 0 becomes twice the line
        /// count and gives one column per line.
        /// </summary>
        public ScanClass(int length)
        {
            Normal = true;
            string[] Content = System.Text.RegularExpressions.Regex.Split(Properties.Resources.Normal, "\r\n|\r|\n");
            if (length == 0)
                length = Content.Length * 2;
            Data = new float[2, length / 2];
            for (int x = 0; x < length / 2; x++)
            {
                string[] Fields = Content[x % Content.Length].Split(',');
                Data[0, x] = float.Parse(Fields[0], R.USStyle);
                Data[1, x] = float.Parse(Fields[1], R.USStyle);
            }
            this.Comment = "Normal Example";
            this.ScanDateTime = DateTime.MinValue;
            this.Pat = false;
            this.Pre = false;
            this.Composite = false;
            this.ScanID = 0;
            this.Fossa = Single.NaN;
            this.MCT = Single.NaN;
            this.PreWhenPost = false;
            this.Note = "";
            this.Listing = "";
            this.ScannedBy = 0;
            this.ScannerSerial = 0;
        }
        /// <summary>
        /// Both lists are changed in place: entries are removed and the order reversed, so callers
        /// see the trimmed, reversed lists afterwards. The lists must match in length, and at least
        /// three entries must remain after trimming.
        /// </summary>
        public ScanClass(List<float> leftC, List<float> rightC, int segmentalBreak)
        {
            if (segmentalBreak == 0)
            {
                // The first and last sample of each side are dropped, then the order is reversed,
                // so Data column 0 holds the last kept sample.
                leftC.RemoveAt(0);
                rightC.RemoveAt(0);

                leftC.RemoveAt(leftC.Count - 1);
                rightC.RemoveAt(rightC.Count - 1);
                leftC.Reverse();
                rightC.Reverse();
                Data = new float[2, leftC.Count];
                for (int x = 0; x < 3; x++)
                {
                    Data[0, x] = leftC[x];
                    Data[1, x] = rightC[x];
                }
                // Interior columns average the sample with three on each side. With 8 columns
                // after trimming, columns 3 and 4 are averaged and columns 0-2 and 5-7 stay raw.
                for (int x = 3; x < leftC.Count - 3; x++)
                {
                    Data[0, x] = (leftC[x - 3] + leftC[x - 2] + leftC[x - 1] + leftC[x] + leftC[x + 1] + leftC[x + 2] + leftC[x + 3]) / 7;
                    Data[1, x] = (rightC[x - 3] + rightC[x - 2] + rightC[x - 1] + rightC[x] + rightC[x + 1] + rightC[x + 2] + rightC[x + 3]) / 7;
                }
                for (int x = leftC.Count - 3; x < leftC.Count; x++)
                {
                    Data[0, x] = leftC[x];
                    Data[1, x] = rightC[x];
                }
            }
            else
            {
                // Removing index segmentalBreak - 1 twice drops the two samples at the break; then
                // the first and last samples go.
                leftC.RemoveAt(segmentalBreak - 1);
                leftC.RemoveAt(segmentalBreak - 1);
                leftC.RemoveAt(0);
                leftC.RemoveAt(leftC.Count - 1);

                rightC.RemoveAt(segmentalBreak - 1);
                rightC.RemoveAt(segmentalBreak - 1);
                rightC.RemoveAt(0);
                rightC.RemoveAt(rightC.Count - 1);

                // Trace with 20 samples and segmentalBreak 8: indices 7 and 8 go, then 0 and 19,
                // leaving original 1-6 and 9-18, 16 in all. SegmentalIndex is 16 - 6 = 10, and
                // after reversing, columns 0-9 hold original 18 down to 9 and columns 10-15 hold 6
                // down to 1.
                SegmentalIndex = leftC.Count - (segmentalBreak - 2);

                leftC.Reverse();
                rightC.Reverse();
                Data = new float[2, leftC.Count];
                for (int x = 0; x < 3; x++)
                {
                    Data[0, x] = leftC[x];
                    Data[1, x] = rightC[x];
                }
                // Each segment is smoothed on its own, with three raw columns at both of its ends,
                // so no average reaches across the break.
                for (int x = 3; x < SegmentalIndex - 3; x++)
                {
                    Data[0, x] = (leftC[x - 3] + leftC[x - 2] + leftC[x - 1] + leftC[x] + leftC[x + 1] + leftC[x + 2] + leftC[x + 3]) / 7;
                    Data[1, x] = (rightC[x - 3] + rightC[x - 2] + rightC[x - 1] + rightC[x] + rightC[x + 1] + rightC[x + 2] + rightC[x + 3]) / 7;
                }
                for (int x = SegmentalIndex - 3; x < SegmentalIndex; x++)
                {
                    Data[0, x] = leftC[x];
                    Data[1, x] = rightC[x];
                }
                for (int x = SegmentalIndex; x < SegmentalIndex + 3; x++)
                {
                    Data[0, x] = leftC[x];
                    Data[1, x] = rightC[x];
                }
                for (int x = SegmentalIndex + 3; x < leftC.Count - 3; x++)
                {
                    Data[0, x] = (leftC[x - 3] + leftC[x - 2] + leftC[x - 1] + leftC[x] + leftC[x + 1] + leftC[x + 2] + leftC[x + 3]) / 7;
                    Data[1, x] = (rightC[x - 3] + rightC[x - 2] + rightC[x - 1] + rightC[x] + rightC[x + 1] + rightC[x + 2] + rightC[x + 3]) / 7;
                }
                for (int x = leftC.Count - 3; x < leftC.Count; x++)
                {
                    Data[0, x] = leftC[x];
                    Data[1, x] = rightC[x];
                }
            }
        }
        /// <summary>
        /// Returns true only when length, MCT, Composite, Fossa, date, SegmentalIndex and every
        /// sample match. UserComment, PreWhenPost and ScanID are not compared, and neither are the
        /// fields that feed MetaSame.
        /// </summary>
        public bool IsSame(ScanClass CompareScan, out bool MetaSame)
        {

            // MetaSame is set before any early return, so it holds the comparison of Comment,
            // Listing, Note, Pre, Pat, ScannedBy and ScannerSerial even when the method returns
            // false.
            MetaSame = CompareScan.Comment == this.Comment;
            MetaSame = MetaSame && CompareScan.Listing == this.Listing;
            MetaSame = MetaSame && CompareScan.Note == this.Note;
            MetaSame = MetaSame && CompareScan.Pre == Pre;
            MetaSame = MetaSame && CompareScan.Pat == Pat;
            MetaSame = MetaSame && CompareScan.ScannedBy == ScannedBy;
            MetaSame = MetaSame && CompareScan.ScannerSerial == ScannerSerial;

            if (CompareScan.Length != this.Length)
            {
                return false;
            }
            // Two NaN values count as equal here; a NaN on one side only fails, because NaN != x
            // is true.
            if (!Single.IsNaN(CompareScan.MCT) || !Single.IsNaN(this.MCT))
            {
                if (CompareScan.MCT != this.MCT)
                {
                    return false;
                }
            }
            if (CompareScan.Composite != this.Composite)
            {
                return false;
            }
            if (!Single.IsNaN(CompareScan.Fossa) || !Single.IsNaN(this.Fossa))
            {
                if (CompareScan.Fossa != this.Fossa)
                {
                    return false;
                }
            }
            if (CompareScan.ScanDateTime != this.ScanDateTime)
            {
                return false;
            }
            if (CompareScan.SegmentalIndex != this.SegmentalIndex)
            {
                return false;
            }
            // The Length check above makes both tables the same size, so indexing CompareScan by
            // this scan's column count stays in range.
            bool AllAreSame = true;
            for (int y = 0; y < this.Data.GetLength(1) && AllAreSame; y++)
            {
                AllAreSame &= (this.Data[0, y] == CompareScan.Data[0, y]) && (this.Data[1, y] == CompareScan.Data[1, y]);
            }
            return AllAreSame;
        }
        /// <summary>
        /// Returns false and leaves Data unchanged unless raw lists are present and a scanner in
        /// Global.Scanners has this scan's ScannerSerial. SegmentalIndex is not touched, and cached
        /// bars and DeltaDT arrays are not cleared.
        /// </summary>
        public bool Recalculate()
        {
            //Reset the data
            if (RawLefts != null && RawRights != null)//this is a newly captured scan
            {
                //find the scanner
                int y = 0;
                // The loop body is empty: y stops at the first scanner with a matching serial, or
                // at Count when none matches.
                for (; (y < Global.Scanners.Count) && (Global.Scanners[y].Serial != ScannerSerial); y++) ;
                if (y < Global.Scanners.Count)
                {
                    float reference = RawReference;//cp1 value of the period signal
                    // The ambient reading uses os[1]; the left side uses sf[0] and os[0], and the
                    // right side sf[2] and os[2].
                    float ambient = (RawAmbient - reference) / 2;
                    List<float> leftC = new List<float>();
                    List<float> rightC = new List<float>();
                    ambient = (ambient - 204.8f) * 10 + Global.Scanners[y].os[1];
                    for (int x = 0; x < RawLefts.Count; x++)
                    {
                        float t;
                        // Each reading is reduced by the reference and halved, scaled by 1000 over
                        // sf, shifted by 1024 plus os, then combined with the ambient value.
                        t = (RawLefts[x] - reference) / 2;
                        t = t * 1000.0f / Global.Scanners[y].sf[0];
                        t += 1024.0f + Global.Scanners[y].os[0];
                        // The last two steps are the Fahrenheit-to-Celsius formula: a sum of 4096
                        // gives 4096 / 40.96 = 100, minus 32 is 68, times 5/9 is 20.
                        t = (t + ambient + 1024.0f)/40.96f - 32.0f;
                        t = t * 5.0f / 9.0f;
                        leftC.Add(t);

                        t = (RawRights[x] - reference) / 2;
                        t = t * 1000.0f / Global.Scanners[y].sf[2];
                        t += 1024.0f + Global.Scanners[y].os[2];
                        t = (t + ambient + 1024.0f) / 40.96f - 32.0f;
                        t = t * 5.0f / 9.0f;
                        rightC.Add(t);
                    }
                    // From here the converted lists go through the same trim, reverse and
                    // seven-point smoothing as the list constructor's unsegmented branch.
                    leftC.RemoveAt(0);
                    rightC.RemoveAt(0);

                    leftC.RemoveAt(leftC.Count - 1);
                    rightC.RemoveAt(rightC.Count - 1);
                    leftC.Reverse();
                    rightC.Reverse();
                    Data = new float[2, leftC.Count];
                    for (int x = 0; x < 3; x++)
                    {
                        Data[0, x] = leftC[x];
                        Data[1, x] = rightC[x];
                    }
                    for (int x = 3; x < leftC.Count - 3; x++)
                    {
                        Data[0, x] = (leftC[x - 3] + leftC[x - 2] + leftC[x - 1] + leftC[x] + leftC[x + 1] + leftC[x + 2] + leftC[x + 3]) / 7;
                        Data[1, x] = (rightC[x - 3] + rightC[x - 2] + rightC[x - 1] + rightC[x] + rightC[x + 1] + rightC[x + 2] + rightC[x + 3]) / 7;
                    }
                    for (int x = leftC.Count - 3; x < leftC.Count; x++)
                    {
                        Data[0, x] = leftC[x];
                        Data[1, x] = rightC[x];
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A database null comes back as "", so callers never see a null string from these readers.
        /// </summary>
        private string GetStringIfNotNull(OleDbDataReader dr, int Ordinal)
        {
            if (!dr.IsDBNull(Ordinal))
            {
                return (dr.GetString(Ordinal));
            }
            else
            {
                return "";
            }
        }

        private string GetStringIfNotNull(OleDbDataReader dr, string Column)
        {
            return GetStringIfNotNull(dr, dr.GetOrdinal(Column));
        }
        /// <summary>
        /// Parses the stored date text; "" and text that fails both cultures give
        /// DateTime.MinValue, and a failure is also logged.
        /// </summary>
        private DateTime TytronStringToDateTime(String s)
        {
            DateTime d = DateTime.MinValue;
            if (s != "")
            {
                while (s.IndexOf('.') >= 0)
                {
                    s = s.Remove(s.IndexOf('.'), 1);
                }
                // After the periods are removed, a trailing A or P gets an M, so "3:15 p." becomes
                // "3:15 pM", which the parser accepts as a time with a.m./p.m. designator.
                if ((s.ToUpper()[s.Length - 1] == 'A') || (s.ToUpper()[s.Length - 1] == 'P'))
                {
                    s = s + "M";
                }
                // US month-first order is tried before Australian day-first order, so text valid
                // in both reads as month first.
                if (!DateTime.TryParse(s, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out d))
                    if (!DateTime.TryParse(s, CultureInfo.CreateSpecificCulture("en-AU"), DateTimeStyles.None, out d))
                    {
                        d = DateTime.MinValue;
                        Global.UploadLog("Bad DateTime: " + s);
                    }
            }
            return d;
        }

        /// <summary>
        /// Reads one OLE DB record; any exception leaves ScanID 0 and Data null, logs the message
        /// and shows it in a message box. Pre and Pattern must not be null, since GetBoolean is
        /// called without a null check.
        /// </summary>
        public ScanClass(OleDbDataReader dr)
        {
            try
            {
                this.ScanDateTime = TytronStringToDateTime(GetStringIfNotNull(dr, "DateTime"));
                this.Comment = GetStringIfNotNull(dr, "Comment");
                if (!dr.IsDBNull(dr.GetOrdinal("Fossa")))
                {
                    this.Fossa = dr.GetInt16(dr.GetOrdinal("Fossa"));
                }
                else
                {
                    this.Fossa = 0;
                }
                // The stored integer maps to degrees with its sign flipped: 51 gives -(51 - 1) /
                // 100 = -0.5, -25 gives 0.25, and 0 gives NaN for no value.
                if (this.Fossa != 0)
                {
                    if (this.Fossa > 0)
                    {
                        this.Fossa = -(this.Fossa - 1) / 100.0f;
                    }
                    else
                    {
                        this.Fossa = -this.Fossa / 100.0f;
                    }
                }
                else
                {
                    this.Fossa = Single.NaN;
                }
                this.MCT = Single.NaN;
                this.Pre = dr.GetBoolean(dr.GetOrdinal("Pre"));
                this.Pat = dr.GetBoolean(dr.GetOrdinal("Pattern"));
                this.Composite = false;
                this.Listing = GetStringIfNotNull(dr, "Listing");
                this.Note = GetStringIfNotNull(dr, "Note");
                String t = GetStringIfNotNull(dr, "Data");
                // The Data string holds two characters per column, left then right, plus three
                // characters that are not read; 203 characters give 100 columns.
                int dataLength = (t.Length - 3) / 2;
                if (dataLength > 0)
                {
                    byte[] st = new byte[dataLength * 2];
                    for (int x = 0; x < dataLength * 2; x++)
                    {
                        // Characters above 255 are turned back into the byte values listed in each
                        // case, so that every character becomes one byte.
                        if (t[x] > 255)
                        {
                            switch (t[x])
                            {
                                case '€':
                                    st[x] = 128;
                                    break;
                                case '‚':
                                    st[x] = 130;
                                    break;
                                case 'ƒ':
                                    st[x] = 131;
                                    break;
                                case '„':
                                    st[x] = 132;
                                    break;
                                case '…':
                                    st[x] = 133;
                                    break;
                                case '†':
                                    st[x] = 134;
                                    break;
                                case '‡':
                                    st[x] = 135;
                                    break;
                                case 'ˆ':
                                    st[x] = 136;
                                    break;
                                case '‰':
                                    st[x] = 137;
                                    break;
                                case 'Š':
                                    st[x] = 138;
                                    break;
                                case '‹':
                                    st[x] = 139;
                                    break;
                                case 'Œ':
                                    st[x] = 140;
                                    break;
                                case 'Ž':
                                    st[x] = 142;
                                    break;
                                case '‘':
                                    st[x] = 145;
                                    break;
                                case '’':
                                    st[x] = 146;
                                    break;
                                case '“':
                                    st[x] = 147;
                                    break;
                                case '”':
                                    st[x] = 148;
                                    break;
                                case '•':
                                    st[x] = 149;
                                    break;
                                case '–':
                                    st[x] = 150;
                                    break;
                                case '—':
                                    st[x] = 151;
                                    break;
                                case '˜':
                                    st[x] = 152;
                                    break;
                                case '™':
                                    st[x] = 153;
                                    break;
                                case 'š':
                                    st[x] = 154;
                                    break;
                                case '›':
                                    st[x] = 155;
                                    break;
                                case 'œ':
                                    st[x] = 156;
                                    break;
                                case 'ž':
                                    st[x] = 158;
                                    break;
                                case 'Ÿ':
                                    st[x] = 159;
                                    break;
                                // An unlisted character is copied to the clipboard and shown in a
                                // message box, and its value is truncated to a byte.
                                default:
                                    System.Windows.Forms.Clipboard.SetText(t[x].ToString());
                                    st[x] = (byte)t[x];
                                    System.Windows.Forms.MessageBox.Show(t[x] + " Unknown Char " + ((uint)t[x]));
                                    break;
                            }
                        } 
                        else
                        {
                            st[x] = (byte)t[x];
                        }
                    }

                    // Any byte equal to 1, on either side, marks the segmental gap: SegmentalIndex
                    // becomes the column of the first such byte and lastSegmentalIndex, after
                    // halving, the column of the last.
                    this.SegmentalIndex = 0;
                    int lastSegmentalIndex = 0;
                    for (int x = 0; x < dataLength * 2; x++)
                    {
                        if ((st[x] == 1))
                        {
                            if (this.SegmentalIndex == 0)
                            {
                                this.SegmentalIndex = x / 2;
                            }
                            lastSegmentalIndex = x;
                        }
                    }
                    lastSegmentalIndex /= 2;
                    // A first marker below column 6, including no marker, reads as one unsegmented
                    // block and keeps any marker bytes as samples. A first marker at exactly
                    // column 6, or 6 or fewer columns after the last marker, matches neither
                    // branch and leaves Data null.
                    if (this.SegmentalIndex < 6)
                    {
                        if (dataLength > 6)
                        {
                            Data = new float[2, dataLength];
                            for (int y = 0; y < 2; y++)
                            {
                                for (int x = 0; x < 3; x++)
                                {
                                    // Each byte maps to byte / 32 + 30, so 0 gives 30 and 64 gives
                                    // 32.
                                    Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                                }
                                for (int x = 3; x < dataLength - 3; x++)
                                {
                                    // 224 is 7 * 32, so this is the seven-byte average mapped the
                                    // same way: seven bytes of 64 sum to 448, and 448 / 224 + 30 =
                                    // 32.
                                    Data[y, x] = (st[(x - 3) * 2 + y] + st[(x - 2) * 2 + y] + st[(x - 1) * 2 + y] + st[x * 2 + y] + st[(x + 1) * 2 + y] + st[(x + 2) * 2 + y] + st[(x + 3) * 2 + y]) / 224.0f + 30;
                                }
                                for (int x = dataLength - 3; x < dataLength; x++)
                                {
                                    Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                                }
                            }
                        }
                    }
                    else if ((this.SegmentalIndex > 6) && ((dataLength - lastSegmentalIndex) > 6))
                    {
                        // The marker columns are cut out. With 100 columns and markers in columns
                        // 40 and 41, the gap is 2, Data gets 98 columns and SegmentalIndex stays
                        // 40.
                        dataLength -= (lastSegmentalIndex - this.SegmentalIndex) + 1;
                        Data = new float[2, dataLength];
                        for (int y = 0; y < 2; y++)
                        {
                            for (int x = 0; x < 3; x++)
                            {
                                Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                            }
                            for (int x = 3; x < this.SegmentalIndex - 3; x++)
                            {
                                Data[y, x] = (st[(x - 3) * 2 + y] + st[(x - 2) * 2 + y] + st[(x - 1) * 2 + y] + st[x * 2 + y] + st[(x + 1) * 2 + y] + st[(x + 2) * 2 + y] + st[(x + 3) * 2 + y]) / 224.0f + 30;
                            }
                            for (int x = this.SegmentalIndex - 3; x < this.SegmentalIndex; x++)
                            {
                                Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                            }
                            for (int x = this.SegmentalIndex; x < this.SegmentalIndex + 3; x++)
                            {
                                // nx skips the gap in the byte array: in the example above column
                                // 40 reads byte 84 + y, the data of source column 42.
                                int nx = (x * 2 + y + (((lastSegmentalIndex - this.SegmentalIndex) + 1) * 2));
                                Data[y, x] = st[nx] / 32.0f + 30;
                            }
                            for (int x = this.SegmentalIndex + 3; x < dataLength - 3; x++)
                            {
                                int nx = (x * 2 + y + (((lastSegmentalIndex - this.SegmentalIndex) + 1) * 2));
                                // Steps of 2 in nx keep the average on the same side, since the
                                // bytes alternate left and right.
                                Data[y, x] = (st[nx - 6] + st[nx - 4] + st[nx - 2] + st[nx] + st[nx + 2] + st[nx + 4] + st[nx + 6]) / 224.0f + 30;
                            }
                            for (int x = dataLength - 3; x < dataLength; x++)
                            {
                                int nx = (x * 2 + y + (((lastSegmentalIndex - this.SegmentalIndex) + 1) * 2));
                                Data[y, x] = st[nx] / 32.0f + 30;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The object survives a failed read with Data null, so callers must check Data
                // before using it.
                this.ScanID = 0;
                Data = null;
                Global.UploadLog(ex.Message);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads one SQL Server record. Pre, Pat, Listing and Note are fixed defaults, and no
        /// segment markers are looked for, so SegmentalIndex stays 0.
        /// </summary>
        public ScanClass(SqlDataReader dr)
        {
            try                
            {
                this.ScanDateTime = (DateTime)dr["DateTime"];
                this.Comment = (string)dr["ExamName"];
                // The unboxing cast needs the column to hold a float exactly; any other type
                // throws and lands in the catch below. The value is negated, and 0 means no value.
                this.Fossa = -(float)dr["Fossa"];
                if (this.Fossa == 0.0)
                {
                    this.Fossa = Single.NaN;
                }
                this.MCT = Single.NaN;
                this.Pre = false;
                this.Pat = false;
                this.Composite = false;
                this.Listing = "";
                this.Note = "";
                byte[] t = new byte[1024 * 100];
                // At most 102400 bytes are read; GetBytes returns how many were copied.
                int dataLength = (int)dr.GetBytes(dr.GetOrdinal("ScanSample"), 0, t, 0, 1024 * 100);
                if (dataLength > 13)
                {
                    // lastTrue starts at the last complete column and walks back past trailing
                    // columns whose two bytes are both 0. With 200 bytes and columns 90-99 all
                    // zero it stops at 89, and Data takes columns 0 to 88.
                    int lastTrue = dataLength / 2 - 1;

                    while ((t[lastTrue * 2] == 0) && (t[lastTrue * 2 + 1] == 0)) lastTrue--;
                    if (lastTrue > 6)
                    {
                        Data = new float[2, lastTrue];
                        for (int y = 0; y < 2; y++)
                        {
                            for (int x = 0; x < 3; x++)
                            {
                                Data[y, x] = t[x * 2 + y] / 32.0f + 30;
                            }
                            for (int x = 3; x < lastTrue - 3; x++)
                            {
                                Data[y, x] = (t[(x - 3) * 2 + y] + t[(x - 2) * 2 + y] + t[(x - 1) * 2 + y] + t[x * 2 + y] + t[(x + 1) * 2 + y] + t[(x + 2) * 2 + y] + t[(x + 3) * 2 + y]) / 224.0f + 30;
                            }
                            for (int x = lastTrue - 3; x < lastTrue; x++)
                            {
                                Data[y, x] = t[x * 2 + y] / 32.0f + 30;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ScanID = 0;
                Data = null;
                Global.UploadLog(ex.Message);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads the fields in fixed order through importAdapter; any exception leaves Data null
        /// and ScanID 0 and shows a message box, without logging.
        /// </summary>
        public ScanClass(CImportAdapter importAdapter)
        {
            try
            {
                this.ScanDateTime = importAdapter.GetDateTime(0x15);
                this.Comment = importAdapter.GetString(0x100);
                // Three bytes between the comment and the Fossa value are read and discarded to
                // keep the read position aligned.
                importAdapter.ReadByte();
                importAdapter.ReadByte();
                importAdapter.ReadByte();
                this.Fossa = (float)importAdapter.GetInt();
                // Same mapping as the OLE DB constructor: 51 gives -0.5, -25 gives 0.25, 0 gives
                // NaN.
                if (this.Fossa != 0)
                {
                    if (this.Fossa > 0)
                    {
                        this.Fossa = -(this.Fossa - 1) / 100.0f;
                    }
                    else
                    {
                        this.Fossa = -this.Fossa / 100.0f;
                    }
                }
                else
                {
                    this.Fossa = Single.NaN;
                }
                this.MCT = Single.NaN;
                this.Pre = importAdapter.ReadByte() == 1; ;
                this.Pat = importAdapter.ReadByte() == 1; ;
                this.Composite = false;
                // The sample block has a fixed size of 1280 bytes; only its first dataLength * 2
                // bytes are used.
                byte[] t = new byte[2 * 2 * 320];
                importAdapter.Read(t, 0, 2 * 2 * 320);
                this.Listing = importAdapter.GetString(16);
                this.Note = importAdapter.GetString(6);
                // The stored count follows the OLE DB layout, two bytes per column plus three; the
                // check keeps dataLength * 2 within the 1280-byte block, so at most 640 columns.
                int dataLength = (importAdapter.GetInt() - 3) / 2;
                if (dataLength > t.Length / 2)
                {
                    throw new InvalidDataException("Invalid scan data length: " + dataLength);
                }
                if (dataLength >= 0)
                {
                    byte[] st = new byte[dataLength * 2];
                    for (int x = 0; x < dataLength * 2; x++)
                    {
                        st[x] = t[x];
                    }

                    this.SegmentalIndex = 0;
                    int lastSegmentalIndex = 0;
                    for (int x = 0; x < dataLength * 2; x++)
                    {
                        if ((st[x] == 1))
                        {
                            if (this.SegmentalIndex == 0)
                            {
                                this.SegmentalIndex = x / 2;
                            }
                            lastSegmentalIndex = x;
                        }
                    }
                    lastSegmentalIndex /= 2;
                    // Unlike the OLE DB constructor, only a scan without markers reads as
                    // unsegmented; a first marker in columns 1-6 leaves Data null.
                    if (this.SegmentalIndex == 0)
                    {
                        if (dataLength > 6)
                        {
                            Data = new float[2, dataLength];
                            for (int y = 0; y < 2; y++)
                            {
                                for (int x = 0; x < 3; x++)
                                {
                                    Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                                }
                                for (int x = 3; x < dataLength - 3; x++)
                                {
                                    Data[y, x] = (st[(x - 3) * 2 + y] + st[(x - 2) * 2 + y] + st[(x - 1) * 2 + y] + st[x * 2 + y] + st[(x + 1) * 2 + y] + st[(x + 2) * 2 + y] + st[(x + 3) * 2 + y]) / 224.0f + 30;
                                }
                                for (int x = dataLength - 3; x < dataLength; x++)
                                {
                                    Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                                }
                            }
                        }
                    }
                    else if ((this.SegmentalIndex > 6) && ((dataLength - lastSegmentalIndex) > 6))
                    {
                        // Same gap removal as in the OLE DB constructor: gap columns are dropped
                        // and later columns read through nx.
                        dataLength -= (lastSegmentalIndex - this.SegmentalIndex) + 1;
                        Data = new float[2, dataLength];
                        for (int y = 0; y < 2; y++)
                        {
                            for (int x = 0; x < 3; x++)
                            {
                                Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                            }
                            for (int x = 3; x < this.SegmentalIndex - 3; x++)
                            {
                                Data[y, x] = (st[(x - 3) * 2 + y] + st[(x - 2) * 2 + y] + st[(x - 1) * 2 + y] + st[x * 2 + y] + st[(x + 1) * 2 + y] + st[(x + 2) * 2 + y] + st[(x + 3) * 2 + y]) / 224.0f + 30;
                            }
                            for (int x = this.SegmentalIndex - 3; x < this.SegmentalIndex; x++)
                            {
                                Data[y, x] = st[x * 2 + y] / 32.0f + 30;
                            }
                            for (int x = this.SegmentalIndex; x < this.SegmentalIndex + 3; x++)
                            {
                                int nx = (x * 2 + y + (((lastSegmentalIndex - this.SegmentalIndex) + 1) * 2));
                                Data[y, x] = st[nx] / 32.0f + 30;
                            }
                            for (int x = this.SegmentalIndex + 3; x < dataLength - 3; x++)
                            {
                                int nx = (x * 2 + y + (((lastSegmentalIndex - this.SegmentalIndex) + 1) * 2));
                                Data[y, x] = (st[nx - 6] + st[nx - 4] + st[nx - 2] + st[nx] + st[nx + 2] + st[nx + 4] + st[nx + 6]) / 224.0f + 30;
                            }
                            for (int x = dataLength - 3; x < dataLength; x++)
                            {
                                int nx = (x * 2 + y + (((lastSegmentalIndex - this.SegmentalIndex) + 1) * 2));
                                Data[y, x] = st[nx] / 32.0f + 30;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the record constructors, this catch does not call Global.UploadLog.
                this.Data = null;
                this.ScanID = 0;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The length comes first as two bytes, low byte first, and each following byte becomes one
        /// char of the same value.
        /// </summary>
        private string ReadString(Stream fs)
        {
            int l = fs.ReadByte() + fs.ReadByte() * 256;
            byte[] st = new byte[l];
            fs.Read(st, 0, l);
            StringBuilder sb = new StringBuilder(l);
            for (int x = 0; x < l; x++) sb.Append((char)st[x]);
            return sb.ToString();
        }
        /// <summary>
        /// Eight bytes in the form DateTime.ToBinary writes, so the DateTimeKind is restored along
        /// with the ticks.
        /// </summary>
        private DateTime ReadDateTime(Stream fs)
        {
            byte[] d = new byte[8];
            fs.Read(d, 0, d.Length);
            return DateTime.FromBinary(BitConverter.ToInt64(d, 0));
        }
        /// <summary>
        /// The fixed-size readers use BitConverter, which follows the machine's byte order.
        /// </summary>
        private int ReadInt(Stream fs)
        {
            byte[] d = new byte[4];
            fs.Read(d, 0, d.Length);
            return (BitConverter.ToInt32(d, 0));
        }
        private float ReadFloat(Stream fs)
        {
            byte[] d = new byte[4];
            fs.Read(d, 0, d.Length);
            return (BitConverter.ToSingle(d, 0));
        }
        private ulong ReadUInt64(Stream fs)
        {
            byte[] d = new byte[8];
            fs.Read(d, 0, d.Length);
            return (BitConverter.ToUInt64(d, 0));
        }
        private uint ReadUInt32(Stream fs)
        {
            byte[] d = new byte[4];
            fs.Read(d, 0, d.Length);
            return (BitConverter.ToUInt32(d, 0));
        }
        /// <summary>
        /// At end of stream ReadByte's -1 casts to 255.
        /// </summary>
        private byte ReadByte(Stream fs)
        {
            byte d = (byte)fs.ReadByte();
            return d;
        }
        /// <summary>
        /// Reads the layout: date, Comment, Listing, Note, ScannedBy, ScannerSerial, Fossa, MCT, a
        /// flag byte, SegmentalIndex, a value count, then left and right floats for each column.
        /// Samples are taken as stored, without smoothing, and UserComment is not part of the
        /// layout.
        /// </summary>
        public ScanClass(Stream fs)
        {
            try
            {
                this.ScanDateTime = ReadDateTime(fs);
                this.Comment = ReadString(fs);
                this.Listing = ReadString(fs);
                this.Note = ReadString(fs);
                this.ScannedBy = ReadUInt64(fs);
                this.ScannerSerial = ReadUInt32(fs);
                this.Fossa = ReadFloat(fs);
                this.MCT = ReadFloat(fs);
                // Bit 0 is Pre, bit 1 Pat and bit 2 Composite, so 5 means Pre and Composite.
                byte f = ReadByte(fs);                
                this.Pre = (f & 1) > 0;
                this.Pat = (f & 2) > 0;
                this.Composite = (f & 4) > 0;
                this.SegmentalIndex = ReadInt(fs);
                int count = ReadInt(fs);
                // count is the number of floats; each column needs 8 bytes. A count of 300 needs
                // 1200 bytes left; the check runs only on seekable streams.
                if (count < 0 || (fs.CanSeek && count / 2 > (fs.Length - fs.Position) / 8))
                {
                    throw new InvalidDataException("Invalid scan data length: " + count);
                }
                this.Data = new float[2, count / 2];
                for (int j = 0; j < this.Data.Length / 2; j++)
                {
                    this.Data[0, j] = ReadFloat(fs);
                    this.Data[1, j] = ReadFloat(fs);
                }
            }
            catch (Exception ex)
            {
                this.Data = null;
                this.ScanID = 0;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Returns the new scan ID, or 0 in demo mode, on failure, or when the upload returns 0 and
        /// the scan goes to local storage. The local paths need Global.patient to be set.
        /// </summary>
        public ulong Save()
        {
            if (!Global.Demo)
            {
                if (Global.Screening)
                {
                    DBHelper.SQLite.CommandText = "INSERT INTO scans (patID, comment, scanDateTime, fossa, pre, pat, composite, listing, note, scannedBy, data, segmental, scannerSerial, local, btt, userComment) VALUES (@patID, @comment, @scanDateTime, @fossa, @Pre, @Pat, @Composite, @listing, @note, @scannedBy, @data, @SegmentalIndex, @ScannerSerial, 1, @btt, @userComment)";
                    DBHelper.SQLite.ParametersClear();
                    DBHelper.SQLite.ParametersAddWithValue("patID", Global.patient.PatID);
                    DBHelper.SQLite.ParametersAddWithValue("Pre", Pre);
                    DBHelper.SQLite.ParametersAddWithValue("Pat", Pat);
                    DBHelper.SQLite.ParametersAddWithValue("Composite", Composite);
                    DBHelper.SQLite.ParametersAddWithValue("SegmentalIndex", SegmentalIndex);
                    DBHelper.SQLite.ParametersAddWithValue("ScannerSerial", ScannerSerial);
                    DBHelper.SQLite.ParametersAddWithValue("comment", this.Comment);
                    DBHelper.SQLite.ParametersAddWithValue("userComment", this.UserComment);
                    DBHelper.SQLite.ParametersAddWithValue("scanDateTime", this.ScanDateTime);
                    // float.Equals treats NaN as equal to NaN, unlike ==, so this test finds a
                    // missing value and stores NULL.
                    if (!this.Fossa.Equals(Single.NaN))
                    {
                        DBHelper.SQLite.ParametersAddWithValue("fossa", this.Fossa);
                    }
                    else
                    {
                        DBHelper.SQLite.ParametersAddWithValue("fossa", DBNull.Value);
                    }
                    if (!this.MCT.Equals(Single.NaN))
                    {
                        DBHelper.SQLite.ParametersAddWithValue("btt", this.MCT);
                    }
                    else
                    {
                        DBHelper.SQLite.ParametersAddWithValue("btt", DBNull.Value);
                    }
                    DBHelper.SQLite.ParametersAddWithValue("listing", this.Listing);
                    DBHelper.SQLite.ParametersAddWithValue("note", this.Note);
                    DBHelper.SQLite.ParametersAddWithValue("scannedBy", this.ScannedBy);
                    // Buffer.BlockCopy copies the table row by row: 150 columns give 1200 bytes,
                    // the first 600 being the left side.
                    byte[] dataToSave = new byte[this.Data.Length * 4];
                    Buffer.BlockCopy(this.Data, 0, dataToSave, 0, this.Data.Length * 4);
                    DBHelper.SQLite.ParametersAddWithValue("data", dataToSave);
                    DBHelper.SQLite.ExecuteNonQuery();

                    // The ID comes from the last insert on the same helper, so no other insert may
                    // run between these two calls.
                    long scanID = (long)DBHelper.SQLite.GetLastInsert();
                    return ((ulong)scanID);
                }
                else
                {
                    try
                    {
                        // Fossa and BTT go out as three-decimal text in US style, or the text
                        // "null" when not set.
                        R.JsonScanData d = new R.JsonScanData();
                        d.Comment = this.Comment;
                        d.ScanDateTime = this.ScanDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        if (!this.Fossa.Equals(Single.NaN))
                        {
                            d.Fossa = this.Fossa.ToString("0.000", R.USStyle);
                        }
                        else
                        {
                            d.Fossa = "null";
                        }
                        if (!this.MCT.Equals(Single.NaN))
                        {
                            d.BTT = this.MCT.ToString("0.000", R.USStyle);
                        }
                        else
                        {
                            d.BTT = "null";
                        }
                        d.Pre = this.Pre ? 1 : 0;
                        d.Pat = this.Pat ? 1 : 0;
                        d.Composite = this.Composite ? 1 : 0;
                        d.Listing = this.Listing;
                        d.Note = this.Note;
                        d.ScannedBy = this.ScannedBy;
                        d.SetData(this.Data);
                        d.Segmental = this.SegmentalIndex;
                        d.ScannerSerial = this.ScannerSerial;
                        // The cell for today is the weekday number plus 49: Sunday maps to 49 and
                        // Saturday to 55.
                        int cell = ((int)DateTime.Now.DayOfWeek) + 49;
                        if (!this.Composite)
                        {
                            if (this.Data.Length > 0)
                            {
                                // A post scan sets today's cell to 2 and marks today's pre scans
                                // of the patient as PreWhenPost; a pre scan sets 1 only when the
                                // cell is still 0, so it never lowers a 2. This happens before the
                                // save, whatever its result.
                                if (!this.Pre)
                                {
                                    Global.patient.color8Week[cell] = 2;
                                    for (int i = 0; i < Global.patient.Scans.Count; i++)
                                    {
                                        if ((Global.patient.Scans[i].ScanDateTime.Date == DateTime.Now.Date) && Global.patient.Scans[i].Pre)
                                        {
                                            Global.patient.Scans[i].PreWhenPost = true;
                                        }
                                    }
                                }
                                else if (Global.patient.color8Week[cell] == 0)
                                {
                                    Global.patient.color8Week[cell] = 1;
                                }
                            }
                        }

                        // LastUpdate is reset before saving and is also the value written to a new
                        // local patient row below.
                        Global.patient.LastUpdate = DateTime.MinValue;
                        ulong scanID = R.SaveScan(d, Global.patient.PatID);
                        // A returned ID of 0 switches the whole program into screening mode for
                        // later saves and stores this scan in the local database.
                        if (scanID == 0)
                        {
                            MessageBox.Show("Entering Screening Mode - Saving scan locally");                            
                            Global.Screening = true;
                            DBHelper.SQLite.CommandText = "SELECT patID FROM patients WHERE patID=@patID";
                            DBHelper.SQLite.ParametersClear();
                            DBHelper.SQLite.ParametersAddWithValue("patID", Global.patient.PatID);
                            // The patient row is inserted only if the local table has no row with
                            // this patID, so a repeated fallback does not duplicate it.
                            if (DBHelper.SQLite.ExecuteScalar() == null)
                            {
                                DBHelper.SQLite.CommandText = "INSERT INTO patients (patID, clinicID, lName, fName, userID, email, listing, frequency, diagnosis, symptoms, reevalFrequency, reevalDate, doctor, technician, local, cervicalScanStart, lastUpdate) VALUES (@patID, @clinicID, @lName, @fName, @userID, @email, @listing, @frequency, @diagnosis, @symptoms, @reevalFrequency, @reevalDate, @doctor, @technician, 1, @CSSP, @lastUpdate)";
                                DBHelper.SQLite.ParametersClear();
                                DBHelper.SQLite.ParametersAddWithValue("patID", Global.patient.PatID);
                                DBHelper.SQLite.ParametersAddWithValue("clinicID", Global.patient.ClinicID);
                                DBHelper.SQLite.ParametersAddWithValue("lName", Global.patient.LName);
                                DBHelper.SQLite.ParametersAddWithValue("fName", Global.patient.FName);
                                DBHelper.SQLite.ParametersAddWithValue("userID", Global.patient.UserID);
                                DBHelper.SQLite.ParametersAddWithValue("email", Global.patient.Email);
                                DBHelper.SQLite.ParametersAddWithValue("listing", Global.patient.Listing);
                                DBHelper.SQLite.ParametersAddWithValue("frequency", Global.patient.Frequency);
                                DBHelper.SQLite.ParametersAddWithValue("diagnosis", Global.patient.Diagnosis);
                                DBHelper.SQLite.ParametersAddWithValue("symptoms", Global.patient.Symptoms);
                                DBHelper.SQLite.ParametersAddWithValue("reevalFrequency", Global.patient.ReevalFreq);
                                DBHelper.SQLite.ParametersAddWithValue("reevalDate", Global.patient.ReevalDate);
                                DBHelper.SQLite.ParametersAddWithValue("doctor", Global.patient.Doctor);
                                DBHelper.SQLite.ParametersAddWithValue("technician", Global.patient.Tech);
                                DBHelper.SQLite.ParametersAddWithValue("CSSP", Global.patient.CSSP);
                                DBHelper.SQLite.ParametersAddWithValue("lastUpdate", Global.patient.LastUpdate);
                                DBHelper.SQLite.ExecuteNonQuery();
                            }

                            DBHelper.SQLite.CommandText = "INSERT INTO scans (patID, comment, scanDateTime, fossa, pre, pat, composite, listing, note, scannedBy, data, segmental, scannerSerial, local, btt, userComment) VALUES (@patID, @comment, @scanDateTime, @fossa, @Pre, @Pat, @Composite, @listing, @note, @scannedBy, @data, @SegmentalIndex, @ScannerSerial, 1, @btt, @userComment)";
                            DBHelper.SQLite.ParametersClear();
                            DBHelper.SQLite.ParametersAddWithValue("patID", Global.patient.PatID);
                            DBHelper.SQLite.ParametersAddWithValue("Pre", Pre);
                            DBHelper.SQLite.ParametersAddWithValue("Pat", Pat);
                            DBHelper.SQLite.ParametersAddWithValue("Composite", Composite);
                            DBHelper.SQLite.ParametersAddWithValue("SegmentalIndex", SegmentalIndex);
                            DBHelper.SQLite.ParametersAddWithValue("ScannerSerial", ScannerSerial);
                            DBHelper.SQLite.ParametersAddWithValue("comment", this.Comment);
                            DBHelper.SQLite.ParametersAddWithValue("userComment", this.UserComment);
                            DBHelper.SQLite.ParametersAddWithValue("scanDateTime", this.ScanDateTime);
                            if (!this.Fossa.Equals(Single.NaN))
                            {
                                DBHelper.SQLite.ParametersAddWithValue("fossa", this.Fossa);
                            }
                            else
                            {
                                DBHelper.SQLite.ParametersAddWithValue("fossa", DBNull.Value);
                            }
                            if (!this.MCT.Equals(Single.NaN))
                            {
                                DBHelper.SQLite.ParametersAddWithValue("btt", this.MCT);
                            }
                            else
                            {
                                DBHelper.SQLite.ParametersAddWithValue("btt", DBNull.Value);
                            }
                            DBHelper.SQLite.ParametersAddWithValue("listing", this.Listing);
                            DBHelper.SQLite.ParametersAddWithValue("note", this.Note);
                            DBHelper.SQLite.ParametersAddWithValue("scannedBy", this.ScannedBy);
                            byte[] dataToSave = new byte[this.Data.Length * 4];
                            Buffer.BlockCopy(this.Data, 0, dataToSave, 0, this.Data.Length * 4);
                            DBHelper.SQLite.ParametersAddWithValue("data", dataToSave);
                            DBHelper.SQLite.ExecuteNonQuery();
                        }
                        // After the local fallback this still returns 0, not the local row's ID.
                        return scanID;
                    }
                    catch (Exception ex)
                    {
                        Global.UploadLog(ex.Message);
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds a one-line label: date and time, then flags, listing, comments and the Fossa and
        /// MCT readings.
        /// </summary>
        public string GetDetailString()
        {
            if (this.Normal)
            {
                return "Normal example";
            }
            string t = this.ScanDateTime.ToShortDateString() + " " + this.ScanDateTime.ToShortTimeString();
            // Flags are added only when Data has values; a composite scan shows CMP and no Pre or
            // Post.
            if (this.Data.Length > 0)
            {
                if (this.Composite)
                {
                    t = t + " CMP";
                }
                if (this.Pat)
                {
                    t = t + " PAT";
                }
                if (!this.Composite)
                {
                    if (this.Pre)
                        t = t + " Pre";
                    else
                        t = t + " Post";
                }
            }
            if (this.Listing != "")
            {
                t = t + " L:" + this.Listing;
            }
            if (this.Comment != "")
            {
                t = t + " C:" + this.Comment;
            }
            if (this.UserComment != "")
            {
                t = t + " U:" + this.UserComment;
            }
            // The sign picks the side letter and TempStr gets the magnitude: Fossa -0.25 adds "
            // F:" plus TempStr(0.25) and "R".
            if (!this.Fossa.Equals(Single.NaN))
            {
                if (this.Fossa < 0)
                {
                    t = t + " F:" + Global.TempStr(-this.Fossa, true, "0.00") + "R";
                }
                else
                {
                    t = t + " F:" + Global.TempStr(this.Fossa, true, "0.00") + "L";
                }
            }
            if (!this.MCT.Equals(Single.NaN))
            {
                if (this.MCT < 0)
                {
                    t = t + " M:" + Global.TempStr(-this.MCT, true, "0.00") + "R";
                }
                else
                {
                    t = t + " M:" + Global.TempStr(this.MCT, true, "0.00") + "L";
                }
            }
            return t;
        }
        /// <summary>
        /// Shows minimum, maximum and mean for the left side, the left-minus-right difference and
        /// the right side, in that order; Data must not be null.
        /// </summary>
        public string GetStatString()
        {
            if (this.Data.Length > 0)
            {
                string s = "";
                float min, max, mean;
                this.GetStats(0, out min, out max, out mean);
                s = String.Format("L˅:{0:0.00} L˄:{1:0.00} L↔:{2:0.00} ", min, max, mean);
                this.GetStats(2, out min, out max, out mean);
                // The difference shows its magnitude with R for a negative value and L otherwise.
                s += String.Format("D˅:{0}{1:0.00} D˄:{2}{3:0.00} D↔:{4}{5:0.00} ", min < 0 ? "R" : "L", Math.Abs(min), max < 0 ? "R" : "L", Math.Abs(max), mean < 0 ? "R" : "L", Math.Abs(mean));
                this.GetStats(1, out min, out max, out mean);
                s += String.Format("R˅:{0:0.00} R˄:{1:0.00} R↔:{2:0.00} ", min, max, mean);
                return s;
            }
            return "No Scan";
        }
        /// <summary>
        /// part 0 reads the left row, 1 the right row, and 2 left minus right.
        /// </summary>
        private void GetStats(int part, out float min, out float max, out float mean)
        {
            max = Single.MinValue;
            min = Single.MaxValue;
            mean = 0;
            if (part < 2)
            {
                for (int x = 0; x < Data.Length / 2; x++)
                {
                    max = Math.Max(max, Data[part, x]);
                    min = Math.Min(min, Data[part, x]);
                    mean += Data[part, x];
                }
            }
            else
            {
                for (int x = 0; x < Data.Length / 2; x++)
                {
                    max = Math.Max(max, Data[0, x] - Data[1, x]);
                    min = Math.Min(min, Data[0, x] - Data[1, x]);
                    mean += Data[0, x] - Data[1, x];
                }
            }
            // The divisor is integer division. Data.Length / 2 is the column count, so 150
            // columns divide by 150.
            mean /= Data.Length / 2;
            // Without SI units values are scaled by 9/5, and only temperatures get +32, since a
            // difference has no offset: 30 becomes 86 and a difference of 0.5 becomes 0.9.
            if (!Global.Settings.SI)
            {
                max *= 9.0f / 5.0f;
                min *= 9.0f / 5.0f;
                mean *= 9.0f / 5.0f;
                if (part < 2)
                {
                    max += 32;
                    min += 32;
                    mean += 32;
                }
            }
        }

        /// <summary>
        /// Runs once; later changes to Data are not picked up while DeltaDTData is set.
        /// </summary>
        private void CalcDeltaDT()
        {
            if (DeltaDTData == null)
            {
                DeltaDTData = new float[2, Data.Length / 2];
                DeltaDTAverage = new float[2];
                for (int y = 0; y < 2; y++)
                {
                    for (int x = 0; x < Data.Length / 2; x++)
                    {
                        DeltaDTAverage[y] += Data[y, x];
                    }
                    DeltaDTAverage[y] /= Data.Length / 2;
                    for (int x = 0; x < Data.Length / 2; x++)
                    {
                        DeltaDTData[y, x] = Data[y, x] - DeltaDTAverage[y];
                    }
                }
            }
        }

        /// <summary>
        /// Fills a bar with rounded ends: each end is half an ellipse h/2 wide, so it reaches h/4
        /// beyond the straight top edge, and FillPath closes the bottom.
        /// </summary>
        private void DrawCurvedRectangle(Graphics g, Brush b, float x, float y, float w, float h)
        {
            GraphicsPath wBar = new GraphicsPath();
            wBar.AddArc(x + w - (h / 2), y, h / 2, h, 270, 180);
            wBar.AddArc(x, y, h / 2, h, 90, 180);
            wBar.AddLine(x + h / 4, y, x + w - h / 4, y);
            g.FillPath(b, wBar);
        }

        /// <summary>
        /// Rounded on the left and cut straight on the right, with an arrow near the straight end.
        /// </summary>
        private void DrawRightFlatCurvedRectangle(Graphics g, Brush b, Pen p, float x, float y, float w, float h)
        {
            GraphicsPath wBar = new GraphicsPath();
            wBar.AddLine(x+w, y, x+w, y+h);
            wBar.AddArc(x, y, h / 2, h, 90, 180);
            wBar.AddLine(x + h / 4, y, x + w - h / 4, y);
            g.FillPath(b, wBar);
            // The two lines meet at x + w - h/2 halfway down, forming an arrow that points right.
            g.DrawLine(p, x+w-(h/2), y+(h/2), x+w-h, y);
            g.DrawLine(p, x+w-(h/2), y+(h/2), x+w-h, y+h);
        }
        /// <summary>
        /// Mirror of the right-flat bar: the straight end is on the left and the arrow points left,
        /// with its tip at x + h/2.
        /// </summary>
        private void DrawLeftFlatCurvedRectangle(Graphics g, Brush b, Pen p, float x, float y, float w, float h)
        {
            GraphicsPath wBar = new GraphicsPath();
            wBar.AddArc(x + w - (h / 2), y, h / 2, h, 270, 180);
            wBar.AddLine(x, y + h, x, y);
            wBar.AddLine(x + h / 4, y, x + w - h / 4, y);
            g.FillPath(b, wBar);
            g.DrawLine(p, x+(h/2), y+(h/2), x+h, y);
            g.DrawLine(p, x+(h/2), y+(h/2), x+h, y + h);
        }

        /// <summary>
        /// Picks the colour band by value, with a as opacity from 0 to 1: 0.6 falls in the moderate
        /// band, 0.29 in normal. The caller owns and disposes the returned brush.
        /// </summary>
        public Brush DeltaBarColor(float t, float a)
        {
            if (t >= 0.8)
            {
                return new SolidBrush(Color.FromArgb((int)(a * 255), Global.Settings.ColorBarGraphDeltaSevere));
            }
            else if (t >= 0.5)
            {
                return new SolidBrush(Color.FromArgb((int)(a * 255), Global.Settings.ColorBarGraphDeltaModerate));
            }
            else if (t >= 0.3)
            {
                return new SolidBrush(Color.FromArgb((int)(a * 255), Global.Settings.ColorBarGraphDeltaMild));
            }
            else
            {
                return new SolidBrush(Color.FromArgb((int)(a * 255), Global.Settings.ColorBarGraphDeltaNormal));
            }
        }
        /// <summary>
        /// Centres the text between l1 and l2: with 0 and 200 and a 50-wide string it starts at 75.
        /// </summary>
        public static void DrawStringCenter(Graphics g, Font f, Brush b, string s, float l1, float l2, float t)
        {
            g.DrawString(s, f, b, (l2 + l1 - g.MeasureString(s, f).Width)/2.0f, t);
        }
        /// <summary>
        /// Returns the title height, measured with the final title font; DrawScan uses it to move
        /// the bars below the legend.
        /// </summary>
        public float DrawBarGraphLegend(Graphics g, float x, float y, float w, float fsTitle, float fsLegend, bool Delta)
        {
            Font fT = new Font("Microsoft Sans Serif", fsTitle, FontStyle.Bold);
            Font fL = new Font("Microsoft Sans Serif", fsLegend, FontStyle.Bold);
            String n1 = "0-0.3";
            String n2 = "0.3-0.5";
            String n3 = "0.5-0.8";
            String n4 = "0.8+";
            // Without SI units the band limits are the SI limits times 9/5: 0.3 becomes 0.54, 0.5
            // becomes 0.9 and 0.8 becomes 1.44.
            if (!Global.Settings.SI)
            {
                n1 = "0-0.54";
                n2 = "0.54-0.9";
                n3 = "0.9-1.44";
                n4 = "1.44+";
            }
            if (Delta)
            {
                // Both fonts shrink in small steps until the row of band words, and the row of
                // band limits, each plus half the title width, fit within half of w.
                while (((g.MeasureString(Global.Settings.WordBarGraphNormal, fL).Width + g.MeasureString(Global.Settings.WordBarGraphMild, fL).Width + g.MeasureString(Global.Settings.WordBarGraphModerate, fL).Width + g.MeasureString(Global.Settings.WordBarGraphSevere, fL).Width + g.MeasureString(Global.Settings.WordBarGraphDelta, fT).Width / 2) > w / 2)
                    || (g.MeasureString(n1, fL).Width + g.MeasureString(n2, fL).Width + g.MeasureString(n3, fL).Width + g.MeasureString(n4, fL).Width + g.MeasureString(Global.Settings.WordBarGraphDelta, fT).Width / 2) > w / 2)
                {
                    fsTitle -= 0.075f;
                    fsLegend -= 0.05f;
                    fT.Dispose();
                    fT = new Font("Microsoft Sans Serif", fsTitle, FontStyle.Bold);
                    fL.Dispose();
                    fL = new Font("Microsoft Sans Serif", fsLegend, FontStyle.Bold);
                }
                
                DrawStringCenter(g, fT, Brushes.Blue, "DELTA-T", x, x + w, y);
                // Moving y by half the height difference centres the smaller legend row against
                // the title row.
                y += (g.MeasureString("T", fT).Height - g.MeasureString("T", fL).Height) / 2;
                float dx, xt = x;
                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaNormal), xt, y, dx = g.MeasureString(Global.Settings.WordBarGraphNormal, fL).Width, g.MeasureString("T", fL).Height);
                g.DrawString(Global.Settings.WordBarGraphNormal, fL, Brushes.Black, xt, y);
                xt += dx;

                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaMild), xt, y, dx = g.MeasureString(Global.Settings.WordBarGraphMild, fL).Width, g.MeasureString("T", fL).Height);
                g.DrawString(Global.Settings.WordBarGraphMild, fL, Brushes.Black, xt, y);
                xt += dx;

                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaModerate), xt, y, dx = g.MeasureString(Global.Settings.WordBarGraphModerate, fL).Width, g.MeasureString("T", fL).Height);
                g.DrawString(Global.Settings.WordBarGraphModerate, fL, Brushes.Black, xt, y);
                xt += dx;

                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaSevere), xt, y, g.MeasureString(Global.Settings.WordBarGraphSevere, fL).Width, g.MeasureString("T", fL).Height);
                g.DrawString(Global.Settings.WordBarGraphSevere, fL, Brushes.Black, xt, y);

                // Band words run rightwards from x; the limits are placed from the right edge
                // leftwards, starting with the highest band.
                xt = x + w - (dx = g.MeasureString(n4, fL).Width);
                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaSevere), xt, y, dx, g.MeasureString("T", fL).Height);
                g.DrawString(n4, fL, Brushes.Black, xt, y);

                xt -= (dx = g.MeasureString(n3, fL).Width);
                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaModerate), xt, y, dx, g.MeasureString("T", fL).Height);
                g.DrawString(n3, fL, Brushes.Black, xt, y);

                xt -= (dx = g.MeasureString(n2, fL).Width);
                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaMild), xt, y, dx, g.MeasureString("T", fL).Height);
                g.DrawString(n2, fL, Brushes.Black, xt, y);

                xt -= (dx = g.MeasureString(n1, fL).Width);
                g.FillRectangle(new SolidBrush(Global.Settings.ColorBarGraphDeltaNormal), xt, y, dx, g.MeasureString("T", fL).Height);
                g.DrawString(n1, fL, Brushes.Black, xt, y);
            }
            else
            {
                DrawStringCenter(g, fT, Brushes.Blue, "DT", x, x + w, y);
            }
            float h = g.MeasureString("T", fT).Height;
            fT.Dispose();
            fL.Dispose();
            return h;
        }

        /// <summary>
        /// Draws the chart resource as large as it fits in the box, keeping its aspect and centring
        /// it.
        /// </summary>
        public void DrawChart(Graphics g, float x, float y, float w, float h)
        {
            float aspect = (float)Ralmetra.Properties.Resources.chart.Width / (float)Ralmetra.Properties.Resources.chart.Height;
            float rw = w;
            float rh = h;
            // A box wider than the image keeps the height and narrows the width, otherwise the
            // width stays: a 400 x 200 image in a 300 x 300 box is drawn 300 x 150, starting 75
            // below y.
            if ((w / h) > aspect)
            {
                rw = aspect * rh;
            }
            else
            {
                rh = rw / aspect;
            }
            g.DrawImage(Ralmetra.Properties.Resources.chart, x + (w - rw) / 2, y + (h - rh) / 2, rw, rh);
        }
        /// <summary>
        /// Same as the full overload, discarding the drawn area.
        /// </summary>
        public float DrawScan(ViewType st, Pen p, Graphics g, int len, float x, float y, float w, float h, bool lines = false, bool deltaDT = false, bool history = false, float totalX = 0, float totalW = 0, bool clip = true, bool drawBargraphLegend = false, float alpha = 1.0f)
        {
            RectangleF dummy;
            return DrawScan(st, p, g, len, x, y, w, h, lines, deltaDT, history, totalX, totalW, clip, drawBargraphLegend, alpha, out dummy);
        }
        /// <summary>
        /// Draws the scan into (x, y, w, h) and returns the height, measured from y, that the bar
        /// graph legend took (0 without a legend). area is the rectangle the graph itself uses.
        /// Line views put column j at y + j * 2h / (len - 2), the scale of ViewScans' CountToPixel
        /// and of the break lines; a len of 2 or less uses this scan's own Length. Left, Right and
        /// DT (both sides) map DTMin..DTMax across w, and Delta maps right minus left over -2..2,
        /// as the live scan chart and Congruence do. For line views totalX and totalW are added to
        /// the trace as pixel offsets across and down: ViewScans passes its drag offsets there and
        /// every other line caller passes 0. Bar views draw the legend across totalX..totalX +
        /// totalW, or x..x + w when totalW is 0, and the bars below it.
        /// </summary>
        public float DrawScan(ViewType st, Pen p, Graphics g, int len, float x, float y, float w, float h, bool lines, bool deltaDT, bool history, float totalX, float totalW, bool clip, bool drawBargraphLegend, float alpha, out RectangleF area)
        {
            // The alpha fraction as a 0-255 value for the Color.FromArgb calls below.
            int a = (int)(alpha * 255);
            if (st == ViewType.BarDelta || st == ViewType.BarDT)
            {
                float top = 0;
                if (drawBargraphLegend)
                {
                    // The 0.9 trims the title font's spacing, as ViewScans does for its own legend.
                    top = DrawBarGraphLegend(g, totalW > 0 ? totalX : x, y, totalW > 0 ? totalW : w, 24, 16, st == ViewType.BarDelta) * 0.9f;
                }
                // Bars are computed once and reused; BarsDelta and BarsDT must exist before the
                // selection below.
                CalcBars();
                float[,] bars = (st == ViewType.BarDelta) ? BarsDelta : BarsDT;
                // The graph keeps the spine picture's aspect, centred across and placed right
                // under the legend.
                float iw = w, ih = h - top;
                // With no legend, an 800 x 600 box is wider than 0.9833, so the graph becomes
                // about 590 x 600 and starts 105 from x.
                if (iw / ih > aspectImage)
                {
                    iw = ih * aspectImage;
                }
                else
                {
                    ih = iw / aspectImage;
                }
                area = new RectangleF(x + (w - iw) / 2, y + top, iw, ih);
                // A 7-bar scan has cervical bars only, so only the top CervicalZoomFactor of the
                // spine is shown, stretched to the full height.
                float zoom = (bars.GetLength(1) == 7) ? Global.Settings.CervicalZoomFactor : 1.0f;
                // The alternative image belongs to the ViewScans window; history cells leave it out.
                if (!history && Global.Settings.AltSpine != null)
                {
                    g.DrawImage(Global.Settings.AltSpine, area, new RectangleF(0, 0, Global.Settings.AltSpine.Width, Global.Settings.AltSpine.Height * zoom), GraphicsUnit.Pixel);
                }
                // cx is the centre line of the graph; left bars grow leftwards from it and right
                // bars rightwards.
                float cx = area.X + iw / 2;
                using (Pen pa = new Pen(Color.FromArgb(a, p.Color), p.Width))
                using (Brush dtBrush = new SolidBrush(Color.FromArgb(a, Global.Settings.ColorBarGraphDT)))
                {
                    for (int i = 0; i < bars.GetLength(1); i++)
                    {
                        // Segmental scans have no samples for the thoracic bars 7-18.
                        if ((this.SegmentalIndex > 0) && (i >= 7) && (i < 19))
                        {
                            continue;
                        }
                        float bt, bh;
                        // Bar tops come from the group constants: bar 2 starts at 0.00556 + 2 *
                        // 0.02571 ≈ 0.0570 of the height, and bar 20 at 0.69562 + 0.05142 ≈
                        // 0.7470.
                        if (i < 7)
                        {
                            bt = BarGraphCO + i * BarGraphCS;
                            bh = BarGraphCH;
                        }
                        else if (i < 19)
                        {
                            bt = BarGraphTO + (i - 7) * BarGraphTS;
                            bh = BarGraphTH;
                        }
                        else
                        {
                            bt = BarGraphLO + (i - 19) * BarGraphLS;
                            bh = BarGraphLH;
                        }
                        // Dividing by zoom stretches the cervical bars with the image: with a zoom
                        // of 0.25 a top at 0.057 lands at 0.228 of the height.
                        bt = area.Y + bt / zoom * ih;
                        bh = bh / zoom * ih;
                        for (int side = 0; side < 2; side++)
                        {
                            float v = bars[side, i];
                            float f;
                            if (st == ViewType.BarDelta)
                            {
                                if ((v <= 0) && !Global.Settings.Show00Bars)
                                {
                                    continue;
                                }
                                // Same ±2 degree scale as the delta line graph.
                                f = v / 2.0f;
                            }
                            else
                            {
                                // A DT bar of 0 had no samples.
                                if (v == 0)
                                {
                                    continue;
                                }
                                // A DT bar's fraction is its place in DTMin..DTMax: with 30 and
                                // 36, 33 gives 0.5, and 29 gives 0, the shortest bar.
                                f = Math.Max(0, (v - Global.Settings.DTMin) / (Global.Settings.DTMax - Global.Settings.DTMin));
                            }
                            // Delta bars get a new brush for each value's colour band and dispose
                            // it after drawing; DT bars share dtBrush.
                            Brush b = (st == ViewType.BarDelta) ? DeltaBarColor(v, alpha) : dtBrush;
                            // side 0 is drawn as the left bar.
                            DrawBar(g, b, pa, cx, BarGraphCenter * iw, bt, bh, BarGraphMinWidth * iw, BarGraphWidth * iw, f, side == 0, clip);
                            if (st == ViewType.BarDelta)
                            {
                                b.Dispose();
                            }
                        }
                    }
                }
                return top;
            }

            // Line views fill the whole box and return 0.
            area = new RectangleF(x, y, w, h);
            if (len <= 2)
            {
                len = Length;
            }
            // Rows are spaced so the last drawn row lands at y + h: 150 columns give Length 300
            // and dy = 2h / 298 = h / 149, so column 149 sits at the bottom.
            float dy = 2 * h / (len - 2);
            // totalX shifts the trace across and totalW shifts it down.
            float ox = x + totalX, oy = y + totalW;
            bool delta = (st == ViewType.Delta);
            Region oldClip = null;
            // The old clip is kept and restored after drawing, so clipping here does not leak into
            // the caller's Graphics.
            if (clip)
            {
                oldClip = g.Clip;
                g.SetClip(area, CombineMode.Intersect);
            }
            if (lines)
            {
                if (delta)
                {
                    // Half-degree lines with the zero line in the centre, as on the scan screen.
                    using (Pen other = new Pen(Global.Settings.ColorOtherLines))
                    using (Pen center = new Pen(Global.Settings.ColorCenterLine))
                    {
                        // Seven lines from -1.5 to 1.5 in half-degree steps; k = 0 falls at w/2
                        // and uses the centre colour.
                        for (int k = -3; k <= 3; k++)
                        {
                            float lx = x + ValueToX(k * 0.5f, true, w);
                            g.DrawLine(k == 0 ? center : other, lx, y, lx, y + h);
                        }
                    }
                }
                else
                {
                    // One line per whole degree inside DTMin..DTMax.
                    using (Pen other = new Pen(Global.Settings.ColorOtherDTLines))
                    {
                        // With DTMin 28.5 and DTMax 36 the lines fall at 29 to 35.
                        for (float t = (float)Math.Floor(Global.Settings.DTMin) + 1; t < Global.Settings.DTMax; t++)
                        {
                            float lx = x + ValueToX(t, false, w);
                            g.DrawLine(other, lx, y, lx, y + h);
                        }
                    }
                }
            }
            using (Pen pa = new Pen(Color.FromArgb(a, p.Color), p.Width))
            using (Pen offScale = new Pen(Color.FromArgb(a, Global.Settings.ColorOffScale), p.Width))
            {
                if (delta)
                {
                    // Row -1 asks DrawTrace for right minus left.
                    DrawTrace(g, pa, offScale, -1, x, w, ox, oy, dy, clip);
                }
                else
                {
                    // Left and Right draw their own side; DT and the other line views draw both.
                    int first = (st == ViewType.Right) ? 1 : 0;
                    int last = (st == ViewType.Left) ? 0 : 1;
                    // The DeltaDT fills are drawn first so the traces lie on top of them.
                    if (deltaDT)
                    {
                        DrawDeltaDT(g, pa.Color, first, last, a, x, w, ox, oy, dy, clip);
                    }
                    for (int row = first; row <= last; row++)
                    {
                        DrawTrace(g, pa, offScale, row, x, w, ox, oy, dy, clip);
                    }
                }
            }
            if (clip)
            {
                g.Clip = oldClip;
                oldClip.Dispose();
            }
            // Line views use no legend height.
            return 0;
        }

        /// <summary>
        /// Delta values map -2..2 across w and temperatures DTMin..DTMax, relative to the panel's
        /// left edge.
        /// </summary>
        private float ValueToX(float v, bool delta, float w)
        {
            // Delta 0 maps to w/2 and 1 to 0.75w; with DTMin 30 and DTMax 36, 33 maps to w/2.
            if (delta)
            {
                return (v + 2) / 4 * w;
            }
            return (v - Global.Settings.DTMin) / (Global.Settings.DTMax - Global.Settings.DTMin) * w;
        }

        /// <summary>
        /// Columns from SegmentalIndex on are drawn after a gap, starting at the row after the
        /// last column, which is where ViewScans reads them back.
        /// </summary>
        private int DrawPosition(int column)
        {
            // With 100 columns and SegmentalIndex 40, column 40 is drawn at row 100 and column 99
            // at row 159, leaving rows 40-99 empty; with Length 320, dy = 2h / 318 puts row 159 at
            // the bottom.
            if ((this.SegmentalIndex > 0) && (column >= this.SegmentalIndex))
            {
                return column + Data.GetLength(1) - this.SegmentalIndex;
            }
            return column;
        }

        /// <summary>
        /// Row -1 draws right minus left. With clip, points beyond the panel are held at its edge
        /// and the segments touching them use the off-scale pen. The line is not joined across a
        /// segmental break.
        /// </summary>
        private void DrawTrace(Graphics g, Pen p, Pen offScale, int row, float x, float w, float ox, float oy, float dy, bool clip)
        {
            // px, py and pOff hold the previous point so each segment can be drawn from it.
            float px = 0, py = 0;
            bool pOff = false;
            for (int j = 0; j < Data.GetLength(1); j++)
            {
                // Right minus left here, the reverse of the left-minus-right difference GetStats
                // reports.
                float v = (row < 0) ? Data[1, j] - Data[0, j] : Data[row, j];
                float sx = ox + ValueToX(v, row < 0, w);
                float sy = oy + DrawPosition(j) * dy;
                bool off = clip && ((sx < x) || (sx > x + w));
                if (off)
                {
                    sx = Math.Max(x, Math.Min(x + w, sx));
                }
                // No segment is drawn into column 0 or into the first column after the break.
                if ((j > 0) && (j != this.SegmentalIndex))
                {
                    g.DrawLine((off || pOff) ? offScale : p, px, py, sx, sy);
                }
                px = sx;
                py = sy;
                pOff = off;
            }
        }

        /// <summary>
        /// The Delta-DT hybrid: each column is filled from the side's average temperature out to
        /// its reading, in the cold or hot colour of the highest LevelDeltaDT reached. With
        /// DeltaDTLines the average itself is drawn as a thin line in the scan's colour.
        /// </summary>
        private void DrawDeltaDT(Graphics g, Color lineColor, int first, int last, int a, float x, float w, float ox, float oy, float dy, bool clip)
        {
            CalcDeltaDT();
            // One brush per colour class and level, built from Settings.ColorDeltaDT with this
            // scan's alpha; those settings entries must be SolidBrushes for the cast to work.
            Brush[,] brushes = new Brush[2, 5];
            for (int c = 0; c < 2; c++)
            {
                for (int k = 0; k < 5; k++)
                {
                    brushes[c, k] = new SolidBrush(Color.FromArgb(a, ((SolidBrush)Global.Settings.ColorDeltaDT[c, k]).Color));
                }
            }
            for (int row = first; row <= last; row++)
            {
                // The average's position is clamped like the samples, so fills stay inside the
                // panel when clip is on.
                float ax = ox + ValueToX(DeltaDTAverage[row], false, w);
                if (clip)
                {
                    ax = Math.Max(x, Math.Min(x + w, ax));
                }
                for (int j = 0; j < Data.GetLength(1); j++)
                {
                    float d = DeltaDTData[row, j];
                    // Class 1 is at or above the side's average and 0 below it. k drops from 4
                    // while that level's threshold exceeds |d|: with thresholds 0, 0.5, 1, 1.5, 2
                    // and |d| = 1.2 it stops at 2.
                    int c = (d >= 0) ? 1 : 0;
                    int k = 4;
                    while ((k > 0) && (Global.Settings.LevelDeltaDT[c, k] > Math.Abs(d)))
                    {
                        k--;
                    }
                    float sx = ox + ValueToX(Data[row, j], false, w);
                    if (clip)
                    {
                        sx = Math.Max(x, Math.Min(x + w, sx));
                    }
                    // Each fill is one row tall and centred on the sample's row, running between
                    // the average and the sample.
                    g.FillRectangle(brushes[c, k], Math.Min(ax, sx), oy + (DrawPosition(j) - 0.5f) * dy, Math.Abs(sx - ax), dy);
                }
                if (Global.Settings.DeltaDTLines)
                {
                    using (Pen avg = new Pen(lineColor))
                    {
                        // The average line runs from the top to the last drawn row, across any
                        // segmental gap.
                        g.DrawLine(avg, ax, oy, ax, oy + DrawPosition(Data.GetLength(1) - 1) * dy);
                    }
                }
            }
            foreach (Brush b in brushes)
            {
                b.Dispose();
            }
        }

        /// <summary>
        /// One bar beside the centre line cx, gap from it: left bars grow leftwards, right bars
        /// rightwards. f is the value as a fraction of the full bar. With clip, a bar past full
        /// length stops there with a flat outer end and an arrow pointing outwards.
        /// </summary>
        private void DrawBar(Graphics g, Brush b, Pen p, float cx, float gap, float top, float height, float minWidth, float maxWidth, float f, bool left, bool clip)
        {
            // Only a clipped bar past full length is shortened; without clip an f above 1 draws a
            // bar longer than maxWidth.
            bool offScale = clip && (f > 1);
            // The width grows from minWidth at f = 0 to maxWidth at f = 1, never below height / 2:
            // with 10 and 100, f = 0.5 gives 55.
            float bw = offScale ? maxWidth : Math.Max(minWidth + (maxWidth - minWidth) * f, height / 2);
            float bx = left ? cx - gap - bw : cx + gap;
            if (!offScale)
            {
                DrawCurvedRectangle(g, b, bx, top, bw, height);
            }
            else if (left)
            {
                DrawLeftFlatCurvedRectangle(g, b, p, bx, top, bw, height);
            }
            else
            {
                DrawRightFlatCurvedRectangle(g, b, p, bx, top, bw, height);
            }
        }
        /// <summary>
        /// Runs once; later changes to Data or to CenterBarGraph are not picked up while BarsDelta
        /// is set.
        /// </summary>
        public void CalcBars()
        {
            if (BarsDelta == null)
            {
                int x;
                // Centring subtracts the mean left-minus-right difference, so a constant offset
                // between sides gives no delta bars.
                if (Global.Settings.CenterBarGraph)
                {
                    deltaAvg = 0;
                    for (x = 0; x < Data.Length / 2; x++)
                    {
                        deltaAvg += Data[0, x] - Data[1, x];
                    }
                    deltaAvg /= Data.Length / 2;
                }
                else
                {
                    deltaAvg = 0;
                }
                // Full and segmental scans get 25 bars, shorter scans 7.
                if (Full || (this.SegmentalIndex > 0))
                {
                    BarsDelta = new float[2, 25];
                    BarsDT = new float[2, 25];
                    for (int y = 0; y < 2; y++)
                    {
                        for (int z = 0; z < 25; z++)
                        {
                            BarsDelta[y, z] = 0;
                            BarsDT[y, z] = 0;
                        }
                    }

                    if (this.SegmentalIndex == 0)
                    {
                        for (x = 0; x < Data.Length / 2; x++)
                        {
                            // Columns map to bars by their fraction of the scan: with 300 columns,
                            // column 45 (0.15) goes to bar 5, column 135 (0.45) to bar 14, and
                            // column 255 (0.85) to bar 22.
                            float index = (float)x / (float)(Data.Length / 2);
                            int i = (int)Math.Floor((index - 0.6f) * 15.0f) + 19; //[19-24]
                            if (index < 0.6f)
                            {
                                i = (int)Math.Floor((index - 0.2f) * 30.0f) + 7;//[7-18]
                            }
                            if (index < 0.2f)
                            {
                                i = (int)Math.Floor(index * 35.0f);//[0-6]
                            }

                            // Each bar keeps the highest value among its columns; bars start at 0,
                            // so negative values leave a bar at 0.
                            if (Data[0, x] > BarsDT[0, i])
                                BarsDT[0, i] = Data[0, x];
                            if (Data[1, x] > BarsDT[1, i])
                                BarsDT[1, i] = Data[1, x];
                            // Side 0 keeps the largest left excess and side 1 the largest right
                            // excess: with deltaAvg 0.2 and a difference of 0.5, side 0 gets 0.3
                            // and side 1 stays 0.
                            if ((Data[0, x] - Data[1, x] - deltaAvg) > BarsDelta[0, i])
                                BarsDelta[0, i] = Data[0, x] - Data[1, x] - deltaAvg;
                            if ((Data[1, x] - Data[0, x] + deltaAvg) > BarsDelta[1, i])
                                BarsDelta[1, i] = Data[1, x] - Data[0, x] + deltaAvg;
                        }
                    }
                    else
                    {
                        // The first segment fills bars 0-6 in equal parts; bars 7-18 stay 0 and
                        // DrawScan skips them for segmental scans.
                        for (x = 0; x < this.SegmentalIndex; x++)
                        {
                            int i;
                            float index = (float)x / (float)(this.SegmentalIndex);//[0,1)
                            i = (int)(index * 7.0f);
                            if (Data[0, x] > BarsDT[0, i])
                                BarsDT[0, i] = Data[0, x];
                            if (Data[1, x] > BarsDT[1, i])
                                BarsDT[1, i] = Data[1, x];
                            if ((Data[0, x] - Data[1, x] - deltaAvg) > BarsDelta[0, i])
                                BarsDelta[0, i] = Data[0, x] - Data[1, x] - deltaAvg;
                            if ((Data[1, x] - Data[0, x] + deltaAvg) > BarsDelta[1, i])
                                BarsDelta[1, i] = Data[1, x] - Data[0, x] + deltaAvg;
                        }
                        // The second segment fills bars 19-24 in equal parts, reading columns from
                        // SegmentalIndex on.
                        for (x = 0; x < Data.Length / 2 - this.SegmentalIndex; x++)
                        {
                            int i;
                            float index = (float)x / (float)(Data.Length / 2 - this.SegmentalIndex);
                            i = (int)(index * 6.0f) + 19; //[19-24]
                            if (Data[0, x + this.SegmentalIndex] > BarsDT[0, i])
                                BarsDT[0, i] = Data[0, x + this.SegmentalIndex];
                            if (Data[1, x + this.SegmentalIndex] > BarsDT[1, i])
                                BarsDT[1, i] = Data[1, x + this.SegmentalIndex];

                            if ((Data[0, x + this.SegmentalIndex] - Data[1, x + this.SegmentalIndex]
                                - deltaAvg) > BarsDelta[0, i])
                            {
                                BarsDelta[0, i] = Data[0, x + this.SegmentalIndex]
                                    - Data[1, x + this.SegmentalIndex] - deltaAvg;
                            }
                            if ((Data[1, x + this.SegmentalIndex] - Data[0, x + this.SegmentalIndex]
                                + deltaAvg) > BarsDelta[1, i])
                            {
                                BarsDelta[1, i] = Data[1, x + this.SegmentalIndex] -
                                    Data[0, x + this.SegmentalIndex] + deltaAvg;
                            }
                        }
                    }
                }
                else
                {
                    BarsDelta = new float[2, 7];
                    BarsDT = new float[2, 7];
                    int y, z;
                    for (y = 0; y < 2; y++)
                    {
                        for (z = 0; z < 7; z++)
                        {
                            BarsDelta[y, z] = 0;
                            BarsDT[y, z] = 0;
                        }
                    }
                    for (x = 0; x < Data.Length / 2; x++)
                    {
                        // Columns split into seven equal groups: with 70 columns, column 25 goes
                        // to bar 2.
                        y = (int)Math.Floor((float)x / (float)(Data.Length / 2) * 7.0f);
                        if (Data[0, x] > BarsDT[0, y])
                            BarsDT[0, y] = Data[0, x];
                        if (Data[1, x] > BarsDT[1, y])
                            BarsDT[1, y] = Data[1, x];
                        if ((Data[0, x] - Data[1, x] - deltaAvg) > BarsDelta[0, y])
                            BarsDelta[0, y] = Data[0, x] - Data[1, x] - deltaAvg;
                        if ((Data[1, x] - Data[0, x] + deltaAvg) > BarsDelta[1, y])
                            BarsDelta[1, y] = Data[1, x] - Data[0, x] + deltaAvg;
                    }
                }
            }
        }
    }
}
