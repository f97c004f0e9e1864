using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralmetra;
using Xunit;

namespace Ralmetra.Tests
{
	/// <summary>
	/// Runs the scanner's stand-in (stubs/Scanner) behind a port in /dev, where the program's port
	/// lists find it. The test process must have the stand-in's shim preloaded (stubs/Scanner/shim.sh).
	/// </summary>
	public sealed class ScannerStandIn : IDisposable
	{
		public readonly string Port, Dir;
		readonly Process socat;

		public ScannerStandIn()
		{
			string root = RecordsServerFixture.Root;
			Port = "/dev/ttyUSB" + (9000 + Process.GetCurrentProcess().Id % 1000);
			Dir = Path.Combine(Path.GetTempPath(), "ralmetra-scanner-" + Guid.NewGuid().ToString("N"));
			socat = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(root, "stubs", "Scanner", "start.sh")}\" {Port} \"{Dir}\" --seconds 1.5") { UseShellExecute = false });
			var wait = Stopwatch.StartNew();
			while (!File.Exists(Port) && wait.Elapsed.TotalSeconds < 10) System.Threading.Thread.Sleep(100);
			if (!File.Exists(Port)) throw new Exception("The scanner stand-in did not start");
		}

		public void Press() => File.Create(Path.Combine(Dir, "trigger")).Dispose();

		/// <summary>
		/// The lines the next passes send; null sends the stand-in's own spine.
		/// </summary>
		public void SetPass(IEnumerable<string> lines)
		{
			string file = Path.Combine(Dir, "pass.txt");
			if (lines == null) File.Delete(file);
			else File.WriteAllLines(file, lines);
		}

		public string LastPassFile => Path.Combine(Dir, "last-pass.txt");

		public void Dispose()
		{
			// socat removes its port when it is ended with SIGTERM.
			Process.Start("kill", socat.Id.ToString()).WaitForExit();
			socat.WaitForExit();
			Directory.Delete(Dir, true);
		}
	}

	public class ScanTests : IClassFixture<RecordsServerFixture>, IClassFixture<ScannerStandIn>
	{
		const uint Serial = 4711;
		const string ScannersKey = "Software\\Ralmetra\\Scanners";
		readonly ScannerStandIn device;

		public ScanTests(RecordsServerFixture server, ScannerStandIn device) => this.device = device;

		/// <summary>
		/// The program's conversion of a sensor count to °C, for a scanner with neutral calibration.
		/// </summary>
		static float Celsius(int count, int reference, int ambient)
		{
			float amb = ((ambient - reference) / 2f - 204.8f) * 10;
			return (((count - reference) / 2f + 1024 + amb + 1024) / 40.96f - 32) * 5f / 9f;
		}

		static string Sample(int left, int right) => $", {left:X4} {right:X4}";

		static Button Button(Control form, string text) => DialogDriver.All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text);

		/// <summary>
		/// Clicks a button that opens a modal window later, so the dialog driver keeps running.
		/// </summary>
		static void ClickLater(Control form, Button b) => form.BeginInvoke((Action)b.PerformClick);

		/// <summary>
		/// Registers the stand-in as serial scanner <see cref="Serial"/>; with open, it is also the
		/// only scanner in Global.Scanners, opened. Its port must open (the shim is preloaded).
		/// </summary>
		void Register(bool open)
		{
			Scanner.AddSerialScanner(Serial, device.Port);
			SerialScanner s = SerialScanner.LoadScanner(Serial);
			s.Open();
			Assert.Equal("", s.ErrorState);
			if (open) Global.Scanners.Add(s);
			else s.Dispose();
		}

		static void Unregister(params uint[] serials)
		{
			foreach (Scanner s in Global.Scanners) s.Dispose();
			Global.Scanners.Clear();
			foreach (uint serial in serials) Registry.CurrentUser.DeleteSubKeyTree(ScannersKey + "\\" + serial, false);
		}

		/// <summary>
		/// Shows a C5Scan and presses the trigger; for a second part, again once the first part's
		/// pass has ended and C5Scan waits for the scanner. Message boxes are answered with OK and
		/// counted.
		/// </summary>
		C5Scan Scan(C5Scan.ScanTypes type, out int messages, params IEnumerable<string>[] passes)
		{
			int shown = 0, part = 0;
			var scan = new C5Scan(type, 0, false);
			var wait = Stopwatch.StartNew();
			Stopwatch ended = null;
			using (new DialogDriver(forms => {
				Form box = forms.FirstOrDefault(f => f.Text == "");
				if (box != null) {
					shown++;
					DialogDriver.Click(box, "OK");
				} else if (part > 0 && ended == null && File.Exists(device.LastPassFile)) {
					ended = Stopwatch.StartNew();
				} else if (part < passes.Length && (part == 0 || ended?.Elapsed.TotalSeconds > 1.5)) {
					File.Delete(device.LastPassFile);
					ended = null;
					device.SetPass(passes[part++]);
					device.Press();
				}
				if (wait.Elapsed.TotalSeconds > 40) scan.Close();
			})) {
				scan.ShowDialog();
			}
			device.SetPass(null);
			messages = shown;
			return scan;
		}

		/// <summary>
		/// After two minutes the windows are closed from the last one on, so that a failing test
		/// ends.
		/// </summary>
		static bool Abort(Form[] forms, Stopwatch wait)
		{
			if (wait.Elapsed.TotalSeconds < 120) return false;
			forms.LastOrDefault(f => !(f is Login))?.Close();
			return true;
		}

		static IEnumerable<string> Header => new[] { "Power = 08F8", "Reference = 0800", "Ambient = 0A4B" };

		[Fact]
		public void ATriggeredScanIsSavedWithTheTemperaturesOfTheCountsSentAndAQuickScanIsNot()
		{
			Register(false);
			ulong patID = 0;
			int step = 0;
			List<ScanClass> saved = null;
			int savedAfterQuick = -1;
			bool quickShown = false;
			string[] sent = null;
			string fileNo = "SCAN" + Environment.TickCount;
			var wait = Stopwatch.StartNew();
			try {
				using (var login = new Login())
				using (new DialogDriver(forms => {
					Main main = forms.OfType<Main>().FirstOrDefault();
					if (main == null) return;
					if (Abort(forms, wait)) return;
					EditScan edit = forms.OfType<EditScan>().FirstOrDefault();
					if (edit != null) {
						DialogDriver.Click(edit, "OK");
						return;
					}
					LoadPatient lp = forms.OfType<LoadPatient>().FirstOrDefault();
					ViewScans vs = forms.OfType<ViewScans>().FirstOrDefault();
					Form box = forms.FirstOrDefault(f => f.Text == "Confirmation");
					bool scanning = forms.OfType<C5Scan>().Any();
					switch (step) {
					case 0:
						patID = R.AddPatient(new R.JsonPatientData { LName = "Scan", FName = "Test", UserID = fileNo, Email = "", Listing = "", Frequency = "",
							Diagnosis = "", Symptoms = "", ReEvalDate = DateTime.Today.ToString("yyyy-MM-dd"), Doctor = "", Technician = "", CSSP = "" });
						ClickLater(main, Button(main, "Load Patient"));
						step = 1;
						break;
					case 1:
						if (lp != null) {
							DialogDriver.Find<Control>(lp, "tbSearch").Text = fileNo;
							DialogDriver.Click(lp, "OK");
							step = 2;
						}
						break;
					case 2:
						if (lp == null && Global.patient?.PatID == patID) {
							device.Press();
							step = 3;
						}
						break;
					case 3:
						// The trigger opened the viewer, which took the scan.
						if (vs != null && !scanning && Global.newScans.Count == 1) {
							vs.BeginInvoke((Action)vs.Close);
							step = 4;
						}
						break;
					case 4:
						if (vs == null) {
							sent = File.ReadAllLines(device.LastPassFile);
							saved = new PatientClass(patID).Scans;
							ClickLater(main, Button(main, "Quick Scan"));
							step = 5;
						}
						break;
					case 5:
						if (box != null) {
							DialogDriver.Click(box, "Yes");
							step = 6;
						}
						break;
					case 6:
						if (vs != null) {
							device.Press();
							step = 7;
						}
						break;
					case 7:
						if (vs != null && !scanning && Global.newScans.Count == 1) {
							quickShown = true;
							vs.BeginInvoke((Action)vs.Close);
							step = 8;
						}
						break;
					case 8:
						if (vs == null) {
							savedAfterQuick = new PatientClass(patID).Scans.Count;
							DialogDriver.Item(main, "logoutToolStripMenuItem").PerformClick();
							step = 9;
						}
						break;
					}
				})) {
					login.Show();
					login.tbUserName.Text = "owner";
					login.tbPassword.Text = "secret1";
					DialogDriver.Click(login, "OK");
					login.Close();
				}
			} finally {
				Global.patient = null;
				Unregister(Serial);
			}

			Assert.Equal(1, saved.Count);
			ScanClass scan = saved[0];
			Assert.Equal(Serial, scan.ScannerSerial);
			// The temperatures of the last pass's counts, the first and last dropped, neck first and
			// smoothed over seven samples.
			int reference = Convert.ToInt32(sent[1].Substring(12), 16), ambient = Convert.ToInt32(sent[2].Substring(10), 16);
			for (int side = 0; side < 2; side++) {
				List<float> t = sent.Skip(3).Select(l => Celsius(Convert.ToInt32(l.Substring(2 + side * 5, 4), 16), reference, ambient)).ToList();
				t = t.Skip(1).Take(t.Count - 2).Reverse().ToList();
				Assert.Equal(t.Count, scan.Data.GetLength(1));
				for (int j = 0; j < t.Count; j++) {
					float expected = (j < 3 || j >= t.Count - 3) ? t[j] : t.Skip(j - 3).Take(7).Average();
					Assert.Equal(expected, scan.Data[side, j], 2);
				}
			}
			Assert.InRange(scan.Data[0, 0], 30, 37);
			Assert.True(quickShown);
			Assert.Equal(1, savedAfterQuick);
		}

		/// <summary>
		/// The patient's record after Main loads the patient by its file number and the Scan button's
		/// viewer closes: the viewer goes to inViewer, a composite is kept as a scan and the other
		/// dialogs are answered.
		/// </summary>
		string[] RecordAfterTheScanButton(string fileNo, Func<ScanClass, string> label, Action<ViewScans, int> inViewer)
		{
			Register(false);
			string[] record = null;
			try {
				DialogDriver.InMain("owner", "secret1", main => {
					DialogDriver.Press(main, "btnLaodPatient");
					DialogDriver.Press(main, "btnScan");
					record = Global.patient.Scans.Select(label).ToArray();
				}, (f, n) => {
					if (f is ViewScans vs) inViewer(vs, n);
					else if (f is SaveComposite) DialogDriver.Click(f, "Scan");
					else if (!(f is C5Scan)) DialogDriver.Answer(f);
				}, () => fileNo);
			} finally {
				Unregister(Serial);
			}
			return record;
		}

		[Fact]
		public void AScanFromTheScanButtonIsSavedOnceRightAfterThePattern()
		{
			string fileNo = "PAT" + Environment.TickCount;
			ulong id = ViewerTests.Patient("Pattern", fileNo, ("pattern", 9, 9, true, true, 150), ("older", 2, 9, true, false, 150));
			// The viewer of the Scan button shows no scans: the trigger takes one, space saves it.
			string[] record = RecordAfterTheScanButton(fileNo, s => s.Pat ? "pattern" : s.Comment, (vs, n) => {
				if (n == 1) device.Press();
				else if (Global.newScans.Count == 1) {
					DialogDriver.Raise(vs, "OnKeyPress", new KeyPressEventArgs(' '));
					vs.Close();
				}
			});
			Assert.Equal(new[] { "pattern", "", "older" }, record);
			Assert.Equal(3, new PatientClass(id).Scans.Count);
		}

		[Fact]
		public void ACompositeKeptAsScanIsRecordedOnceBesideTheScanTakenAfterIt()
		{
			string fileNo = "CMP" + Environment.TickCount;
			ViewerTests.Patient("Composite", fileNo, ("older", 2, 9, true, false, 150));
			bool composed = false;
			// a scan saved with space, then M makes the composite and the trigger takes one more
			string[] record = RecordAfterTheScanButton(fileNo, s => s.Composite ? "composite" : s.Comment, (vs, n) => {
				if (n == 1) device.Press();
				else if (!composed && Global.newScans.Count == 1) {
					DialogDriver.Raise(vs, "OnKeyPress", new KeyPressEventArgs(' '));
					DialogDriver.Raise(vs, "OnKeyPress", new KeyPressEventArgs('m'));
					device.Press();
					composed = true;
				} else if (composed && Global.newScans.Count == 2) vs.Close();
			});
			Assert.Equal(new[] { "", "composite", "", "older" }, record);
		}

		[Fact]
		public void SerialScannerIsAddedAdjustedResetAndRemovedInSetup()
		{
			const uint added = 4242;
			int step = 0;
			string port = null;
			int adjusted = 0, reset = -1;
			bool adjustedCal = false, resetCal = true, removed = false;
			SerialScanner scanner = null;
			var wait = Stopwatch.StartNew();
			try {
				using (var login = new Login())
				using (new DialogDriver(forms => {
					Main main = forms.OfType<Main>().FirstOrDefault();
					if (main == null) return;
					if (Abort(forms, wait)) return;
					Setup setup = forms.OfType<Setup>().FirstOrDefault();
					AddEditSerialScanner add = forms.OfType<AddEditSerialScanner>().FirstOrDefault();
					AdjustCalibration adjust = forms.OfType<AdjustCalibration>().FirstOrDefault();
					Form box = forms.FirstOrDefault(f => f.Text == "Warning" || f.Text == "Confirmation");
					bool onSetup = setup != null && add == null && adjust == null && box == null;
					int index = Global.Scanners.FindIndex(s => s.Serial == added);
					switch (step) {
					case 0:
						ClickLater(main, Button(main, "Setup"));
						step = 1;
						break;
					case 1:
						if (onSetup) {
							DialogDriver.All(setup).OfType<TabControl>().First().SelectedTab = DialogDriver.Find<TabPage>(setup, "ScannersPage");
							ClickLater(setup, Button(setup, "Add Serial Scanner"));
							step = 2;
						}
						break;
					case 2:
						if (add != null) {
							add.nudSerial.Value = added;
							add.cbPort.SelectedItem = device.Port;
							DialogDriver.Click(add, "OK");
							step = 3;
						}
						break;
					case 3:
					case 7:
						// Adjust Calibration, first to warm it, then to reset it.
						if (onSetup && index >= 0) {
							port = (string)Registry.CurrentUser.OpenSubKey(ScannersKey + "\\" + added).GetValue("Port");
							ClickLater(setup, DialogDriver.Find<Button>(setup, "AdjustCalibration" + index));
							step++;
						}
						break;
					case 4:
					case 8:
						if (box?.Text == "Warning") {
							DialogDriver.Click(box, "OK");
							step++;
						}
						break;
					case 5:
					case 9:
						if (adjust != null) {
							DialogDriver.Press(adjust, step == 5 ? "btnWarm" : "btnReset");
							DialogDriver.Click(adjust, "OK");
							step++;
						}
						break;
					case 6:
					case 10:
						if (onSetup) {
							// Read back from the registry, as the program does when it starts.
							SerialScanner back = SerialScanner.LoadScanner(added);
							if (step == 6) {
								adjusted = back.os[1] - back.baseos[1];
								adjustedCal = back.AdjustedCal();
							} else {
								reset = back.os[1] - back.baseos[1];
								resetCal = back.AdjustedCal();
							}
							back.Dispose();
							if (step == 10) {
								// Open, as Setup opens the serial scanners when it opens again.
								Scanner.OpenSerialScanners();
								scanner = (SerialScanner)Global.Scanners[index];
								ClickLater(setup, DialogDriver.Find<Button>(setup, "btnRemove" + index));
							}
							step++;
						}
						break;
					case 11:
						if (box?.Text == "Confirmation") {
							DialogDriver.Click(box, "Yes");
							step = 12;
						}
						break;
					case 12:
						if (onSetup) {
							// The removed scanner's port is closed.
							removed = index < 0 && SerialScanner.LoadScanner(added) == null && !scanner.IsOpen;
							DialogDriver.Click(setup, "Cancel");
							step = 13;
						}
						break;
					case 13:
						if (setup == null) {
							DialogDriver.Item(main, "logoutToolStripMenuItem").PerformClick();
							step = 14;
						}
						break;
					}
				})) {
					login.Show();
					login.tbUserName.Text = "owner";
					login.tbPassword.Text = "secret1";
					DialogDriver.Click(login, "OK");
					login.Close();
				}
			} finally {
				Unregister(added);
			}
			Assert.Equal(device.Port, port);
			// Warmer raises the ambient offset by 10.
			Assert.Equal(10, adjusted);
			Assert.True(adjustedCal);
			Assert.Equal(0, reset);
			Assert.False(resetCal);
			Assert.True(removed);
		}

		[Fact]
		public void ALoginAfterALogoutListsEachScannerOnce()
		{
			Register(false);
			string title = null;
			uint[] serials = null;
			try {
				DialogDriver.InMain("owner", "secret1", main => { }, (f, n) => DialogDriver.Answer(f));
				DialogDriver.InMain("owner", "secret1", main => {
					title = main.Text;
					serials = Global.Scanners.Select(s => s.Serial).ToArray();
				}, (f, n) => DialogDriver.Answer(f));
			} finally {
				Unregister(Serial);
			}
			Assert.EndsWith(" Detected #4711 Closed ", title);
			// The HID scanner (serial 0) and the registered one.
			Assert.Equal(new uint[] { 0, Serial }, serials);
		}

		/// <summary>
		/// Takes an NCM reading from the stand-in: the first call presses the trigger, a later one
		/// clicks OK once that pass has been sent and the NCM waits for the trigger again.
		/// </summary>
		void Measure(NCM ncm, bool first)
		{
			if (first) {
				File.Delete(device.LastPassFile);
				device.Press();
			} else if (DialogDriver.Find<Control>(ncm, "btnOK").Enabled && File.Exists(device.LastPassFile) && DialogDriver.Find<Control>(ncm, "lStatus").Text.StartsWith("Press"))
				DialogDriver.Click(ncm, "OK");
		}

		[Fact]
		public void FossaIsTheDifferenceOfTheLastSampleAndNothingMeasuredIsNaN()
		{
			Register(true);
			bool peakHold = Global.Settings.NCMPeakHold;
			Global.Settings.NCMPeakHold = false;
			try {
				NCM ncm = new NCM(true, false);
				bool pressed = false;
				var wait = Stopwatch.StartNew();
				using (new DialogDriver(forms => {
					if (!forms.Contains(ncm)) return;
					if (wait.Elapsed.TotalSeconds > 30) ncm.Close();
					Measure(ncm, !pressed);
					pressed = true;
				})) {
					Assert.Equal(DialogResult.OK, ncm.ShowDialog());
				}
				string[] sent = File.ReadAllLines(device.LastPassFile);
				int reference = Convert.ToInt32(sent[1].Substring(12), 16), ambient = Convert.ToInt32(sent[2].Substring(10), 16);
				string last = sent.Last();
				float left = Celsius(Convert.ToInt32(last.Substring(2, 4), 16), reference, ambient);
				float right = Celsius(Convert.ToInt32(last.Substring(7, 4), 16), reference, ambient);
				Assert.Equal(left - right, ncm.Delta, 3);
				Assert.Equal(Serial, ncm.ScannerSerial);

				NCM mct = new NCM(false, true);
				using (new DialogDriver(forms => { if (forms.Contains(mct)) DialogDriver.Click(mct, "Cancel"); })) {
					mct.ShowDialog();
				}
				Assert.True(float.IsNaN(mct.Delta));
			} finally {
				Global.Settings.NCMPeakHold = peakHold;
				Unregister(Serial);
			}
		}

		[Fact]
		public void AFossaSavedFromTheHomeScreenThroughTheEditDialogStaysAPreRecord()
		{
			string fileNo = "FOS" + Environment.TickCount;
			ulong id = ViewerTests.Patient("Fossa", fileNo);
			Register(false);
			Global.SaveModes saveMode = Global.Settings.SaveMode;
			try {
				DialogDriver.InMain("owner", "secret1", main => {
					Global.Settings.SaveMode = Global.SaveModes.SaveAndAskForComment;
					Global.Settings.NCMPeakHold = false;
					DialogDriver.Press(main, "btnLaodPatient");
					DialogDriver.Press(main, "btnFossa");
				}, (f, n) => {
					if (f is NCM ncm) Measure(ncm, n == 1);
					else DialogDriver.Answer(f);
				}, () => fileNo);
			} finally {
				Global.Settings.SaveMode = saveMode;
				Unregister(Serial);
			}
			ScanClass fossa = new PatientClass(id).Scans.Single();
			Assert.False(float.IsNaN(fossa.Fossa));
			Assert.True(fossa.Pre);
		}

		[Fact]
		public void SampleLinesOfTheWrongLengthAreSkippedAndTenBadOnesGiveOneMessage()
		{
			Register(true);
			try {
				IEnumerable<string> good = Enumerable.Repeat(Sample(0x0E00, 0x0E10), 10);
				var pass = Header.Concat(good).Concat(new[] { ", 0E00 0E1", ", 0E00  0E10" })
					.Concat(Enumerable.Repeat(", 0E00 0EXX", 10)).Concat(good);
				C5Scan scan = Scan(C5Scan.ScanTypes.Normal, out int messages, pass);
				Assert.Equal(DialogResult.OK, scan.DialogResult);
				Assert.Equal(1, messages);
				// 20 good samples, the first and last dropped.
				Assert.Equal(18, scan.scan.Data.GetLength(1));

				scan = Scan(C5Scan.ScanTypes.Normal, out messages, Header.Concat(Enumerable.Repeat(Sample(0x0E00, 0x0E10), 6)));
				Assert.Equal(DialogResult.Cancel, scan.DialogResult);
				Assert.Null(scan.scan);
			} finally {
				Unregister(Serial);
			}
		}

		[Fact]
		public void InfantPartTwoStopsAtTheLengthOfPartOne()
		{
			Register(true);
			try {
				// Infant scans read the left sensor only: part 1 fills the right side, part 2 the left.
				C5Scan scan = Scan(C5Scan.ScanTypes.InfantPart1, out _,
					Header.Concat(Enumerable.Repeat(Sample(0x0E00, 0x0100), 30)),
					Header.Concat(Enumerable.Repeat(Sample(0x0E80, 0x0100), 50)));
				Assert.Equal(DialogResult.OK, scan.DialogResult);
				Assert.Equal(28, scan.scan.Data.GetLength(1));
				Assert.Equal(Celsius(0x0E80, 0x0800, 0x0A4B), scan.scan.Data[0, 10], 3);
				Assert.Equal(Celsius(0x0E00, 0x0800, 0x0A4B), scan.scan.Data[1, 10], 3);
			} finally {
				Unregister(Serial);
			}
		}

		[Fact]
		public void DrawScanReturnsTheAreaOfALineViewAndOfABarView()
		{
			var scan = new ScanClass { Data = new float[2, 300] };
			for (int i = 0; i < 300; i++) {
				scan.Data[0, i] = 33 + i / 300f;
				scan.Data[1, i] = 33.5f;
			}
			using (var bitmap = new Bitmap(600, 800))
			using (Graphics g = Graphics.FromImage(bitmap)) {
				Assert.Equal(0, scan.DrawScan(ViewType.Delta, Pens.White, g, 0, 10, 20, 300, 400, true, false, false, 0, 0, true, false, 1f, out RectangleF line));
				Assert.Equal(new RectangleF(10, 20, 300, 400), line);
				// A bar view keeps the spine's proportions below its legend, centred across the width.
				float legend = scan.DrawScan(ViewType.BarDelta, Pens.White, g, 0, 10, 20, 300, 400, false, false, false, 10, 300, true, true, 1f, out RectangleF bars);
				Assert.True(legend > 0);
				Assert.Equal(20 + legend, bars.Y, 3);
				Assert.Equal(300, bars.Width, 3);
				Assert.True(bars.Bottom <= 420);
				Assert.Equal(10 + (300 - bars.Width) / 2, bars.X, 3);
			}
		}
	}
}
