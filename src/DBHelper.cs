/*
 * Wraps Microsoft.Data.Sqlite access to one local database file behind static classes that share a
 * few private fields. DBSQLite opens the main connection, creates the base tables on first use and
 * runs a chain of version upgrades. SQLite and ReaderSQLite then drive that connection's single
 * command and single reader. DBSQLiteSync, SQLiteSync and ReaderSQLiteSync repeat the pattern on a
 * second connection to the same file, so two callers each keep their own command text, parameters
 * and open reader. Callers set CommandText, add parameters, execute, and read rows by column name,
 * and most wrappers catch exceptions and return a fallback value instead of throwing.
 */
using Microsoft.Data.Sqlite;
using System;
using System.IO;
using System.Windows.Forms;

namespace Ralmetra {
    static internal class DBHelper {
        /// <summary>
        /// One command is shared by every SQLite member, and its CommandText and Parameters persist
        /// between calls. It is null until DBSQLite.Open creates it.
        /// </summary>
        static private SqliteCommand _sqLite;
        /// <summary>
        /// Holds the current reader for the main connection. SQLite.ExecuteReader replaces it, so
        /// only one result set is reachable at a time; DBSQLite.Open closes it through
        /// ReaderSQLite.Close before issuing the next statement.
        /// </summary>
        static private SqliteDataReader _readerSQLite;

        /// <summary>
        /// This command belongs to the second connection and is used only by SQLiteSync. Keeping it
        /// apart from _sqLite means work on one connection never changes the other's text or
        /// parameters.
        /// </summary>
        static private SqliteCommand _sqLite2;
        /// <summary>
        /// Holds the reader for the second connection; SQLiteSync.ExecuteReader sets it and
        /// ReaderSQLiteSync reads from it.
        /// </summary>
        static private SqliteDataReader _readerSQLite2;
        /// <summary>
        /// Every catch block below passes its exception here. The body is empty, so the calling
        /// wrapper goes on to return its fallback (-1, null, 0, false, NaN, DateTime.MinValue or a
        /// caller default) and nothing is reported.
        /// </summary>
        static private void ExceptionHandler(Exception ex) {
        }

        /// <summary>
        /// Both connections are created once as readonly statics and get a connection string only
        /// when their Open runs; both point at the same file.
        /// </summary>
        static readonly private SqliteConnection _dbSQLite = new SqliteConnection();
        static readonly private SqliteConnection _dbSQLite2 = new SqliteConnection();

        /// <summary>
        /// Equals the highest dbVersion that the upgrade chain in DBSQLite.Open writes.
        /// </summary>
        static public readonly int curDBVer = 5;

        /// <summary>
        /// Global.localDBPath with this system's directory separator. SQLite opens the file
        /// itself, so Mono's path mapping does not reach it: on Linux a backslash would become
        /// part of the file name.
        /// </summary>
        static private string LocalDBFile => Global.localDBPath.Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>
        /// Owns the main connection's life cycle. Open must run before any SQLite or ReaderSQLite
        /// member, because Open creates the shared command those members use.
        /// </summary>
        static public class DBSQLite {
            /// <summary>
            /// Returns true only when the connection state includes Open; a closed connection, or
            /// one that was never opened, gives false.
            /// </summary>
            static public bool IsOpen {
                get {
                    return _dbSQLite.State.HasFlag(System.Data.ConnectionState.Open);
                }
            }
            /// <summary>
            /// Opens the database and moves its schema toward version 5. It makes sure the folder
            /// exists, notes whether the file is new, opens the connection, and creates the base
            /// tables for a new file. It then reads dbVersion from localDetails and runs each
            /// upgrade block whose threshold is above that version. Every statement goes through
            /// SQLite, so a failure inside the chain is swallowed and the later steps still run.
            /// </summary>
            static public void Open() {
                // Creates the folder first, because SQLite can create a missing file but not a
                // missing directory.
                if (!Directory.Exists(Path.GetDirectoryName(Global.localDBPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Global.localDBPath));
                }

                // Checked before the connection opens, because opening in the default mode creates
                // an empty file, and after that the file would always look existing.
                bool isFirstCreation = !File.Exists(Global.localDBPath);

                try {
                    _dbSQLite.ConnectionString = ("Data Source=" + LocalDBFile + ";").Replace("\\", "\\\\");
                }
                catch (Exception ex) {
                    // If setting the connection string throws, the message box shows the error and
                    // execution continues to Open with whatever string the connection already
                    // holds.
                    MessageBox.Show(ex.Message + ex.InnerException?.Message + ex.InnerException?.InnerException.Message);
                }

                // Binds the shared command to this connection; every SQLite member reuses it until
                // it is disposed.
                _sqLite = _dbSQLite.CreateCommand();
                _dbSQLite.Open();

                // A new file has no tables, so patients, scans and localDetails are created here;
                // the upgrade blocks below add every other table and column.
                if( isFirstCreation ) {
                    SQLite.CommandText = "CREATE TABLE `patients` (`patID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `clinicID` bigint unsigned NOT NULL, `lName` varchar(45) NOT NULL, `fName` varchar(45) NOT NULL, `userID` varchar(45) NOT NULL, `email` varchar(45) NOT NULL, `listing` varchar(45) NOT NULL, `frequency` varchar(45) NOT NULL, `diagnosis` varchar(45) NOT NULL, `symptoms` varchar(45) NOT NULL, `reevalFrequency` int NOT NULL, `reevalDate` date NOT NULL, `doctor` varchar(45) NOT NULL, `technician` varchar(45) NOT NULL, `local` BOOLEAN DEFAULT 0)";
                    SQLite.ExecuteNonQuery();

                    SQLite.CommandText = "CREATE TABLE `scans` (`scanID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `patID` bigint unsigned NOT NULL, `comment` varchar(255) NOT NULL, `composite` tinyint NOT NULL, `scanDateTime` datetime NOT NULL, `fossa` float DEFAULT NULL, `pre` tinyint NOT NULL, `pat` tinyint NOT NULL, `listing` varchar(45) NOT NULL, `note` char(4) NOT NULL, `data` blob NOT NULL, `segmental` int NOT NULL DEFAULT '0', `scannedBy` bigint unsigned DEFAULT NULL,  `scannerSerial` int unsigned NOT NULL DEFAULT '0', `local` BOOLEAN DEFAULT 0)";
                    SQLite.ExecuteNonQuery();

                    // localDetails starts with 11 columns, the count the fieldCt check below
                    // expects, so a freshly created file skips the ALTER statements.
                    SQLite.CommandText = "CREATE TABLE `localDetails` (`clinicID` INTEGER NOT NULL PRIMARY KEY, `lastUpdate` TEXT NOT NULL, `lastRun` TEXT NOT NULL, `code` TEXT NOT NULL,`clinicName` TEXT, `address1` TEXT, `address2` TEXT, `userID` INTEGER, `displayName` TEXT, `ROMSchemaVersion` TEXT, `dbVersion` INTEGER)";
                    SQLite.ExecuteNonQuery();
                }

                // Reads localDetails only to learn its column count and its stored dbVersion.
                SQLite.CommandText = "SELECT * FROM localDetails";

                SQLite.ExecuteReader();
                // The count is taken before Read, so the number of columns is known even when the
                // table has no rows.
                int fieldCt = ReaderSQLite.GetReader.FieldCount;
                int ver = 0;
                // ver stays 0 when the table is empty or lacks the dbVersion column, and then
                // every upgrade block runs. For example, an older file whose localDetails has 9
                // columns gives fieldCt 9 and ver 0.
                if (ReaderSQLite.Read())
                {
                    // may not exist and will be 0
                    if (fieldCt >= 11)
                    {
                        ver = ReaderSQLite.GetInt32("dbVersion");
                    }
                }
                // Closes the reader before the command is reused for the ALTER and upgrade
                // statements.
                ReaderSQLite.Close();

                // add columns here so that a read error doesn't cause the app to crash

                // make sure that all fields exist
                if(fieldCt < 11)
                {
                    // Adds the two columns that older files lack, so the next Open sees 11 or more
                    // columns. Existing rows get NULL in the new columns, because neither column
                    // has a default.
                    SQLite.CommandText = "ALTER TABLE localDetails ADD ROMSchemaVersion STRING";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "ALTER TABLE localDetails ADD dbVersion INTEGER";
                    SQLite.ExecuteNonQuery();
                }

                // The upgrades are separate ifs rather than else-ifs, and ver is read only once,
                // so they run in order from the stored version upward. For example, a file at
                // version 2 runs the ver<3, ver<4 and ver<5 blocks, and a new file (ver 0) runs
                // all five.
                if ( ver < 1 )
                {
                    // upgrade from version 0
                    SQLite.CommandText = "CREATE TABLE `breaks` (`breakID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `patID` INTEGER NOT NULL,`location` REAL NOT NULL, `graph` INTEGER NOT NULL, `local` BOOLEAN DEFAULT 0)";
                    // Version 1 adds the breaks table and every rom_ table; only breaks and
                    // rom_p_r carry a local flag.
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_c_p`(`rom_c_pID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `procedureID`   INTEGER NOT NULL, `guidelineID`   INTEGER NOT NULL, `orderNo`   INTEGER NOT NULL)";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_g` (`guidelineID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `guidelineName` TEXT NOT NULL, `details` TEXT NOT NULL)";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_p_d` (`procedureID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `procedureName` TEXT NOT NULL, `procedureDescription` TEXT NOT NULL)";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_p_r` (`rom_p_rID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `patID` INTEGER NOT NULL, `procedureID` INTEGER NOT NULL, `guidelineID` INTEGER NOT NULL, `procedureDateTime` TEXT NOT NULL, `comment` TEXT, `local` BOOLEAN DEFAULT 0)";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_p_t` (`Procedure_testsID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `procedureID` INTEGER NOT NULL, `testID` INTEGER NOT NULL, `orderNo` INTEGER NOT NULL)";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_t_d` (`testID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `testName` TEXT NOT NULL, `testDescription` TEXT NOT NULL, `testAbv` TEXT NOT NULL, `a_Axis` INTEGER NOT NULL, `b_Axis` INTEGER NOT NULL, `neutralName` TEXT NOT NULL, `neutralText` TEXT NOT NULL, `neutralImgURL` TEXT NOT NULL, `neutralAudioURL` TEXT NOT NULL, `part1Name` TEXT NOT NULL, `part1Text` TEXT NOT NULL, `part1ImgURL` TEXT NOT NULL, `part1AudioURL` TEXT NOT NULL, `part2Name` TEXT NOT NULL, `part2Text` TEXT NOT NULL, `part2ImgURL` TEXT NOT NULL, `part2AudioURL` TEXT NOT NULL)";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_t_n` (`testNormalID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `testID` INTEGER NOT NULL, `guidelineID` INTEGER NOT NULL, `part1` INTEGER NOT NULL, `part2` INTEGER NOT NULL)";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "CREATE TABLE `rom_t_r` (`rom_t_rID` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, `testID` INTEGER NOT NULL, `rom_p_rID` INTEGER NOT NULL, `tripple` INTEGER NOT NULL, `part1a` REAL NOT NULL, `part2a` REAL, `part1b` REAL, `part2b` REAL, `part1c` REAL, `part2c` REAL)";
                    SQLite.ExecuteNonQuery();

                    // make sure that at least we have an empty localDetails row
                    SQLite.CommandText = "SELECT * FROM localDetails";
                    // localDetails holds a row in an existing file and is empty in a new one. The
                    // version is therefore written by UPDATE in the first case and by INSERT in
                    // the second.
                    SQLite.ExecuteReader();
                    if (ReaderSQLite.Read()) {
                        // Closes the reader before the command text changes to the write
                        // statement.
                        ReaderSQLite.Close();
                        
                        // With no WHERE clause, this resets lastUpdate to the DateTime.MinValue
                        // string and stamps version 1 on every row.
                        SQLite.CommandText = @"UPDATE localDetails SET lastUpdate='" + DateTime.MinValue + "', dbVersion=1";
                    }
                    else {
                        // Inserts a placeholder row with clinicID 0 and empty lastRun and code, so
                        // the later UPDATE statements on localDetails have a row to change.
                        ReaderSQLite.Close();
                        // blank update as clinicID isn't known till after the first sync
                        SQLite.CommandText = @"INSERT INTO localDetails (clinicID, lastUpdate, lastRun, code, dbVersion) VALUES (0, '" + DateTime.MinValue + @"', '', '', 1)";
                    }
                    // Runs whichever statement was chosen above, the UPDATE or the INSERT.
                    SQLite.ExecuteNonQuery();
                }
                if(ver < 2)
                {
                    // upgrade from version 1

                    // new columns
                    SQLite.CommandText = "ALTER TABLE `patients` ADD COLUMN `lastUpdate` TEXT NOT NULL DEFAULT '1900-01-01 00:00:00'";
                    // SQLite refuses to add a NOT NULL column to an existing table unless it has a
                    // non-null default. Existing patients therefore get lastUpdate 1900-01-01
                    // 00:00:00 and an empty cervicalScanStart, and the localDetails row gets
                    // lastSyncID 0.
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "ALTER TABLE `patients` ADD COLUMN `cervicalScanStart` TEXT NOT NULL DEFAULT ''";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "ALTER TABLE `scans` ADD COLUMN `btt` REAL";
                    SQLite.ExecuteNonQuery();
                    SQLite.CommandText = "ALTER TABLE `localDetails` ADD COLUMN `lastSyncID` INTEGER NOT NULL DEFAULT 0";
                    SQLite.ExecuteNonQuery();

                    // Version 2 also resets lastUpdate to the minimum date string.
                    SQLite.CommandText = @"UPDATE localDetails SET lastUpdate='" + DateTime.MinValue + "', dbVersion=2";
                    SQLite.ExecuteNonQuery();
                }
                if(ver < 3)
                {
                    // upgrade from version 2

                    // add new column
                    SQLite.CommandText = "ALTER TABLE `rom_t_d` ADD Column `chartImgURL` TEXT NOT NULL DEFAULT ''";
                    // This NOT NULL column needs its '' default for the same reason as the version
                    // 2 columns.
                    SQLite.ExecuteNonQuery();

                    // Unlike the other blocks, version 3 resets ROMSchemaVersion to the minimum
                    // date string instead of lastUpdate.
                    SQLite.CommandText = @"UPDATE localDetails SET ROMSchemaVersion='" + DateTime.MinValue + "', dbVersion=3";
                    SQLite.ExecuteNonQuery();
                }
                // This block changes data only when no table holds rows flagged local=1. Otherwise
                // it writes nothing, dbVersion keeps its earlier value, and the same check repeats
                // on every Open.
                if(ver < 4)
                {
                    // upgrade from version 3

                    //  important! Do not delete local data

                    // get whether there is any local data as this will determine what to do and will save on audit questions
                    SQLite.CommandText = "SELECT scanID from scans WHERE local=1";
                    // ExecuteScalar gives the first column of the first row, or null when no row
                    // matches, so each query only tests whether any local row exists. A query that
                    // throws also returns null through the wrapper and counts as no local data.
                    bool haveLocalData = (SQLite.ExecuteScalar() != null);
                    SQLite.CommandText = "SELECT patID from patients WHERE local=1";
                    // The |= keeps the flag true once any of the four tables has a local row.
                    // rom_t_r has no local column and is not checked.
                    haveLocalData |= (SQLite.ExecuteScalar() != null);
                    SQLite.CommandText = "SELECT patID from breaks WHERE local=1";
                    haveLocalData |= (SQLite.ExecuteScalar() != null);
                    SQLite.CommandText = "SELECT patID from rom_p_r WHERE local=1";
                    haveLocalData |= (SQLite.ExecuteScalar() != null);

                    // only update database if there are no local edits
                    if ( !haveLocalData )
                    {
                        // remove everything as it is greater likely that timestamping has changed
                        SQLite.CommandText = "DELETE FROM patients";
                        // Removes all synced rows, including rom_t_r results, in five separate
                        // statements with no transaction around them.
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM scans";
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM breaks";
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM rom_p_r";
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM rom_t_r";
                        SQLite.ExecuteNonQuery();

                        // force downloading of data
                        SQLite.CommandText = @"UPDATE localDetails SET dbVersion=4, lastSyncID=0, lastUpdate='" + DateTime.MinValue + "'";
                        // dbVersion 4 is written only on this path, together with lastSyncID 0 and
                        // the minimum lastUpdate.
                        SQLite.ExecuteNonQuery();
                    }
                }
                // Uses the same guard as version 4. With local rows present, the userComment
                // column is not added and dbVersion stays below 5, so the block is retried on
                // every Open. For example, a version-3 file with one local scan keeps dbVersion 3
                // and runs both the ver<4 and ver<5 checks each time.
                if(ver < 5)
                {
                    // upgrade from version 4

                    //  important! Do not delete local data
                    
                    // get whether there is any local data as this will determine what to do and will save on audit questions
                    SQLite.CommandText = "SELECT scanID from scans WHERE local=1";
                    bool haveLocalData = (SQLite.ExecuteScalar() != null);
                    SQLite.CommandText = "SELECT patID from patients WHERE local=1";
                    haveLocalData |= (SQLite.ExecuteScalar() != null);
                    SQLite.CommandText = "SELECT patID from breaks WHERE local=1";
                    haveLocalData |= (SQLite.ExecuteScalar() != null);
                    SQLite.CommandText = "SELECT patID from rom_p_r WHERE local=1";
                    haveLocalData |= (SQLite.ExecuteScalar() != null);

                    // only update database if there are no local edits
                    if (!haveLocalData)
                    {
                        // remove everything as it is greater likely that timestamping has changed
                        SQLite.CommandText = "DELETE FROM patients";
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM scans";
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM breaks";
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM rom_p_r";
                        SQLite.ExecuteNonQuery();
                        SQLite.CommandText = "DELETE FROM rom_t_r";
                        SQLite.ExecuteNonQuery();

                        // add comment
                        SQLite.CommandText = "ALTER TABLE Scans ADD COLUMN userComment NOT NULL DEFAULT ''";
                        // SQLite table names are case-insensitive, so Scans names the scans table;
                        // the new column has no declared type, only NOT NULL with a '' default.
                        SQLite.ExecuteNonQuery();
                        // shrink database
                        SQLite.CommandText = "VACUUM";
                        // VACUUM rebuilds the file to reclaim the space freed by the deletes
                        // above.
                        SQLite.ExecuteNonQuery();

                        // force downloading of data
                        SQLite.CommandText = @"UPDATE localDetails SET dbVersion=5, lastSyncID=0, lastUpdate='" + DateTime.MinValue + "'";
                        // dbVersion 5 is written only on this path, when there is no local data.
                        SQLite.ExecuteNonQuery();
                    }
                }
            }
            /// <summary>
            /// Closes the main connection; the shared command and reader fields keep their objects.
            /// </summary>
            static public void Close() {
                try {
                    _dbSQLite.Close();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Disposes the connection object itself, and the readonly field still references it
            /// afterwards.
            /// </summary>
            static public void Dispose() {
                try {
                    _dbSQLite?.Dispose();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }
        }

        /// <summary>
        /// A thin wrapper over the shared _sqLite command. Setting CommandText does not clear
        /// parameters, so parameters added for one statement stay on the command until
        /// ParametersClear is called.
        /// </summary>
        static public class SQLite {
            /// <summary>
            /// Has no try-catch, so it throws while _sqLite is still null.
            /// </summary>
            static public string CommandText {
                get {
                    return _sqLite.CommandText;
                }
                set {
                    _sqLite.CommandText = value;
                }
            }

            static public void Dispose() {
                try {
                    _sqLite?.Dispose();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }
            /// <summary>
            /// Returns the affected row count, or -1 when the statement throws; -1 is the only sign
            /// that a statement failed rather than touched 0 rows.
            /// </summary>
            static public int ExecuteNonQuery() {
                try {
                    return _sqLite.ExecuteNonQuery();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return -1;
            }
            /// <summary>
            /// Makes exactly the same call as ExecuteNonQuery, with the same -1 fallback.
            /// </summary>
            static public int ExecuteNonQueryAddUser() {
                try {
                    return _sqLite.ExecuteNonQuery();
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return -1;
            }

            /// <summary>
            /// The parameter's type is inferred from value; the method returns null when adding
            /// fails.
            /// </summary>
            static public SqliteParameter ParametersAddWithValue(string parameterName, object value) {
                try {
                    return _sqLite.Parameters.AddWithValue(parameterName, value);
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }
            /// <summary>
            /// Adds a typed parameter with no value yet. ParametersSetValue can then fill it for
            /// each run, so one statement can be executed repeatedly with new values.
            /// </summary>
            static public SqliteParameter ParametersAddWithType(string parameterName, SqliteType dbType) {
                try {
                    return _sqLite.Parameters.Add(parameterName, dbType);
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }
            static public void ParametersClear() {
                try {
                    _sqLite.Parameters.Clear();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }
            /// <summary>
            /// Finds the parameter by name. An unknown name throws inside and is swallowed, which
            /// leaves every parameter unchanged.
            /// </summary>
            static public void ParametersSetValue(string parameterName, object value) {
                try {
                    _sqLite.Parameters[parameterName].Value = value;
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Returns null both when the query has no rows and when it fails, so callers cannot
            /// tell these two cases apart.
            /// </summary>
            static public object ExecuteScalar() {
                try {
                    return _sqLite.ExecuteScalar();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }

            /// <summary>
            /// Stores the reader in _readerSQLite instead of returning it. On failure the field
            /// keeps its previous reader, which may already be closed.
            /// </summary>
            static public void ExecuteReader() {
                try {
                    _readerSQLite = _sqLite.ExecuteReader();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Overwrites CommandText, so a caller must set its own text again afterwards.
            /// last_insert_rowid reports the last insert on this connection only, so inserts made
            /// through SQLiteSync do not change it.
            /// </summary>
            static public object GetLastInsert() {
                try {
                    _sqLite.CommandText = "SELECT last_insert_rowid()";
                    return _sqLite.ExecuteScalar();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the current row of _readerSQLite by column name. Each getter resolves the ordinal
        /// with GetOrdinal, so an unknown name or an unreadable value usually yields that getter's
        /// fallback instead of an exception.
        /// </summary>
        static public class ReaderSQLite {
            /// <summary>
            /// Exposes the raw reader for uses the wrappers do not cover, such as the FieldCount
            /// read in DBSQLite.Open.
            /// </summary>
            static public SqliteDataReader GetReader {
                get {
                    return _readerSQLite;
                }
            }
            /// <summary>
            /// Has no try-catch, so it throws while no reader has been created.
            /// </summary>
            static public int FieldCount {
                get {
                    return _readerSQLite.FieldCount;
                }
            }
            /// <summary>
            /// Returns false on failure, the same value as for an empty result.
            /// </summary>
            static public bool HasRows {
                get {
                    try {
                        return _readerSQLite.HasRows;
                    } catch (Exception ex) {
                        ExceptionHandler(ex);
                    }
                    return false;
                }
            }

            /// <summary>
            /// Closes and then disposes the reader; the field keeps the disposed reader until the
            /// next ExecuteReader.
            /// </summary>
            static public void Close() {
                try {
                    _readerSQLite.Close();
                    _readerSQLite.Dispose();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Returns false at the end of the rows and also on failure, so a while-Read loop
            /// simply stops either way.
            /// </summary>
            static public bool Read() {
                try {
                    return _readerSQLite.Read();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return false;
            }

            /// <summary>
            /// Returns null when the value cannot be read as a string or the column is unknown.
            /// </summary>
            static public string GetString(string column) {
                try {
                    return _readerSQLite.GetString(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return null;
            }
            /// <summary>
            /// Falls back to decimal.Zero, so a failed read is indistinguishable from a stored 0.
            /// </summary>
            static public decimal GetDecimal(string column) {
                try {
                    return _readerSQLite.GetDecimal(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return decimal.Zero;
            }
            /// <summary>
            /// Falls back to NaN, which lets callers tell a failed read from a stored 0.
            /// </summary>
            static public double GetDouble(string column) {
                try {
                    return _readerSQLite.GetDouble(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return double.NaN;
            }
            static public byte GetByte(string column) {
                try {
                    return _readerSQLite.GetByte(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            /// <summary>
            /// Reads the value as a byte and then casts it; in the default unchecked context, a
            /// stored 200 becomes -56.
            /// </summary>
            static public sbyte GetSByte(string column) {
                try {
                    return (sbyte)_readerSQLite.GetByte(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            /// <summary>
            /// Returns the caller's def on failure, 0 when no def is passed.
            /// </summary>
            static public short GetInt16(string column, short def = 0) {
                try {
                    return _readerSQLite.GetInt16(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return def;
            }
            /// <summary>
            /// Falls back to 0; DBSQLite.Open relies on this, since an unreadable dbVersion then
            /// counts as version 0.
            /// </summary>
            static public int GetInt32(string column) {
                try {
                    return _readerSQLite.GetInt32(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            static public long GetInt64(string column) {
                int ordinal = _readerSQLite.GetOrdinal(column);
                long testVal = _readerSQLite.GetInt64(ordinal);
                try {
                    return _readerSQLite.GetInt64(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            /// <summary>
            /// Reads the value as a short and casts it; in the default unchecked context, a stored
            /// -1 becomes 65535. def is returned on failure.
            /// </summary>
            static public ushort GetUInt16(string column, ushort def) {
                try {
                    return (ushort)_readerSQLite.GetInt16(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return def;
            }
            /// <summary>
            /// Reads the value as an int and casts it; a stored -1 becomes 4294967295 in the
            /// default unchecked context.
            /// </summary>
            static public uint GetUInt32(string column) {
                try {
                    return (uint)_readerSQLite.GetInt32(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            /// <summary>
            /// Reads the value as a long and casts it, so negative stored values wrap to large
            /// unsigned values.
            /// </summary>
            static public ulong GetUInt64(string column) {
                try {
                    return (ulong)_readerSQLite.GetInt64(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return 0;
            }
            /// <summary>
            /// Falls back to DateTime.MinValue, the same value DBSQLite.Open writes into
            /// lastUpdate.
            /// </summary>
            static public DateTime GetDateTime(string column) {
                try {
                    return _readerSQLite.GetDateTime(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return DateTime.MinValue;
            }

            /// <summary>
            /// Returns def directly for a NULL column, and also when the read fails. The ordinal
            /// lookup in the NULL check sits outside the try, so an unknown column name throws from
            /// here.
            /// </summary>
            static public float GetFloat(string column, float def) {
                if (_readerSQLite.IsDBNull(_readerSQLite.GetOrdinal(column))) {
                    return def;
                }
                else {
                    try {
                        return _readerSQLite.GetFloat(_readerSQLite.GetOrdinal(column));
                    }
                    catch (Exception ex) {
                        ExceptionHandler(ex);
                    }
                }
                return def;

            }
            /// <summary>
            /// Falls back to false on failure.
            /// </summary>
            static public bool GetBoolean(string column) {
                try {
                    return _readerSQLite.GetBoolean(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return false;

            }

            /// <summary>
            /// Returns the number of bytes copied into buffer, or -1 on failure, which differs from
            /// the 0 returned past the end of the value. With a null buffer, ADO.NET readers return
            /// the value's total length.
            /// </summary>
            static public long GetBytes(string column, long fieldOffset, byte[] buffer, int offset, int length) {
                try {
                    return _readerSQLite.GetBytes(_readerSQLite.GetOrdinal(column), fieldOffset, buffer, offset, length);
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return -1;
            }
            /// <summary>
            /// Returns true on failure, so an unknown column is treated as NULL.
            /// </summary>
            static public bool IsDBNull(string column) {
                try {
                    return _readerSQLite.IsDBNull(_readerSQLite.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return true;
            }
            /// <summary>
            /// Copies the current row into values and returns how many were copied; there is no
            /// try-catch, so errors reach the caller.
            /// </summary>
            static public int GetValues(object[] values) {
                return _readerSQLite.GetValues(values);
            }
        }

        /////////////////////////////////////////////////

        static public class DBSQLiteSync {
            /// <summary>
            /// Returns true only when the second connection's state includes Open.
            /// </summary>
            static public bool IsOpen {
                get {
                    return _dbSQLite2.State.HasFlag(System.Data.ConnectionState.Open);
                }
            }
            /// <summary>
            /// Opens the second connection on the same file. No tables are created and no upgrades
            /// run here, so this connection works with whatever schema the file already has.
            /// </summary>
            static public void Open() {
                if (!Directory.Exists(Path.GetDirectoryName(Global.localDBPath))) {
                    Directory.CreateDirectory(Path.GetDirectoryName(Global.localDBPath));
                }

                try {
                    _dbSQLite2.ConnectionString = ("Data Source=" + LocalDBFile + ";").Replace("\\", "\\\\");
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message + ex.InnerException.Message + ex.InnerException.InnerException.Message);
                }

                // Creates the command before the connection opens, as DBSQLite.Open does; every
                // SQLiteSync member reuses it.
                _sqLite2 = _dbSQLite2.CreateCommand();
                _dbSQLite2.Open();
            }

            /// <summary>
            /// Closing errors go to the empty ExceptionHandler and are not reported.
            /// </summary>
            static public void Close() {
                try {
                    _dbSQLite2.Close();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Disposes the second connection object, and the readonly field still references it
            /// afterwards.
            /// </summary>
            static public void Dispose() {
                try {
                    _dbSQLite2?.Dispose();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }
        }

        /// <summary>
        /// Mirrors SQLite on _sqLite2. Each method matches its counterpart but acts on the second
        /// connection, so parameters, command text and last_insert_rowid are kept separately.
        /// </summary>
        static public class SQLiteSync {
            static public string CommandText {
                get {
                    return _sqLite2.CommandText;
                }
                set {
                    _sqLite2.CommandText = value;
                }
            }

            static public void Dispose() {
                try {
                    _sqLite2?.Dispose();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }
            /// <summary>
            /// Returns the affected row count, or -1 when the statement throws.
            /// </summary>
            static public int ExecuteNonQuery() {
                try {
                    return _sqLite2.ExecuteNonQuery();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return -1;
            }
            /// <summary>
            /// Makes the same call as ExecuteNonQuery, with the same -1 fallback.
            /// </summary>
            static public int ExecuteNonQueryAddUser() {
                try {
                    return _sqLite2.ExecuteNonQuery();
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return -1;
            }

            static public SqliteParameter ParametersAddWithValue(string parameterName, object value) {
                try {
                    return _sqLite2.Parameters.AddWithValue(parameterName, value);
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }
            static public SqliteParameter ParametersAddWithType(string parameterName, SqliteType dbType) {
                try {
                    return _sqLite2.Parameters.Add(parameterName, dbType);
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }
            /// <summary>
            /// Parameters survive changes to CommandText, so clear them before a statement that
            /// uses different names.
            /// </summary>
            static public void ParametersClear() {
                try {
                    _sqLite2.Parameters.Clear();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }
            static public void ParametersSetValue(string parameterName, object value) {
                try {
                    _sqLite2.Parameters[parameterName].Value = value;
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Returns null both when there are no rows and on failure.
            /// </summary>
            static public object ExecuteScalar() {
                try {
                    return _sqLite2.ExecuteScalar();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }

            /// <summary>
            /// On failure _readerSQLite2 keeps its previous reader.
            /// </summary>
            static public void ExecuteReader() {
                try {
                    _readerSQLite2 = _sqLite2.ExecuteReader();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Overwrites CommandText, and reports the last row inserted on the second connection
            /// only.
            /// </summary>
            static public object GetLastInsert() {
                try {
                    _sqLite2.CommandText = "SELECT last_insert_rowid()";
                    return _sqLite2.ExecuteScalar();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return null;
            }
        }

        /// <summary>
        /// Mirrors ReaderSQLite over _readerSQLite2, with the same by-name lookup and fallbacks.
        /// </summary>
        static public class ReaderSQLiteSync {
            static public SqliteDataReader GetReader {
                get {
                    return _readerSQLite2;
                }
            }
            static public int FieldCount {
                get {
                    return _readerSQLite2.FieldCount;
                }
            }
            static public bool HasRows {
                get {
                    try {
                        return _readerSQLite2.HasRows;
                    } catch (Exception ex) {
                        ExceptionHandler(ex);
                    }
                    return false;
                }
            }

            /// <summary>
            /// Closes and then disposes the reader; the field keeps it until the next
            /// SQLiteSync.ExecuteReader.
            /// </summary>
            static public void Close() {
                try {
                    _readerSQLite2.Close();
                    _readerSQLite2.Dispose();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
            }

            /// <summary>
            /// Returns false at the end of the rows and on failure alike.
            /// </summary>
            static public bool Read() {
                try {
                    return _readerSQLite2.Read();
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return false;
            }

            static public string GetString(string column) {
                try {
                    return _readerSQLite2.GetString(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return null;
            }
            static public decimal GetDecimal(string column) {
                try {
                    return _readerSQLite2.GetDecimal(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return decimal.Zero;
            }
            static public double GetDouble(string column) {
                try {
                    return _readerSQLite2.GetDouble(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return double.NaN;
            }
            static public byte GetByte(string column) {
                try {
                    return _readerSQLite2.GetByte(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            static public sbyte GetSByte(string column) {
                try {
                    return (sbyte)_readerSQLite2.GetByte(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            static public short GetInt16(string column, short def = 0) {
                try {
                    return _readerSQLite2.GetInt16(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return def;
            }
            static public int GetInt32(string column) {
                try {
                    return _readerSQLite2.GetInt32(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            /// <summary>
            /// Unlike the ReaderSQLite version, the whole read sits inside the try, so an unknown
            /// column name returns 0.
            /// </summary>
            static public long GetInt64(string column) {
                try {
                    return _readerSQLite2.GetInt64(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            /// <summary>
            /// In the default unchecked context, a stored -1 becomes 65535; def is returned on
            /// failure.
            /// </summary>
            static public ushort GetUInt16(string column, ushort def) {
                try {
                    return (ushort)_readerSQLite2.GetInt16(_readerSQLite2.GetOrdinal(column));
                } catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return def;
            }
            static public uint GetUInt32(string column) {
                try {
                    return (uint)_readerSQLite2.GetInt32(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return 0;
            }
            static public ulong GetUInt64(string column) {
                try {
                    return (ulong)_readerSQLite2.GetInt64(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return 0;
            }
            static public DateTime GetDateTime(string column) {
                try {
                    return _readerSQLite2.GetDateTime(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return DateTime.MinValue;
            }

            /// <summary>
            /// Returns def for NULL or on a failed read. The ordinal lookup in the NULL check is
            /// outside the try, so an unknown column name throws.
            /// </summary>
            static public float GetFloat(string column, float def) {
                if (_readerSQLite2.IsDBNull(_readerSQLite2.GetOrdinal(column))) {
                    return def;
                }
                else {
                    try {
                        return _readerSQLite2.GetFloat(_readerSQLite2.GetOrdinal(column));
                    }
                    catch (Exception ex) {
                        ExceptionHandler(ex);
                    }
                }
                return def;

            }
            static public bool GetBoolean(string column) {
                try {
                    return _readerSQLite2.GetBoolean(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return false;

            }

            /// <summary>
            /// Returns the bytes copied, or -1 on failure.
            /// </summary>
            static public long GetBytes(string column, long fieldOffset, byte[] buffer, int offset, int length) {
                try {
                    return _readerSQLite2.GetBytes(_readerSQLite2.GetOrdinal(column), fieldOffset, buffer, offset, length);
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }

                return -1;
            }
            /// <summary>
            /// Returns true on failure, so an unknown column reads as NULL.
            /// </summary>
            static public bool IsDBNull(string column) {
                try {
                    return _readerSQLite2.IsDBNull(_readerSQLite2.GetOrdinal(column));
                }
                catch (Exception ex) {
                    ExceptionHandler(ex);
                }
                return true;
            }
            /// <summary>
            /// Has no try-catch, so errors reach the caller.
            /// </summary>
            static public int GetValues(object[] values) {
                return _readerSQLite2.GetValues(values);
            }
        }
    }
}
