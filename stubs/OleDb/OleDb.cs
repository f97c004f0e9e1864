// Stand-in for the Jet OLE DB provider reading a legacy 2.2 Paradox database (System.Data.OleDb),
// which is a Windows host that is not here; Mono's System.Data.OleDb throws on construction and
// then kills the process from a finalizer. These files are compiled into the program, so their
// types take the place of the framework's (warning CS0436).
//
// The database is a folder of plain table files, named by "Data Source=" in the connection string:
// <Table>.csv (Patients.csv, Scans.csv, Breaks.csv), comma-separated, first line the column names,
// fields with commas, quotes or line breaks in double quotes (a quote doubled inside), text in the
// Windows-1252 code page. An empty field is NULL. Values are text; the typed getters convert it
// (numbers and dates in the invariant culture, booleans as 1/0 or true/false). SysID is the key
// column of every table.
//
// Only the SELECTs the import runs are answered:
//   SELECT * | SysID FROM <Table> [WHERE SysID=<n>] [ORDER BY SysID ASC|DESC]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal string Folder { get; private set; }
		private readonly string dataSource;

		public OleDbConnection(string connectionString) {
			foreach (string part in connectionString.Split(';')) {
				int e = part.IndexOf('=');
				if (e > 0 && part.Substring(0, e).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
					dataSource = part.Substring(e + 1).Trim();
			}
		}

		public void Open() {
			if (dataSource == null || !Directory.Exists(dataSource))
				throw new DirectoryNotFoundException($"'{dataSource}' is not a valid path.");
			Folder = dataSource;
		}

		public void Close() {
			Folder = null;
		}

		public void Dispose() {
			Close();
		}
	}

	public class OleDbCommand : IDisposable
	{
		private static readonly Regex Select = new Regex(@"^\s*SELECT\s+(\*|SysID)\s+FROM\s+(\w+)(?:\s+WHERE\s+SysID\s*=\s*(-?\d+))?(?:\s+(ORDER\s+BY)\s+SysID(?:\s+(ASC|DESC))?)?\s*$", RegexOptions.IgnoreCase);
		private readonly string commandText;
		private readonly OleDbConnection connection;

		public OleDbCommand(string cmdText, OleDbConnection connection) {
			commandText = cmdText;
			this.connection = connection;
		}

		/// <summary>
		/// The first column of the first row: SysID, as an int. Null when no row matches.
		/// </summary>
		public object ExecuteScalar() {
			using (OleDbDataReader dr = ExecuteReader()) {
				if (!dr.Read())
					return null;
				return dr.GetInt32(0);
			}
		}

		public OleDbDataReader ExecuteReader() {
			if (connection?.Folder == null)
				throw new InvalidOperationException("ExecuteReader requires an open connection.");
			Match m = Select.Match(commandText);
			if (!m.Success)
				throw new NotSupportedException("Not answered by the table-file stand-in: " + commandText);
			string file = Path.Combine(connection.Folder, m.Groups[2].Value + ".csv");
			if (!File.Exists(file))
				throw new FileNotFoundException($"The table '{m.Groups[2].Value}' does not exist.", file);
			List<string[]> lines = ReadCsv(File.ReadAllText(file, Encoding.GetEncoding(1252)));
			string[] columns = lines[0];
			int key = Array.FindIndex(columns, c => c.Equals("SysID", StringComparison.OrdinalIgnoreCase));
			if (key < 0)
				throw new InvalidDataException(file + " has no SysID column.");
			IEnumerable<string[]> rows = lines.Skip(1);
			if (m.Groups[3].Success) {
				int id = int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
				rows = rows.Where(r => SysID(r, key) == id);
			}
			if (m.Groups[4].Success) {
				rows = m.Groups[5].Value.Equals("DESC", StringComparison.OrdinalIgnoreCase)
					? rows.OrderByDescending(r => SysID(r, key))
					: rows.OrderBy(r => SysID(r, key));
			}
			if (m.Groups[1].Value != "*")
				rows = rows.Select(r => new[] { key < r.Length ? r[key] : "" }).ToList();
			return new OleDbDataReader(m.Groups[1].Value == "*" ? columns : new[] { columns[key] }, rows.ToList());
		}

		private static int SysID(string[] row, int key) {
			return int.Parse(row[key], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Splits CSV text into records of fields; a blank line is no record.
		/// </summary>
		private static List<string[]> ReadCsv(string text) {
			var records = new List<string[]>();
			var fields = new List<string>();
			var field = new StringBuilder();
			bool quoted = false, any = false;
			for (int i = 0; i < text.Length; i++) {
				char c = text[i];
				if (quoted) {
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') {
						field.Append('"');
						i++;
					} else if (c == '"') {
						quoted = false;
					} else {
						field.Append(c);
					}
				} else if (c == '"') {
					quoted = any = true;
				} else if (c == ',') {
					fields.Add(field.ToString());
					field.Clear();
					any = true;
				} else if (c == '\r' || c == '\n') {
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
						i++;
					if (any || field.Length > 0) {
						fields.Add(field.ToString());
						records.Add(fields.ToArray());
					}
					fields.Clear();
					field.Clear();
					any = false;
				} else {
					field.Append(c);
					any = true;
				}
			}
			if (any || field.Length > 0) {
				fields.Add(field.ToString());
				records.Add(fields.ToArray());
			}
			return records;
		}

		public void Dispose() {
		}
	}

	public class OleDbDataReader : IDisposable
	{
		private readonly string[] columns;
		private readonly List<string[]> rows;
		private int current = -1;

		internal OleDbDataReader(string[] columns, List<string[]> rows) {
			this.columns = columns;
			this.rows = rows;
		}

		public bool Read() {
			if (current < rows.Count)
				current++;
			return current < rows.Count;
		}

		public int GetOrdinal(string name) {
			int i = Array.FindIndex(columns, c => c.Equals(name, StringComparison.OrdinalIgnoreCase));
			if (i < 0)
				throw new IndexOutOfRangeException(name);
			return i;
		}

		public bool IsDBNull(int ordinal) {
			return Field(ordinal) == "";
		}

		public string GetString(int ordinal) {
			return Value(ordinal);
		}

		public short GetInt16(int ordinal) {
			return short.Parse(Value(ordinal), CultureInfo.InvariantCulture);
		}

		public int GetInt32(int ordinal) {
			return int.Parse(Value(ordinal), CultureInfo.InvariantCulture);
		}

		public double GetDouble(int ordinal) {
			return double.Parse(Value(ordinal), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public DateTime GetDateTime(int ordinal) {
			return DateTime.Parse(Value(ordinal), CultureInfo.InvariantCulture);
		}

		public bool GetBoolean(int ordinal) {
			string v = Value(ordinal).Trim();
			if (v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase))
				return true;
			if (v == "0" || v.Equals("false", StringComparison.OrdinalIgnoreCase))
				return false;
			throw new InvalidCastException($"'{v}' is not a boolean.");
		}

		private string Field(int ordinal) {
			if (current < 0 || current >= rows.Count)
				throw new InvalidOperationException("No data exists for the row/column.");
			if (ordinal < 0 || ordinal >= columns.Length)
				throw new IndexOutOfRangeException(ordinal.ToString());
			string[] row = rows[current];
			return ordinal < row.Length ? row[ordinal] : "";
		}

		/// <summary>
		/// A NULL field cannot be read as a value, as with the provider.
		/// </summary>
		private string Value(int ordinal) {
			string v = Field(ordinal);
			if (v == "")
				throw new InvalidCastException("Specified cast is not valid.");
			return v;
		}

		public void Dispose() {
		}
	}
}
