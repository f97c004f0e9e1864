/*
 * Tests that log in through the Login form and drive Main against RecordsServerFixture, checking
 * four things: an online login's background pass copies server patients and scans into the local
 * SQLite cache, scans saved offline reach the server on the next online login, Screening mode
 * depends on the stored lastRun and code, and the legacy table folder is uploaded. Each test seeds
 * the server through R, runs a whole session with Session, then reads the cache through Local and
 * the server through server.Run and R.Read. Session's DialogDriver callback answers every box with
 * OK and acts on Main only while no sync pass or legacy upload is running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using Ralmetra;
using Xunit;
using static Ralmetra.Tests.RecordsServerFixture;

namespace Ralmetra.Tests
{
	/// <summary>
	/// The background sync between the records server and the local cache, Screening mode, and the
	/// legacy 2.2 import, each started as the user starts it. Every test begins with no local cache.
	/// </summary>
	public class SyncTests : IClassFixture<RecordsServerFixture>
	{
		/// <summary>
		/// Settings key under the current user; it holds Last22UploadSysID, and Legacy, below it,
		/// holds the DBPath of the folder that the legacy import reads.
		/// </summary>
		const string Ralmetra = "HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra";
		const string Legacy = Ralmetra + "\\VertaTherm 98\\Main";
		readonly RecordsServerFixture server;

		public SyncTests(RecordsServerFixture server)
		{
			this.server = server;
			// Pooled SQLite connections may keep the cache file open, so they are cleared before
			// the file is deleted.
			SqliteConnection.ClearAllPools();
			// Global.localDBPath is written with backslashes; replacing them lets the path work
			// where the separator is '/'.
			File.Delete(Global.localDBPath.Replace('\\', Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// The text of a message box (Mono keeps it in a private field), else the form's title.
		/// </summary>
		static string Message(Form box) =>
			box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text;

		/// <summary>
		/// Opens Main through the given Login button. When no worker runs, calls inMain; when none
		/// runs after that, logs out. Boxes shown meanwhile are answered with OK and their texts
		/// returned.
		/// </summary>
		static List<string> Session(Login login, string button, Action<Main> inMain = null)
		{
			// Texts of every box answered during the session, in the order they appeared.
			var shown = new List<string>();
			// Counts the callbacks that found Main idle: at 0 inMain runs, at 1 Main is closed,
			// and later idle callbacks do nothing.
			int step = 0;
			using (new DialogDriver(forms => {
				Main main = forms.OfType<Main>().FirstOrDefault();
				// Any form other than Main and Login is a box to answer, and it is handled before
				// Main, so inMain never runs while a box is open.
				Form box = forms.FirstOrDefault(f => f is not Main && f is not Login);
				if (box != null) {
					shown.Add(Message(box));
					DialogDriver.Click(box, "OK");
				} else if (main != null && !main.workerDBSync.IsBusy && !Global.Tytron22Upload) {
					if (step == 0)
						inMain?.Invoke(main);
					else if (step == 1)
						main.DialogResult = DialogResult.OK;
					step++;
				}
			})) {
				// The driver is disposed when this Click returns, so all of the session's work
				// happens inside the callback above.
				DialogDriver.Click(login, button);
			}
			return shown;
		}

		static List<string> OnlineSession(string user, string password, Action<Main> inMain = null)
		{
			using (var login = new Login()) {
				login.Show();
				login.tbUserName.Text = user;
				login.tbPassword.Text = password;
				List<string> shown = Session(login, "OK", inMain);
				login.Close();
				return shown;
			}
		}

		/// <summary>
		/// Updates every row of localDetails, since the statement has no WHERE clause. This sets
		/// the age and code that Screening mode checks; the '/' in the format follows the current
		/// culture's date separator.
		/// </summary>
		static void SetLastRun(DateTime lastRun, string code)
		{
			DBHelper.DBSQLite.Open();
			DBHelper.SQLite.CommandText = "UPDATE localDetails SET lastRun=@r, code=@c";
			// The parameters are cleared before and after the command, so none carry over to or
			// from other users of the shared DBHelper.SQLite command.
			DBHelper.SQLite.ParametersClear();
			DBHelper.SQLite.ParametersAddWithValue("r", lastRun.ToString("yyyy/MM/dd HH:mm:ss"));
			DBHelper.SQLite.ParametersAddWithValue("c", code);
			DBHelper.SQLite.ExecuteNonQuery();
			DBHelper.SQLite.ParametersClear();
			DBHelper.DBSQLite.Close();
		}

		/// <summary>
		/// Adds a patient as owner with the given number of scans, one a day from the first of the
		/// month. The day is written as "0" plus i + 1, so it keeps two digits only for nine scans
		/// or fewer.
		/// </summary>
		ulong ServerPatient(string lName, string userID, int scans)
		{
			R.Init("owner", "secret1");
			ulong id = R.AddPatient(new R.JsonPatientData { LName = lName, FName = "Pat", UserID = userID, Email = "", Listing = "", Frequency = "", Diagnosis = "",
				Symptoms = "", ReEvalDate = "0001-01-01 00:00:00", Doctor = "", Technician = "", CSSP = "" });
			for (int i = 0; i < scans; i++) {
				var jsd = new R.JsonScanData { Comment = "", ScanDateTime = $"2026-01-0{i + 1} 09:00:00", Fossa = "null", BTT = "null", Pre = 1, Listing = "", Note = "" };
				// Each scan gets an all-zero block of 2 sides by 10 samples.
				jsd.SetData(new float[2, 10]);
				R.SaveScan(jsd, id);
			}
			return id;
		}

		/// <summary>
		/// Counts the rows that LoadScans returns for the patient, who is passed as parameter i.
		/// </summary>
		int ServerScans(ulong patID)
		{
			Assert.True(server.Run("owner", "secret1", R.Command.LoadScans, "i", patID.ToString()));
			int n = 0;
			while (R.Read()) n++;
			return n;
		}

		/// <summary>
		/// Last names of all patients that SearchPatients returns, including any left by other
		/// tests on the same fixture.
		/// </summary>
		List<string> ServerNames()
		{
			Assert.True(server.Run("owner", "secret1", R.Command.SearchPatients));
			var names = new List<string>();
			while (R.Read()) names.Add(R.GetString("lName"));
			return names;
		}

		[Fact]
		public void OnlineLoginSyncFillsTheLocalCacheAndRenewsTheScreeningCode()
		{
			ulong id = ServerPatient("Cached", "C-1", 2);
			// An empty list means no box appeared during login, the sync pass or logout.
			Assert.Empty(OnlineSession("owner", "secret1"));
			// local=0 marks rows that came from the server rather than rows saved on this machine.
			Assert.Equal("Cached", Local($"SELECT lName FROM patients WHERE patID={id} AND local=0"));
			Assert.Equal(2L, Local($"SELECT COUNT(*) FROM scans WHERE patID={id} AND local=0"));
			Assert.Equal("Test Clinic", Local("SELECT clinicName FROM localDetails"));
			DateTime lastRun = DateTime.Parse((string)Local("SELECT lastRun FROM localDetails"));
			// The cache's code must equal HashTime of its lastRun; the Screening mode test shows
			// that a mismatch refuses entry.
			Assert.Equal(Main.HashTime(lastRun), Local("SELECT code FROM localDetails"));
			Assert.True(DateTime.Now - lastRun < TimeSpan.FromMinutes(1));
		}

		[Fact]
		public void ScanSavedInScreeningModeReachesTheServerOnTheNextOnlineLogin()
		{
			ulong id = ServerPatient("Offline", "O-1", 1);
			// This first online login fills the cache, so the patient exists locally when
			// Screening mode runs.
			OnlineSession("owner", "secret1");
			using (var login = new Login()) {
				login.Show();
				List<string> shown = Session(login, "Screening Mode", main => {
					Assert.EndsWith("Screening (Offline) Mode", main.Text);
					Global.patient = new PatientClass(id, DateTime.MinValue);
					var scan = new ScanClass { ScanDateTime = DateTime.Now, Data = new float[2, 12], Comment = "", Note = "", Listing = "", Pre = true, Fossa = float.NaN, MCT = float.NaN };
					scan.Save();
				});
				Assert.Empty(shown);
				login.Close();
			}
			// After the offline save the scan exists only in the cache as local=1, and the server
			// still holds just its one scan.
			Assert.Equal(1L, Local($"SELECT COUNT(*) FROM scans WHERE patID={id} AND local=1"));
			Assert.Equal(1, ServerScans(id));

			// The next online login uploads the local scan: the server count goes from 1 to 2 and
			// no local=1 row remains.
			Assert.Empty(OnlineSession("owner", "secret1"));
			Assert.Equal(2, ServerScans(id));
			Assert.Null(Local("SELECT scanID FROM scans WHERE local=1"));
		}

		[Fact]
		public void ALocalScanStaysWhenALaterPassDownloadsItsPatient()
		{
			ulong id = ServerPatient("Waiting", "W-1", 1);
			Assert.Empty(OnlineSession("owner", "secret1", main => {
				// A scan kept locally, as a save that found the server gone keeps it, then a change
				// on the server and the next pass, which downloads that patient.
				Global.Screening = true;
				Global.patient = new PatientClass(id, DateTime.MinValue);
				new ScanClass { ScanDateTime = DateTime.Now, Data = new float[2, 12], Comment = "", Note = "", Listing = "", Pre = true, Fossa = float.NaN, MCT = float.NaN }.Save();
				Global.Screening = false;
				System.Threading.Thread.Sleep(1100);
				R.AddParameter("e", "waiting@example.org");
				R.AddParameter("i", id.ToString());
				R.RunCommand(R.Command.UpdateEmailTouch, "", "", false);
				R.RemoveParameters();
				// Starts a second pass inside the same session; Session does not log out until
				// workerDBSync is idle again.
				main.workerDBSync.RunWorkerAsync();
			}));
			// The pass downloaded the changed email, yet the scan saved locally for that patient
			// is still in the cache.
			Assert.Equal("waiting@example.org", Local($"SELECT email FROM patients WHERE patID={id}"));
			Assert.Equal(1L, Local($"SELECT COUNT(*) FROM scans WHERE patID={id} AND local=1"));
		}

		[Fact]
		public void ScreeningModeIsRefusedAfterFourteenDaysOrWithAWrongCode()
		{
			OnlineSession("owner", "secret1");
			MethodInfo click = typeof(Login).GetMethod("BtnScreeningMode_Click", BindingFlags.NonPublic | BindingFlags.Instance);
			// old is one minute past fourteen days. recent is thirteen days, but in the loop it is
			// paired with the hash of a time one second later, so its code does not match.
			DateTime old = DateTime.Now.AddDays(-14).AddMinutes(-1), recent = DateTime.Now.AddDays(-13);
			foreach ((DateTime lastRun, string code) in new[] { (old, Main.HashTime(old)), (recent, Main.HashTime(recent.AddSeconds(1))) }) {
				SetLastRun(lastRun, code);
				var shown = new List<string>();
				using (var login = new Login())
				using (new DialogDriver(forms => {
					Form box = forms.FirstOrDefault(f => f is not Login);
					if (box != null) {
						shown.Add(Message(box));
						DialogDriver.Click(box, "OK");
					}
				})) {
					login.Show();
					// In both refused cases the Screening Mode button is hidden, so its private
					// handler is invoked through reflection to check the message it shows.
					Assert.False(DialogDriver.All(login).First(c => c.Text == "Screening Mode").Visible);
					click.Invoke(login, new object[] { null, EventArgs.Empty });
					Assert.Equal(new[] { "You must reconnect to the internet to enter Screening mode." }, shown);
					login.Close();
				}
			}
			// A matching code within fourteen days is the case that makes the button visible.
			SetLastRun(recent, Main.HashTime(recent));
			using (var login = new Login()) {
				login.Show();
				Assert.True(DialogDriver.All(login).First(c => c.Text == "Screening Mode").Visible);
				login.Close();
			}
		}

		[Fact]
		public void LegacyImportUploadsTheTableFolderAndResumesAfterTheLastSysID()
		{
			// A folder with a unique name keeps parallel or repeated runs from sharing files.
			string folder = Path.Combine(Path.GetTempPath(), "ralmetra-legacy-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// The SysIDs are out of order (7, 9, 8), so resuming below 8 must pick 7 by value, not
			// by position in the file.
			File.WriteAllText(Path.Combine(folder, "Patients.csv"),
				"SysID,LName,FName,Address1,Address2,City,State,Zip,UserID,Listing,Freq,Diag,Sympt,ReevalFreq,ReevalDate,Doctor,Tech\r\n" +
				"7,Seventh,Ann,,ann@example.com,,,,L-7,C2,weekly,,,30,2019-04-01,Dr Old,\r\n" +
				"9,Ninth,Ben,,,,,,L-9,,,,,,,,\r\n" +
				"8,Eighth,Cy,,,,,,L-8,,,,,,,,\r\n");
			string data = new string('@', 40) + "000";
			File.WriteAllText(Path.Combine(folder, "Scans.csv"), "SysID,DateTime,Comment,Fossa,Pre,Pattern,Listing,Note,Data\r\n" +
				$"7,3/14/2019 10:15:00 a.m.,\"first, visit\",26,1,1,C2,,{data}\r\n7,3/21/2019 10:20:00 a.m.,,0,0,0,C2,,{data}\r\n");
			File.WriteAllText(Path.Combine(folder, "Breaks.csv"), "SysID,Count,B1,B2\r\n7,2,12.5,30\r\n");
			Registry.SetValue(Legacy, "DBPath", folder);
			// Cleared here and again in finally, so no path carries over between tests.
			Global.Tytron22DBPath = "";
			try {
				// A run that finished SysID 8 resumes with the next lower one when Main opens.
				Registry.SetValue(Ralmetra, "Last22UploadSysID", 8, RegistryValueKind.DWord);
				Assert.Empty(OnlineSession("owner", "secret1"));
				List<string> names = ServerNames();
				Assert.Contains("Seventh", names);
				Assert.DoesNotContain("Eighth", names);
				Assert.DoesNotContain("Ninth", names);
				// GetValue returns the default -1 both when the upload removed the value and when
				// it set it to -1.
				Assert.Equal(-1, (int)Registry.GetValue(Ralmetra, "Last22UploadSysID", -1));

				// File > Import takes the whole database; a patient met again is not doubled.
				Assert.Empty(OnlineSession("owner", "secret1", main =>
					DialogDriver.Item(main, "importToolStripMenuItem").PerformClick()));
				names = ServerNames();
				// Exactly three patients carry these names after the full import, so Seventh,
				// already uploaded by the resumed run, was not added twice.
				Assert.Equal(3, names.Count(n => n == "Seventh" || n == "Eighth" || n == "Ninth"));
				Assert.True(server.Run("owner", "secret1", R.Command.SearchPatients));
				ulong seventh = 0;
				while (R.Read()) if (R.GetString("lName") == "Seventh") seventh = R.GetUInt64("patID");
				Assert.Equal(2, ServerScans(seventh));
				Assert.True(server.Run("owner", "secret1", R.Command.LoadBreaks, "i", seventh.ToString()));
				var breaks = new List<float>();
				while (R.Read()) breaks.Add(R.GetFloat("location", 0));
				// Breaks.csv gives locations 12.5 and 30, and each one is stored three times;
				// sorting makes the server's order irrelevant.
				Assert.Equal(new[] { 12.5f, 12.5f, 12.5f, 30f, 30f, 30f }, breaks.OrderBy(b => b));
			} finally {
				// key?. handles a key that is absent, and the false argument keeps DeleteValue
				// from throwing when the value is already gone.
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Ralmetra\\VertaTherm 98\\Main", true)) key?.DeleteValue("DBPath", false);
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Ralmetra", true)) key?.DeleteValue("Last22UploadSysID", false);
				Global.Tytron22DBPath = "";
				Directory.Delete(folder, true);
			}
		}
	}
}
