using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Ralmetra;
using Xunit;
using static Ralmetra.Tests.DialogDriver;

namespace Ralmetra.Tests
{
	/// <summary>
	/// Reports from the viewer, batch print, the daily report, e-mail and export, driven through
	/// Main, the viewer and their dialogs against the records server's stand-in. Printing needs the
	/// CUPS queue "PDF" (cups-pdf); e-mail goes to the SMTP stand-in (stubs/Mail/smtp.py).
	/// </summary>
	public class ReportTests : IClassFixture<RecordsServerFixture>, IDisposable
	{
		readonly RecordsServerFixture server;
		// Saved files go straight into the temporary folder, which the file dialogs and the image
		// setting remember, so the folder they remember stays there.
		readonly string tag = "ralmetra-reports-" + Guid.NewGuid().ToString("N");
		readonly string dir;

		public ReportTests(RecordsServerFixture server)
		{
			this.server = server;
			dir = Path.Combine(Path.GetTempPath(), tag);
		}

		public void Dispose()
		{
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
			foreach (string f in Directory.GetFiles(Path.GetTempPath(), tag + "*")) File.Delete(f);
		}

		string Out(string name) => Path.Combine(Path.GetTempPath(), tag + "-" + name);

		/// <summary>
		/// Selects the shown scan with this comment in Main's grid, as a click on it does.
		/// </summary>
		static void Select(Main main, string comment)
		{
			int i = main.viewedScans.FindIndex(s => s.Comment == comment), columns = Global.Settings.HomeScreenColumns;
			var e = new MouseEventArgs(MouseButtons.Left, 1, (i % columns * 2 + 1) * main.pbScans.Width / columns / 2,
				(i / columns * 2 + 1) * main.pScans.Height / Global.Settings.HomeScreenRows / 2, 0);
			Raise(main.pbScans, "OnMouseDown", e);
			Raise(main.pbScans, "OnClick", e);
		}

		/// <summary>
		/// Answers a file dialog with this path (and filter), as typing it and pressing Save does.
		/// </summary>
		static void SaveAs(Form dialog, string path, int filter = 0)
		{
			ComboBox[] boxes = DialogDriver.All(dialog).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
			boxes.First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = filter;
			boxes.First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
			DialogDriver.Click(dialog, "Save");
		}

		/// <summary>
		/// A patient with scans given as (comment, days ago, pre, pattern).
		/// </summary>
		static ulong Patient(string last, string email, params (string comment, int daysAgo, bool pre, bool pat)[] scans)
		{
			R.Init("owner", "secret1");
			ulong id = R.AddPatient(new R.JsonPatientData { LName = last, FName = "Pat", UserID = last.ToUpper(), Email = email, ReEvalDate = "0001-01-01 00:00:00" });
			int k = 0;
			foreach (var s in scans) {
				var data = new float[2, 200];
				for (int i = 0; i < 200; i++) {
					data[0, i] = 32 + (float)Math.Sin((i + k) / 9.0);
					data[1, i] = data[0, i] + 0.4f * (float)Math.Sin(i / 7.0 + k);
				}
				var jsd = new R.JsonScanData {
					Comment = s.comment, ScanDateTime = DateTime.Now.AddDays(-s.daysAgo).AddMinutes(k++ - 60).ToString("yyyy-MM-dd HH:mm:ss"),
					Pre = s.pre ? 1 : 0, Pat = s.pat ? 1 : 0, Listing = "", Note = ""
				};
				jsd.SetData(data);
				R.SaveScan(jsd, id);
			}
			return id;
		}

		/// <summary>
		/// Logs in as the owner, loads the patient and runs the job on Main with the dialogs answered
		/// (DialogDriver.InMain); the e-mail progress window is no dialog.
		/// </summary>
		static void InMain(ulong patient, Action<Main> job, Action<Form, int> answer) =>
			DialogDriver.InMain("owner", "secret1", main => {
				main.ActivateSafe(patient);
				job(main);
			}, answer, passOver: typeof(SendingEmail));

		/// <summary>
		/// Answers a viewer's dialogs: P opens its print options, which go to options, and the viewer
		/// closes when they are done; any other dialog goes to other.
		/// </summary>
		static Action<Form, int> FromViewer(Action<PrintOptions> options, Action<Form> other = null) => (f, n) => {
			if (f is ViewScans vs) {
				if (n == 1) Raise(vs, "OnKeyPress", new KeyPressEventArgs('P'));
				else vs.Close();
			} else if (f is PrintOptions o) options(o);
			else other?.Invoke(f);
		};

		/// <summary>
		/// The pages saved under this name: name.png, then "name - Page n.png".
		/// </summary>
		string[] Pages(string name) =>
			Directory.GetFiles(Path.GetTempPath(), tag + "-" + name + "*.png").OrderBy(f => f.Length).ThenBy(f => f, StringComparer.Ordinal).ToArray();

		/// <summary>
		/// The share of a page's pixels (on a coarse grid) that are not white.
		/// </summary>
		static double Ink(string png)
		{
			using (var b = new Bitmap(png)) {
				int ink = 0, all = 0;
				for (int x = 0; x < b.Width; x += 7)
					for (int y = 0; y < b.Height; y += 7, all++)
						if (b.GetPixel(x, y).GetBrightness() < 0.9) ink++;
				return (double)ink / all;
			}
		}

		/// <summary>
		/// A printer: every page is drawn on the one Graphics of its sheet. Notes for each page
		/// whether it starts from an untouched transform.
		/// </summary>
		internal sealed class Sheet : PrintController
		{
			static readonly Bitmap paper = new Bitmap(850, 1100);
			readonly Graphics sheet = Graphics.FromImage(paper);
			public readonly List<bool> Untouched = new List<bool>();

			public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
			{
				Untouched.Add(sheet.Transform.IsIdentity);
				return sheet;
			}

			/// <summary>
			/// Prints the form's PrintDocument on this sheet.
			/// </summary>
			internal void Take(Form form) =>
				((PrintDocument)form.GetType().GetField("pdPrint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PrintController = this;
		}

		[Fact]
		public void PagesAfterALandscapePageArePrintedUpright()
		{
			ulong id = Patient("Turned", "", ("a", 3, true, false), ("b", 2, true, false), ("c", 1, true, false));
			var printer = new Sheet();
			InMain(id, main => {
				foreach (string scan in new[] { "a", "b", "c" }) Select(main, scan);
				Item(main, "selectedToolStripMenuItem").PerformClick();
			}, FromViewer(o => {
				printer.Take(Application.OpenForms.OfType<ViewScans>().Single());
				// The line overlay, a landscape page, comes first.
				o.cbBargraphHistory.Checked = o.cbLineHistory.Checked = true;
				DialogDriver.Click(o, "Print");
			}));
			Assert.Equal(new[] { true, true, true }, printer.Untouched);
		}

		[Fact]
		public void ViewerReportsOfEveryKindSaveAsImagePages()
		{
			ulong id = Patient("Kinds", "", ("first", 14, true, false), ("second", 7, false, false));
			var enabled = new List<string[]>();
			InMain(id, main => {
				Global.Settings.ImageSaveLocation = Path.GetTempPath();
				Select(main, "second");
				Item(main, "selectedToolStripMenuItem").PerformClick();
				// "second" stays selected.
				Select(main, "first");
				Item(main, "selectedToolStripMenuItem").PerformClick();
			}, FromViewer(o => {
				// Every kind the viewer offers for what it shows.
				CheckBox[] kinds = DialogDriver.All(o).OfType<CheckBox>().Where(c => c != o.cbEmail).ToArray();
				foreach (CheckBox c in kinds) c.Checked = c.Enabled;
				enabled.Add(kinds.Where(c => c.Enabled).Select(c => c.Name).ToArray());
				DialogDriver.Click(o, "Save Image");
			}, f => {
				if (f.Text == "Save Image As") SaveAs(f, Out(enabled.Count == 1 ? "one" : "two"));
			}));
			string[] always = { "cbBargraphHistory", "cbLineOverlay", "cbLineHistory", "cbInfoReport", "cbUtilization" };
			// One scan: a bar graph, and bar graph and lines each with a narrative page.
			Assert.Equal(new[] { "cbBarGraph", "cbBarGraphNarrative" }.Concat(always.Take(2)).Concat(new[] { "cbLinesNarrative" }).Concat(always.Skip(2)), enabled[0]);
			Assert.Equal(10, Pages("one").Length);
			// Two scans: two bar graphs on a page.
			Assert.Equal(new[] { "cb2BarGraph" }.Concat(always), enabled[1]);
			Assert.Equal(6, Pages("two").Length);
			Assert.All(Pages("one").Concat(Pages("two")), page => Assert.InRange(Ink(page), 0.01, 0.9));
		}

		[Fact]
		public void BatchPrintSavesTheLineHistoryOfAllScansAsPagesOfTen()
		{
			ulong id = Patient("Batch", "", Enumerable.Range(1, 12).Select(i => ("scan" + i, 30 - i, i % 2 == 0, false)).ToArray());
			InMain(id, main => {
				Global.Settings.ImageSaveLocation = Path.GetTempPath();
				Item(main, "batchPrintToolStripMenuItem").PerformClick();
			}, (f, n) => {
				if (f is BatchPrintOptions b) {
					Find<RadioButton>(b, "rbAll").Checked = true;
					Find<RadioButton>(b, "rbLineHistory").Checked = true;
					DialogDriver.Click(b, "Save Image");
				} else if (f.Text == "Save Image As") SaveAs(f, Out("batch"));
			});
			// Five columns and two rows of scans to a page.
			Assert.Equal(2, Pages("batch").Length);
			Assert.All(Pages("batch"), page => Assert.InRange(Ink(page), 0.01, 0.9));

			// Ten patterns fill a history page, so none is left for a scan beside them.
			ulong patterns = Patient("Patterns", "", Enumerable.Range(1, 12).Select(i => ("scan" + i, 30 - i, true, i <= 10)).ToArray());
			bool offered = true;
			InMain(patterns, main => Item(main, "batchPrintToolStripMenuItem").PerformClick(), (f, n) => {
				if (f is BatchPrintOptions b) {
					Find<RadioButton>(b, "rbAll").Checked = true;
					Find<RadioButton>(b, "rbLineHistory").Checked = true;
					offered = Find<CheckBox>(b, "cbPatternEveryPage").Enabled;
					b.Close();
				}
			});
			Assert.False(offered);
		}

		[Fact]
		public void DailyReportListsTodaysPatientsWithTheirPreAndPostScans()
		{
			ulong id = Patient("Daily", "", ("old post", 5, false, false), ("pre", 0, true, false), ("post", 0, false, false), ("post 2", 0, false, false));
			Patient("Yesterday", "", ("pre", 1, true, false));
			string[] rows = null;
			InMain(id, main => Find<Button>(main, "btnDailyReport").PerformClick(), (f, n) => {
				if (f is PrintPreviewDialog p) {
					rows = Printing.dailyPatients.Select(d => $"{d.Name} {d.pre} {d.post} {d.daysSincePost}").ToArray();
					p.Close();
				}
			});
			Assert.Contains("Daily, Pat - DAILY 1 2 5", rows);
			Assert.DoesNotContain(rows, r => r.StartsWith("Yesterday"));
			Assert.Equal(DateTime.Today, Printing.dailyDay);
		}

		[Fact]
		public void ReportIsMailedAsPdfToTheAddressGiven()
		{
			ulong id = Patient("Mailed", "mailed@example.org", ("only", 1, true, false));
			string mailDir = Path.Combine(dir, "mail"), cert = Path.Combine(dir, "cert.pem");
			var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			string root = RecordsServerFixture.Root;
			using (var smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{Path.Combine(root, "stubs", "Mail", "smtp.py")}\" --port {port} --dir \"{mailDir}\" --cert \"{cert}\"") {
				UseShellExecute = false, RedirectStandardOutput = true
			})) {
				try {
					Assert.StartsWith("listening", smtp.StandardOutput.ReadLine());
					// The test trusts the stand-in's own certificate (the program's user would add it
					// to Mono's trust store with cert-sync).
					byte[] own = Convert.FromBase64String(string.Concat(File.ReadAllLines(cert).Where(l => !l.StartsWith("-----"))));
					ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c.GetRawCertData().SequenceEqual(own);
					InMain(id, main => {
						Global.Settings.EmailDefault = 3;
						Global.Settings.EmailServer = "localhost";
						Global.Settings.EmailPort = port;
						Global.Settings.EmailUserName = "clinic@example.org";
						Global.Settings.EmailSubject = "Your report";
						Global.Settings.EmailBody = "Attached.";
						Select(main, "only");
						Item(main, "selectedToolStripMenuItem").PerformClick();
					}, FromViewer(o => {
						Assert.True(o.cbEmail.Checked);
						DialogDriver.Click(o, "Send");
					}));
				} finally {
					ServicePointManager.ServerCertificateValidationCallback = null;
					smtp.Kill();
				}
			}
			string mail = File.ReadAllText(Directory.GetFiles(mailDir).Single());
			Assert.Contains("To: mailed@example.org", mail);
			Assert.Contains("Subject: Your report", mail);
			// The attachment's base64 runs from the blank line after its headers to the boundary.
			string part = mail.Substring(mail.IndexOf("RalmetraReport.pdf"));
			string base64 = part.Substring(part.IndexOf("\r\n\r\n") + 4);
			base64 = base64.Substring(0, base64.IndexOf("--")).Replace("\r\n", "");
			Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Convert.FromBase64String(base64)));
		}

		[Fact]
		public void ExportWritesThePatientAndItsScansToATceFile()
		{
			ulong id = Patient("Exported", "e@example.org", ("a", 3, true, false), ("b", 2, false, false));
			string file = Out("export.TCE");
			float first = 0;
			InMain(id, main => {
				first = Global.patient.Scans[0].Data[1, 5];
				Item(main, "exportToolStripMenuItem").PerformClick();
			}, (f, n) => {
				if (f is Export x) DialogDriver.Click(x, "Export All");
				else if (f.Text == "Save As") SaveAs(f, file);
				else if (f.Text == "") DialogDriver.Click(f, "OK");
			});
			using (var r = new BinaryReader(File.OpenRead(file))) {
				Func<string> text = () => new string(r.ReadBytes(r.ReadUInt16()).Select(b => (char)b).ToArray());
				Assert.Equal("TC10", new string(r.ReadChars(4)));
				Assert.Equal(new[] { "Exported", "Pat", "EXPORTED", "e@example.org" }, new[] { text(), text(), text(), text() });
				for (int i = 0; i < 7; i++) text();
				r.ReadBytes(8 + 4);
				for (int g = 0; g < 3; g++) r.ReadBytes(4 * r.ReadInt32());
				Assert.Equal(2, r.ReadInt32());
				r.ReadBytes(8);
				Assert.Equal("b", text());
				text();
				text();
				r.ReadBytes(8 + 4 + 4 + 4 + 1 + 4);
				Assert.Equal(400, r.ReadInt32());
				r.ReadBytes(5 * 8);
				r.ReadSingle();
				Assert.Equal(first, r.ReadSingle());
			}
		}
	}
}
