/*
 * Runs a range-of-motion device process on a pseudo-terminal and drives ROM, ROMTest, ROMDisplay
 * and Setup through DialogDriver.InMain against the shared records server. ROMDeviceFixture starts
 * the device process and waits for its port file; Hold then writes the pose the device reports
 * next. Each ROMTests instance copies the ROM media into the server's www folder once and points
 * the ROMPort setting at the device. RunProcedure loads a patient, runs one procedure with a list
 * of poses pressed into Read one by one, and returns the patient's results. The tests check the
 * catalogue, the setup, the part readings and averages, the view against normals, printing and
 * offline upload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralmetra;
using Xunit;
using static Ralmetra.Tests.DialogDriver;
using static Ralmetra.Tests.RecordsServerFixture;

namespace Ralmetra.Tests
{
	/// <summary>
	/// Runs the range-of-motion device stand-in (stubs/ROMDevice) on a pseudo-terminal of its own.
	/// The test process must run with the pty shim preloaded (stubs/Scanner/bin/libptyshim.so).
	/// </summary>
	public sealed class ROMDeviceFixture : IDisposable
	{
		/// <summary>
		/// Control is a fresh temp folder shared with the device process; Port is a path inside it,
		/// and its appearance means the device is ready.
		/// </summary>
		public readonly string Port, Control;
		readonly Process device;

		public ROMDeviceFixture()
		{
			string root = Root;
			Control = Path.Combine(Path.GetTempPath(), "ralmetra-rom-" + Guid.NewGuid().ToString("N"));
			Port = Path.Combine(Control, "port");
			Directory.CreateDirectory(Control);
			device = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(root, "stubs", "ROMDevice", "start.sh")}\" \"{Port}\" \"{Control}\"") { UseShellExecute = false });
			// Polls every 100 ms for up to 100 tries, about ten seconds, before giving up.
			for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(100);
			if (!File.Exists(Port)) throw new Exception("The ROM device stand-in did not start");
		}

		/// <summary>
		/// The patient holds the device at these angles of axis 0 and axis 1.
		/// </summary>
		public void Hold(float a, float b) =>
			File.WriteAllText(Path.Combine(Control, "pose"), string.Format(CultureInfo.InvariantCulture, "{0} {1}", a, b));

		public void Dispose()
		{
			// The process is stopped and waited for before its folder is deleted.
			device.Kill();
			device.WaitForExit();
			Directory.Delete(Control, true);
		}
	}

	public class ROMTests : IClassFixture<RecordsServerFixture>, IClassFixture<ROMDeviceFixture>
	{
		const string ROMKey = "HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra\\ROM";
		readonly RecordsServerFixture server;
		readonly ROMDeviceFixture device;
		string search;

		/// <summary>
		/// xUnit builds a new instance for each test, so the media copy is guarded to run once per
		/// server folder, while ROMPort is set again before every test.
		/// </summary>
		public ROMTests(RecordsServerFixture server, ROMDeviceFixture device)
		{
			this.server = server;
			this.device = device;
			// The server serves the media the tests name; the program fetches what it lacks.
			string media = Path.Combine(server.Www, "ROMMedia");
			if (!Directory.Exists(media)) {
				Directory.CreateDirectory(media);
				string root = Root;
				foreach (string f in Directory.GetFiles(Path.Combine(root, "stubs", "RecordsServer", "www", "ROMMedia")))
					File.Copy(f, Path.Combine(media, Path.GetFileName(f)));
			}
			Registry.SetValue(ROMKey, "ROMPort", device.Port);
		}

		/// <summary>
		/// The text of a message box (Mono keeps it in a private field), else the form's title.
		/// </summary>
		static string Message(Form box) =>
			box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text;

		/// <summary>
		/// Main's job as the owner, logged in through Login's button (OK or Screening Mode), with the
		/// dialogs answered (DialogDriver.InMain), LoadPatient with the search.
		/// </summary>
		void InMain(string button, Action<Main> job, Action<Form, int> answer) =>
			DialogDriver.InMain("owner", "secret1", job, answer, () => search, button: button);

		/// <summary>
		/// The clinic's procedures: Cervical Spine (tests 1-3, axes 0, 1, 1) and Lumbar Spine (tests
		/// 4-5, axes 0, 1), both under the Standard guideline.
		/// </summary>
		static void ChooseProcedures() =>
			Global.Settings.ROM_C_Ps = new List<ROM_C_P> { new ROM_C_P { procedureID = 1, guidelineID = 1 }, new ROM_C_P { procedureID = 2, guidelineID = 1 } };

		/// <summary>
		/// Loads the patient and runs procedure procedureIndex from ROM's list on the device, the
		/// patient holding the given poses one after another (neutral, part 1, part 2 of each attempt
		/// of each test). Returns the patient's results after ROM closed; boxes shown are added to boxes.
		/// </summary>
		List<ROMProcedureResult> RunProcedure(string fileNumber, int procedureIndex, bool triple, float[][] poses, List<string> boxes, string button = "OK")
		{
			// Assigned in the job after ROM closes, before InMain's exit; it stays null if the job
			// fails before then.
			List<ROMProcedureResult> results = null;
			search = fileNumber;
			InMain(button, main => {
				// Set inside the job, after login, so that ROM lists these two procedures: index 0
				// is Cervical Spine and index 1 is Lumbar Spine.
				ChooseProcedures();
				Press(main, "btnLaodPatient");
				Press(main, "btnROM");
				results = Global.patient.ROMResults;
			}, (f, n) => {
				if (n > 1) return;
				if (f is ROM rom) {
					Find<ListBox>(rom, "lbROMProcedures").SelectedIndex = procedureIndex;
					// The chosen test opens ROMTest as a dialog of ROM; once that returns, ROM
					// itself is closed here.
					Press(rom, triple ? "btnTrippleTest" : "btnSingleTest");
					rom.Close();
				} else if (f is ROMTest test) {
					// Each pose is set before Read; Cervical Spine in a single test takes 3 tests
					// times 3 poses, that is 9 poses.
					foreach (float[] pose in poses) {
						device.Hold(pose[0], pose[1]);
						Press(test, "btnRead");
					}
					Find<TextBox>(test, "tbComment").Text = "device";
					Press(test, "btnSave");
					// Save stays off when a reading failed; the test then ends without a result.
					test.Close();
				} else {
					// Any other form is taken as a message box: its text is kept and OK is
					// pressed.
					boxes.Add(Message(f));
					DialogDriver.Click(f, "OK");
				}
			});
			return results;
		}

		static float[] P(float a, float b) => new[] { a, b };

		[Fact]
		public void LoginLoadsTheROMCatalogueIntoTheSettingsAndTheLocalTables()
		{
			// Logging in alone must fill both the settings and the local tables.
			InMain("OK", main => { }, (f, n) => { });
			Assert.Equal(new[] { "Cervical Spine", "Lumbar Spine" }, Global.Settings.ROM_P_Ds.Values.Select(p => p.procedureName).ToArray());
			Assert.Equal(new short[] { 1, 2, 3 }, Global.Settings.ROM_P_Ts.Where(t => t.procedureID == 1).Select(t => t.testID).ToArray());
			Assert.Equal(1, Global.Settings.ROM_T_Ds[2].a_Axis);
			Assert.Equal("Conservative", Global.Settings.ROM_Gs[2].guidelineName);
			// SQLite returns COUNT and integer columns as long, hence the 5L and 60L.
			Assert.Equal(5L, Local("SELECT COUNT(*) FROM rom_t_d"));
			Assert.Equal(60L, Local("SELECT part2 FROM rom_t_n WHERE testID=1 AND guidelineID=1"));
		}

		[Fact]
		public void SetupSavesTheClinicsProceduresAndTheDevicePort()
		{
			// Cleared first so that only Setup's save can put the device path back.
			Registry.SetValue(ROMKey, "ROMPort", "");
			InMain("OK", main => Press(main, "btnSetup"), (f, n) => {
				if (f is Setup setup && n == 1) {
					Find<TabControl>(setup, "tcSetup").SelectedTab = Find<TabPage>(setup, "ROMPage");
					ListBox all = Find<ListBox>(setup, "lbROMProcedures");
					foreach (string name in new[] { "Standard Lumbar Spine", "Conservative Cervical Spine" }) {
						// A procedure item's text is the guideline name followed by the procedure
						// name.
						all.SelectedItem = all.Items.Cast<ROM_C_P>().First(p => p.ToString() == name);
						Press(setup, "btnROMProcedureAdd");
					}
					ComboBox port = Find<ComboBox>(setup, "cbROMPort");
					// The device path is added to the list so that it can be selected.
					port.Items.Add(device.Port);
					port.SelectedItem = device.Port;
					DialogDriver.Click(setup, "OK");
				}
			});
			Assert.Equal(device.Port, Registry.GetValue(ROMKey, "ROMPort", null));
			Assert.True(server.Run("owner", "secret1", R.Command.GetROMSettings, "r", "5"));
			var chosen = new List<string>();
			while (R.Read()) chosen.Add(R.GetInt16("procedureID", 0) + "/" + R.GetSByte("guidelineID"));
			// The server keeps the chosen procedures in the order added, read here as
			// procedure/guideline.
			Assert.Equal(new[] { "2/1", "1/2" }, chosen);
		}

		[Fact]
		public void SingleTestReadsEachPartOnItsAxisFromTheNeutralAndSavesTheResult()
		{
			ulong id = AddPatient("Single", "Sue", "ROM-S");
			var boxes = new List<string>();
			// Each part is the distance from the neutral on the test's own axis, and the other
			// axis is ignored: axis 0 gives 50.5 - 2 = 48.5 and |-40 - 2| = 42, then axis 1 gives
			// 31 - 1 = 30 and |-39.5 - 1| = 40.5, then 70 and 75.
			List<ROMProcedureResult> results = RunProcedure("ROM-S", 0, false, new[] {
				P(2, -1), P(50.5f, 9), P(-40, 3),    // flexion/extension on axis 0
				P(0, 1), P(4, 31), P(-3, -39.5f),    // lateral flexion on axis 1
				P(0, 0), P(20, 70), P(-20, -75),     // rotation on axis 1
			}, boxes);
			Assert.Empty(boxes);
			// The new result sits at index 0 of the patient's list.
			ROMProcedureResult r = results[0];
			Assert.False(r.tripple);
			Assert.Equal(new[] { 48.5f, 42f, 30f, 40.5f, 70f, 75f }, r.testResults.SelectMany(t => new[] { t.Result(0), t.Result(1) }).ToArray());
			// The saved result is what the server gives back for the patient.
			var fromServer = new PatientClass(id).ROMResults.Single();
			Assert.Equal(r.procedureResultsID, fromServer.procedureResultsID);
			Assert.Equal("device", fromServer.comment);
			// A single test stores each part at attempt index 0 of data[part, attempt].
			Assert.Equal(new[] { 48.5f, 42f, 30f, 40.5f, 70f, 75f }, fromServer.testResults.SelectMany(t => new[] { t.data[0, 0], t.data[1, 0] }).ToArray());
		}

		[Fact]
		public void TripleTestReadsThreeAttemptsOfEachTestAndAveragesThem()
		{
			AddPatient("Triple", "Tom", "ROM-T");
			var boxes = new List<string>();
			// On Lumbar Spine, test 4 (axis 0) reads part 1 as 60, 58 and 62, averaging 60, and
			// part 2 as 25, 22 and 28, averaging 25; test 5 (axis 1) gives 20, 21 and 22,
			// averaging 21, and 22, 21 and 23, averaging 22.
			List<ROMProcedureResult> results = RunProcedure("ROM-T", 1, true, new[] {
				P(1, 0), P(61, 0), P(-24, 0), P(0, 0), P(58, 1), P(-22, 0), P(0.5f, 0), P(62.5f, 0), P(-27.5f, 0),
				P(0, 0), P(0, 20), P(0, -22), P(0, 1), P(0, 22), P(0, -20), P(0, -1), P(0, 21), P(0, -24),
			}, boxes);
			Assert.Empty(boxes);
			ROMProcedureResult r = results[0];
			Assert.True(r.tripple);
			Assert.Equal(new[] { 60f, 58f, 62f }, new[] { r.testResults[0].data[0, 0], r.testResults[0].data[0, 1], r.testResults[0].data[0, 2] });
			Assert.Equal(new[] { 60f, 25f, 21f, 22f }, r.testResults.SelectMany(t => new[] { t.Result(0), t.Result(1) }).ToArray());
		}

		[Fact]
		public void ViewShowsEachPartAgainstTheGuidelinesNormal()
		{
			AddPatient("Viewed", "Vera", "ROM-V");
			search = "ROM-V";
			var rows = new List<string>();
			InMain("OK", main => {
				Press(main, "btnLaodPatient");
				// Saved on the server and put first in the list, so that row 0 of ROM's grid is
				// this result.
				var result = new ROMProcedureResult { procedureID = 1, guidelineID = 1, procedureDateTime = DateTime.Now, comment = "" };
				// Rows are tests and columns are parts; the 0 is shown as N/A with no impairment.
				float[,] parts = { { 45, 66 }, { 36, 0 }, { 80, 60 } };
				for (short t = 0; t < 3; t++) {
					var tr = new ROMTestResult(false) { testID = (short)(t + 1) };
					tr.data[0, 0] = parts[t, 0];
					tr.data[1, 0] = parts[t, 1];
					result.testResults.Add(tr);
				}
				result.procedureResultsID = result.Save();
				Global.patient.ROMResults.Insert(0, result);
				Press(main, "btnROM");
			}, (f, n) => {
				if (n > 1) return;
				if (f is ROM rom) {
					rom.dgvROM.Rows[0].Selected = true;
					Press(rom, "btnView");
					rom.Close();
				} else if (f is ROMDisplay display) {
					foreach (DataGridViewRow row in Find<DataGridView>(display, "dgvResults").Rows)
						rows.Add(string.Join("|", new[] { "motion", "normalValue", "resultValue", "impairment" }.Select(c => row.Cells[c].Value)));
					display.Close();
				}
			});
			// Normals of the Standard guideline: 50/60, 45/45, 80/80.
			Assert.Equal(new[] { "Flexion|50°|45°|10%", "Extension|60°|66°|0%", "Left|45°|36°|20%", "Right|45°|N/A|", "Left|80°|80°|0%", "Right|80°|60°|25%" }, rows);
		}

		[Fact]
		public void SixResultsOfAProcedurePrintOnTwoPages()
		{
			AddPatient("Printed", "Pia", "ROM-P");
			search = "ROM-P";
			var printer = new ReportTests.Sheet();
			InMain("OK", main => {
				Press(main, "btnLaodPatient");
				for (int i = 0; i < 6; i++) {
					// Six results a day apart, each holding three empty test results.
					var result = new ROMProcedureResult { procedureID = 1, guidelineID = 1, procedureDateTime = DateTime.Now.AddDays(-i), comment = "" };
					for (short t = 1; t <= 3; t++) result.testResults.Add(new ROMTestResult(false) { testID = t });
					result.procedureResultsID = result.Save();
					Global.patient.ROMResults.Insert(0, result);
				}
				Press(main, "btnROM");
			}, (f, n) => {
				if (n == 1 && f is ROM rom) {
					// Every result row is selected before printing.
					rom.dgvROM.SelectAll();
					printer.Take(rom);
					Press(rom, "btnPrint");
					rom.Close();
				}
			});
			// Five results to a page.
			Assert.Equal(2, printer.Untouched.Count);
		}

		[Fact]
		public void ResultTakenInScreeningModeIsKeptLocallyAndUploadedAtTheNextOnlineLogin()
		{
			ulong id = AddPatient("Offline", "Olga", "ROM-O");
			// An online login first fills the local tables, as the catalogue test shows, before
			// the offline run.
			InMain("OK", main => { }, (f, n) => { });
			var boxes = new List<string>();
			// Lumbar Spine as a single test: test 4 gives 55 and 20, test 5 gives 24 and 23.
			RunProcedure("ROM-O", 1, false, new[] { P(0, 0), P(55, 0), P(-20, 0), P(0, 0), P(0, 24), P(0, -23) }, boxes, "Screening Mode");
			Assert.Empty(boxes);
			// The offline result is stored locally with local = 1, and part1a comes back as a
			// double from SQLite.
			Assert.Equal(1L, Local($"SELECT COUNT(*) FROM rom_p_r WHERE patID={id} AND local=1"));
			Assert.Equal(55.0, Local($"SELECT t.part1a FROM rom_t_r t JOIN rom_p_r p ON p.rom_p_rID=t.rom_p_rID WHERE p.patID={id} AND t.testID=4"));
			// The server has no results for the patient yet.
			Assert.True(server.Run("owner", "secret1", R.Command.LoadRomResults, "i", id.ToString()));
			Assert.False(R.Read());

			// The next online login uploads the result: the server then returns it, and no local =
			// 1 row remains, so the query returns null.
			InMain("OK", main => { }, (f, n) => { });
			Assert.Equal(new[] { 55f, 20f, 24f, 23f }, new PatientClass(id).ROMResults.Single().testResults.SelectMany(t => new[] { t.data[0, 0], t.data[1, 0] }).ToArray());
			Assert.Null(Local("SELECT rom_p_rID FROM rom_p_r WHERE local=1"));
		}
	}
}
