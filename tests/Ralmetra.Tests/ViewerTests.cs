/*
 * Tests of Main's scan grid and viewer, run as the owner through DialogDriver.InMain. Each test
 * creates a patient with scans on the server through Patient and sets search to that patient's
 * file number. The job then drives Main with menu items, buttons, key events and mouse events
 * raised on pbScans. The answer callback handles each other form that opens, such as ViewScans,
 * EditScan, Congruence, ScanUtilities or a save dialog. Results are collected into locals during
 * the session and asserted afterward against Main's viewedScans, Global.patient, the server's rows
 * read by Stored, or files the forms wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralmetra;
using Xunit;
using static Ralmetra.Tests.DialogDriver;

namespace Ralmetra.Tests
{
	/// <summary>
	/// Main's scan grid, the viewer and the scan actions, driven through Main's own menus, buttons
	/// and grid events against the records server's stand-in.
	/// </summary>
	public class ViewerTests : IClassFixture<RecordsServerFixture>
	{
		readonly RecordsServerFixture server;
		/// <summary>
		/// Read through a lambda each time LoadPatient needs it, so a test can change it
		/// mid-session, as the move test does to reach its target patient.
		/// </summary>
		string search;

		public ViewerTests(RecordsServerFixture server) => this.server = server;

		/// <summary>
		/// Raises a control's protected On... event method, as Windows Forms does for input.
		/// </summary>
		/// <summary>
		/// Presses the mouse on the grid cell of the shown scan with this comment; a left button
		/// also clicks (selects), a right one is what opens the context menu.
		/// </summary>
		static void OnCell(Main main, string comment, MouseButtons button)
		{
			// i is the scan's position among the shown scans; grid cells are filled row by row,
			// columns cells to a row.
			int i = main.viewedScans.FindIndex(s => s.Comment == comment), columns = Global.Settings.HomeScreenColumns;
			// Aims at the centre of cell i. With 4 columns and i = 5 the cell sits in column 1,
			// row 1, so x = 3 * pbScans.Width / 4 / 2, that is 3/8 of the width. The height comes
			// from pScans and is divided by the configured row count.
			var e = new MouseEventArgs(button, 1, (i % columns * 2 + 1) * main.pbScans.Width / columns / 2,
				(i / columns * 2 + 1) * main.pScans.Height / Global.Settings.HomeScreenRows / 2, 0);
			Raise(main.pbScans, "OnMouseDown", e);
			// A right press raises only MouseDown, which is what opens the context menu; a left
			// press also raises Click, which selects the scan.
			if (button == MouseButtons.Left) Raise(main.pbScans, "OnClick", e);
		}

		/// <summary>
		/// Loads the patient found by search, then again with F12, which always reads the server:
		/// the first load may read the local copy, which other test runs on this machine share.
		/// </summary>
		static void Load(Main main)
		{
			// The button name is used exactly as it appears on Main.
			Press(main, "btnLaodPatient");
			main.Main_KeyDown(main, new KeyEventArgs(Keys.F12));
		}

		/// <summary>
		/// Loads the patient, selects the shown scans with these comments and opens them together
		/// with View > Overlay > Selected.
		/// </summary>
		static void OverlaySelected(Main main, params string[] comments)
		{
			Load(main);
			foreach (string comment in comments) OnCell(main, comment, MouseButtons.Left);
			Item(main, "selectedToolStripMenuItem").PerformClick();
		}

		/// <summary>
		/// Finds the item by its Name in the context menu attached to pbScans and clicks it.
		/// </summary>
		static void ContextItem(Main main, string name) => main.pbScans.ContextMenuStrip.Items[name].PerformClick();

		/// <summary>
		/// Comments of the shown scans in grid order, so the assertions check both the filtering
		/// and the ordering.
		/// </summary>
		static string[] Shown(Main main) => main.viewedScans.Select(s => s.Comment).ToArray();

		/// <summary>
		/// A patient with scans given as (comment, days ago, hour, pre, pattern, samples a side).
		/// </summary>
		internal static ulong Patient(string last, string fileNumber, params (string comment, int daysAgo, int hour, bool pre, bool pat, int n)[] scans)
		{
			// Patients are created with the owner account that the session also logs in with.
			R.Init("owner", "secret1");
			ulong id = R.AddPatient(new R.JsonPatientData { LName = last, FName = "Pat", UserID = fileNumber, ReEvalDate = "0001-01-01 00:00:00" });
			foreach (var s in scans) {
				var data = new float[2, s.n];
				// Side 0 is 32 plus a sine shifted by the hour, and side 1 adds 0.4 times a slower
				// sine. The two sides therefore differ, and scans made at different hours differ
				// from each other.
				for (int i = 0; i < s.n; i++) {
					data[0, i] = 32 + (float)Math.Sin((i + s.hour) / 9.0);
					data[1, i] = data[0, i] + 0.4f * (float)Math.Sin(i / 7.0);
				}
				var jsd = new R.JsonScanData {
					Comment = s.comment, ScanDateTime = DateTime.Today.AddDays(-s.daysAgo).AddHours(s.hour).ToString("yyyy-MM-dd HH:mm:ss"),
					Pre = s.pre ? 1 : 0, Pat = s.pat ? 1 : 0, Listing = "", Note = ""
				};
				jsd.SetData(data);
				R.SaveScan(jsd, id);
			}
			return id;
		}

		/// <summary>
		/// The patient's scans on the server as "comment:pat:pre", in the server's order.
		/// </summary>
		string[] Stored(ulong id)
		{
			// Each row reads "comment:pat:pre", so "s2:1:0" means a pattern that is a post scan.
			var rows = new List<string>();
			Assert.True(server.Run("owner", "secret1", R.Command.LoadScans, "i", id.ToString()));
			while (R.Read()) rows.Add(R.GetString("comment") + ":" + (R.GetBoolean("pat") ? 1 : 0) + ":" + (R.GetBoolean("pre") ? 1 : 0));
			return rows.ToArray();
		}

		/// <summary>
		/// Main's job as the owner with the dialogs answered (DialogDriver.InMain), LoadPatient with
		/// the search; the transparent pattern over the viewer is no dialog.
		/// </summary>
		void InMain(Action<Main> job, Action<Form, int> answer) =>
			DialogDriver.InMain("owner", "secret1", job, answer, () => search, typeof(TransparentPattern));

		[Fact]
		public void FiltersAndGraphTypesChooseTheShownScansAndTheView()
		{
			// "cerv" has 60 samples a side against 150 for the others, which is what the
			// full-spine filter below separates.
			Patient("Filter", "FI1", ("pattern", 20, 9, true, true, 150), ("pre1", 7, 9, true, false, 150),
				("post1", 7, 10, false, false, 150), ("pre2", 3, 9, true, false, 150), ("cerv", 2, 9, true, false, 60));
			var shown = new List<string[]>();
			var views = new List<ViewType>();
			string stat = null;
			search = "FI1";
			InMain(main => {
				Load(main);
				shown.Add(Shown(main));
				// Pre off: the pattern always stays, and a pre scan stays as "pre when post".
				Item(main, "preToolStripMenuItem").PerformClick();
				shown.Add(Shown(main));
				// Leaves only the pattern and the post scans.
				Press(main, "btnPatPlusPost");
				shown.Add(Shown(main));
				Press(main, "btnPatPlusAll");
				// With all scans shown again, toggling full spine leaves only the 60-sample scan
				// beside the pattern.
				Item(main, "fullSpineToolStripMenuItem").PerformClick();
				shown.Add(Shown(main));
				Item(main, "leftToolStripMenuItem").PerformClick();
				views.Add(main.View);
				// The Left arrow key moves the view on from Left to Delta, as the final assertion
				// shows.
				main.Main_KeyDown(main, new KeyEventArgs(Keys.Left));
				views.Add(main.View);
				Item(main, "barGraphDTToolStripMenuItem").PerformClick();
				views.Add(main.View);
				// Of the six view items, only the one for the last chosen view is checked.
				Assert.Equal(new[] { "barGraphDTToolStripMenuItem" }, new[] { "deltaToolStripMenuItem", "leftToolStripMenuItem", "rightToolStripMenuItem",
					"dTToolStripMenuItem", "barGraphDeltaToolStripMenuItem", "barGraphDTToolStripMenuItem" }.Where(name => Item(main, name).Checked));
				Press(main, "btnStatType");
				stat = Find<Label>(main, "lStatType").Text;
			}, (f, n) => Answer(f));
			// The pattern comes first and the other scans follow newest first.
			Assert.Equal(new[] { "pattern", "cerv", "pre2", "post1", "pre1" }, shown[0]);
			Assert.Equal(new[] { "pattern", "post1", "pre1" }, shown[1]);
			// pre1 is gone here even though it stayed when pre was off; post mode shows only post
			// scans.
			Assert.Equal(new[] { "pattern", "post1" }, shown[2]);
			Assert.Equal(new[] { "pattern", "cerv" }, shown[3]);
			Assert.Equal("Left Delta BarDT", string.Join(" ", views));
			Assert.Equal(RalmetraStats.NameOf(Global.Settings.StatType), stat);
		}

		[Fact]
		public void SelectedScansOpenInTheViewerWhereAutomaticBreakLinesAreSaved()
		{
			ulong id = Patient("Breaks", "BR1", ("pattern", 9, 9, true, true, 150), ("later", 2, 9, true, false, 150));
			string title = null;
			List<float>[] placed = null;
			search = "BR1";
			InMain(main => {
				OverlaySelected(main, "pattern", "later");
				placed = Global.patient.Breaks.Select(b => new List<float>(b)).ToArray();
			}, (f, n) => {
				// Only the viewer's call with count 1 sends the keys: 'a', then Escape. Later
				// calls for the viewer are left alone.
				if (f is ViewScans vs && n == 1) {
					title = vs.Text;
					Raise(vs, "OnKeyPress", new KeyPressEventArgs('a'));
					Raise(vs, "OnKeyPress", new KeyPressEventArgs('\x1B'));
				} else if (!(f is ViewScans)) Answer(f);
			});
			// The viewer's title joins the graph type, the patient's name and the file number.
			Assert.Equal("Line Graph: Pat Breaks: BR1", title);
			Assert.True(placed.Sum(b => b.Count) > 0);
			// Read back the way a patient is loaded.
			var again = new PatientClass(id, DateTime.MaxValue);
			// All three break groups must match the ones placed in the viewer, element by element.
			for (int g = 0; g < 3; g++) Assert.Equal(placed[g], again.Breaks[g]);
		}

		[Fact]
		public void ContextMenuMarksThePatternTogglesPrePostDeletesAndMovesScans()
		{
			ulong id = Patient("Actions", "AC1", ("old pattern", 20, 9, true, true, 150), ("s1", 9, 9, true, false, 150),
				("s2", 7, 9, false, false, 150), ("s3", 5, 9, true, false, 150), ("s4", 3, 9, true, false, 150));
			// The target patient starts with no scans, so the one scan found on it later must be
			// the moved scan.
			ulong target = Patient("Target", "TG1");
			search = "AC1";
			InMain(main => {
				Load(main);
				search = "TG1";
				// With only post scans shown, grid cell 1 is not the patient's scan 1.
				Press(main, "btnPatPlusPost");
				// s2 is the only post scan, so its cell differs from its position among all of the
				// patient's scans.
				OnCell(main, "s2", MouseButtons.Right);
				ContextItem(main, "togglePatternToolStripMenuItem");
				Press(main, "btnPatPlusAll");
				OnCell(main, "s1", MouseButtons.Right);
				ContextItem(main, "togglePrePostToolStripMenuItem");
				OnCell(main, "s3", MouseButtons.Right);
				ContextItem(main, "deleteScanToolStripMenuItem");
				OnCell(main, "s4", MouseButtons.Right);
				ContextItem(main, "moveScanToolStripMenuItem");
				// s3 was deleted and s4 moved away; s2, now the pattern, is listed first.
				Assert.Equal(new[] { "s2", "s1", "old pattern" }, Shown(main));
			}, (f, n) => Answer(f));
			// Marking s2 as the pattern cleared pat on "old pattern", and s1 went from pre to
			// post.
			Assert.Equal(new[] { "s2:1:0", "s1:0:0", "old pattern:0:1" }, Stored(id));
			// The moved scan keeps its flags: it is not a pattern and it is still a pre scan.
			Assert.Equal(new[] { "s4:0:1" }, Stored(target));
		}

		[Fact]
		public void EditScanThatMarksThePatternKeepsTheNoteOnTheEditedScan()
		{
			Patient("Edited", "ED1", ("old pattern", 9, 9, true, true, 150), ("earlier", 5, 9, true, false, 150), ("last", 2, 9, true, false, 150));
			string[] notes = null;
			search = "ED1";
			InMain(main => {
				Load(main);
				OnCell(main, "last", MouseButtons.Right);
				ContextItem(main, "mPbeditScanToolStripMenuItem");
				// The notes are read inside the session, after the edit was saved, in the order
				// Global.patient now holds the scans.
				notes = Global.patient.Scans.Select(s => s.Comment + ":" + s.Note).ToArray();
			}, (f, n) => {
				// The dialog's fields are set before Answer confirms it.
				if (f is EditScan edit) {
					edit.cbPattern.Checked = true;
					edit.tbNote.Text = "edited";
				}
				Answer(f);
			});
			// The new pattern moves first; the note goes with it.
			Assert.Equal(new[] { "last:edited", "earlier:", "old pattern:" }, notes);
		}

		[Fact]
		public void TransparentPatternShowsThePatternAndAClickedScanIsComparedWithIt()
		{
			Patient("Overlay", "OV1", ("pattern", 9, 9, true, true, 150), ("later", 2, 9, true, false, 150));
			bool shown = false;
			decimal first = 0;
			var compared = new List<string>();
			string pattern = null, later = null;
			search = "OV1";
			InMain(main => {
				Load(main);
				Item(main, "transparentPatternToolStripMenuItem").PerformClick();
				TransparentPattern tp = Application.OpenForms.OfType<TransparentPattern>().Single();
				shown = tp.Visible;
				// The transparent pattern opens on scan 1, the pattern.
				first = tp.nudScan.Value;
				pattern = Global.patient.Scans[0].GetDetailString();
				later = Global.patient.Scans[1].GetDetailString();
				// A left click while the transparent pattern is open opens Congruence, comparing
				// the pattern with the clicked scan.
				OnCell(main, "later", MouseButtons.Left);
				// The second click hides the form; shown stays true only if it was visible before
				// and hidden after.
				Item(main, "transparentPatternToolStripMenuItem").PerformClick();
				shown &= !tp.Visible;
			}, (f, n) => {
				// Congruence is closed directly, and its two labels are read first, in order.
				if (f is Congruence c && n == 1) {
					compared.Add(Find<Label>(c, "lScan1").Text);
					compared.Add(Find<Label>(c, "lScan2").Text);
					c.Close();
				} else if (!(f is Congruence)) Answer(f);
			});
			Assert.True(shown);
			Assert.Equal(1, first);
			Assert.Equal(new[] { pattern, later }, compared);
		}

		[Fact]
		public void TransparentScanShowsTheClickedScanAfterTheTransparentPatternWasHidden()
		{
			Patient("Overlaid", "OV2", ("pattern", 9, 9, true, true, 150), ("later", 2, 9, true, false, 150));
			string later = null, shown = null;
			search = "OV2";
			InMain(main => {
				Load(main);
				// Shown and then hidden, so the transparent-scan item has to bring back a form
				// that already exists but is hidden.
				Item(main, "transparentPatternToolStripMenuItem").PerformClick();
				Item(main, "transparentPatternToolStripMenuItem").PerformClick();
				OnCell(main, "later", MouseButtons.Right);
				ContextItem(main, "transparentScanToolStripMenuItem");
				later = main.viewedScans.Single(s => s.Comment == "later").GetDetailString();
				// Exactly one visible TransparentPattern must exist, and it must show the clicked
				// scan's details.
				shown = Find<Label>(Application.OpenForms.OfType<TransparentPattern>().Single(f => f.Visible), "lDetail").Text;
			}, (f, n) => Answer(f));
			Assert.Equal(later, shown);
		}

		[Fact]
		public void HWritesThePrintDataWithTheDeltaAndTheDTBarsOfEachScan()
		{
			Patient("Printed", "PR1", ("only", 2, 9, true, false, 150));
			string bars = Path.Combine(Path.GetTempPath(), "bars0.txt"), barsDT = Path.Combine(Path.GetTempPath(), "barsDT0.txt");
			// Old files are removed so the reads below see only what this run wrote.
			File.Delete(bars);
			File.Delete(barsDT);
			// H runs only beside the print program, which this machine lacks: an empty file stands in.
			File.WriteAllText("Printman.exe", "");
			search = "PR1";
			try {
				InMain(main => OverlaySelected(main, "only"), (f, n) => {
					if (f is ViewScans vs && n == 1) {
						try {
							Raise(vs, "OnKeyPress", new KeyPressEventArgs('h'));
						} catch (TargetInvocationException) {
							// starting the empty stand-in fails once the files are written
						} finally {
							vs.Close();
						}
					} else if (!(f is ViewScans)) Answer(f);
				});
			} finally {
				// The empty file sits in the working directory and is removed even if the session
				// fails.
				File.Delete("Printman.exe");
			}
			ScanClass scan = Global.patient.Scans.Single(s => s.Comment == "only");
			// The first line holds the first delta bar of each side, scaled by 10000 and rounded
			// to a whole number: a bar of 0.0012 becomes "12". The two sides are joined by " & ".
			Assert.Equal((scan.BarsDelta[0, 0] * 10000).ToString("0") + " & " + (scan.BarsDelta[1, 0] * 10000).ToString("0"), File.ReadLines(bars).First());
			Assert.Equal((scan.BarsDT[0, 0] * 10000).ToString("0") + " & " + (scan.BarsDT[1, 0] * 10000).ToString("0"), File.ReadLines(barsDT).First());
		}

		[Fact]
		public void OWritesTheShownScansToCsvUnderTheirDetails()
		{
			Patient("Exported", "EX1", ("first, seen", 5, 9, true, false, 150), ("later", 2, 9, true, false, 150));
			string csv = Path.Combine(Path.GetTempPath(), "ralmetra-scans-" + Guid.NewGuid().ToString("N") + ".csv");
			search = "EX1";
			InMain(main => OverlaySelected(main, "first, seen", "later"), (f, n) => {
				if (f is ViewScans vs && n == 1) {
					((SaveFileDialog)typeof(ViewScans).GetField("sfdSaveCSV", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vs)).FileName = csv;
					Raise(vs, "OnKeyPress", new KeyPressEventArgs('o'));
					vs.Close();
				} else if (f is ViewScans) {
				} else if (DialogDriver.All(f).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Save")) DialogDriver.Click(f, "Save");
				else Answer(f);
			});
			string[] lines = File.ReadAllLines(csv);
			File.Delete(csv);
			// Each scan's details head its two columns of samples.
			string[] details = lines[0].Split(new[] { ",," }, StringSplitOptions.None);
			Assert.Equal(2, details.Length);
			// The details that contain the comment with a comma are quoted, and they end with "C:"
			// followed by the comment.
			Assert.EndsWith("C:first, seen\"", details.Single(d => d.StartsWith("\"")));
			// Each data line has four fields: two sides for each of the two scans.
			Assert.Equal(4, lines[1].Split(',').Length);
		}

		[Fact]
		public void PagedOverlayOfOnlyPatternsPagesOnWithACompositeWhichDeleteDiscards()
		{
			ulong id = Patient("Paged", "PG1", ("first", 9, 9, true, true, 150), ("second", 5, 9, true, true, 150));
			bool asked = false;
			search = "PG1";
			InMain(main => {
				Load(main);
				Item(main, "patAllToolStripMenuItem").PerformClick();
			}, (f, n) => {
				if (f is ViewScans vs && n == 1) {
					// M adds the composite after the two patterns, C pages on, 3 selects the composite.
					try {
						// 'm', 'c' and '3' are sent in that order before Delete.
						foreach (char key in "mc3") Raise(vs, "OnKeyPress", new KeyPressEventArgs(key));
						Raise(vs, "OnKeyDown", new KeyEventArgs(Keys.Delete));
					} finally {
						vs.Close();
					}
				} else if (f is SaveComposite) {
					asked = true;
					f.Close();
				} else if (!(f is ViewScans)) Answer(f);
			});
			Assert.False(asked);
			// The server still holds only the two patterns, so the discarded composite was never
			// stored.
			Assert.Equal(2, Stored(id).Length);
		}

		[Fact]
		public void F4OpensScanUtilitiesWhichListsTheScansAndExportsThemToCsv()
		{
			Patient("Listed", "LI1", ("pattern", 9, 9, true, true, 150), ("later, seen", 2, 9, false, false, 150));
			string csv = Path.Combine(Path.GetTempPath(), "ralmetra-list-" + Guid.NewGuid().ToString("N") + ".csv");
			var rows = new List<string>();
			search = "LI1";
			InMain(main => {
				Load(main);
				main.Main_KeyDown(main, new KeyEventArgs(Keys.F4));
			}, (f, n) => {
				if (f is ScanUtilities su && n == 1) {
					// The comment column's formatted values, in the grid's row order.
					rows.AddRange(Find<DataGridView>(su, "dgvScans").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["comment"].FormattedValue));
					var save = (SaveFileDialog)typeof(ScanUtilities).GetField("sfdSaveCSV", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(su);
					save.FileName = csv;
					Item(su, "exportListToolStripMenuItem").PerformClick();
					Item(su, "exitToolStripMenuItem").PerformClick();
				} else if (f is ScanUtilities) {
				} else if (DialogDriver.All(f).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Save")) DialogDriver.Click(f, "Save");
				else Answer(f);
			});
			Assert.Equal(new[] { "pattern", "later, seen" }, rows);
			string[] lines = File.ReadAllLines(csv);
			File.Delete(csv);
			// The header plus one line for each of the two scans.
			Assert.Equal(3, lines.Length);
			Assert.StartsWith("Date / Time,Composite,Pat,Note,Listing,Full,Pre,Fossa,MCT,Comment,Length", lines[0]);
			// Read against the header, the pattern's line has Pat True, an empty Note and Listing,
			// Full True and Pre True.
			Assert.Contains(",True,,,True,True,", lines[1]);
			// The Length column is 300 for these scans, which were made with 150 samples a side.
			Assert.EndsWith(",pattern,300", lines[1]);
			// The CSV quotes a comment that contains a comma.
			Assert.EndsWith(",\"later, seen\",300", lines[2]);
		}
	}
}
