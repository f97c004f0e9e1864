/*
 * Builds and fills the application's settings dialog. The constructor first creates the controls
 * through InitializeComponent. It then reads a Windows registry value to decide whether btnFix39
 * shows, sets the clinic fields and email options from demo mode and settings level, and registers
 * the F1 help strings. It sizes the clinic name box next to the clinic ID label and loads the
 * saved settings into the controls. Last, it opens the serial scanners, fills the scanner panel,
 * starts the scanner timer and fills the ROM procedure list, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralmetra {
	public partial class Setup: Form {

		/// <summary>
		/// Holds the form's components, following the standard WinForms designer pattern.
		/// </summary>
		IContainer components;
		PictureBox pbPostColor;
		PictureBox pbPreColor;
		PictureBox pbPatternColor;
		Label lPostColor;
		Label lPreColor;
		Label lPatternColor;
		ColorDialog colorDialog1;
		Button btnOK;
		Button btnCancel;
		TabControl tcSetup;
		TabPage MainPage;
		TabPage ScansDisplayPage;
		GroupBox gbColors;
		PictureBox pbOverlay4;
		PictureBox pbOverlay3;
		PictureBox pbOverlay2;
		PictureBox pbOverlay1;
		PictureBox pbOverlay0;
		PictureBox pbOverlay9;
		PictureBox pbOverlay8;
		PictureBox pbOverlay7;
		PictureBox pbOverlay6;
		PictureBox pbOverlay5;
		Label lPrintout;
		PictureBox pbPatternColorPrint;
		PictureBox pbPostColorPrint;
		PictureBox pbPreColorPrint;
		Label lScreen;
		Label lAddress2;
		Label lAddress1;
		Label lClinicName;
		TextBox tbAddress1;
		TextBox tbAddress2;
		TextBox tbClinicName;
		Label lDisplayName;
		TextBox tbDisplayName;
		GroupBox gbOverlayColorsScreen;
		TabPage ScannersPage;
		/// <summary>
		/// Started at the end of the constructor, after OpenSerialScanners and UpdateScanners have
		/// run.
		/// </summary>
		Timer tScanners;
		GroupBox gbSaveMode;
		RadioButton rbSaveOnlyIfComment;
		RadioButton rbSaveAndAskForComment;
		RadioButton rbAutoSave;
		Label lRecoupSuitesNumber;
		NumericUpDown nudRecoupSuites;
		GroupBox gbHomeScreenScans;
		RadioButton rbHomeScreenBars;
		RadioButton rbHomeScreenLines;
		CheckBox cbSound;
		PictureBox pbPreWhenPostColor;
		Label lPreWhenPostColor;
		PictureBox pbPreWhenPostColorPrint;
		Label lScanWidth;
		NumericUpDown nudScanWidthPrint;
		NumericUpDown nudScanWidth;
		GroupBox gbOverlayColorsPrint;
		PictureBox pbOverlay0Print;
		PictureBox pbOverlay4Print;
		PictureBox pbOverlay5Print;
		PictureBox pbOverlay3Print;
		PictureBox pbOverlay6Print;
		PictureBox pbOverlay2Print;
		PictureBox pbOverlay7Print;
		PictureBox pbOverlay1Print;
		PictureBox pbOverlay8Print;
		PictureBox pbOverlay9Print;
		Button btnAddSerialScanner;
		Panel pScanners;
		GroupBox gbRecoup;
		CheckBox cbRescoupIDs;
		CheckBox cbRecoupInitials;
		Button btnSupport;
		TabPage ScanOptionsPage;
		CheckBox cbDTLines;
		CheckBox cbEnglishUnits;
		CheckBox cbCenterBarGraph;
		CheckBox cbMultiPat;
		CheckBox cb00Bars;
		GroupBox gbDeltaDT;
		CheckBox cbDeltaDTLines;
		CheckBox cbDeltaDT;
		NumericUpDown nudLevelDeltaDTHot4;
		NumericUpDown nudLevelDeltaDTHot3;
		NumericUpDown nudLevelDeltaDTHot2;
		NumericUpDown nudLevelDeltaDTHot1;
		NumericUpDown nudLevelDeltaDTCold4;
		NumericUpDown nudLevelDeltaDTCold3;
		NumericUpDown nudLevelDeltaDTCold2;
		NumericUpDown nudLevelDeltaDTCold1;
		PictureBox pbColorDeltaDTHot4;
		PictureBox pbColorDeltaDTHot3;
		PictureBox pbColorDeltaDTHot2;
		PictureBox pbColorDeltaDTHot1;
		PictureBox pbColorDeltaDTHot0;
		PictureBox pbColorDeltaDTCold4;
		PictureBox pbColorDeltaDTCold3;
		PictureBox pbColorDeltaDTCold2;
		PictureBox pbColorDeltaDTCold1;
		PictureBox pbColorDeltaDTCold0;
		Button btnDevicesAndPrinters;
		Button btnDeviceManager;
		Label lClinicID;
		Label lRecoupTime4;
		Label lRecoupTime3;
		Label lRecoupTime2;
		Label lRecoupTime1;
		NumericUpDown nudRecoupTime4;
		NumericUpDown nudRecoupTime3;
		NumericUpDown nudRecoupTime2;
		NumericUpDown nudRecoupTime1;
		CheckBox cbScanChart;
		CheckBox cbScanNCM;
		CheckBox cbDoubleEscape;
		CheckBox cbFirstNameSearch;
		CheckBox cbScanSidebySide;
		CheckBox cbDistanceOnScan;
		Label lCompositeColors;
		PictureBox pbCompositeColorPrint;
		PictureBox pbCompositeColor;
		CheckBox cbClipOnOverlay;
		Button btnResetLocations;
		/// <summary>
		/// Shows the strings registered by SetHelp when the user presses F1 while a control has
		/// focus.
		/// </summary>
		HelpProvider hpSetup;
		ToolTip ttSetup;
		NumericUpDown nudLevelDeltaDTHot0;
		NumericUpDown nudLevelDeltaDTCold0;
		PictureBox pbNormalColorPrint;
		PictureBox pbNormalColor;
		Label lNormalColor;
		CheckBox cbYoungblood;
		CheckBox cbScanStats;
		CheckBox cbLogging;
		CheckBox cbShowStats;
		GroupBox gbPearson;
		PictureBox pbColorPearsonN2;
		PictureBox pbColorPearsonN3;
		PictureBox pbColorPearsonP2;
		PictureBox pbColorPearsonN4;
		PictureBox pbColorPearsonP3;
		PictureBox pbColorPearsonN1;
		PictureBox pbColorPearsonP4;
		PictureBox pbColorPearsonP1;
		NumericUpDown nudPearsonN4;
		NumericUpDown nudPearsonP4;
		NumericUpDown nudPearsonN3;
		NumericUpDown nudPearsonP3;
		NumericUpDown nudPearsonN2;
		NumericUpDown nudPearsonP2;
		NumericUpDown nudPearsonN1;
		NumericUpDown nudPearsonP1;
		Label lPearsonAlpha;
		NumericUpDown nudPearsonAlpha;
		CheckBox cbScanDistanceBeep;
		CheckBox cbNCMPeakHold;
		CheckBox cbNCMTones;
		GroupBox gbEmail;
		RadioButton rbEmailDisabled;
		RadioButton rbEmailPrintDefault;
		RadioButton rbEmailifSaved;
		RadioButton rbEmailDefault;
		Button btnEmailServerSettings;
		Label lgbRecoup;
		Label lgbSaveMode;
		Label lgbAreaHighlights;
		TabPage ROMPage;
		ComboBox cbROMPort;
		ListBox lbROMSelectedProcedures;
		ListBox lbROMProcedures;
		Button btnROMProcedureRemoveAll;
		Button btnROMProcedureAddAll;
		Button btnROMProcedureRemove;
		Button btnROMProcedureAdd;
		Label lROMPort;
		Button btnROMProcedureMoveDown;
		Button btnROMProcedureMoveUp;
		CheckBox cbShowRecoup;
		Label lRecoupIdx;
		NumericUpDown nudRecoupIdx;
		Button btnBrowseSound;
		TextBox tbCustomRecoupSound;
		OpenFileDialog ofdRecoupSound;
		Label lCustomSound;
		Button btnDetailFont;
		Label lDetailFontExample;
		FontDialog fontDialog1;
		Label lROMGuidelineFilter;
		ComboBox cbROMGuidelines;
		CheckBox cbAutoFossa;
		Button btnImageSaveBrowse;
		TextBox tbImageSaveLocation;
		Label lImageSaveLocation;
		FolderBrowserDialog fbdSaveImages;
		Button btnFix39;
		OpenFileDialog ofdLogo1;
		Button btnUploadLogo;
		Button btnReSync;
		NumericUpDown nudHilightHigh;
		NumericUpDown nudHilightLow;
		NumericUpDown nudDTMax;
		NumericUpDown nudDTMin;
		Label lDTMax;
		Label lDTMin;
		GroupBox gbHomeScreenGrid;
		ComboBox cbHomeScreen;
		Label lHomeScreenRows;
		Label lHomeScreenColumns;
		NumericUpDown nudHomeScreenColumns;
		NumericUpDown nudHomeScreenRows;
		GroupBox gbPrintHistory;
		Label label1;
		Label label2;
		NumericUpDown nudPrintHistoryColumns;
		NumericUpDown nudPrintHistoryRows;

		#region Help

		/// <summary>
		/// Win32 call that returns the handle of the window at the given screen point.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "WindowFromPoint", CharSet = CharSet.Auto)]
		internal static extern IntPtr WindowFromPoint(Point point);

		/// <summary>
		/// Registers the help text for one control and turns on showing it.
		/// </summary>
		void SetHelp(Control c, string HelpString) {
			hpSetup.SetHelpString(c, HelpString);
			hpSetup.SetShowHelp(c, true);
		}

		/// <summary>
		/// Each input and its caption label get the same text, so F1 works on either. Group labels
		/// such as lgbRecoup carry the help for their whole group, and the four recoup time boxes
		/// share one string.
		/// </summary>
		void SetHelps() {
			SetHelp(tbClinicName,			"This will show on printouts");
			SetHelp(lClinicName,			"This will show on printouts");
			SetHelp(tbAddress1,				"This will show on printouts");
			SetHelp(lAddress1,				"This will show on printouts");
			SetHelp(tbAddress2,				"This will show on printouts");
			SetHelp(lAddress2,				"This will show on printouts");
			SetHelp(nudRecoupSuites,		"Maximum number of recoup suites");
			SetHelp(lRecoupSuitesNumber,	"Maximum number of recoup suites");
			SetHelp(cbRecoupInitials,		"Show only initials in recoup list");
			SetHelp(cbRescoupIDs,			"Show ID numbers in recoup list");

			SetHelp(lgbRecoup,				"Recoup settings");

			SetHelp(nudRecoupTime1,			"Recoup time in minutes");
			SetHelp(nudRecoupTime2,			"Recoup time in minutes");
			SetHelp(nudRecoupTime3,			"Recoup time in minutes");
			SetHelp(nudRecoupTime4,			"Recoup time in minutes");

			SetHelp(rbHomeScreenBars,		"Default scan view");
			SetHelp(rbHomeScreenLines,		"Default scan view");
			SetHelp(cbHomeScreen,			"Default scan view");

			SetHelp(lDisplayName,			"Name at top of Home Screen");
			SetHelp(tbDisplayName,			"Name at top of Home Screen");

			SetHelp(lgbSaveMode,			"Scan saving options");
			SetHelp(rbAutoSave,				"Save the last scan taken when you close the scan screen");
			SetHelp(rbSaveAndAskForComment,	"Save the last scan taken and ask for comment when you close the scan screen");
			SetHelp(rbSaveOnlyIfComment,	"Save the last scan taken only if a comment is entered");

			SetHelp(cbDoubleEscape,			"Press Escape twice to close patient");
			SetHelp(cbFirstNameSearch,		"Search first names as well as last names");
			SetHelp(lClinicID,				"The ID number of your clinic for sharing patients");
			SetHelp(cbSound,				"Beeps when scanning, NCM Sounds, and Recoup timers");

			SetHelp(btnResetLocations,		"Reset all windows to default size and location");

			SetHelp(cb00Bars,				"Show 0.0° bars on bar graph");
			SetHelp(cbMultiPat,				"Allow more than 1 pattern per patient");
			SetHelp(cbCenterBarGraph,		"Adjust bar graphs to be centered");

			SetHelp(cbDTLines,				"Show lines at 1 degree intervals in direct temperature graphs");
			SetHelp(cbEnglishUnits,			"Use inch/Fahrenheit or centimeter/Celsius");
			SetHelp(cbClipOnOverlay,		"Default clipping mode for scans out of range");

			SetHelp(cbScanNCM,				"Show NCM guage while scanning");
			SetHelp(cbScanChart,			"Show realtime chart while scanning");
			SetHelp(cbScanSidebySide,		"Alternate scan screen layout");
			SetHelp(cbDistanceOnScan,		"Show length of scan \"1\" on scan bar");
			SetHelp(cbScanDistanceBeep,		"Beep when scan length is near length of scan \"1\"");

			SetHelp(cbDeltaDT,				"Show scans in Delta-DT hybrid mode");
			SetHelp(cbDeltaDTLines,			"Show average temperature line in direct temperatures when Delta-DT hybrid is enabled");
			SetHelp(cbYoungblood,			"Highlight the center of the DT areas");
			SetHelp(cbScanStats,			"Display Min/Max/Mean of Scans");

			SetHelp(lgbAreaHighlights,		"Highlight marked areas");

			SetHelp(cbLogging,				"Enable diagnostic data to be saved for later analysis");

			SetHelp(cbNCMPeakHold,			"Hold the highest temperature measured");
			SetHelp(cbNCMTones,				"Use tones instead of beep");

			SetHelp(cbAutoFossa,			"Automatically do Fossa after scanning");

			SetHelp(btnDeviceManager,		"Open the Device Manager");
			SetHelp(btnDevicesAndPrinters,	"Open Devices and Printers");
			SetHelp(btnSupport,				"Connect to support");

			SetHelp(btnOK,					"Save changes and exit");
			SetHelp(btnCancel,				"Discard changes and exit");
		}
		#endregion

		/// <summary>
		/// Flag for edits to the ROM procedure selection; the constructor leaves it at its default
		/// of false.
		/// </summary>
		bool ROM_Procedures_Changed;


		/// <summary>
		/// Only the reference is readonly; the list's contents can still be added or removed.
		/// </summary>
		readonly List<GroupBox> ScannerBoxes = new List<GroupBox>();
		/// <summary>
		/// A separate ToolTip instance from the ttSetup field.
		/// </summary>
		readonly ToolTip toolTip = new ToolTip();

		/// <summary>
		/// InitializeComponent has to run first, because every later step reads or changes the
		/// controls it creates.
		/// </summary>
		public Setup() {
			InitializeComponent();

			#region Check HypervisorEnforcedCodeIntegrity

			// Opening the key or casting the value can throw, for example if "Enabled" is not
			// stored as a DWORD; the empty catch then leaves btnFix39 with its designer
			// visibility.
			try {
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\DeviceGuard\Scenarios\HypervisorEnforcedCodeIntegrity")) {
					// A missing key returns null, so btnFix39 keeps its designer visibility.
					if (key != null) {
						// A missing "Enabled" value defaults to 1, so the button shows. A value of
						// 0 hides it, and a value of 1 shows it.
						int value = (int)key.GetValue("Enabled", 1);
						btnFix39.Visible = value == 1;
					}
				}
			}
			catch (Exception) {
			}
			#endregion

			// In demo mode the clinic name and both address lines become read-only. Outside demo
			// mode these three lines set them editable.
			tbClinicName.ReadOnly = Global.Demo;
			tbAddress1.ReadOnly   = Global.Demo;
			tbAddress2.ReadOnly   = Global.Demo;

			// Demo mode also disables the email options and the display name box.
			gbEmail.Enabled       = !Global.Demo;
			tbDisplayName.Enabled = !Global.Demo;


			// Must run after InitializeComponent, because hpSetup and every control it touches
			// have to exist already.
			SetHelps();

			this.Icon = Properties.Resources.ralmetraIcon;

			// The title joins the product name, the version string from Global.GetVersion(true)
			// and the fixed suffix " Beta1".
			this.Text = $"Setup for {Application.ProductName} v{Global.GetVersion(true)} Beta1";
			lClinicID.Text = $"Clinic ID: {Global.Settings.ClinicID}";
			// Moves the label left by its own width, so its right edge sits where its left edge
			// was. The width used is whatever the label has after the clinic ID text is set. For
			// example, Left 400 and Width 120 give a new Left of 280.
			lClinicID.Left -= lClinicID.Width;
			// Stretches the clinic name box to stop 6 pixels before the label. Continuing the
			// example, a box at Left 100 becomes 280 − 100 − 6 = 174 pixels wide.
			tbClinicName.Width = (lClinicID.Left - tbClinicName.Left) - 6;

			// Applies only at settings level 0 outside demo mode, and sets the same three fields
			// editable.
			if (Global.Settings.Level == 0 && !Global.Demo) {
				tbClinicName.ReadOnly = false;
				tbAddress1.ReadOnly = false;
				tbAddress2.ReadOnly = false;
			}

			// Loads saved values into the controls before the scanner steps.
			LoadSettings();
			// Serial scanners are opened before UpdateScanners, so the panel is built from the
			// ports that are now open.
			Scanner.OpenSerialScanners();
			UpdateScanners();

			// The timer starts only after the first UpdateScanners call has filled the panel.
			tScanners.Start();

			// Fills the selected ROM procedures from the settings that LoadSettings has just
			// applied.
			UpdateROMSelectedProcedures();

			// Hidden in every case, whatever visibility the designer set.
			btnReSync.Visible = false;
		}

	}
}
