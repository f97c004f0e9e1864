/*
 * Holds the program's shared state and its settings, and saves and loads that state. The settings
 * come from the server through R when Screening is off, and from the registry and a local SQLite
 * database when it is on. LoadSettings reads the registry-only values first, then clinic and
 * display settings, then calls LoadROMSettings and the calibration loader. SaveSettings,
 * SaveRelative and SaveBreaks write back the same way, and the server path also mirrors values
 * into the registry through SaveReg so a later screening session can read them. Further helpers
 * convert units, format strings, restore window positions and render forms or print documents to
 * image files.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Text;
using System.Media;
using System.Security.Cryptography;
using System.Text.Json;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Printing;
using Microsoft.Toolkit.Uwp.Notifications;

#pragma warning disable 414

namespace Ralmetra {
	/// <summary>
	/// A static hub whose fields are read and written directly by the rest of the program. Nothing
	/// here locks or synchronises, so every caller shares the same instances: the current patient,
	/// the scan lists and the Settings values.
	/// </summary>
	public static class Global {
		/// <summary>
		/// Ends in a backslash because the other paths are built by plain string concatenation
		/// rather than Path.Combine. SpecialFolderOption.Create makes the local application data
		/// folder exist, but not this subfolder, which ScannerLog creates on demand.
		/// </summary>
		public static readonly string localDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Ralmetra Cloud\\");
		public static readonly string localDBPath = localDataPath + "TC.data";
		/// <summary>
		/// ScannerLog appends here and rolls the file over to this name with "old" appended once it
		/// passes one megabyte.
		/// </summary>
		private static readonly string logPath = localDataPath + "comm.log";
		private static readonly string log22convertPath = localDataPath + "22Convert.log";
        /// <summary>
        /// A folder path with a trailing separator, built on localDataPath like the files above.
        /// </summary>
        public static readonly string romMediaPath = localDataPath + "ROMMedia\\";

		public const string beta = "Beta1";
		public const string PHP = "/TC/TC25Beta1.php";
		public const string Server = "cloud.example";
		public const string ROMMedia = "/TC/ROMMedia/";
		public const string ErrorMessageServer = "Ralmetra Server";
		public const string sc42 = "SECRET_PLACEHOLDER";
        /// <summary>
        /// Each player wraps an embedded resource stream. They are built the first time any member
        /// of this nested class is touched, and are shared after that.
        /// </summary>
        public static class Sounds {
            public static SoundPlayer recoupSound = new SoundPlayer(Properties.Resources.recoup);
            public static SoundPlayer beepSound = new SoundPlayer(Properties.Resources.strtscan);
            public static SoundPlayer beepSound2 = new SoundPlayer(Properties.Resources.strtscan2);
            public static SoundPlayer ROMBeep = new SoundPlayer(Properties.Resources.ROMbeep);
            public static SoundPlayer ROMZero = new SoundPlayer(Properties.Resources.ROMzero);
            public static SoundPlayer ROMError = new SoundPlayer(Properties.Resources.ROMerror);
        }
        /// <summary>
        /// When true, SaveBreaks, SaveReg, SaveRelative and SaveSettings return without writing
        /// anything. LoadSettings still runs normally.
        /// </summary>
        public static bool Demo = false;

        public static FontConverter fc = new FontConverter();
        public static float lastVoltage = float.NaN;
        public static Tytron22ImportReportData T22 = null;
		public static List<ScanClass> newScans = new List<ScanClass>();
		public static List<Scanner> Scanners = new List<Scanner>();
		public static PatientClass patient;

		/// <summary>
		/// Chooses the storage path. When false, settings, ROM tables and breaks go to and from the
		/// server through R. When true, they use the registry and the local SQLite tables instead.
		/// </summary>
		public static bool Screening = false;
		public static bool Tytron22Upload = false;
		public static string Tytron22DBPath = "";
		public static Screen ScanScreen = Screen.PrimaryScreen;

        /// <summary>
        /// Values here are filled by LoadSettings and LoadROMSettings and written back by
        /// SaveSettings and SaveReg. Field initialisers are only the values in use before the first
        /// load, and the registry path supplies its own defaults.
        /// </summary>
        public static class Settings {
			public static Image Logo;
			public static string CalibratePort;
            public static Image AltSpine;

            /// <summary>
            /// Plain values held for the process. Nothing in this class reads or writes them.
            /// </summary>
            public static class cmdLine {
                public static bool pic = false;
                public static bool newData = false;
                public static string firstName = "";
                public static string lastName = "";
                public static string idNumber = "";
                public static string savePath = "";
            }

			public static string RecoupSortColumn;
            public static SortOrder RecoupSortOrder;
			public static bool DoubleEscape;
			public static bool ScanNCM;
			public static bool ScanChart;
			public static bool ScanSideBySide;
            public static ulong ClinicID;
            public static string ClinicName;
            public static string ClinicAddress1;
            public static string ClinicAddress2;
			public static ulong LogoID = 0;
            public static ulong UserID;
            public static string DisplayName;
			public static ulong Level;
            public static bool ShowRecoup;
            public static bool RecoupInitials;
            public static bool RecoupIDs;
            public static Color ColorPattern;
            public static Color ColorPre;
            public static Color ColorPost;
            public static Color ColorPreWhenPost;
			public static Color ColorComposite;
			public static Color ColorNormal;
			/// <summary>
			/// Starts as the user's documents folder. The registry copy replaces it on load, and
			/// SavePrintToImage updates it to the last folder the user chose.
			/// </summary>
			public static string ImageSaveLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			public static bool ColorNCM = false;
			public static Color ColorPatternPrint;
			public static Color ColorPrePrint;
			public static Color ColorPostPrint;
			public static Color ColorPreWhenPostPrint;
			public static Color ColorCompositePrint;
			public static Color ColorNormalPrint;
			public static string ROMSchemaVersion = "";
			public static string ROMPrec = "0";
			public static float LineGraphWidth;
			public static float LineGraphWidthPrint;
            public static bool PiercePattern = false;
			public static bool DistanceOnScan = false;
			public static bool ScanDistanceBeep = true;
			public static bool DailyPrePost = true;
			public static bool DailySincePost = true;
			public static bool FirstNameSearch = false;
			public static bool HistoryFC = true;
			public static bool DTLines = false;
			public static string LabelF = "FS";
			public static string LabelC = "CS";
			public static bool ScanDistance = true;
			public static int ScanDistanceHeight = 50;
			public static bool KeepAllLocalSyncs = false;
			public static ushort ScansToShow;
			public static TextRenderingHint textRender = TextRenderingHint.AntiAlias;
            public static ushort RecoupSuites = 0;
			public static int RecoupCheckInterval;
			public static int RecoupIdx = 0;
            public static string CustomRecoupSound = "";
			/// <summary>
			/// DeltaDT is the working flag, and PermDeltaDT is the stored value. Loading sets both
			/// to the same value, but SaveSettings and SaveReg write DeltaDT, so a working change
			/// made before a save becomes the stored value.
			/// </summary>
			public static bool DeltaDT;
			public static bool PermDeltaDT;
			public static bool DeltaDTLines;
			public static Color ColorBarGraphDeltaNormal;
			public static Color ColorBarGraphDeltaMild;
			public static Color ColorBarGraphDeltaModerate;
			public static Color ColorBarGraphDeltaSevere;
			public static Color ColorBarGraphDT;
			public static bool Show00Bars;
			public static SaveModes SaveMode;
			public static bool Sound;
			public static string WordBarGraphNormal;
			public static string WordBarGraphMild;
			public static string WordBarGraphModerate;
			public static string WordBarGraphSevere;
			public static string WordBarGraphDelta;
			public static string WordBarGraphDT;
			public static bool YoungbloodArea;
			public static bool PermYoungbloodArea;
			public static ViewType HomeScreenView;
			public static bool ScanStats;
			public static bool Logging;
			public static bool ShowStats;
			public static bool NCMTones;
			public static bool NCMPeakHold;
			public static string EmailServer;
			public static int EmailPort;
			public static string EmailUserName;
			public static string EmailPassword;
			public static string EmailSubject;
			public static string EmailBody;
            /// <summary>
            /// These readonly colours pass through GetColor, which forces alpha to 255; a bare
            /// 24-bit literal would otherwise give a fully transparent colour.
            /// </summary>
            public static readonly Color ColorCenterLine = GetColor(0x0000FF);
			public static readonly Color ColorOtherLines = GetColor(0xD3D3D3);
			public static readonly Color ColorOtherDTLines = GetColor(0x3F3F3F);
			public static readonly Color ColorCenterLineScanning = GetColor(0x0000FF);
			public static readonly Color ColorOtherLinesScanning = GetColor(0x000000);
			public static Color ColorOffScale = Color.Purple;
			public static Color ColorOffScalePrint = Color.Purple;
			/// <summary>
			/// Exactly ten entries, matching the fixed ten-step loops in LoadSettings, SaveReg and
			/// SaveSettings. Resizing the array means changing all of them, and the server field
			/// list too.
			/// </summary>
			public static Color[] ColorOverlay = new Color[10];
            public static Color[] ColorOverlayPrint = new Color[10];
			public static readonly Color ColorHistorySelectF = GetColor(0xFF00FF);
            public static readonly Color ColorHistorySelectC = GetColor(0x00FFFF);
			public static readonly Color ColorHistoryBorderF = GetColor(0xFF0000);
			public static readonly Color ColorHistoryBorderC = GetColor(0x0000FF);
			public static readonly Color ColorHistoryBackgroundF = GetColor(0x000000);
			public static readonly Color ColorHistoryBackgroundC = GetColor(0x000000);
			public static readonly Color ColorHistorySelectedBackgroundF = GetColor(0x404040);
			public static readonly Color ColorHistorySelectedBackgroundC = GetColor(0x404040);
			public static readonly Color ColorLineGraphEdges = GetColor(0xC0C0C0);
			public static readonly Color ColorRecoupEmpty = GetColor(0x00FF00);
			public static readonly Color ColorRecoupFilled = GetColor(0xFF00FF);
			public static readonly Color[] ColorRecoupWarn = { GetColor(0xFF0000), GetColor(0xFFFF00) };
			public static Brush BrushOverlaySelected = new SolidBrush(Color.FromArgb(255, 128, 0, 128));
			/// <summary>
			/// Row 0 holds the "Cold" brushes and row 1 the "Hot" brushes, following the value
			/// names used on load and save. SaveReg and SaveSettings cast each entry to SolidBrush,
			/// so any other brush type placed here makes those saves throw.
			/// </summary>
			public static Brush[,] ColorDeltaDT = new Brush[2,5];
			/// <summary>
			/// Index 0 of each row is always set to 0 on load and is never saved. Indexes 1 to 4
			/// default to i × 0.2, so a fresh row reads 0, 0.2, 0.4, 0.6, 0.8.
			/// </summary>
			public static float[,] LevelDeltaDT = new float[2,5];
			public static int HomeScreenRows = 2;
			public static int HomeScreenColumns = 5;
			public static int PrintHistoryRows = 2;
			public static int PrintHistoryColumns = 5;
			public static Color ColorBreakLines = Color.White;
			public static Color ColorBreakLinesPrint = Color.Black;
			public static int PrintoutComentLines = 6;
			public static float CervicalZoomFactor = 0.21276596f;


            public static bool AltSound = false;

			public static bool NarrativeDefault = false;
			/// <summary>
			/// DTMin and DTMax are the working range. DTMinSet and DTMaxSet are what gets saved,
			/// and loading copies the Set values into the working pair.
			/// </summary>
			public static float DTMin = 30;
			public static float DTMax = 38;
			public static float DTMinSet = 30;
			public static float DTMaxSet = 38;
			public static bool CenterBarGraph = false;
			public static bool SI = false;
			/// <summary>
			/// Four entries, indexed 0 to 3, matching the server fields recoupTime1 to recoupTime4.
			/// The server load falls back to these same numbers when a field is missing.
			/// </summary>
			public static ushort[] RecoupTimes = { 15, 20, 30, 45 };

			public static bool ClipOnOverlay = false;
			public static float HighlightLow = 33f;
            public static float HighlightHigh = 35f;
            public static int HighlightAlpha = 47;
            /// <summary>
            /// Seven levels against eight colours, so there is one more colour than there are
            /// levels.
            /// </summary>
            public static double[] PearsonLevels = { 1, .8, .4, 0, -.4, -.8, -1 };
			public static Color[] PearsonColors = { Color.White, Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Purple, Color.Black };
			public static int PearsonAlpha = 47;

			/// <summary>
			/// Kept as decimal. SaveRelative formats both values with R.USStyle before sending
			/// them.
			/// </summary>
			public static decimal Relative1 = (decimal)0.01;
			public static decimal Relative0 = (decimal)0.1;
            public static RalmetraStats.StatType StatType = RalmetraStats.StatType.AbsoluteSlope;
			public static byte EmailDefault = 0;

			/// <summary>
			/// In-memory ROM tables rebuilt by LoadROMSettings. The dictionaries are keyed by ID,
			/// so a duplicate ID in the source rows makes Add throw during loading.
			/// </summary>
			public static Dictionary<int, ROM_P_D> ROM_P_Ds = new Dictionary<int, ROM_P_D>();
			public static Dictionary<short, ROM_T_D> ROM_T_Ds = new Dictionary<short, ROM_T_D>();
			public static List<ROM_P_T> ROM_P_Ts = new List<ROM_P_T>();
			public static Dictionary<sbyte, ROM_G> ROM_Gs = new Dictionary<sbyte, ROM_G>();
			public static List<ROM_T_N> ROM_T_Ns = new List<ROM_T_N>();
			public static List<ROM_C_P> ROM_C_Ps = new List<ROM_C_P>();
			public static bool ROMSingleTestDefault = true;
			public static Font DetailFont = new Font("Microsoft Sans Serif", 8.25f);
			public static bool ROMShowAllTests = false;
			public static bool ShowLines = true;
            public static bool AutoFossa = false;
            public static bool DoReSync = false;
		}

		public static Bitmap fSpineHistory;
		public static Bitmap cSpineHistory;

        /// <summary>
        /// DoubleBuffered is a protected property on Control, so it is set through reflection with
        /// NonPublic binding. The recursive calls omit the last argument, so the default of true
        /// carries the change down the whole control tree whenever the first call recurses.
        /// </summary>
        public static void SetDoubleBuffer(Control dgv, bool DoubleBuffered, bool Recursive = true) {
            typeof(Control).InvokeMember(
                "DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                null, dgv, new object[] { DoubleBuffered });
            if (Recursive)
                foreach (Control c in dgv.Controls)
                    SetDoubleBuffer(c, DoubleBuffered);
        }

		/// <summary>
		/// Clamps into the control's range before assigning, because assigning an out-of-range
		/// Value throws. For example, with Minimum 0 and Maximum 10, a value of 12 sets and returns
		/// 10, and −3 gives 0.
		/// </summary>
		public static decimal SetNudValue(NumericUpDown nud, decimal val) {
			nud.Value = Math.Max(Math.Min(val, nud.Maximum), nud.Minimum);
			return nud.Value;
		}

		/// <summary>
		/// The registry value ServerAddress (for example http://127.0.0.1:8420), when set, takes the
		/// place of the scheme, host and port of the code's own server addresses.
		/// </summary>
		public static string ServerUrl(string url) {
			// Read from the registry on every call, so a change takes effect without a restart.
			string address = Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Ralmetra", "ServerAddress", null) as string;
			return string.IsNullOrEmpty(address) ? url : address.TrimEnd('/') + new Uri(url).PathAndQuery;
		}

		/// <summary>
		/// Opens a web address in the browser. Under Mono, Process.Start throws for any address,
		/// so there the address is handed to xdg-open.
		/// </summary>
		public static void OpenUrl(string url) {
			// A runtime type named Mono.Runtime exists only under Mono, so a non-null result
			// selects the xdg-open branch. The URL is wrapped in quotes so it reaches xdg-open as
			// one argument.
			if (Type.GetType("Mono.Runtime") != null) {
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
			} else {
				System.Diagnostics.Process.Start(url);
			}
		}

		public static string GetVersion(bool expanded = false) {
			if (expanded) {
				Version Vx = Assembly.GetExecutingAssembly().GetName().Version;
				Version Vr = new Version(Vx.Major, Vx.Minor, Vx.Build, Vx.Revision + 1);
				return Vr.ToString();
			}
			else
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		/// <summary>
		/// Produces a four-character uppercase hex string taken from the MD5 hash of the number's
		/// decimal text.
		/// </summary>
		public static string Hash(ulong i) {
            MD5 md5 = MD5.Create();
            byte[] byteHash = md5.ComputeHash(Encoding.ASCII.GetBytes(i.ToString()));//hash that integer
            // Takes the low nibble of hash byte 2, both nibbles of byte 3 and the high nibble of
            // byte 4. If those bytes were A7, 3C and 5E, the result would be "73C5". Changing this
            // selection changes every derived value.
            return byteHash[2].ToString("X2")[1] + byteHash[3].ToString("X2") + byteHash[4].ToString("X2")[0];
        }

        /// <summary>
        /// A CSV field: a value holding a comma, quote or line break is quoted, its quotes doubled,
        /// so it stays one field.
        /// </summary>
        public static string CsvField(string value) =>
            value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";

        /// <summary>
        /// The five view types listed here count as line views; every other ViewType returns false.
        /// </summary>
        public static bool IsLines(ViewType VT) {
			return VT == ViewType.Delta || VT == ViewType.Left || VT == ViewType.Right || VT == ViewType.Cervical || VT == ViewType.DT;
		}

		/// <summary>
		/// Color.FromArgb(int) reads the top byte as alpha, so a 24-bit RGB value alone would be
		/// transparent. Wrapping it forces alpha to 255. SaveSettings masks colours with 0xFFFFFF
		/// before sending, and this method restores opacity when they are read back.
		/// </summary>
		public static Color GetColor(int color) {
			return Color.FromArgb(0xff, Color.FromArgb(color));
		}

        /// <summary>
        /// Appends one line per call straight to the file, with no buffering and no Logging check.
        /// </summary>
        public static void UploadLog(string s) {
            File.AppendAllText(log22convertPath, s + Environment.NewLine);
        }

        /// <summary>
        /// Holds text until it passes eight kilobytes or a flush is requested. Text still in the
        /// buffer when the process ends is never written.
        /// </summary>
        static string LogBuffer = "";
        /// <summary>
        /// Does nothing at all while Settings.Logging is false; text passed in then is dropped
        /// rather than buffered.
        /// </summary>
        public static void ScannerLog(string s, bool flush = false) {
			if (Settings.Logging) {
				LogBuffer += s;
				// Writes once the buffer exceeds 8192 characters, or on any flush, even an empty
				// one.
				if (LogBuffer.Length > 1024 * 8 || flush) {
					if (!Directory.Exists(Path.GetDirectoryName(logPath)))
						Directory.CreateDirectory(Path.GetDirectoryName(logPath));
					File.AppendAllText(logPath, LogBuffer);
					LogBuffer = "";
					// Rotation runs after the append: the old backup is deleted, then the current
					// log is renamed to that backup name, so a fresh file starts on the next
					// write. File.Delete does not throw when the backup is missing.
					if (new FileInfo(logPath).Length > 1024 * 1024)
					{
						File.Delete(logPath + "old");
						File.Move(logPath, logPath + "old");
					}
				}
			}
        }

		/// <summary>
		/// Saves the breaks of the current patient held in the patient field.
		/// </summary>
		public static void SaveBreaks() {
			SaveBreaks(patient);
		}

		/// <summary>
		/// The server path hands the breaks to R. The screening path replaces the patient's local
		/// rows. Demo mode skips both.
		/// </summary>
		public static void SaveBreaks(PatientClass Pat) {
			if (!Demo) {
                if (!Screening) {
                    R.SaveBreaks(Pat.PatID, Pat.Breaks);
                } else {
                    // Deletes every stored row for the patient first, so the inserts below leave
                    // exactly the current breaks with no duplicates.
                    DBHelper.SQLite.CommandText = "DELETE FROM breaks WHERE patID=@patID";
                    DBHelper.SQLite.ParametersClear();
                    DBHelper.SQLite.ParametersAddWithValue("patID", Pat.PatID);
                    DBHelper.SQLite.ExecuteNonQuery();

                    // CommandText is set once before the loops, and only the parameters change per
                    // row. Each row carries local=1.
                    DBHelper.SQLite.CommandText = "INSERT INTO breaks (patID, location, graph, local) VALUES (@patID,@location,@graph,1)";
                    // Walks three break lists, graph 0 to 2, so Pat.Breaks must hold at least
                    // three lists. Each list entry becomes one row whose graph column is the list
                    // index.
                    for (int V = 0; V < 3; V++) {
                        for (int i = 0; i < Pat.Breaks[V].Count; i++) {
                            DBHelper.SQLite.ParametersClear();
                            DBHelper.SQLite.ParametersAddWithValue("patID", Pat.PatID);
                            DBHelper.SQLite.ParametersAddWithValue("location", Pat.Breaks[V][i]);
                            DBHelper.SQLite.ParametersAddWithValue("graph", V);
                            DBHelper.SQLite.ExecuteNonQuery();
                            DBHelper.SQLite.ParametersClear();
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Temperatures are held in Celsius. In SI mode the value is formatted as is. Otherwise a
		/// relative value, which is a difference, is only scaled by 9/5, while an absolute value
		/// also gets 32 added. For example, 35 gives "95.00", and a relative 1.5 gives "2.70".
		/// </summary>
		public static string TempStr(float T, bool Relative, string Format) {
			if (Settings.SI)
				return T.ToString(Format);
			else if (Relative)
				return (T * 9 / 5).ToString(Format);
			else
				return (T * 9 / 5 + 32).ToString(Format);
		}

		/// <summary>
		/// The same conversion as the overload above, optionally followed by °C or °F. The defaults
		/// give a relative two-decimal value with units.
		/// </summary>
		public static string TempStr(float T, bool Relative = true, string Format = "0.00", bool Units = true) {
			// NaN returns only the unit symbol, or an empty string when Units is false, so no
			// "NaN" text reaches the screen.
			if (Single.IsNaN(T))
				if (Units)
					if (Settings.SI)
						return "°C";
					else
						return "°F";
				else
					return "";
			// Example: T = 36 with Relative false and English units gives 36 × 9 / 5 + 32 = 96.8,
			// shown as "96.80°F".
			if (Units) {
				if (Settings.SI)
					return T.ToString(Format) + "°C";
				else if (Relative)
					return (T * 9 / 5).ToString(Format) + "°F";
				else
					return (T * 9 / 5 + 32).ToString(Format) + "°F";
			}
			if (Settings.SI)
				return T.ToString(Format);
			else if (Relative)
				return (T * 9 / 5).ToString(Format);
			else
				return (T * 9 / 5 + 32).ToString(Format);
		}

		/// <summary>
		/// The single-argument form formats to one decimal with units. The two-argument form omits
		/// units. Input is in centimetres.
		/// </summary>
		public static string DistStr(float D) => DistStr(D, "0.0", true);
		public static string DistStr(float D, string Format) => DistStr(D, Format, false);
		/// <summary>
		/// English output divides by 2.54 in double precision. For example, 5.08 gives "2.0in" with
		/// the default format, while SI output shows "5.1cm".
		/// </summary>
		public static string DistStr(float D, string Format, bool Units) {
			if (Units) {
				if (Settings.SI)
					return D.ToString(Format) + "cm";
				else
					return (D / 2.54).ToString(Format) + "in";
			}
			if (Settings.SI)
				return D.ToString(Format);
			else
				return (D / 2.54).ToString(Format);
		}

		/// <summary>
		/// A fixed 6.4 counts per centimetre, so 10 cm is 64 counts. CountToCm below is its exact
		/// inverse.
		/// </summary>
		public static float CmToCount(float cm) {
			return cm * 6.4f;
		}

		public static float CountToCm(float cnt) {
			return cnt / 6.4f;
		}

		/// <summary>
		/// Linear search of the current patient's ROM results by ID. Returns null when none match,
		/// and throws if patient is null.
		/// </summary>
		public static ROMProcedureResult GetROMProcedureResult(long RPRID) {
            for (int i = 0; i < patient.ROMResults.Count; i++) {
                if (patient.ROMResults[i].procedureResultsID == RPRID) {
                    return patient.ROMResults[i];
                }
			}
			return null;
		}

		/// <summary>
		/// Collects, in ROM_P_Ts order, every test of the procedure. When guidelineID is zero or
		/// more, it also fills one normals pair per test. The return value is false if any test
		/// lacks a normal for that guideline.
		/// </summary>
		public static bool GetROMTests(short procedureID, sbyte guidelineID, out List<ROM_T_D> tests, out List<float[]> normals) {
			tests = new List<ROM_T_D>();
            normals = new List<float[]>();
            bool found = true;

			// The test order follows the list order: server row order after a fresh download, or
			// orderNo order after a local load.
			for (int i = 0; i < Settings.ROM_P_Ts.Count; i++) {
				if (Settings.ROM_P_Ts[i].procedureID == procedureID) {
					// The dictionary indexer throws KeyNotFoundException when a procedure lists a
					// test ID that is missing from ROM_T_Ds.
					tests.Add(Settings.ROM_T_Ds[Settings.ROM_P_Ts[i].testID]);
					// A negative guidelineID means no guideline: normals stays empty and the
					// method returns true.
					if (guidelineID >= 0) {
						float[] parts = new[] { float.NaN, float.NaN };
						bool fND = false;
						// The loop stops at the first matching row. A test without a normal keeps
						// NaN for both parts but still gets its entry, so normals stays
						// index-aligned with tests.
						for (int j = 0; j < Settings.ROM_T_Ns.Count && !fND; j++) {
							if (Settings.ROM_T_Ns[j].testID == Settings.ROM_P_Ts[i].testID && Settings.ROM_T_Ns[j].guidelineID == guidelineID) {
								parts[0] = Settings.ROM_T_Ns[j].part1;
								parts[1] = Settings.ROM_T_Ns[j].part2;
								fND = true;
							}
						}
						// A single missing normal turns the result false, while the remaining
						// tests are still gathered.
						found &= fND;
						normals.Add(parts);
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Mirrors the current settings into the current user's registry key so the screening path
		/// of LoadSettings can read them.
		/// </summary>
		private static void SaveReg() {
			if (!Demo) {
				// SetValue picks the registry kind from the runtime type. int values become
				// DWORDs, which LoadSettings reads back with (int) casts. bool, float, ushort,
				// byte and decimal values are stored as strings, which the load reads back with
				// Parse.
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra")) {
					key.SetValue("clinicName", Settings.ClinicName);
					key.SetValue("address1", Settings.ClinicAddress1);
					key.SetValue("address2", Settings.ClinicAddress2);
					key.SetValue("colorPattern", ColorTranslator.ToHtml(Settings.ColorPattern));
					key.SetValue("colorPre", ColorTranslator.ToHtml(Settings.ColorPre));
					key.SetValue("colorPreWhenPost", ColorTranslator.ToHtml(Settings.ColorPreWhenPost));
					key.SetValue("colorPost", ColorTranslator.ToHtml(Settings.ColorPost));
					key.SetValue("colorComposite", ColorTranslator.ToHtml(Settings.ColorComposite));
					key.SetValue("colorNormal", ColorTranslator.ToHtml(Settings.ColorNormal));
                    key.SetValue("colorPatternPrint", ColorTranslator.ToHtml(Settings.ColorPatternPrint));
                    key.SetValue("colorPrePrint", ColorTranslator.ToHtml(Settings.ColorPrePrint));
                    key.SetValue("colorPreWhenPostPrint", ColorTranslator.ToHtml(Settings.ColorPreWhenPostPrint));
                    key.SetValue("colorPostPrint", ColorTranslator.ToHtml(Settings.ColorPostPrint));
                    key.SetValue("colorCompositePrint", ColorTranslator.ToHtml(Settings.ColorCompositePrint));
                    key.SetValue("colorNormalPrint", ColorTranslator.ToHtml(Settings.ColorNormalPrint));
                    // Ten overlay pairs, screen and print, written as HTML colour strings. This
                    // matches the ten defaults in the registry read.
                    for (int i = 0; i < 10; i++)
					{
                        key.SetValue(string.Format("colorOverlay{0}", i), ColorTranslator.ToHtml(Settings.ColorOverlay[i]));
                        key.SetValue(string.Format("colorOverlay{0}Print", i), ColorTranslator.ToHtml(Settings.ColorOverlayPrint[i]));
                    }

					key.SetValue("lineGraphWidth", Settings.LineGraphWidth);
					key.SetValue("lineGraphWidthPrint", Settings.LineGraphWidthPrint);
					key.SetValue("piercePattern", Settings.PiercePattern);
					key.SetValue("dTLines", Settings.DTLines);
					// ushort is stored as a string, which is why the registry read of scansToShow
					// also accepts a string.
					key.SetValue("scansToShow", Settings.ScansToShow);
					for (int i = 0; i < 5; i++)
					{
						key.SetValue(string.Format("colorDeltaDTCold{0}", i), ColorTranslator.ToHtml(((SolidBrush)Settings.ColorDeltaDT[0, i]).Color));
						key.SetValue(string.Format("colorDeltaDTHot{0}", i), ColorTranslator.ToHtml(((SolidBrush)Settings.ColorDeltaDT[1, i]).Color));
						// Index 0 levels are skipped because loading always sets them to 0.
						if(i > 0)
						{
							key.SetValue(string.Format("levelDeltaDTCold{0}", i), Settings.LevelDeltaDT[0, i]);
							key.SetValue(string.Format("levelDeltaDTHot{0}", i), Settings.LevelDeltaDT[1, i]);
						}
					}
					key.SetValue("deltaDT", Settings.DeltaDT);
					key.SetValue("deltaDTLines", Settings.DeltaDTLines);
					key.SetValue("colorBarGraphDeltaNormal", ColorTranslator.ToHtml(Settings.ColorBarGraphDeltaNormal));
					key.SetValue("colorBarGraphDeltaMild", ColorTranslator.ToHtml(Settings.ColorBarGraphDeltaMild));
					key.SetValue("colorBarGraphDeltaModerate", ColorTranslator.ToHtml(Settings.ColorBarGraphDeltaModerate));
					key.SetValue("colorBarGraphDeltaSevere", ColorTranslator.ToHtml(Settings.ColorBarGraphDeltaSevere));
					key.SetValue("colorBarGraphDT", ColorTranslator.ToHtml(Settings.ColorBarGraphDT));
					key.SetValue("show00Bars", Settings.Show00Bars);
					// Stored as the byte's string form, which Byte.Parse reads back.
					key.SetValue("saveMode", (byte)Settings.SaveMode);
					key.SetValue("colorBreakLines", ColorTranslator.ToHtml(Settings.ColorBreakLines));
					key.SetValue("sound", Settings.Sound);
					key.SetValue("wordBarGraphNormal", Settings.WordBarGraphNormal);
					key.SetValue("wordBarGraphMild", Settings.WordBarGraphMild);
					key.SetValue("wordBarGraphModerate", Settings.WordBarGraphModerate);
					key.SetValue("wordBarGraphSevere", Settings.WordBarGraphSevere);
					key.SetValue("wordBarGraphDelta", Settings.WordBarGraphDelta);
					key.SetValue("wordBarGraphDT", Settings.WordBarGraphDT);
					key.SetValue("centerBarGraph", Settings.CenterBarGraph);
					// Saved inverted as englishUnits; LoadSettings inverts it back into SI.
					key.SetValue("englishUnits", !Settings.SI);
					key.SetValue("scanNCM", Settings.ScanNCM);
					key.SetValue("scanChart", Settings.ScanChart);
					key.SetValue("scanSideBySide", Settings.ScanSideBySide);
					key.SetValue("doubleEscape", Settings.DoubleEscape);
					key.SetValue("firstNameSearch", Settings.FirstNameSearch);
					key.SetValue("distanceOnScan", Settings.DistanceOnScan);
					key.SetValue("clipOnOverlay", Settings.ClipOnOverlay);
					key.SetValue("youngBloodArea", Settings.YoungbloodArea);
					key.SetValue("highlightLow", Settings.HighlightLow);
					key.SetValue("highlightHigh", Settings.HighlightHigh);
					key.SetValue("logging", Settings.Logging);
					key.SetValue("scanStats", Settings.ScanStats);
					key.SetValue("showStats", Settings.ShowStats);
					key.SetValue("relative1", Settings.Relative1);
					key.SetValue("relative0", Settings.Relative0);
					key.SetValue("NCMPeakHold", Settings.NCMPeakHold);
					key.SetValue("NCMTones", Settings.NCMTones);
					key.SetValue("showRecoup", Settings.ShowRecoup);
                    // Written as a string because LoadSettings reads it with Int32.Parse.
                    key.SetValue("recoupIdx", Settings.RecoupIdx.ToString());
                    key.SetValue("CustomRecoupSound", Settings.CustomRecoupSound);
                    key.SetValue("DTMin", Settings.DTMinSet);
					key.SetValue("DTMax", Settings.DTMaxSet);
					key.SetValue("detailFont", fc.ConvertToInvariantString(Settings.DetailFont));
					key.SetValue("ImageSaveLocation", Settings.ImageSaveLocation);
                    key.SetValue("AutoFossa", Settings.AutoFossa);
					key.SetValue("CalibratePort", Settings.CalibratePort);
					key.SetValue("homeScreenView", (int)Settings.HomeScreenView);
					key.SetValue("homeScreenColumns", Settings.HomeScreenColumns);
					key.SetValue("homeScreenRows", Settings.HomeScreenRows);
					key.SetValue("printHistoryColumns", Settings.PrintHistoryColumns);
					key.SetValue("printHistoryRows", Settings.PrintHistoryRows);
				}
			}
		}

		/// <summary>
		/// Fills the six ROM tables. It downloads from the server when the schema version changed
		/// or could not be read, and otherwise loads the copy in the local SQLite database.
		/// </summary>
		private static void LoadROMSettings() {
			//Read in RSV
			bool force = false;
			// Outside screening, force starts true, so a failed or empty version read still
			// downloads. It drops to false only when the server version equals the version already
			// held in memory.
			if (!Screening) {
				force = true;
				R.RunCommand(R.Command.GetROMSchemaVersion, "", "", false);
				if (R.Read()) {
					// For example, with "" held in memory and "v2" on the server, force is true
					// and v2 is recorded. A later call that again sees "v2" reads locally instead.
					force = R.GetString("lastUpdate") != Settings.ROMSchemaVersion;
					Settings.ROMSchemaVersion = R.GetString("lastUpdate");
				}
			}

			if (force) {
                //Read in ROM Settings
                Settings.ROM_P_Ds.Clear();
                // Each table follows the same steps. The memory copy is cleared first. Only if the
                // server command succeeds is the local table emptied and refilled row by row. A
                // failed command therefore leaves the memory copy empty while the local table
                // keeps its old rows.
                if (R.RunCommand(R.Command.GetROMSettings, "r", "0", false)) {
					// The delete runs before CommandText switches to the insert, so each download
					// fully replaces the table instead of appending to it.
					DBHelper.SQLite.CommandText = "DELETE FROM rom_p_d";
					DBHelper.SQLite.ExecuteNonQuery();
					DBHelper.SQLite.CommandText = "INSERT INTO rom_p_d (procedureID, procedureName, procedureDescription) VALUES (@procedureID, @procedureName, @procedureDescription)";
                    // Parameters are cleared after each insert, so every row binds only its own
                    // values.
                    while (R.Read()) {
						ROM_P_D p = new ROM_P_D();
						p.procedureID = R.GetInt16("procedureID", 0);
						p.procedureName = R.GetString("procedureName");
						p.procedureDescription = R.GetString("procedureDescription");
						// Adding a second row with the same procedure ID throws here, partway
						// through the download.
						Settings.ROM_P_Ds.Add(R.GetInt16("procedureID", 0), p);

						DBHelper.SQLite.ParametersAddWithValue("procedureID", R.GetInt16("procedureID", 0));
						DBHelper.SQLite.ParametersAddWithValue("procedureName", p.procedureName);
						DBHelper.SQLite.ParametersAddWithValue("procedureDescription", p.procedureDescription);
						DBHelper.SQLite.ExecuteNonQuery();
						DBHelper.SQLite.ParametersClear();
					}
                }
				Settings.ROM_T_Ds.Clear();
                if (R.RunCommand(R.Command.GetROMSettings, "r", "1", false)) {
					DBHelper.SQLite.CommandText = "DELETE FROM rom_t_d";
					DBHelper.SQLite.ExecuteNonQuery();
					DBHelper.SQLite.CommandText = "INSERT INTO rom_t_d (testID, testName, testDescription, testAbv, a_Axis, b_Axis, neutralName, neutralText, neutralImgURL, neutralAudioURL, part1Name, part1Text, part1ImgURL, part1AudioURL, part2Name, part2Text, part2ImgURL, part2AudioURL, chartImgURL) VALUES (@testID, @testName, @testDescription, @testAbv, @a_Axis, @b_Axis, @neutralName, @neutralText, @neutralImgURL, @neutralAudioURL, @part1Name, @part1Text, @part1ImgURL, @part1AudioURL, @part2Name, @part2Text, @part2ImgURL, @part2AudioURL, @chartImgURL)";
                    while (R.Read()) {
						ROM_T_D t = new ROM_T_D();
						t.testID = R.GetInt16("testID", 0);
						t.testName = R.GetString("testName");
						t.testDescription = R.GetString("testDescription");
						t.testAbv = R.GetString("testAbv");
						t.a_Axis = R.GetByte("a_Axis");
						t.b_Axis = R.GetByte("b_Axis");
						t.neutralName = R.GetString("neutralName");
						t.neutralText = R.GetString("neutralText");
						t.neutralImgURL = R.GetString("neutralImgURL");
						t.neutralAudioURL = R.GetString("neutralAudioURL");
						t.part1Name = R.GetString("part1Name");
						t.part1Text = R.GetString("part1Text");
						t.part1ImgURL = R.GetString("part1ImgURL");
						t.part1AudioURL = R.GetString("part1AudioURL");
						t.part2Name = R.GetString("part2Name");
						t.part2Text = R.GetString("part2Text");
						t.part2ImgURL = R.GetString("part2ImgURL");
						t.part2AudioURL = R.GetString("part2AudioURL");
						t.chartImgURL = R.GetString("chartImgURL");
						Settings.ROM_T_Ds.Add(t.testID, t);

						DBHelper.SQLite.ParametersAddWithValue("testID", t.testID);
						DBHelper.SQLite.ParametersAddWithValue("testName", t.testName);
						DBHelper.SQLite.ParametersAddWithValue("testDescription", t.testDescription);
						DBHelper.SQLite.ParametersAddWithValue("testAbv", t.testAbv);
						DBHelper.SQLite.ParametersAddWithValue("a_Axis", t.a_Axis);
						DBHelper.SQLite.ParametersAddWithValue("b_Axis", t.b_Axis);
						DBHelper.SQLite.ParametersAddWithValue("neutralName", t.neutralName);
						DBHelper.SQLite.ParametersAddWithValue("neutralText", t.neutralText);
						DBHelper.SQLite.ParametersAddWithValue("neutralImgURL", t.neutralImgURL);
						DBHelper.SQLite.ParametersAddWithValue("neutralAudioURL", t.neutralAudioURL);
						DBHelper.SQLite.ParametersAddWithValue("part1Name", t.part1Name);
						DBHelper.SQLite.ParametersAddWithValue("part1Text", t.part1Text);
						DBHelper.SQLite.ParametersAddWithValue("part1ImgURL", t.part1ImgURL);
						DBHelper.SQLite.ParametersAddWithValue("part1AudioURL", t.part1AudioURL);
						DBHelper.SQLite.ParametersAddWithValue("part2Name", t.part2Name);
						DBHelper.SQLite.ParametersAddWithValue("part2Text", t.part2Text);
						DBHelper.SQLite.ParametersAddWithValue("part2ImgURL", t.part2ImgURL);
						DBHelper.SQLite.ParametersAddWithValue("part2AudioURL", t.part2AudioURL);
						DBHelper.SQLite.ParametersAddWithValue("chartImgURL", t.chartImgURL);
						DBHelper.SQLite.ExecuteNonQuery();
						DBHelper.SQLite.ParametersClear();
					}
                }
				Settings.ROM_P_Ts.Clear();
                if (R.RunCommand(R.Command.GetROMSettings, "r", "2", false)) {
					DBHelper.SQLite.CommandText = "DELETE FROM rom_p_t";
					DBHelper.SQLite.ExecuteNonQuery();
					DBHelper.SQLite.CommandText = "INSERT INTO rom_p_t (procedureID, testID, orderNo) VALUES (@procedureID, @testID, @orderNo)";
                    while (R.Read()) {
						ROM_P_T p = new ROM_P_T();
						p.procedureID = R.GetInt16("procedureID", 0);
						p.testID = R.GetInt16("testID", 0);
						p.orderNo = R.GetSByte("orderNo");
						Settings.ROM_P_Ts.Add(p);

						DBHelper.SQLite.ParametersAddWithValue("procedureID", p.procedureID);
						DBHelper.SQLite.ParametersAddWithValue("testID", p.testID);
						DBHelper.SQLite.ParametersAddWithValue("orderNo", p.orderNo);
						DBHelper.SQLite.ExecuteNonQuery();
						DBHelper.SQLite.ParametersClear();
					}
                }
				Settings.ROM_Gs.Clear();
                if (R.RunCommand(R.Command.GetROMSettings, "r", "3", false)) {
					DBHelper.SQLite.CommandText = "DELETE FROM rom_g";
					DBHelper.SQLite.ExecuteNonQuery();
					DBHelper.SQLite.CommandText = "INSERT INTO rom_g (guidelineID, guidelineName, details) VALUES (@guidelineID, @guidelineName, @details)";
                    while (R.Read()) {
						ROM_G g = new ROM_G();
						g.guidelineID = R.GetSByte("guidelineID");
						g.guidelineName = R.GetString("guidelineName");
						g.details = R.GetString("details");
						Settings.ROM_Gs.Add(R.GetSByte("guidelineID"), g);

						DBHelper.SQLite.ParametersAddWithValue("guidelineID", R.GetSByte("guidelineID"));
						DBHelper.SQLite.ParametersAddWithValue("guidelineName", g.guidelineName);
						DBHelper.SQLite.ParametersAddWithValue("details", g.details);
						DBHelper.SQLite.ExecuteNonQuery();
						DBHelper.SQLite.ParametersClear();
					}
                }
				Settings.ROM_T_Ns.Clear();
				if (R.RunCommand(R.Command.GetROMSettings, "r", "4", false)) {
					DBHelper.SQLite.CommandText = "DELETE FROM rom_t_n";
					DBHelper.SQLite.ExecuteNonQuery();
					DBHelper.SQLite.CommandText = "INSERT INTO rom_t_n (testID, guidelineID, part1, part2) VALUES (@testID, @guidelineID, @part1, @part2)";
					while (R.Read()) {
						ROM_T_N t = new ROM_T_N();
						t.testID = R.GetInt16("testID", 0);
						t.guidelineID = R.GetSByte("guidelineID");
						t.part1 = R.GetByte("part1");
						t.part2 = R.GetByte("part2");
						Settings.ROM_T_Ns.Add(t);

						DBHelper.SQLite.ParametersAddWithValue("testID", t.testID);
						DBHelper.SQLite.ParametersAddWithValue("guidelineID", t.guidelineID);
						DBHelper.SQLite.ParametersAddWithValue("part1", t.part1);
						DBHelper.SQLite.ParametersAddWithValue("part2", t.part2);
						DBHelper.SQLite.ExecuteNonQuery();
						DBHelper.SQLite.ParametersClear();
					}
				}
				Settings.ROM_C_Ps.Clear();
                if (R.RunCommand(R.Command.GetROMSettings, "r", "5", false)) {
					DBHelper.SQLite.CommandText = "DELETE FROM rom_c_p";
					DBHelper.SQLite.ExecuteNonQuery();
					DBHelper.SQLite.CommandText = "INSERT INTO rom_c_p (procedureID, guidelineID, orderNo) VALUES (@procedureID, @guidelineID, @orderNo)";
					// The server rows carry no order column, so the arrival position is stored as
					// orderNo 0, 1, 2 and so on. The local read, which sorts by orderNo, then
					// returns the rows in that same order.
					int CPexc2 = 0;
                    while (R.Read()) {
						ROM_C_P c = new ROM_C_P();
						c.procedureID = R.GetInt16("procedureID", 0);
						c.guidelineID = R.GetSByte("guidelineID");
						Settings.ROM_C_Ps.Add(c);

						DBHelper.SQLite.ParametersAddWithValue("procedureID", c.procedureID);
						DBHelper.SQLite.ParametersAddWithValue("guidelineID", c.guidelineID);
						DBHelper.SQLite.ParametersAddWithValue("orderNo", CPexc2++);
						DBHelper.SQLite.ExecuteNonQuery();
						DBHelper.SQLite.ParametersClear();
					}
				}

				// Stored last, after all six tables, alongside the downloaded data.
				DBHelper.SQLite.CommandText = "UPDATE localDetails SET ROMSchemaVersion=@RSV";
				DBHelper.SQLite.ParametersAddWithValue("RSV", Settings.ROMSchemaVersion);
				DBHelper.SQLite.ExecuteNonQuery();
			} else { //Read from local database instead
				// The local read uses the same row-to-object mapping as the download, and closes
				// each reader before the next query reuses the shared command.
				Settings.ROM_P_Ds.Clear();
				DBHelper.SQLite.CommandText = "SELECT * FROM rom_p_d";
				DBHelper.SQLite.ExecuteReader();
				while (DBHelper.ReaderSQLite.Read()) {
					ROM_P_D p = new ROM_P_D();
					p.procedureID = DBHelper.ReaderSQLite.GetInt16("procedureID", 0);
					p.procedureName = DBHelper.ReaderSQLite.GetString("procedureName");
					p.procedureDescription = DBHelper.ReaderSQLite.GetString("procedureDescription");
					Settings.ROM_P_Ds.Add(DBHelper.ReaderSQLite.GetInt16("procedureID", 0), p);
				}
				DBHelper.ReaderSQLite.Close();

				Settings.ROM_T_Ds.Clear();
				DBHelper.SQLite.CommandText = "SELECT * FROM rom_t_d";
				DBHelper.SQLite.ExecuteReader();
				while (DBHelper.ReaderSQLite.Read()){
					ROM_T_D t = new ROM_T_D();
					t.testID = DBHelper.ReaderSQLite.GetInt16("testID", 0);
					t.testName = DBHelper.ReaderSQLite.GetString("testName");
					t.testDescription = DBHelper.ReaderSQLite.GetString("testDescription");
					t.testAbv = DBHelper.ReaderSQLite.GetString("testAbv");
					t.a_Axis = DBHelper.ReaderSQLite.GetByte("a_Axis");
					t.b_Axis = DBHelper.ReaderSQLite.GetByte("b_Axis");
					t.neutralName = DBHelper.ReaderSQLite.GetString("neutralName");
					t.neutralText = DBHelper.ReaderSQLite.GetString("neutralText");
					t.neutralImgURL = DBHelper.ReaderSQLite.GetString("neutralImgURL");
					t.neutralAudioURL = DBHelper.ReaderSQLite.GetString("neutralAudioURL");
					t.part1Name = DBHelper.ReaderSQLite.GetString("part1Name");
					t.part1Text = DBHelper.ReaderSQLite.GetString("part1Text");
					t.part1ImgURL = DBHelper.ReaderSQLite.GetString("part1ImgURL");
					t.part1AudioURL = DBHelper.ReaderSQLite.GetString("part1AudioURL");
					t.part2Name = DBHelper.ReaderSQLite.GetString("part2Name");
					t.part2Text = DBHelper.ReaderSQLite.GetString("part2Text");
					t.part2ImgURL = DBHelper.ReaderSQLite.GetString("part2ImgURL");
					t.part2AudioURL = DBHelper.ReaderSQLite.GetString("part2AudioURL");
					t.chartImgURL = DBHelper.ReaderSQLite.GetString("chartImgURL");
					Settings.ROM_T_Ds.Add(t.testID, t);
				}
				DBHelper.ReaderSQLite.Close();

				Settings.ROM_P_Ts.Clear();
				// Sorted by orderNo, so GetROMTests returns tests in their set order when offline.
				DBHelper.SQLite.CommandText = "SELECT * FROM rom_p_t ORDER BY orderNo";
				DBHelper.SQLite.ExecuteReader();
				while (DBHelper.ReaderSQLite.Read()) {
					ROM_P_T p = new ROM_P_T();
					p.procedureID = DBHelper.ReaderSQLite.GetInt16("procedureID", 0);
					p.testID = DBHelper.ReaderSQLite.GetInt16("testID", 0);
					p.orderNo = DBHelper.ReaderSQLite.GetSByte("orderNo");
					Settings.ROM_P_Ts.Add(p);
				}
				DBHelper.ReaderSQLite.Close();

				Settings.ROM_Gs.Clear();
				// Sorted by name here, while the server path keeps the server's row order.
				DBHelper.SQLite.CommandText = "SELECT * FROM rom_g ORDER BY guidelineName";
				DBHelper.SQLite.ExecuteReader();
				while (DBHelper.ReaderSQLite.Read()) {
					ROM_G g = new ROM_G();
					g.guidelineID = DBHelper.ReaderSQLite.GetSByte("guidelineID");
					g.guidelineName = DBHelper.ReaderSQLite.GetString("guidelineName");
					g.details = DBHelper.ReaderSQLite.GetString("details");
					Settings.ROM_Gs.Add(DBHelper.ReaderSQLite.GetSByte("guidelineID"), g);
				}
				DBHelper.ReaderSQLite.Close();

				Settings.ROM_T_Ns.Clear();
				DBHelper.SQLite.CommandText = "SELECT * FROM rom_t_n";
				DBHelper.SQLite.ExecuteReader();
				while (DBHelper.ReaderSQLite.Read()) {
					ROM_T_N t = new ROM_T_N();
					t.testID = DBHelper.ReaderSQLite.GetInt16("testID", 0);
					t.guidelineID = DBHelper.ReaderSQLite.GetSByte("guidelineID");
					t.part1 = DBHelper.ReaderSQLite.GetByte("part1");
					t.part2 = DBHelper.ReaderSQLite.GetByte("part2");
					Settings.ROM_T_Ns.Add(t);
				}
				DBHelper.ReaderSQLite.Close();

				Settings.ROM_C_Ps.Clear();
				DBHelper.SQLite.CommandText = "SELECT * FROM rom_c_p ORDER BY orderNo";
				DBHelper.SQLite.ExecuteReader();
				while (DBHelper.ReaderSQLite.Read()) {
					ROM_C_P c = new ROM_C_P();
					c.procedureID = DBHelper.ReaderSQLite.GetInt16("procedureID", 0);
					c.guidelineID = DBHelper.ReaderSQLite.GetSByte("guidelineID");
					Settings.ROM_C_Ps.Add(c);
				}
				DBHelper.ReaderSQLite.Close();
			}
		}

		/// <summary>
		/// Must run after Screening is set, since that flag chooses the source. The ROM tables and
		/// calibrations load only after the main settings are read.
		/// </summary>
		public static void LoadSettings() {
			// These values always come from the registry, in both modes, because SaveReg writes
			// them there.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra")) {
				Settings.Logging = Boolean.Parse((string)key.GetValue("logging", "false"));
				Settings.ShowRecoup = Boolean.Parse((string)key.GetValue("showRecoup", "true"));
				// Expects a string; SaveReg writes RecoupIdx with ToString to match.
				Settings.RecoupIdx = Int32.Parse((string)key.GetValue("recoupIdx", "0"));
                Settings.CustomRecoupSound = (string)key.GetValue("CustomRecoupSound", "");
                // Parsed with the invariant culture to match the invariant string SaveReg writes.
                Settings.DetailFont = (Font)fc.ConvertFromInvariantString((string)key.GetValue("detailFont", "Microsoft Sans Serif, 8.25pt"));
				Settings.ImageSaveLocation = (string)key.GetValue("ImageSaveLocation", Settings.ImageSaveLocation);
				Settings.CalibratePort = (string)key.GetValue("CalibratePort", "");
			}

			if (!Screening) {//Read in normally
				// Both the command and the first read must succeed. Otherwise the error box below
				// is shown, and the settings keep their current values.
				if (R.RunCommand(R.Command.GetSettings, "", "", false) && R.Read()) {
					Settings.ClinicName = R.GetString("clinicName");
					Settings.ClinicAddress1 = R.GetString("address1");
					Settings.ClinicAddress2 = R.GetString("address2");

					Settings.ColorPattern = GetColor(R.GetInt32("colorPattern"));
					Settings.ColorPre = GetColor(R.GetInt32("colorPre"));
					Settings.ColorPreWhenPost = GetColor(R.GetInt32("colorPreWhenPost"));
					Settings.ColorPost = GetColor(R.GetInt32("colorPost"));
					Settings.ColorComposite = GetColor(R.GetInt32("colorComposite"));
					Settings.ColorNormal = GetColor(R.GetInt32("colorNormal"));
					Settings.ColorPatternPrint = GetColor(R.GetInt32("colorPatternPrint"));
                    Settings.ColorPrePrint = GetColor(R.GetInt32("colorPrePrint"));
                    Settings.ColorPreWhenPostPrint = GetColor(R.GetInt32("colorPreWhenPostPrint"));
                    Settings.ColorPostPrint = GetColor(R.GetInt32("colorPostPrint"));
                    Settings.ColorCompositePrint = GetColor(R.GetInt32("colorCompositePrint"));
                    Settings.ColorNormalPrint = GetColor(R.GetInt32("colorNormalPrint"));
					for (int i = 0; i < 10; i++) {
                        Settings.ColorOverlay[i] = GetColor(R.GetInt32(string.Format("colorOverlay{0}", i)));
                        Settings.ColorOverlayPrint[i] = GetColor(R.GetInt32(string.Format("colorOverlay{0}Print", i)));
                    }

					Settings.RecoupSuites = R.GetUInt16("recoupSuites", 0);
					Settings.RecoupInitials = R.GetBoolean("recoupInitials");
					Settings.RecoupTimes[0] = R.GetUInt16("recoupTime1", 15);
					Settings.RecoupTimes[1] = R.GetUInt16("recoupTime2", 20);
					Settings.RecoupTimes[2] = R.GetUInt16("recoupTime3", 30);
					Settings.RecoupTimes[3] = R.GetUInt16("recoupTime4", 45);
					Settings.RecoupIDs = R.GetBoolean("recoupIDs");
					// The numeric second argument is the fallback used when the field is empty.
					// Calls without one, such as GetBoolean or GetInt32, give whatever R returns
					// for a missing value.
					Settings.RecoupCheckInterval = R.GetInt16("recoupCheckInterval", 60);

					Settings.LineGraphWidth = R.GetFloat("lineGraphWidth", 3f);
					Settings.LineGraphWidthPrint = R.GetFloat("lineGraphWidthPrint", 10f);
                    Settings.PiercePattern = R.GetBoolean("piercePattern");
					Settings.DTLines = R.GetBoolean("dTLines");
					Settings.ScansToShow = R.GetUInt16("scansToShow", 10);
					for (int i = 0; i < 5; i++)
					{
						Settings.ColorDeltaDT[0, i] = new SolidBrush(GetColor(R.GetInt32(string.Format("colorDeltaDTCold{0}", i))));
						Settings.ColorDeltaDT[1, i] = new SolidBrush(GetColor(R.GetInt32(string.Format("colorDeltaDTHot{0}", i))));
						if(i > 0)
						{
							// The fallback for a missing level is i × 0.2; for i = 3 that is 0.6.
							Settings.LevelDeltaDT[0, i] = R.GetFloat(string.Format("levelDeltaDTCold{0}", i), i * 0.2f);
							Settings.LevelDeltaDT[1, i] = R.GetFloat(string.Format("levelDeltaDTHot{0}", i), i * 0.2f);
						}
						else
						{
							// Level 0 is fixed at zero rather than read.
							Settings.LevelDeltaDT[0, 0] = 0;
							Settings.LevelDeltaDT[1, 0] = 0;
						}
					}
					// Both the stored flag and the working flag start from the same saved value.
					Settings.PermDeltaDT = R.GetBoolean("deltaDT");
					Settings.DeltaDT = Settings.PermDeltaDT;
					Settings.DeltaDTLines = R.GetBoolean("deltaDTLines");
					Settings.ColorBarGraphDeltaNormal = GetColor(R.GetInt32("colorBarGraphDeltaNormal"));
					Settings.ColorBarGraphDeltaMild = GetColor(R.GetInt32("colorBarGraphDeltaMild"));
					Settings.ColorBarGraphDeltaModerate = GetColor(R.GetInt32("colorBarGraphDeltaModerate"));
					Settings.ColorBarGraphDeltaSevere = GetColor(R.GetInt32("colorBarGraphDeltaSevere"));
					Settings.ColorBarGraphDT = GetColor(R.GetInt32("colorBarGraphDT"));
					Settings.Show00Bars = R.GetBoolean("show00Bars");
					Settings.SaveMode = (SaveModes)R.GetByte("saveMode");
					Settings.ColorBreakLines = GetColor(R.GetInt32("colorBreakLines"));
					Settings.Sound = R.GetBoolean("sound");
					Settings.WordBarGraphNormal = R.GetString("wordBarGraphNormal");
					Settings.WordBarGraphMild = R.GetString("wordBarGraphMild");
					Settings.WordBarGraphModerate = R.GetString("wordBarGraphModerate");
					Settings.WordBarGraphSevere = R.GetString("wordBarGraphSevere");
					Settings.WordBarGraphDelta = R.GetString("wordBarGraphDelta");
					Settings.WordBarGraphDT = R.GetString("wordBarGraphDT");
					Settings.CenterBarGraph = R.GetBoolean("centerBarGraph");
					// The server stores English units as a flag, so SI is its inverse.
					Settings.SI = !R.GetBoolean("englishUnits");
					Settings.ScanNCM = R.GetBoolean("scanNCM");
					Settings.ScanChart = R.GetBoolean("scanChart");
					Settings.ScanSideBySide = R.GetBoolean("scanSideBySide");
					Settings.DoubleEscape = R.GetBoolean("doubleEscape");
					Settings.FirstNameSearch = R.GetBoolean("firstNameSearch");
					Settings.RecoupSortColumn = R.GetString("recoupSortColumn");
					// The number is cast straight to SortOrder, so it must be a defined enum value
					// to be meaningful.
					Settings.RecoupSortOrder = (SortOrder)R.GetInt16("recoupSortOrder", 0);
					Settings.DistanceOnScan = R.GetBoolean("distanceOnScan");
					Settings.ClipOnOverlay = R.GetBoolean("clipOnOverlay");
					Settings.PermYoungbloodArea = R.GetBoolean("youngBloodArea");
					Settings.YoungbloodArea = Settings.PermYoungbloodArea;
					Settings.ScanStats = R.GetBoolean("scanStats");
					Settings.ShowStats = R.GetBoolean("showStats");
					Settings.Relative1 = R.GetDecimal("relative1");
					Settings.Relative0 = R.GetDecimal("relative0");
					Settings.NCMPeakHold = R.GetBoolean("NCMPeakHold");
					Settings.NCMTones = R.GetBoolean("NCMTones");
					Settings.EmailDefault = R.GetByte("emailDefault");
					Settings.EmailServer = R.GetString("emailServer");
					Settings.EmailPort = R.GetUInt16("emailPort", 0);
					Settings.EmailUserName = R.GetString("emailUserName");
					Settings.EmailPassword = R.GetString("emailPassword");
					Settings.EmailSubject = R.GetString("emailSubject");
					Settings.EmailBody = R.GetString("emailBody");
                    Settings.AutoFossa = R.GetBoolean("autoFossa");
					Settings.HighlightLow = R.GetFloat("highlightLow", 33f);
					Settings.HighlightHigh = R.GetFloat("highlightHigh", 35f);
                    Settings.DTMinSet = R.GetFloat("dtMin", 30);
					Settings.DTMaxSet = R.GetFloat("dtMax", 38);
					Settings.DTMin = Settings.DTMinSet;
					Settings.DTMax = Settings.DTMaxSet;
					Settings.HomeScreenView = (ViewType)R.GetInt16("homeScreenView", 0);
					Settings.HomeScreenColumns = R.GetInt16("homeScreenColumns", 0);
					Settings.HomeScreenRows = R.GetInt16("homeScreenRows", 0);
					Settings.PrintHistoryColumns = R.GetInt16("printHistoryColumns", 0);
					Settings.PrintHistoryRows = R.GetInt16("printHistoryRows", 0);

                    // A null logo ID maps to 0, which means no logo, so the logo block below is
                    // skipped.
                    if (!R.IsNull("logoID")) {
						Settings.LogoID = R.GetUInt64("logoID");
					} else {
						Settings.LogoID = 0;
					}

					// Copies the freshly downloaded settings into the registry for later screening
					// sessions.
					SaveReg();

					// Keeps only the file for the current logo ID and deletes every other
					// logo*.png. Errors are swallowed so a locked file cannot stop the load.
					string[] logos = Directory.GetFiles(localDataPath, "logo*.png");
                    try {
						foreach (string logo in logos) {
							// Compared by name: under Mono the listed paths join the folder with
							// "\/", so they never equal localDataPath plus the name.
							if (Path.GetFileName(logo) != "logo" + Settings.LogoID + ".png") {
								File.Delete(logo);
							}
						}
					} catch (Exception) {

					}
                    // The cached file is used when present. Otherwise the image is fetched through
                    // R and written to the cache for the next start.
                    if (Settings.LogoID != 0) {
                        // GDI+ opens and writes the file itself, so Mono's path mapping does not
                        // reach it: on Linux a backslash would become part of the file name.
                        string logoFile = (localDataPath + "logo" + Settings.LogoID + ".png").Replace('\\', Path.DirectorySeparatorChar);
                        if (File.Exists(logoFile)) {
                            Settings.Logo = Image.FromFile(logoFile);
                        } else {
                            Settings.Logo = R.GetImage(Settings.LogoID);
                            Settings.Logo.Save(logoFile, System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }
				} else {
					// Reached when the settings command fails or returns no row.
					MessageBox.Show("No settings found. Using defaults.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			} else { //Read from registry instead
				// The screening path. Each value falls back to its default when the registry has
				// no entry, for example on a machine where SaveReg has never run.
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra")) {
					Settings.ClinicName = (string)key.GetValue("clinicName", "");
					Settings.ClinicAddress1 = (string)key.GetValue("address1", "");
					Settings.ClinicAddress2 = (string)key.GetValue("address2", "");

					Settings.ColorPattern = ColorTranslator.FromHtml((string)key.GetValue("colorPattern", "#FF0000"));
					Settings.ColorPre = ColorTranslator.FromHtml((string)key.GetValue("colorPre", "#FFFF00"));
					Settings.ColorPreWhenPost = ColorTranslator.FromHtml((string)key.GetValue("colorPreWhenPost", "#0F8000"));
					Settings.ColorPost = ColorTranslator.FromHtml((string)key.GetValue("colorPost", "#00FF00"));
					Settings.ColorComposite = ColorTranslator.FromHtml((string)key.GetValue("colorComposite", "#FF8000"));
					Settings.ColorNormal = ColorTranslator.FromHtml((string)key.GetValue("colorNormal", "#F000F0"));
					Settings.ColorPatternPrint = ColorTranslator.FromHtml((string)key.GetValue("colorPatternPrint", "#FF0000"));
                    Settings.ColorPrePrint = ColorTranslator.FromHtml((string)key.GetValue("colorPrePrint", "#FFFF00"));
                    Settings.ColorPreWhenPostPrint = ColorTranslator.FromHtml((string)key.GetValue("colorPreWhenPostPrint", "#0F8000"));
                    Settings.ColorPostPrint = ColorTranslator.FromHtml((string)key.GetValue("colorPostPrint", "#00FF00"));
                    Settings.ColorCompositePrint = ColorTranslator.FromHtml((string)key.GetValue("colorCompositePrint", "#FF8000"));
                    Settings.ColorNormalPrint = ColorTranslator.FromHtml((string)key.GetValue("colorNormalPrint", "#F000F0"));
					// The default for overlay i, used for both the screen colour and the print
					// colour.
					string[] colors = { "#FFFF00", "#008080", "#00FFFF", "#00FF00", "#FF00FF", "#FF8000", "#8080FF", "#0000FF", "#FF0080", "#808000" };
					for (int i = 0; i < 10; i++) {
                        Settings.ColorOverlay[i] = ColorTranslator.FromHtml((string)key.GetValue(string.Format("colorOverlay{0}", i), colors[i]));
                        Settings.ColorOverlayPrint[i] = ColorTranslator.FromHtml((string)key.GetValue(string.Format("colorOverlay{0}Print", i), colors[i]));
                    }

                    Settings.RecoupSuites = 0;
					// Floats are parsed with the current culture, matching how SaveReg's string
					// form was written on the same machine.
					Settings.LineGraphWidth = Single.Parse((string)key.GetValue("lineGraphWidth", "3"));
					Settings.LineGraphWidthPrint = Single.Parse((string)key.GetValue("lineGraphWidthPrint", "10"));
                    Settings.PiercePattern = Boolean.Parse((string)key.GetValue("piercePattern", "false"));
					Settings.DTLines = Boolean.Parse((string)key.GetValue("dTLines", "false"));
					// A missing value gives 10. Any other stored type leaves ScansToShow
					// unchanged.
					object scansToShow = key.GetValue("scansToShow");
					if (scansToShow == null)						Settings.ScansToShow = 10;
					else if (scansToShow is ushort)					Settings.ScansToShow = (ushort)scansToShow;
					else if (scansToShow is string)					Settings.ScansToShow = UInt16.Parse((string)scansToShow);
					for (int i = 0; i < 5; i++)
					{
						Settings.ColorDeltaDT[0, i] = new SolidBrush(ColorTranslator.FromHtml((string)key.GetValue(string.Format("colorDeltaDTCold{0}", i), "#0000FF")));
						Settings.ColorDeltaDT[1, i] = new SolidBrush(ColorTranslator.FromHtml((string)key.GetValue(string.Format("colorDeltaDTHot{0}", i), "#FF0000")));
						if(i > 0)
						{
							// The default text is i × 0.2 formatted with the current culture, so
							// Single.Parse reads it back the same way.
							Settings.LevelDeltaDT[0, i] = Single.Parse((string)key.GetValue(string.Format("levelDeltaDTCold{0}", i), (i * 0.2f).ToString()));
							Settings.LevelDeltaDT[1, i] = Single.Parse((string)key.GetValue(string.Format("levelDeltaDTHot{0}", i), (i * 0.2f).ToString()));
						}
						else
						{
							Settings.LevelDeltaDT[0, 0] = 0;
							Settings.LevelDeltaDT[1, 0] = 0;
						}
					}
					Settings.PermDeltaDT = Boolean.Parse((string)key.GetValue("deltaDT", "false"));
					Settings.DeltaDT = Settings.PermDeltaDT;
					Settings.DeltaDTLines = Boolean.Parse((string)key.GetValue("deltaDTLines", "true"));
					Settings.ColorBarGraphDeltaNormal = ColorTranslator.FromHtml((string)key.GetValue("colorBarGraphDeltaNormal", "#00FF00"));
					Settings.ColorBarGraphDeltaMild = ColorTranslator.FromHtml((string)key.GetValue("colorBarGraphDeltaMild", "#FFFF00"));
					Settings.ColorBarGraphDeltaModerate = ColorTranslator.FromHtml((string)key.GetValue("colorBarGraphDeltaModerate", "#FF8000"));
					Settings.ColorBarGraphDeltaSevere = ColorTranslator.FromHtml((string)key.GetValue("colorBarGraphDeltaSevere", "#FF0000"));
					Settings.ColorBarGraphDT = ColorTranslator.FromHtml((string)key.GetValue("colorBarGraphDT", "#0000FF"));
					Settings.Show00Bars = Boolean.Parse((string)key.GetValue("show00Bars", "false"));
					// Parses the byte string SaveReg wrote and casts it to SaveModes, so 0, 1 and
					// 2 map to the enum's values.
					Settings.SaveMode = (SaveModes)Byte.Parse((string)key.GetValue("saveMode", "0"));
					Settings.ColorBreakLines = ColorTranslator.FromHtml((string)key.GetValue("colorBreakLines", "#FFFFFF"));
					Settings.Sound = Boolean.Parse((string)key.GetValue("sound", "true"));
					Settings.WordBarGraphNormal = (string)key.GetValue("wordBarGraphNormal", "Normal");
					Settings.WordBarGraphMild = (string)key.GetValue("wordBarGraphMild", "Mild");
					Settings.WordBarGraphModerate = (string)key.GetValue("wordBarGraphModerate", "Moderate");
					Settings.WordBarGraphSevere = (string)key.GetValue("wordBarGraphSevere", "Severe");
					Settings.WordBarGraphDelta = (string)key.GetValue("wordBarGraphDelta", "DELTA");
					Settings.WordBarGraphDT = (string)key.GetValue("wordBarGraphDT", "DT");
					Settings.CenterBarGraph = Boolean.Parse((string)key.GetValue("centerBarGraph", "true"));
					// Defaults to SI, because the default for englishUnits is false.
					Settings.SI = !Boolean.Parse((string)key.GetValue("englishUnits", "false"));
					Settings.ScanNCM = Boolean.Parse((string)key.GetValue("scanNCM", "true"));
					Settings.ScanChart = Boolean.Parse((string)key.GetValue("scanChart", "true"));
					Settings.ScanSideBySide = Boolean.Parse((string)key.GetValue("scanSideBySide", "false"));
					Settings.DoubleEscape = Boolean.Parse((string)key.GetValue("doubleEscape", "false"));
					Settings.FirstNameSearch = Boolean.Parse((string)key.GetValue("firstNameSearch", "false"));
					Settings.DistanceOnScan = Boolean.Parse((string)key.GetValue("distanceOnScan", "false"));
					Settings.ClipOnOverlay = Boolean.Parse((string)key.GetValue("clipOnOverlay", "true"));
					Settings.PermYoungbloodArea = Boolean.Parse((string)key.GetValue("youngbloodArea", "false"));
					Settings.YoungbloodArea = Settings.PermYoungbloodArea;
					Settings.HighlightLow = Single.Parse((string)key.GetValue("highlightLow", "33"));
					Settings.HighlightHigh = Single.Parse((string)key.GetValue("highlightHigh", "35"));
					Settings.ScanStats = Boolean.Parse((string)key.GetValue("scanStats", "false"));
					Settings.ShowStats = Boolean.Parse((string)key.GetValue("showStats", "true"));
					Settings.Relative1 = Decimal.Parse((string)key.GetValue("relative1", ".01"));
					Settings.Relative0 = Decimal.Parse((string)key.GetValue("relative0", ".1"));
					Settings.NCMPeakHold = Boolean.Parse((string)key.GetValue("NCMPeakHold", "false"));
					Settings.NCMTones = Boolean.Parse((string)key.GetValue("NCMTones", "false"));
					Settings.DTMinSet = Single.Parse((string)key.GetValue("DTMin", "30"));
					Settings.DTMaxSet = Single.Parse((string)key.GetValue("DTMax", "38"));
					Settings.DTMin = Settings.DTMinSet;
					Settings.DTMax = Settings.DTMaxSet;
                    Settings.AutoFossa = Boolean.Parse((string)key.GetValue("AutoFossa", "false"));
					// These five were stored as DWORDs, so the boxed value is unboxed directly
					// rather than parsed.
					Settings.HomeScreenView = (ViewType)key.GetValue("homeScreenView", 0);
					Settings.HomeScreenColumns = (Int32)key.GetValue("homeScreenColumns", 5);
					Settings.HomeScreenRows = (Int32)key.GetValue("homeScreenRows", 2);
					Settings.PrintHistoryColumns = (Int32)key.GetValue("printHistoryColumns", 5);
					Settings.PrintHistoryRows = (Int32)key.GetValue("printHistoryRows", 2);
				}
			}

			// Runs in both modes after the main settings, so Screening decides the ROM source as
			// well.
			LoadROMSettings();
			ROMCalInterface.LoadROMCalibrations();
		}

		/// <summary>
		/// Sends only the two relative thresholds. Parameters are added, the command runs, and they
		/// are removed so they do not leak into the next R call.
		/// </summary>
		public static void SaveRelative() {
			if (!Demo) {
				// R.USStyle formatting keeps the decimal separator fixed regardless of the
				// machine's culture.
				R.AddParameter("r1", Settings.Relative1.ToString(R.USStyle));
				R.AddParameter("r0", Settings.Relative0.ToString(R.USStyle));
				R.RunCommand(R.Command.UpdateRelative, "", "", false);
				R.RemoveParameters();
			}
		}

		/// <summary>
		/// Outside screening, the full settings go to the server, followed by the ROM procedures
		/// and the calibrations. SaveReg then runs in both modes, so a screening session updates
		/// only the registry.
		/// </summary>
		public static void SaveSettings() {
			if (!Demo) {
				if (!Screening) {
					// Colours are masked with 0xFFFFFF to strip alpha. An opaque red, for example,
					// has ToArgb 0xFFFF0000, which is negative, and the mask leaves 0xFF0000.
					// Booleans are sent as 1 or 0, except AutoFossa, which goes as a bool.
					R.SaveSettings(new R.JsonSettings {
						ClinicName = Settings.ClinicName
						, Address1 = Settings.ClinicAddress1
						, Address2 = Settings.ClinicAddress2
						, ColorOverlay0 = Settings.ColorOverlay[0].ToArgb() & 0xFFFFFF
						, ColorOverlay1 = Settings.ColorOverlay[1].ToArgb() & 0xFFFFFF
						, ColorOverlay2 = Settings.ColorOverlay[2].ToArgb() & 0xFFFFFF
						, ColorOverlay3 = Settings.ColorOverlay[3].ToArgb() & 0xFFFFFF
						, ColorOverlay4 = Settings.ColorOverlay[4].ToArgb() & 0xFFFFFF
						, ColorOverlay5 = Settings.ColorOverlay[5].ToArgb() & 0xFFFFFF
						, ColorOverlay6 = Settings.ColorOverlay[6].ToArgb() & 0xFFFFFF
						, ColorOverlay7 = Settings.ColorOverlay[7].ToArgb() & 0xFFFFFF
						, ColorOverlay8 = Settings.ColorOverlay[8].ToArgb() & 0xFFFFFF
						, ColorOverlay9 = Settings.ColorOverlay[9].ToArgb() & 0xFFFFFF
						, ColorOverlay0Print = Settings.ColorOverlayPrint[0].ToArgb() & 0xFFFFFF
						, ColorOverlay1Print = Settings.ColorOverlayPrint[1].ToArgb() & 0xFFFFFF
						, ColorOverlay2Print = Settings.ColorOverlayPrint[2].ToArgb() & 0xFFFFFF
						, ColorOverlay3Print = Settings.ColorOverlayPrint[3].ToArgb() & 0xFFFFFF
						, ColorOverlay4Print = Settings.ColorOverlayPrint[4].ToArgb() & 0xFFFFFF
						, ColorOverlay5Print = Settings.ColorOverlayPrint[5].ToArgb() & 0xFFFFFF
						, ColorOverlay6Print = Settings.ColorOverlayPrint[6].ToArgb() & 0xFFFFFF
						, ColorOverlay7Print = Settings.ColorOverlayPrint[7].ToArgb() & 0xFFFFFF
						, ColorOverlay8Print = Settings.ColorOverlayPrint[8].ToArgb() & 0xFFFFFF
						, ColorOverlay9Print = Settings.ColorOverlayPrint[9].ToArgb() & 0xFFFFFF
						, RecoupTimes1 = Settings.RecoupTimes[0]
						, RecoupTimes2 = Settings.RecoupTimes[1]
						, RecoupTimes3 = Settings.RecoupTimes[2]
						, RecoupTimes4 = Settings.RecoupTimes[3]
						, ColorPattern = Settings.ColorPattern.ToArgb() & 0xFFFFFF
						, ColorPre = Settings.ColorPre.ToArgb() & 0xFFFFFF
						, ColorPreWhenPost = Settings.ColorPreWhenPost.ToArgb() & 0xFFFFFF
						, ColorPost = Settings.ColorPost.ToArgb() & 0xFFFFFF
						, ColorComposite = Settings.ColorComposite.ToArgb() & 0xFFFFFF
						, ColorNormal = Settings.ColorNormal.ToArgb() & 0xFFFFFF
						, ColorPatternPrint = Settings.ColorPatternPrint.ToArgb() & 0xFFFFFF
                        , ColorPrePrint = Settings.ColorPrePrint.ToArgb() & 0xFFFFFF
                        , ColorPreWhenPostPrint = Settings.ColorPreWhenPostPrint.ToArgb() & 0xFFFFFF
                        , ColorPostPrint = Settings.ColorPostPrint.ToArgb() & 0xFFFFFF
                        , ColorCompositePrint = Settings.ColorCompositePrint.ToArgb() & 0xFFFFFF
                        , ColorNormalPrint = Settings.ColorNormalPrint.ToArgb() & 0xFFFFFF
						, RecoupSuites = Settings.RecoupSuites
						, RecoupInitials = Settings.RecoupInitials ? 1 : 0
						, RecoupIDs = Settings.RecoupIDs ? 1 : 0
						, RecoupCheckInterval = Settings.RecoupCheckInterval
						, LineGraphWidth = Settings.LineGraphWidth
						, LineGraphWidthPrint = Settings.LineGraphWidthPrint
						, PiercePattern = Settings.PiercePattern ? 1 : 0
						, DTLines = Settings.DTLines ? 1 : 0
						, Show00Bars = Settings.Show00Bars ? 1 : 0
						, CenterBarGraph = Settings.CenterBarGraph ? 1 : 0
						, EnglishUnits = !Settings.SI ? 1 : 0
						, ScanNCM = Settings.ScanNCM ? 1 : 0
						, ScanChart = Settings.ScanChart ? 1 : 0
						, ScanSideBySide = Settings.ScanSideBySide ? 1 : 0
						, DoubleEscape = Settings.DoubleEscape ? 1 : 0
						, FirstNameSearch = Settings.FirstNameSearch ? 1 : 0
						, DistanceOnScan = Settings.DistanceOnScan ? 1 : 0
						, YoungbloodArea = Settings.YoungbloodArea ? 1 : 0
						, ScanStats = Settings.ScanStats ? 1 : 0
						, ShowStats = Settings.ShowStats ? 1 : 0
						, Relative1 = Settings.Relative1
						, Relative0 = Settings.Relative0
						, NCMPeakHold = Settings.NCMPeakHold ? 1 : 0
						, NCMTones = Settings.NCMTones ? 1 : 0
						, EmailDefault = Settings.EmailDefault
						, EmailServer = Settings.EmailServer
						, EmailPort = Settings.EmailPort
						, EmailUserName = Settings.EmailUserName
						, EmailPassword = Settings.EmailPassword
						, EmailBody = Settings.EmailBody
						, EmailSubject = Settings.EmailSubject
						, ClipOnOverlay = Settings.ClipOnOverlay ? 1 : 0
						, ColorDeltaDTCold0 = ((SolidBrush)Settings.ColorDeltaDT[0, 0]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTCold1 = ((SolidBrush)Settings.ColorDeltaDT[0, 1]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTCold2 = ((SolidBrush)Settings.ColorDeltaDT[0, 2]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTCold3 = ((SolidBrush)Settings.ColorDeltaDT[0, 3]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTCold4 = ((SolidBrush)Settings.ColorDeltaDT[0, 4]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTHot0 = ((SolidBrush)Settings.ColorDeltaDT[1, 0]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTHot1 = ((SolidBrush)Settings.ColorDeltaDT[1, 1]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTHot2 = ((SolidBrush)Settings.ColorDeltaDT[1, 2]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTHot3 = ((SolidBrush)Settings.ColorDeltaDT[1, 3]).Color.ToArgb() & 0xFFFFFF
						, ColorDeltaDTHot4 = ((SolidBrush)Settings.ColorDeltaDT[1, 4]).Color.ToArgb() & 0xFFFFFF
						, LevelDeltaDTCold1 = Settings.LevelDeltaDT[0, 1]
						, LevelDeltaDTCold2 = Settings.LevelDeltaDT[0, 2]
						, LevelDeltaDTCold3 = Settings.LevelDeltaDT[0, 3]
						, LevelDeltaDTCold4 = Settings.LevelDeltaDT[0, 4]
						, LevelDeltaDTHot1 = Settings.LevelDeltaDT[1, 1]
						, LevelDeltaDTHot2 = Settings.LevelDeltaDT[1, 2]
						, LevelDeltaDTHot3 = Settings.LevelDeltaDT[1, 3]
						, LevelDeltaDTHot4 = Settings.LevelDeltaDT[1, 4]
						, DeltaDT = Settings.DeltaDT ? 1 : 0
						, DeltaDTLines = Settings.DeltaDTLines ? 1 : 0
						, ScansToShow = Settings.ScansToShow
                        , SaveMode = (byte)Settings.SaveMode
                        , Sound = Settings.Sound ? 1 : 0
                        , DisplayName = Settings.DisplayName
                        , AutoFossa = Settings.AutoFossa
                        , HighlightLow = Settings.HighlightLow
                        , HighlightHigh = Settings.HighlightHigh
                        , DTMin = Settings.DTMinSet
                        , DTMax = Settings.DTMaxSet
                        , HomeScreenView = (int)Settings.HomeScreenView
                        , HomeScreenColumns = Settings.HomeScreenColumns
                        , HomeScreenRows = Settings.HomeScreenRows
						, PrintHistoryColumns = Settings.PrintHistoryColumns
						, PrintHistoryRows = Settings.PrintHistoryRows
                    });
					// Runs after the main settings upload.
					R.SaveROM_Procedures();
					ROMCalInterface.SaveROMCalibrations();
				}

				SaveReg();
			}
		}

		/// <summary>
		/// The registry names are the form name plus its Tag when the Tag is a string, so one form
		/// class opened for different purposes keeps separate positions. LoadFormLocation builds
		/// the same prefix.
		/// </summary>
		public static void SaveFormLocation(Form f) {
			string fName = f.Name;
			if (f.Tag is string) {
				fName += (string)f.Tag;
			}
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra\Locations")) {
				// Only a maximized state is recorded as 1. Minimized and normal both store 0.
				if (f.WindowState == FormWindowState.Maximized) {
					key.SetValue(fName + "Maximized", 1);
				} else {
					key.SetValue(fName + "Maximized", 0);
				}
				// A normal window saves its live bounds.
				if (f.WindowState == FormWindowState.Normal) {
					key.SetValue(fName + "LocationX", f.Location.X);
					key.SetValue(fName + "LocationY", f.Location.Y);
					key.SetValue(fName + "SizeWidth", f.Size.Width);
					key.SetValue(fName + "SizeHeight", f.Size.Height);
				} else {
					// A maximized or minimized window saves RestoreBounds, so the next load
					// restores the normal size instead of the maximized or minimized one.
					key.SetValue(fName + "LocationX", f.RestoreBounds.Location.X);
					key.SetValue(fName + "LocationY", f.RestoreBounds.Location.Y);
					key.SetValue(fName + "SizeWidth", f.RestoreBounds.Size.Width);
					key.SetValue(fName + "SizeHeight", f.RestoreBounds.Size.Height);
				}
			}
		}

		/// <summary>
		/// Also turns on double buffering for the form and all its controls. The onScreen parameter
		/// is not read here.
		/// </summary>
		public static void LoadFormLocation(Form f, bool onScreen = true) {
			SetDoubleBuffer(f, true);
			string fName = f.Name;
			if (f.Tag is string) {
				fName += (string)f.Tag;
			}
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra\Locations")) {
				// With no saved position, the form is first centred on the primary screen's
				// working area, so the RestoreBounds fallbacks below take that centred position.
				if (key.GetValue(fName + "LocationX") == null) {
					f.Left = (Screen.PrimaryScreen.WorkingArea.Width - f.Width) / 2 + Screen.PrimaryScreen.WorkingArea.Left;
					f.Top = (Screen.PrimaryScreen.WorkingArea.Height - f.Height) / 2 + Screen.PrimaryScreen.WorkingArea.Top;
				}
				// Each value defaults to the matching RestoreBounds figure, so a missing entry
				// keeps the form's current normal bounds.
				Point finalPos = new Point((int)key.GetValue(fName + "LocationX", f.RestoreBounds.X), (int)key.GetValue(fName + "LocationY", f.RestoreBounds.Y));
				f.Size = new Size((int)key.GetValue(fName + "SizeWidth", f.RestoreBounds.Width), (int)key.GetValue(fName + "SizeHeight", f.RestoreBounds.Height));
				// Screen.FromPoint returns the nearest screen even for a point off every screen,
				// so Contains is needed to confirm the corner is really visible.
				if (Screen.FromPoint(finalPos).Bounds.Contains(finalPos)) {
					f.Location = finalPos;
				} else {//check to see if the end of the title bar is on a screen
					// Tests a point three caption buttons in from the right end of the title bar.
					// If that point is on a screen, the saved left edge is restored and used, so
					// the form can still be dragged back.
					finalPos.Offset(f.Size.Width - (SystemInformation.CaptionButtonSize.Width * 3), 0);
					if (Screen.FromPoint(finalPos).Bounds.Contains(finalPos)) {
						finalPos.Offset(-f.Size.Width + (SystemInformation.CaptionButtonSize.Width * 3), 0);
						f.Location = finalPos;
					} else { //center on the primary screen
						f.Left = (Screen.PrimaryScreen.WorkingArea.Width - f.Width) / 2 + Screen.PrimaryScreen.WorkingArea.Left;
						f.Top = (Screen.PrimaryScreen.WorkingArea.Height - f.Height) / 2 + Screen.PrimaryScreen.WorkingArea.Top;
					}
				}
				// Defaults to the form's current state when no flag was saved.
				if ((int)key.GetValue(fName + "Maximized", f.WindowState == FormWindowState.Maximized ? 1 : 0) == 1) {
					f.WindowState = FormWindowState.Maximized;
				} else {
					f.WindowState = FormWindowState.Normal;
				}
			}
		}

		/// <summary>
		/// Swaps the z-order of mirrored pairs. For five controls it swaps 0 with 4 and 1 with 3,
		/// and leaves the middle one in place. Running it twice restores the original order, which
		/// is how SaveScreenToImage uses it.
		/// </summary>
		private static void ReverseControlZIndex(Control parentControl) {
			List<Control> list = new List<Control>();
			foreach (Control control in parentControl.Controls) {
				list.Add(control);
			}
			int count = list.Count;
			// Both indexes are read before either is set, so each swap moves the two controls into
			// each other's positions.
			for (int i = 0; i < count/2; i++) {
				int zIndexA = parentControl.Controls.GetChildIndex(list[i]);
				int zIndexB = parentControl.Controls.GetChildIndex(list[count - 1 - i]);
				parentControl.Controls.SetChildIndex(list[i], zIndexB);
				parentControl.Controls.SetChildIndex(list[count - 1 - i], zIndexA);
			}
		}

        /// <summary>
        /// Captures the whole form, including its border, to a PNG in ImageSaveLocation. The name
        /// is built from the current patient and needs patient to be set.
        /// </summary>
        public static void SaveScreenToImage(Form f) {
			Rectangle bounds = new Rectangle(0, 0, f.Width, f.Height);
            using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height)) {
				f.SuspendLayout();
				// Flipped before the capture and flipped back after it, so on screen the order
				// ends unchanged.
				ReverseControlZIndex(f);
				// Mono's DrawToBitmap paints only the form's background, so there the form is
				// copied from the screen.
				if (Type.GetType("Mono.Runtime") != null) {
					using (Graphics g = Graphics.FromImage(bitmap)) g.CopyFromScreen(f.Location, Point.Empty, bounds.Size);
				} else f.DrawToBitmap(bitmap, bounds);
				// Picks the first free number. With "Last First_1.png" and "_2.png" already
				// present, the new file is "_3.png". The ID part is added only when UserID is not
				// empty.
				int n = 1;
				while (File.Exists(Path.Combine(Settings.ImageSaveLocation, patient.LName + " " + patient.FName + (patient.UserID != "" ? (" - " + patient.UserID) : "") + "_" + n + ".png")))
					n++;
                bitmap.Save(Path.Combine(Settings.ImageSaveLocation, patient.LName + " " + patient.FName + (patient.UserID != "" ? (" - " + patient.UserID) : "") + "_" + n + ".png"));
				// Undoes the earlier reversal, then resumes layout.
				ReverseControlZIndex(f);
				f.ResumeLayout(true);
			}
		}

		/// <summary>
		/// Renders a print document to an image file the user chooses, by swapping in a file print
		/// controller for the length of one Print call.
		/// </summary>
		public static void SavePrintToImage(PrintDocument pdPrint, string printName = "") {
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.AddExtension = false;
            SaveFileDialog1.DefaultExt = "png";
			SaveFileDialog1.Filter = "PNG Image(*.png)|*.png|JPEG Image(*.jpg)|*.jpg";
            SaveFileDialog1.RestoreDirectory = true;
            SaveFileDialog1.SupportMultiDottedExtensions = true;
            SaveFileDialog1.Title = "Save Image As";
            SaveFileDialog1.InitialDirectory = Settings.ImageSaveLocation;
			// The proposed name is "Last, First" plus " - ID" when an ID exists, plus " -
			// printName" when one is given.
			SaveFileDialog1.FileName = patient.LName + ", " + patient.FName + (patient.UserID == "" ? "" : (" - " + patient.UserID));
			if(printName != "") {
				SaveFileDialog1.FileName += " - " + printName;
			}
			// Only the .png name is checked. If "Name.png" exists, the first free " N" suffix is
			// appended, so "Name 1.png" is offered next.
			if (System.IO.File.Exists(Path.Combine(SaveFileDialog1.InitialDirectory, SaveFileDialog1.FileName + ".png"))) {
				int N = 1;
				while (System.IO.File.Exists(Path.Combine(SaveFileDialog1.InitialDirectory, SaveFileDialog1.FileName + " " + N + ".png"))) {
					N++;
				}
				SaveFileDialog1.FileName += " " + N;
			}
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK) {
                // The chosen folder becomes the new default and is saved to the registry at once,
                // even if the save below is later rejected.
                Settings.ImageSaveLocation = Path.GetDirectoryName(SaveFileDialog1.FileName);
                SaveReg();
                // The existing controller is kept so the document prints normally after this
                // export.
                PrintController OldController = pdPrint.PrintController;
				System.Drawing.Imaging.ImageFormat format;
				// FilterIndex is 1-based: 1 is the PNG entry and 2 is the JPEG entry of the filter
				// string.
				if (SaveFileDialog1.FilterIndex == 1) {
					format = System.Drawing.Imaging.ImageFormat.Png;
				} else if (SaveFileDialog1.FilterIndex == 2) {
					format = System.Drawing.Imaging.ImageFormat.Jpeg;
				} else {
					MessageBox.Show("Invalid File Type", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// The user's path is passed to the controller unchanged. AddExtension is off, so
				// the name is used as typed or as the dialog returns it.
				PrintController NewController = new PrintControllerFile(format, 3.0f, 100, SaveFileDialog1.FileName);
				pdPrint.PrintController = NewController;
                pdPrint.Print();
                // Restores the original controller so later prints go to their usual target.
                pdPrint.PrintController = OldController;
			}
		}

		public class DailyReportItem {
			public string lName;
			public string fName;
			public string userID;
			public int pre;
			public int post;
			public long daysSincePost;
			/// <summary>
			/// The display name is "Last, First", with " - ID" added only when userID is not empty.
			/// </summary>
			public string Name {
				get {
					return lName + ", " + fName + (userID == "" ? "" : (" - " + userID));
				}
			}
		}

		public class ROMCal {
			public string Serial;
			public DateTime CalDate;
			public string Port;
			/// <summary>
			/// Reads CalDate and ROMPort from the ROM registry subkey. Either field keeps its
			/// default, DateTime.MinValue for the date or null for the port, when its value is
			/// missing or empty.
			/// </summary>
			public ROMCal(string serial) {
				Serial = serial;
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra\ROM")) {
					// DateTime.Parse uses the current culture, so the stored text must be in a
					// form that culture reads.
					if ((string)key.GetValue("CalDate", "") != "")
						CalDate = DateTime.Parse((string)key.GetValue("CalDate"));
					if ((string)key.GetValue("ROMPort", "") != "")
						Port = (string)key.GetValue("ROMPort");
				}
			}
		}

		/// <summary>
		/// AutoSave and NoAutosave share the value 0, so they compare equal, and a stored 0 may be
		/// displayed under either name.
		/// </summary>
		public enum SaveModes {
			AutoSave = 0,
			NoAutosave = 0,
			SaveAndAskForComment = 1,
			SaveOnlyIfComment = 2
		}
	}
}
