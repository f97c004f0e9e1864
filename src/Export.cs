/*
 * Shows the current patient's scans in a checklist and writes either all of them or only the
 * checked ones to a file in one of two binary formats. It can also write every patient returned by
 * a search to its own file in a chosen folder. The constructor fills the checklist in the same
 * order as Global.patient.Scans, so both export routines use a checked index directly as a scan
 * index. The TCE path writes fields one after another through the WriteStream overloads, with each
 * string length-prefixed. The TC3 path packs fixed-offset header and scan records with the
 * AddData22 overloads, and UnAverage turns each scan's scaled data rows into bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Ralmetra
{
    public class Export : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnExportAll;
        /// <summary>
        /// Items are added in the same order as Global.patient.Scans, so CheckedIndices values are
        /// used directly as scan indices by both export routines.
        /// </summary>
        private CheckedListBox clbScans;
        private Button btnExportSelected;
        private Button btnSelectAll;
        private Button btnSelectNone;
        /// <summary>
        /// Its FilterIndex is 1-based and follows the Filter set in InitializeComponent;
        /// BtnExport_Click uses it to pick the format: 1 for .TCE, 2 for .TC3.
        /// </summary>
        private SaveFileDialog sfdExport;
        private Button btnExportAllPatients;
        /// <summary>
        /// Target folder for the all-patients export; it is created if missing.
        /// </summary>
        private FolderBrowserDialog fbdExportAllPatients;

        /// <summary>
        /// SelectedScans only decides which rows start checked; an empty list checks every row
        /// instead.
        /// </summary>
        public Export(List<ScanClass> SelectedScans)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            for (int i = 0; i < Global.patient.Scans.Count; i++)
            {
                // The list is empty before this loop, so the new item's index is i and
                // SetItemChecked(i) below targets this scan's row.
                clbScans.Items.Add(Global.patient.Scans[i].GetDetailString());
                if (SelectedScans.Contains(Global.patient.Scans[i]))
                {
                    clbScans.SetItemChecked(i, true);
                }
            }
            if (SelectedScans.Count == 0)
            {
                for (int i = 0; i < clbScans.Items.Count; i++)
                {
                    clbScans.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Shared by Select All and Select None: a row is checked only when the sender is
        /// btnSelectAll, so any other sender clears every row.
        /// </summary>
        private void BtnSelect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbScans.Items.Count; i++)
            {
                clbScans.SetItemChecked(i, sender == btnSelectAll);
            }
        }

        /// <summary>
        /// Shared by both export buttons: sender == btnExportAll exports all scans, otherwise only
        /// checked rows are written. The suggested name is the last name, plus "-UserID" when a
        /// user ID is set.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            sfdExport.FileName = Global.patient.LName;
            if (Global.patient.UserID != "")
            {
                sfdExport.FileName += "-" + Global.patient.UserID;
            }
            // Cancelling the dialog leaves the form open and writes nothing.
            if (sfdExport.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                // Index 1 is the first filter entry (.TCE) and index 2 the second (.TC3), which
                // stores each data value in a single byte.
                if (sfdExport.FilterIndex == 2)
                {
                    MessageBox.Show("Exporting to this format will cause a loss of resolution in the scans.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ExportPat22(sfdExport.FileName, sender == btnExportAll);
                }
                else if (sfdExport.FilterIndex == 1)
                {
                    ExportPat(sfdExport.FileName, sender == btnExportAll);
                }
                else
                {
                    MessageBox.Show("Invalid Option", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Cursor = Cursors.Default;
                MessageBox.Show("Saved to " + sfdExport.FileName);
                Close();
            }

        }

        #region Write Binary Data

        /// <summary>
        /// Writes one byte per char, keeping only the low 8 bits, with no length prefix; it is used
        /// for the four-char file tag.
        /// </summary>
        private void WriteStream(Stream Stream, char[] c)
        {
            for (int i = 0; i < c.Length; i++)
            {
                Stream.WriteByte((byte)c[i]);
            }
        }

        /// <summary>
        /// This and the other numeric overloads copy BitConverter's bytes, in the machine's byte
        /// order, into the stream: 2 bytes here, 4 for int, uint and float, and 8 for ulong and
        /// DateTime.
        /// </summary>
        private void WriteStream(Stream Stream, ushort i)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(i);
            Stream.Write(bytes, 0, 2);
        }

        private void WriteStream(Stream Stream, int i)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(i);
            Stream.Write(bytes, 0, 4);
        }

        /// <summary>
        /// A string is written as a 2-byte length followed by one byte per char (low 8 bits only);
        /// the 65535 check makes sure the length fits the ushort prefix. "Ann" gives the length 3
        /// as two bytes, then three char bytes.
        /// </summary>
        private void WriteStream(Stream Stream, string s)
        {
            if (s.Length > 65535)
            {
                throw new ArgumentOutOfRangeException();
            }

            WriteStream(Stream, (ushort)s.Length);
            byte[] stringBytes = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                stringBytes[i] = (byte)s[i];
            }
            Stream.Write(stringBytes, 0, stringBytes.Length);
        }

        /// <summary>
        /// ToBinary packs the ticks and the DateTimeKind into one long, so the 8 bytes round-trip
        /// through DateTime.FromBinary.
        /// </summary>
        private void WriteStream(Stream Stream, DateTime dt)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(dt.ToBinary());
            Stream.Write(bytes, 0, 8);
        }

        private void WriteStream(Stream Stream, float f)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(f);
            Stream.Write(bytes, 0, 4);
        }

        private void WriteStream(Stream Stream, ulong i)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(i);
            Stream.Write(bytes, 0, 8);
        }

        private void WriteStream(Stream Stream, uint i)
        {
            byte[] bytes;
            bytes = BitConverter.GetBytes(i);
            Stream.Write(bytes, 0, 4);
        }

        /// <summary>
        /// Packs three flags into one byte: bit 0 for Pre, bit 1 for Pat, bit 2 for Composite. Pre
        /// and Composite set with Pat clear give 1 + 4 = 5.
        /// </summary>
        private void WriteStream(Stream Stream, bool Pre, bool Pat, bool Composite)
        {
            byte b = 0;
            if (Pre)
            {
                b++;
            }
            if (Pat)
            {
                b += 2;
            }
            if (Composite)
            {
                b += 4;
            }
            Stream.WriteByte(b);
        }
        #endregion

        #region Export TCE
        /// <summary>
        /// Writes the .TCE layout: the four-char tag, the patient fields, three break lists (each
        /// an int count followed by its items), then a scan count and each scan's fields and data.
        /// Each field's size comes from the overload its type selects, so changing a property's
        /// type changes the file layout.
        /// </summary>
        private void ExportPat(string FileName, bool All)
        {
            Cursor = Cursors.WaitCursor;
            // OpenWrite keeps an existing file's bytes, so SetLength(0) truncates it; without it,
            // a shorter export would leave old bytes at the end.
            FileStream fs = File.OpenWrite(FileName);
            fs.SetLength(0);
            WriteStream(fs, new char[] { 'T', 'C', '1', '0' });

            WriteStream(fs, Global.patient.LName);
            WriteStream(fs, Global.patient.FName);
            WriteStream(fs, Global.patient.UserID);

            WriteStream(fs, Global.patient.Email);
            WriteStream(fs, Global.patient.Listing);
            WriteStream(fs, Global.patient.Symptoms);
            WriteStream(fs, Global.patient.Diagnosis);
            WriteStream(fs, Global.patient.CSSP);
            WriteStream(fs, Global.patient.Doctor);
            WriteStream(fs, Global.patient.Tech);
            WriteStream(fs, Global.patient.Frequency);
            WriteStream(fs, Global.patient.ReevalDate);
            WriteStream(fs, Global.patient.ReevalFreq);
            for (int i = 0; i < 3; i++)
            {
                WriteStream(fs, Global.patient.Breaks[i].Count);
                for (int j = 0; j < Global.patient.Breaks[i].Count; j++)
                {
                    WriteStream(fs, Global.patient.Breaks[i][j]);
                }
            }
            // The count written here must match the loop bound below; both use the same All test.
            WriteStream(fs, All ? Global.patient.Scans.Count : clbScans.CheckedIndices.Count);
            for (int i = 0; i < (All ? Global.patient.Scans.Count : clbScans.CheckedIndices.Count); i++)
            {
                // CheckedIndices is in ascending row order, so selected scans are written in list
                // order.
                ScanClass scan = Global.patient.Scans[All ? i : clbScans.CheckedIndices[i]];
                WriteStream(fs, scan.ScanDateTime);
                WriteStream(fs, scan.Comment);
                WriteStream(fs, scan.Listing);
                WriteStream(fs, scan.Note);
                WriteStream(fs, scan.ScannedBy);
                WriteStream(fs, scan.ScannerSerial);
                WriteStream(fs, scan.Fossa);
                WriteStream(fs, scan.MCT);
                WriteStream(fs, scan.Pre, scan.Pat, scan.Composite);
                WriteStream(fs, scan.SegmentalIndex);
                // Data.Length counts both rows, so this is twice the column count; the loop then
                // writes each column as row 0 followed by row 1. A 2 x 100 array writes 200, then
                // 200 floats.
                WriteStream(fs, (int)scan.Data.Length);
                for (int j = 0; j < scan.Data.Length / 2; j++)
                {
                    WriteStream(fs, scan.Data[0, j]);
                    WriteStream(fs, scan.Data[1, j]);
                }
            }
            fs.Close();
            Cursor = Cursors.Default;
            Close();
        }
        #endregion

        #region Export TC3

        /// <summary>
        /// Writes a fixed-width field of max + 1 bytes: a length byte at offset, then up to max
        /// chars (low 8 bits), with the rest zero-filled. Longer strings are cut to max, and a max
        /// over 255 throws because the length must fit in one byte. The last name at offset 5 with
        /// max 30 fills bytes 5 to 35, so the next field starts at 36.
        /// </summary>
        private void AddData22(byte[] data, string s, int offset, int max)
        {
            if (max > 255)
            {
                throw new IndexOutOfRangeException();
            }
            if (s.Length > max)
            {
                s = s.Substring(0, max);
            }
            data[offset] = (byte)s.Length;
            for (int i = 0; i < max; i++)
            {
                if (i < s.Length)
                {
                    data[i + offset + 1] = (byte)s[i];
                }
                else
                {
                    data[i + offset + 1] = 0;
                }
            }
        }

        /// <summary>
        /// Writes 1 or 0 into len consecutive bytes; passing false is how the exporters zero-fill
        /// reserved bytes.
        /// </summary>
        private void AddData22(byte[] data, bool b, int offset, int len = 1)
        {
            for (int i = 0; i < len; i++)
            {
                data[offset + i] = (byte)(b ? 1 : 0);
            }
        }

        /// <summary>
        /// Copies the four BitConverter bytes of i, in machine byte order, to data[offset] through
        /// data[offset + 3].
        /// </summary>
        private void AddData22(byte[] data, int i, int offset)
        {
            byte[] bytes = BitConverter.GetBytes(i);
            data[offset] = bytes[0];
            data[offset + 1] = bytes[1];
            data[offset + 2] = bytes[2];
            data[offset + 3] = bytes[3];
        }

        /// <summary>
        /// Widens the float to a double and writes all 8 bytes, which is why the break slots are
        /// spaced 8 apart from offset 440.
        /// </summary>
        private void AddData22(byte[] data, float f, int offset)
        {
            byte[] bytes = BitConverter.GetBytes((double)f);
            for (int i = 0; i < 8; i++)
            {
                data[offset + i] = bytes[i];
            }
        }

        /// <summary>
        /// Treats Average as a 7-point centered moving average whose first and last three points
        /// are raw samples, and tries to rebuild byte samples in 1..255 that reproduce it. Returns
        /// false when any input is outside 1..255, when a rebuilt sample rounds outside that range,
        /// or when re-averaging the rounded result misses any input by 0.5 or more. Bytes is
        /// allocated first, so it is all zeros after the early return.
        /// </summary>
        public static bool UnAverage(float[] Average, out byte[] Bytes)
        {
            int L = Average.Length;
            Bytes = new byte[L];
            float[] Sample = new float[L];
            int segStart, segs;
            bool Worked;
            for (int i = 0; i < L; i++)
            {
                if (Average[i] < 1 || Average[i] > 255)
                    return false; // Out of bounds.
            }
            // The end points copy straight across, matching how the check at the bottom treats the
            // first and last three points.
            for (int i = 0; i < 3; i++)
            {
                Sample[i] = Average[i];
            }
            for (int i = L - 3; i < L; i++)
            {
                Sample[i] = Average[i];
            }
            // Forward chain from the window difference A[m+1] - A[m] = (S[m+4] - S[m-3]) / 7: with
            // m = i - 4, S[i] = S[i-7] + 7 * (A[i-3] - A[i-4]). Only indices with i % 7 of 0, 1 or
            // 2 are filled, each from the index 7 before it, seeded by samples 0 to 2.
            for (int i = 7; i < L - 3; i++)
            {
                if (i % 7 < 3)
                {
                    Sample[i] = Sample[i - 7] - (Average[i - 4] - Average[i - 3]) * 7;
                }
            }
            // Backward chain from the same difference: S[i] = S[i+7] - 7 * (A[i+4] - A[i+3]). It
            // is seeded by the last three samples and fills indices 0, 1 or 2 places past a
            // multiple of 7, counted back from the end. Where both chains reach the same index,
            // this pass overwrites it.
            for (int i = Sample.Length - 8; i > 2; i--)
            {
                if ((Sample.Length - i - 1) % 7 < 3)
                {
                    Sample[i] = Sample[i + 7] - (Average[i + 4] - Average[i + 3]) * 7;
                }
            }
            // Picks the residues mod 7 that neither chain sets: the forward chain covers residues
            // 0 to 2 and the backward chain L-1 to L-3. For L = 100, L % 7 = 2, so the backward
            // chain covers 1, 0 and 6, leaving segStart 3 and segs 3 (indices 3-5, 10-12, and so
            // on). For L = 98 only residue 3 is left, so segs is 1.
            if (L % 7 < 4)
            {
                segStart = 3;
                segs = L % 7 + 1;
            }
            else
            {
                segStart = L % 7;
                segs = 7 - segStart;
            }
            // Each window centered on a group member spans the whole group (segs is at most 4), so
            // 7 * A minus the known samples in that window equals the group's sum. tot adds that
            // sum once per member, so tot / segs / segs shares the group sum evenly as a first
            // guess.
            for (int i = segStart; i < L; i += 7)
            {
                float tot = 0;
                for (int j = 0; j < segs; j++)
                {
                    tot += Average[i + j] * 7;
                    for (int k = -3; k <= 3; k++)
                    {
                        if ((k + j < 0 || k + j >= segs))
                        {
                            tot -= Sample[i + j + k];
                        }
                    }
                }
                for (int j = 0; j < segs; j++)
                {
                    Sample[i + j] = tot / segs / segs;
                }
            }
            // With one unknown per group, the even share is already exact; larger groups are
            // refined below.
            if (segs > 1)
            {
                float[] adj = new float[segs + 1];
                for (int i = 0; i < adj.Length; i++)
                {
                    adj[i] = 0;
                }
                // Starts at the second group so that each window's left end, i - 6 + j, stays
                // inside the array. adj[j + 1] is the sum error of the window centered at i - 3 +
                // j. That window holds group members i to i + j, whose changes total adj[0] -
                // adj[j + 1] = -adj[j + 1], which cancels the error. Because adj[0] and adj[segs]
                // stay zero, the group's sum is unchanged.
                for (int i = segStart + 7; i < L; i += 7)
                {
                    for (int j = 0; j < segs - 1; j++)
                    {
                        adj[j + 1] = ((Sample[i - 6 + j] + Sample[i - 5 + j] + Sample[i - 4 + j] + Sample[i - 3 + j] + Sample[i - 2 + j] + Sample[i - 1 + j] + Sample[i + j]) / 7 - Average[i - 3 + j]) * 7;
                    }
                    for (int j = 0; j < segs; j++)
                    {
                        Sample[i + j] += adj[j] - adj[j + 1];
                    }
                }
                // minAdj[j] becomes the shift for column j (the j-th member of every group) that
                // brings its worst out-of-range value back to 255 or up to 1. maxVal[j] collects
                // the column's smallest value (Math.Min) and minVal[j] its largest (Math.Max).
                float[] minAdj = new float[segs], maxAdj = new float[segs], minVal = new float[segs], maxVal = new float[segs];
                for (int i = 0; i < segs; i++)
                {
                    minAdj[i] = 0;
                    maxVal[i] = float.MaxValue;
                    minVal[i] = float.MinValue;
                }
                for (int i = segStart; i < L; i += 7)
                {
                    for (int j = 0; j < segs; j++)
                    {
                        if (255 - Sample[i + j] < 0 && 255 - Sample[i + j] < minAdj[j])
                        {
                            minAdj[j] = 255 - Sample[i + j];
                        }
                        if (1 - Sample[i + j] > 0 && 1 - Sample[i + j] > minAdj[j])
                        {
                            minAdj[j] = 1 - Sample[i + j];
                        }
                        maxVal[j] = Math.Min(maxVal[j], Sample[i + j]);
                        minVal[j] = Math.Max(minVal[j], Sample[i + j]);
                    }
                }
                // adjToGo is the negated total of the column shifts. Spreading it back over the
                // columns, within each column's headroom, keeps every group's sum, and so the
                // averages, unchanged. With segs = 2, a 260 in column 0 gives minAdj[0] = -5 and
                // adjToGo = 5. Column 0 now tops out at 255 and gets nothing back, while column 1,
                // topping out at 200, gets min(55, 5) = 5.
                float adjToGo = 0, toAdd;
                for (int i = 0; i < segs; i++)
                {
                    adjToGo -= minAdj[i];
                    minVal[i] += minAdj[i];
                    maxVal[i] += minAdj[i];
                }
                if (adjToGo > 0)
                {
                    for (int i = 0; i < segs; i++)
                    {
                        toAdd = Math.Min(255 - minVal[i], adjToGo);
                        adjToGo -= toAdd;
                        minAdj[i] += toAdd;
                    }
                }
                else
                {
                    // On a net upward shift, columns give back as much as the room above 1 left by
                    // their smallest value allows, until adjToGo reaches zero.
                    for (int i = 0; i < segs; i++)
                    {
                        toAdd = Math.Max(1 - maxVal[i], adjToGo);
                        adjToGo -= toAdd;
                        minAdj[i] += toAdd;
                    }
                }
                for (int i = segStart; i < L; i += 7)
                {
                    for (int j = 0; j < segs; j++)
                    {
                        Sample[i + j] += minAdj[j];
                    }
                }
            }

            // Rounds and range-checks every sample; Bytes is filled even when this check fails,
            // but the method then returns false.
            Worked = true;
            for (int i = 0; i < L; i++)
            {
                Sample[i] = (float)Math.Round(Sample[i]);
                Worked &= (Sample[i] < 1 || Sample[i] > 255) ? false : true;
                Bytes[i] = (byte)Sample[i];
            }
            if (!Worked)
            {
                return false;
            }
            // Verification recomputes the 7-point average of the rounded samples with the same
            // copied ends and requires each point to be within 0.5 of the input; the loop stops at
            // the first miss.
            float[] tsample = new float[L];
            for (int i = 0; i < 3; i++)
            {
                tsample[i] = Sample[i];
            }
            for (int i = L - 3; i < L; i++)
            {
                tsample[i] = Sample[i];
            }
            for (int i = 3; i < L - 3; i++)
            {
                tsample[i] = (Sample[i - 3] + Sample[i - 2] + Sample[i - 1] + Sample[i] + Sample[i + 1] + Sample[i + 2] + Sample[i + 3]) / 7;
            }
            for (int i = 0; i < L && Worked; i++)
            {
                Worked &= (Math.Abs(tsample[i] - Average[i]) < 0.5) ? true : false;
            }
            return Worked;
        }

        /// <summary>
        /// Fills the 1280-byte data block at offset from a two-row scan array, scaling each value v
        /// to (v - 30) * 32 (v = 31.5 gives 48) before UnAverage turns it into bytes. When
        /// segOffset &gt; 0, columns before segOffset form the main series and the rest a separate
        /// segmental series, each rebuilt on its own. Returns false when any UnAverage call fails,
        /// after writing clamped values instead.
        /// </summary>
        private bool AddData22(byte[] data, float[,] s, int segOffset, int offset)
        {
            bool Worked;
            // The block is cleared first because the caller reuses one scan buffer for every scan,
            // so shorter data would otherwise keep bytes from the previous scan.
            for (int i = offset; i < offset + 1280; i++)
            {
                data[i] = 0;
            }
            // segOffset must not exceed the column count, or the segmental arrays get a negative
            // length.
            if (segOffset > 0)
            {
                // Segmentals present
                float[] mainLN = new float[segOffset], mainLL = new float[segOffset], segN = new float[s.Length / 2 - segOffset], segL = new float[s.Length / 2 - segOffset];
                byte[] mainLNByte, mainLLByte, segNByte, segLByte;
                for (int i = 0; i < segOffset; i++)
                {
                    mainLN[i] = (s[0, i] - 30) * 32;
                    mainLL[i] = (s[1, i] - 30) * 32;
                }
                for (int i = segOffset; i < s.Length / 2; i++)
                {
                    segN[i - segOffset] = (s[0, i] - 30) * 32;
                    segL[i - segOffset] = (s[1, i] - 30) * 32;
                }
                // &= on bool evaluates both sides, so all four series are rebuilt even after one
                // fails.
                Worked = UnAverage(mainLN, out mainLNByte);
                Worked &= UnAverage(mainLL, out mainLLByte);
                Worked &= UnAverage(segN, out segNByte);
                Worked &= UnAverage(segL, out segLByte);
                if (Worked)
                {
                    for (int i = 0; i < segOffset; i++)
                    {
                        data[offset + i * 2] = mainLNByte[i];
                        data[offset + i * 2 + 1] = mainLLByte[i];
                    }
                    for (int i = segOffset; i < s.Length / 2; i++)
                    {
                        data[offset + i * 2] = 0;
                        data[offset + i * 2 + 1] = 0;
                    }
                    // With n columns, the main pairs fill block bytes 0 to 2*segOffset - 1, zeros
                    // run up to 2n, and the segmental pairs start at 2n. With n = 100 and
                    // segOffset = 60, main data is at 0-119, zeros at 120-199 and segmentals at
                    // 200-279. 2n plus twice the segmental count must stay within 1280.
                    for (int i = segOffset; i < s.Length / 2; i++)
                    {
                        data[(s.Length / 2 - segOffset) * 2 + offset + i * 2] = segNByte[i - segOffset];
                        data[(s.Length / 2 - segOffset) * 2 + offset + i * 2 + 1] = segLByte[i - segOffset];
                    }
                }
            }
            else
            {
                float[] NL = new float[s.Length / 2], LL = new float[s.Length / 2];
                byte[] NLByte, LLByte;
                for (int i = 0; i < s.Length / 2; i++)
                {
                    NL[i] = (s[0, i] - 30) * 32;
                    LL[i] = (s[1, i] - 30) * 32;
                }
                Worked = UnAverage(NL, out NLByte);
                Worked &= UnAverage(LL, out LLByte);
                if (Worked)
                {
                    for (int i = 0; i < NLByte.Length; i++)
                    {
                        data[offset + i * 2] = NLByte[i];
                        data[offset + i * 2 + 1] = LLByte[i];
                    }
                }
            }
            // When rebuilding failed, each scaled value is clamped to 1..255 and stored directly,
            // using the same byte layout as above. v = 40 gives 320, stored as 255; v = 29 gives
            // -32, stored as 1.
            if (!Worked)
            {
                if (segOffset == 0)
                {
                    for (int i = 0; i < s.Length / 2; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            // This branch rounds before clamping; the segmental branch below casts
                            // directly, which drops the fraction (47.9 becomes 47).
                            float val = (float)Math.Round((s[j, i] - 30) * 32);
                            val = (val < 1) ? 1 : (val > 255 ) ? 255 : val;
                            data[offset + i * 2 + j] = (byte)(val);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < segOffset; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            float val = (s[j, i] - 30) * 32;
                            val = val < 1 ? 1 : val > 255 ? 255 : val;
                            data[offset + i * 2 + j] = (byte)(val);
                        }
                    }

                    for (int i = segOffset; i < s.Length / 2; i++)
                    {
                        data[offset + i * 2] = 0;
                        data[offset + i * 2 + 1] = 0;
                    }
                    for (int i = segOffset; i < s.Length / 2; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            float val = (s[j, i] - 30) * 32;
                            val = val < 1 ? 1 : val > 255 ? 255 : val;
                            data[offset + (s.Length / 2 - segOffset) * 2 + i * 2 + j] = (byte)(val);
                        }
                    }
                }
            }
            return Worked;
        }

        /// <summary>
        /// Writes the .TC3 layout for Global.patient: a packed 600-byte header, then one 1592-byte
        /// record per exported scan, in reverse list order.
        /// </summary>
        private void ExportPat22(string FileName, bool All)
        {
            byte[] d = new byte[600];
            // Header fields sit back to back: each string field takes max + 1 bytes, so "TY42"
            // fills bytes 0-4 and the last name starts at 5. Empty strings and false values fill
            // zero slots for fields this exporter leaves blank.
            AddData22(d, "TY42", 0, 4);
            AddData22(d, Global.patient.LName, 5, 30);
            AddData22(d, Global.patient.FName, 36, 30);
            AddData22(d, "", 67, 30);
            AddData22(d, "", 98, 2);
            AddData22(d, "", 101, 10);
            AddData22(d, "", 112, 50);
            AddData22(d, Global.patient.Email, 163, 50);
            AddData22(d, "", 214, 15);
            AddData22(d, "", 230, 10);
            AddData22(d, Global.patient.Listing, 241, 15);
            AddData22(d, Global.patient.Frequency, 257, 20);
            AddData22(d, false, 278, 1);
            AddData22(d, Global.patient.UserID, 279, 10);
            AddData22(d, Global.patient.Diagnosis, 290, 30);
            AddData22(d, Global.patient.Symptoms, 321, 30);
            AddData22(d, false, 352, 4);
            AddData22(d, Global.patient.ReevalFreq, 356);
            AddData22(d, Global.patient.ReevalDate.ToString("MM/dd/yy"), 360, 8);
            AddData22(d, false, 369, 1);
            AddData22(d, Global.patient.Doctor, 370, 30);
            AddData22(d, Global.patient.Tech, 401, 30);
            // The count is capped at 20 because the header holds exactly 20 eight-byte slots
            // (bytes 440 to 599). Only the third break list is written, and unused slots get 0.
            AddData22(d, (Global.patient.Breaks[2].Count > 20) ? 20 : Global.patient.Breaks[2].Count, 432);
            AddData22(d, 0, 436);
            for (int i = 0; i < 20; i++)
            {
                if (i < Global.patient.Breaks[2].Count)
                {
                    AddData22(d, Global.patient.Breaks[2][i], 440 + i * 8);
                }
                else
                {
                    AddData22(d, 0f, 440 + i * 8);
                }
            }

            // As in ExportPat, SetLength(0) drops any old bytes from an existing file.
            FileStream fs = File.OpenWrite(FileName);
            fs.SetLength(0);
            fs.Write(d, 0, 600);
            // One buffer serves every scan, and each field is rewritten per scan; bytes 277-279
            // and 1587 are never written and stay zero.
            byte[] scanBytes = new byte[1592];
            for (int i = 0; i < (All ? Global.patient.Scans.Count : clbScans.CheckedIndices.Count); i++)
            {
                // j counts down, so with checked rows 1, 4 and 6 the records are written for 6, 4,
                // then 1.
                int j = (All ? Global.patient.Scans.Count : clbScans.CheckedIndices.Count) - i - 1;
                int index = All ? j : clbScans.CheckedIndices[j];
                // Record layout: date string at 0-20, comment 21-276, fossa 280-283, Pre 284, Pat
                // 285, data block 286-1565, listing 1566-1581, note 1582-1586, and Length + 3 from
                // 1588.
                AddData22(scanBytes, Global.patient.Scans[index].ScanDateTime.ToString("M/d/yyyy hh:mm:ss tt"), 0, 20);
                AddData22(scanBytes, Global.patient.Scans[index].Comment, 21, 255);

                if (float.IsNaN(Global.patient.Scans[index].Fossa))
                {
                    AddData22(scanBytes, false, 280, 4);
                }
                else
                {
                    // Fossa is stored negated in hundredths, and non-negative results are bumped
                    // by one, so 0 is stored only for a NaN fossa. Fossa -0.25 gives 25, then 26;
                    // 0 gives 1; 0.3 gives -30. Math.Round rounds halves to even.
                    int fossa = (int)(-Math.Round(Global.patient.Scans[index].Fossa * 100));
                    if (fossa >= 0)
                    {
                        fossa += 1;
                    }
                    AddData22(scanBytes, fossa, 280);
                }

                AddData22(scanBytes, Global.patient.Scans[index].Pre, 284, 1);
                AddData22(scanBytes, Global.patient.Scans[index].Pat, 285, 1);
                // A false result means the clamped fallback was written; the export continues with
                // that record.
                if (!AddData22(scanBytes, Global.patient.Scans[index].Data, Global.patient.Scans[index].SegmentalIndex, 286))
                {
                    MessageBox.Show("Scan taken at " + Global.patient.Scans[index].ScanDateTime.ToString() + " was truncated.");
                }
                AddData22(scanBytes, Global.patient.Scans[index].Listing, 1566, 15);
                AddData22(scanBytes, Global.patient.Scans[index].Note, 1582, 4);
                AddData22(scanBytes, Global.patient.Scans[index].Length + 3, 1588);
                fs.Write(scanBytes, 0, 1592);
            }
            fs.Close();
        }

        /// <summary>
        /// Uses the same header and record layout as the other ExportPat22, for the given patient
        /// and all of its scans, again last scan first. It shows no message when a scan's data
        /// falls back to clamped values.
        /// </summary>
        private void ExportPat22(string FileName, PatientClass pat)
        {
            byte[] d = new byte[600];
            AddData22(d, "TY42", 0, 4);
            AddData22(d, pat.LName, 5, 30);
            AddData22(d, pat.FName, 36, 30);
            AddData22(d, "", 67, 30);
            AddData22(d, "", 98, 2);
            AddData22(d, "", 101, 10);
            AddData22(d, "", 112, 50);
            AddData22(d, pat.Email, 163, 50);
            AddData22(d, "", 214, 15);
            AddData22(d, "", 230, 10);
            AddData22(d, pat.Listing, 241, 15);
            AddData22(d, pat.Frequency, 257, 20);
            AddData22(d, false, 278, 1);
            AddData22(d, pat.UserID, 279, 10);
            AddData22(d, pat.Diagnosis, 290, 30);
            AddData22(d, pat.Symptoms, 321, 30);
            AddData22(d, false, 352, 4);
            AddData22(d, pat.ReevalFreq, 356);
            AddData22(d, pat.ReevalDate.ToString("MM/dd/yy"), 360, 8);
            AddData22(d, false, 369, 1);
            AddData22(d, pat.Doctor, 370, 30);
            AddData22(d, pat.Tech, 401, 30);
            AddData22(d, (pat.Breaks[2].Count > 20) ? 20 : pat.Breaks[2].Count, 432);
            AddData22(d, 0, 436);
            for (int i = 0; i < 20; i++)
            {
                if (i < pat.Breaks[2].Count)
                {
                    AddData22(d, pat.Breaks[2][i], 440 + i * 8);
                }
                else
                {
                    AddData22(d, 0f, 440 + i * 8);
                }
            }

            FileStream fs = File.OpenWrite(FileName);
            fs.SetLength(0);
            fs.Write(d, 0, 600);
            byte[] scanBytes = new byte[1592];
            for (int i = 0; i < pat.Scans.Count; i++)
            {
                int index = (pat.Scans.Count - i - 1);
                AddData22(scanBytes, pat.Scans[index].ScanDateTime.ToString("M/d/yyyy hh:mm:ss tt"), 0, 20);
                AddData22(scanBytes, pat.Scans[index].Comment, 21, 255);

                if (float.IsNaN(pat.Scans[index].Fossa))
                {
                    AddData22(scanBytes, false, 280, 4);
                }
                else
                {
                    int fossa = (int)(-Math.Round(pat.Scans[index].Fossa * 100));
                    if (fossa >= 0)
                    {
                        fossa += 1;
                    }
                    AddData22(scanBytes, fossa, 280);
                }

                AddData22(scanBytes, pat.Scans[index].Pre, 284, 1);
                AddData22(scanBytes, pat.Scans[index].Pat, 285, 1);
                AddData22(scanBytes, pat.Scans[index].Data, pat.Scans[index].SegmentalIndex, 286);
                AddData22(scanBytes, pat.Scans[index].Listing, 1566, 15);
                AddData22(scanBytes, pat.Scans[index].Note, 1582, 4);
                AddData22(scanBytes, pat.Scans[index].Length + 3, 1588);
                fs.Write(scanBytes, 0, 1592);
            }
            fs.Close();
        }
        #endregion

        /// <summary>
        /// Removes the characters that Windows rejects in file names, so a name such as "A/B"
        /// becomes "AB" and cannot add a subfolder when combined with the export path.
        /// </summary>
        private string StripSpecialChars(string s)
        {
            return s.Replace("\\", "").Replace("/", "").Replace("*", "").Replace(":", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "");
        }

        /// <summary>
        /// Exports every patient returned by the search into the chosen folder as .TC3 files; a
        /// failure for one patient shows an error and moves on to the next.
        /// </summary>
        private void btnExportAllPatients_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to export all the patients?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (fbdExportAllPatients.ShowDialog() == DialogResult.OK)
                {
                    bool exportPathExists = false;
                    // Any exception while checking or creating the folder ends the whole export
                    // with a single error message.
                    try 
                    {
                        if (!Directory.Exists(fbdExportAllPatients.SelectedPath))
                        {
                            Directory.CreateDirectory(fbdExportAllPatients.SelectedPath);
                        }
                        exportPathExists = true;
                    }
                    catch (Exception) 
                    {
                        exportPathExists = false;
                    }

                    if (exportPathExists)
                    {
                        ulong patID = Global.patient.PatID;

                        R.RunCommand(R.Command.SearchPatients, "", "", false);
                        List<ulong> IDS = new List<ulong>();

                        while (R.Read())
                        {
                            IDS.Add(R.GetUInt64("patID"));
                        }

                        // Each patient is loaded by ID and written through the PatientClass
                        // overload of ExportPat22, without touching Global.patient.
                        for (int i = 0; i < IDS.Count; i++)
                        {
                            PatientClass Pat = new PatientClass(IDS[i]);
                            string FileName;
                            try
                            {
                                FileName = Pat.LName;
                                if (Pat.UserID != "")
                                {
                                    FileName += "-" + Pat.UserID;
                                }
                                FileName = Path.Combine(fbdExportAllPatients.SelectedPath, StripSpecialChars(FileName));
                                // Avoids overwriting: if Name.TC3 exists, the first free name
                                // among Name0.TC3, Name1.TC3 and so on is used. With Name.TC3 and
                                // Name0.TC3 present, the file becomes Name1.TC3.
                                if (File.Exists(FileName + ".TC3"))
                                {
                                    int j = 0;
                                    while (File.Exists(FileName + j.ToString() + ".TC3"))
                                    {
                                        j++;
                                    }
                                    FileName += j.ToString();
                                }
                                FileName += ".TC3";
                                ExportPat22(FileName, Pat);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Error exporting " + Pat.FName + " " + Pat.LName + (Pat.UserID != "" ? (" - " + Pat.UserID) : ""), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        MessageBox.Show("Done with export.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Error exporting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the components container when disposing, then lets the base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Both export buttons are wired to BtnExport_Click and both select
        /// buttons to BtnSelect_Click, which tell them apart by sender. The save dialog's filter
        /// lists .TCE first and .TC3 second, which is the FilterIndex mapping BtnExport_Click
        /// relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExportAll = new System.Windows.Forms.Button();
            this.clbScans = new System.Windows.Forms.CheckedListBox();
            this.btnExportSelected = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.sfdExport = new System.Windows.Forms.SaveFileDialog();
            this.btnExportAllPatients = new System.Windows.Forms.Button();
            this.fbdExportAllPatients = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(544, 317);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnExportAll
            // 
            this.btnExportAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportAll.Location = new System.Drawing.Point(463, 317);
            this.btnExportAll.Name = "btnExportAll";
            this.btnExportAll.Size = new System.Drawing.Size(75, 23);
            this.btnExportAll.TabIndex = 1;
            this.btnExportAll.Text = "Export All";
            this.btnExportAll.UseVisualStyleBackColor = true;
            this.btnExportAll.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // clbScans
            // 
            this.clbScans.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbScans.CheckOnClick = true;
            this.clbScans.FormattingEnabled = true;
            this.clbScans.IntegralHeight = false;
            this.clbScans.Location = new System.Drawing.Point(12, 12);
            this.clbScans.Name = "clbScans";
            this.clbScans.Size = new System.Drawing.Size(607, 299);
            this.clbScans.TabIndex = 2;
            // 
            // btnExportSelected
            // 
            this.btnExportSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportSelected.Location = new System.Drawing.Point(364, 317);
            this.btnExportSelected.Name = "btnExportSelected";
            this.btnExportSelected.Size = new System.Drawing.Size(93, 23);
            this.btnExportSelected.TabIndex = 4;
            this.btnExportSelected.Text = "Export Selected";
            this.btnExportSelected.UseVisualStyleBackColor = true;
            this.btnExportSelected.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(12, 317);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 5;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.BtnSelect_Click);
            // 
            // btnSelectNone
            // 
            this.btnSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectNone.Location = new System.Drawing.Point(93, 317);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Size = new System.Drawing.Size(75, 23);
            this.btnSelectNone.TabIndex = 6;
            this.btnSelectNone.Text = "Select None";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.BtnSelect_Click);
            // 
            // sfdExport
            // 
            this.sfdExport.DefaultExt = "*.TC3";
            this.sfdExport.Filter = "Ralmetra Cloud Export|*.TCE|Tytron 2.2 Scans Export|*.TC3";
            this.sfdExport.RestoreDirectory = true;
            this.sfdExport.Title = "Save As";
            // 
            // btnExportAllPatients
            // 
            this.btnExportAllPatients.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportAllPatients.Location = new System.Drawing.Point(258, 317);
            this.btnExportAllPatients.Name = "btnExportAllPatients";
            this.btnExportAllPatients.Size = new System.Drawing.Size(100, 23);
            this.btnExportAllPatients.TabIndex = 7;
            this.btnExportAllPatients.Text = "Export All Patients";
            this.btnExportAllPatients.UseVisualStyleBackColor = true;
            this.btnExportAllPatients.Click += new System.EventHandler(this.btnExportAllPatients_Click);
            // 
            // Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(631, 352);
            this.Controls.Add(this.btnExportAllPatients);
            this.Controls.Add(this.btnSelectNone);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnExportSelected);
            this.Controls.Add(this.clbScans);
            this.Controls.Add(this.btnExportAll);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(457, 224);
            this.Name = "Export";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Export";
            this.ResumeLayout(false);
        }
    }
}
