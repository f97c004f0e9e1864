// Stand-in for the records server: the SQLite store, its schema, first-run seeding and the JSON
// writing of reply rows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;

namespace RecordsServer
{
	class Store
	{
		public const string DateFormat = "yyyy-MM-dd HH:mm:ss";
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		static readonly CultureInfo US = CultureInfo.GetCultureInfo("en-US");

		readonly SqliteConnection db;
		SqliteTransaction tx;
		// The newest patient lastUpdate handed out by GetUpdatedPatients. A later change in that
		// same second gets the next second, so a sync watermark (compared with ">") never misses it.
		DateTime lastServed = DateTime.MinValue;

		const string Schema = @"
CREATE TABLE IF NOT EXISTS clinics (clinicID INTEGER PRIMARY KEY, clinicName TEXT NOT NULL, address1 TEXT NOT NULL DEFAULT '',
 address2 TEXT NOT NULL DEFAULT '', logoID INTEGER, lastRecoupUpdate TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS users (userID INTEGER PRIMARY KEY, userName TEXT NOT NULL UNIQUE, salt TEXT NOT NULL, hash TEXT NOT NULL,
 level INTEGER NOT NULL, displayName TEXT NOT NULL, clinicID INTEGER NOT NULL, mustReset INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS setting_defaults (name TEXT PRIMARY KEY, value);
CREATE TABLE IF NOT EXISTS settings (clinicID INTEGER NOT NULL, name TEXT NOT NULL, value, PRIMARY KEY (clinicID, name));
CREATE TABLE IF NOT EXISTS patients (patID INTEGER PRIMARY KEY, clinicID INTEGER NOT NULL, lName TEXT NOT NULL, fName TEXT NOT NULL,
 userID TEXT NOT NULL, email TEXT NOT NULL, listing TEXT NOT NULL, frequency TEXT NOT NULL, diagnosis TEXT NOT NULL, symptoms TEXT NOT NULL,
 reevalFrequency INTEGER NOT NULL, reevalDate TEXT NOT NULL, doctor TEXT NOT NULL, technician TEXT NOT NULL, cervicalScanStart TEXT NOT NULL,
 lastUpdate TEXT NOT NULL, del INTEGER NOT NULL DEFAULT 0, portal INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS scans (scanID INTEGER PRIMARY KEY, patID INTEGER NOT NULL, comment TEXT NOT NULL, userComment TEXT NOT NULL DEFAULT '',
 composite INTEGER NOT NULL, scanDateTime TEXT NOT NULL, fossa REAL, btt REAL, pre INTEGER NOT NULL, pat INTEGER NOT NULL, listing TEXT NOT NULL,
 note TEXT NOT NULL, segmental INTEGER NOT NULL, scannedBy INTEGER, scannerSerial INTEGER NOT NULL, data TEXT NOT NULL, deleted INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS breaks (patID INTEGER NOT NULL, graph INTEGER NOT NULL, location REAL NOT NULL);
CREATE TABLE IF NOT EXISTS shares (patID INTEGER NOT NULL, clinicID INTEGER NOT NULL, PRIMARY KEY (patID, clinicID));
CREATE TABLE IF NOT EXISTS recoup (clinicID INTEGER NOT NULL, r INTEGER NOT NULL, patID INTEGER NOT NULL, suite INTEGER NOT NULL,
 doneTime TEXT NOT NULL, comment TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS notes (noteID INTEGER PRIMARY KEY, patID INTEGER NOT NULL, title TEXT NOT NULL, note TEXT NOT NULL, noteDate TEXT NOT NULL,
 userID INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS messages (messageID INTEGER PRIMARY KEY, clinicID INTEGER NOT NULL, patID INTEGER NOT NULL, fromPatient INTEGER NOT NULL,
 subject TEXT NOT NULL, body TEXT NOT NULL, sentDateTime TEXT NOT NULL, isRead INTEGER NOT NULL, userID INTEGER);
CREATE TABLE IF NOT EXISTS portal_requests (requestID INTEGER PRIMARY KEY, patID INTEGER NOT NULL, email TEXT NOT NULL, userID INTEGER NOT NULL,
 requestDateTime TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS images (imagesID INTEGER PRIMARY KEY, clinicID INTEGER NOT NULL, patID INTEGER NOT NULL, name TEXT NOT NULL,
 imageDateTime TEXT NOT NULL, png BLOB NOT NULL);
CREATE TABLE IF NOT EXISTS activity_codes (activity_codeID INTEGER PRIMARY KEY, description TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS activity_log (activityLogID INTEGER PRIMARY KEY, activityCode INTEGER NOT NULL, activityDateTime TEXT NOT NULL,
 userID INTEGER NOT NULL, patientID INTEGER, scanID INTEGER, extraData TEXT);
CREATE TABLE IF NOT EXISTS rom_schema (lastUpdate TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS rom_p_d (procedureID INTEGER PRIMARY KEY, procedureName TEXT NOT NULL, procedureDescription TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS rom_t_d (testID INTEGER PRIMARY KEY, testName TEXT NOT NULL, testDescription TEXT NOT NULL, testAbv TEXT NOT NULL,
 a_Axis INTEGER NOT NULL, b_Axis INTEGER NOT NULL, neutralName TEXT NOT NULL, neutralText TEXT NOT NULL, neutralImgURL TEXT NOT NULL,
 neutralAudioURL TEXT NOT NULL, part1Name TEXT NOT NULL, part1Text TEXT NOT NULL, part1ImgURL TEXT NOT NULL, part1AudioURL TEXT NOT NULL,
 part2Name TEXT NOT NULL, part2Text TEXT NOT NULL, part2ImgURL TEXT NOT NULL, part2AudioURL TEXT NOT NULL, chartImgURL TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS rom_p_t (procedureID INTEGER NOT NULL, testID INTEGER NOT NULL, orderNo INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS rom_g (guidelineID INTEGER PRIMARY KEY, guidelineName TEXT NOT NULL, details TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS rom_t_n (testID INTEGER NOT NULL, guidelineID INTEGER NOT NULL, part1 INTEGER NOT NULL, part2 INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS rom_c_p (clinicID INTEGER NOT NULL, procedureID INTEGER NOT NULL, guidelineID INTEGER NOT NULL, position INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS rom_p_r (rom_p_rID INTEGER PRIMARY KEY, patID INTEGER NOT NULL, procedureID INTEGER NOT NULL, guidelineID INTEGER NOT NULL,
 procedureDateTime TEXT NOT NULL, comment TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS rom_t_r (rom_t_rID INTEGER PRIMARY KEY, rom_p_rID INTEGER NOT NULL, testID INTEGER NOT NULL, tripple INTEGER NOT NULL,
 part1a REAL, part2a REAL, part1b REAL, part2b REAL, part1c REAL, part2c REAL);";

		/// <summary>
		/// Opens (or creates) the store. An empty store gets the reference data of seedFile.
		/// </summary>
		public Store(string file, string seedFile)
		{
			db = new SqliteConnection("Data Source=" + file);
			db.Open();
			Exec(Schema);
			if ((long)Scalar("SELECT COUNT(*) FROM rom_schema") == 0)
				InTransaction(() => {
					Exec(File.ReadAllText(seedFile));
					Exec("INSERT INTO rom_schema (lastUpdate) VALUES (@t)", ("@t", Now()));
				});
		}

		public bool HasUsers => (long)Scalar("SELECT COUNT(*) FROM users") > 0;

		SqliteCommand Command(string sql, (string, object)[] p)
		{
			var cmd = db.CreateCommand();
			cmd.CommandText = sql;
			cmd.Transaction = tx;
			foreach (var (name, value) in p)
				cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
			return cmd;
		}

		public int Exec(string sql, params (string, object)[] p)
		{
			using (var cmd = Command(sql, p))
				return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// First column of the first row, or null when there is no row or the value is NULL.
		/// </summary>
		public object Scalar(string sql, params (string, object)[] p)
		{
			using (var cmd = Command(sql, p))
			{
				object o = cmd.ExecuteScalar();
				return o is DBNull ? null : o;
			}
		}

		public long Insert(string sql, params (string, object)[] p)
		{
			Exec(sql, p);
			return (long)Scalar("SELECT last_insert_rowid()");
		}

		/// <summary>
		/// Every row of the query, as column name / value pairs.
		/// </summary>
		public List<List<(string, object)>> Query(string sql, params (string, object)[] p)
		{
			var rows = new List<List<(string, object)>>();
			using (var cmd = Command(sql, p))
			using (var r = cmd.ExecuteReader())
				while (r.Read())
				{
					var row = new List<(string, object)>();
					for (int i = 0; i < r.FieldCount; i++)
						row.Add((r.GetName(i), r.GetValue(i)));
					rows.Add(row);
				}
			return rows;
		}

		/// <summary>
		/// The rows of the query in the reply shape {"1":{...},"2":{...}}, or {} for none.
		/// </summary>
		public string Rows(string sql, params (string, object)[] p) => Json.Rows(Query(sql, p));

		/// <summary>
		/// Runs a group of changes as one transaction; an exception rolls all of them back.
		/// </summary>
		public void InTransaction(Action a)
		{
			tx = db.BeginTransaction();
			try
			{
				a();
				tx.Commit();
			}
			finally
			{
				tx.Dispose();
				tx = null;
			}
		}

		// ------------------------------------------------------------------ times

		public static string Now() => DateTime.Now.ToString(DateFormat, Inv);

		/// <summary>
		/// Date text from the program in any usual form, rewritten as yyyy-MM-dd HH:mm:ss; null if
		/// it cannot be read.
		/// </summary>
		public static string NormDate(string s)
		{
			if (string.IsNullOrWhiteSpace(s))
				return null;
			if (DateTime.TryParseExact(s.Trim(), DateFormat, Inv, DateTimeStyles.None, out DateTime d)
				|| DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d)
				|| DateTime.TryParse(s, US, DateTimeStyles.AllowWhiteSpaces, out d)
				|| DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d))
				return d.ToString(DateFormat, Inv);
			return null;
		}

		/// <summary>
		/// Marks a patient as changed: lastUpdate = now in whole seconds, but always later than the
		/// newest value a sync has already been given.
		/// </summary>
		public void Touch(long patID)
		{
			DateTime now = DateTime.ParseExact(Now(), DateFormat, Inv);
			if (now <= lastServed)
				now = lastServed.AddSeconds(1);
			Exec("UPDATE patients SET lastUpdate=@t WHERE patID=@p", ("@t", now.ToString(DateFormat, Inv)), ("@p", patID));
		}

		public void Served(string lastUpdate)
		{
			DateTime d = DateTime.ParseExact(lastUpdate, DateFormat, Inv);
			if (d > lastServed)
				lastServed = d;
		}

		/// <summary>
		/// Moves the clinic's recoup stamp on, always by at least one second, so a poll that has
		/// seen the previous stamp sees a newer one.
		/// </summary>
		public void TouchRecoup(long clinicID)
		{
			DateTime now = DateTime.ParseExact(Now(), DateFormat, Inv);
			DateTime old = DateTime.ParseExact((string)Scalar("SELECT lastRecoupUpdate FROM clinics WHERE clinicID=@c", ("@c", clinicID)), DateFormat, Inv);
			if (now <= old)
				now = old.AddSeconds(1);
			Exec("UPDATE clinics SET lastRecoupUpdate=@t WHERE clinicID=@c", ("@t", now.ToString(DateFormat, Inv)), ("@c", clinicID));
		}

		// ------------------------------------------------------------------ users

		/// <summary>
		/// The program sends its credentials through Encoding.ASCII, which turns every other
		/// character into '?'; passwords are stored the same way so that they can be used to log in.
		/// </summary>
		public static (string salt, string hash) HashPassword(string password, string salt = null)
		{
			password = Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(password));
			if (salt == null)
			{
				byte[] b = new byte[16];
				using (var rng = RandomNumberGenerator.Create())
					rng.GetBytes(b);
				salt = Convert.ToBase64String(b);
			}
			using (var sha = SHA256.Create())
				return (salt, Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password))));
		}

		public void SetPassword(long userID, string password, bool mustReset)
		{
			var (salt, hash) = HashPassword(password);
			Exec("UPDATE users SET salt=@s, hash=@h, mustReset=@m WHERE userID=@u", ("@s", salt), ("@h", hash), ("@m", mustReset ? 1 : 0), ("@u", userID));
		}

		public long AddUser(string userName, string password, long level, string displayName, long clinicID)
		{
			var (salt, hash) = HashPassword(password);
			return Insert("INSERT INTO users (userName, salt, hash, level, displayName, clinicID) VALUES (@n, @s, @h, @l, @d, @c)",
				("@n", userName), ("@s", salt), ("@h", hash), ("@l", level), ("@d", displayName), ("@c", clinicID));
		}

		/// <summary>
		/// Creates a clinic with its owner (level 1) unless that user name exists already. Returns
		/// false when it did nothing.
		/// </summary>
		public bool AddClinicOwner(string clinicName, string userName, string password, string displayName)
		{
			if (Scalar("SELECT userID FROM users WHERE userName=@n", ("@n", userName)) != null)
				return false;
			InTransaction(() => {
				long clinicID = Insert("INSERT INTO clinics (clinicName, lastRecoupUpdate) VALUES (@n, @t)", ("@n", clinicName), ("@t", Now()));
				AddUser(userName, password, 1, displayName, clinicID);
			});
			return true;
		}
	}

	/// <summary>
	/// Writes reply JSON by hand, so numbers come out in plain decimal notation (never with an
	/// exponent) and every non-ASCII character as \uXXXX.
	/// </summary>
	static class Json
	{
		public static string Rows(List<List<(string, object)>> rows)
		{
			var sb = new StringBuilder("{");
			for (int i = 0; i < rows.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				sb.Append('"').Append(i + 1).Append("\":");
				Row(sb, rows[i]);
			}
			return sb.Append('}').ToString();
		}

		public static string Row(params (string, object)[] fields) => Rows(new List<List<(string, object)>> { new List<(string, object)>(fields) });

		public static string Error(string text)
		{
			var sb = new StringBuilder("{\"error\":");
			Value(sb, text);
			return sb.Append('}').ToString();
		}

		static void Row(StringBuilder sb, List<(string, object)> row)
		{
			sb.Append('{');
			for (int i = 0; i < row.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				Value(sb, row[i].Item1);
				sb.Append(':');
				Value(sb, row[i].Item2);
			}
			sb.Append('}');
		}

		static void Value(StringBuilder sb, object v)
		{
			switch (v)
			{
				case null:
				case DBNull _:
					sb.Append("null");
					break;
				case long l:
					sb.Append(l.ToString(CultureInfo.InvariantCulture));
					break;
				case int n:
					sb.Append(n.ToString(CultureInfo.InvariantCulture));
					break;
				case double d:
					if (double.IsNaN(d) || double.IsInfinity(d))
						sb.Append("null");
					else
						sb.Append(d.ToString("0.###############", CultureInfo.InvariantCulture));
					break;
				case byte[] b:
					Value(sb, Convert.ToBase64String(b));
					break;
				default:
					sb.Append('"');
					foreach (char ch in v.ToString())
					{
						if (ch == '"' || ch == '\\')
							sb.Append('\\').Append(ch);
						else if (ch < 0x20 || ch > 0x7e)
							sb.Append("\\u").Append(((int)ch).ToString("x4"));
						else
							sb.Append(ch);
					}
					sb.Append('"');
					break;
			}
		}
	}
}
