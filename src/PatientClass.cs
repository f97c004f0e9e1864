/*
 * Loads one patient's record, scans, break lists and ROM results, or imports a patient from an
 * outside source and registers it. The patient-ID constructor reads from the local SQLite store
 * through the shared DBHelper.SQLite command and DBHelper.ReaderSQLite reader when
 * Global.Screening is set or the stored copy is current enough; otherwise it reads through R
 * commands. In both cases it then fills the eight-week colour table. The import constructors read
 * an OLE DB table, SQL Server rows, a fixed-width import adapter or a binary stream, and repack
 * the fields as R.JsonPatientData and R.JsonScanData. They hand these to AddPatient, in chunks of
 * up to chunkSize scans except for the stream form, and take the returned ID as PatID, where 0
 * marks failure. Errors are shown in message boxes and are not rethrown, so callers check PatID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Data.Sqlite;

namespace Ralmetra
{
    public class PatientClass
    {
        public ulong PatID { get; set; }
        public string LName { get; set; }
        public string FName { get; set; }
        public string UserID { get; set; }
        public ulong ClinicID { get; }
        /// <summary>
        /// Adds ": UserID" only when UserID is exactly the empty string. For FName "Ann" and LName
        /// "Lee", UserID "" gives "Ann Lee" and UserID "42" gives "Ann Lee: 42". A null UserID
        /// takes the second branch and gives "Ann Lee: ".
        /// </summary>
        public string FullName
        {
            get
            {
                if (UserID == "")
                    return FName + " " + LName;
                else
                    return FName + " " + LName + ": " + UserID;
            }
        }
        public string Email { get; set; }
        public string Frequency { get; set; }
        public string Listing { get; set; }
        public string Symptoms { get; set; }
        public string Diagnosis { get; set; }
        public string CSSP { get; set; }
        public int ReevalFreq { get; set; }
        public DateTime ReevalDate { get; set; }
        public string Doctor { get; set; }
        public string Tech { get; set; }

        /// <summary>
        /// Cache for TCP. 0 means not yet queried, 1 means the query returned a row whose TCP
        /// column is 0, and -1 covers every other outcome, including no row at all.
        /// </summary>
        private int tcp = 0;
        /// <summary>
        /// Runs the status query only on the first read. After that the cached 1 or -1 is returned,
        /// so later changes on the other side are not seen by this instance.
        /// </summary>
        public int TCP
        {
            get
            {
                if (tcp == 0)
                {
                    R.RunCommand(R.Command.GetGetTCPStatus, "i", PatID.ToString(), false);
                    if (R.Read() && R.GetInt64("TCP") == 0) { tcp = 1; }
                    else { tcp = -1; }
                }
                return tcp;
            }
        }
        public List<ScanClass> Scans { get; set; }
        /// <summary>
        /// Three lists indexed by graph number 0 to 2. A source row that applies to every graph is
        /// copied into all three lists.
        /// </summary>
        public List<float>[] Breaks { get; set; }
        public List<ROMProcedureResult> ROMResults { get; set; }
        /// <summary>
        /// One byte per day across 56 days, or eight weeks, starting on a Sunday. Calc8Week writes
        /// 0 for no scan, 1 for pre scans only and 2 for at least one non-pre scan.
        /// </summary>
        public byte[] color8Week = new byte[56];
        /// <summary>
        /// Set from the lastUpdate column when a load succeeds. It stays MinValue when the load
        /// fails and for every import constructor.
        /// </summary>
        public DateTime LastUpdate = DateTime.MinValue;
        /// <summary>
        /// True when the patient-ID constructor took the local SQLite branch, either because of
        /// screening mode or because the stored copy was current.
        /// </summary>
        public bool localLoad = false;
        /// <summary>
        /// DateTime.MaxValue as the threshold means a stored lastUpdate counts as current only if
        /// it equals MaxValue. Outside screening mode this overload therefore normally loads
        /// through R.
        /// </summary>
        public PatientClass(ulong patID) : this(patID, DateTime.MaxValue)
        { }
        /// <summary>
        /// Upper bound on scans sent per AddPatient call by the chunked import constructors.
        /// </summary>
        const int chunkSize = 100;
        /// <summary>
        /// lastUpdate is the oldest local copy that may be used. The data comes from SQLite when
        /// screening or when the stored row is at least that new, otherwise from R. success becomes
        /// true only after the patient row and all three detail loads have finished. Any other
        /// outcome resets the instance to an invalid patient.
        /// </summary>
        public PatientClass(ulong patID, DateTime lastUpdate)
        {
            PatID = patID;
            bool success = false;
            bool last = false;

            try
            {
                // This first query only checks how new the stored copy is. The full row is read
                // again below if the local branch is chosen.
                DBHelper.SQLite.CommandText = @"SELECT lastUpdate FROM patients WHERE patID=@patID";
                DBHelper.SQLite.ParametersClear();
                DBHelper.SQLite.ParametersAddWithValue("patID", PatID);
                DBHelper.SQLite.ExecuteReader();
                // Parameters are cleared again after execution so the next query on the shared
                // command does not inherit @patID.
                DBHelper.SQLite.ParametersClear();
                // No stored row leaves last false. For example, a stored time of 10:00 against a
                // requested 09:00 selects the local copy, and a requested 11:00 does not.
                if (DBHelper.ReaderSQLite.Read() && DBHelper.ReaderSQLite.GetDateTime("lastUpdate") >= lastUpdate)
                    last = true;

                localLoad = Global.Screening || last;
                // The shared reader must be closed before the command runs its next ExecuteReader.
                DBHelper.ReaderSQLite.Close();

                if (Global.Screening || last)
                {
                    DBHelper.SQLite.CommandText = @"SELECT * FROM patients WHERE patID=@patID";
                    DBHelper.SQLite.ParametersClear();
                    DBHelper.SQLite.ParametersAddWithValue("patID", PatID);
                    DBHelper.SQLite.ExecuteReader();
                    DBHelper.SQLite.ParametersClear();
                    // A missing row leaves success false, and the code after the try block turns
                    // that into "Invalid Patient".
                    if (DBHelper.ReaderSQLite.Read())
                    {
                        LName = DBHelper.ReaderSQLite.GetString("lName");
                        FName = DBHelper.ReaderSQLite.GetString("fName");
                        UserID = DBHelper.ReaderSQLite.GetString("userID");
                        ClinicID = DBHelper.ReaderSQLite.GetUInt64("clinicID");
                        Email = DBHelper.ReaderSQLite.GetString("email");
                        Listing = DBHelper.ReaderSQLite.GetString("listing");
                        Frequency = DBHelper.ReaderSQLite.GetString("frequency");
                        Diagnosis = DBHelper.ReaderSQLite.GetString("diagnosis");
                        Symptoms = DBHelper.ReaderSQLite.GetString("symptoms");
                        ReevalFreq = DBHelper.ReaderSQLite.GetInt32("reevalFrequency");
                        ReevalDate = DBHelper.ReaderSQLite.GetDateTime("reevalDate");
                        Doctor = DBHelper.ReaderSQLite.GetString("doctor");
                        Tech = DBHelper.ReaderSQLite.GetString("technician");
                        LastUpdate = DBHelper.ReaderSQLite.GetDateTime("lastUpdate");
                        CSSP = DBHelper.ReaderSQLite.GetString("cervicalScanStart");
                        success = true;
                    }
                    DBHelper.ReaderSQLite.Close();
                    if (success)
                    {
                        // Reset so that an exception during the scan, break or ROM loads leaves
                        // the patient marked as failed.
                        success = false;
                        Scans = new List<ScanClass>();
                        // Pat rows come first because descending order puts true (1) before false
                        // (0). Each group is then newest first, which matches the order
                        // ReSortScans builds.
                        DBHelper.SQLite.CommandText = @"SELECT * FROM scans WHERE patID=@patID ORDER BY pat DESC, scanDateTime DESC";
                        DBHelper.SQLite.ParametersClear();
                        DBHelper.SQLite.ParametersAddWithValue("patID", PatID);
                        DBHelper.SQLite.ExecuteReader();
                        DBHelper.SQLite.ParametersClear();
                        while (DBHelper.ReaderSQLite.Read())
                        {
                            ScanClass S = new ScanClass();
                            S.ScanID = DBHelper.ReaderSQLite.GetUInt64("scanID");
                            S.Comment = DBHelper.ReaderSQLite.GetString("comment");
                            S.UserComment = DBHelper.ReaderSQLite.GetString("userComment");
                            S.Composite = DBHelper.ReaderSQLite.GetBoolean("composite");
                            S.ScanDateTime = DBHelper.ReaderSQLite.GetDateTime("scanDateTime");
                            // A NULL fossa or btt becomes NaN. The import constructors later send
                            // NaN as the string "null".
                            if (DBHelper.ReaderSQLite.IsDBNull("fossa"))
                                S.Fossa = float.NaN;
                            else
                                S.Fossa = DBHelper.ReaderSQLite.GetFloat("fossa", float.NaN);
                            if (DBHelper.ReaderSQLite.IsDBNull("btt"))
                                S.MCT = float.NaN;
                            else
                                S.MCT = DBHelper.ReaderSQLite.GetFloat("btt", float.NaN);
                            S.Pre = DBHelper.ReaderSQLite.GetBoolean("pre");
                            S.Pat = DBHelper.ReaderSQLite.GetBoolean("pat");
                            S.Listing = DBHelper.ReaderSQLite.GetString("listing");
                            S.Note = DBHelper.ReaderSQLite.GetString("note");
                            S.SegmentalIndex = DBHelper.ReaderSQLite.GetInt32("segmental");
                            // A NULL scannedBy is stored as 0.
                            if (!DBHelper.ReaderSQLite.IsDBNull("scannedBy"))
                                S.ScannedBy = DBHelper.ReaderSQLite.GetUInt64("scannedBy");
                            else
                                S.ScannedBy = 0;
                            S.ScannerSerial = DBHelper.ReaderSQLite.GetUInt32("scannerSerial");
                            // GetBytes copies at most 65536 bytes and returns the count copied.
                            // Each column of the 2-row float array takes 8 bytes. BlockCopy fills
                            // row 0 before row 1, so 800 bytes give 100 columns, with bytes 0 to
                            // 399 in row 0 and bytes 400 to 799 in row 1. The copy length is
                            // rounded down to a multiple of 8.
                            byte[] dataBytes = new byte[65536];
                            if (!DBHelper.ReaderSQLite.IsDBNull("data"))
                            {
                                long retval = DBHelper.ReaderSQLite.GetBytes("data", 0, dataBytes, 0, 65536);
                                S.Data = new float[2, retval / 8];
                                Buffer.BlockCopy(dataBytes, 0, S.Data, 0, ((int)retval / 8) * 8);
                            }
                            Scans.Add(S);
                        }
                        DBHelper.ReaderSQLite.Close();
                        // Always three lists, even when the patient has no breaks, so callers can
                        // index 0 to 2 without checks.
                        Breaks = new List<float>[] { new List<float>(), new List<float>(), new List<float>() };

                        // Rows come in ascending location order, so every list ends up sorted
                        // without a separate sort.
                        DBHelper.SQLite.CommandText = @"SELECT * FROM breaks WHERE patID=@patID ORDER BY location ASC";
                        DBHelper.SQLite.ParametersClear();
                        DBHelper.SQLite.ParametersAddWithValue("patID", PatID);
                        DBHelper.SQLite.ExecuteReader();
                        DBHelper.SQLite.ParametersClear();
                        while (DBHelper.ReaderSQLite.Read())
                        {
                            // A graph value of 0 to 2 picks one list. A value of 3 or more adds
                            // the location to all three lists.
                            if (DBHelper.ReaderSQLite.GetInt64("graph") < 3)
                                Breaks[DBHelper.ReaderSQLite.GetInt64("graph")].Add((float)DBHelper.ReaderSQLite.GetDouble("location"));
                            else
                                for (int i = 0; i < 3; i++)
                                    Breaks[i].Add((float)DBHelper.ReaderSQLite.GetDouble("location"));
                        }
                        DBHelper.ReaderSQLite.Close();

                        ROMResults = new List<ROMProcedureResult>();
                        // Each row is one test result joined to its procedure and to the test's
                        // position in that procedure. Rows are ordered by procedure time, newest
                        // first, then by orderNo, so each procedure's tests arrive in their
                        // defined order. Consecutive rows sharing a rom_p_rID are grouped into one
                        // ROMProcedureResult below.
                        DBHelper.SQLite.CommandText = "SELECT `rom_p_r`.`patID` AS `patID`, " +
                                "`rom_p_r`.`procedureID` AS `procedureID`," +
                                "`rom_p_r`.`guidelineID` AS `guidelineID`," +
                                "`rom_p_r`.`procedureDateTime` AS `procedureDateTime`," +
                                "`rom_p_r`.`comment` AS `comment`," +
                                "`rom_t_r`.`rom_t_rID` AS `rom_t_rID`," +
                                "`rom_t_r`.`testID` AS `testID`," +
                                "`rom_t_r`.`rom_p_rID` AS `rom_p_rID`," +
                                "`rom_t_r`.`tripple` AS `tripple`," +
                                "`rom_t_r`.`part1a` AS `part1a`," +
                                "`rom_t_r`.`part2a` AS `part2a`," +
                                "`rom_t_r`.`part1b` AS `part1b`," +
                                "`rom_t_r`.`part2b` AS `part2b`," +
                                "`rom_t_r`.`part1c` AS `part1c`," +
                                "`rom_t_r`.`part2c` AS `part2c`," +
                                "`rom_p_t`.`orderNo` AS `order` " +
                                "FROM ((`rom_p_r` JOIN `rom_t_r` ON ((`rom_t_r`.`rom_p_rID` = `rom_p_r`.`rom_p_rID`))) " +
                                "JOIN `rom_p_t` ON ((`rom_p_t`.`testID` = `rom_t_r`.`testID`) AND (`rom_p_t`.`procedureID` = `rom_p_r`.`procedureID`))) " +
                                "WHERE rom_p_r.patID=@PatID " +
                                "ORDER BY `rom_p_r`.`procedureDateTime` DESC , " +
                                "`rom_p_t`.`orderNo`";
                        DBHelper.SQLite.ParametersClear();
                        DBHelper.SQLite.ParametersAddWithValue("PatID", PatID);
                        DBHelper.SQLite.ExecuteReader();
                        DBHelper.SQLite.ParametersClear();
                        
                        while (DBHelper.ReaderSQLite.Read())
                        {
                            var procedureResultsID = DBHelper.ReaderSQLite.GetInt64("rom_p_rID");
                            var newprocedure = true;
                            var procedureIndex = 0;
                            // Linear search for an existing procedure with this rom_p_rID. The
                            // index advances only while there is no match, so a match leaves
                            // procedureIndex on it. With no match the index ends at Count, which
                            // is where the new procedure is appended. For IDs [7, 9], a row with 9
                            // stops at index 1, and a row with 12 ends at 2 and is added there.
                            for (; procedureIndex < ROMResults.Count && newprocedure; procedureIndex += newprocedure ? 1 : 0)
                            {
                                newprocedure &= (ROMResults[procedureIndex].procedureResultsID != procedureResultsID);
                            }
                            if (newprocedure)
                            {
                                ROMProcedureResult procedure = new ROMProcedureResult();
                                procedure.procedureResultsID = procedureResultsID;
                                // tripple and the other procedure fields come from the first row
                                // seen for that procedure. Later rows of the same procedure only
                                // add test results.
                                procedure.tripple = DBHelper.ReaderSQLite.GetBoolean("tripple");
                                procedure.procedureDateTime = DBHelper.ReaderSQLite.GetDateTime("procedureDateTime");
                                procedure.procedureID = DBHelper.ReaderSQLite.GetInt16("procedureID", 0);
                                procedure.guidelineID = DBHelper.ReaderSQLite.GetSByte("guidelineID");
                                procedure.comment = DBHelper.ReaderSQLite.GetString("comment");
                                procedure.testResults = new List<ROMTestResult>();
                                ROMResults.Add(procedure);
                            }

                            // The test result is shaped by its procedure's tripple flag. Tripple
                            // procedures fill columns 0 to 2 of both rows from parts a to c. Other
                            // procedures fill only column 0 from part1a and part2a.
                            ROMTestResult testResult = new ROMTestResult(ROMResults[procedureIndex].tripple);
                            testResult.procedureResultsID = procedureResultsID;
                            testResult.testResultID = DBHelper.ReaderSQLite.GetInt64("rom_t_rID");
                            testResult.testID = DBHelper.ReaderSQLite.GetInt16("testID", 0);
                            if (ROMResults[procedureIndex].tripple)
                            {
                                testResult.data[0, 0] = DBHelper.ReaderSQLite.GetFloat("part1a", 0);
                                testResult.data[0, 1] = DBHelper.ReaderSQLite.GetFloat("part1b", 0);
                                testResult.data[0, 2] = DBHelper.ReaderSQLite.GetFloat("part1c", 0);
                                testResult.data[1, 0] = DBHelper.ReaderSQLite.GetFloat("part2a", 0);
                                testResult.data[1, 1] = DBHelper.ReaderSQLite.GetFloat("part2b", 0);
                                testResult.data[1, 2] = DBHelper.ReaderSQLite.GetFloat("part2c", 0);
                            }
                            else
                            {
                                testResult.data[0, 0] = DBHelper.ReaderSQLite.GetFloat("part1a", 0);
                                testResult.data[1, 0] = DBHelper.ReaderSQLite.GetFloat("part2a", 0);
                            }
                            ROMResults[procedureIndex].testResults.Add(testResult);
                        }
                        DBHelper.ReaderSQLite.Close();
                        // Reached only after patient, scans, breaks and ROM results have all been
                        // read from SQLite.
                        success = true;
                    }
                }
                else
                {
                    // The same fields are filled from R. LastUpdate here comes from R's lastUpdate
                    // column.
                    R.RunCommand(R.Command.LoadPatient, "i", PatID.ToString(), false);
                    if (R.Read())
                    {
                        LName = R.GetString("lName");
                        FName = R.GetString("fName");
                        UserID = R.GetString("userID");
                        ClinicID = R.GetUInt64("clinicID");
                        Email = R.GetString("email");
                        Listing = R.GetString("listing");
                        Frequency = R.GetString("frequency");
                        Diagnosis = R.GetString("diagnosis");
                        Symptoms = R.GetString("symptoms");
                        ReevalFreq = R.GetInt32("reevalFrequency");
                        ReevalDate = R.GetDateTime("reevalDate");
                        Doctor = R.GetString("doctor");
                        Tech = R.GetString("technician");
                        CSSP = R.GetString("cervicalScanStart");
                        LastUpdate = R.GetDateTime("lastUpdate");
                        success = true;
                    }

                    // While Global.T22 names this same patient, the loop keeps pumping UI messages
                    // so the window stays responsive and other work can change Global.T22. It
                    // exits once any of first name, last name or user ID differs. If Global.T22
                    // never changes, this constructor never returns.
                    if (Global.Tytron22Upload && Global.T22 != null) //wait while this patient is still being uploaded from tytron22
                        while (Global.T22.FName == FName && Global.T22.LName == LName && Global.T22.UserID == UserID)
                            Application.DoEvents();

                    if (success)
                    {
                        // Reset for the same reason as in the local branch: a failure in the
                        // detail loads must end as an invalid patient.
                        success = false;
                        Scans = new List<ScanClass>();
                        R.RunCommand(R.Command.LoadScans, "i", PatID.ToString(), true);
                        while (R.Read())
                        {
                            ScanClass S = new ScanClass();
                            S.ScanID = R.GetUInt64("scanID");
                            S.Comment = R.GetString("comment");
                            S.UserComment = R.GetString("userComment");
                            S.Composite = R.GetBoolean("composite");
                            S.ScanDateTime = R.GetDateTime("scanDateTime");
                            if (R.IsNull("fossa"))
                                S.Fossa = float.NaN;
                            else
                                S.Fossa = R.GetFloat("fossa", float.NaN);
                            if (R.IsNull("btt"))
                                S.MCT = float.NaN;
                            else
                                S.MCT = R.GetFloat("btt", float.NaN);
                            S.Pre = R.GetBoolean("pre");
                            S.Pat = R.GetBoolean("pat");
                            S.Listing = R.GetString("listing");
                            S.Note = R.GetString("note");
                            S.SegmentalIndex = R.GetInt32("segmental");
                            if (!R.IsNull("scannedBy"))
                                S.ScannedBy = R.GetUInt64("scannedBy");
                            else
                                S.ScannedBy = 0;
                            S.ScannerSerial = R.GetUInt32("scannerSerial");
                            // Scan data arrives as a base64 string. The decoded bytes are split
                            // into two float rows the same way as in the local branch, with 8
                            // bytes per column.
                            byte[] bytes = Convert.FromBase64String(R.GetString("data"));
                            S.Data = new float[2, bytes.Length / 8];
                            Buffer.BlockCopy(bytes, 0, S.Data, 0, bytes.Length);
                            // From the second column on, any value of 10 or below is replaced by
                            // the previous column's value in the same row. So [30, 5, 8, 40]
                            // becomes [30, 30, 30, 40]. Column 0 is never changed, so a low first
                            // value stays and is carried forward.
                            for (int i = 1; i < S.Data.GetLength(1); i++)
                            {
                                if (S.Data[0, i] <= 10) S.Data[0, i] = S.Data[0, i - 1];
                                if (S.Data[1, i] <= 10) S.Data[1, i] = S.Data[1, i - 1];
                            }
                            Scans.Add(S);
                        }
                        Breaks = new List<float>[] { new List<float>(), new List<float>(), new List<float>() };
                        // Same graph rule as the local branch: 0 to 2 picks one list, and 3 or
                        // more goes to all three. Rows are added in the order R returns them.
                        R.RunCommand(R.Command.LoadBreaks, "i", PatID.ToString(), false);
                        while (R.Read())
                            if (R.GetByte("graph") < 3)
                                Breaks[R.GetByte("graph")].Add(R.GetFloat("location", 0));
                            else
                                for (int i = 0; i < 3; i++)
                                    Breaks[i].Add(R.GetFloat("location", 0));

                        ROMResults = new List<ROMProcedureResult>();
                        R.RunCommand(R.Command.LoadRomResults, "i", PatID.ToString(), true);
                        // Grouping and filling of ROM results match the SQLite branch above,
                        // including the index search that reuses an existing procedure entry.
                        while (R.Read())
                        {
                            var procedureResultsID = R.GetInt64("rom_p_rID");
                            var newprocedure = true;
                            var procedureIndex = 0;
                            for (; procedureIndex < ROMResults.Count && newprocedure; procedureIndex += newprocedure ? 1 : 0)
                            {
                                newprocedure &= (ROMResults[procedureIndex].procedureResultsID != procedureResultsID);
                            }
                            if (newprocedure)
                            {
                                ROMProcedureResult procedure = new ROMProcedureResult();
                                procedure.procedureResultsID = procedureResultsID;
                                procedure.tripple = R.GetBoolean("tripple");
                                procedure.procedureDateTime = R.GetDateTime("procedureDateTime");
                                procedure.procedureID = R.GetInt16("procedureID", 0);
                                procedure.guidelineID = R.GetSByte("guidelineID");
                                procedure.comment = R.GetString("comment");
                                procedure.testResults = new List<ROMTestResult>();
                                ROMResults.Add(procedure);
                            }

                            ROMTestResult testResult = new ROMTestResult(ROMResults[procedureIndex].tripple);
                            testResult.procedureResultsID = procedureResultsID;
                            testResult.testResultID = R.GetInt64("rom_t_rID");
                            testResult.testID = R.GetInt16("testID",0);
                            if (ROMResults[procedureIndex].tripple)
                            {
                                testResult.data[0, 0] = R.GetFloat("part1a", 0);
                                testResult.data[0, 1] = R.GetFloat("part1b", 0);
                                testResult.data[0, 2] = R.GetFloat("part1c", 0);
                                testResult.data[1, 0] = R.GetFloat("part2a", 0);
                                testResult.data[1, 1] = R.GetFloat("part2b", 0);
                                testResult.data[1, 2] = R.GetFloat("part2c", 0);
                            }
                            else
                            {
                                testResult.data[0, 0] = R.GetFloat("part1a", 0);
                                testResult.data[1, 0] = R.GetFloat("part2a", 0);
                            }
                            ROMResults[procedureIndex].testResults.Add(testResult);
                        }
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is shown. success is still false at this point, so the block
                // below also runs.
                MessageBox.Show(e.Message);
            }
            // PatID 0 marks the failure for callers. Scans is replaced by an empty list so
            // Calc8Week can still run.
            if (!success)
            {
                PatID = 0;
                Scans = new List<ScanClass>();
                MessageBox.Show("Invalid Patient.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Runs on failure too; then every day stays 0.
            Calc8Week();
        }

        /// <summary>
        /// Rebuilds color8Week from Scans and sets PreWhenPost on every non-empty, non-composite
        /// scan. It must run again after Scans changes, because nothing else updates the table.
        /// </summary>
        public void Calc8Week()
        {
            for (int i = 0; i < 56; i++)
                color8Week[i] = 0;
            // Goes back to the Sunday seven weeks before this week, since Sunday is DayOfWeek 0.
            // On a Wednesday (3) earliest is today minus 52 days, today falls on index 52, and
            // indices 53 to 55 are Thursday to Saturday of the current week.
            DateTime earliest = DateTime.Today - TimeSpan.FromDays((int)DateTime.Now.DayOfWeek + 7 * 7);
            for (int i = 0; i < Scans.Count; i++)
            {
                if (Scans[i].Length > 0 && !Scans[i].Composite)
                {
                    // Whole days since midnight of earliest, so the time of day within the window
                    // does not matter. Scans outside the 56 days still have PreWhenPost set below.
                    int day = (Scans[i].ScanDateTime - earliest).Days;
                    if (day >= 0 && day < 56)
                    {
                        // A non-pre scan always writes 2. A pre scan writes 1 only on an empty
                        // day, so a day is never lowered from 2 to 1, whatever order the scans
                        // come in.
                        if (!Scans[i].Pre)
                            color8Week[day] = 2;
                        else if (color8Week[day] == 0)
                            color8Week[day] = 1;
                    }
                    // Cleared first, then set to true when a pre scan shares its calendar date
                    // with any non-pre, non-composite scan that has data. The inner loop is
                    // quadratic in the scan count.
                    Scans[i].PreWhenPost = false;
                    if (Scans[i].Pre)
                    {
                        for (int j = 0; j < Scans.Count; j++)
                        {
                            if (Scans[j].Data.Length > 0 && !Scans[j].Composite)
                            {
                                Scans[i].PreWhenPost |= (!Scans[j].Pre && Scans[i].ScanDateTime.Date == Scans[j].ScanDateTime.Date);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" instead of the value for a database NULL, so string fields are never null
        /// after the OLE DB imports.
        /// </summary>
        String GetStringIfNotNull(OleDbDataReader dr, int Ordinal)
        {
            if (!dr.IsDBNull(Ordinal))
                return dr.GetString(Ordinal);
            else
                return "";
        }
        /// <summary>
        /// Looks the column up by name, so the source table's column order does not matter here.
        /// </summary>
        String GetStringIfNotNull(OleDbDataReader dr, String Column)
        {
            return GetStringIfNotNull(dr, dr.GetOrdinal(Column));
        }

        /// <summary>
        /// Imports one patient by SysID from the database at Global.Tytron22DBPath. It reads the
        /// Patients row, the Breaks rows and the Scans rows, then registers them through
        /// R.AddPatient in chunks. On any exception PatID is 0.
        /// </summary>
        public PatientClass(long SysID)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Paradox 7.x;"
                        + $"Jet OLEDB:Database Password=<password>;Mode=readwrite;Data Source={Global.Tytron22DBPath}"))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand($"SELECT * FROM Patients WHERE SysID={SysID}", conn))
                    {
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            dr.Read();
                            LName = GetStringIfNotNull(dr, "LName");
                            FName = GetStringIfNotNull(dr, "FName");
                            UserID = GetStringIfNotNull(dr, "UserID");
                            Listing = GetStringIfNotNull(dr, "Listing");
                            Frequency = GetStringIfNotNull(dr, "Freq");
                            Email = GetStringIfNotNull(dr, "Address2");
                            // Address2 is kept as the email only when it contains "@"; anything
                            // else becomes empty.
                            if (!Email.Contains("@")) Email = "";
                            Diagnosis = GetStringIfNotNull(dr, "Diag");
                            Symptoms = GetStringIfNotNull(dr, "Sympt");
                            if (!dr.IsDBNull(dr.GetOrdinal("ReevalFreq")))
                                ReevalFreq = (int)dr.GetDouble(dr.GetOrdinal("ReevalFreq"));
                            else ReevalFreq = 0;
                            if (!dr.IsDBNull(dr.GetOrdinal("ReevalDate")))
                                ReevalDate = dr.GetDateTime(dr.GetOrdinal("ReevalDate"));
                            else ReevalDate = DateTime.MinValue;
                            Doctor = GetStringIfNotNull(dr, "Doctor");
                            Tech = GetStringIfNotNull(dr, "Tech");
                            Breaks = new List<float>[] { new List<float>(), new List<float>(), new List<float>() };
                            using (OleDbCommand cmdBreaks = new OleDbCommand($"SELECT * FROM Breaks WHERE SysID={SysID}", conn))
                            {
                                using (OleDbDataReader drbreak = cmdBreaks.ExecuteReader())
                                {
                                    while (drbreak.Read())
                                    {
                                        // Column 1 holds how many locations follow, starting at
                                        // column 2. So num 2 reads columns 2 and 3.
                                        int num = drbreak.GetInt16(1);
                                        for (int i = 0; i < 3; i++)
                                        {
                                            for (int j = 0; j < num; j++)
                                                Breaks[i].Add((float)drbreak.GetDouble(j + 2));
                                            // Each location goes into all three lists. Sorting
                                            // after every row keeps each list ascending across
                                            // rows.
                                            Breaks[i].Sort();
                                        }
                                    }
                                }
                            }
                            // pd is the same for every chunk sent below. ReEvalDate uses
                            // "yyyy-MM-dd HH:mm:ss", so a missing date (MinValue) is sent as
                            // "0001-01-01 00:00:00".
                            var pd = new R.JsonPatientData();
                            pd.LName = LName;
                            pd.FName = FName;
                            pd.UserID = UserID;
                            pd.Email = Email;
                            pd.Listing = Listing;
                            pd.Frequency = Frequency;
                            pd.Diagnosis = Diagnosis;
                            pd.Symptoms = Symptoms;
                            pd.ReEvalDate = ReevalDate.ToString("yyyy-MM-dd HH:mm:ss");
                            pd.ReEvalFreq = ReevalFreq;
                            pd.Doctor = Doctor;
                            pd.Technician = Tech;
                            pd.CSSP = "";
                            int scans = 0;
                            using (OleDbCommand scmd = new OleDbCommand($"SELECT * FROM Scans WHERE SysID={SysID}", conn))
                            {
                                using (OleDbDataReader sdr = scmd.ExecuteReader())
                                {
                                    do
                                    {
                                        // scans counts rows read, including rows whose Data is
                                        // null. Those rows are left out of jsds but still count
                                        // toward the chunk.
                                        scans = 0;
                                        List<R.JsonScanData> jsds = new List<R.JsonScanData>();
                                        while (scans < chunkSize && sdr.Read())
                                        {
                                            var retval = new ScanClass(sdr);
                                            if (retval.Data != null)
                                            {
                                                var jsd = new R.JsonScanData();
                                                jsd.Comment = retval.Comment;
                                                jsd.ScanDateTime = retval.ScanDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                // NaN is sent as the string "null". Other values get
                                                // three decimals in R.USStyle formatting, so 1.23456
                                                // becomes "1.235".
                                                if (float.IsNaN(retval.Fossa)) jsd.Fossa = "null";
                                                else jsd.Fossa = retval.Fossa.ToString("0.000", R.USStyle);
                                                if (float.IsNaN(retval.MCT)) jsd.BTT = "null";
                                                else jsd.BTT = retval.MCT.ToString("0.000", R.USStyle);
                                                // Flags are sent as 1 or 0.
                                                jsd.Pre = retval.Pre ? 1 : 0;
                                                jsd.Pat = retval.Pat ? 1 : 0;
                                                jsd.Listing = retval.Listing;
                                                jsd.Note = retval.Note;
                                                jsd.SetData(retval.Data);
                                                jsd.Segmental = retval.SegmentalIndex;
                                                jsd.ScannedBy = retval.ScannedBy;
                                                jsd.ScannerSerial = retval.ScannerSerial;
                                                jsd.Composite = retval.Composite ? 1 : 0;
                                                jsds.Add(jsd);
                                            }
                                            scans++;
                                        }
                                        // Each call passes the patient data, the breaks and one
                                        // chunk, and its result becomes PatID. Reading continues
                                        // only while a full chunk was read and the ID is not 0.
                                        // 250 scans give calls of 100, 100 and 50. Exactly 200
                                        // give a third call with an empty list, because the second
                                        // chunk was full.
                                        PatID = R.AddPatient(pd, jsds, Breaks);
                                    } while (scans == chunkSize && PatID != 0);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e) { PatID = 0; MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }
        /// <summary>
        /// Imports the patient on the row dr is positioned on, using an open connection for the
        /// Breaks and Scans queries. Column 0 of that row is the SysID used in both queries.
        /// </summary>
        public PatientClass(System.Data.OleDb.OleDbDataReader dr, System.Data.OleDb.OleDbConnection conn)
        {
            try
            {
                int sysID = dr.GetInt32(0);
                LName = GetStringIfNotNull(dr, "LName");
                FName = GetStringIfNotNull(dr, "FName");
                UserID = GetStringIfNotNull(dr, "UserID");
                Listing = GetStringIfNotNull(dr, "Listing");
                Frequency = GetStringIfNotNull(dr, "Freq");
                Email = GetStringIfNotNull(dr, "Address2");
                if (!Email.Contains("@")) Email = "";
                Diagnosis = GetStringIfNotNull(dr, "Diag");
                Symptoms = GetStringIfNotNull(dr, "Sympt");
                if (!dr.IsDBNull(dr.GetOrdinal("ReevalFreq")))
                    ReevalFreq = (int)dr.GetDouble(dr.GetOrdinal("ReevalFreq"));
                else ReevalFreq = 0;
                if (!dr.IsDBNull(dr.GetOrdinal("ReevalDate")))
                    ReevalDate = dr.GetDateTime(dr.GetOrdinal("ReevalDate"));
                else ReevalDate = DateTime.MinValue;
                Doctor = GetStringIfNotNull(dr, "Doctor");
                Tech = GetStringIfNotNull(dr, "Tech");
                Breaks = new List<float>[] { new List<float>(), new List<float>(), new List<float>() };
                using (OleDbCommand cmdBreaks = new System.Data.OleDb.OleDbCommand($"SELECT * FROM Breaks WHERE SysID={sysID}", conn))
                {
                    using (System.Data.OleDb.OleDbDataReader drbreak = cmdBreaks.ExecuteReader())
                    {
                        while (drbreak.Read())
                        {
                            int num = drbreak.GetInt16(1);
                            for (int i = 0; i < 3; i++)
                            {
                                for (int j = 0; j < num; j++)
                                    Breaks[i].Add((float)drbreak.GetDouble(j + 2));
                                Breaks[i].Sort();
                            }
                        }
                    }
                }
                var pd = new R.JsonPatientData();
                pd.LName = LName;
                pd.FName = FName;
                pd.UserID = UserID;
                pd.Email = Email;
                pd.Listing = Listing;
                pd.Frequency = Frequency;
                pd.Diagnosis = Diagnosis;
                pd.Symptoms = Symptoms;
                pd.ReEvalDate = ReevalDate.ToString("yyyy-MM-dd HH:mm:ss");
                pd.ReEvalFreq = ReevalFreq;
                pd.Doctor = Doctor;
                pd.Technician = Tech;
                pd.CSSP = "";
                int scans = 0;
                using (System.Data.OleDb.OleDbCommand scmd = new System.Data.OleDb.OleDbCommand($"SELECT * FROM Scans WHERE SysID={sysID}", conn))
                {
                    using (OleDbDataReader sdr = scmd.ExecuteReader())
                    {
                        do
                        {
                            scans = 0;
                            List<R.JsonScanData> jsds = new List<R.JsonScanData>();
                            while (scans < chunkSize && sdr.Read())
                            {
                                try
                                {
                                    // Errors are caught per scan: they are logged and shown, and
                                    // reading goes on. A failing row does not increase scans, so
                                    // more rows are read to fill the chunk.
                                    var retval = new ScanClass(sdr);
                                    if (retval.Data != null)
                                    {
                                        var jsd = new R.JsonScanData();
                                        jsd.Comment = retval.Comment;
                                        jsd.ScanDateTime = retval.ScanDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                        if (float.IsNaN(retval.Fossa)) jsd.Fossa = "null";
                                        else jsd.Fossa = retval.Fossa.ToString("0.000", R.USStyle);
                                        if (float.IsNaN(retval.MCT)) jsd.BTT = "null";
                                        else jsd.BTT = retval.MCT.ToString("0.000", R.USStyle);
                                        jsd.Pre = retval.Pre ? 1 : 0;
                                        jsd.Pat = retval.Pat ? 1 : 0;
                                        jsd.Listing = retval.Listing;
                                        jsd.Note = retval.Note;
                                        jsd.SetData(retval.Data);
                                        jsd.Segmental = retval.SegmentalIndex;
                                        jsd.ScannedBy = retval.ScannedBy;
                                        jsd.ScannerSerial = retval.ScannerSerial;
                                        jsd.Composite = retval.Composite ? 1 : 0;
                                        jsds.Add(jsd);
                                    }
                                    scans++;
                                }
                                catch (Exception e) { Global.UploadLog(e.Message); MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
                            }
                            // Same chunk loop rule as above, with the result of S.AddPatient as
                            // PatID.
                            PatID = S.AddPatient(pd, jsds, Breaks);
                        } while (scans == chunkSize && PatID != 0);
                    }
                }
            }
            catch (Exception e) { PatID = 0; Global.UploadLog(e.Message); MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }

        /// <summary>
        /// Imports one patient from a SQL Server DataRow. Name fields come from the row and every
        /// other field gets a fixed default. Breaks stays empty. A DBNull in a name column makes
        /// the cast throw, which the outer catch turns into PatID 0.
        /// </summary>
        public PatientClass(System.Data.DataRow dr, System.Data.SqlClient.SqlConnection conn)
        {
            try
            {
                int sysID = (int)dr["PatientID"];
                LName = (string)dr["LastName"];
                FName = (string)dr["FirstName"];
                // A non-empty middle name is appended to the first name, so "Ann" and "Marie" give
                // "Ann Marie".
                if((string)dr["MiddleName"] != "") FName = $"{FName} {dr["MiddleName"]}";
                UserID = (string)dr["IdNumber"];
                Listing = "";
                Frequency = "";
                Email = "";
                Diagnosis = "";
                Symptoms = "";
                ReevalFreq = 0;
                ReevalDate = DateTime.MinValue;
                Doctor = "MyoVision";
                Tech = "";
                Breaks = new List<float>[] { new List<float>(), new List<float>(), new List<float>() };
                var pd = new R.JsonPatientData();
                pd.LName = LName;
                pd.FName = FName;
                pd.UserID = UserID;
                pd.Email = Email;
                pd.Listing = Listing;
                pd.Frequency = Frequency;
                pd.Diagnosis = Diagnosis;
                pd.Symptoms = Symptoms;
                pd.ReEvalDate = ReevalDate.ToString("yyyy-MM-dd HH:mm:ss");
                pd.ReEvalFreq = ReevalFreq;
                pd.Doctor = Doctor;
                pd.Technician = Tech;
                pd.CSSP = "";
                int scans = 0;
                // Scans are ThermographyData rows reached through ExamPage and Exam for this
                // PatientID, passed as a parameter.
                using (System.Data.SqlClient.SqlCommand scmd = new System.Data.SqlClient.SqlCommand("SELECT * FROM ThermographyData JOIN ExamPage ON ExamPage.ExamPageID=ThermographyData.ExamPageID JOIN Exam ON ExamPage.ExamID=Exam.ExamID WHERE Exam.PatientID=@patientID", conn))
                {
                    scmd.Parameters.AddWithValue("@patientID", dr["PatientID"]);
                    using (System.Data.SqlClient.SqlDataReader sdr = scmd.ExecuteReader())
                    {
                        do
                        {
                            scans = 0;
                            List<R.JsonScanData> jsds = new List<R.JsonScanData>();
                            while (scans < chunkSize && sdr.Read())
                            {
                                try
                                {
                                    // Same per-scan catch rule as the OLE DB reader import: a
                                    // failing row is logged, shown and not counted.
                                    var retval = new ScanClass(sdr);
                                    if (retval.Data != null)
                                    {
                                        var jsd = new R.JsonScanData();
                                        jsd.Comment = retval.Comment;
                                        jsd.ScanDateTime = retval.ScanDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                        if (float.IsNaN(retval.Fossa)) jsd.Fossa = "null";
                                        else jsd.Fossa = retval.Fossa.ToString("0.000", R.USStyle);
                                        if (float.IsNaN(retval.MCT)) jsd.BTT = "null";
                                        else jsd.BTT = retval.MCT.ToString("0.000", R.USStyle);
                                        jsd.Pre = retval.Pre ? 1 : 0;
                                        jsd.Pat = retval.Pat ? 1 : 0;
                                        jsd.Listing = retval.Listing;
                                        jsd.Note = retval.Note;
                                        jsd.SetData(retval.Data);
                                        jsd.Segmental = retval.SegmentalIndex;
                                        jsd.ScannedBy = retval.ScannedBy;
                                        jsd.ScannerSerial = retval.ScannerSerial;
                                        jsd.Composite = retval.Composite ? 1 : 0;
                                        jsds.Add(jsd);
                                    }
                                    scans++;
                                }
                                catch (Exception e) { Global.UploadLog(e.Message); MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
                            }
                            // Same chunk loop rule: continue while a full chunk was read and PatID
                            // is not 0.
                            PatID = R.AddPatient(pd, jsds, Breaks);
                        } while (scans == chunkSize && PatID != 0);
                        sdr.Close();
                    }
                }
            }
            catch (Exception e) { PatID = 0; Global.UploadLog(e.Message); MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }

        /// <summary>
        /// Reads a fixed-width record from importAdapter in a strict order, so every read,
        /// including the unused ones, is needed to keep the position right. The numbers are field
        /// widths passed to GetString and GetDate. f is used only in the error message.
        /// </summary>
        public PatientClass(CImportAdapter importAdapter, string f)
        {
            try
            {
                LName = importAdapter.GetString(31);
                FName = importAdapter.GetString(31);
                // MName, History, Address0, Address1 and Phone0 are read only to advance the
                // position. Address2 is used later for the email.
                string MName = importAdapter.GetString(31);
                string History = importAdapter.GetString(3);
                string Address0 = importAdapter.GetString(11);
                string Address1 = importAdapter.GetString(51);
                string Address2 = importAdapter.GetString(51);
                string Phone0 = importAdapter.GetString(27);
                Listing = importAdapter.GetString(16);
                Frequency = importAdapter.GetString(22);
                UserID = importAdapter.GetString(11);

                Diagnosis = importAdapter.GetString(31);
                Symptoms = importAdapter.GetString(31);
                // These four single-byte reads skip bytes that are not used.
                importAdapter.ReadByte();
                importAdapter.ReadByte();
                importAdapter.ReadByte();
                importAdapter.ReadByte();
                ReevalFreq = importAdapter.GetInt();
                ReevalDate = importAdapter.GetDate(10);
                Doctor = importAdapter.GetString(31);
                Tech = importAdapter.GetString(31);
                int num = importAdapter.GetInt();
                importAdapter.ReadByte();
                importAdapter.ReadByte();
                importAdapter.ReadByte();
                importAdapter.ReadByte();

                Breaks = new List<float>[] { new List<float>(), new List<float>(), new List<float>() };
                // There are always 20 break slots. The first num are kept and added to all three
                // lists, and the rest are read and discarded so the scans start at the same
                // position. With num 3, slots 0 to 2 are kept and 17 are skipped.
                for (int i = 0; i < 20; i++)
                {
                    if (i < num)
                    {
                        double loc = importAdapter.GetDouble();
                        for (int j = 0; j < 3; j++)
                            Breaks[j].Add((float)loc);
                    }
                    else
                        importAdapter.GetDouble();
                }

                var pd = new R.JsonPatientData();
                pd.LName = LName;
                pd.FName = FName;
                pd.UserID = UserID;
                // Address2 becomes the email only when it contains "@".
                if (Address2.Contains("@")) pd.Email = Address2;
                else pd.Email = "";
                pd.Listing = Listing;
                pd.Frequency = Frequency;
                pd.Diagnosis = Diagnosis;
                pd.Symptoms = Symptoms;
                pd.ReEvalDate = ReevalDate.ToString("yyyy-MM-dd HH:mm:ss");
                pd.ReEvalFreq = ReevalFreq;
                pd.Doctor = Doctor;
                pd.Technician = Tech;
                pd.CSSP = "";
                // The scan count comes from the total length: 600 bytes plus 1592 per scan. A
                // length of 5376 gives 3 scans, and anything below 2192 gives 0.
                long scans = (importAdapter.Length - 600) / 1592;
                // Set to a non-zero value only so that the chunk loop's PatID check passes on its
                // first pass.
                PatID = 1;
                // Chunk k covers scan indices k*100 to k*100+99, capped at scans, so 250 scans
                // give chunks of 100, 100 and 50. A 0 from AddPatient stops the loop.
                for (int chunk = 0; chunk * chunkSize < scans && PatID != 0; chunk++)
                {
                    List<R.JsonScanData> jsds = new List<R.JsonScanData>();
                    for (int i = chunk * chunkSize; i < scans && i < (chunk + 1) * chunkSize; i++)
                    {
                        // Every index reads one scan from the adapter, even when its Data is null
                        // and it is left out of jsds, so the position stays aligned.
                        var retval = new ScanClass(importAdapter);
                        if (retval.Data != null)
                        {
                            var jsd = new R.JsonScanData();
                            jsd.Comment = retval.Comment;
                            jsd.ScanDateTime = retval.ScanDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                            if (float.IsNaN(retval.Fossa)) jsd.Fossa = "null";
                            else jsd.Fossa = retval.Fossa.ToString("0.000", R.USStyle);
                            if (float.IsNaN(retval.MCT)) jsd.BTT = "null";
                            else jsd.BTT = retval.MCT.ToString("0.000", R.USStyle);
                            jsd.Pre = retval.Pre ? 1 : 0;
                            jsd.Pat = retval.Pat ? 1 : 0;
                            jsd.Listing = retval.Listing;
                            jsd.Note = retval.Note;
                            jsd.SetData(retval.Data);
                            jsd.Segmental = retval.SegmentalIndex;
                            jsd.ScannedBy = retval.ScannedBy;
                            jsd.ScannerSerial = retval.ScannerSerial;
                            jsd.Composite = retval.Composite ? 1 : 0;
                            jsds.Add(jsd);
                        }
                    }
                    PatID = R.AddPatient(pd, jsds, Breaks);
                }
                // Any failed AddPatient leaves PatID 0, and the message names the source file f.
                if (PatID == 0) MessageBox.Show("Error with File " + f, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception e) { PatID = 0; MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }

        /// <summary>
        /// Reads a patient from fs in a fixed field order. Strings are length-prefixed and numbers
        /// are raw little-endian on common platforms. The order and count of reads must match the
        /// writer exactly. All scans go to R.AddPatient in a single call, and this is the only
        /// import that sends CSSP.
        /// </summary>
        public PatientClass(Stream fs)
        {
            try
            {
                LName = ReadString(fs);
                FName = ReadString(fs);
                UserID = ReadString(fs);
                Email = ReadString(fs);
                Listing = ReadString(fs);
                Symptoms = ReadString(fs);
                Diagnosis = ReadString(fs);
                CSSP = ReadString(fs);
                Doctor = ReadString(fs);
                Tech = ReadString(fs);
                Frequency = ReadString(fs);
                ReevalDate = ReadDateTime(fs);
                ReevalFreq = ReadInt(fs);
                Breaks = new List<float>[] { new List<float>(), new List<float>(), new List<float>() };
                // Each of the three graphs has its own count followed by that many floats. A count
                // of 0 leaves the list empty.
                for (int i = 0; i < 3; i++)
                {
                    int count = ReadInt(fs);
                    for (int j = 0; j < count; j++)
                        Breaks[i].Add(ReadFloat(fs));
                }
                var pd = new R.JsonPatientData();
                pd.LName = LName;
                pd.FName = FName;
                pd.UserID = UserID;
                pd.Email = Email;
                pd.Listing = Listing;
                pd.Frequency = Frequency;
                pd.Diagnosis = Diagnosis;
                pd.Symptoms = Symptoms;
                pd.ReEvalDate = ReevalDate.ToString("yyyy-MM-dd HH:mm:ss");
                pd.ReEvalFreq = ReevalFreq;
                pd.Doctor = Doctor;
                pd.Technician = Tech;
                pd.CSSP = CSSP;

                List<R.JsonScanData> jsds = new List<R.JsonScanData>();
                {
                    // The scan count is followed by that many scan records. ScanClass(fs) reads
                    // each one and leaves the stream positioned at the next.
                    int count = ReadInt(fs);
                    for (int i = 0; i < count; i++)
                    {
                        var retval = new ScanClass(fs);
                        if (retval.Data != null)
                        {
                            var jsd = new R.JsonScanData();
                            jsd.Comment = retval.Comment;
                            jsd.ScanDateTime = retval.ScanDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                            if (float.IsNaN(retval.Fossa)) jsd.Fossa = "null";
                            else jsd.Fossa = retval.Fossa.ToString("0.000", R.USStyle);
                            if (float.IsNaN(retval.MCT)) jsd.BTT = "null";
                            else jsd.BTT = retval.MCT.ToString("0.000", R.USStyle);
                            jsd.Pre = retval.Pre ? 1 : 0;
                            jsd.Pat = retval.Pat ? 1 : 0;
                            jsd.Listing = retval.Listing;
                            jsd.Note = retval.Note;
                            jsd.SetData(retval.Data);
                            jsd.Segmental = retval.SegmentalIndex;
                            jsd.ScannedBy = retval.ScannedBy;
                            jsd.ScannerSerial = retval.ScannerSerial;
                            jsd.Composite = retval.Composite ? 1 : 0;
                            jsds.Add(jsd);
                        }
                    }
                }
                PatID = R.AddPatient(pd, jsds, Breaks);
            }
            catch (Exception e) { PatID = 0; MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }
        
        /// <summary>
        /// Rebuilds Scans by insertion so that Pat scans come first, then the rest, each group
        /// newest first. This matches the SQLite query order. For temp [Pat 10:00, non-Pat 09:00],
        /// a non-Pat 11:00 skips the Pat entry and lands at index 1.
        /// </summary>
        public void ReSortScans()
        {
            List<ScanClass> temp = new List<ScanClass>();

            for (int i = 0; i < Scans.Count; i++)
            {
                int j = 0;
                // A Pat scan stops at the first entry that is not Pat or is not newer, so Pat
                // scans never go behind a non-Pat one. With equal times, the later-inserted scan
                // goes first.
                if (Scans[i].Pat)
                    while (j < temp.Count && temp[j].Pat && temp[j].ScanDateTime > Scans[i].ScanDateTime)
                        j++;
                else
                {
                    // A non-Pat scan first skips every Pat entry, then every newer one.
                    while (j < temp.Count && temp[j].Pat)
                        j++;
                    while (j < temp.Count && temp[j].ScanDateTime > Scans[i].ScanDateTime)
                        j++;
                }
                temp.Insert(j, Scans[i]);
            }
            Scans = temp;
        }

        string ReadString(Stream fs)
        {
            // The length is two bytes with the low byte first, so 05 00 gives 5 and 00 01 gives
            // 256. The longest string is 65535 characters.
            int i = fs.ReadByte() + fs.ReadByte() * 256;
            byte[] b = new byte[i];
            fs.Read(b, 0, i);
            StringBuilder T = new StringBuilder(i);
            // Each byte becomes the char with the same code from 0 to 255, so characters above 255
            // cannot be stored in this format.
            for (int j = 0; j < i; j++)
                T.Append((char)b[j]);
            return T.ToString();
        }
        DateTime ReadDateTime(Stream fs)
        {
            byte[] b = new byte[8];
            fs.Read(b, 0, b.Length);
            // Eight bytes in BitConverter order form the Int64 that DateTime.FromBinary decodes,
            // which also restores the DateTime's Kind.
            return DateTime.FromBinary(BitConverter.ToInt64(b, 0));
        }
        int ReadInt(Stream fs)
        {
            byte[] b = new byte[4];
            fs.Read(b, 0, b.Length);
            // Four bytes in BitConverter order, which is little-endian on common platforms.
            return BitConverter.ToInt32(b, 0);
        }
        float ReadFloat(Stream fs)
        {
            byte[] b = new byte[4];
            fs.Read(b, 0, b.Length);
            // Four bytes read as a single-precision float in the same byte order as ReadInt.
            return BitConverter.ToSingle(b, 0);
        }
    }
}
