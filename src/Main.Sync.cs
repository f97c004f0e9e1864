/*
 * Runs as a BackgroundWorker DoWork handler that, in each run, either pushes rows flagged local=1
 * from a SQLite store through S or pulls changed patients through S into that store, never both.
 * When syncInit is set, the run first opens the SQLite connection, reads or creates the
 * localDetails row and checks the patients, scans, breaks and rom_p_r tables for any local=1 row.
 * If such rows exist, four passes hand them to S: each local patient with its children, then
 * leftover scans, then breaks, then ROM results. Each handed-over row is deleted afterwards.
 * Otherwise the run repeatedly asks S for patients changed since lastSyncUpdate and rewrites their
 * cached rows with local=0. The fields syncInit, lastSyncUpdate, lastSyncID and firstUpdate carry
 * state between runs, and SQLiteSync with ReaderSQLiteSync is one shared command and reader, so
 * each reader is closed and parameters cleared before the next command text is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static Ralmetra.R;
using static Ralmetra.DBHelper;
namespace Ralmetra
{
    public partial class Main : Form
    {
        
        #region Worker Threads
        /// <summary>
        /// Entry point for workerDBSync; it does nothing with e, so it reports no result and is
        /// seen only through side effects on the SQLite tables, the fields and the progress
        /// reports. Any exception in the body is shown in a message box and ends the run, leaving
        /// syncInit, the connection and the stored watermark as they were at the moment of failure.
        /// </summary>
        private void WorkerDBSync_DoWork(object sender, DoWorkEventArgs e)
        {
            // When either global flag is set, the whole run is skipped and no field changes, so
            // syncInit keeps its value and the next run starts exactly where this one would have.
            if (!Global.Screening && !Global.Tytron22Upload)
            {
                try
                {
                    // Both flags stay false unless the syncInit block runs. On a run where
                    // syncInit is already false, the code therefore goes straight to the download
                    // branch and does not recount local rows.
                    bool syncItems = false;
                    bool switchClinics = false;
                    // syncInit is set back to true only after an upload finishes without
                    // cancellation, further below. After a download or a cancelled upload, the
                    // connection stays open and later runs skip this block.
                    if (syncInit)
                    {
                        // Cleared before any database work, and the catch handler does not restore
                        // it. An exception anywhere after this point therefore leaves later runs
                        // in the download branch with the connection in whatever state the failure
                        // left.
                        syncInit = false;
                        DBSQLiteSync.Open();
                        SQLiteSync.CommandText = "SELECT * FROM localDetails";
                        SQLiteSync.ExecuteReader();
                        // Stays 0 when localDetails has no row, so on a fresh store any nonzero
                        // ClinicID counts as a clinic change in the checks below.
                        UInt64 oldClinicID = 0;
                        // Only the first row is read. The UPDATE statements on localDetails below
                        // have no WHERE clause and would apply to every row if there were more
                        // than one.
                        if (ReaderSQLiteSync.Read())
                        {
                            oldClinicID = ReaderSQLiteSync.GetUInt64("clinicID");
                            lastSyncUpdate = ReaderSQLiteSync.GetDateTime("lastUpdate");
                            lastSyncID = ReaderSQLiteSync.GetUInt64("lastSyncID");
                            // The reader is closed on both branches before the next CommandText is
                            // set, because SQLiteSync and ReaderSQLiteSync are shared by every
                            // statement in this method.
                            ReaderSQLiteSync.Close();
                        }
                        else
                        {
                            ReaderSQLiteSync.Close();
                            DateTime now = DateTime.Now;
                            // First-run row: lastUpdate takes the current lastSyncUpdate through
                            // default DateTime formatting, while lastRun uses a fixed yyyy/MM/dd
                            // HH:mm:ss form. code holds HashTime of the same now, so the two
                            // fields describe one moment. The values are written into the SQL
                            // text, not passed as parameters.
                            SQLiteSync.CommandText = $"INSERT INTO localDetails (clinicID, lastUpdate, lastRun, code, dbVersion) VALUES ({Global.Settings.ClinicID}, '{lastSyncUpdate}', '{now:yyyy/MM/dd HH:mm:ss}', '{HashTime(now)}', {curDBVer})";
                            SQLiteSync.ExecuteNonQuery();
                        }
                        //Check for Offline Stuff
                        SQLiteSync.CommandText = "SELECT scanID from scans WHERE local=1";
                        // ExecuteScalar gives null when no row matches, so each query only asks
                        // whether at least one local=1 row exists. The four results are ORed, and
                        // one pending row in any table is enough to select the upload branch.
                        // rom_t_r is not checked because its rows are reached only through
                        // rom_p_r.
                        syncItems = SQLiteSync.ExecuteScalar() != null;
                        SQLiteSync.CommandText = "SELECT patID from patients WHERE local=1";
                        syncItems |= SQLiteSync.ExecuteScalar() != null;
                        SQLiteSync.CommandText = "SELECT patID from breaks WHERE local=1";
                        syncItems |= SQLiteSync.ExecuteScalar() != null;
                        SQLiteSync.CommandText = "SELECT patID from rom_p_r WHERE local=1";
                        syncItems |= SQLiteSync.ExecuteScalar() != null;
                        //End Check
                        if (syncItems)
                            if (oldClinicID != Global.Settings.ClinicID)
                            {
                                // The dialog appears only when local rows are pending and the
                                // stored clinic differs from the current one. Any answer other
                                // than Yes sets switchClinics, which skips all syncing and
                                // disables tDBSync below. Answering Yes uploads the pending rows
                                // under the current clinic, but the clinicID stored in
                                // localDetails is not changed in this run.
                                switchClinics = (MessageBox.Show("Clinic ID does not match." + Environment.NewLine + "Do you want to upload local data to this clinic?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes);
                            }
                        // This is reached only when nothing is pending. It refreshes the clinic
                        // and user details held in localDetails. The free-text fields go through
                        // parameters, while userID, the time stamp, code and dbVersion are
                        // interpolated.
                        if (!syncItems)
                        {
                            DateTime now = DateTime.Now;
                            SQLiteSync.CommandText = $"UPDATE localDetails SET clinicName=@clinicName, address1=@address1, address2=@address2, userID={Global.Settings.UserID}, displayName=@displayName, lastRun='{now:yyyy/MM/dd HH:mm:ss}', code='{HashTime(now)}', dbVersion={curDBVer}";
                            // Clears parameters before adding new ones, because the shared command
                            // may still carry parameters from an earlier statement.
                            SQLiteSync.ParametersClear();
                            SQLiteSync.ParametersAddWithValue("clinicName", Global.Settings.ClinicName);
                            SQLiteSync.ParametersAddWithValue("address1", Global.Settings.ClinicAddress1);
                            SQLiteSync.ParametersAddWithValue("address2", Global.Settings.ClinicAddress2);
                            SQLiteSync.ParametersAddWithValue("displayName", Global.Settings.DisplayName);
                            SQLiteSync.ExecuteNonQuery();
                            // The clinic changed and no local rows are waiting. Unless
                            // KeepAllLocalSyncs is set, the cached data of the old clinic is
                            // removed, and in either case the sync watermark is reset so
                            // everything is fetched again.
                            if(oldClinicID != Global.Settings.ClinicID)
                            {
                                if (!Global.Settings.KeepAllLocalSyncs)
                                {
                                    // All five data tables are emptied, with rom_t_r included even
                                    // though the pending check never looks at it. Nothing here is
                                    // limited to local=0, which is safe only because this branch
                                    // runs when no local=1 rows exist.
                                    SQLiteSync.CommandText = "DELETE FROM patients";
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.CommandText = "DELETE FROM scans";
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.CommandText = "DELETE FROM breaks";
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.CommandText = "DELETE FROM rom_t_r";
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.CommandText = "DELETE FROM rom_p_r";
                                    SQLiteSync.ExecuteNonQuery();
                                    // VACUUM rebuilds the SQLite file so the space freed by the
                                    // deletes is given back. SQLite refuses VACUUM inside an open
                                    // transaction, so it must stay outside any transaction wrapped
                                    // around these statements.
                                    SQLiteSync.CommandText = "VACUUM";
                                    SQLiteSync.ExecuteNonQuery();
                                }
                                now = DateTime.Now;
                                // lastUpdate is set to DateTime.MinValue and mirrored into
                                // lastSyncUpdate, so the next download request asks for every
                                // patient changed since that minimum date. ROMSchemaVersion is
                                // blanked. Neither the lastSyncID column nor the lastSyncID field
                                // is changed here.
                                SQLiteSync.CommandText = $"UPDATE localDetails SET clinicID={Global.Settings.ClinicID}, lastUpdate='{DateTime.MinValue}', lastRun='{now:yyyy/MM/dd HH:mm:ss}', code='{HashTime(now)}', ROMSchemaVersion='', dbVersion={curDBVer}";
                                SQLiteSync.ExecuteNonQuery();
                                lastSyncUpdate = DateTime.MinValue;
                            }
                        }
                    }
                    // switchClinics is true only after the dialog was declined. In that case
                    // everything down to the else branch at the end is skipped.
                    if (!switchClinics)
                    {
                        // Drives the download loop. It is set true before each batch is read and
                        // back to false by every row received, so requests repeat until one
                        // returns no rows or cancellation is pending.
                        bool loop = false;
                        if (syncItems)
                        {
                            #region Sync Patients
                            // First pass: each local patient is sent together with its local
                            // breaks, scans and ROM results. Later passes handle local child rows
                            // whose patient row was not itself local=1 or was left behind by
                            // cancellation.
                            SQLiteSync.CommandText = "SELECT * FROM patients WHERE local=1";
                            SQLiteSync.ExecuteReader();
                            // The rows are loaded into a DataTable so the shared reader can be
                            // closed at once. The loop body reuses SQLiteSync for other queries,
                            // which would clash with an open reader.
                            DataTable dtSQLite = new DataTable();
                            dtSQLite.Load(ReaderSQLiteSync.GetReader);
                            ReaderSQLiteSync.Close();
                            UInt64? patID;
                            // Cancellation is checked before each patient and, inside the body,
                            // before each delete. A patient already started is therefore carried
                            // through its remaining steps, with only some of its deletes skipped.
                            for (int i = 0; i < dtSQLite.Rows.Count && !workerDBSync.CancellationPending; i++)
                            {
                                // The percentage uses integer division over the row count, which
                                // is positive inside the loop. For example, row 3 of 8 gives 300/8
                                // = 37, and the last row of 8 gives 87, so 100 is never reported
                                // here.
                                workerDBSync.ReportProgress((i * 100) / (dtSQLite.Rows.Count), "Upload Patients");
                                // The l, f and ui parameters are set for the CheckPatientExists
                                // command and removed right after it runs, so they do not carry
                                // over into the later S calls.
                                S.AddParameter("l", (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["lName"].Ordinal]);
                                S.AddParameter("f", (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["fName"].Ordinal]);
                                S.AddParameter("ui", (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["userID"].Ordinal]);
                                S.RunCommand(Command.CheckPatientExists);
                                S.RemoveParameters();
                                // patID is reset for every row. When S.Read yields nothing, it
                                // stays null and the branch below creates the patient through
                                // S.AddPatient, using the returned ID instead.
                                patID = null;
                                if (S.Read())
                                    patID = S.GetUInt64("patID");
                                if (patID == null) // patient does not already exist - upload
                                {
                                    // The casts require exact cell types: string for text columns
                                    // and Int64 for reevalFrequency, because SQLite integers load
                                    // into the DataTable as Int64. A DBNull cell makes a cast
                                    // throw, which ends the whole run in the catch handler.
                                    // ReevalDate is parsed with the current culture and rewritten
                                    // as yyyy-MM-dd HH:mm:ss.
                                    JsonPatientData jpd = new()
                                    {
                                        LName = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["lName"].Ordinal],
                                        FName = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["fName"].Ordinal],
                                        UserID = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["userID"].Ordinal],
                                        Email = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["Email"].Ordinal],
                                        Listing = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["listing"].Ordinal],
                                        Frequency = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["frequency"].Ordinal],
                                        Diagnosis = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["diagnosis"].Ordinal],
                                        Symptoms = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["symptoms"].Ordinal],
                                        ReEvalDate = DateTime.Parse((string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["ReevalDate"].Ordinal]).ToString("yyyy-MM-dd HH:mm:ss"),
                                        ReEvalFreq = (int)(Int64)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["reevalFrequency"].Ordinal],
                                        Doctor = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["doctor"].Ordinal],
                                        Technician = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["technician"].Ordinal],
                                        CSSP = (string)dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["cervicalScanStart"].Ordinal]
                                    };
                                    patID = S.AddPatient(jpd);
                                }
                                // Unwrapping the nullable throws InvalidOperationException if
                                // AddPatient returned null. pID is the ID obtained through S,
                                // while the SQLite queries below still use the local patID cell of
                                // the row.
                                UInt64 pID = (UInt64)patID;
                                //Sort out breaks
                                SQLiteSync.CommandText = "SELECT * FROM breaks WHERE patID=@patID AND local=1";
                                SQLiteSync.ParametersClear();
                                SQLiteSync.ParametersAddWithValue("patID", dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["patID"].Ordinal]);
                                SQLiteSync.ExecuteReader();
                                SQLiteSync.ParametersClear();
                                // SaveBreaks is called only when the patient has at least one
                                // local break. The reader is closed afterwards in both cases.
                                if(ReaderSQLiteSync.HasRows)
                                {
                                    // One list per graph, indexed by the graph column. For
                                    // example, a row with graph 1 and location 12.5 adds 12.5 to
                                    // breaks[1]. A graph value outside 0 to 2 throws
                                    // IndexOutOfRangeException.
                                    List<float>[] breaks = { new List<float>(), new List<float>(), new List<float>() };
                                    // Cancellation stops the reading, but the partly filled lists
                                    // are still passed to SaveBreaks. The delete below is then
                                    // skipped, so those rows stay local=1 and are sent again on a
                                    // later upload.
                                    while (ReaderSQLiteSync.Read() && !workerDBSync.CancellationPending)
                                    {
                                        long graph = ReaderSQLiteSync.GetInt64("graph");
                                        float location = ReaderSQLiteSync.GetFloat("location", 0);
                                        breaks[graph].Add(location);
                                    }
                                    S.SaveBreaks(pID, breaks);
                                }
                                ReaderSQLiteSync.Close();
                                //Delete Breaks
                                if (!workerDBSync.CancellationPending)
                                {
                                    // Removes every local break of this patient once it has been
                                    // handed to S, which keeps the later breaks pass from sending
                                    // them again.
                                    SQLiteSync.CommandText = "DELETE FROM breaks WHERE patID=@patID AND local=1";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["patID"].Ordinal]);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();
                                }
                                //Sort out Scans
                                SQLiteSync.CommandText = "SELECT * FROM scans WHERE patID=@patID AND local=1";
                                SQLiteSync.ParametersClear();
                                SQLiteSync.ParametersAddWithValue("patID", dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["patID"].Ordinal]);
                                SQLiteSync.ExecuteReader();
                                SQLiteSync.ParametersClear();
                                // One JsonScanData is built per local scan and sent with pID.
                                // Cancellation ends the loop between scans, and the delete below
                                // is then skipped, so every scan of this patient stays local,
                                // including the ones already sent.
                                while (ReaderSQLiteSync.Read() && !workerDBSync.CancellationPending)
                                {
                                    JsonScanData jsd = new JsonScanData()
                                    {
                                        Comment = ReaderSQLiteSync.GetString("comment"),
                                        ScanDateTime = ReaderSQLiteSync.GetDateTime("scanDateTime").ToString("yyyy-MM-dd HH:mm:ss"),
                                        Pre = ReaderSQLiteSync.GetBoolean("pre") ? 1 : 0,
                                        Pat = ReaderSQLiteSync.GetBoolean("pat") ? 1 : 0,
                                        Composite = ReaderSQLiteSync.GetBoolean("composite") ? 1 : 0,
                                        Listing = ReaderSQLiteSync.GetString("listing"),
                                        Note = ReaderSQLiteSync.GetString("note")
                                    };
                                    // GetFloat is given NaN as its fallback, so a missing or NaN
                                    // value leaves Fossa as a null reference. Any other value is
                                    // written with three decimals through USStyle; for example,
                                    // 1.23456 becomes "1.235". BTT below follows the same rule.
                                    if(float.IsNaN(ReaderSQLiteSync.GetFloat("fossa", float.NaN)))
                                        jsd.Fossa = null;
                                    else
                                        jsd.Fossa = ReaderSQLiteSync.GetFloat("fossa", float.NaN).ToString("0.000", USStyle);
                                    if (float.IsNaN(ReaderSQLiteSync.GetFloat("btt", float.NaN)))
                                        jsd.BTT = null;
                                    else
                                        jsd.BTT = ReaderSQLiteSync.GetFloat("btt", float.NaN).ToString("0.000", USStyle);
                                    // At most 65536 bytes of the data blob are copied into the
                                    // scratch buffer. GetBytes returns the count actually copied,
                                    // and only that many bytes are moved into localbuff before
                                    // SetData, so a 1200-byte blob yields a 1200-byte array.
                                    byte[] buff = new byte[65536];
                                    long bufflen = ReaderSQLiteSync.GetBytes("data", 0, buff, 0, 65536);
                                    byte[] localbuff = new byte[bufflen];
                                    Buffer.BlockCopy(buff, 0, localbuff, 0, (int)bufflen);
                                    jsd.SetData(localbuff);
                                    // Segmental, ScannedBy and ScannerSerial are always 0 for
                                    // scans sent from this pass.
                                    jsd.Segmental = 0;
                                    jsd.ScannedBy = 0;
                                    jsd.ScannerSerial = 0;
                                    S.SaveScan(jsd, pID);
                                }
                                ReaderSQLiteSync.Close();
                                //Delete Scans
                                if (!workerDBSync.CancellationPending)
                                {
                                    SQLiteSync.CommandText = "DELETE FROM scans WHERE patID=@patID AND local=1";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["patID"].Ordinal]);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();
                                }
                                //Sort out ROM Results
                                SQLiteSync.CommandText = "SELECT * FROM rom_p_r WHERE patID=@patID AND local=1";
                                SQLiteSync.ParametersClear();
                                SQLiteSync.ParametersAddWithValue("patID", dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["patID"].Ordinal]);
                                SQLiteSync.ExecuteReader();
                                SQLiteSync.ParametersClear();
                                DataTable dtRomPRs = new DataTable();
                                dtRomPRs.Load(ReaderSQLiteSync.GetReader);
                                ReaderSQLiteSync.Close();
                                // This loop does not check cancellation, so once a patient reaches
                                // this point, all of its local ROM procedures are sent and
                                // deleted.
                                for(int j = 0;j < dtRomPRs.Rows.Count;j++)
                                {
                                    // The Int64 cells are narrowed without overflow checks,
                                    // because the default context is unchecked. procedureID keeps
                                    // only its low 16 bits and guideline its low 8, so a stored
                                    // guidelineID of 200 arrives as -56.
                                    JsonROMProcedureData jrpd = new JsonROMProcedureData()
                                    {
                                         procedureID= (short)(Int64)dtRomPRs.Rows[j].ItemArray[dtRomPRs.Columns["procedureID"].Ordinal],
                                         guideline= (sbyte)(Int64)dtRomPRs.Rows[j].ItemArray[dtRomPRs.Columns["guidelineID"].Ordinal],
                                         procedureDateTime=(string)dtRomPRs.Rows[j].ItemArray[dtRomPRs.Columns["procedureDateTime"].Ordinal],
                                         comment=(string)dtRomPRs.Rows[j].ItemArray[dtRomPRs.Columns["comment"].Ordinal]
                                    };
                                    List<JsonROMTestData> jrrs = new List<JsonROMTestData>();
                                    // Test rows are selected by rom_p_rID alone, with no local
                                    // filter, because rom_t_r rows belong to a procedure row.
                                    SQLiteSync.CommandText = "SELECT * FROM rom_t_r WHERE rom_p_rID=@rom_p_rID";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("rom_p_rID", dtRomPRs.Rows[j].ItemArray[dtRomPRs.Columns["rom_p_rID"].Ordinal]);
                                    SQLiteSync.ExecuteReader();
                                    SQLiteSync.ParametersClear();
                                    while(ReaderSQLiteSync.Read())
                                    {
                                        JsonROMTestData jtd = new JsonROMTestData(ReaderSQLiteSync.GetBoolean("tripple"))
                                        {
                                            testID = ReaderSQLiteSync.GetInt16("testID", 0),
                                            tripple = ReaderSQLiteSync.GetBoolean("tripple"),
                                        };
                                        // Index 0 of part1 and part2 is always filled. Indices 1
                                        // and 2 are filled only for triple tests, and a missing
                                        // value reads as 0 through the GetFloat fallback.
                                        jtd.part1[0] = ReaderSQLiteSync.GetFloat("part1a", 0);
                                        jtd.part2[0] = ReaderSQLiteSync.GetFloat("part2a", 0);
                                        if(jtd.tripple)
                                        {
                                            jtd.part1[1] = ReaderSQLiteSync.GetFloat("part1b", 0);
                                            jtd.part2[1] = ReaderSQLiteSync.GetFloat("part2b", 0);
                                            jtd.part1[2] = ReaderSQLiteSync.GetFloat("part1c", 0);
                                            jtd.part2[2] = ReaderSQLiteSync.GetFloat("part2c", 0);
                                        }
                                        jrrs.Add(jtd);
                                    }
                                    ReaderSQLiteSync.Close();
                                    // Each procedure is sent with its collected tests, and its
                                    // tests are deleted immediately afterwards, whether or not
                                    // cancellation is pending.
                                    S.SaveROMResult(jrpd, jrrs, pID);
                                    SQLiteSync.CommandText = "DELETE FROM rom_t_r WHERE rom_p_rID=@rom_p_rID";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("rom_p_rID", dtRomPRs.Rows[j].ItemArray[dtRomPRs.Columns["rom_p_rID"].Ordinal]);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();
                                }
                                ReaderSQLiteSync.Close();
                                // All local procedures of the patient are deleted after the loop.
                                // Unlike the patient row below, this delete is not guarded by
                                // cancellation.
                                SQLiteSync.CommandText = "DELETE FROM rom_p_r WHERE patID=@patID AND local=1";
                                SQLiteSync.ParametersClear();
                                SQLiteSync.ParametersAddWithValue("patID", dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["patID"].Ordinal]);
                                SQLiteSync.ExecuteNonQuery();
                                SQLiteSync.ParametersClear();
                                //Delete Patient
                                if (!workerDBSync.CancellationPending)
                                {
                                    // The patient row is removed last and only when no
                                    // cancellation is pending. If it was cancelled, the patient
                                    // stays local=1 and the whole first pass is repeated for it on
                                    // a later upload.
                                    SQLiteSync.CommandText = "DELETE FROM patients WHERE patID=@patID AND local=1";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", dtSQLite.Rows[i].ItemArray[dtSQLite.Columns["patID"].Ordinal]);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();
                                }
                            }
                            dtSQLite.Dispose();
                            #endregion
                            #region Sync Scans
                            // Second pass: local scans still left, whose patient row is looked up
                            // without a local filter because it may be a downloaded row. Its ID is
                            // then resolved through S in the same way as in the first pass.
                            if (!workerDBSync.CancellationPending)
                            {
                                SQLiteSync.CommandText = "SELECT * FROM scans WHERE local=1";
                                SQLiteSync.ExecuteReader();
                                DataTable scansToSync = new DataTable();
                                scansToSync.Load(ReaderSQLiteSync.GetReader);
                                ReaderSQLiteSync.Close();
                                for (int i = 0; i < scansToSync.Rows.Count && !workerDBSync.CancellationPending; i++)
                                {
                                    workerDBSync.ReportProgress((i * 100) / (scansToSync.Rows.Count), "Upload Scans");
                                    SQLiteSync.CommandText = "SELECT * FROM patients WHERE patID=@patID";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", scansToSync.Rows[i].ItemArray[scansToSync.Columns["patID"].Ordinal]);
                                    SQLiteSync.ExecuteReader();
                                    SQLiteSync.ParametersClear();
                                    // When no patient row matches, "Orphaned scan" is shown, but
                                    // the scan is still deleted below, so it is not sent.
                                    if (ReaderSQLiteSync.Read())
                                    {
                                        S.AddParameter("l", ReaderSQLiteSync.GetString("lName"));
                                        S.AddParameter("f", ReaderSQLiteSync.GetString("fName"));
                                        S.AddParameter("ui", ReaderSQLiteSync.GetString("userID"));
                                        S.RunCommand(Command.CheckPatientExists);
                                        S.RemoveParameters();
                                        patID = null;
                                        if (S.Read())
                                            patID = S.GetUInt64("patID");
                                        if (patID == null) // patient does not already exist - upload
                                        {
                                            // Unlike the first pass, these fields come from the
                                            // reader's typed getters rather than from DataTable
                                            // casts, so reevalDate is read as a DateTime instead
                                            // of being parsed from text.
                                            JsonPatientData jpd = new()
                                            {
                                                LName = ReaderSQLiteSync.GetString("lName"),
                                                FName = ReaderSQLiteSync.GetString("fName"),
                                                UserID = ReaderSQLiteSync.GetString("userID"),
                                                Email = ReaderSQLiteSync.GetString("email"),
                                                Listing = ReaderSQLiteSync.GetString("listing"),
                                                Frequency = ReaderSQLiteSync.GetString("frequency"),
                                                Diagnosis = ReaderSQLiteSync.GetString("diagnosis"),
                                                Symptoms = ReaderSQLiteSync.GetString("symptoms"),
                                                ReEvalDate = ReaderSQLiteSync.GetDateTime("reevalDate").ToString("yyyy-MM-dd HH:mm:ss"),
                                                ReEvalFreq = ReaderSQLiteSync.GetInt32("reevalFrequency"),
                                                Doctor = ReaderSQLiteSync.GetString("doctor"),
                                                Technician = ReaderSQLiteSync.GetString("technician"),
                                                CSSP = ReaderSQLiteSync.GetString("cervicalScanStart")
                                            };
                                            patID = S.AddPatient(jpd);
                                        }
                                        UInt64 pID = (UInt64)patID;
                                        // pre, pat and composite are unboxed from the Int64 cells
                                        // of the table and narrowed to int, while the first pass
                                        // turned booleans into 1 or 0.
                                        JsonScanData jsd = new JsonScanData()
                                        {
                                            Comment = (string)scansToSync.Rows[i].ItemArray[scansToSync.Columns["comment"].Ordinal],
                                            ScanDateTime = DateTime.Parse((string)scansToSync.Rows[i].ItemArray[scansToSync.Columns["scanDateTime"].Ordinal]).ToString("yyyy-MM-dd HH:mm:ss"),
                                            Pre = (int)(Int64)scansToSync.Rows[i].ItemArray[scansToSync.Columns["pre"].Ordinal],
                                            Pat = (int)(Int64)scansToSync.Rows[i].ItemArray[scansToSync.Columns["pat"].Ordinal],
                                            Composite = (int)(Int64)scansToSync.Rows[i].ItemArray[scansToSync.Columns["composite"].Ordinal],
                                            Listing = (string)scansToSync.Rows[i].ItemArray[scansToSync.Columns["listing"].Ordinal],
                                            Note = (string)scansToSync.Rows[i].ItemArray[scansToSync.Columns["note"].Ordinal],
                                            Segmental = 0,
                                            ScannedBy = 0,
                                            ScannerSerial = 0
                                        };
                                        jsd.SetData((byte[])scansToSync.Rows[i].ItemArray[scansToSync.Columns["data"].Ordinal]);
                                        // Here a DBNull or NaN fossa becomes the text "null",
                                        // while the first pass used a null reference. A REAL cell
                                        // loads as Double, so the value must be unboxed as Double
                                        // before it is narrowed to float.
                                        if (scansToSync.Rows[i].ItemArray[scansToSync.Columns["fossa"].Ordinal] is DBNull)
                                            jsd.Fossa = "null";
                                        else if (float.IsNaN((float)(Double)scansToSync.Rows[i].ItemArray[scansToSync.Columns["fossa"].Ordinal]))
                                            jsd.Fossa = "null";
                                        else
                                            jsd.Fossa = ((float)(Double)scansToSync.Rows[i].ItemArray[scansToSync.Columns["fossa"].Ordinal]).ToString("0.000", USStyle);
                                        if (scansToSync.Rows[i].ItemArray[scansToSync.Columns["btt"].Ordinal] is DBNull)
                                            jsd.BTT = "null";
                                        else if (float.IsNaN((float)(Double)scansToSync.Rows[i].ItemArray[scansToSync.Columns["btt"].Ordinal]))
                                            jsd.BTT = "null";
                                        else
                                            jsd.BTT = ((float)(Double)scansToSync.Rows[i].ItemArray[scansToSync.Columns["btt"].Ordinal]).ToString("0.000", USStyle);
                                        S.SaveScan(jsd, pID);
                                    }
                                    else
                                        MessageBox.Show("Orphaned scan");
                                    ReaderSQLiteSync.Close();
                                    // The scan is deleted by its scanID whether it was sent or
                                    // orphaned, so every row read into scansToSync leaves the
                                    // local table.
                                    SQLiteSync.CommandText = "DELETE FROM scans WHERE scanID=@scanID AND local=1";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("scanID", scansToSync.Rows[i].ItemArray[scansToSync.Columns["scanID"].Ordinal]);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();
                                }
                                scansToSync.Dispose();
                            }
                            #endregion
                            #region Sync Breaks
                            // Third pass: breaks are grouped by patient. The first remaining row
                            // sets currentPatID, every row with that patID goes into one
                            // SaveBreaks call, that patient's local breaks are deleted, and the
                            // table is reloaded for the next patient.
                            if (!workerDBSync.CancellationPending)
                            {
                                SQLiteSync.CommandText = "SELECT * FROM breaks WHERE local=1";
                                SQLiteSync.ExecuteReader();
                                DataTable breaksToSync = new DataTable();
                                breaksToSync.Load(ReaderSQLiteSync.GetReader);
                                ReaderSQLiteSync.Close();
                                // The starting count is kept for progress. For example, 10 rows at
                                // the start with 4 still remaining gives (10-4)*100/10 = 60.
                                int totalRoms = breaksToSync.Rows.Count;
                                while (breaksToSync.Rows.Count > 0 && !workerDBSync.CancellationPending)
                                {
                                    // The patID cell is unboxed as long because SQLite integers
                                    // load as Int64. A value of any other boxed type would throw
                                    // InvalidCastException here.
                                    long currentPatID = (long)breaksToSync.Rows[0].ItemArray[breaksToSync.Columns["patID"].Ordinal];
                                    workerDBSync.ReportProgress(((totalRoms - breaksToSync.Rows.Count) * 100) / (totalRoms), "Upload Breaks");
                                    SQLiteSync.CommandText = "SELECT * FROM patients WHERE patID=@patID";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", breaksToSync.Rows[0].ItemArray[breaksToSync.Columns["patID"].Ordinal]);
                                    SQLiteSync.ExecuteReader();
                                    SQLiteSync.ParametersClear();
                                    if (ReaderSQLiteSync.Read())
                                    {
                                        S.AddParameter("l", ReaderSQLiteSync.GetString("lName"));
                                        S.AddParameter("f", ReaderSQLiteSync.GetString("fName"));
                                        S.AddParameter("ui", ReaderSQLiteSync.GetString("userID"));
                                        S.RunCommand(Command.CheckPatientExists);
                                        S.RemoveParameters();
                                        patID = null;
                                        if (S.Read())
                                            patID = S.GetUInt64("patID");
                                        if (patID == null) // patient does not already exist - upload
                                        {
                                            JsonPatientData jpd = new()
                                            {
                                                LName = ReaderSQLiteSync.GetString("lName"),
                                                FName = ReaderSQLiteSync.GetString("fName"),
                                                UserID = ReaderSQLiteSync.GetString("userID"),
                                                Email = ReaderSQLiteSync.GetString("email"),
                                                Listing = ReaderSQLiteSync.GetString("listing"),
                                                Frequency = ReaderSQLiteSync.GetString("frequency"),
                                                Diagnosis = ReaderSQLiteSync.GetString("diagnosis"),
                                                Symptoms = ReaderSQLiteSync.GetString("symptoms"),
                                                ReEvalDate = ReaderSQLiteSync.GetDateTime("reevalDate").ToString("yyyy-MM-dd HH:mm:ss"),
                                                ReEvalFreq = ReaderSQLiteSync.GetInt32("reevalFrequency"),
                                                Doctor = ReaderSQLiteSync.GetString("doctor"),
                                                Technician = ReaderSQLiteSync.GetString("technician"),
                                                CSSP = ReaderSQLiteSync.GetString("cervicalScanStart")
                                            };
                                            patID = S.AddPatient(jpd);
                                        }
                                        UInt64 pID = (UInt64)patID;
                                        List<float>[] breaks = { new List<float>(), new List<float>(), new List<float>() };
                                        // Row.Delete on rows loaded with Load only marks them
                                        // Deleted and does not shrink Rows.Count. Each index is
                                        // visited once, so a marked row is never read again, and
                                        // the table is replaced after this patient anyway.
                                        for (int j = 0; j < breaksToSync.Rows.Count; j++)
                                        {
                                            if ((long)breaksToSync.Rows[j].ItemArray[breaksToSync.Columns["patID"].Ordinal]==currentPatID)
                                            {
                                                long graph = (long)breaksToSync.Rows[j].ItemArray[breaksToSync.Columns["graph"].Ordinal];
                                                // location loads as Double and is narrowed to float,
                                                // and graph selects the list as in the first pass. A
                                                // graph value outside 0 to 2 throws
                                                // IndexOutOfRangeException.
                                                float loc = (float)(Double)breaksToSync.Rows[j].ItemArray[breaksToSync.Columns["location"].Ordinal];
                                                breaks[graph].Add(loc);
                                                breaksToSync.Rows[j].Delete();
                                            }
                                        }
                                        S.SaveBreaks(pID, breaks);
                                    }
                                    else
                                        MessageBox.Show("Orphaned Breaks");
                                    ReaderSQLiteSync.Close();
                                    // The delete uses currentPatID whether the patient was found
                                    // or orphaned. Each iteration therefore removes at least the
                                    // first remaining row, which is what lets the while loop end.
                                    SQLiteSync.CommandText = "DELETE FROM breaks WHERE patID=@patID AND local=1";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", currentPatID);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();
                                    // The remaining local breaks are reloaded into a fresh table,
                                    // and the while condition is checked again against that new
                                    // row count.
                                    SQLiteSync.CommandText = "SELECT * FROM breaks WHERE local=1";
                                    SQLiteSync.ExecuteReader();
                                    breaksToSync.Dispose();
                                    breaksToSync = new DataTable();
                                    breaksToSync.Load(ReaderSQLiteSync.GetReader);
                                    ReaderSQLiteSync.Close();
                                }
                                breaksToSync.Dispose();
                            }
                            #endregion
                            #region Sync ROM
                            // Fourth pass: each remaining local ROM procedure is sent with its
                            // tests under the patient ID resolved through S. Any remaining
                            // procedure for which no patient row exists is reported as orphaned.
                            if (!workerDBSync.CancellationPending)
                            {
                                SQLiteSync.CommandText = "SELECT * FROM rom_p_r WHERE local=1";
                                SQLiteSync.ExecuteReader();
                                DataTable romsToSync = new DataTable();
                                romsToSync.Load(ReaderSQLiteSync.GetReader);
                                ReaderSQLiteSync.Close();
                                for (int i = 0; i < romsToSync.Rows.Count && !workerDBSync.CancellationPending; i++)
                                {
                                    workerDBSync.ReportProgress((i * 100) / (romsToSync.Rows.Count), "Upload ROM");
                                    SQLiteSync.CommandText = "SELECT * FROM patients WHERE patID=@patID";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", romsToSync.Rows[i].ItemArray[romsToSync.Columns["patID"].Ordinal]);
                                    SQLiteSync.ExecuteReader();
                                    SQLiteSync.ParametersClear();
                                    if (ReaderSQLiteSync.Read())
                                    {
                                        S.AddParameter("l", ReaderSQLiteSync.GetString("lName"));
                                        S.AddParameter("f", ReaderSQLiteSync.GetString("fName"));
                                        S.AddParameter("ui", ReaderSQLiteSync.GetString("userID"));
                                        S.RunCommand(Command.CheckPatientExists);
                                        S.RemoveParameters();
                                        patID = null;
                                        if (S.Read())
                                            patID = S.GetUInt64("patID");
                                        if (patID == null) // patient does not already exist - upload
                                        {
                                            JsonPatientData jpd = new()
                                            {
                                                LName = ReaderSQLiteSync.GetString("lName"),
                                                FName = ReaderSQLiteSync.GetString("fName"),
                                                UserID = ReaderSQLiteSync.GetString("userID"),
                                                Email = ReaderSQLiteSync.GetString("email"),
                                                Listing = ReaderSQLiteSync.GetString("listing"),
                                                Frequency = ReaderSQLiteSync.GetString("frequency"),
                                                Diagnosis = ReaderSQLiteSync.GetString("diagnosis"),
                                                Symptoms = ReaderSQLiteSync.GetString("symptoms"),
                                                ReEvalDate = ReaderSQLiteSync.GetDateTime("reevalDate").ToString("yyyy-MM-dd HH:mm:ss"),
                                                ReEvalFreq = ReaderSQLiteSync.GetInt32("reevalFrequency"),
                                                Doctor = ReaderSQLiteSync.GetString("doctor"),
                                                Technician = ReaderSQLiteSync.GetString("technician"),
                                                CSSP = ReaderSQLiteSync.GetString("cervicalScanStart")
                                            };
                                            patID = S.AddPatient(jpd);
                                        }
                                        UInt64 pID = (UInt64)patID;
                                        // The patient reader is closed here, inside the found
                                        // branch, because the rom_t_r query below reuses the
                                        // command. The orphan branch closes it separately.
                                        ReaderSQLiteSync.Close();

                                        Int64 proceID = (Int64)romsToSync.Rows[i].ItemArray[romsToSync.Columns["procedureID"].Ordinal];
                                        Int64 guidelineID = (Int64)romsToSync.Rows[i].ItemArray[romsToSync.Columns["guidelineID"].Ordinal];
                                        string date = (string)romsToSync.Rows[i].ItemArray[romsToSync.Columns["procedureDateTime"].Ordinal];
                                        string comment = (string)romsToSync.Rows[i].ItemArray[romsToSync.Columns["comment"].Ordinal];
                                        JsonROMProcedureData jrpd = new JsonROMProcedureData()
                                        {
                                            procedureID = (short)(Int64)romsToSync.Rows[i].ItemArray[romsToSync.Columns["procedureID"].Ordinal],
                                            guideline = (sbyte)(Int64)romsToSync.Rows[i].ItemArray[romsToSync.Columns["guidelineID"].Ordinal],
                                            procedureDateTime = (string)romsToSync.Rows[i].ItemArray[romsToSync.Columns["procedureDateTime"].Ordinal],
                                            comment = (string)romsToSync.Rows[i].ItemArray[romsToSync.Columns["comment"].Ordinal]
                                        };
                                        List<JsonROMTestData> jrrs = new List<JsonROMTestData>();
                                        SQLiteSync.CommandText = "SELECT * FROM rom_t_r WHERE rom_p_rID=@rom_p_rID";
                                        SQLiteSync.ParametersClear();
                                        SQLiteSync.ParametersAddWithValue("rom_p_rID", romsToSync.Rows[i].ItemArray[romsToSync.Columns["rom_p_rID"].Ordinal]);
                                        SQLiteSync.ExecuteReader();
                                        SQLiteSync.ParametersClear();
                                        while (ReaderSQLiteSync.Read())
                                        {
                                            JsonROMTestData jtd = new JsonROMTestData(ReaderSQLiteSync.GetBoolean("tripple"))
                                            {
                                                testID = ReaderSQLiteSync.GetInt16("testID", 0),
                                                tripple = ReaderSQLiteSync.GetBoolean("tripple"),
                                            };
                                            jtd.part1[0] = ReaderSQLiteSync.GetFloat("part1a", 0);
                                            jtd.part2[0] = ReaderSQLiteSync.GetFloat("part2a", 0);
                                            if (jtd.tripple)
                                            {
                                                jtd.part1[1] = ReaderSQLiteSync.GetFloat("part1b", 0);
                                                jtd.part2[1] = ReaderSQLiteSync.GetFloat("part2b", 0);
                                                jtd.part1[2] = ReaderSQLiteSync.GetFloat("part1c", 0);
                                                jtd.part2[2] = ReaderSQLiteSync.GetFloat("part2c", 0);
                                            }
                                            jrrs.Add(jtd);
                                        }
                                        ReaderSQLiteSync.Close();
                                        S.SaveROMResult(jrpd, jrrs, pID);
                                        // Tests are deleted only in the found branch. For an
                                        // orphaned procedure, only the rom_p_r row below is
                                        // removed, and its rom_t_r rows are kept.
                                        SQLiteSync.CommandText = "DELETE FROM rom_t_r WHERE rom_p_rID=@rom_p_rID";
                                        SQLiteSync.ParametersClear();
                                        SQLiteSync.ParametersAddWithValue("rom_p_rID", romsToSync.Rows[i].ItemArray[romsToSync.Columns["rom_p_rID"].Ordinal]);
                                        SQLiteSync.ExecuteNonQuery();
                                        SQLiteSync.ParametersClear();
                                    }
                                    else
                                    {
                                        ReaderSQLiteSync.Close();
                                        MessageBox.Show("Orphaned ROM");
                                    }
                                    // The procedure row is deleted by rom_p_rID in both branches,
                                    // so it is not picked up again by later passes.
                                    SQLiteSync.CommandText = "DELETE FROM rom_p_r WHERE rom_p_rID=@rom_p_rID AND local=1";
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("rom_p_rID", romsToSync.Rows[i].ItemArray[romsToSync.Columns["rom_p_rID"].Ordinal]);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();
                                }
                                romsToSync.Dispose();
                            }
                            #endregion
                            // The connection is closed and syncInit is restored only after an
                            // uncancelled upload. The next run then reopens the connection,
                            // rereads localDetails and checks again for pending rows before it
                            // chooses to download.
                            if (!workerDBSync.CancellationPending)
                            {
                                DBSQLiteSync.Close();
                                syncInit = true;
                            }
                        }
                        else
                        {
                            // The download branch repeats batches until a request returns no rows
                            // or cancellation is pending. CancelAsync is called whenever
                            // S.RunCommand returns false, which sets CancellationPending and stops
                            // the inner loops.
                            while (!loop && !workerDBSync.CancellationPending)
                            {
                                // While firstUpdate holds, the request also carries the i
                                // parameter with lastSyncID under the lue key. Later rounds send
                                // only lastSyncUpdate under the lu key. Both send the date as
                                // yyyy-MM-dd HH:mm:ss.
                                if (firstUpdate)
                                {
                                    S.AddParameter("i", lastSyncID.ToString());
                                    if (!S.RunCommand(Command.GetUpdatedPatients, "lue", lastSyncUpdate.ToString("yyyy-MM-dd HH:mm:ss")))
                                        workerDBSync.CancelAsync();
                                    S.RemoveParameters();
                                }
                                else
                                {
                                    if (!S.RunCommand(Command.GetUpdatedPatients, "lu", lastSyncUpdate.ToString("yyyy-MM-dd HH:mm:ss")))
                                        workerDBSync.CancelAsync();
                                }
                                loop = true;
                                List<object[]> updatedPatients = new List<object[]>();
                                // All returned rows are buffered first so S can be reused for the
                                // per-patient scan, break and ROM requests below. Each row
                                // produced here sets loop back to false.
                                while (S.Read())
                                {
                                    loop = false;
                                    // Array layout used below: 0 patID, 1 to 12 patient fields
                                    // with reevalFrequency read as a string at 9 and reevalDate at
                                    // 10, 13 lastUpdate, 14 clinicID, 15 del, 16
                                    // cervicalScanStart, and 17 lastUpdate again. The later
                                    // indexes depend on this order.
                                    object[] p = { S.GetUInt64("patID"), S.GetString("lName"), S.GetString("fName"), S.GetString("userID"), S.GetString("email"), S.GetString("listing"),
                                               S.GetString("frequency"), S.GetString("diagnosis"), S.GetString("symptoms"), S.GetString("reevalFrequency"), S.GetDateTime("reevalDate"), S.GetString("doctor"), S.GetString("technician"), S.GetDateTime("lastUpdate"), S.GetUInt64("clinicID"), S.GetUInt64("del"), S.GetString("cervicalScanStart")
                                            , S.GetDateTime("lastUpdate")};
                                    updatedPatients.Add(p);
                                }
                                for (int i = 0; i < updatedPatients.Count && !workerDBSync.CancellationPending; i++)
                                {
                                    // The progress value is computed the same way as in the upload
                                    // passes. For example, patient 5 of 20 reports 25.
                                    workerDBSync.ReportProgress((i * 100) / (updatedPatients.Count), "Download Patients");
                                    UInt64 patID = (UInt64)updatedPatients[i][0];
                                    // The cached rows of this patient are replaced by the server
                                    // copy. Rows still flagged local wait for an upload and stay.
                                    SQLiteSync.CommandText = "DELETE FROM scans WHERE patID=@patID AND local=0";

                                    // One patID parameter is added and reused by all five deletes,
                                    // then cleared. The patient row itself is deleted without a
                                    // local filter, so a local=1 row with the same ID is also
                                    // removed.
                                    SQLiteSync.ParametersClear();
                                    SQLiteSync.ParametersAddWithValue("patID", patID);
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.CommandText = "DELETE FROM patients WHERE patID=@patID";
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.CommandText = "DELETE FROM breaks WHERE patID=@patID AND local=0";
                                    SQLiteSync.ExecuteNonQuery();
                                    // Test rows are removed before their procedures because the
                                    // subquery finds them through rom_p_r. Deleting rom_p_r first
                                    // would leave these tests with no match.
                                    SQLiteSync.CommandText = "DELETE FROM rom_t_r WHERE rom_p_rID in (SELECT rom_p_rID from rom_p_r WHERE patID=@patID AND local=0)";
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.CommandText = "DELETE FROM rom_p_r WHERE patID=@patID AND local=0";
                                    SQLiteSync.ExecuteNonQuery();
                                    SQLiteSync.ParametersClear();

                                    //scans
                                    //download
                                    if ((UInt64)updatedPatients[i][15] != 1)
                                    {
                                        S.AddParameter("a", "1");
                                        if (!S.RunCommand(Command.LoadSyncScans, "i", patID.ToString()))
                                            workerDBSync.CancelAsync();
                                        S.RemoveParameters();
                                        while (S.Read())
                                        {
                                            SQLiteSync.CommandText = "INSERT INTO SCANS (scanID, patID, comment, composite, scanDateTime, fossa, pre, pat, listing, note, data, segmental, scannedBy, scannerSerial, local, btt, userComment) VALUES (@scanID, @patID, @comment, @composite, @scanDateTime, @fossa, @pre, @pat, @listing, @note, @data, @segmental, @scannedBy, @scannerSerial, 0, @btt, @userComment)";
                                            SQLiteSync.ParametersClear();
                                            SQLiteSync.ParametersAddWithValue("patID", patID);
                                            SQLiteSync.ParametersAddWithValue("scanID", S.GetUInt64("scanID"));
                                            SQLiteSync.ParametersAddWithValue("comment", S.GetString("comment"));
                                            SQLiteSync.ParametersAddWithValue("composite", S.GetBoolean("composite"));
                                            SQLiteSync.ParametersAddWithValue("scanDateTime", S.GetDateTime("scanDateTime"));
                                            if (float.IsNaN(S.GetFloat("fossa", float.NaN)))
                                                SQLiteSync.ParametersAddWithValue("fossa", DBNull.Value);
                                            else
                                                SQLiteSync.ParametersAddWithValue("fossa", S.GetFloat("fossa", float.NaN));
                                            if (float.IsNaN(S.GetFloat("btt", float.NaN)))
                                                SQLiteSync.ParametersAddWithValue("btt", DBNull.Value);
                                            else
                                                SQLiteSync.ParametersAddWithValue("btt", S.GetFloat("btt", float.NaN));
                                            SQLiteSync.ParametersAddWithValue("pre", S.GetBoolean("pre"));
                                            SQLiteSync.ParametersAddWithValue("pat", S.GetBoolean("pat"));
                                            SQLiteSync.ParametersAddWithValue("listing", S.GetString("listing"));
                                            SQLiteSync.ParametersAddWithValue("note", S.GetString("note"));
                                            // The scan data arrives as base64 text and is stored
                                            // as a decoded byte blob. Invalid base64 throws
                                            // FormatException, which ends the run through the
                                            // catch handler.
                                            byte[] buff = Convert.FromBase64String(S.GetString("data"));
                                            SQLiteSync.ParametersAddWithValue("data", buff);
                                            SQLiteSync.ParametersAddWithValue("segmental", S.GetInt32("segmental"));
                                            SQLiteSync.ParametersAddWithValue("scannedBy", S.GetUInt64("scannedBy"));
                                            SQLiteSync.ParametersAddWithValue("scannerSerial", S.GetUInt32("scannerSerial"));
                                            SQLiteSync.ParametersAddWithValue("userComment", S.GetString("userComment"));
                                            SQLiteSync.ExecuteNonQuery();
                                        }
                                        if (!S.RunCommand(Command.LoadBreaks, "i", patID.ToString()))
                                            workerDBSync.CancelAsync();
                                        while (S.Read())
                                        {
                                            SQLiteSync.CommandText = "INSERT INTO BREAKS (patID, location, graph, local) VALUES (@patID, @location, @graph, 0)";
                                            SQLiteSync.ParametersClear();
                                            SQLiteSync.ParametersAddWithValue("patID", patID);
                                            SQLiteSync.ParametersAddWithValue("location", S.GetDouble("location"));
                                            SQLiteSync.ParametersAddWithValue("graph", S.GetByte("graph"));
                                            SQLiteSync.ExecuteNonQuery();
                                        }
                                        if (!S.RunCommand(Command.LoadRomResults, "i", patID.ToString()))
                                            workerDBSync.CancelAsync();
                                        // The ROM rows come back one per test result, with the
                                        // procedure fields repeated on each row. They are grouped
                                        // into rpr by rom_p_rID, and each procedure is created the
                                        // first time its ID appears.
                                        List<ROMProcedureResult> rpr = new List<ROMProcedureResult>();
                                        while (S.Read())
                                        {
                                            long procedureResultsID = S.GetInt64("rom_p_rID");
                                            bool allNew = true;
                                            int k;
                                            // k stops at the index of the matching procedure, or
                                            // at rpr.Count when none matches, and a new entry is
                                            // then appended at exactly that index. For example,
                                            // with IDs [7, 9], ID 9 leaves k = 1, while ID 12
                                            // gives k = 2 and becomes rpr[2].
                                            for (k = 0; k < rpr.Count & allNew; allNew &= rpr[k].procedureResultsID != procedureResultsID, k += allNew ? 1 : 0) ;
                                            if (allNew)
                                            {
                                                ROMProcedureResult result = new ROMProcedureResult();
                                                result.procedureResultsID = procedureResultsID;
                                                result.tripple = S.GetBoolean("tripple");
                                                result.procedureDateTime = S.GetDateTime("procedureDateTime");
                                                result.procedureID = S.GetInt16("procedureID", 0);
                                                result.guidelineID = S.GetSByte("guidelineID");
                                                result.comment = S.GetString("comment");
                                                result.testResults = new List<ROMTestResult>();
                                                rpr.Add(result);
                                            }
                                            // The triple flag comes from the first row of the
                                            // group, not from the current row. All tests of one
                                            // procedure are therefore stored with the same shape.
                                            ROMTestResult tr = new ROMTestResult(rpr[k].tripple);
                                            tr.procedureResultsID = procedureResultsID;
                                            tr.testResultID = S.GetInt64("rom_t_rID");
                                            tr.testID = S.GetInt16("testID", 0);
                                            // data rows 0 and 1 hold part1 and part2, and columns
                                            // 0 to 2 hold a, b and c. Non-triple tests fill only
                                            // column 0.
                                            if (rpr[k].tripple)
                                            {
                                                tr.data[0, 0] = S.GetFloat("part1a", 0);
                                                tr.data[0, 1] = S.GetFloat("part1b", 0);
                                                tr.data[0, 2] = S.GetFloat("part1c", 0);
                                                tr.data[1, 0] = S.GetFloat("part2a", 0);
                                                tr.data[1, 1] = S.GetFloat("part2b", 0);
                                                tr.data[1, 2] = S.GetFloat("part2c", 0);
                                            }
                                            else
                                            {
                                                tr.data[0, 0] = S.GetFloat("part1a", 0);
                                                tr.data[1, 0] = S.GetFloat("part2a", 0);
                                            }
                                            rpr[k].testResults.Add(tr);
                                        }
                                        for (int r = 0; r < rpr.Count; r++)
                                        {
                                            // Each procedure row is inserted with local=0 before
                                            // its tests. A null comment is stored as an empty
                                            // string.
                                            SQLiteSync.CommandText = "INSERT INTO rom_p_r (rom_p_rID, patID, procedureID, guidelineID, procedureDateTime, comment, local) VALUES (@procedureResultsID, @patID, @procedureID, @guidelineID, @procedureDateTime, @comment, 0)";
                                            SQLiteSync.ParametersClear();
                                            SQLiteSync.ParametersAddWithValue("procedureResultsID", rpr[r].procedureResultsID);
                                            SQLiteSync.ParametersAddWithValue("patID", patID);
                                            SQLiteSync.ParametersAddWithValue("procedureID", rpr[r].procedureID);
                                            SQLiteSync.ParametersAddWithValue("guidelineID", rpr[r].guidelineID);
                                            SQLiteSync.ParametersAddWithValue("procedureDateTime", rpr[r].procedureDateTime);
                                            SQLiteSync.ParametersAddWithValue("comment", rpr[r].comment ?? "");
                                            SQLiteSync.ExecuteNonQuery();
                                            SQLiteSync.ParametersClear();
                                            for (int j = 0; j < rpr[r].testResults.Count; j++)
                                            {
                                                if (rpr[r].testResults[j].tripple)
                                                {
                                                    // The measurements are rounded to whole numbers and
                                                    // written as literals in the SQL text, while the IDs
                                                    // go through parameters. Math.Round uses banker's
                                                    // rounding here, so 2.5 is stored as 2 and 3.5 as 4.
                                                    SQLiteSync.CommandText = $"INSERT INTO rom_t_r (rom_t_rID, testID, rom_p_rID, tripple, part1a, part2a, part1b, part2b, part1c, part2c) VALUES (@testResultID, @testID, @procedureResultsID, @tripple, {Math.Round(rpr[r].testResults[j].data[0, 0], 0)}, {Math.Round(rpr[r].testResults[j].data[1, 0], 0)}, {Math.Round(rpr[r].testResults[j].data[0, 1], 0)}, {Math.Round(rpr[r].testResults[j].data[1, 1], 0)}, {Math.Round(rpr[r].testResults[j].data[0, 2], 0)}, {Math.Round(rpr[r].testResults[j].data[1, 2], 0)})";
                                                }
                                                else
                                                {
                                                    SQLiteSync.CommandText = $"INSERT INTO rom_t_r (rom_t_rID, testID, rom_p_rID, tripple, part1a, part2a) VALUES (@testResultID, @testID, @procedureResultsID, @tripple, {Math.Round(rpr[r].testResults[j].data[0, 0], 0)}, {Math.Round(rpr[r].testResults[j].data[1, 0], 0)})";
                                                }
                                                SQLiteSync.ParametersClear();
                                                SQLiteSync.ParametersAddWithValue("testResultID", rpr[r].testResults[j].testResultID);
                                                SQLiteSync.ParametersAddWithValue("testID", rpr[r].testResults[j].testID);
                                                SQLiteSync.ParametersAddWithValue("procedureResultsID", rpr[r].procedureResultsID);
                                                SQLiteSync.ParametersAddWithValue("tripple", rpr[r].testResults[j].tripple);
                                                SQLiteSync.ExecuteNonQuery();
                                                SQLiteSync.ParametersClear();
                                            }
                                        }
                                        // The patient row is inserted last, after its children,
                                        // with local=0, clinicID from index 14 and lastUpdate from
                                        // index 17.
                                        SQLiteSync.CommandText = "INSERT INTO patients (patID, clinicID, lName, fName, userID, email, listing, frequency, diagnosis, symptoms, reevalFrequency, reevalDate, doctor, technician, local, cervicalScanStart, lastUpdate) VALUES (@patID, @clinicID, @lName, @fName, @userID, @email, @listing, @frequency, @diagnosis, @symptoms, @reevalFrequency, @reevalDate, @doctor, @technician, 0, @CSSP, @lastUpdate)";
                                        SQLiteSync.ParametersClear();
                                        SQLiteSync.ParametersAddWithValue("patID", patID);
                                        SQLiteSync.ParametersAddWithValue("clinicID", updatedPatients[i][14]);
                                        SQLiteSync.ParametersAddWithValue("lName", updatedPatients[i][1]);
                                        SQLiteSync.ParametersAddWithValue("fName", updatedPatients[i][2]);
                                        SQLiteSync.ParametersAddWithValue("userID", updatedPatients[i][3]);
                                        SQLiteSync.ParametersAddWithValue("email", updatedPatients[i][4]);
                                        SQLiteSync.ParametersAddWithValue("listing", updatedPatients[i][5]);
                                        SQLiteSync.ParametersAddWithValue("frequency", updatedPatients[i][6]);
                                        SQLiteSync.ParametersAddWithValue("diagnosis", updatedPatients[i][7]);
                                        SQLiteSync.ParametersAddWithValue("symptoms", updatedPatients[i][8]);
                                        SQLiteSync.ParametersAddWithValue("reevalFrequency", updatedPatients[i][9]);
                                        SQLiteSync.ParametersAddWithValue("reevalDate", updatedPatients[i][10]);
                                        SQLiteSync.ParametersAddWithValue("doctor", updatedPatients[i][11]);
                                        SQLiteSync.ParametersAddWithValue("technician", updatedPatients[i][12]);
                                        SQLiteSync.ParametersAddWithValue("CSSP", updatedPatients[i][16]);
                                        SQLiteSync.ParametersAddWithValue("lastUpdate", updatedPatients[i][17]);
                                        SQLiteSync.ExecuteNonQuery();
                                    }
                                    // The watermark moves forward only when this patient's
                                    // lastUpdate is later than the current one and no cancellation
                                    // is pending. With a watermark of 10:00, a row at 10:05 moves
                                    // it, and a following row at 10:03 leaves it at 10:05.
                                    if ((DateTime)updatedPatients[i][13] > lastSyncUpdate && !workerDBSync.CancellationPending)
                                    {
                                        DateTime now = DateTime.Now;
                                        // lastSyncID records the patient that moved the watermark.
                                        // The stored lastupdate uses slashes, while the request
                                        // format above uses dashes.
                                        SQLiteSync.CommandText = $"UPDATE localDetails SET lastSyncID={patID}, lastupdate='{updatedPatients[i][13]:yyyy/MM/dd HH:mm:ss}', lastRun='{now:yyyy/MM/dd HH:mm:ss}', code='{HashTime(now)}'";
                                        SQLiteSync.ExecuteNonQuery();
                                        lastSyncUpdate = (DateTime)updatedPatients[i][13];
                                    }
                                }
                                // firstUpdate stays true only if the round was cancelled. After a
                                // full round it becomes false, so later batches, in this run and
                                // in later runs, use the lu request without lastSyncID.
                                firstUpdate &= workerDBSync.CancellationPending;
                            }
                        }
                        // This progress report is sent with value 0 whenever cancellation is
                        // pending, from either branch, including cancellations caused by a false
                        // result from S.RunCommand.
                        if (workerDBSync.CancellationPending)
                            workerDBSync.ReportProgress(0, "Screening mode Sync Canceled");
                    }
                    else
                    {
                        // This is reached only after the clinic switch was declined. Nothing was
                        // synced and syncInit was already cleared; the only other change made here
                        // is turning tDBSync off.
                        tDBSync.Enabled = false;
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }
        #endregion
    }
}
