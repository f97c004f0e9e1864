/*
 * Drives the Recoup board in Main against the records server and checks both the grid and what the
 * server stores. Each test first saves clinic settings through a raw HTTP call and empties the
 * suites. The tests then act through Main's buttons and menus, and afterwards query the server
 * with R. WaitFor pumps the UI message loop, so timers and toasts fire on the test thread while it
 * polls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ralmetra;
using Xunit;
using static Ralmetra.Tests.DialogDriver;
using static Ralmetra.Tests.RecordsServerFixture;

namespace Ralmetra.Tests
{
	/// <summary>
	/// xUnit shares one fixture across these tests but builds a new instance for each, so the
	/// constructor's reset runs before every test.
	/// </summary>
	public class RecoupTests : IClassFixture<RecordsServerFixture>
	{
		readonly RecordsServerFixture server;

		/// <summary>
		/// The clinic has ten suites, polls the board every second and starts with empty suites.
		/// </summary>
		public RecoupTests(RecordsServerFixture server)
		{
			this.server = server;
			using (var wc = new WebClient()) {
				// The settings call authenticates with HTTP Basic; the body is one form field
				// named settings that holds JSON.
				wc.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("owner:secret1"));
				wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
				wc.UploadString(server.Url + "/TC/TC25Beta1.php?c=" + (int)R.Command.SaveSettings, "settings={\"RecoupSuites\":10,\"RecoupCheckInterval\":1}");
			}
			// Entries left by an earlier test would otherwise take suites and shift the expected
			// suite numbers.
			server.Run("owner", "secret1", R.Command.ClearRecoup);
		}

		/// <summary>
		/// The board's rows as "name suite timeLeft", top to bottom.
		/// </summary>
		static string[] Board(Main main) =>
			main.dgvRecoup.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RecoupName"].Value + " " + r.Cells["RecoupSuite"].Value + " " + r.Cells["RecoupTimeLeft"].Value).ToArray();

		/// <summary>
		/// Toasts are found by their label text, so any open form showing that text counts.
		/// </summary>
		static Form[] Toasts() =>
			Application.OpenForms.Cast<Form>().Where(f => DialogDriver.All(f).OfType<Label>().Any(l => l.Text.StartsWith("Recoup done for"))).ToArray();

		static bool WaitFor(Func<bool> done, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			// Application.DoEvents lets Main's timers run while the test waits on the same thread.
			while (!done() && DateTime.Now < end) {
				Application.DoEvents();
				Thread.Sleep(50);
			}
			// done is checked once more, so a condition that turns true right at the deadline
			// still counts.
			return done();
		}

		/// <summary>
		/// Logs in and runs the job once on Main, then File > Exit (DialogDriver.InMain).
		/// </summary>
		static void InMain(Action<Main> job) => DialogDriver.InMain("owner", "secret1", job, null);

		[Fact]
		public void AddedPatientsTakeFreeSuitesCountDownAndSortAsTheUserSorts()
		{
			ulong able = AddPatient("Able", "Ann", "RA1"), baker = AddPatient("Baker", "Bob", "RB1");
			string[] added = null, sorted = null;
			InMain(main => {
				main.ActivateSafe(able);
				Press(main, "btn15Recoup");
				main.ActivateSafe(baker);
				Item(main, "add20ToolStripMenuItem").PerformClick();
				added = Board(main);
				// What a click on the Time Left header does the second time.
				main.dgvRecoup.Sort(main.dgvRecoup.Columns["RecoupTimeLeft"], System.ComponentModel.ListSortDirection.Descending);
				sorted = Board(main);
			});
			Assert.Equal(2, added.Length);
			// A 15-minute entry has already begun counting down, so it shows 14:xx. Able gets free
			// suite 1 and Baker gets suite 2.
			Assert.Matches("^Ann Able 1 14:[0-5][0-9]$", added[0]);
			Assert.Matches("^Bob Baker 2 19:[0-5][0-9]$", added[1]);
			Assert.StartsWith("Bob Baker", sorted[0]);
			// The sort the user chose is stored in the server's settings, not only in the grid.
			Assert.True(server.Run("owner", "secret1", R.Command.GetSettings));
			Assert.True(R.Read());
			Assert.Equal("RecoupTimeLeft", R.GetString("recoupSortColumn"));
			Assert.Equal((int)SortOrder.Descending, R.GetInt16("recoupSortOrder", 0));
		}

		[Fact]
		public void RemoveTakesTheLoadedPatientOutAndClearRecoupEmptiesTheSuites()
		{
			ulong cole = AddPatient("Cole", "Cy", "RC1"), dunn = AddPatient("Dunn", "Di", "RD1");
			// Entries added on the server before login are loaded by Main when it starts.
			Assert.True(server.Run("owner", "secret1", R.Command.AddRecoup, "i", cole.ToString(), "m", "30"));
			Assert.True(server.Run("owner", "secret1", R.Command.AddRecoup, "i", dunn.ToString(), "m", "30"));
			int afterRemove = -1, afterClear = -1;
			bool coleStillIn = true;
			InMain(main => {
				main.ActivateSafe(cole);
				Press(main, "btn0Recoup");
				afterRemove = main.dgvRecoup.Rows.Count;
				// A row read back here would mean Cole is still on the server after the remove.
				coleStillIn = server.Run("owner", "secret1", R.Command.GetRecoupPatient, "i", cole.ToString()) && R.Read();
				R.RemoveParameters();
				Press(main, "btnClearRecoup");
				afterClear = main.dgvRecoup.Rows.Count;
			});
			Assert.Equal(1, afterRemove);
			Assert.False(coleStillIn);
			Assert.Equal(0, afterClear);
			Assert.True(server.Run("owner", "secret1", R.Command.GetRecoupData, "r", "0"));
			Assert.False(R.Read());
		}

		[Fact]
		public void AFinishedEntryWarnsOnceAndItsToastOpensThePatient()
		{
			ulong ellis = AddPatient("Ellis", "Eve", "RE1");
			int toasts = 0, toastsLater = 0;
			ulong opened = 0;
			bool toastGone = false;
			InMain(main => {
				// Another workstation puts the patient in for no time at all.
				server.Run("owner", "secret1", R.Command.AddRecoup, "i", ellis.ToString(), "m", "0");
				R.RemoveParameters();
				WaitFor(() => Toasts().Length > 0, 10);
				toasts = Toasts().Length;
				// Always returns false, so this only pumps messages for 3 seconds, which is time
				// for a duplicate toast to appear.
				WaitFor(() => false, 3);
				Form[] shown = Toasts();
				toastsLater = shown.Length;
				Label text = DialogDriver.All(shown[0]).OfType<Label>().First();
				// What a click on the toast does.
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, new object[] { EventArgs.Empty });
				opened = Global.patient.PatID;
				toastGone = shown[0].IsDisposed;
			});
			Assert.Equal(1, toasts);
			Assert.Equal(1, toastsLater);
			Assert.Equal(ellis, opened);
			Assert.True(toastGone);
		}
	}
}
