/*
 * Main window of the program. It shows the loaded patient's scans, the recoup list, scanner status
 * and the database sync. The constructor reads settings and picks the start view by clicking the
 * matching menu item. It then registers the scanners and starts the upload and sync workers,
 * except in demo or screening mode. Work that opens another window is wrapped in LeaveMain and
 * ReturnToMain, which pause and resume recoup drawing, the scanner timer and the transparent
 * pattern window. Toast clicks and ActivateSafe can come from any thread and are passed to the UI
 * thread before a patient is loaded. On close, the workers are cancelled and the shared resources
 * are released.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Threading;
using System.Security.Cryptography;
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;
using static Ralmetra.R;
using System.Data.Common;
using System.ComponentModel;
using System.Text.Json;

namespace Ralmetra
{
	public partial class Main : Form
	{
		/// <summary>
		/// Brings the window forward from any thread. Off the UI thread it calls itself again
		/// through Invoke, which waits until the UI thread has run it.
		/// </summary>
		public void ActivateSafe() {
			if (InvokeRequired) {
				Invoke(new Action(() => {
					ActivateSafe();
				}));
			} else {
				this.Activate();
			}
		}
		/// <summary>
		/// Restores a minimized window to the state it had before minimizing, then loads patient
		/// PatID unless another form is registered in activeForm. If recoupData has no entry for
		/// PatID, lastUpdate stays DateTime.MaxValue, which is the same value a Ctrl-held load
		/// passes.
		/// </summary>
		public void ActivateSafe(ulong PatID) {
			if (InvokeRequired) {
				Invoke(new Action(() => {
					ActivateSafe(PatID);
				}));
			} else {
				if (WindowState == FormWindowState.Minimized) {
					if (FormMaximized) {
						WindowState = FormWindowState.Maximized;
					} else {
						WindowState = FormWindowState.Normal;
					}
				}
				Activate();
				// Lets pending window messages from the restore and activation be handled before
				// the patient load starts.
				Application.DoEvents();
				// While a dialog is registered in activeForm, only the window is restored and no
				// patient is loaded over it.
				if (activeForm == null || activeForm == this) {
					DateTime lastUpdate = DateTime.MaxValue;
					// The loop does not stop at the first match, so when several entries share the
					// PatID, the last one's lastUpdate is used.
					for (int i = 0; i < recoupData.Count; ++i) {
						if (recoupData[i].patID == PatID) {
							lastUpdate = recoupData[i].lastUpdate;
						}
					}
					LoadPatient(PatID, lastUpdate);
				}
			}
		}
		/// <summary>
		/// Handles a click on a toast. If its arguments carry a "PatID" key, that patient is
		/// brought up; otherwise the window is only activated. The value must parse as a decimal
		/// ulong.
		/// </summary>
		private void ToastActivated(ToastNotificationActivatedEventArgsCompat toastArgs) {
			if (ToastArguments.Parse(toastArgs.Argument).TryGetValue("PatID", out string PatIDstr)) {
				ActivateSafe(ulong.Parse(PatIDstr));
			} else {
				ActivateSafe();
			}
		}
		/// <summary>
		/// Cleared each time a patient is picked through the Load Patient menu.
		/// </summary>
		public readonly List<ScanClass> viewedScans = new List<ScanClass>();
		private readonly List<ScanClass> selectedScans = new List<ScanClass>();

		private DateTime lastRecoupUpdate = DateTime.MinValue;
		private DateTime lastSyncUpdate = DateTime.MinValue;
		private bool firstUpdate = true;
		private bool syncInit = true;
		/// <summary>
		/// Cleared in Main_Load after the login window is hidden, so it is true only while the
		/// constructor runs.
		/// </summary>
		private bool suppressRecoupOnStart = true;
		private DateTime lastPatientUpdate = DateTime.MaxValue;
		private DateTime escTime = DateTime.MinValue;

		/// <summary>
		/// Login window that created this form; it is hidden once Main has loaded.
		/// </summary>
		private readonly Login login;
		/// <summary>
		/// Disposed in Main_FormClosed.
		/// </summary>
		private readonly Font fontFC = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold);
		public float scanWidth;
		public float scanHeight;
		public int maxlenF;
		public int maxlenC;
		private Graphics drawScanGraphics;
		private TransparentPattern tp;
		private bool tpVisible;
		/// <summary>
		/// ActivateSafe searches these entries by patID to pick the lastUpdate for a patient load.
		/// </summary>
		private readonly List<RecoupEntry> recoupData = new List<RecoupEntry>();
		private Graphics drawRecoupGraphics;
		private int scanClicked = -1;
		private int suiteSize;
		private int recoupIdx;
		private int lowestSysID = -1;
		private int highestSysID = -1;
		private ulong lastSyncID;
		/// <summary>
		/// Zero means no patient to reload; UpdateControls and the reload handler both test for it.
		/// </summary>
		private ulong lastPatient;
		private ViewType view;
		private ScanClass patternCS;
		private ScanClass patternFS;
		private ViewScans vs;
		/// <summary>
		/// Whether the window was maximized before it was minimized. It is set in the constructor
		/// and on maximize or restore system commands, and ActivateSafe reads it to restore the
		/// right state.
		/// </summary>
		private bool FormMaximized;
		private int warnedColor;
		private int recoupCheckCounter;
		/// <summary>
		/// Static, so every Main instance shares it. Main_Activated passes activation on to this
		/// form while it is set.
		/// </summary>
		private static Form activeForm;
		private int minuteCounter;
		/// <summary>
		/// Win32 message and command codes checked in WndProc; the SC_ values are compared after
		/// masking off the low four bits of WParam.
		/// </summary>
		public const int WM_SYSCOMMAND = 0x112;
		public const int SC_MAXIMIZE = 0xF030;
		public const int SC_RESTORE = 0xF120;
		private Point lastPoint;
		private bool pbScansHoverListen;

		private IContainer components;
		private GroupBox gbPatient;
		private Label lPatient;
		private GroupBox gbListing;
		private Label lListing;
		private ToolTip ttMain;
		private MenuStrip mMain;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem loadPatientToolStripMenuItem;
		private ToolStripMenuItem importToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private GroupBox gbFrequency;
		private Label lFrequency;
		private GroupBox gbBattery;
		private Label lBattery;
		private Panel pPatInfo;
		private ToolStripMenuItem newPatientToolStripMenuItem;
		private ToolStripMenuItem editPatientToolStripMenuItem;
		private ToolStripMenuItem scanUtititiesToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem manageUsersToolStripMenuItem;
		private ToolStripMenuItem logoutToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.Timer tPbScansHover;
		private ToolTip ttPbScansHover;
		private ToolStripMenuItem transparentPatternToolStripMenuItem;
		private ContextMenuStrip mPbScans;
		private ToolStripMenuItem mPbScansviewToolStripMenuItem;
		private ToolStripMenuItem overlaySelectedToolStripMenuItem;
		private Panel pRecoup;
		private PictureBox pbRecoup;
		private ToolStripMenuItem setupToolStripMenuItem;
		private ToolStripMenuItem recoupToolStripMenuItem;
		private ToolStripMenuItem add15ToolStripMenuItem;
		private System.Windows.Forms.Timer tRecoupDraw;
		private ToolStripMenuItem removeToolStripMenuItem;
		public DataGridView dgvRecoup;
		private ToolStripMenuItem clearAllToolStripMenuItem;
		private ToolStripMenuItem add20ToolStripMenuItem;
		private ToolStripMenuItem add30ToolStripMenuItem;
		private ToolStripMenuItem add45ToolStripMenuItem;
		private Button btnDailyReport;
		private Button btnNotes;
		private ToolStripMenuItem dailyReportToolStripMenuItem;
		private Panel pButtons;
		private Button btnNewPatient;
		private Button btnEditPatient;
		private Button btnLaodPatient;
		private Button btnPatPlusPost;
		private Button btnPatPlusAll;
		private Button btnTogglePrePost;
		private Button btnPatPlusPre;
		private Button btnEditScan;
		private Button btnPatPlusAllFull;
		private Button btnSetup;
		private Button btnPatPlusPreifPost;
		private Button btnScanUtilities;
		private Button btnPatPlusPreFull;
		private Button btnPatPlusPostFull;
		private Button btnClearRecoup;
		private Button btn45Recoup;
		private Button btn0Recoup;
		private Button btn15Recoup;
		private Button btn30Recoup;
		private Button btn20Recoup;
		private System.Windows.Forms.Timer tScanners;
		private Button btnScan;
		private Button btnNCM;
		private Button btnSameSlope;
		private PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument pdBatchPrint;
		private PrintPreviewDialog printPreviewDialog;
		private ToolStripMenuItem batchPrintToolStripMenuItem;
		private ToolStripMenuItem batchPrintToolStripMenuItem1;
		private ToolStripMenuItem mPbeditScanToolStripMenuItem;
		private Label lDiagnosis;
		private Label lSymptoms;
		public PictureBox pbScans;
		public Panel pScans;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem9;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem togglePatternToolStripMenuItem;
		private Label lSyncProgress;
		private System.Windows.Forms.Timer tDBSync;
		private Button btnExpandRecoup;
		private ToolStripMenuItem reloadLastPatientToolStripMenuItem;
		private Button btnClearSelection;
		private ToolStripMenuItem transparentScanToolStripMenuItem;
		private ToolStripMenuItem deleteScanToolStripMenuItem;
		private ToolStripMenuItem barGraphSelectedToolStripMenuItem;
		private ToolStripMenuItem keysToolStripMenuItem;
		private Panel p8Week;
		private PictureBox pb8Week;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem clearSelectionToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem10;
		private ToolStripMenuItem overlayToolStripMenuItem;
		private ToolStripMenuItem selectedToolStripMenuItem;
		private ToolStripMenuItem patAllToolStripMenuItem;
		private ToolStripMenuItem patPreToolStripMenuItem;
		private ToolStripMenuItem patPostToolStripMenuItem;
		private ToolStripMenuItem patPrewhenPostToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem fullSpineToolStripMenuItem;
		private ToolStripMenuItem cervicalSpineToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem preToolStripMenuItem;
		private ToolStripMenuItem postToolStripMenuItem;
		private ToolStripMenuItem prewhenPostToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem leftToolStripMenuItem;
		private ToolStripMenuItem rightToolStripMenuItem;
		private ToolStripMenuItem deltaToolStripMenuItem;
		private ToolStripMenuItem dTToolStripMenuItem;
		private ToolStripMenuItem barGraphDeltaToolStripMenuItem;
		private ToolStripMenuItem barGraphDTToolStripMenuItem;
		private GroupBox gbCSSP;
		private Label lCSSP;
		private BackgroundWorker worker22Upload;
		private Label lSharedPatient;
		private Button btnQuickScan;
		private ToolStripMenuItem exportToolStripMenuItem;
		private Label lStatType;
		private Button btnStatType;
		private Button btnROM;
		private ToolStripMenuItem adminSettingsToolStripMenuItem;
		private ToolStripMenuItem undeleteToolStripMenuItem;
		private ToolStripMenuItem scansToolStripMenuItem;
		private ToolStripMenuItem patientsToolStripMenuItem;
		private DataGridViewTextBoxColumn recordID;
		private DataGridViewTextBoxColumn Key;
		private DataGridViewTextBoxColumn RecoupName;
		private DataGridViewTextBoxColumn RecoupUserID;
		private DataGridViewTextBoxColumn RecoupSuite;
		private DataGridViewTextBoxColumn RecoupTimeLeft;
		private DataGridViewTextBoxColumn Comment;
		private Button btnJustShowScans;
		private Label lReEval;
		private Button btnTest;
		private ToolStripMenuItem moveScanToolStripMenuItem;
		private ToolStripMenuItem togglePrePostToolStripMenuItem;
		private Button btnFossa;
		private Button btnMCT;
		private PictureBox pictureBox1;
		public BackgroundWorker workerDBSync;
		private ToolStripMenuItem cloudPortalToolStripMenuItem;
		private ToolStripMenuItem invitePatientToolStripMenuItem;
		private ToolStripMenuItem messagesToolStripMenuItem;


		public Main(Login l) {
			InitializeComponent();
			// Restores the saved window position before any setup that reads the window state.
			Global.LoadFormLocation(this, true);

			btnTest.Visible = false;
			// With no patient, the UpdateControls call below disables every command that needs
			// one.
			Global.patient = null;
			Directory.CreateDirectory(Global.romMediaPath);
			// Removed again and the toast registration uninstalled in Main_FormClosed.
			ToastNotificationManagerCompat.OnActivated += ToastActivated;
			Icon = Properties.Resources.ralmetraIcon;

			pdBatchPrint.PrintPage += Printing.Print_PrintPage;
			pdBatchPrint.BeginPrint += Printing.BeginPrint;
			pdBatchPrint.EndPrint += Printing.EndPrint;
			pdBatchPrint.QueryPageSettings += Printing.Print_QueryPageSettings;

			login = l;
			// Settings must be loaded before the Global.Settings reads below.
			Global.LoadSettings();

			if (Global.Demo) {
				UpdateDemoDates();
			}

			lStatType.Text = RalmetraStats.NameOf(Global.Settings.StatType);
			lStatType.Visible = btnStatType.Visible = Global.Settings.ShowStats;
			// Clicking the menu item runs the same handler as a user click, so the view and menu
			// check state stay in step. Any other value clicks nothing and keeps the designer's
			// view.
			switch (Global.Settings.HomeScreenView) {
			case ViewType.Delta:
				deltaToolStripMenuItem.PerformClick();
				break;
			case ViewType.Left:
				leftToolStripMenuItem.PerformClick();
				break;
			case ViewType.Right:
				rightToolStripMenuItem.PerformClick();
				break;
			case ViewType.DT:
				dTToolStripMenuItem.PerformClick();
				break;
			case ViewType.BarDelta:
				barGraphDeltaToolStripMenuItem.PerformClick();
				break;
			case ViewType.BarDT:
				barGraphDTToolStripMenuItem.PerformClick();
				break;
			}

			// The handler ignores its sender and arguments; a dummy object is passed.
			UpdateControls(new object(), EventArgs.Empty);
			// The HID scanner is added first, then the FTDI and serial scanner lists are
			// refreshed.
			Global.Scanners.Add(new HIDScanner());
			FTDIScanner.UpdateScanners();
			Scanner.LoadSerialScanners();
			UpdateText();

			// Periodic database sync is off in demo and screening mode.
			tDBSync.Enabled = !Global.Demo && !Global.Screening;
			importToolStripMenuItem.Enabled = !Global.Demo && !Global.Screening;
			if (Global.Screening) {
				importToolStripMenuItem.Enabled = false;
				dailyReportToolStripMenuItem.Enabled = false;
				batchPrintToolStripMenuItem.Enabled = false;
				btnDailyReport.Enabled = false;
				togglePatternToolStripMenuItem.Enabled = false;
			} else {
				if (!Global.Demo) {
					// A Last22UploadSysID value other than -1, which is the default when the value
					// is absent, means an upload is pending, so it is resumed at startup.
					using (RegistryKey rKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Ralmetra")) {
						if ((int)rKey.GetValue("Last22UploadSysID", -1) != -1) {
							Start22Upload();
						}
					}

					// The sync worker is started only when it is idle, no Tytron22Upload is
					// flagged and the program is not in demo mode.
					if (!workerDBSync.IsBusy && !Global.Tytron22Upload & !Global.Demo) {
						workerDBSync.RunWorkerAsync();
					}
				}
				UpdateRecoup();
			}
			FormMaximized = (WindowState == FormWindowState.Maximized);

			// Only level 1 sees the admin settings. Lower levels unlock more: below 10 gets user
			// management and below 50 gets setup.
			adminSettingsToolStripMenuItem.Visible = Global.Settings.Level == 1;

			// Wheel events from both the panel and the form reach PScans_MouseWheel, so the scans
			// scroll wherever the pointer is.
			pScans.MouseWheel += PScans_MouseWheel;
			MouseWheel += PScans_MouseWheel;
		}

		/// <summary>
		/// When the panel raises the event it scrolls itself, and only layout is redone. For the
		/// form, the value is moved by Delta and clamped to the scroll range. For example, with
		/// Value 100 and Delta 120 (one notch up), Max(-20, 0) gives 0 when Minimum is 0.
		/// </summary>
		public void PScans_MouseWheel(object sender, MouseEventArgs e) {
			if (sender != pScans) {
				pScans.VerticalScroll.Value = Math.Min(pScans.VerticalScroll.Maximum, Math.Max(pScans.VerticalScroll.Value - e.Delta, pScans.VerticalScroll.Minimum));
			}
			pScans.PerformLayout();
		}

		/// <summary>
		/// Hides the login, allows recoup updates, and runs ReturnToMain to start timers and draw
		/// the scans. New patients cannot be created in demo mode.
		/// </summary>
		private void Main_Load(object sender, EventArgs e) {
			login.Hide();
			suppressRecoupOnStart = false;
			ReturnToMain();
			newPatientToolStripMenuItem.Enabled = !Global.Demo;
			btnNewPatient.Enabled = !Global.Demo;
			UpdateUnreadMessages();
		}

		/// <summary>
		/// While another form is registered in activeForm, focus goes back to it, so clicking Main
		/// cannot bury that form.
		/// </summary>
		private void Main_Activated(object sender, EventArgs e) {
			if (activeForm != null && activeForm != this) {
				activeForm?.Activate();
			}
		}

		private void Main_FormClosing(object sender, FormClosingEventArgs e) {
			Global.SaveFormLocation(this);
		}

		/// <summary>
		/// LeaveMain(true) disposes the pattern window and stops the timers. Both workers are told
		/// to cancel, and S.Cancel is set for code that checks it. Only workerDBSync is then waited
		/// on, for up to 15 seconds, pumping messages so the worker's completion, which is posted
		/// to the UI thread, can be processed before the sync database is closed.
		/// </summary>
		private void Main_FormClosed(object sender, FormClosedEventArgs e) {
			LeaveMain(true);
			if (workerDBSync.IsBusy || worker22Upload.IsBusy) {
				workerDBSync.CancelAsync();
				worker22Upload.CancelAsync();
				S.Cancel = true;
			}
			DateTime tmr = DateTime.Now;
			while (workerDBSync.IsBusy && (DateTime.Now - tmr) < TimeSpan.FromSeconds(15)) {
				Application.DoEvents();
			}
			DBHelper.DBSQLiteSync.Close();

			// ColorDeltaDT is read as a 2 by 5 array; the null check skips empty slots.
			for (int f = 0; f < 2; ++f) {
				for (int s = 0; s < 5; ++s) {
					Global.Settings.ColorDeltaDT[f, s]?.Dispose();
				}
			}
			fontFC?.Dispose();
			// The next login's Main adds the scanners again, so these close their ports and go.
			Global.Scanners.ForEach(s => s.Dispose());
			Global.Scanners.Clear();
			// Exceptions from unregistering toasts are ignored so the close finishes.
			try {
				ToastNotificationManagerCompat.OnActivated -= ToastActivated;
				ToastNotificationManagerCompat.Uninstall();
			} catch (Exception) { }
		}

		/// <summary>
		/// Redraws the patient for the new size and centers the logo at two thirds of the form's
		/// size, offset by the scan panel position. For example, a form 1200 wide gives a logo 800
		/// wide at Left 200 minus pScans.Left.
		/// </summary>
		private void Main_ResizeEnd(object sender, EventArgs e) {
			tp?.Dispose();
			UpdatePatient(false);

			if (Global.Settings.Logo != null) {
				pictureBox1.Image = Global.Settings.Logo;
				pictureBox1.Left = this.Width / 6 - pScans.Left;
				pictureBox1.Top = this.Height / 6 - pScans.Top;
				pictureBox1.Width = this.Width * 2 / 3;
				pictureBox1.Height = this.Height * 2 / 3;
			}
		}

		/// <summary>
		/// Maximize and restore through the system menu or title bar do not raise ResizeEnd, so it
		/// is raised here after default processing. This lets Main_ResizeEnd lay out the form, and
		/// FormMaximized is updated at the same time.
		/// </summary>
		protected override void WndProc(ref Message m) {
			base.WndProc(ref m);
			if ((ActiveForm == this) && (m.Msg == WM_SYSCOMMAND)) {
				// The low four bits of a WM_SYSCOMMAND WParam are used by the system, so they are
				// masked off before comparing.
				if (((m.WParam.ToInt64() & 0xFFF0) == SC_MAXIMIZE) || ((m.WParam.ToInt64() & 0xFFF0) == SC_RESTORE)) {
					OnResizeEnd(EventArgs.Empty);
					FormMaximized = (WindowState == FormWindowState.Maximized);
				}
			}
		}

		/// <summary>
		/// Called before another window takes over. It shows a wait cursor and stops recoup drawing
		/// and the scanner timer. The pattern window is either disposed or hidden, with its
		/// visibility saved in tpVisible so ReturnToMain can show it again.
		/// </summary>
		private void LeaveMain(bool DisposeTransparentPattern) {
			Cursor = Cursors.WaitCursor;
			tRecoupDraw.Enabled = false;

			if (TpAvailable()) {
				if (DisposeTransparentPattern) {
					tp.Dispose();
				} else {
					if (!tp.IsDisposed) {
						tpVisible = tp.Visible;
						tp.Hide();
					}
				}
			}
			tScanners.Stop();
		}

		/// <summary>
		/// Counterpart of LeaveMain. It restarts the recoup draw timer, except in screening mode,
		/// and resets recoupCheckCounter. Screening mode also turns recoup off, disables its
		/// commands and cancels running workers. Then the scans are redrawn, the pattern window is
		/// reshown if it was visible, and the scanner timer is restarted.
		/// </summary>
		private void ReturnToMain() {
			Activate();
			Cursor = Cursors.Default;
			recoupCheckCounter = 0;
			tRecoupDraw.Enabled = !Global.Screening;
			if (Global.Screening) {
				Global.Settings.ShowRecoup = false;
				UpdateRecoup();
				importToolStripMenuItem.Enabled = false;
				tDBSync.Enabled = false;
				importToolStripMenuItem.Enabled = false;
				dailyReportToolStripMenuItem.Enabled = false;
				batchPrintToolStripMenuItem.Enabled = false;
				btnDailyReport.Enabled = false;
				togglePatternToolStripMenuItem.Enabled = false;


				if (worker22Upload.IsBusy || workerDBSync.IsBusy) {
					worker22Upload.CancelAsync();
					workerDBSync.CancelAsync();
					S.Cancel = true;
				}
			}

			UpdateScans(false);
			if (TpAvailable() && tpVisible) {
				tp.Show();
			}
			tScanners.Start();
			// NaN means no voltage has been read. Otherwise it is shown with two decimals in US
			// style, for example 3.7 becomes "3.70v".
			if (!float.IsNaN(Global.lastVoltage)) {
				lBattery.Text = Global.lastVoltage.ToString("0.00", R.USStyle) + "v";
			}
			UpdateText();
		}

		/// <summary>
		/// Sets each command's enabled state from whether a patient is loaded, its scan count, demo
		/// or screening mode and the user level. Forms compare null as false, so commands that need
		/// scans stay off when Global.patient or its Scans is null.
		/// </summary>
		private void UpdateControls(object sender, EventArgs e) {
			reloadLastPatientToolStripMenuItem.Enabled = lastPatient != 0 ? true : false;
			if (Global.patient != null) {
				if (Global.patient.Scans.Count > 0) {
					// The pattern item follows the Pat flag of the first scan only.
					transparentPatternToolStripMenuItem.Enabled = Global.patient.Scans[0].Pat;
				} else {
					transparentPatternToolStripMenuItem.Enabled = false;
				}
			} else {
				transparentPatternToolStripMenuItem.Enabled = false;
			}
			manageUsersToolStripMenuItem.Enabled = Global.Settings.Level < 10 && !Global.Screening & !Global.Demo;
			setupToolStripMenuItem.Enabled = Global.Settings.Level < 50;

			// A patient object with PatID 0 counts as not loaded.
			bool patloaded = Global.patient != null && Global.patient.PatID != 0;
			// Reset to true every time the controls are updated.
			Global.Settings.ShowLines = true;

			btnNotes.Enabled = patloaded && !Global.Screening && !Global.Demo;
			btnJustShowScans.Enabled = patloaded;
			btnPatPlusAllFull.Enabled = patloaded && Global.patient?.Scans?.Count > 0;
			btnPatPlusPreFull.Enabled = patloaded && Global.patient?.Scans?.Count > 0;
			btnPatPlusPostFull.Enabled = patloaded && Global.patient?.Scans?.Count > 0;

			patAllToolStripMenuItem.Enabled = patloaded && Global.patient?.Scans?.Count > 0;
			patPreToolStripMenuItem.Enabled = patloaded && Global.patient?.Scans?.Count > 0;
			patPostToolStripMenuItem.Enabled = patloaded && Global.patient?.Scans?.Count > 0;
			patPrewhenPostToolStripMenuItem.Enabled = patloaded && Global.patient?.Scans?.Count > 0;
			btnClearSelection.Enabled = patloaded;

			exportToolStripMenuItem.Enabled = patloaded;
			editPatientToolStripMenuItem.Enabled = patloaded && !Global.Screening && !Global.Demo;
			batchPrintToolStripMenuItem.Enabled = patloaded;
			btnEditPatient.Enabled = patloaded & !Global.Screening && !Global.Demo;
			btnFossa.Enabled = btnMCT.Enabled = patloaded & !Global.Demo;
			scanUtititiesToolStripMenuItem.Enabled = patloaded;
			overlayToolStripMenuItem.Enabled = patloaded;
			fullSpineToolStripMenuItem.Enabled = patloaded;
			cervicalSpineToolStripMenuItem.Enabled = patloaded;
			preToolStripMenuItem.Enabled = patloaded;
			postToolStripMenuItem.Enabled = patloaded;
			prewhenPostToolStripMenuItem.Enabled = patloaded;
			leftToolStripMenuItem.Enabled = patloaded;
			viewToolStripMenuItem.Enabled = patloaded;
			deltaToolStripMenuItem.Enabled = patloaded;
			leftToolStripMenuItem.Enabled = patloaded;
			rightToolStripMenuItem.Enabled = patloaded;
			btnScanUtilities.Enabled = patloaded;
			btnPatPlusAll.Enabled = patloaded;
			btnPatPlusPost.Enabled = patloaded;
			btnPatPlusPre.Enabled = patloaded;
			btnPatPlusPreifPost.Enabled = patloaded;

			btnTogglePrePost.Enabled = patloaded && !Global.Demo && !Global.Screening;
			btnEditScan.Enabled = patloaded && !Global.Screening && !Global.Demo;
			btnScan.Enabled = patloaded;
			add15ToolStripMenuItem.Enabled = patloaded;
			add20ToolStripMenuItem.Enabled = patloaded;
			add30ToolStripMenuItem.Enabled = patloaded;
			add45ToolStripMenuItem.Enabled = patloaded;
			removeToolStripMenuItem.Enabled = patloaded;

			btn0Recoup.Enabled = patloaded && !Global.Screening && !Global.Demo;
			btn15Recoup.Enabled = patloaded && !Global.Screening && !Global.Demo;
			btn20Recoup.Enabled = patloaded && !Global.Screening && !Global.Demo;
			btn30Recoup.Enabled = patloaded && !Global.Screening && !Global.Demo;
			btn45Recoup.Enabled = patloaded && !Global.Screening && !Global.Demo;
			recoupToolStripMenuItem.Enabled = !Global.Screening && !Global.Demo;
			undeleteToolStripMenuItem.Enabled = !Global.Screening && !Global.Demo;
			btnClearRecoup.Enabled = !Global.Screening && !Global.Demo;
			btnROM.Enabled = patloaded;
			scansToolStripMenuItem.Enabled = patloaded;
			cloudPortalToolStripMenuItem.Enabled = !Global.Screening && !Global.Demo;
			messagesToolStripMenuItem.Enabled = !Global.Screening && !Global.Demo;
		}

		/// <summary>
		/// Sends the loaded patient's PatID as parameter "i" to the UpdateEmailTouch command, then
		/// clears the parameters so they do not carry over to the next command. Global.patient must
		/// not be null.
		/// </summary>
		private void TouchPatient() {
			AddParameter("i", Global.patient.PatID.ToString());
			RunCommand(Command.UpdateEmailTouch);
			RemoveParameters();
		}

		/// <summary>
		/// Ctrl is read before the dialog opens. When held, DateTime.MaxValue is passed instead of
		/// the row's lastUpdate, and the patient is touched after loading. An exact search ID takes
		/// priority over the grid selection. Cancelling, having no selection, or any exception
		/// while loading clears the patient.
		/// </summary>
		private void LoadPatientToolStripMenuItem_Click(object sender, EventArgs e) {
			bool ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
			viewedScans.Clear();
			LeaveMain(true);
			LoadPatient lp = new LoadPatient();
			if (ReallyShowAsDialog(lp) == DialogResult.OK) {
				if (lp.exactSearch != 0) {
					LoadPatient(lp.exactSearch, ctrl ? DateTime.MaxValue : lp.lastUpdate);
				} else if (lp.dgvPatients.SelectedRows.Count > 0) {
					try {
						// The patID cell's type depends on the data source. For a ulong the
						// lastUpdate cell holds a DateTime, for a long it holds a string that is
						// parsed, and an int ID is loaded without a lastUpdate.
						if (lp.dgvPatients.SelectedRows[0].Cells["patID"].Value is ulong ulID) {
							LoadPatient(ulID, ctrl ? DateTime.MaxValue : (DateTime)lp.dgvPatients.SelectedRows[0].Cells["lastUpdate"].Value);
						} else if (lp.dgvPatients.SelectedRows[0].Cells["patID"].Value is long longID) {
							LoadPatient((ulong)longID, ctrl ? DateTime.MaxValue : DateTime.Parse((string)lp.dgvPatients.SelectedRows[0].Cells["lastUpdate"].Value));
						} else if (lp.dgvPatients.SelectedRows[0].Cells["patID"].Value is int intID) {
							LoadPatient(intID);
						} else {
							MessageBox.Show("Invalid Patient", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					} catch (Exception) {
						Global.patient = null;
						UpdateControls(new object(), EventArgs.Empty);
					}
				} else {
					Global.patient = null;
					UpdateControls(new object(), EventArgs.Empty);
				}
			} else {
				Global.patient = null;
				UpdateControls(new object(), EventArgs.Empty);
			}
			// Runs on every path, including a cancel, so the display matches Global.patient before
			// ReturnToMain redraws.
			UpdatePatient(true);
			if (Global.patient != null && ctrl) {
				TouchPatient();
			}
			ReturnToMain();
		}

		/// <summary>
		/// Reloads with DateTime.MaxValue, the same value as a Ctrl-held load. It does nothing
		/// while lastPatient is 0.
		/// </summary>
		private void ReloadLastPatientToolStripMenuItem_Click(object sender, EventArgs e) {
			if (lastPatient > 0) {
				LoadPatient(lastPatient, DateTime.MaxValue);
			}
		}
	}
}
