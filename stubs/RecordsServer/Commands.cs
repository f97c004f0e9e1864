// Stand-in for the records server: the commands, numbered as the program's R.Command. Every
// request is authenticated with its Basic credentials and sees only its clinic's data: the
// clinic's own patients plus the patients shared with it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;

namespace RecordsServer
{
	class Commands
	{
		class CommandError : Exception
		{
			public CommandError(string message) : base(message) { }
		}

		public class User
		{
			public long ID, ClinicID, Level;
			public string Name;
			public bool MustReset;
		}

		// Patients the caller's clinic may see (deleted ones included); the query names the patient table p.
		const string Visible = "(p.clinicID=@c OR p.patID IN (SELECT patID FROM shares WHERE clinicID=@c))";
		const string VisibleIDs = "(SELECT p.patID FROM patients p WHERE " + Visible + ")";
		const string ScanColumns = "scanID, comment, userComment, composite, scanDateTime, fossa, btt, pre, pat, listing, note, segmental, scannedBy, scannerSerial";
		static readonly CultureInfo US = CultureInfo.GetCultureInfo("en-US");
		const string Empty = "{}";

		readonly Store db;
		Dictionary<string, string> q;
		Dictionary<string, string> body;
		User user;

		public Commands(Store store)
		{
			db = store;
		}

		/// <summary>
		/// The user of an "Authorization: Basic ..." header, or null if the header or the
		/// credentials are wrong.
		/// </summary>
		public User Authenticate(string header)
		{
			if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
				return null;
			string pair;
			try
			{
				pair = Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
			}
			catch (FormatException)
			{
				return null;
			}
			int colon = pair.IndexOf(':');
			if (colon < 0)
				return null;
			var rows = db.Query("SELECT userID, clinicID, level, userName, mustReset, salt, hash FROM users WHERE userName=@n", ("@n", pair.Substring(0, colon)));
			if (rows.Count == 0 || Store.HashPassword(pair.Substring(colon + 1), (string)rows[0][5].Item2).hash != (string)rows[0][6].Item2)
				return null;
			return new User {
				ID = (long)rows[0][0].Item2, ClinicID = (long)rows[0][1].Item2, Level = (long)rows[0][2].Item2,
				Name = (string)rows[0][3].Item2, MustReset = (long)rows[0][4].Item2 != 0
			};
		}

		public Reply Run(Dictionary<string, string> query, string rawBody, string authorization)
		{
			q = query;
			body = Program.Pairs(rawBody, false);
			user = Authenticate(authorization);
			if (user == null)
				return Reply.Json(Json.Error("Invalid user name or password."));
			if (!int.TryParse(P("c"), out int c))
				return Reply.Json(Json.Error("Unknown command"));
			if (user.MustReset && c != 0)
				return Reply.Json(Json.Error("You need to reset your password."));
			try
			{
				Reply reply = null;
				db.InTransaction(() => reply = Dispatch(c));
				return reply;
			}
			catch (CommandError e)
			{
				return Reply.Json(Json.Error(e.Message));
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return Reply.Json(Json.Error("Server error: " + e.Message));
			}
		}

		Reply Dispatch(int c)
		{
			switch (c)
			{
				case 0: return GetUser();
				case 1: return GetSettings();
				case 2: Log(1, extra: body.TryGetValue("UID", out string uid) ? uid : null); return Reply.Text("");
				case 3: return Rows("SELECT lastRecoupUpdate FROM clinics WHERE clinicID=@c");
				case 4:
					return Rows("SELECT e.patID, e.suite, e.doneTime, p.lName, p.fName, p.userID, e.comment, p.lastUpdate FROM recoup e JOIN patients p ON p.patID=e.patID " +
						"WHERE e.clinicID=@c AND e.r=@r AND p.del=0 ORDER BY e.suite", ("@r", OptId("r") ?? 0));
				case 5:
					return Rows("SELECT p.patID, p.lName, p.fName, p.userID, p.lastUpdate, p.clinicID, p.email FROM patients p WHERE p.del=0 AND " + Visible +
						" AND p.lName LIKE @l ESCAPE '\\' AND p.fName LIKE @f ESCAPE '\\' AND p.userID LIKE @ui ESCAPE '\\' ORDER BY p.lName, p.fName, p.patID",
						("@l", Prefix(P("l"))), ("@f", Prefix(P("f"))), ("@ui", Prefix(P("ui"))));
				case 6:
					return Rows("SELECT p.patID, p.lName, p.fName, p.userID, p.clinicID, p.email, p.listing, p.frequency, p.diagnosis, p.symptoms, p.reevalFrequency, " +
						"p.reevalDate, p.doctor, p.technician, p.cervicalScanStart, p.lastUpdate FROM patients p WHERE p.patID=@i AND p.del=0 AND " + Visible, ("@i", Id("i")));
				case 7: case 46: return Scans("patID=@i AND deleted=0", ("@i", Id("i")));
				case 8: return Rows("SELECT graph, location FROM breaks WHERE patID=@i AND patID IN " + VisibleIDs + " ORDER BY location, graph", ("@i", Id("i")));
				case 9: return Rows("SELECT patID FROM patients WHERE clinicID=@c AND del=0 AND userID=@ui ORDER BY patID LIMIT 1", ("@ui", P("ui") ?? ""));
				case 10:
					return Rows("SELECT p.patID FROM patients p WHERE p.del=0 AND " + Visible + " AND p.lName=@l AND p.fName=@f AND p.userID=@ui " +
						"ORDER BY p.clinicID<>@c, p.patID LIMIT 1", ("@l", P("l") ?? ""), ("@f", P("f") ?? ""), ("@ui", P("ui") ?? ""));
				case 11: return AddPatient();
				case 12: return UpdatePatient();
				case 13: return UpdateEmailTouch();
				case 14:
					return Rows("SELECT r, suite, doneTime, comment FROM recoup WHERE clinicID=@c AND patID=@i AND (@r IS NULL OR r=@r) ORDER BY r",
						("@i", Id("i")), ("@r", OptId("r")));
				case 15: return AddRecoup();
				case 16: return ClearRecoup();
				case 17: return TogglePrePost();
				case 18: return SetPattern();
				case 19: return UpdateScan();
				case 20: return Rows("SELECT scanID FROM scans WHERE patID=@i AND deleted=0 AND patID IN " + VisibleIDs + " ORDER BY scanDateTime DESC, scanID DESC LIMIT 1", ("@i", Id("i")));
				case 21: SetSetting("recoupSortColumn", P("rsc") ?? ""); SetSetting("recoupSortOrder", OptId("rso") ?? 0); return Reply.Json(Empty);
				case 22: return DeleteScan(true);
				case 23: return SaveScan();
				case 24: return Scans("patID=@i AND deleted=0 AND scanDateTime=@dt", ("@i", Id("i")), ("@dt", Date("dt")));
				case 25: return SaveBreaks();
				case 26: return UpdateRelative();
				case 27: return SaveSettings();
				case 28: return CheckPatientShared();
				case 29: return Scans("patID=@i AND deleted=0", false, ("@i", Id("i")));
				case 30: return MoveScan();
				case 31: return DeletePatient(true);
				case 32: return RemoveShare();
				case 33: return SharePatient();
				case 34: return UnSharePatient();
				case 36: return Rows("SELECT noteID, title, noteDate FROM notes WHERE patID=@i AND patID IN " + VisibleIDs + " ORDER BY noteDate DESC, noteID DESC", ("@i", Id("i")));
				case 37: case 38: return AddUpdateNote(c == 38);
				case 39: return Rows("SELECT noteID, title, note, noteDate FROM notes WHERE noteID=@ni AND patID IN " + VisibleIDs, ("@ni", Id("ni")));
				case 40: Exec("DELETE FROM notes WHERE noteID=@ni AND patID IN " + VisibleIDs, ("@ni", Id("ni"))); return Reply.Json(Empty);
				case 41: return GetDaily();
				case 42: return Rows("SELECT userID, userName, level, displayName FROM users WHERE clinicID=@c ORDER BY userName");
				case 43:
					return Rows("SELECT MAX(s.scanDateTime) AS scanDateTime FROM scans s JOIN patients p ON p.patID=s.patID " +
						"WHERE p.clinicID=@c AND p.del=0 AND s.deleted=0 HAVING MAX(s.scanDateTime) IS NOT NULL");
				case 44: return UpdateDemoScans();
				case 45: return GetUpdatedPatients();
				case 48:
					return Rows("SELECT c.clinicID, c.clinicName FROM patients p JOIN clinics c ON c.clinicID=p.clinicID WHERE p.patID=@i AND " + Visible, ("@i", Id("i")));
				case 49: return RenameUser();
				case 50: return ImportPatient();
				case 51: return GetROMSettings();
				case 52: return SaveROMProcedures();
				case 53:
					if (OptId("p") is long proc)
						return Rows("SELECT t.*, o.orderNo FROM rom_t_d t JOIN rom_p_t o ON o.testID=t.testID WHERE o.procedureID=@p ORDER BY o.orderNo", ("@p", proc));
					return Rows("SELECT * FROM rom_t_d ORDER BY testID");
				case 54: return Rows("SELECT guidelineID, guidelineName, details FROM rom_g ORDER BY guidelineID");
				case 56: return SaveROMResult();
				case 57: return LoadRomResults();
				case 58: return Rows("SELECT lastUpdate FROM rom_schema");
				case 59:
					return Rows("SELECT rom_p_rID FROM rom_p_r WHERE patID=@i AND procedureID=@p AND procedureDateTime=@dt AND patID IN " + VisibleIDs,
						("@i", Id("i")), ("@p", Id("p")), ("@dt", Date("dt")));
				case 61: return DeleteUser();
				case 62: return AddUserLevel();
				case 63: return Rows("SELECT EXISTS (SELECT 1 FROM users WHERE userName=@n) AS userExists", ("@n", P("un") ?? ""));
				case 64: return ResetUserPassword();
				case 65:
					Manager();
					return Rows("SELECT a.activityLogID, a.activityCode, a.activityDateTime, a.userID, a.patientID, p.lName, p.fName, p.userID AS patuserID, " +
						"a.scanID, s.scanDateTime, s.comment, a.extraData FROM activity_log a JOIN users u ON u.userID=a.userID " +
						"LEFT JOIN patients p ON p.patID=a.patientID LEFT JOIN scans s ON s.scanID=a.scanID " +
						"WHERE a.userID=@uid AND u.clinicID=@c ORDER BY a.activityLogID DESC", ("@uid", Id("uid")));
				case 66: return Rows("SELECT activity_codeID, description FROM activity_codes ORDER BY activity_codeID");
				case 67: return Rows("SELECT patID, lName, fName, userID, lastUpdate FROM patients WHERE clinicID=@c AND del=1 ORDER BY lName, fName, patID");
				case 68: return Scans("patID=@i AND deleted=1", ("@i", Id("i")));
				case 69: return DeletePatient(false);
				case 70: return DeleteScan(false);
				case 71: return ImportPatientROM();
				case 72: return SaveImage();
				case 73: return LoadImage();
				case 74:
					if (OptId("i") is long pat)
						return Rows("SELECT imagesID, imageDateTime, name FROM images WHERE patID=@i AND patID IN " + VisibleIDs + " ORDER BY imageDateTime, imagesID", ("@i", pat));
					return Rows("SELECT imagesID, imageDateTime, name FROM images WHERE clinicID=@c AND patID=0 ORDER BY imageDateTime, imagesID");
				case 75: return DeleteImage();
				case 76: return CreatePortalUser();
				case 77: return Rows("SELECT 0 AS TCP FROM patients p WHERE p.patID=@i AND p.portal=1 AND " + Visible, ("@i", Id("i")));
				case 78:
					return Rows("SELECT m.messageID, m.patID, p.lName, p.fName, m.subject, m.sentDateTime, m.fromPatient, m.isRead FROM messages m " +
						"JOIN patients p ON p.patID=m.patID WHERE m.clinicID=@c AND (@i IS NULL OR m.patID=@i) ORDER BY m.sentDateTime DESC, m.messageID DESC",
						("@i", OptId("i")));
				case 79: return Rows("SELECT messageID, patID, subject, body, sentDateTime, fromPatient, isRead FROM messages WHERE messageID=@mi AND clinicID=@c", ("@mi", Id("mi")));
				case 80: Exec("UPDATE messages SET isRead=1 WHERE messageID=@mi AND clinicID=@c", ("@mi", Id("mi"))); return Reply.Json(Empty);
				case 81: return Rows("SELECT COUNT(*) AS unread FROM messages WHERE clinicID=@c AND fromPatient=1 AND isRead=0");
				case 82: return SendMessage();
				case 83: return Scans("scanID=@si AND deleted=0", ("@si", Id("si")));
				case 84: return Rows("SELECT clinicID, clinicName, address1, address2 FROM clinics ORDER BY clinicName, clinicID");
				case 35: case 47: case 55: case 60:
					throw new CommandError("Command not available");
				default:
					throw new CommandError("Unknown command");
			}
		}

		// ------------------------------------------------------------------ helpers

		(string, object)[] With((string, object)[] p) => p.Concat(new (string, object)[] { ("@c", user.ClinicID), ("@u", user.ID) }).ToArray();
		Reply Rows(string sql, params (string, object)[] p) => Reply.Json(db.Rows(sql, With(p)));
		object Scalar(string sql, params (string, object)[] p) => db.Scalar(sql, With(p));
		int Exec(string sql, params (string, object)[] p) => db.Exec(sql, With(p));
		long Insert(string sql, params (string, object)[] p) => db.Insert(sql, With(p));

		Reply Scans(string where, params (string, object)[] p) => Scans(where, true, p);

		Reply Scans(string where, bool withData, params (string, object)[] p) =>
			Rows("SELECT " + ScanColumns + (withData ? ", data" : "") + " FROM scans WHERE " + where + " AND patID IN " + VisibleIDs +
				" ORDER BY pat DESC, scanDateTime DESC, scanID DESC", p);

		string P(string name) => q.TryGetValue(name, out string v) ? v : null;

		long? OptId(string name) => long.TryParse(P(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : (long?)null;

		long Id(string name) => OptId(name) ?? throw new CommandError("Missing or invalid parameter " + name);

		string Date(string name) => Store.NormDate(P(name)) ?? throw new CommandError("Missing or invalid date " + name);

		static string Prefix(string s) => (s ?? "").Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";

		JsonElement Body(string name)
		{
			if (!body.TryGetValue(name, out string raw))
				throw new CommandError("Missing field " + name);
			try
			{
				return JsonDocument.Parse(raw).RootElement;
			}
			catch (JsonException)
			{
				throw new CommandError("Invalid JSON in field " + name);
			}
		}

		static bool Has(JsonElement o, string name, out JsonElement v)
		{
			v = default;
			return o.ValueKind == JsonValueKind.Object && o.TryGetProperty(name, out v);
		}

		static string Str(JsonElement o, string name)
		{
			if (!Has(o, name, out JsonElement v) || v.ValueKind == JsonValueKind.Null)
				return "";
			return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
		}

		static long Int(JsonElement o, string name) => Has(o, name, out JsonElement v) ? Int(v) : 0;

		static long Int(JsonElement v)
		{
			switch (v.ValueKind)
			{
				case JsonValueKind.True: return 1;
				case JsonValueKind.Number: return v.TryGetInt64(out long l) ? l : (long)v.GetDouble();
				case JsonValueKind.String: return long.TryParse(v.GetString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long s) ? s : 0;
				default: return 0;
			}
		}

		/// <summary>
		/// A number, a number as en-US text, or null for JSON null, "null" or anything unreadable.
		/// </summary>
		static double? Num(JsonElement v)
		{
			if (v.ValueKind == JsonValueKind.Number)
				return v.GetDouble();
			if (v.ValueKind == JsonValueKind.String && double.TryParse(v.GetString(), NumberStyles.Float | NumberStyles.AllowThousands, US, out double d))
				return d;
			return null;
		}

		static double? Num(JsonElement o, string name) => Has(o, name, out JsonElement v) ? Num(v) : null;

		/// <summary>
		/// The patient if the caller's clinic may see it and it is not deleted; own=true also
		/// requires the caller's clinic to own it.
		/// </summary>
		long Patient(long patID, bool own = false)
		{
			if (Scalar("SELECT p.patID FROM patients p WHERE p.patID=@i AND p.del=0 AND " + (own ? "p.clinicID=@c" : Visible), ("@i", patID)) == null)
				throw new CommandError(own ? "Only the patient's own clinic can do this." : "Patient not found.");
			return patID;
		}

		/// <summary>
		/// The patient of a scan the caller may see.
		/// </summary>
		long PatientOfScan(long scanID, int deleted = 0)
		{
			object p = Scalar("SELECT patID FROM scans WHERE scanID=@si AND deleted=@d AND patID IN " + VisibleIDs, ("@si", scanID), ("@d", deleted));
			return p as long? ?? throw new CommandError("Scan not found.");
		}

		void Log(int code, long? patID = null, long? scanID = null, string extra = null) =>
			Exec("INSERT INTO activity_log (activityCode, activityDateTime, userID, patientID, scanID, extraData) VALUES (@a, @t, @u, @p, @s, @x)",
				("@a", code), ("@t", DateTime.UtcNow.ToString(Store.DateFormat, CultureInfo.InvariantCulture)), ("@p", patID), ("@s", scanID), ("@x", extra));

		void Manager()
		{
			if (user.Level >= 10)
				throw new CommandError("Not allowed.");
		}

		void SetSetting(string name, object value) =>
			Exec("INSERT OR REPLACE INTO settings (clinicID, name, value) VALUES (@c, @n, @v)", ("@n", name), ("@v", value));

		object Setting(string name) =>
			Scalar("SELECT COALESCE((SELECT value FROM settings WHERE clinicID=@c AND name=@n), (SELECT value FROM setting_defaults WHERE name=@n))", ("@n", name));

		/// <summary>
		/// Another clinic user of the caller's clinic, by user name.
		/// </summary>
		long ClinicUser(string userName)
		{
			object id = Scalar("SELECT userID FROM users WHERE userName=@n AND clinicID=@c", ("@n", userName ?? ""));
			return id as long? ?? throw new CommandError("User not found.");
		}

		// ------------------------------------------------------------------ users and settings

		Reply GetUser()
		{
			string np = P("np");
			if (np != null)
			{
				if (np == "")
					throw new CommandError("The new password must not be empty.");
				db.SetPassword(user.ID, np, false);
				Log(18);
			}
			else if (user.MustReset)
				throw new CommandError("You need to reset your password.");
			return Rows("SELECT userID, level, clinicID, displayName FROM users WHERE userID=@u");
		}

		Reply GetSettings()
		{
			var row = db.Query("SELECT clinicName, address1, address2, logoID FROM clinics WHERE clinicID=@c", ("@c", user.ClinicID))[0];
			foreach (var s in db.Query("SELECT d.name, COALESCE(s.value, d.value) FROM setting_defaults d LEFT JOIN settings s ON s.clinicID=@c AND s.name=d.name ORDER BY d.rowid",
				("@c", user.ClinicID)))
				row.Add(((string)s[0].Item2, s[1].Item2));
			return Reply.Json(Json.Rows(new List<List<(string, object)>> { row }));
		}

		Reply SaveSettings()
		{
			foreach (JsonProperty f in Body("settings").EnumerateObject())
			{
				object value;
				switch (f.Value.ValueKind)
				{
					case JsonValueKind.Number: value = f.Value.TryGetInt64(out long l) ? (object)l : f.Value.GetDouble(); break;
					case JsonValueKind.True: value = 1L; break;
					case JsonValueKind.False: value = 0L; break;
					case JsonValueKind.String: value = f.Value.GetString(); break;
					default: value = ""; break;
				}
				switch (f.Name)
				{
					case "ClinicName": Exec("UPDATE clinics SET clinicName=@v WHERE clinicID=@c", ("@v", value)); break;
					case "Address1": Exec("UPDATE clinics SET address1=@v WHERE clinicID=@c", ("@v", value)); break;
					case "Address2": Exec("UPDATE clinics SET address2=@v WHERE clinicID=@c", ("@v", value)); break;
					case "DisplayName": Exec("UPDATE users SET displayName=@v WHERE userID=@u", ("@v", value)); break;
					case "HomeScreenLines": break;
					case "YoungbloodArea": SetSetting("youngBloodArea", value); break;
					case "DTMin": SetSetting("dtMin", value); break;
					case "DTMax": SetSetting("dtMax", value); break;
					case "NCMPeakHold": case "NCMTones": SetSetting(f.Name, value); break;
					default:
						string name = char.ToLowerInvariant(f.Name[0]) + f.Name.Substring(1);
						SetSetting(name.StartsWith("recoupTimes") ? "recoupTime" + name.Substring(11) : name, value);
						break;
				}
			}
			return Reply.Text("");
		}

		Reply UpdateRelative()
		{
			foreach (var (param, name) in new[] { ("r1", "relative1"), ("r0", "relative0") })
				if (double.TryParse(P(param), NumberStyles.Number, US, out double v))
					SetSetting(name, v);
			return Reply.Json(Empty);
		}

		Reply AddUserLevel()
		{
			Manager();
			string name = (P("un") ?? "").ToLowerInvariant();
			if (name == "" || name.Contains("&") || name.Contains(":"))
				throw new CommandError("Invalid user name.");
			if (string.IsNullOrEmpty(P("pw")))
				throw new CommandError("The password must not be empty.");
			if (Scalar("SELECT userID FROM users WHERE userName=@n", ("@n", name)) != null)
				throw new CommandError("The user name " + name + " is already used.");
			long id = db.AddUser(name, P("pw"), Id("lev"), P("dn") ?? "", user.ClinicID);
			Log(14, extra: name);
			return Reply.Json(Json.Row(("userID", id)));
		}

		Reply DeleteUser()
		{
			Manager();
			long id = ClinicUser(P("un"));
			Exec("UPDATE users SET userName=userName || '&' || @t WHERE userID=@id", ("@t", DateTimeOffset.UtcNow.ToUnixTimeSeconds()), ("@id", id));
			Log(15, extra: P("un"));
			return Reply.Json(Empty);
		}

		Reply RenameUser()
		{
			Manager();
			long id = ClinicUser(P("un"));
			string name = (P("nn") ?? "").ToLowerInvariant();
			if (name == "" || name.Contains("&") || name.Contains(":"))
				throw new CommandError("Invalid user name.");
			if (Scalar("SELECT userID FROM users WHERE userName=@n", ("@n", name)) != null)
				throw new CommandError("The user name " + name + " is already used.");
			Exec("UPDATE users SET userName=@n WHERE userID=@id", ("@n", name), ("@id", id));
			Log(16, extra: P("un") + " -> " + name);
			return Reply.Json(Empty);
		}

		Reply ResetUserPassword()
		{
			Manager();
			if (string.IsNullOrEmpty(P("pw")))
				throw new CommandError("The password must not be empty.");
			db.SetPassword(ClinicUser(P("un")), P("pw"), true);
			Log(17, extra: P("un"));
			return Reply.Json(Empty);
		}

		// ------------------------------------------------------------------ patients

		(string, object)[] PatientFields(JsonElement pat) => new (string, object)[] {
			("@lName", Str(pat, "LName")), ("@fName", Str(pat, "FName")), ("@userID", Str(pat, "UserID")), ("@email", Str(pat, "Email")),
			("@listing", Str(pat, "Listing")), ("@frequency", Str(pat, "Frequency")), ("@diagnosis", Str(pat, "Diagnosis")),
			("@symptoms", Str(pat, "Symptoms")), ("@reevalFrequency", Int(pat, "ReEvalFreq")),
			("@reevalDate", Store.NormDate(Str(pat, "ReEvalDate")) ?? Str(pat, "ReEvalDate")), ("@doctor", Str(pat, "Doctor")),
			("@technician", Str(pat, "Technician")), ("@cervicalScanStart", Str(pat, "CSSP")) };

		long InsertPatient(JsonElement pat)
		{
			long id = Insert("INSERT INTO patients (clinicID, lName, fName, userID, email, listing, frequency, diagnosis, symptoms, reevalFrequency, reevalDate, " +
				"doctor, technician, cervicalScanStart, lastUpdate) VALUES (@c, @lName, @fName, @userID, @email, @listing, @frequency, @diagnosis, @symptoms, " +
				"@reevalFrequency, @reevalDate, @doctor, @technician, @cervicalScanStart, @now)", PatientFields(pat).Append(("@now", Store.Now())).ToArray());
			db.Touch(id);
			return id;
		}

		Reply AddPatient()
		{
			long id = InsertPatient(Body("pat"));
			Log(2, id, extra: P("imp") == "1" ? "offline" : null);
			return Reply.Text(id.ToString());
		}

		Reply UpdatePatient()
		{
			long id = Patient(Id("i"));
			Exec("UPDATE patients SET lName=@lName, fName=@fName, userID=@userID, email=@email, listing=@listing, frequency=@frequency, diagnosis=@diagnosis, " +
				"symptoms=@symptoms, reevalFrequency=@reevalFrequency, reevalDate=@reevalDate, doctor=@doctor, technician=@technician, " +
				"cervicalScanStart=@cervicalScanStart WHERE patID=@i", PatientFields(Body("pat")).Append(("@i", id)).ToArray());
			db.Touch(id);
			Log(3, id);
			return Reply.Text("");
		}

		Reply UpdateEmailTouch()
		{
			long id = Patient(Id("i"));
			if (P("e") != null)
				Exec("UPDATE patients SET email=@e WHERE patID=@i", ("@e", P("e")), ("@i", id));
			db.Touch(id);
			return Reply.Json(Empty);
		}

		Reply DeletePatient(bool delete)
		{
			long id = Id("i");
			if (Exec("UPDATE patients SET del=@d WHERE patID=@i AND clinicID=@c AND del=@was", ("@d", delete ? 1 : 0), ("@was", delete ? 0 : 1), ("@i", id)) == 0)
				throw new CommandError(delete ? "Only the patient's own clinic can delete it." : "Deleted patient not found.");
			db.Touch(id);
			Log(delete ? 4 : 5, id);
			return Reply.Json(Empty);
		}

		/// <summary>
		/// The caller's own, not deleted patient with these names and file number, created when
		/// there is none. Imports send one patient in several calls and must land on one record.
		/// </summary>
		long FindOrCreate(JsonElement pat)
		{
			object id = Scalar("SELECT patID FROM patients WHERE clinicID=@c AND del=0 AND lName=@l AND fName=@f AND userID=@ui ORDER BY patID LIMIT 1",
				("@l", Str(pat, "LName")), ("@f", Str(pat, "FName")), ("@ui", Str(pat, "UserID")));
			return id as long? ?? InsertPatient(pat);
		}

		Reply ImportPatient()
		{
			long id = FindOrCreate(Body("pat"));
			foreach (JsonElement s in Body("scans").EnumerateArray())
				if (Scalar("SELECT scanID FROM scans WHERE patID=@p AND deleted=0 AND scanDateTime=@dt AND data=@data",
					("@p", id), ("@dt", Store.NormDate(Str(s, "ScanDateTime"))), ("@data", Str(s, "Data"))) == null)
					InsertScan(id, s);
			if (body.ContainsKey("breaks"))
				ReplaceBreaks(id, Body("breaks"));
			db.Touch(id);
			Log(6, id);
			return Reply.Text(id.ToString());
		}

		Reply ImportPatientROM()
		{
			long id = FindOrCreate(Body("pat"));
			JsonElement procs = Body("procs"), tests = Body("tests");
			for (int k = 0; k < procs.GetArrayLength(); k++)
				InsertROM(id, procs[k], k < tests.GetArrayLength() ? tests[k] : default);
			db.Touch(id);
			Log(6, id, extra: "ROM");
			return Reply.Text(id.ToString());
		}

		Reply GetUpdatedPatients()
		{
			string since = Store.NormDate(P("lu") ?? P("lue")) ?? "0001-01-01 00:00:00";
			var rows = db.Query("SELECT p.patID, p.lName, p.fName, p.userID, p.email, p.listing, p.frequency, p.diagnosis, p.symptoms, p.reevalFrequency, p.reevalDate, " +
				"p.doctor, p.technician, p.lastUpdate, p.clinicID, p.del, p.cervicalScanStart FROM patients p WHERE " + Visible +
				" AND p.lastUpdate > @w ORDER BY p.lastUpdate, p.patID", With(new (string, object)[] { ("@w", since) }));
			if (rows.Count > 0)
				db.Served((string)rows[rows.Count - 1][13].Item2);
			return Reply.Json(Json.Rows(rows));
		}

		Reply GetDaily()
		{
			string day = P("d") == null ? DateTime.Today.ToString("yyyy-MM-dd") : Date("d").Substring(0, 10);
			string next = DateTime.ParseExact(day, "yyyy-MM-dd", CultureInfo.InvariantCulture).AddDays(1).ToString("yyyy-MM-dd");
			const string counted = "s.deleted=0 AND s.composite=0 AND s.data<>''";
			return Rows("SELECT p.patID, p.lName, p.fName, p.userID, SUM(s.pre=1) AS pre, SUM(s.pre=0) AS post, " +
				"COALESCE(CAST(julianday(@day) - julianday(date((SELECT MAX(s.scanDateTime) FROM scans s WHERE s.patID=p.patID AND " + counted +
				" AND s.pre=0 AND s.scanDateTime<@day))) AS INTEGER), -1) AS daysSincePost " +
				"FROM scans s JOIN patients p ON p.patID=s.patID WHERE " + counted + " AND p.del=0 AND " + Visible +
				" AND s.scanDateTime>=@day AND s.scanDateTime<@next GROUP BY p.patID ORDER BY p.lName, p.fName, p.patID", ("@day", day), ("@next", next));
		}

		Reply UpdateDemoScans()
		{
			if (user.Name != "demo")
				throw new CommandError("Only the demo account can do this.");
			string shift = Id("do").ToString(CultureInfo.InvariantCulture) + " days";
			Exec("UPDATE scans SET scanDateTime=strftime('%Y-%m-%d %H:%M:%S', scanDateTime, @s) WHERE patID IN (SELECT patID FROM patients WHERE clinicID=@c)", ("@s", shift));
			Exec("UPDATE rom_p_r SET procedureDateTime=strftime('%Y-%m-%d %H:%M:%S', procedureDateTime, @s) WHERE patID IN (SELECT patID FROM patients WHERE clinicID=@c)", ("@s", shift));
			foreach (var row in db.Query("SELECT patID FROM patients WHERE clinicID=@c", ("@c", user.ClinicID)))
				db.Touch((long)row[0].Item2);
			return Reply.Json(Empty);
		}

		// ------------------------------------------------------------------ scans and breaks

		long InsertScan(long patID, JsonElement s)
		{
			string data = Str(s, "Data");
			try
			{
				if (Convert.FromBase64String(data).Length % 8 != 0)
					throw new FormatException();
			}
			catch (FormatException)
			{
				throw new CommandError("Invalid scan data.");
			}
			return Insert("INSERT INTO scans (patID, comment, composite, scanDateTime, fossa, btt, pre, pat, listing, note, segmental, scannedBy, scannerSerial, data) " +
				"VALUES (@p, @comment, @composite, @dt, @fossa, @btt, @pre, @pat, @listing, @note, @segmental, @by, @serial, @data)",
				("@p", patID), ("@comment", Str(s, "Comment")), ("@composite", Int(s, "Composite")),
				("@dt", Store.NormDate(Str(s, "ScanDateTime")) ?? throw new CommandError("Invalid ScanDateTime.")),
				("@fossa", Num(s, "Fossa")), ("@btt", Num(s, "BTT")), ("@pre", Int(s, "Pre")), ("@pat", Int(s, "Pat")),
				("@listing", Str(s, "Listing")), ("@note", Str(s, "Note")), ("@segmental", Int(s, "Segmental")),
				("@by", Int(s, "ScannedBy")), ("@serial", Int(s, "ScannerSerial")), ("@data", data));
		}

		Reply SaveScan()
		{
			long patID = Patient(Id("i"));
			long id = InsertScan(patID, Body("scan"));
			db.Touch(patID);
			Log(7, patID, id, P("imp") == "1" ? "offline" : null);
			return Reply.Text(id.ToString());
		}

		Reply UpdateScan()
		{
			long id = Id("si"), patID = PatientOfScan(id);
			JsonElement s = Body("scan");
			Exec("UPDATE scans SET note=@note, listing=@listing, pre=@pre, comment=@comment WHERE scanID=@si",
				("@note", Str(s, "Note")), ("@listing", Str(s, "Listing")), ("@pre", Int(s, "Pre")), ("@comment", Str(s, "Comment")), ("@si", id));
			db.Touch(patID);
			return Reply.Text("");
		}

		Reply DeleteScan(bool delete)
		{
			long id = Id("si"), patID = PatientOfScan(id, delete ? 0 : 1);
			Exec("UPDATE scans SET deleted=@d WHERE scanID=@si", ("@d", delete ? 1 : 0), ("@si", id));
			db.Touch(patID);
			Log(delete ? 8 : 9, patID, id);
			return Reply.Json(Empty);
		}

		Reply MoveScan()
		{
			long id = Id("si"), from = PatientOfScan(id), to = Patient(Id("i"));
			Exec("UPDATE scans SET patID=@to WHERE scanID=@si", ("@to", to), ("@si", id));
			db.Touch(from);
			db.Touch(to);
			Log(10, to, id, "from patient " + from);
			return Reply.Json(Empty);
		}

		/// <summary>
		/// si: flips that scan; i: flips the patient's latest scan. Replies the flipped scan.
		/// </summary>
		Reply TogglePrePost()
		{
			long? id = OptId("si");
			if (id == null)
				id = Scalar("SELECT scanID FROM scans WHERE patID=@i AND deleted=0 ORDER BY scanDateTime DESC, scanID DESC LIMIT 1", ("@i", Patient(Id("i")))) as long?;
			if (id == null)
				return Reply.Json(Empty);
			long patID = PatientOfScan(id.Value);
			Exec("UPDATE scans SET pre=1-pre WHERE scanID=@si", ("@si", id));
			db.Touch(patID);
			return Reply.Json(Json.Row(("scanID", id.Value)));
		}

		/// <summary>
		/// si and sp: sets that scan's pattern flag; i alone: clears it on all the patient's scans.
		/// </summary>
		Reply SetPattern()
		{
			long patID;
			if (OptId("si") is long id)
			{
				patID = PatientOfScan(id);
				Exec("UPDATE scans SET pat=@sp WHERE scanID=@si", ("@sp", Id("sp") == 1 ? 1 : 0), ("@si", id));
			}
			else
			{
				patID = Patient(Id("i"));
				Exec("UPDATE scans SET pat=0 WHERE patID=@i", ("@i", patID));
			}
			db.Touch(patID);
			return Reply.Json(Empty);
		}

		void ReplaceBreaks(long patID, JsonElement breaks)
		{
			Exec("DELETE FROM breaks WHERE patID=@p", ("@p", patID));
			int graph = 0;
			foreach (JsonElement list in breaks.EnumerateArray())
			{
				if (list.ValueKind == JsonValueKind.Array)
					foreach (JsonElement v in list.EnumerateArray())
						if (Num(v) is double location)
							Exec("INSERT INTO breaks (patID, graph, location) VALUES (@p, @g, @l)", ("@p", patID), ("@g", graph), ("@l", location));
				graph++;
			}
		}

		Reply SaveBreaks()
		{
			long patID = Patient(Id("i"));
			ReplaceBreaks(patID, Body("breaks"));
			db.Touch(patID);
			return Reply.Text("");
		}

		// ------------------------------------------------------------------ recoup

		/// <summary>
		/// i, m (minutes), optional r (suite set), s (0-based suite) and cm (comment). Puts the
		/// patient into suite s, or keeps its current suite, or takes the first free one. Replies
		/// the suite and doneTime.
		/// </summary>
		Reply AddRecoup()
		{
			long patID = Patient(Id("i")), r = OptId("r") ?? 0, minutes = Id("m");
			var used = db.Query("SELECT suite, patID FROM recoup WHERE clinicID=@c AND r=@r", ("@c", user.ClinicID), ("@r", r))
				.ToDictionary(row => (long)row[0].Item2, row => (long)row[1].Item2);
			long? suite = OptId("s") ?? used.Where(e => e.Value == patID).Select(e => (long?)e.Key).FirstOrDefault();
			if (suite == null)
			{
				long limit = Convert.ToInt64(Setting("recoupSuites"));
				suite = 0;
				while (used.ContainsKey(suite.Value))
					suite++;
				if (limit > 0 && suite >= limit)
					throw new CommandError("No free suite.");
			}
			else if (used.TryGetValue(suite.Value, out long other) && other != patID)
				throw new CommandError("Suite " + (suite + 1) + " is in use.");
			string done = DateTime.Now.AddMinutes(minutes).ToString(Store.DateFormat, CultureInfo.InvariantCulture);
			Exec("DELETE FROM recoup WHERE clinicID=@c AND r=@r AND patID=@i", ("@r", r), ("@i", patID));
			Exec("INSERT INTO recoup (clinicID, r, patID, suite, doneTime, comment) VALUES (@c, @r, @i, @s, @d, @cm)",
				("@r", r), ("@i", patID), ("@s", suite), ("@d", done), ("@cm", P("cm") ?? ""));
			db.TouchRecoup(user.ClinicID);
			return Reply.Json(Json.Row(("suite", suite.Value), ("doneTime", done)));
		}

		/// <summary>
		/// i: takes the patient out of recoup (only set r if given); no i: clears set r (default 0).
		/// </summary>
		Reply ClearRecoup()
		{
			if (OptId("i") is long patID)
				Exec("DELETE FROM recoup WHERE clinicID=@c AND patID=@i AND (@r IS NULL OR r=@r)", ("@i", patID), ("@r", OptId("r")));
			else
				Exec("DELETE FROM recoup WHERE clinicID=@c AND r=@r", ("@r", OptId("r") ?? 0));
			db.TouchRecoup(user.ClinicID);
			return Reply.Json(Empty);
		}

		// ------------------------------------------------------------------ notes and messages

		/// <summary>
		/// i, ni (UpdateNote), title, d (the note's time) and the body's note (a JSON string).
		/// Replies the stored note time.
		/// </summary>
		Reply AddUpdateNote(bool add)
		{
			JsonElement note = Body("note");
			string text = note.ValueKind == JsonValueKind.String ? note.GetString() : note.GetRawText();
			string date = Store.NormDate(P("d")) ?? Store.Now();
			long patID = Patient(Id("i"));
			if (add)
				Insert("INSERT INTO notes (patID, title, note, noteDate, userID) VALUES (@p, @t, @n, @d, @u)", ("@p", patID), ("@t", P("title") ?? ""), ("@n", text), ("@d", date));
			else if (Exec("UPDATE notes SET title=@t, note=@n, noteDate=@d, userID=@u WHERE noteID=@ni AND patID=@p",
				("@t", P("title") ?? ""), ("@n", text), ("@d", date), ("@ni", Id("ni")), ("@p", patID)) == 0)
				throw new CommandError("Note not found.");
			return Reply.Text(date);
		}

		Reply SendMessage()
		{
			long patID = Patient(Id("i"));
			long id = Insert("INSERT INTO messages (clinicID, patID, fromPatient, subject, body, sentDateTime, isRead, userID) VALUES (@c, @p, 0, @s, @b, @t, 1, @u)",
				("@p", patID), ("@s", P("s") ?? ""), ("@b", P("b") ?? ""), ("@t", Store.Now()));
			return Reply.Json(Json.Row(("messageID", id)));
		}

		// ------------------------------------------------------------------ shares and the portal

		Reply CheckPatientShared()
		{
			long patID = Patient(Id("i"));
			if (P("l") != null)
				return Rows("SELECT c.clinicID, c.clinicName, c.address1, c.address2 FROM shares s JOIN clinics c ON c.clinicID=s.clinicID WHERE s.patID=@i ORDER BY c.clinicName",
					("@i", patID));
			return Rows("SELECT COUNT(*) AS shares FROM shares WHERE patID=@i", ("@i", patID));
		}

		Reply SharePatient()
		{
			long patID = Patient(Id("i"), true), target = Id("ci");
			string name = Scalar("SELECT clinicName FROM clinics WHERE clinicID=@t AND clinicID<>@c", ("@t", target)) as string
				?? throw new CommandError("Clinic not found.");
			if (Scalar("SELECT patID FROM shares WHERE patID=@i AND clinicID=@t", ("@i", patID), ("@t", target)) != null)
				throw new CommandError("Already shared with " + name + ".");
			Exec("INSERT INTO shares (patID, clinicID) VALUES (@i, @t)", ("@i", patID), ("@t", target));
			// The target clinic's sync only picks up patients changed after its watermark.
			db.Touch(patID);
			Log(11, patID, extra: name);
			return Reply.Json(Empty);
		}

		Reply UnSharePatient()
		{
			long patID = Patient(Id("i"), true);
			Exec("DELETE FROM shares WHERE patID=@i", ("@i", patID));
			db.Touch(patID);
			Log(12, patID);
			return Rows("SELECT COUNT(*) AS shares FROM shares WHERE patID=@i", ("@i", patID));
		}

		Reply RemoveShare()
		{
			long patID = Id("i");
			if (Exec("DELETE FROM shares WHERE patID=@i AND clinicID=@c", ("@i", patID)) > 0)
				Log(12, patID);
			return Reply.Json(Empty);
		}

		/// <summary>
		/// The patient portal's sign-up service is not rebuilt: the request is recorded and the
		/// patient marked as registered.
		/// </summary>
		Reply CreatePortalUser()
		{
			long patID = Patient(Id("i"));
			Exec("INSERT INTO portal_requests (patID, email, userID, requestDateTime) SELECT patID, email, @u, @t FROM patients WHERE patID=@i",
				("@i", patID), ("@t", Store.Now()));
			Exec("UPDATE patients SET portal=1 WHERE patID=@i", ("@i", patID));
			Log(13, patID);
			return Reply.Json(Empty);
		}

		// ------------------------------------------------------------------ ROM

		Reply GetROMSettings()
		{
			switch (Id("r"))
			{
				case 0: return Rows("SELECT procedureID, procedureName, procedureDescription FROM rom_p_d ORDER BY procedureID");
				case 1:
					return Rows("SELECT testID, testName, testDescription, testAbv, a_Axis, b_Axis, neutralName, neutralText, neutralImgURL, neutralAudioURL, " +
						"part1Name, part1Text, part1ImgURL, part1AudioURL, part2Name, part2Text, part2ImgURL, part2AudioURL, chartImgURL FROM rom_t_d ORDER BY testID");
				case 2: return Rows("SELECT procedureID, testID, orderNo FROM rom_p_t ORDER BY procedureID, orderNo");
				case 3: return Rows("SELECT guidelineID, guidelineName, details FROM rom_g ORDER BY guidelineID");
				case 4: return Rows("SELECT testID, guidelineID, part1, part2 FROM rom_t_n ORDER BY testID, guidelineID");
				case 5: return Rows("SELECT procedureID, guidelineID FROM rom_c_p WHERE clinicID=@c ORDER BY position");
				default: throw new CommandError("Unknown ROM table.");
			}
		}

		Reply SaveROMProcedures()
		{
			JsonElement procs = Body("procs");
			Exec("DELETE FROM rom_c_p WHERE clinicID=@c");
			foreach (JsonElement p in procs.EnumerateArray())
				Exec("INSERT INTO rom_c_p (clinicID, procedureID, guidelineID, position) VALUES (@c, @p, @g, @pos)",
					("@p", Int(p[0])), ("@g", Int(p[1])), ("@pos", Int(p[2])));
			return Reply.Text("");
		}

		long InsertROM(long patID, JsonElement proc, JsonElement tests)
		{
			long id = Insert("INSERT INTO rom_p_r (patID, procedureID, guidelineID, procedureDateTime, comment) VALUES (@p, @proc, @g, @dt, @cm)",
				("@p", patID), ("@proc", Int(proc, "procedureID")), ("@g", Int(proc, "guideline")),
				("@dt", Store.NormDate(Str(proc, "procedureDateTime")) ?? throw new CommandError("Invalid procedureDateTime.")), ("@cm", Str(proc, "comment")));
			if (tests.ValueKind == JsonValueKind.Array)
				foreach (JsonElement t in tests.EnumerateArray())
				{
					bool tripple = Int(t, "tripple") == 1;
					double?[] p1 = Parts(t, "part1"), p2 = Parts(t, "part2");
					Insert("INSERT INTO rom_t_r (rom_p_rID, testID, tripple, part1a, part2a, part1b, part2b, part1c, part2c) VALUES (@r, @t, @tr, @1a, @2a, @1b, @2b, @1c, @2c)",
						("@r", id), ("@t", Int(t, "testID")), ("@tr", tripple ? 1 : 0), ("@1a", p1[0]), ("@2a", p2[0]),
						("@1b", tripple ? p1[1] : null), ("@2b", tripple ? p2[1] : null), ("@1c", tripple ? p1[2] : null), ("@2c", tripple ? p2[2] : null));
				}
			return id;
		}

		static double?[] Parts(JsonElement t, string name)
		{
			var v = new double?[3];
			if (Has(t, name, out JsonElement a) && a.ValueKind == JsonValueKind.Array)
				for (int k = 0; k < 3 && k < a.GetArrayLength(); k++)
					v[k] = Num(a[k]);
			return v;
		}

		Reply SaveROMResult()
		{
			long patID = Patient(Id("i"));
			long id = InsertROM(patID, Body("proc"), Body("tests"));
			db.Touch(patID);
			return Reply.Text(id.ToString());
		}

		Reply LoadRomResults() =>
			Rows("SELECT r.rom_p_rID, r.procedureID, r.guidelineID, r.procedureDateTime, r.comment, t.rom_t_rID, t.testID, t.tripple, " +
				"t.part1a, t.part2a, t.part1b, t.part2b, t.part1c, t.part2c FROM rom_p_r r JOIN rom_t_r t ON t.rom_p_rID=r.rom_p_rID " +
				"LEFT JOIN rom_p_t o ON o.procedureID=r.procedureID AND o.testID=t.testID WHERE r.patID=@i AND r.patID IN " + VisibleIDs +
				" ORDER BY r.procedureDateTime DESC, r.rom_p_rID DESC, o.orderNo, t.rom_t_rID", ("@i", Id("i")));

		// ------------------------------------------------------------------ images

		/// <summary>
		/// Query i (0 = a clinic image), dt and n; the form field img holds the Base64 PNG. A clinic
		/// image named Logo becomes the clinic's logo.
		/// </summary>
		Reply SaveImage()
		{
			long patID = Id("i");
			if (patID != 0)
				Patient(patID);
			byte[] png;
			try
			{
				png = Convert.FromBase64String(WebUtility.UrlDecode(body.TryGetValue("img", out string img) ? img : ""));
			}
			catch (FormatException)
			{
				throw new CommandError("Invalid image.");
			}
			if (png.Length == 0)
				throw new CommandError("Missing image.");
			long id = Insert("INSERT INTO images (clinicID, patID, name, imageDateTime, png) VALUES (@c, @p, @n, @dt, @png)",
				("@p", patID), ("@n", P("n") ?? ""), ("@dt", Store.NormDate(P("dt")) ?? Store.Now()), ("@png", png));
			if (patID == 0 && P("n") == "Logo")
				Exec("UPDATE clinics SET logoID=@id WHERE clinicID=@c", ("@id", id));
			return Reply.Text(id.ToString());
		}

		const string OwnImage = "imagesID=@img AND ((patID=0 AND clinicID=@c) OR (patID<>0 AND patID IN " + VisibleIDs + "))";

		Reply LoadImage()
		{
			byte[] png = Scalar("SELECT png FROM images WHERE " + OwnImage, ("@img", Id("imgID"))) as byte[];
			return png == null ? Reply.Json(Json.Error("Image not found.")) : Reply.Bytes(png, "image/png");
		}

		Reply DeleteImage()
		{
			long id = Id("imgID");
			Exec("DELETE FROM images WHERE " + OwnImage, ("@img", id));
			Exec("UPDATE clinics SET logoID=NULL WHERE clinicID=@c AND logoID=@img", ("@img", id));
			return Reply.Json(Empty);
		}
	}
}
