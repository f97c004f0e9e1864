using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Setup Window class.
    /// </summary>
    public partial class Setup : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbPostColor = new System.Windows.Forms.PictureBox();
            this.pbPreColor = new System.Windows.Forms.PictureBox();
            this.pbPatternColor = new System.Windows.Forms.PictureBox();
            this.lPostColor = new System.Windows.Forms.Label();
            this.lPreColor = new System.Windows.Forms.Label();
            this.lPatternColor = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcSetup = new System.Windows.Forms.TabControl();
            this.MainPage = new System.Windows.Forms.TabPage();
            this.btnReSync = new System.Windows.Forms.Button();
            this.btnUploadLogo = new System.Windows.Forms.Button();
            this.btnResetLocations = new System.Windows.Forms.Button();
            this.cbFirstNameSearch = new System.Windows.Forms.CheckBox();
            this.cbDoubleEscape = new System.Windows.Forms.CheckBox();
            this.lClinicID = new System.Windows.Forms.Label();
            this.gbRecoup = new System.Windows.Forms.GroupBox();
            this.lCustomSound = new System.Windows.Forms.Label();
            this.btnBrowseSound = new System.Windows.Forms.Button();
            this.tbCustomRecoupSound = new System.Windows.Forms.TextBox();
            this.nudRecoupIdx = new System.Windows.Forms.NumericUpDown();
            this.lRecoupIdx = new System.Windows.Forms.Label();
            this.cbShowRecoup = new System.Windows.Forms.CheckBox();
            this.lgbRecoup = new System.Windows.Forms.Label();
            this.lRecoupTime4 = new System.Windows.Forms.Label();
            this.lRecoupTime3 = new System.Windows.Forms.Label();
            this.lRecoupTime2 = new System.Windows.Forms.Label();
            this.lRecoupTime1 = new System.Windows.Forms.Label();
            this.nudRecoupTime4 = new System.Windows.Forms.NumericUpDown();
            this.nudRecoupTime3 = new System.Windows.Forms.NumericUpDown();
            this.nudRecoupTime2 = new System.Windows.Forms.NumericUpDown();
            this.nudRecoupTime1 = new System.Windows.Forms.NumericUpDown();
            this.cbRescoupIDs = new System.Windows.Forms.CheckBox();
            this.nudRecoupSuites = new System.Windows.Forms.NumericUpDown();
            this.cbRecoupInitials = new System.Windows.Forms.CheckBox();
            this.lRecoupSuitesNumber = new System.Windows.Forms.Label();
            this.cbSound = new System.Windows.Forms.CheckBox();
            this.gbHomeScreenScans = new System.Windows.Forms.GroupBox();
            this.rbHomeScreenBars = new System.Windows.Forms.RadioButton();
            this.rbHomeScreenLines = new System.Windows.Forms.RadioButton();
            this.gbSaveMode = new System.Windows.Forms.GroupBox();
            this.lgbSaveMode = new System.Windows.Forms.Label();
            this.rbSaveOnlyIfComment = new System.Windows.Forms.RadioButton();
            this.rbSaveAndAskForComment = new System.Windows.Forms.RadioButton();
            this.rbAutoSave = new System.Windows.Forms.RadioButton();
            this.lDisplayName = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lAddress2 = new System.Windows.Forms.Label();
            this.lAddress1 = new System.Windows.Forms.Label();
            this.lClinicName = new System.Windows.Forms.Label();
            this.tbAddress1 = new System.Windows.Forms.TextBox();
            this.tbAddress2 = new System.Windows.Forms.TextBox();
            this.tbClinicName = new System.Windows.Forms.TextBox();
            this.ScansDisplayPage = new System.Windows.Forms.TabPage();
            this.gbColors = new System.Windows.Forms.GroupBox();
            this.btnDetailFont = new System.Windows.Forms.Button();
            this.gbEmail = new System.Windows.Forms.GroupBox();
            this.btnEmailServerSettings = new System.Windows.Forms.Button();
            this.rbEmailDisabled = new System.Windows.Forms.RadioButton();
            this.rbEmailPrintDefault = new System.Windows.Forms.RadioButton();
            this.rbEmailifSaved = new System.Windows.Forms.RadioButton();
            this.rbEmailDefault = new System.Windows.Forms.RadioButton();
            this.lNormalColor = new System.Windows.Forms.Label();
            this.pbNormalColorPrint = new System.Windows.Forms.PictureBox();
            this.pbNormalColor = new System.Windows.Forms.PictureBox();
            this.lCompositeColors = new System.Windows.Forms.Label();
            this.pbCompositeColorPrint = new System.Windows.Forms.PictureBox();
            this.pbCompositeColor = new System.Windows.Forms.PictureBox();
            this.gbOverlayColorsPrint = new System.Windows.Forms.GroupBox();
            this.pbOverlay0Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay4Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay5Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay3Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay6Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay2Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay7Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay1Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay8Print = new System.Windows.Forms.PictureBox();
            this.pbOverlay9Print = new System.Windows.Forms.PictureBox();
            this.lScanWidth = new System.Windows.Forms.Label();
            this.nudScanWidthPrint = new System.Windows.Forms.NumericUpDown();
            this.nudScanWidth = new System.Windows.Forms.NumericUpDown();
            this.lPreWhenPostColor = new System.Windows.Forms.Label();
            this.pbPreWhenPostColorPrint = new System.Windows.Forms.PictureBox();
            this.pbPreWhenPostColor = new System.Windows.Forms.PictureBox();
            this.gbOverlayColorsScreen = new System.Windows.Forms.GroupBox();
            this.pbOverlay0 = new System.Windows.Forms.PictureBox();
            this.pbOverlay4 = new System.Windows.Forms.PictureBox();
            this.pbOverlay5 = new System.Windows.Forms.PictureBox();
            this.pbOverlay3 = new System.Windows.Forms.PictureBox();
            this.pbOverlay6 = new System.Windows.Forms.PictureBox();
            this.pbOverlay2 = new System.Windows.Forms.PictureBox();
            this.pbOverlay7 = new System.Windows.Forms.PictureBox();
            this.pbOverlay1 = new System.Windows.Forms.PictureBox();
            this.pbOverlay8 = new System.Windows.Forms.PictureBox();
            this.pbOverlay9 = new System.Windows.Forms.PictureBox();
            this.lPrintout = new System.Windows.Forms.Label();
            this.pbPatternColorPrint = new System.Windows.Forms.PictureBox();
            this.pbPostColorPrint = new System.Windows.Forms.PictureBox();
            this.pbPreColorPrint = new System.Windows.Forms.PictureBox();
            this.lScreen = new System.Windows.Forms.Label();
            this.lDetailFontExample = new System.Windows.Forms.Label();
            this.ScanOptionsPage = new System.Windows.Forms.TabPage();
            this.lDTMax = new System.Windows.Forms.Label();
            this.lDTMin = new System.Windows.Forms.Label();
            this.nudDTMax = new System.Windows.Forms.NumericUpDown();
            this.nudDTMin = new System.Windows.Forms.NumericUpDown();
            this.nudHilightHigh = new System.Windows.Forms.NumericUpDown();
            this.nudHilightLow = new System.Windows.Forms.NumericUpDown();
            this.btnImageSaveBrowse = new System.Windows.Forms.Button();
            this.tbImageSaveLocation = new System.Windows.Forms.TextBox();
            this.lImageSaveLocation = new System.Windows.Forms.Label();
            this.cbAutoFossa = new System.Windows.Forms.CheckBox();
            this.cbNCMPeakHold = new System.Windows.Forms.CheckBox();
            this.cbNCMTones = new System.Windows.Forms.CheckBox();
            this.cbScanDistanceBeep = new System.Windows.Forms.CheckBox();
            this.gbPearson = new System.Windows.Forms.GroupBox();
            this.lgbAreaHighlights = new System.Windows.Forms.Label();
            this.lPearsonAlpha = new System.Windows.Forms.Label();
            this.nudPearsonAlpha = new System.Windows.Forms.NumericUpDown();
            this.pbColorPearsonN2 = new System.Windows.Forms.PictureBox();
            this.pbColorPearsonN3 = new System.Windows.Forms.PictureBox();
            this.pbColorPearsonP2 = new System.Windows.Forms.PictureBox();
            this.pbColorPearsonN4 = new System.Windows.Forms.PictureBox();
            this.pbColorPearsonP3 = new System.Windows.Forms.PictureBox();
            this.pbColorPearsonN1 = new System.Windows.Forms.PictureBox();
            this.pbColorPearsonP4 = new System.Windows.Forms.PictureBox();
            this.pbColorPearsonP1 = new System.Windows.Forms.PictureBox();
            this.nudPearsonN4 = new System.Windows.Forms.NumericUpDown();
            this.nudPearsonP4 = new System.Windows.Forms.NumericUpDown();
            this.nudPearsonN3 = new System.Windows.Forms.NumericUpDown();
            this.nudPearsonP3 = new System.Windows.Forms.NumericUpDown();
            this.nudPearsonN2 = new System.Windows.Forms.NumericUpDown();
            this.nudPearsonP2 = new System.Windows.Forms.NumericUpDown();
            this.nudPearsonN1 = new System.Windows.Forms.NumericUpDown();
            this.nudPearsonP1 = new System.Windows.Forms.NumericUpDown();
            this.cbShowStats = new System.Windows.Forms.CheckBox();
            this.cbLogging = new System.Windows.Forms.CheckBox();
            this.cbScanStats = new System.Windows.Forms.CheckBox();
            this.cbYoungblood = new System.Windows.Forms.CheckBox();
            this.cbClipOnOverlay = new System.Windows.Forms.CheckBox();
            this.cbDistanceOnScan = new System.Windows.Forms.CheckBox();
            this.cbScanSidebySide = new System.Windows.Forms.CheckBox();
            this.cbScanChart = new System.Windows.Forms.CheckBox();
            this.cbScanNCM = new System.Windows.Forms.CheckBox();
            this.cbDTLines = new System.Windows.Forms.CheckBox();
            this.cbEnglishUnits = new System.Windows.Forms.CheckBox();
            this.cbCenterBarGraph = new System.Windows.Forms.CheckBox();
            this.cbMultiPat = new System.Windows.Forms.CheckBox();
            this.cb00Bars = new System.Windows.Forms.CheckBox();
            this.gbDeltaDT = new System.Windows.Forms.GroupBox();
            this.cbDeltaDTLines = new System.Windows.Forms.CheckBox();
            this.cbDeltaDT = new System.Windows.Forms.CheckBox();
            this.nudLevelDeltaDTHot4 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTHot3 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTHot2 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTHot1 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTHot0 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTCold4 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTCold3 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTCold2 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTCold1 = new System.Windows.Forms.NumericUpDown();
            this.nudLevelDeltaDTCold0 = new System.Windows.Forms.NumericUpDown();
            this.pbColorDeltaDTHot4 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTHot3 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTHot2 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTHot1 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTHot0 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTCold4 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTCold3 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTCold2 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTCold1 = new System.Windows.Forms.PictureBox();
            this.pbColorDeltaDTCold0 = new System.Windows.Forms.PictureBox();
            this.ScannersPage = new System.Windows.Forms.TabPage();
            this.pScanners = new System.Windows.Forms.Panel();
            this.btnFix39 = new System.Windows.Forms.Button();
            this.btnAddSerialScanner = new System.Windows.Forms.Button();
            this.ROMPage = new System.Windows.Forms.TabPage();
            this.lROMPort = new System.Windows.Forms.Label();
            this.lROMGuidelineFilter = new System.Windows.Forms.Label();
            this.btnROMProcedureMoveDown = new System.Windows.Forms.Button();
            this.btnROMProcedureMoveUp = new System.Windows.Forms.Button();
            this.btnROMProcedureRemoveAll = new System.Windows.Forms.Button();
            this.btnROMProcedureAddAll = new System.Windows.Forms.Button();
            this.btnROMProcedureRemove = new System.Windows.Forms.Button();
            this.btnROMProcedureAdd = new System.Windows.Forms.Button();
            this.cbROMGuidelines = new System.Windows.Forms.ComboBox();
            this.lbROMSelectedProcedures = new System.Windows.Forms.ListBox();
            this.lbROMProcedures = new System.Windows.Forms.ListBox();
            this.cbROMPort = new System.Windows.Forms.ComboBox();
            this.tScanners = new System.Windows.Forms.Timer(this.components);
            this.btnSupport = new System.Windows.Forms.Button();
            this.btnDevicesAndPrinters = new System.Windows.Forms.Button();
            this.btnDeviceManager = new System.Windows.Forms.Button();
            this.hpSetup = new System.Windows.Forms.HelpProvider();
            this.ttSetup = new System.Windows.Forms.ToolTip(this.components);
            this.ofdRecoupSound = new System.Windows.Forms.OpenFileDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.fbdSaveImages = new System.Windows.Forms.FolderBrowserDialog();
            this.ofdLogo1 = new System.Windows.Forms.OpenFileDialog();
            this.lHomeScreenRows = new System.Windows.Forms.Label();
            this.lHomeScreenColumns = new System.Windows.Forms.Label();
            this.nudHomeScreenRows = new System.Windows.Forms.NumericUpDown();
            this.nudHomeScreenColumns = new System.Windows.Forms.NumericUpDown();
            this.cbHomeScreen = new System.Windows.Forms.ComboBox();
            this.gbHomeScreenGrid = new System.Windows.Forms.GroupBox();
            this.gbPrintHistory = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudPrintHistoryColumns = new System.Windows.Forms.NumericUpDown();
            this.nudPrintHistoryRows = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pbPostColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPatternColor)).BeginInit();
            this.tcSetup.SuspendLayout();
            this.MainPage.SuspendLayout();
            this.gbRecoup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupIdx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupSuites)).BeginInit();
            this.gbHomeScreenScans.SuspendLayout();
            this.gbSaveMode.SuspendLayout();
            this.ScansDisplayPage.SuspendLayout();
            this.gbColors.SuspendLayout();
            this.gbEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNormalColorPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNormalColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompositeColorPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompositeColor)).BeginInit();
            this.gbOverlayColorsPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay0Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay4Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay5Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay3Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay6Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay2Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay7Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay1Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay8Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay9Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScanWidthPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScanWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreWhenPostColorPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreWhenPostColor)).BeginInit();
            this.gbOverlayColorsScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPatternColorPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPostColorPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreColorPrint)).BeginInit();
            this.ScanOptionsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDTMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDTMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHilightHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHilightLow)).BeginInit();
            this.gbPearson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP1)).BeginInit();
            this.gbDeltaDT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold0)).BeginInit();
            this.ScannersPage.SuspendLayout();
            this.pScanners.SuspendLayout();
            this.ROMPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHomeScreenRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHomeScreenColumns)).BeginInit();
            this.gbHomeScreenGrid.SuspendLayout();
            this.gbPrintHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintHistoryColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintHistoryRows)).BeginInit();
            this.SuspendLayout();
            // 
            // pbPostColor
            // 
            this.pbPostColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPostColor.Location = new System.Drawing.Point(62, 144);
            this.pbPostColor.Name = "pbPostColor";
            this.pbPostColor.Size = new System.Drawing.Size(50, 50);
            this.pbPostColor.TabIndex = 0;
            this.pbPostColor.TabStop = false;
            this.pbPostColor.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbPreColor
            // 
            this.pbPreColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreColor.Location = new System.Drawing.Point(62, 88);
            this.pbPreColor.Name = "pbPreColor";
            this.pbPreColor.Size = new System.Drawing.Size(50, 50);
            this.pbPreColor.TabIndex = 1;
            this.pbPreColor.TabStop = false;
            this.pbPreColor.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbPatternColor
            // 
            this.pbPatternColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPatternColor.Location = new System.Drawing.Point(62, 32);
            this.pbPatternColor.Name = "pbPatternColor";
            this.pbPatternColor.Size = new System.Drawing.Size(50, 50);
            this.pbPatternColor.TabIndex = 2;
            this.pbPatternColor.TabStop = false;
            this.pbPatternColor.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // lPostColor
            // 
            this.lPostColor.Location = new System.Drawing.Point(6, 144);
            this.lPostColor.Name = "lPostColor";
            this.lPostColor.Size = new System.Drawing.Size(50, 50);
            this.lPostColor.TabIndex = 2;
            this.lPostColor.Text = "Post:";
            this.lPostColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lPreColor
            // 
            this.lPreColor.Location = new System.Drawing.Point(6, 88);
            this.lPreColor.Name = "lPreColor";
            this.lPreColor.Size = new System.Drawing.Size(50, 50);
            this.lPreColor.TabIndex = 1;
            this.lPreColor.Text = "Pre:";
            this.lPreColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lPatternColor
            // 
            this.lPatternColor.Location = new System.Drawing.Point(6, 32);
            this.lPatternColor.Name = "lPatternColor";
            this.lPatternColor.Size = new System.Drawing.Size(50, 50);
            this.lPatternColor.TabIndex = 0;
            this.lPatternColor.Text = "Pattern:";
            this.lPatternColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(318, 493);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(399, 493);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tcSetup
            // 
            this.tcSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcSetup.Controls.Add(this.MainPage);
            this.tcSetup.Controls.Add(this.ScansDisplayPage);
            this.tcSetup.Controls.Add(this.ScanOptionsPage);
            this.tcSetup.Controls.Add(this.ScannersPage);
            this.tcSetup.Controls.Add(this.ROMPage);
            this.tcSetup.Location = new System.Drawing.Point(0, 0);
            this.tcSetup.Name = "tcSetup";
            this.tcSetup.SelectedIndex = 0;
            this.tcSetup.Size = new System.Drawing.Size(486, 487);
            this.tcSetup.TabIndex = 0;
            // 
            // MainPage
            // 
            this.MainPage.BackColor = System.Drawing.SystemColors.Control;
            this.MainPage.Controls.Add(this.btnReSync);
            this.MainPage.Controls.Add(this.btnUploadLogo);
            this.MainPage.Controls.Add(this.btnResetLocations);
            this.MainPage.Controls.Add(this.cbFirstNameSearch);
            this.MainPage.Controls.Add(this.cbDoubleEscape);
            this.MainPage.Controls.Add(this.lClinicID);
            this.MainPage.Controls.Add(this.gbRecoup);
            this.MainPage.Controls.Add(this.cbSound);
            this.MainPage.Controls.Add(this.gbHomeScreenScans);
            this.MainPage.Controls.Add(this.gbSaveMode);
            this.MainPage.Controls.Add(this.lDisplayName);
            this.MainPage.Controls.Add(this.tbDisplayName);
            this.MainPage.Controls.Add(this.lAddress2);
            this.MainPage.Controls.Add(this.lAddress1);
            this.MainPage.Controls.Add(this.lClinicName);
            this.MainPage.Controls.Add(this.tbAddress1);
            this.MainPage.Controls.Add(this.tbAddress2);
            this.MainPage.Controls.Add(this.tbClinicName);
            this.MainPage.Location = new System.Drawing.Point(4, 22);
            this.MainPage.Name = "MainPage";
            this.MainPage.Padding = new System.Windows.Forms.Padding(3);
            this.MainPage.Size = new System.Drawing.Size(478, 461);
            this.MainPage.TabIndex = 0;
            this.MainPage.Text = "Main";
            // 
            // btnReSync
            // 
            this.btnReSync.Location = new System.Drawing.Point(202, 432);
            this.btnReSync.Name = "btnReSync";
            this.btnReSync.Size = new System.Drawing.Size(75, 23);
            this.btnReSync.TabIndex = 19;
            this.btnReSync.Text = "ReSync";
            this.btnReSync.UseVisualStyleBackColor = true;
            this.btnReSync.Click += new System.EventHandler(this.btnReSync_Click);
            // 
            // btnUploadLogo
            // 
            this.btnUploadLogo.Location = new System.Drawing.Point(283, 432);
            this.btnUploadLogo.Name = "btnUploadLogo";
            this.btnUploadLogo.Size = new System.Drawing.Size(81, 23);
            this.btnUploadLogo.TabIndex = 18;
            this.btnUploadLogo.Text = "Upload Logo";
            this.btnUploadLogo.UseVisualStyleBackColor = true;
            this.btnUploadLogo.Visible = false;
            this.btnUploadLogo.Click += new System.EventHandler(this.btnUploadLogo_Click);
            // 
            // btnResetLocations
            // 
            this.btnResetLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetLocations.Location = new System.Drawing.Point(370, 432);
            this.btnResetLocations.Name = "btnResetLocations";
            this.btnResetLocations.Size = new System.Drawing.Size(102, 23);
            this.btnResetLocations.TabIndex = 17;
            this.btnResetLocations.Text = "Reset Locations";
            this.btnResetLocations.UseVisualStyleBackColor = true;
            this.btnResetLocations.Click += new System.EventHandler(this.BtnResetLocations_Click);
            // 
            // cbFirstNameSearch
            // 
            this.cbFirstNameSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFirstNameSearch.AutoSize = true;
            this.cbFirstNameSearch.Location = new System.Drawing.Point(359, 205);
            this.cbFirstNameSearch.Name = "cbFirstNameSearch";
            this.cbFirstNameSearch.Size = new System.Drawing.Size(113, 17);
            this.cbFirstNameSearch.TabIndex = 16;
            this.cbFirstNameSearch.Text = "First Name Search";
            this.cbFirstNameSearch.UseVisualStyleBackColor = true;
            // 
            // cbDoubleEscape
            // 
            this.cbDoubleEscape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDoubleEscape.AutoSize = true;
            this.cbDoubleEscape.Location = new System.Drawing.Point(298, 228);
            this.cbDoubleEscape.Name = "cbDoubleEscape";
            this.cbDoubleEscape.Size = new System.Drawing.Size(174, 17);
            this.cbDoubleEscape.TabIndex = 15;
            this.cbDoubleEscape.Text = "Double Escape to close patient";
            this.cbDoubleEscape.UseVisualStyleBackColor = true;
            // 
            // lClinicID
            // 
            this.lClinicID.AutoSize = true;
            this.lClinicID.Location = new System.Drawing.Point(470, 9);
            this.lClinicID.Name = "lClinicID";
            this.lClinicID.Size = new System.Drawing.Size(0, 13);
            this.lClinicID.TabIndex = 14;
            // 
            // gbRecoup
            // 
            this.gbRecoup.Controls.Add(this.lCustomSound);
            this.gbRecoup.Controls.Add(this.btnBrowseSound);
            this.gbRecoup.Controls.Add(this.tbCustomRecoupSound);
            this.gbRecoup.Controls.Add(this.nudRecoupIdx);
            this.gbRecoup.Controls.Add(this.lRecoupIdx);
            this.gbRecoup.Controls.Add(this.cbShowRecoup);
            this.gbRecoup.Controls.Add(this.lgbRecoup);
            this.gbRecoup.Controls.Add(this.lRecoupTime4);
            this.gbRecoup.Controls.Add(this.lRecoupTime3);
            this.gbRecoup.Controls.Add(this.lRecoupTime2);
            this.gbRecoup.Controls.Add(this.lRecoupTime1);
            this.gbRecoup.Controls.Add(this.nudRecoupTime4);
            this.gbRecoup.Controls.Add(this.nudRecoupTime3);
            this.gbRecoup.Controls.Add(this.nudRecoupTime2);
            this.gbRecoup.Controls.Add(this.nudRecoupTime1);
            this.gbRecoup.Controls.Add(this.cbRescoupIDs);
            this.gbRecoup.Controls.Add(this.nudRecoupSuites);
            this.gbRecoup.Controls.Add(this.cbRecoupInitials);
            this.gbRecoup.Controls.Add(this.lRecoupSuitesNumber);
            this.hpSetup.SetHelpString(this.gbRecoup, "");
            this.gbRecoup.Location = new System.Drawing.Point(6, 84);
            this.gbRecoup.Name = "gbRecoup";
            this.hpSetup.SetShowHelp(this.gbRecoup, true);
            this.gbRecoup.Size = new System.Drawing.Size(170, 289);
            this.gbRecoup.TabIndex = 13;
            this.gbRecoup.TabStop = false;
            this.gbRecoup.Text = "Recoup Suites";
            // 
            // lCustomSound
            // 
            this.lCustomSound.AutoSize = true;
            this.lCustomSound.Location = new System.Drawing.Point(6, 237);
            this.lCustomSound.Name = "lCustomSound";
            this.lCustomSound.Size = new System.Drawing.Size(41, 13);
            this.lCustomSound.TabIndex = 18;
            this.lCustomSound.Text = "Sound:";
            // 
            // btnBrowseSound
            // 
            this.btnBrowseSound.Location = new System.Drawing.Point(89, 260);
            this.btnBrowseSound.Name = "btnBrowseSound";
            this.btnBrowseSound.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseSound.TabIndex = 18;
            this.btnBrowseSound.Text = "Browse";
            this.btnBrowseSound.UseVisualStyleBackColor = true;
            this.btnBrowseSound.Click += new System.EventHandler(this.BtnBrowseSound_Click);
            // 
            // tbCustomRecoupSound
            // 
            this.tbCustomRecoupSound.Location = new System.Drawing.Point(53, 234);
            this.tbCustomRecoupSound.Name = "tbCustomRecoupSound";
            this.tbCustomRecoupSound.Size = new System.Drawing.Size(111, 20);
            this.tbCustomRecoupSound.TabIndex = 18;
            // 
            // nudRecoupIdx
            // 
            this.nudRecoupIdx.Location = new System.Drawing.Point(106, 208);
            this.nudRecoupIdx.Name = "nudRecoupIdx";
            this.nudRecoupIdx.Size = new System.Drawing.Size(58, 20);
            this.nudRecoupIdx.TabIndex = 18;
            // 
            // lRecoupIdx
            // 
            this.lRecoupIdx.AutoSize = true;
            this.lRecoupIdx.Location = new System.Drawing.Point(6, 210);
            this.lRecoupIdx.Name = "lRecoupIdx";
            this.lRecoupIdx.Size = new System.Drawing.Size(94, 13);
            this.lRecoupIdx.TabIndex = 18;
            this.lRecoupIdx.Text = "Recoup Suite Set:";
            // 
            // cbShowRecoup
            // 
            this.cbShowRecoup.AutoSize = true;
            this.cbShowRecoup.Location = new System.Drawing.Point(6, 172);
            this.cbShowRecoup.Name = "cbShowRecoup";
            this.cbShowRecoup.Size = new System.Drawing.Size(126, 30);
            this.cbShowRecoup.TabIndex = 18;
            this.cbShowRecoup.Text = "Show Recoup Suites\r\n(on this computer)";
            this.cbShowRecoup.UseVisualStyleBackColor = true;
            // 
            // lgbRecoup
            // 
            this.lgbRecoup.AutoSize = true;
            this.lgbRecoup.Location = new System.Drawing.Point(6, 0);
            this.lgbRecoup.Name = "lgbRecoup";
            this.lgbRecoup.Size = new System.Drawing.Size(77, 13);
            this.lgbRecoup.TabIndex = 18;
            this.lgbRecoup.Text = "Recoup Suites";
            // 
            // lRecoupTime4
            // 
            this.lRecoupTime4.AutoSize = true;
            this.lRecoupTime4.Location = new System.Drawing.Point(6, 148);
            this.lRecoupTime4.Name = "lRecoupTime4";
            this.lRecoupTime4.Size = new System.Drawing.Size(80, 13);
            this.lRecoupTime4.TabIndex = 23;
            this.lRecoupTime4.Text = "Recoup Time 4";
            // 
            // lRecoupTime3
            // 
            this.lRecoupTime3.AutoSize = true;
            this.lRecoupTime3.Location = new System.Drawing.Point(6, 122);
            this.lRecoupTime3.Name = "lRecoupTime3";
            this.lRecoupTime3.Size = new System.Drawing.Size(80, 13);
            this.lRecoupTime3.TabIndex = 22;
            this.lRecoupTime3.Text = "Recoup Time 3";
            // 
            // lRecoupTime2
            // 
            this.lRecoupTime2.AutoSize = true;
            this.lRecoupTime2.Location = new System.Drawing.Point(6, 96);
            this.lRecoupTime2.Name = "lRecoupTime2";
            this.lRecoupTime2.Size = new System.Drawing.Size(80, 13);
            this.lRecoupTime2.TabIndex = 21;
            this.lRecoupTime2.Text = "Recoup Time 2";
            // 
            // lRecoupTime1
            // 
            this.lRecoupTime1.AutoSize = true;
            this.lRecoupTime1.Location = new System.Drawing.Point(6, 70);
            this.lRecoupTime1.Name = "lRecoupTime1";
            this.lRecoupTime1.Size = new System.Drawing.Size(80, 13);
            this.lRecoupTime1.TabIndex = 20;
            this.lRecoupTime1.Text = "Recoup Time 1";
            // 
            // nudRecoupTime4
            // 
            this.nudRecoupTime4.Location = new System.Drawing.Point(92, 146);
            this.nudRecoupTime4.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRecoupTime4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecoupTime4.Name = "nudRecoupTime4";
            this.nudRecoupTime4.Size = new System.Drawing.Size(72, 20);
            this.nudRecoupTime4.TabIndex = 19;
            this.nudRecoupTime4.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // nudRecoupTime3
            // 
            this.nudRecoupTime3.Location = new System.Drawing.Point(92, 120);
            this.nudRecoupTime3.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRecoupTime3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecoupTime3.Name = "nudRecoupTime3";
            this.nudRecoupTime3.Size = new System.Drawing.Size(72, 20);
            this.nudRecoupTime3.TabIndex = 18;
            this.nudRecoupTime3.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // nudRecoupTime2
            // 
            this.nudRecoupTime2.Location = new System.Drawing.Point(92, 94);
            this.nudRecoupTime2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRecoupTime2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecoupTime2.Name = "nudRecoupTime2";
            this.nudRecoupTime2.Size = new System.Drawing.Size(72, 20);
            this.nudRecoupTime2.TabIndex = 17;
            this.nudRecoupTime2.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // nudRecoupTime1
            // 
            this.nudRecoupTime1.Location = new System.Drawing.Point(92, 68);
            this.nudRecoupTime1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRecoupTime1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecoupTime1.Name = "nudRecoupTime1";
            this.nudRecoupTime1.Size = new System.Drawing.Size(72, 20);
            this.nudRecoupTime1.TabIndex = 16;
            this.nudRecoupTime1.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // cbRescoupIDs
            // 
            this.cbRescoupIDs.AutoSize = true;
            this.cbRescoupIDs.Location = new System.Drawing.Point(97, 45);
            this.cbRescoupIDs.Name = "cbRescoupIDs";
            this.cbRescoupIDs.Size = new System.Drawing.Size(67, 17);
            this.cbRescoupIDs.TabIndex = 15;
            this.cbRescoupIDs.Text = "ID in List";
            this.cbRescoupIDs.UseVisualStyleBackColor = true;
            // 
            // nudRecoupSuites
            // 
            this.nudRecoupSuites.Location = new System.Drawing.Point(103, 19);
            this.nudRecoupSuites.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudRecoupSuites.Name = "nudRecoupSuites";
            this.nudRecoupSuites.Size = new System.Drawing.Size(61, 20);
            this.nudRecoupSuites.TabIndex = 9;
            // 
            // cbRecoupInitials
            // 
            this.cbRecoupInitials.AutoSize = true;
            this.cbRecoupInitials.Location = new System.Drawing.Point(6, 45);
            this.cbRecoupInitials.Name = "cbRecoupInitials";
            this.cbRecoupInitials.Size = new System.Drawing.Size(85, 17);
            this.cbRecoupInitials.TabIndex = 14;
            this.cbRecoupInitials.Text = "Initials in List";
            this.cbRecoupInitials.UseVisualStyleBackColor = true;
            // 
            // lRecoupSuitesNumber
            // 
            this.lRecoupSuitesNumber.AutoSize = true;
            this.lRecoupSuitesNumber.Location = new System.Drawing.Point(6, 21);
            this.lRecoupSuitesNumber.Name = "lRecoupSuitesNumber";
            this.lRecoupSuitesNumber.Size = new System.Drawing.Size(91, 13);
            this.lRecoupSuitesNumber.TabIndex = 10;
            this.lRecoupSuitesNumber.Text = "Number of Suites:";
            // 
            // cbSound
            // 
            this.cbSound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSound.AutoSize = true;
            this.cbSound.Location = new System.Drawing.Point(415, 410);
            this.cbSound.Name = "cbSound";
            this.cbSound.Size = new System.Drawing.Size(57, 17);
            this.cbSound.TabIndex = 12;
            this.cbSound.Text = "Sound";
            this.cbSound.UseVisualStyleBackColor = true;
            // 
            // gbHomeScreenScans
            // 
            this.gbHomeScreenScans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbHomeScreenScans.Controls.Add(this.rbHomeScreenBars);
            this.gbHomeScreenScans.Controls.Add(this.rbHomeScreenLines);
            this.gbHomeScreenScans.Location = new System.Drawing.Point(328, 256);
            this.gbHomeScreenScans.Name = "gbHomeScreenScans";
            this.gbHomeScreenScans.Size = new System.Drawing.Size(119, 65);
            this.gbHomeScreenScans.TabIndex = 11;
            this.gbHomeScreenScans.TabStop = false;
            this.gbHomeScreenScans.Text = "Home Screen Scans";
            this.gbHomeScreenScans.Visible = false;
            // 
            // rbHomeScreenBars
            // 
            this.rbHomeScreenBars.AutoSize = true;
            this.rbHomeScreenBars.Location = new System.Drawing.Point(6, 42);
            this.rbHomeScreenBars.Name = "rbHomeScreenBars";
            this.rbHomeScreenBars.Size = new System.Drawing.Size(75, 17);
            this.rbHomeScreenBars.TabIndex = 1;
            this.rbHomeScreenBars.TabStop = true;
            this.rbHomeScreenBars.Text = "BarGraphs";
            this.rbHomeScreenBars.UseVisualStyleBackColor = true;
            // 
            // rbHomeScreenLines
            // 
            this.rbHomeScreenLines.AutoSize = true;
            this.rbHomeScreenLines.Location = new System.Drawing.Point(6, 19);
            this.rbHomeScreenLines.Name = "rbHomeScreenLines";
            this.rbHomeScreenLines.Size = new System.Drawing.Size(50, 17);
            this.rbHomeScreenLines.TabIndex = 0;
            this.rbHomeScreenLines.TabStop = true;
            this.rbHomeScreenLines.Text = "Lines";
            this.rbHomeScreenLines.UseVisualStyleBackColor = true;
            // 
            // gbSaveMode
            // 
            this.gbSaveMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSaveMode.Controls.Add(this.lgbSaveMode);
            this.gbSaveMode.Controls.Add(this.rbSaveOnlyIfComment);
            this.gbSaveMode.Controls.Add(this.rbSaveAndAskForComment);
            this.gbSaveMode.Controls.Add(this.rbAutoSave);
            this.gbSaveMode.Location = new System.Drawing.Point(283, 113);
            this.gbSaveMode.Name = "gbSaveMode";
            this.gbSaveMode.Size = new System.Drawing.Size(189, 88);
            this.gbSaveMode.TabIndex = 8;
            this.gbSaveMode.TabStop = false;
            this.gbSaveMode.Text = "Scan Save Mode";
            // 
            // lgbSaveMode
            // 
            this.lgbSaveMode.AutoSize = true;
            this.lgbSaveMode.Location = new System.Drawing.Point(6, 0);
            this.lgbSaveMode.Name = "lgbSaveMode";
            this.lgbSaveMode.Size = new System.Drawing.Size(90, 13);
            this.lgbSaveMode.TabIndex = 18;
            this.lgbSaveMode.Text = "Scan Save Mode";
            // 
            // rbSaveOnlyIfComment
            // 
            this.rbSaveOnlyIfComment.AutoSize = true;
            this.rbSaveOnlyIfComment.Location = new System.Drawing.Point(6, 65);
            this.rbSaveOnlyIfComment.Name = "rbSaveOnlyIfComment";
            this.rbSaveOnlyIfComment.Size = new System.Drawing.Size(175, 17);
            this.rbSaveOnlyIfComment.TabIndex = 2;
            this.rbSaveOnlyIfComment.Text = "Save only if comment is entered";
            this.rbSaveOnlyIfComment.UseVisualStyleBackColor = true;
            // 
            // rbSaveAndAskForComment
            // 
            this.rbSaveAndAskForComment.AutoSize = true;
            this.rbSaveAndAskForComment.Location = new System.Drawing.Point(6, 42);
            this.rbSaveAndAskForComment.Name = "rbSaveAndAskForComment";
            this.rbSaveAndAskForComment.Size = new System.Drawing.Size(177, 17);
            this.rbSaveAndAskForComment.TabIndex = 1;
            this.rbSaveAndAskForComment.Text = "Auto-Save and ask for comment";
            this.rbSaveAndAskForComment.UseVisualStyleBackColor = true;
            // 
            // rbAutoSave
            // 
            this.rbAutoSave.AutoSize = true;
            this.rbAutoSave.Location = new System.Drawing.Point(6, 19);
            this.rbAutoSave.Name = "rbAutoSave";
            this.rbAutoSave.Size = new System.Drawing.Size(158, 17);
            this.rbAutoSave.TabIndex = 0;
            this.rbAutoSave.Text = "Auto-Save with no comment";
            this.rbAutoSave.UseVisualStyleBackColor = true;
            // 
            // lDisplayName
            // 
            this.lDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lDisplayName.AutoSize = true;
            this.lDisplayName.Location = new System.Drawing.Point(207, 90);
            this.lDisplayName.Name = "lDisplayName";
            this.lDisplayName.Size = new System.Drawing.Size(75, 13);
            this.lDisplayName.TabIndex = 7;
            this.lDisplayName.Text = "Display Name:";
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDisplayName.Location = new System.Drawing.Point(288, 87);
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(184, 20);
            this.tbDisplayName.TabIndex = 6;
            this.tbDisplayName.Tag = "Your name";
            // 
            // lAddress2
            // 
            this.lAddress2.AutoSize = true;
            this.lAddress2.Location = new System.Drawing.Point(6, 61);
            this.lAddress2.Name = "lAddress2";
            this.lAddress2.Size = new System.Drawing.Size(69, 13);
            this.lAddress2.TabIndex = 5;
            this.lAddress2.Text = "Phone/Web:";
            // 
            // lAddress1
            // 
            this.lAddress1.AutoSize = true;
            this.lAddress1.Location = new System.Drawing.Point(27, 35);
            this.lAddress1.Name = "lAddress1";
            this.lAddress1.Size = new System.Drawing.Size(48, 13);
            this.lAddress1.TabIndex = 4;
            this.lAddress1.Text = "Address:";
            // 
            // lClinicName
            // 
            this.lClinicName.AutoSize = true;
            this.lClinicName.Location = new System.Drawing.Point(9, 9);
            this.lClinicName.Name = "lClinicName";
            this.lClinicName.Size = new System.Drawing.Size(66, 13);
            this.lClinicName.TabIndex = 3;
            this.lClinicName.Text = "Clinic Name:";
            // 
            // tbAddress1
            // 
            this.tbAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hpSetup.SetHelpString(this.tbAddress1, "");
            this.tbAddress1.Location = new System.Drawing.Point(81, 32);
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.ReadOnly = true;
            this.hpSetup.SetShowHelp(this.tbAddress1, true);
            this.tbAddress1.Size = new System.Drawing.Size(391, 20);
            this.tbAddress1.TabIndex = 1;
            // 
            // tbAddress2
            // 
            this.tbAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAddress2.Location = new System.Drawing.Point(81, 58);
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.ReadOnly = true;
            this.tbAddress2.Size = new System.Drawing.Size(391, 20);
            this.tbAddress2.TabIndex = 2;
            // 
            // tbClinicName
            // 
            this.tbClinicName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbClinicName.Location = new System.Drawing.Point(81, 6);
            this.tbClinicName.Name = "tbClinicName";
            this.tbClinicName.ReadOnly = true;
            this.tbClinicName.Size = new System.Drawing.Size(350, 20);
            this.tbClinicName.TabIndex = 0;
            // 
            // ScansDisplayPage
            // 
            this.ScansDisplayPage.BackColor = System.Drawing.SystemColors.Control;
            this.ScansDisplayPage.Controls.Add(this.gbColors);
            this.ScansDisplayPage.Location = new System.Drawing.Point(4, 22);
            this.ScansDisplayPage.Name = "ScansDisplayPage";
            this.ScansDisplayPage.Padding = new System.Windows.Forms.Padding(3);
            this.ScansDisplayPage.Size = new System.Drawing.Size(478, 461);
            this.ScansDisplayPage.TabIndex = 1;
            this.ScansDisplayPage.Text = "Scan Display";
            // 
            // gbColors
            // 
            this.gbColors.BackColor = System.Drawing.Color.Transparent;
            this.gbColors.Controls.Add(this.gbPrintHistory);
            this.gbColors.Controls.Add(this.gbHomeScreenGrid);
            this.gbColors.Controls.Add(this.btnDetailFont);
            this.gbColors.Controls.Add(this.gbEmail);
            this.gbColors.Controls.Add(this.lNormalColor);
            this.gbColors.Controls.Add(this.pbNormalColorPrint);
            this.gbColors.Controls.Add(this.pbNormalColor);
            this.gbColors.Controls.Add(this.lCompositeColors);
            this.gbColors.Controls.Add(this.pbCompositeColorPrint);
            this.gbColors.Controls.Add(this.pbCompositeColor);
            this.gbColors.Controls.Add(this.gbOverlayColorsPrint);
            this.gbColors.Controls.Add(this.lScanWidth);
            this.gbColors.Controls.Add(this.nudScanWidthPrint);
            this.gbColors.Controls.Add(this.nudScanWidth);
            this.gbColors.Controls.Add(this.lPreWhenPostColor);
            this.gbColors.Controls.Add(this.pbPreWhenPostColorPrint);
            this.gbColors.Controls.Add(this.pbPreWhenPostColor);
            this.gbColors.Controls.Add(this.gbOverlayColorsScreen);
            this.gbColors.Controls.Add(this.lPrintout);
            this.gbColors.Controls.Add(this.pbPatternColorPrint);
            this.gbColors.Controls.Add(this.pbPostColorPrint);
            this.gbColors.Controls.Add(this.pbPreColorPrint);
            this.gbColors.Controls.Add(this.lScreen);
            this.gbColors.Controls.Add(this.pbPatternColor);
            this.gbColors.Controls.Add(this.lPreColor);
            this.gbColors.Controls.Add(this.pbPostColor);
            this.gbColors.Controls.Add(this.lPostColor);
            this.gbColors.Controls.Add(this.pbPreColor);
            this.gbColors.Controls.Add(this.lPatternColor);
            this.gbColors.Controls.Add(this.lDetailFontExample);
            this.gbColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbColors.Location = new System.Drawing.Point(3, 3);
            this.gbColors.Name = "gbColors";
            this.gbColors.Size = new System.Drawing.Size(472, 455);
            this.gbColors.TabIndex = 0;
            this.gbColors.TabStop = false;
            this.gbColors.Text = "Colors";
            // 
            // btnDetailFont
            // 
            this.btnDetailFont.Location = new System.Drawing.Point(6, 395);
            this.btnDetailFont.Name = "btnDetailFont";
            this.btnDetailFont.Size = new System.Drawing.Size(106, 23);
            this.btnDetailFont.TabIndex = 54;
            this.btnDetailFont.Text = "Change Detail Font";
            this.btnDetailFont.UseVisualStyleBackColor = true;
            this.btnDetailFont.Click += new System.EventHandler(this.btnDetailFont_Click);
            // 
            // gbEmail
            // 
            this.gbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEmail.Controls.Add(this.btnEmailServerSettings);
            this.gbEmail.Controls.Add(this.rbEmailDisabled);
            this.gbEmail.Controls.Add(this.rbEmailPrintDefault);
            this.gbEmail.Controls.Add(this.rbEmailifSaved);
            this.gbEmail.Controls.Add(this.rbEmailDefault);
            this.gbEmail.Location = new System.Drawing.Point(338, 312);
            this.gbEmail.Name = "gbEmail";
            this.gbEmail.Size = new System.Drawing.Size(131, 140);
            this.gbEmail.TabIndex = 52;
            this.gbEmail.TabStop = false;
            this.gbEmail.Text = "Email Settings";
            // 
            // btnEmailServerSettings
            // 
            this.btnEmailServerSettings.Location = new System.Drawing.Point(6, 111);
            this.btnEmailServerSettings.Name = "btnEmailServerSettings";
            this.btnEmailServerSettings.Size = new System.Drawing.Size(119, 23);
            this.btnEmailServerSettings.TabIndex = 58;
            this.btnEmailServerSettings.Text = "Email Server Settings";
            this.btnEmailServerSettings.UseVisualStyleBackColor = true;
            this.btnEmailServerSettings.Click += new System.EventHandler(this.BtnEmailServerSettings_Click);
            // 
            // rbEmailDisabled
            // 
            this.rbEmailDisabled.AutoSize = true;
            this.rbEmailDisabled.Location = new System.Drawing.Point(6, 19);
            this.rbEmailDisabled.Name = "rbEmailDisabled";
            this.rbEmailDisabled.Size = new System.Drawing.Size(66, 17);
            this.rbEmailDisabled.TabIndex = 57;
            this.rbEmailDisabled.Text = "Disabled";
            this.rbEmailDisabled.UseVisualStyleBackColor = true;
            this.rbEmailDisabled.CheckedChanged += new System.EventHandler(this.EmailSettingChanged);
            // 
            // rbEmailPrintDefault
            // 
            this.rbEmailPrintDefault.AutoSize = true;
            this.rbEmailPrintDefault.Location = new System.Drawing.Point(6, 42);
            this.rbEmailPrintDefault.Name = "rbEmailPrintDefault";
            this.rbEmailPrintDefault.Size = new System.Drawing.Size(83, 17);
            this.rbEmailPrintDefault.TabIndex = 56;
            this.rbEmailPrintDefault.Text = "Print Default";
            this.rbEmailPrintDefault.UseVisualStyleBackColor = true;
            this.rbEmailPrintDefault.CheckedChanged += new System.EventHandler(this.EmailSettingChanged);
            // 
            // rbEmailifSaved
            // 
            this.rbEmailifSaved.AutoSize = true;
            this.rbEmailifSaved.Location = new System.Drawing.Point(6, 65);
            this.rbEmailifSaved.Name = "rbEmailifSaved";
            this.rbEmailifSaved.Size = new System.Drawing.Size(92, 17);
            this.rbEmailifSaved.TabIndex = 55;
            this.rbEmailifSaved.Text = "Email if Saved";
            this.rbEmailifSaved.UseVisualStyleBackColor = true;
            this.rbEmailifSaved.CheckedChanged += new System.EventHandler(this.EmailSettingChanged);
            // 
            // rbEmailDefault
            // 
            this.rbEmailDefault.AutoSize = true;
            this.rbEmailDefault.Location = new System.Drawing.Point(6, 88);
            this.rbEmailDefault.Name = "rbEmailDefault";
            this.rbEmailDefault.Size = new System.Drawing.Size(87, 17);
            this.rbEmailDefault.TabIndex = 54;
            this.rbEmailDefault.Text = "Email Default";
            this.rbEmailDefault.UseVisualStyleBackColor = true;
            this.rbEmailDefault.CheckedChanged += new System.EventHandler(this.EmailSettingChanged);
            // 
            // lNormalColor
            // 
            this.lNormalColor.Location = new System.Drawing.Point(6, 312);
            this.lNormalColor.Name = "lNormalColor";
            this.lNormalColor.Size = new System.Drawing.Size(50, 50);
            this.lNormalColor.TabIndex = 45;
            this.lNormalColor.Text = "Normal:";
            this.lNormalColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbNormalColorPrint
            // 
            this.pbNormalColorPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbNormalColorPrint.Location = new System.Drawing.Point(118, 312);
            this.pbNormalColorPrint.Name = "pbNormalColorPrint";
            this.pbNormalColorPrint.Size = new System.Drawing.Size(50, 50);
            this.pbNormalColorPrint.TabIndex = 44;
            this.pbNormalColorPrint.TabStop = false;
            // 
            // pbNormalColor
            // 
            this.pbNormalColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbNormalColor.Location = new System.Drawing.Point(62, 312);
            this.pbNormalColor.Name = "pbNormalColor";
            this.pbNormalColor.Size = new System.Drawing.Size(50, 50);
            this.pbNormalColor.TabIndex = 43;
            this.pbNormalColor.TabStop = false;
            // 
            // lCompositeColors
            // 
            this.lCompositeColors.Location = new System.Drawing.Point(-3, 256);
            this.lCompositeColors.Name = "lCompositeColors";
            this.lCompositeColors.Size = new System.Drawing.Size(59, 50);
            this.lCompositeColors.TabIndex = 42;
            this.lCompositeColors.Text = "Composite:";
            this.lCompositeColors.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbCompositeColorPrint
            // 
            this.pbCompositeColorPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCompositeColorPrint.Location = new System.Drawing.Point(118, 256);
            this.pbCompositeColorPrint.Name = "pbCompositeColorPrint";
            this.pbCompositeColorPrint.Size = new System.Drawing.Size(50, 50);
            this.pbCompositeColorPrint.TabIndex = 41;
            this.pbCompositeColorPrint.TabStop = false;
            this.pbCompositeColorPrint.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbCompositeColor
            // 
            this.pbCompositeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCompositeColor.Location = new System.Drawing.Point(62, 256);
            this.pbCompositeColor.Name = "pbCompositeColor";
            this.pbCompositeColor.Size = new System.Drawing.Size(50, 50);
            this.pbCompositeColor.TabIndex = 40;
            this.pbCompositeColor.TabStop = false;
            this.pbCompositeColor.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // gbOverlayColorsPrint
            // 
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay0Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay4Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay5Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay3Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay6Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay2Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay7Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay1Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay8Print);
            this.gbOverlayColorsPrint.Controls.Add(this.pbOverlay9Print);
            this.gbOverlayColorsPrint.Location = new System.Drawing.Point(174, 153);
            this.gbOverlayColorsPrint.Name = "gbOverlayColorsPrint";
            this.gbOverlayColorsPrint.Size = new System.Drawing.Size(286, 131);
            this.gbOverlayColorsPrint.TabIndex = 39;
            this.gbOverlayColorsPrint.TabStop = false;
            this.gbOverlayColorsPrint.Text = "Overlay Colors Printout";
            // 
            // pbOverlay0Print
            // 
            this.pbOverlay0Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay0Print.Location = new System.Drawing.Point(6, 19);
            this.pbOverlay0Print.Name = "pbOverlay0Print";
            this.pbOverlay0Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay0Print.TabIndex = 26;
            this.pbOverlay0Print.TabStop = false;
            this.pbOverlay0Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay4Print
            // 
            this.pbOverlay4Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay4Print.Location = new System.Drawing.Point(230, 19);
            this.pbOverlay4Print.Name = "pbOverlay4Print";
            this.pbOverlay4Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay4Print.TabIndex = 30;
            this.pbOverlay4Print.TabStop = false;
            this.pbOverlay4Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay5Print
            // 
            this.pbOverlay5Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay5Print.Location = new System.Drawing.Point(6, 75);
            this.pbOverlay5Print.Name = "pbOverlay5Print";
            this.pbOverlay5Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay5Print.TabIndex = 21;
            this.pbOverlay5Print.TabStop = false;
            this.pbOverlay5Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay3Print
            // 
            this.pbOverlay3Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay3Print.Location = new System.Drawing.Point(174, 19);
            this.pbOverlay3Print.Name = "pbOverlay3Print";
            this.pbOverlay3Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay3Print.TabIndex = 29;
            this.pbOverlay3Print.TabStop = false;
            this.pbOverlay3Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay6Print
            // 
            this.pbOverlay6Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay6Print.Location = new System.Drawing.Point(62, 75);
            this.pbOverlay6Print.Name = "pbOverlay6Print";
            this.pbOverlay6Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay6Print.TabIndex = 22;
            this.pbOverlay6Print.TabStop = false;
            this.pbOverlay6Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay2Print
            // 
            this.pbOverlay2Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay2Print.Location = new System.Drawing.Point(118, 19);
            this.pbOverlay2Print.Name = "pbOverlay2Print";
            this.pbOverlay2Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay2Print.TabIndex = 28;
            this.pbOverlay2Print.TabStop = false;
            this.pbOverlay2Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay7Print
            // 
            this.pbOverlay7Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay7Print.Location = new System.Drawing.Point(118, 75);
            this.pbOverlay7Print.Name = "pbOverlay7Print";
            this.pbOverlay7Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay7Print.TabIndex = 23;
            this.pbOverlay7Print.TabStop = false;
            this.pbOverlay7Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay1Print
            // 
            this.pbOverlay1Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay1Print.Location = new System.Drawing.Point(62, 19);
            this.pbOverlay1Print.Name = "pbOverlay1Print";
            this.pbOverlay1Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay1Print.TabIndex = 27;
            this.pbOverlay1Print.TabStop = false;
            this.pbOverlay1Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay8Print
            // 
            this.pbOverlay8Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay8Print.Location = new System.Drawing.Point(174, 75);
            this.pbOverlay8Print.Name = "pbOverlay8Print";
            this.pbOverlay8Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay8Print.TabIndex = 24;
            this.pbOverlay8Print.TabStop = false;
            this.pbOverlay8Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay9Print
            // 
            this.pbOverlay9Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay9Print.Location = new System.Drawing.Point(230, 75);
            this.pbOverlay9Print.Name = "pbOverlay9Print";
            this.pbOverlay9Print.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay9Print.TabIndex = 25;
            this.pbOverlay9Print.TabStop = false;
            this.pbOverlay9Print.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // lScanWidth
            // 
            this.lScanWidth.AutoSize = true;
            this.lScanWidth.Location = new System.Drawing.Point(18, 371);
            this.lScanWidth.Name = "lScanWidth";
            this.lScanWidth.Size = new System.Drawing.Size(38, 13);
            this.lScanWidth.TabIndex = 38;
            this.lScanWidth.Text = "Width:";
            // 
            // nudScanWidthPrint
            // 
            this.nudScanWidthPrint.Location = new System.Drawing.Point(118, 369);
            this.nudScanWidthPrint.Name = "nudScanWidthPrint";
            this.nudScanWidthPrint.Size = new System.Drawing.Size(50, 20);
            this.nudScanWidthPrint.TabIndex = 37;
            // 
            // nudScanWidth
            // 
            this.nudScanWidth.Location = new System.Drawing.Point(62, 369);
            this.nudScanWidth.Name = "nudScanWidth";
            this.nudScanWidth.Size = new System.Drawing.Size(50, 20);
            this.nudScanWidth.TabIndex = 36;
            // 
            // lPreWhenPostColor
            // 
            this.lPreWhenPostColor.Location = new System.Drawing.Point(6, 200);
            this.lPreWhenPostColor.Name = "lPreWhenPostColor";
            this.lPreWhenPostColor.Size = new System.Drawing.Size(50, 50);
            this.lPreWhenPostColor.TabIndex = 35;
            this.lPreWhenPostColor.Text = "Pre when Post:";
            this.lPreWhenPostColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbPreWhenPostColorPrint
            // 
            this.pbPreWhenPostColorPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreWhenPostColorPrint.Location = new System.Drawing.Point(118, 200);
            this.pbPreWhenPostColorPrint.Name = "pbPreWhenPostColorPrint";
            this.pbPreWhenPostColorPrint.Size = new System.Drawing.Size(50, 50);
            this.pbPreWhenPostColorPrint.TabIndex = 34;
            this.pbPreWhenPostColorPrint.TabStop = false;
            this.pbPreWhenPostColorPrint.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbPreWhenPostColor
            // 
            this.pbPreWhenPostColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreWhenPostColor.Location = new System.Drawing.Point(62, 200);
            this.pbPreWhenPostColor.Name = "pbPreWhenPostColor";
            this.pbPreWhenPostColor.Size = new System.Drawing.Size(50, 50);
            this.pbPreWhenPostColor.TabIndex = 33;
            this.pbPreWhenPostColor.TabStop = false;
            this.pbPreWhenPostColor.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // gbOverlayColorsScreen
            // 
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay0);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay4);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay5);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay3);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay6);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay2);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay7);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay1);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay8);
            this.gbOverlayColorsScreen.Controls.Add(this.pbOverlay9);
            this.gbOverlayColorsScreen.Location = new System.Drawing.Point(174, 16);
            this.gbOverlayColorsScreen.Name = "gbOverlayColorsScreen";
            this.gbOverlayColorsScreen.Size = new System.Drawing.Size(286, 131);
            this.gbOverlayColorsScreen.TabIndex = 31;
            this.gbOverlayColorsScreen.TabStop = false;
            this.gbOverlayColorsScreen.Text = "Overlay Colors Screen";
            // 
            // pbOverlay0
            // 
            this.pbOverlay0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay0.Location = new System.Drawing.Point(6, 19);
            this.pbOverlay0.Name = "pbOverlay0";
            this.pbOverlay0.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay0.TabIndex = 26;
            this.pbOverlay0.TabStop = false;
            this.pbOverlay0.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay4
            // 
            this.pbOverlay4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay4.Location = new System.Drawing.Point(230, 19);
            this.pbOverlay4.Name = "pbOverlay4";
            this.pbOverlay4.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay4.TabIndex = 30;
            this.pbOverlay4.TabStop = false;
            this.pbOverlay4.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay5
            // 
            this.pbOverlay5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay5.Location = new System.Drawing.Point(6, 75);
            this.pbOverlay5.Name = "pbOverlay5";
            this.pbOverlay5.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay5.TabIndex = 21;
            this.pbOverlay5.TabStop = false;
            this.pbOverlay5.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay3
            // 
            this.pbOverlay3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay3.Location = new System.Drawing.Point(174, 19);
            this.pbOverlay3.Name = "pbOverlay3";
            this.pbOverlay3.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay3.TabIndex = 29;
            this.pbOverlay3.TabStop = false;
            this.pbOverlay3.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay6
            // 
            this.pbOverlay6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay6.Location = new System.Drawing.Point(62, 75);
            this.pbOverlay6.Name = "pbOverlay6";
            this.pbOverlay6.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay6.TabIndex = 22;
            this.pbOverlay6.TabStop = false;
            this.pbOverlay6.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay2
            // 
            this.pbOverlay2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay2.Location = new System.Drawing.Point(118, 19);
            this.pbOverlay2.Name = "pbOverlay2";
            this.pbOverlay2.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay2.TabIndex = 28;
            this.pbOverlay2.TabStop = false;
            this.pbOverlay2.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay7
            // 
            this.pbOverlay7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay7.Location = new System.Drawing.Point(118, 75);
            this.pbOverlay7.Name = "pbOverlay7";
            this.pbOverlay7.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay7.TabIndex = 23;
            this.pbOverlay7.TabStop = false;
            this.pbOverlay7.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay1
            // 
            this.pbOverlay1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay1.Location = new System.Drawing.Point(62, 19);
            this.pbOverlay1.Name = "pbOverlay1";
            this.pbOverlay1.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay1.TabIndex = 27;
            this.pbOverlay1.TabStop = false;
            this.pbOverlay1.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay8
            // 
            this.pbOverlay8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay8.Location = new System.Drawing.Point(174, 75);
            this.pbOverlay8.Name = "pbOverlay8";
            this.pbOverlay8.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay8.TabIndex = 24;
            this.pbOverlay8.TabStop = false;
            this.pbOverlay8.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbOverlay9
            // 
            this.pbOverlay9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOverlay9.Location = new System.Drawing.Point(230, 75);
            this.pbOverlay9.Name = "pbOverlay9";
            this.pbOverlay9.Size = new System.Drawing.Size(50, 50);
            this.pbOverlay9.TabIndex = 25;
            this.pbOverlay9.TabStop = false;
            this.pbOverlay9.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // lPrintout
            // 
            this.lPrintout.AutoSize = true;
            this.lPrintout.Location = new System.Drawing.Point(115, 16);
            this.lPrintout.Name = "lPrintout";
            this.lPrintout.Size = new System.Drawing.Size(46, 13);
            this.lPrintout.TabIndex = 4;
            this.lPrintout.Text = "Printout:";
            // 
            // pbPatternColorPrint
            // 
            this.pbPatternColorPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPatternColorPrint.Location = new System.Drawing.Point(118, 32);
            this.pbPatternColorPrint.Name = "pbPatternColorPrint";
            this.pbPatternColorPrint.Size = new System.Drawing.Size(50, 50);
            this.pbPatternColorPrint.TabIndex = 19;
            this.pbPatternColorPrint.TabStop = false;
            this.pbPatternColorPrint.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbPostColorPrint
            // 
            this.pbPostColorPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPostColorPrint.Location = new System.Drawing.Point(118, 144);
            this.pbPostColorPrint.Name = "pbPostColorPrint";
            this.pbPostColorPrint.Size = new System.Drawing.Size(50, 50);
            this.pbPostColorPrint.TabIndex = 17;
            this.pbPostColorPrint.TabStop = false;
            this.pbPostColorPrint.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbPreColorPrint
            // 
            this.pbPreColorPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreColorPrint.Location = new System.Drawing.Point(118, 88);
            this.pbPreColorPrint.Name = "pbPreColorPrint";
            this.pbPreColorPrint.Size = new System.Drawing.Size(50, 50);
            this.pbPreColorPrint.TabIndex = 18;
            this.pbPreColorPrint.TabStop = false;
            this.pbPreColorPrint.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // lScreen
            // 
            this.lScreen.AutoSize = true;
            this.lScreen.Location = new System.Drawing.Point(59, 16);
            this.lScreen.Name = "lScreen";
            this.lScreen.Size = new System.Drawing.Size(44, 13);
            this.lScreen.TabIndex = 3;
            this.lScreen.Text = "Screen:";
            // 
            // lDetailFontExample
            // 
            this.lDetailFontExample.AutoSize = true;
            this.lDetailFontExample.Location = new System.Drawing.Point(6, 421);
            this.lDetailFontExample.Name = "lDetailFontExample";
            this.lDetailFontExample.Size = new System.Drawing.Size(211, 13);
            this.lDetailFontExample.TabIndex = 53;
            this.lDetailFontExample.Text = "Example: 12/12/2023 12:12 PM Pre F0.3R";
            // 
            // ScanOptionsPage
            // 
            this.ScanOptionsPage.BackColor = System.Drawing.SystemColors.Control;
            this.ScanOptionsPage.Controls.Add(this.lDTMax);
            this.ScanOptionsPage.Controls.Add(this.lDTMin);
            this.ScanOptionsPage.Controls.Add(this.nudDTMax);
            this.ScanOptionsPage.Controls.Add(this.nudDTMin);
            this.ScanOptionsPage.Controls.Add(this.nudHilightHigh);
            this.ScanOptionsPage.Controls.Add(this.nudHilightLow);
            this.ScanOptionsPage.Controls.Add(this.btnImageSaveBrowse);
            this.ScanOptionsPage.Controls.Add(this.tbImageSaveLocation);
            this.ScanOptionsPage.Controls.Add(this.lImageSaveLocation);
            this.ScanOptionsPage.Controls.Add(this.cbAutoFossa);
            this.ScanOptionsPage.Controls.Add(this.cbNCMPeakHold);
            this.ScanOptionsPage.Controls.Add(this.cbNCMTones);
            this.ScanOptionsPage.Controls.Add(this.cbScanDistanceBeep);
            this.ScanOptionsPage.Controls.Add(this.gbPearson);
            this.ScanOptionsPage.Controls.Add(this.cbLogging);
            this.ScanOptionsPage.Controls.Add(this.cbScanStats);
            this.ScanOptionsPage.Controls.Add(this.cbYoungblood);
            this.ScanOptionsPage.Controls.Add(this.cbClipOnOverlay);
            this.ScanOptionsPage.Controls.Add(this.cbDistanceOnScan);
            this.ScanOptionsPage.Controls.Add(this.cbScanSidebySide);
            this.ScanOptionsPage.Controls.Add(this.cbScanChart);
            this.ScanOptionsPage.Controls.Add(this.cbScanNCM);
            this.ScanOptionsPage.Controls.Add(this.cbDTLines);
            this.ScanOptionsPage.Controls.Add(this.cbEnglishUnits);
            this.ScanOptionsPage.Controls.Add(this.cbCenterBarGraph);
            this.ScanOptionsPage.Controls.Add(this.cbMultiPat);
            this.ScanOptionsPage.Controls.Add(this.cb00Bars);
            this.ScanOptionsPage.Controls.Add(this.gbDeltaDT);
            this.ScanOptionsPage.Location = new System.Drawing.Point(4, 22);
            this.ScanOptionsPage.Name = "ScanOptionsPage";
            this.ScanOptionsPage.Size = new System.Drawing.Size(478, 461);
            this.ScanOptionsPage.TabIndex = 3;
            this.ScanOptionsPage.Text = "Scan Options";
            // 
            // lDTMax
            // 
            this.lDTMax.AutoSize = true;
            this.lDTMax.Location = new System.Drawing.Point(351, 227);
            this.lDTMax.Name = "lDTMax";
            this.lDTMax.Size = new System.Drawing.Size(72, 13);
            this.lDTMax.TabIndex = 60;
            this.lDTMax.Text = "DT Maximum:";
            // 
            // lDTMin
            // 
            this.lDTMin.AutoSize = true;
            this.lDTMin.Location = new System.Drawing.Point(232, 227);
            this.lDTMin.Name = "lDTMin";
            this.lDTMin.Size = new System.Drawing.Size(69, 13);
            this.lDTMin.TabIndex = 59;
            this.lDTMin.Text = "DT Minimum:";
            // 
            // nudDTMax
            // 
            this.nudDTMax.DecimalPlaces = 2;
            this.nudDTMax.Location = new System.Drawing.Point(423, 225);
            this.nudDTMax.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nudDTMax.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudDTMax.Name = "nudDTMax";
            this.nudDTMax.Size = new System.Drawing.Size(47, 20);
            this.nudDTMax.TabIndex = 58;
            this.nudDTMax.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // nudDTMin
            // 
            this.nudDTMin.DecimalPlaces = 2;
            this.nudDTMin.Location = new System.Drawing.Point(301, 225);
            this.nudDTMin.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nudDTMin.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudDTMin.Name = "nudDTMin";
            this.nudDTMin.Size = new System.Drawing.Size(47, 20);
            this.nudDTMin.TabIndex = 57;
            this.nudDTMin.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // nudHilightHigh
            // 
            this.nudHilightHigh.DecimalPlaces = 2;
            this.nudHilightHigh.Location = new System.Drawing.Point(205, 140);
            this.nudHilightHigh.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nudHilightHigh.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudHilightHigh.Name = "nudHilightHigh";
            this.nudHilightHigh.Size = new System.Drawing.Size(47, 20);
            this.nudHilightHigh.TabIndex = 56;
            this.nudHilightHigh.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // nudHilightLow
            // 
            this.nudHilightLow.DecimalPlaces = 2;
            this.nudHilightLow.Location = new System.Drawing.Point(133, 140);
            this.nudHilightLow.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nudHilightLow.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudHilightLow.Name = "nudHilightLow";
            this.nudHilightLow.Size = new System.Drawing.Size(47, 20);
            this.nudHilightLow.TabIndex = 55;
            this.nudHilightLow.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // btnImageSaveBrowse
            // 
            this.btnImageSaveBrowse.Location = new System.Drawing.Point(419, 196);
            this.btnImageSaveBrowse.Name = "btnImageSaveBrowse";
            this.btnImageSaveBrowse.Size = new System.Drawing.Size(51, 23);
            this.btnImageSaveBrowse.TabIndex = 54;
            this.btnImageSaveBrowse.Text = "Browse";
            this.btnImageSaveBrowse.UseVisualStyleBackColor = true;
            this.btnImageSaveBrowse.Click += new System.EventHandler(this.btnImageSaveBrowse_Click);
            // 
            // tbImageSaveLocation
            // 
            this.tbImageSaveLocation.Location = new System.Drawing.Point(258, 198);
            this.tbImageSaveLocation.Name = "tbImageSaveLocation";
            this.tbImageSaveLocation.Size = new System.Drawing.Size(155, 20);
            this.tbImageSaveLocation.TabIndex = 53;
            // 
            // lImageSaveLocation
            // 
            this.lImageSaveLocation.AutoSize = true;
            this.lImageSaveLocation.Location = new System.Drawing.Point(255, 182);
            this.lImageSaveLocation.Name = "lImageSaveLocation";
            this.lImageSaveLocation.Size = new System.Drawing.Size(165, 13);
            this.lImageSaveLocation.TabIndex = 52;
            this.lImageSaveLocation.Text = "Default Location to Save Images:";
            // 
            // cbAutoFossa
            // 
            this.cbAutoFossa.AutoSize = true;
            this.cbAutoFossa.Location = new System.Drawing.Point(363, 395);
            this.cbAutoFossa.Name = "cbAutoFossa";
            this.cbAutoFossa.Size = new System.Drawing.Size(79, 17);
            this.cbAutoFossa.TabIndex = 51;
            this.cbAutoFossa.Text = "Auto Fossa";
            this.cbAutoFossa.UseVisualStyleBackColor = true;
            // 
            // cbNCMPeakHold
            // 
            this.cbNCMPeakHold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNCMPeakHold.AutoSize = true;
            this.cbNCMPeakHold.Location = new System.Drawing.Point(363, 418);
            this.cbNCMPeakHold.Name = "cbNCMPeakHold";
            this.cbNCMPeakHold.Size = new System.Drawing.Size(107, 17);
            this.cbNCMPeakHold.TabIndex = 50;
            this.cbNCMPeakHold.Text = "Fossa Peak Hold";
            this.cbNCMPeakHold.UseVisualStyleBackColor = true;
            // 
            // cbNCMTones
            // 
            this.cbNCMTones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNCMTones.AutoSize = true;
            this.cbNCMTones.Location = new System.Drawing.Point(354, 441);
            this.cbNCMTones.Name = "cbNCMTones";
            this.cbNCMTones.Size = new System.Drawing.Size(116, 17);
            this.cbNCMTones.TabIndex = 49;
            this.cbNCMTones.Text = "NCM/Fossa Tones";
            this.cbNCMTones.UseVisualStyleBackColor = true;
            // 
            // cbScanDistanceBeep
            // 
            this.cbScanDistanceBeep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbScanDistanceBeep.AutoSize = true;
            this.cbScanDistanceBeep.Location = new System.Drawing.Point(181, 441);
            this.cbScanDistanceBeep.Name = "cbScanDistanceBeep";
            this.cbScanDistanceBeep.Size = new System.Drawing.Size(56, 17);
            this.cbScanDistanceBeep.TabIndex = 48;
            this.cbScanDistanceBeep.Text = "Beeps";
            this.cbScanDistanceBeep.UseVisualStyleBackColor = true;
            // 
            // gbPearson
            // 
            this.gbPearson.Controls.Add(this.lgbAreaHighlights);
            this.gbPearson.Controls.Add(this.lPearsonAlpha);
            this.gbPearson.Controls.Add(this.nudPearsonAlpha);
            this.gbPearson.Controls.Add(this.pbColorPearsonN2);
            this.gbPearson.Controls.Add(this.pbColorPearsonN3);
            this.gbPearson.Controls.Add(this.pbColorPearsonP2);
            this.gbPearson.Controls.Add(this.pbColorPearsonN4);
            this.gbPearson.Controls.Add(this.pbColorPearsonP3);
            this.gbPearson.Controls.Add(this.pbColorPearsonN1);
            this.gbPearson.Controls.Add(this.pbColorPearsonP4);
            this.gbPearson.Controls.Add(this.pbColorPearsonP1);
            this.gbPearson.Controls.Add(this.nudPearsonN4);
            this.gbPearson.Controls.Add(this.nudPearsonP4);
            this.gbPearson.Controls.Add(this.nudPearsonN3);
            this.gbPearson.Controls.Add(this.nudPearsonP3);
            this.gbPearson.Controls.Add(this.nudPearsonN2);
            this.gbPearson.Controls.Add(this.nudPearsonP2);
            this.gbPearson.Controls.Add(this.nudPearsonN1);
            this.gbPearson.Controls.Add(this.nudPearsonP1);
            this.gbPearson.Controls.Add(this.cbShowStats);
            this.gbPearson.Location = new System.Drawing.Point(8, 187);
            this.gbPearson.Name = "gbPearson";
            this.gbPearson.Size = new System.Drawing.Size(212, 156);
            this.gbPearson.TabIndex = 47;
            this.gbPearson.TabStop = false;
            this.gbPearson.Text = "Pearson";
            // 
            // lgbAreaHighlights
            // 
            this.lgbAreaHighlights.AutoSize = true;
            this.lgbAreaHighlights.Location = new System.Drawing.Point(6, 0);
            this.lgbAreaHighlights.Name = "lgbAreaHighlights";
            this.lgbAreaHighlights.Size = new System.Drawing.Size(78, 13);
            this.lgbAreaHighlights.TabIndex = 51;
            this.lgbAreaHighlights.Text = "Area Highlights";
            // 
            // lPearsonAlpha
            // 
            this.lPearsonAlpha.AutoSize = true;
            this.lPearsonAlpha.Location = new System.Drawing.Point(96, 18);
            this.lPearsonAlpha.Name = "lPearsonAlpha";
            this.lPearsonAlpha.Size = new System.Drawing.Size(46, 13);
            this.lPearsonAlpha.TabIndex = 48;
            this.lPearsonAlpha.Text = "Opacity:";
            // 
            // nudPearsonAlpha
            // 
            this.nudPearsonAlpha.Location = new System.Drawing.Point(148, 16);
            this.nudPearsonAlpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudPearsonAlpha.Name = "nudPearsonAlpha";
            this.nudPearsonAlpha.Size = new System.Drawing.Size(58, 20);
            this.nudPearsonAlpha.TabIndex = 48;
            this.nudPearsonAlpha.Value = new decimal(new int[] {
            47,
            0,
            0,
            0});
            // 
            // pbColorPearsonN2
            // 
            this.pbColorPearsonN2.Location = new System.Drawing.Point(107, 67);
            this.pbColorPearsonN2.Name = "pbColorPearsonN2";
            this.pbColorPearsonN2.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonN2.TabIndex = 51;
            this.pbColorPearsonN2.TabStop = false;
            this.pbColorPearsonN2.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorPearsonN3
            // 
            this.pbColorPearsonN3.Location = new System.Drawing.Point(107, 93);
            this.pbColorPearsonN3.Name = "pbColorPearsonN3";
            this.pbColorPearsonN3.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonN3.TabIndex = 53;
            this.pbColorPearsonN3.TabStop = false;
            this.pbColorPearsonN3.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorPearsonP2
            // 
            this.pbColorPearsonP2.Location = new System.Drawing.Point(66, 67);
            this.pbColorPearsonP2.Name = "pbColorPearsonP2";
            this.pbColorPearsonP2.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonP2.TabIndex = 50;
            this.pbColorPearsonP2.TabStop = false;
            this.pbColorPearsonP2.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorPearsonN4
            // 
            this.pbColorPearsonN4.Location = new System.Drawing.Point(107, 119);
            this.pbColorPearsonN4.Name = "pbColorPearsonN4";
            this.pbColorPearsonN4.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonN4.TabIndex = 55;
            this.pbColorPearsonN4.TabStop = false;
            this.pbColorPearsonN4.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorPearsonP3
            // 
            this.pbColorPearsonP3.Location = new System.Drawing.Point(66, 93);
            this.pbColorPearsonP3.Name = "pbColorPearsonP3";
            this.pbColorPearsonP3.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonP3.TabIndex = 52;
            this.pbColorPearsonP3.TabStop = false;
            this.pbColorPearsonP3.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorPearsonN1
            // 
            this.pbColorPearsonN1.Location = new System.Drawing.Point(107, 41);
            this.pbColorPearsonN1.Name = "pbColorPearsonN1";
            this.pbColorPearsonN1.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonN1.TabIndex = 49;
            this.pbColorPearsonN1.TabStop = false;
            this.pbColorPearsonN1.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorPearsonP4
            // 
            this.pbColorPearsonP4.Location = new System.Drawing.Point(66, 119);
            this.pbColorPearsonP4.Name = "pbColorPearsonP4";
            this.pbColorPearsonP4.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonP4.TabIndex = 54;
            this.pbColorPearsonP4.TabStop = false;
            this.pbColorPearsonP4.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorPearsonP1
            // 
            this.pbColorPearsonP1.Location = new System.Drawing.Point(66, 41);
            this.pbColorPearsonP1.Name = "pbColorPearsonP1";
            this.pbColorPearsonP1.Size = new System.Drawing.Size(35, 20);
            this.pbColorPearsonP1.TabIndex = 48;
            this.pbColorPearsonP1.TabStop = false;
            this.pbColorPearsonP1.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // nudPearsonN4
            // 
            this.nudPearsonN4.DecimalPlaces = 4;
            this.nudPearsonN4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonN4.Location = new System.Drawing.Point(148, 119);
            this.nudPearsonN4.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPearsonN4.Name = "nudPearsonN4";
            this.nudPearsonN4.ReadOnly = true;
            this.nudPearsonN4.Size = new System.Drawing.Size(58, 20);
            this.nudPearsonN4.TabIndex = 52;
            // 
            // nudPearsonP4
            // 
            this.nudPearsonP4.DecimalPlaces = 4;
            this.nudPearsonP4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonP4.Location = new System.Drawing.Point(6, 119);
            this.nudPearsonP4.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPearsonP4.Name = "nudPearsonP4";
            this.nudPearsonP4.ReadOnly = true;
            this.nudPearsonP4.Size = new System.Drawing.Size(54, 20);
            this.nudPearsonP4.TabIndex = 48;
            // 
            // nudPearsonN3
            // 
            this.nudPearsonN3.DecimalPlaces = 4;
            this.nudPearsonN3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonN3.Location = new System.Drawing.Point(148, 93);
            this.nudPearsonN3.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPearsonN3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudPearsonN3.Name = "nudPearsonN3";
            this.nudPearsonN3.Size = new System.Drawing.Size(58, 20);
            this.nudPearsonN3.TabIndex = 51;
            this.nudPearsonN3.Value = new decimal(new int[] {
            4,
            0,
            0,
            -2147418112});
            // 
            // nudPearsonP3
            // 
            this.nudPearsonP3.DecimalPlaces = 4;
            this.nudPearsonP3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonP3.Location = new System.Drawing.Point(6, 93);
            this.nudPearsonP3.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPearsonP3.Name = "nudPearsonP3";
            this.nudPearsonP3.Size = new System.Drawing.Size(54, 20);
            this.nudPearsonP3.TabIndex = 49;
            this.nudPearsonP3.Value = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            // 
            // nudPearsonN2
            // 
            this.nudPearsonN2.DecimalPlaces = 4;
            this.nudPearsonN2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonN2.Location = new System.Drawing.Point(148, 67);
            this.nudPearsonN2.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPearsonN2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudPearsonN2.Name = "nudPearsonN2";
            this.nudPearsonN2.Size = new System.Drawing.Size(58, 20);
            this.nudPearsonN2.TabIndex = 50;
            this.nudPearsonN2.Value = new decimal(new int[] {
            8,
            0,
            0,
            -2147418112});
            // 
            // nudPearsonP2
            // 
            this.nudPearsonP2.DecimalPlaces = 4;
            this.nudPearsonP2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonP2.Location = new System.Drawing.Point(6, 67);
            this.nudPearsonP2.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPearsonP2.Name = "nudPearsonP2";
            this.nudPearsonP2.Size = new System.Drawing.Size(54, 20);
            this.nudPearsonP2.TabIndex = 50;
            this.nudPearsonP2.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            // 
            // nudPearsonN1
            // 
            this.nudPearsonN1.DecimalPlaces = 4;
            this.nudPearsonN1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonN1.Location = new System.Drawing.Point(148, 41);
            this.nudPearsonN1.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPearsonN1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.nudPearsonN1.Name = "nudPearsonN1";
            this.nudPearsonN1.Size = new System.Drawing.Size(58, 20);
            this.nudPearsonN1.TabIndex = 49;
            this.nudPearsonN1.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // nudPearsonP1
            // 
            this.nudPearsonP1.DecimalPlaces = 4;
            this.nudPearsonP1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudPearsonP1.Location = new System.Drawing.Point(6, 41);
            this.nudPearsonP1.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPearsonP1.Name = "nudPearsonP1";
            this.nudPearsonP1.Size = new System.Drawing.Size(54, 20);
            this.nudPearsonP1.TabIndex = 51;
            this.nudPearsonP1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbShowStats
            // 
            this.cbShowStats.AutoSize = true;
            this.cbShowStats.Location = new System.Drawing.Point(6, 19);
            this.cbShowStats.Name = "cbShowStats";
            this.cbShowStats.Size = new System.Drawing.Size(65, 17);
            this.cbShowStats.TabIndex = 46;
            this.cbShowStats.Text = "Enabled";
            this.cbShowStats.UseVisualStyleBackColor = true;
            // 
            // cbLogging
            // 
            this.cbLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbLogging.AutoSize = true;
            this.cbLogging.Location = new System.Drawing.Point(3, 349);
            this.cbLogging.Name = "cbLogging";
            this.cbLogging.Size = new System.Drawing.Size(117, 17);
            this.cbLogging.TabIndex = 45;
            this.cbLogging.Text = "Diagnostic Logging";
            this.cbLogging.UseVisualStyleBackColor = true;
            // 
            // cbScanStats
            // 
            this.cbScanStats.AutoSize = true;
            this.cbScanStats.Location = new System.Drawing.Point(8, 164);
            this.cbScanStats.Name = "cbScanStats";
            this.cbScanStats.Size = new System.Drawing.Size(78, 17);
            this.cbScanStats.TabIndex = 44;
            this.cbScanStats.Text = "Scan Stats";
            this.cbScanStats.UseVisualStyleBackColor = true;
            // 
            // cbYoungblood
            // 
            this.cbYoungblood.AutoSize = true;
            this.cbYoungblood.Location = new System.Drawing.Point(8, 141);
            this.cbYoungblood.Name = "cbYoungblood";
            this.cbYoungblood.Size = new System.Drawing.Size(119, 17);
            this.cbYoungblood.TabIndex = 43;
            this.cbYoungblood.Text = "DT Center Highlight";
            this.cbYoungblood.UseVisualStyleBackColor = true;
            // 
            // cbClipOnOverlay
            // 
            this.cbClipOnOverlay.AutoSize = true;
            this.cbClipOnOverlay.Location = new System.Drawing.Point(8, 118);
            this.cbClipOnOverlay.Name = "cbClipOnOverlay";
            this.cbClipOnOverlay.Size = new System.Drawing.Size(130, 17);
            this.cbClipOnOverlay.TabIndex = 42;
            this.cbClipOnOverlay.Text = "Clip Scans on Overlay";
            this.cbClipOnOverlay.UseVisualStyleBackColor = true;
            // 
            // cbDistanceOnScan
            // 
            this.cbDistanceOnScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbDistanceOnScan.AutoSize = true;
            this.cbDistanceOnScan.Location = new System.Drawing.Point(3, 441);
            this.cbDistanceOnScan.Name = "cbDistanceOnScan";
            this.cbDistanceOnScan.Size = new System.Drawing.Size(172, 17);
            this.cbDistanceOnScan.TabIndex = 41;
            this.cbDistanceOnScan.Text = "Previous distance on Scan Bar";
            this.cbDistanceOnScan.UseVisualStyleBackColor = true;
            this.cbDistanceOnScan.CheckedChanged += new System.EventHandler(this.CbDistanceOnScan_CheckedChanged);
            // 
            // cbScanSidebySide
            // 
            this.cbScanSidebySide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbScanSidebySide.AutoSize = true;
            this.cbScanSidebySide.Enabled = false;
            this.cbScanSidebySide.Location = new System.Drawing.Point(3, 418);
            this.cbScanSidebySide.Name = "cbScanSidebySide";
            this.cbScanSidebySide.Size = new System.Drawing.Size(85, 17);
            this.cbScanSidebySide.TabIndex = 25;
            this.cbScanSidebySide.Text = "Side by Side";
            this.cbScanSidebySide.UseVisualStyleBackColor = true;
            // 
            // cbScanChart
            // 
            this.cbScanChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbScanChart.AutoSize = true;
            this.cbScanChart.Location = new System.Drawing.Point(3, 395);
            this.cbScanChart.Name = "cbScanChart";
            this.cbScanChart.Size = new System.Drawing.Size(79, 17);
            this.cbScanChart.TabIndex = 40;
            this.cbScanChart.Text = "Scan Chart";
            this.cbScanChart.UseVisualStyleBackColor = true;
            this.cbScanChart.CheckedChanged += new System.EventHandler(this.CbScan_CheckedChanged);
            // 
            // cbScanNCM
            // 
            this.cbScanNCM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbScanNCM.AutoSize = true;
            this.cbScanNCM.Location = new System.Drawing.Point(3, 372);
            this.cbScanNCM.Name = "cbScanNCM";
            this.cbScanNCM.Size = new System.Drawing.Size(78, 17);
            this.cbScanNCM.TabIndex = 39;
            this.cbScanNCM.Text = "Scan NCM";
            this.cbScanNCM.UseVisualStyleBackColor = true;
            this.cbScanNCM.CheckedChanged += new System.EventHandler(this.CbScan_CheckedChanged);
            // 
            // cbDTLines
            // 
            this.cbDTLines.AutoSize = true;
            this.cbDTLines.Location = new System.Drawing.Point(8, 72);
            this.cbDTLines.Name = "cbDTLines";
            this.cbDTLines.Size = new System.Drawing.Size(80, 17);
            this.cbDTLines.TabIndex = 38;
            this.cbDTLines.Text = "Lines in DT";
            this.cbDTLines.UseVisualStyleBackColor = true;
            // 
            // cbEnglishUnits
            // 
            this.cbEnglishUnits.AutoSize = true;
            this.cbEnglishUnits.Location = new System.Drawing.Point(8, 95);
            this.cbEnglishUnits.Name = "cbEnglishUnits";
            this.cbEnglishUnits.Size = new System.Drawing.Size(87, 17);
            this.cbEnglishUnits.TabIndex = 36;
            this.cbEnglishUnits.Text = "English Units";
            this.cbEnglishUnits.UseVisualStyleBackColor = true;
            this.cbEnglishUnits.CheckedChanged += new System.EventHandler(this.cbEnglishUnits_CheckedChanged);
            // 
            // cbCenterBarGraph
            // 
            this.cbCenterBarGraph.AutoSize = true;
            this.cbCenterBarGraph.Location = new System.Drawing.Point(8, 49);
            this.cbCenterBarGraph.Name = "cbCenterBarGraph";
            this.cbCenterBarGraph.Size = new System.Drawing.Size(108, 17);
            this.cbCenterBarGraph.TabIndex = 35;
            this.cbCenterBarGraph.Text = "Center Bar Graph";
            this.cbCenterBarGraph.UseVisualStyleBackColor = true;
            // 
            // cbMultiPat
            // 
            this.cbMultiPat.AutoSize = true;
            this.cbMultiPat.Location = new System.Drawing.Point(8, 26);
            this.cbMultiPat.Name = "cbMultiPat";
            this.cbMultiPat.Size = new System.Drawing.Size(132, 17);
            this.cbMultiPat.TabIndex = 34;
            this.cbMultiPat.Text = "Allow Multiple Patterns";
            this.cbMultiPat.UseVisualStyleBackColor = true;
            // 
            // cb00Bars
            // 
            this.cb00Bars.AutoSize = true;
            this.cb00Bars.Location = new System.Drawing.Point(8, 3);
            this.cb00Bars.Name = "cb00Bars";
            this.cb00Bars.Size = new System.Drawing.Size(95, 17);
            this.cb00Bars.TabIndex = 15;
            this.cb00Bars.Text = "Show 0.0 Bars";
            this.cb00Bars.UseVisualStyleBackColor = true;
            // 
            // gbDeltaDT
            // 
            this.gbDeltaDT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDeltaDT.Controls.Add(this.cbDeltaDTLines);
            this.gbDeltaDT.Controls.Add(this.cbDeltaDT);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTHot4);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTHot3);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTHot2);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTHot1);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTHot0);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTCold4);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTCold3);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTCold2);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTCold1);
            this.gbDeltaDT.Controls.Add(this.nudLevelDeltaDTCold0);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTHot4);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTHot3);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTHot2);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTHot1);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTHot0);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTCold4);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTCold3);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTCold2);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTCold1);
            this.gbDeltaDT.Controls.Add(this.pbColorDeltaDTCold0);
            this.gbDeltaDT.Location = new System.Drawing.Point(258, 7);
            this.gbDeltaDT.Name = "gbDeltaDT";
            this.gbDeltaDT.Size = new System.Drawing.Size(212, 172);
            this.gbDeltaDT.TabIndex = 33;
            this.gbDeltaDT.TabStop = false;
            this.gbDeltaDT.Text = "Delta-DT Hybrid";
            // 
            // cbDeltaDTLines
            // 
            this.cbDeltaDTLines.AutoSize = true;
            this.cbDeltaDTLines.Location = new System.Drawing.Point(99, 19);
            this.cbDeltaDTLines.Name = "cbDeltaDTLines";
            this.cbDeltaDTLines.Size = new System.Drawing.Size(107, 17);
            this.cbDeltaDTLines.TabIndex = 24;
            this.cbDeltaDTLines.Text = "DT Average Line";
            this.cbDeltaDTLines.UseVisualStyleBackColor = true;
            // 
            // cbDeltaDT
            // 
            this.cbDeltaDT.AutoSize = true;
            this.cbDeltaDT.Location = new System.Drawing.Point(6, 19);
            this.cbDeltaDT.Name = "cbDeltaDT";
            this.cbDeltaDT.Size = new System.Drawing.Size(65, 17);
            this.cbDeltaDT.TabIndex = 23;
            this.cbDeltaDT.Text = "Enabled";
            this.cbDeltaDT.UseVisualStyleBackColor = true;
            this.cbDeltaDT.CheckedChanged += new System.EventHandler(this.CbDeltaDT_CheckedChanged);
            // 
            // nudLevelDeltaDTHot4
            // 
            this.nudLevelDeltaDTHot4.DecimalPlaces = 2;
            this.nudLevelDeltaDTHot4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTHot4.Location = new System.Drawing.Point(165, 146);
            this.nudLevelDeltaDTHot4.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTHot4.Name = "nudLevelDeltaDTHot4";
            this.nudLevelDeltaDTHot4.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTHot4.TabIndex = 22;
            this.nudLevelDeltaDTHot4.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTHot3
            // 
            this.nudLevelDeltaDTHot3.DecimalPlaces = 2;
            this.nudLevelDeltaDTHot3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTHot3.Location = new System.Drawing.Point(165, 120);
            this.nudLevelDeltaDTHot3.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTHot3.Name = "nudLevelDeltaDTHot3";
            this.nudLevelDeltaDTHot3.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTHot3.TabIndex = 21;
            this.nudLevelDeltaDTHot3.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTHot2
            // 
            this.nudLevelDeltaDTHot2.DecimalPlaces = 2;
            this.nudLevelDeltaDTHot2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTHot2.Location = new System.Drawing.Point(165, 94);
            this.nudLevelDeltaDTHot2.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTHot2.Name = "nudLevelDeltaDTHot2";
            this.nudLevelDeltaDTHot2.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTHot2.TabIndex = 20;
            this.nudLevelDeltaDTHot2.Value = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTHot1
            // 
            this.nudLevelDeltaDTHot1.DecimalPlaces = 2;
            this.nudLevelDeltaDTHot1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTHot1.Location = new System.Drawing.Point(165, 68);
            this.nudLevelDeltaDTHot1.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTHot1.Name = "nudLevelDeltaDTHot1";
            this.nudLevelDeltaDTHot1.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTHot1.TabIndex = 19;
            this.nudLevelDeltaDTHot1.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTHot0
            // 
            this.nudLevelDeltaDTHot0.DecimalPlaces = 2;
            this.nudLevelDeltaDTHot0.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTHot0.Location = new System.Drawing.Point(165, 42);
            this.nudLevelDeltaDTHot0.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudLevelDeltaDTHot0.Name = "nudLevelDeltaDTHot0";
            this.nudLevelDeltaDTHot0.ReadOnly = true;
            this.nudLevelDeltaDTHot0.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTHot0.TabIndex = 18;
            // 
            // nudLevelDeltaDTCold4
            // 
            this.nudLevelDeltaDTCold4.DecimalPlaces = 2;
            this.nudLevelDeltaDTCold4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTCold4.Location = new System.Drawing.Point(6, 146);
            this.nudLevelDeltaDTCold4.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTCold4.Name = "nudLevelDeltaDTCold4";
            this.nudLevelDeltaDTCold4.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTCold4.TabIndex = 17;
            this.nudLevelDeltaDTCold4.Value = new decimal(new int[] {
            8,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTCold3
            // 
            this.nudLevelDeltaDTCold3.DecimalPlaces = 2;
            this.nudLevelDeltaDTCold3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTCold3.Location = new System.Drawing.Point(6, 120);
            this.nudLevelDeltaDTCold3.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTCold3.Name = "nudLevelDeltaDTCold3";
            this.nudLevelDeltaDTCold3.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTCold3.TabIndex = 16;
            this.nudLevelDeltaDTCold3.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTCold2
            // 
            this.nudLevelDeltaDTCold2.DecimalPlaces = 2;
            this.nudLevelDeltaDTCold2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTCold2.Location = new System.Drawing.Point(6, 94);
            this.nudLevelDeltaDTCold2.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTCold2.Name = "nudLevelDeltaDTCold2";
            this.nudLevelDeltaDTCold2.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTCold2.TabIndex = 15;
            this.nudLevelDeltaDTCold2.Value = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTCold1
            // 
            this.nudLevelDeltaDTCold1.DecimalPlaces = 2;
            this.nudLevelDeltaDTCold1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTCold1.Location = new System.Drawing.Point(6, 68);
            this.nudLevelDeltaDTCold1.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudLevelDeltaDTCold1.Name = "nudLevelDeltaDTCold1";
            this.nudLevelDeltaDTCold1.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTCold1.TabIndex = 14;
            this.nudLevelDeltaDTCold1.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            // 
            // nudLevelDeltaDTCold0
            // 
            this.nudLevelDeltaDTCold0.DecimalPlaces = 2;
            this.nudLevelDeltaDTCold0.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLevelDeltaDTCold0.Location = new System.Drawing.Point(6, 42);
            this.nudLevelDeltaDTCold0.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudLevelDeltaDTCold0.Name = "nudLevelDeltaDTCold0";
            this.nudLevelDeltaDTCold0.ReadOnly = true;
            this.nudLevelDeltaDTCold0.Size = new System.Drawing.Size(41, 20);
            this.nudLevelDeltaDTCold0.TabIndex = 13;
            // 
            // pbColorDeltaDTHot4
            // 
            this.pbColorDeltaDTHot4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTHot4.Location = new System.Drawing.Point(109, 146);
            this.pbColorDeltaDTHot4.Name = "pbColorDeltaDTHot4";
            this.pbColorDeltaDTHot4.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTHot4.TabIndex = 12;
            this.pbColorDeltaDTHot4.TabStop = false;
            this.pbColorDeltaDTHot4.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTHot3
            // 
            this.pbColorDeltaDTHot3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTHot3.Location = new System.Drawing.Point(109, 120);
            this.pbColorDeltaDTHot3.Name = "pbColorDeltaDTHot3";
            this.pbColorDeltaDTHot3.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTHot3.TabIndex = 11;
            this.pbColorDeltaDTHot3.TabStop = false;
            this.pbColorDeltaDTHot3.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTHot2
            // 
            this.pbColorDeltaDTHot2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTHot2.Location = new System.Drawing.Point(109, 94);
            this.pbColorDeltaDTHot2.Name = "pbColorDeltaDTHot2";
            this.pbColorDeltaDTHot2.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTHot2.TabIndex = 10;
            this.pbColorDeltaDTHot2.TabStop = false;
            this.pbColorDeltaDTHot2.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTHot1
            // 
            this.pbColorDeltaDTHot1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTHot1.Location = new System.Drawing.Point(109, 68);
            this.pbColorDeltaDTHot1.Name = "pbColorDeltaDTHot1";
            this.pbColorDeltaDTHot1.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTHot1.TabIndex = 9;
            this.pbColorDeltaDTHot1.TabStop = false;
            this.pbColorDeltaDTHot1.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTHot0
            // 
            this.pbColorDeltaDTHot0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTHot0.Location = new System.Drawing.Point(109, 42);
            this.pbColorDeltaDTHot0.Name = "pbColorDeltaDTHot0";
            this.pbColorDeltaDTHot0.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTHot0.TabIndex = 8;
            this.pbColorDeltaDTHot0.TabStop = false;
            this.pbColorDeltaDTHot0.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTCold4
            // 
            this.pbColorDeltaDTCold4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTCold4.Location = new System.Drawing.Point(53, 146);
            this.pbColorDeltaDTCold4.Name = "pbColorDeltaDTCold4";
            this.pbColorDeltaDTCold4.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTCold4.TabIndex = 7;
            this.pbColorDeltaDTCold4.TabStop = false;
            this.pbColorDeltaDTCold4.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTCold3
            // 
            this.pbColorDeltaDTCold3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTCold3.Location = new System.Drawing.Point(53, 120);
            this.pbColorDeltaDTCold3.Name = "pbColorDeltaDTCold3";
            this.pbColorDeltaDTCold3.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTCold3.TabIndex = 6;
            this.pbColorDeltaDTCold3.TabStop = false;
            this.pbColorDeltaDTCold3.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTCold2
            // 
            this.pbColorDeltaDTCold2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTCold2.Location = new System.Drawing.Point(53, 94);
            this.pbColorDeltaDTCold2.Name = "pbColorDeltaDTCold2";
            this.pbColorDeltaDTCold2.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTCold2.TabIndex = 5;
            this.pbColorDeltaDTCold2.TabStop = false;
            this.pbColorDeltaDTCold2.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTCold1
            // 
            this.pbColorDeltaDTCold1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTCold1.Location = new System.Drawing.Point(53, 68);
            this.pbColorDeltaDTCold1.Name = "pbColorDeltaDTCold1";
            this.pbColorDeltaDTCold1.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTCold1.TabIndex = 4;
            this.pbColorDeltaDTCold1.TabStop = false;
            this.pbColorDeltaDTCold1.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // pbColorDeltaDTCold0
            // 
            this.pbColorDeltaDTCold0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColorDeltaDTCold0.Location = new System.Drawing.Point(53, 42);
            this.pbColorDeltaDTCold0.Name = "pbColorDeltaDTCold0";
            this.pbColorDeltaDTCold0.Size = new System.Drawing.Size(50, 20);
            this.pbColorDeltaDTCold0.TabIndex = 3;
            this.pbColorDeltaDTCold0.TabStop = false;
            this.pbColorDeltaDTCold0.Click += new System.EventHandler(this.PbColor_Click);
            // 
            // ScannersPage
            // 
            this.ScannersPage.AutoScroll = true;
            this.ScannersPage.BackColor = System.Drawing.SystemColors.Control;
            this.ScannersPage.Controls.Add(this.pScanners);
            this.ScannersPage.Location = new System.Drawing.Point(4, 22);
            this.ScannersPage.Name = "ScannersPage";
            this.ScannersPage.Size = new System.Drawing.Size(478, 461);
            this.ScannersPage.TabIndex = 2;
            this.ScannersPage.Text = "Scanners";
            // 
            // pScanners
            // 
            this.pScanners.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.pScanners.Controls.Add(this.btnFix39);
            this.pScanners.Controls.Add(this.btnAddSerialScanner);
            this.pScanners.Location = new System.Drawing.Point(0, 0);
            this.pScanners.Name = "pScanners";
            this.pScanners.Size = new System.Drawing.Size(1016, 459);
            this.pScanners.TabIndex = 1;
            // 
            // btnFix39
            // 
            this.btnFix39.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFix39.Location = new System.Drawing.Point(379, 433);
            this.btnFix39.Name = "btnFix39";
            this.btnFix39.Size = new System.Drawing.Size(96, 23);
            this.btnFix39.TabIndex = 1;
            this.btnFix39.Text = "Fix Code 39 Error";
            this.btnFix39.UseVisualStyleBackColor = true;
            this.btnFix39.Visible = false;
            this.btnFix39.Click += new System.EventHandler(this.btnFix39_Click);
            // 
            // btnAddSerialScanner
            // 
            this.btnAddSerialScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddSerialScanner.Location = new System.Drawing.Point(8, 433);
            this.btnAddSerialScanner.Name = "btnAddSerialScanner";
            this.btnAddSerialScanner.Size = new System.Drawing.Size(106, 23);
            this.btnAddSerialScanner.TabIndex = 0;
            this.btnAddSerialScanner.Text = "Add Serial Scanner";
            this.btnAddSerialScanner.UseVisualStyleBackColor = true;
            this.btnAddSerialScanner.Click += new System.EventHandler(this.BtnAddSerialScanner_Click);
            // 
            // ROMPage
            // 
            this.ROMPage.Controls.Add(this.lROMPort);
            this.ROMPage.Controls.Add(this.lROMGuidelineFilter);
            this.ROMPage.Controls.Add(this.btnROMProcedureMoveDown);
            this.ROMPage.Controls.Add(this.btnROMProcedureMoveUp);
            this.ROMPage.Controls.Add(this.btnROMProcedureRemoveAll);
            this.ROMPage.Controls.Add(this.btnROMProcedureAddAll);
            this.ROMPage.Controls.Add(this.btnROMProcedureRemove);
            this.ROMPage.Controls.Add(this.btnROMProcedureAdd);
            this.ROMPage.Controls.Add(this.cbROMGuidelines);
            this.ROMPage.Controls.Add(this.lbROMSelectedProcedures);
            this.ROMPage.Controls.Add(this.lbROMProcedures);
            this.ROMPage.Controls.Add(this.cbROMPort);
            this.ROMPage.Location = new System.Drawing.Point(4, 22);
            this.ROMPage.Name = "ROMPage";
            this.ROMPage.Size = new System.Drawing.Size(478, 461);
            this.ROMPage.TabIndex = 4;
            this.ROMPage.Text = "ROM";
            this.ROMPage.UseVisualStyleBackColor = true;
            // 
            // lROMPort
            // 
            this.lROMPort.AutoSize = true;
            this.lROMPort.Location = new System.Drawing.Point(335, 10);
            this.lROMPort.Name = "lROMPort";
            this.lROMPort.Size = new System.Drawing.Size(29, 13);
            this.lROMPort.TabIndex = 13;
            this.lROMPort.Text = "Port:";
            // 
            // lROMGuidelineFilter
            // 
            this.lROMGuidelineFilter.AutoSize = true;
            this.lROMGuidelineFilter.Location = new System.Drawing.Point(8, 10);
            this.lROMGuidelineFilter.Name = "lROMGuidelineFilter";
            this.lROMGuidelineFilter.Size = new System.Drawing.Size(32, 13);
            this.lROMGuidelineFilter.TabIndex = 12;
            this.lROMGuidelineFilter.Text = "Filter:";
            // 
            // btnROMProcedureMoveDown
            // 
            this.btnROMProcedureMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnROMProcedureMoveDown.Location = new System.Drawing.Point(286, 435);
            this.btnROMProcedureMoveDown.Name = "btnROMProcedureMoveDown";
            this.btnROMProcedureMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnROMProcedureMoveDown.TabIndex = 11;
            this.btnROMProcedureMoveDown.Text = "Move Down";
            this.btnROMProcedureMoveDown.UseVisualStyleBackColor = true;
            this.btnROMProcedureMoveDown.Click += new System.EventHandler(this.BtnROMProcedureMoveDown_Click);
            // 
            // btnROMProcedureMoveUp
            // 
            this.btnROMProcedureMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnROMProcedureMoveUp.Location = new System.Drawing.Point(395, 435);
            this.btnROMProcedureMoveUp.Name = "btnROMProcedureMoveUp";
            this.btnROMProcedureMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnROMProcedureMoveUp.TabIndex = 10;
            this.btnROMProcedureMoveUp.Text = "Move Up";
            this.btnROMProcedureMoveUp.UseVisualStyleBackColor = true;
            this.btnROMProcedureMoveUp.Click += new System.EventHandler(this.BtnROMProcedureMoveUp_Click);
            // 
            // btnROMProcedureRemoveAll
            // 
            this.btnROMProcedureRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnROMProcedureRemoveAll.Location = new System.Drawing.Point(198, 377);
            this.btnROMProcedureRemoveAll.Name = "btnROMProcedureRemoveAll";
            this.btnROMProcedureRemoveAll.Size = new System.Drawing.Size(82, 23);
            this.btnROMProcedureRemoveAll.TabIndex = 9;
            this.btnROMProcedureRemoveAll.Text = "<- Remove All";
            this.btnROMProcedureRemoveAll.UseVisualStyleBackColor = true;
            this.btnROMProcedureRemoveAll.Click += new System.EventHandler(this.BtnROMProcedureRemoveAll_Click);
            // 
            // btnROMProcedureAddAll
            // 
            this.btnROMProcedureAddAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnROMProcedureAddAll.Location = new System.Drawing.Point(198, 63);
            this.btnROMProcedureAddAll.Name = "btnROMProcedureAddAll";
            this.btnROMProcedureAddAll.Size = new System.Drawing.Size(82, 23);
            this.btnROMProcedureAddAll.TabIndex = 8;
            this.btnROMProcedureAddAll.Text = "Add All ->";
            this.btnROMProcedureAddAll.UseVisualStyleBackColor = true;
            this.btnROMProcedureAddAll.Click += new System.EventHandler(this.BtnROMProcedureAddAll_Click);
            // 
            // btnROMProcedureRemove
            // 
            this.btnROMProcedureRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnROMProcedureRemove.Location = new System.Drawing.Point(198, 406);
            this.btnROMProcedureRemove.Name = "btnROMProcedureRemove";
            this.btnROMProcedureRemove.Size = new System.Drawing.Size(82, 23);
            this.btnROMProcedureRemove.TabIndex = 7;
            this.btnROMProcedureRemove.Text = "<- Remove";
            this.btnROMProcedureRemove.UseVisualStyleBackColor = true;
            this.btnROMProcedureRemove.Click += new System.EventHandler(this.BtnROMProcedureRemove_Click);
            // 
            // btnROMProcedureAdd
            // 
            this.btnROMProcedureAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnROMProcedureAdd.Location = new System.Drawing.Point(198, 34);
            this.btnROMProcedureAdd.Name = "btnROMProcedureAdd";
            this.btnROMProcedureAdd.Size = new System.Drawing.Size(82, 23);
            this.btnROMProcedureAdd.TabIndex = 6;
            this.btnROMProcedureAdd.Text = "Add ->";
            this.btnROMProcedureAdd.UseVisualStyleBackColor = true;
            this.btnROMProcedureAdd.Click += new System.EventHandler(this.BtnROMProcedureAdd_Click);
            // 
            // cbROMGuidelines
            // 
            this.cbROMGuidelines.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbROMGuidelines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbROMGuidelines.FormattingEnabled = true;
            this.cbROMGuidelines.Items.AddRange(new object[] {
            "All"});
            this.cbROMGuidelines.Location = new System.Drawing.Point(46, 7);
            this.cbROMGuidelines.Name = "cbROMGuidelines";
            this.cbROMGuidelines.Size = new System.Drawing.Size(121, 21);
            this.cbROMGuidelines.Sorted = true;
            this.cbROMGuidelines.TabIndex = 5;
            this.cbROMGuidelines.SelectedIndexChanged += new System.EventHandler(this.CbROMGuidelines_SelectedIndexChanged);
            // 
            // lbROMSelectedProcedures
            // 
            this.lbROMSelectedProcedures.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbROMSelectedProcedures.FormattingEnabled = true;
            this.lbROMSelectedProcedures.IntegralHeight = false;
            this.lbROMSelectedProcedures.Location = new System.Drawing.Point(286, 34);
            this.lbROMSelectedProcedures.Name = "lbROMSelectedProcedures";
            this.lbROMSelectedProcedures.Size = new System.Drawing.Size(184, 395);
            this.lbROMSelectedProcedures.TabIndex = 4;
            this.lbROMSelectedProcedures.SelectedIndexChanged += new System.EventHandler(this.LbROMSelectedProcedures_SelectedIndexChanged);
            // 
            // lbROMProcedures
            // 
            this.lbROMProcedures.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lbROMProcedures.FormattingEnabled = true;
            this.lbROMProcedures.IntegralHeight = false;
            this.lbROMProcedures.Location = new System.Drawing.Point(8, 34);
            this.lbROMProcedures.Name = "lbROMProcedures";
            this.lbROMProcedures.Size = new System.Drawing.Size(184, 395);
            this.lbROMProcedures.Sorted = true;
            this.lbROMProcedures.TabIndex = 3;
            this.lbROMProcedures.SelectedIndexChanged += new System.EventHandler(this.LbROMProcedures_SelectedIndexChanged);
            // 
            // cbROMPort
            // 
            this.cbROMPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbROMPort.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbROMPort.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbROMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbROMPort.FormattingEnabled = true;
            this.cbROMPort.Location = new System.Drawing.Point(370, 7);
            this.cbROMPort.Name = "cbROMPort";
            this.cbROMPort.Size = new System.Drawing.Size(100, 21);
            this.cbROMPort.TabIndex = 2;
            this.cbROMPort.DropDown += new System.EventHandler(this.CbROMPort_DropDown);
            // 
            // tScanners
            // 
            this.tScanners.Interval = 20;
            this.tScanners.Tick += new System.EventHandler(this.TScanners_Tick);
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupport.Location = new System.Drawing.Point(378, 0);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(107, 23);
            this.btnSupport.TabIndex = 14;
            this.btnSupport.Text = "Connect to Support";
            this.btnSupport.UseVisualStyleBackColor = true;
            this.btnSupport.Click += new System.EventHandler(this.BtnSupport_Click);
            // 
            // btnDevicesAndPrinters
            // 
            this.btnDevicesAndPrinters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDevicesAndPrinters.Location = new System.Drawing.Point(112, 493);
            this.btnDevicesAndPrinters.Name = "btnDevicesAndPrinters";
            this.btnDevicesAndPrinters.Size = new System.Drawing.Size(116, 23);
            this.btnDevicesAndPrinters.TabIndex = 15;
            this.btnDevicesAndPrinters.Text = "Devices and Printers";
            this.btnDevicesAndPrinters.UseVisualStyleBackColor = true;
            this.btnDevicesAndPrinters.Click += new System.EventHandler(this.BtnDevicesAndPrinters_Click);
            // 
            // btnDeviceManager
            // 
            this.btnDeviceManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeviceManager.Location = new System.Drawing.Point(12, 493);
            this.btnDeviceManager.Name = "btnDeviceManager";
            this.btnDeviceManager.Size = new System.Drawing.Size(94, 23);
            this.btnDeviceManager.TabIndex = 16;
            this.btnDeviceManager.Text = "Device Manager";
            this.btnDeviceManager.UseVisualStyleBackColor = true;
            this.btnDeviceManager.Click += new System.EventHandler(this.BtnDeviceManager_Click);
            // 
            // ofdRecoupSound
            // 
            this.ofdRecoupSound.DereferenceLinks = false;
            this.ofdRecoupSound.Filter = "Sound Files (*.wav)|*.wav";
            this.ofdRecoupSound.Title = "Select Recoup Done Sound";
            // 
            // fontDialog1
            // 
            this.fontDialog1.AllowVerticalFonts = false;
            this.fontDialog1.FontMustExist = true;
            this.fontDialog1.MinSize = 8;
            this.fontDialog1.ShowEffects = false;
            // 
            // ofdLogo1
            // 
            this.ofdLogo1.Filter = "Image FIles|*.jpg;*.jpeg;*.png;*.bmp";
            // 
            // lHomeScreenRows
            // 
            this.lHomeScreenRows.AutoSize = true;
            this.lHomeScreenRows.Location = new System.Drawing.Point(89, 48);
            this.lHomeScreenRows.Name = "lHomeScreenRows";
            this.lHomeScreenRows.Size = new System.Drawing.Size(14, 13);
            this.lHomeScreenRows.TabIndex = 60;
            this.lHomeScreenRows.Text = "X";
            // 
            // lHomeScreenColumns
            // 
            this.lHomeScreenColumns.AutoSize = true;
            this.lHomeScreenColumns.Location = new System.Drawing.Point(6, 48);
            this.lHomeScreenColumns.Name = "lHomeScreenColumns";
            this.lHomeScreenColumns.Size = new System.Drawing.Size(29, 13);
            this.lHomeScreenColumns.TabIndex = 59;
            this.lHomeScreenColumns.Text = "Grid:";
            // 
            // nudHomeScreenRows
            // 
            this.nudHomeScreenRows.Location = new System.Drawing.Point(119, 46);
            this.nudHomeScreenRows.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudHomeScreenRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHomeScreenRows.Name = "nudHomeScreenRows";
            this.nudHomeScreenRows.Size = new System.Drawing.Size(33, 20);
            this.nudHomeScreenRows.TabIndex = 58;
            this.nudHomeScreenRows.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // nudHomeScreenColumns
            // 
            this.nudHomeScreenColumns.Location = new System.Drawing.Point(41, 46);
            this.nudHomeScreenColumns.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudHomeScreenColumns.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHomeScreenColumns.Name = "nudHomeScreenColumns";
            this.nudHomeScreenColumns.Size = new System.Drawing.Size(33, 20);
            this.nudHomeScreenColumns.TabIndex = 57;
            this.nudHomeScreenColumns.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // cbHomeScreen
            // 
            this.cbHomeScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHomeScreen.FormattingEnabled = true;
            this.cbHomeScreen.Items.AddRange(new object[] {
            "Lines Delta",
            "Lines Left DT",
            "Lines Right DT",
            "Lines DT",
            "Bargraph Delta",
            "Bargraph DT"});
            this.cbHomeScreen.Location = new System.Drawing.Point(6, 19);
            this.cbHomeScreen.Name = "cbHomeScreen";
            this.cbHomeScreen.Size = new System.Drawing.Size(146, 21);
            this.cbHomeScreen.TabIndex = 56;
            // 
            // gbHomeScreenGrid
            // 
            this.gbHomeScreenGrid.Controls.Add(this.cbHomeScreen);
            this.gbHomeScreenGrid.Controls.Add(this.lHomeScreenRows);
            this.gbHomeScreenGrid.Controls.Add(this.lHomeScreenColumns);
            this.gbHomeScreenGrid.Controls.Add(this.nudHomeScreenColumns);
            this.gbHomeScreenGrid.Controls.Add(this.nudHomeScreenRows);
            this.gbHomeScreenGrid.Location = new System.Drawing.Point(174, 290);
            this.gbHomeScreenGrid.Name = "gbHomeScreenGrid";
            this.gbHomeScreenGrid.Size = new System.Drawing.Size(158, 72);
            this.gbHomeScreenGrid.TabIndex = 61;
            this.gbHomeScreenGrid.TabStop = false;
            this.gbHomeScreenGrid.Text = "Home Screen Scans";
            // 
            // gbPrintHistory
            // 
            this.gbPrintHistory.Controls.Add(this.label1);
            this.gbPrintHistory.Controls.Add(this.label2);
            this.gbPrintHistory.Controls.Add(this.nudPrintHistoryColumns);
            this.gbPrintHistory.Controls.Add(this.nudPrintHistoryRows);
            this.gbPrintHistory.Location = new System.Drawing.Point(174, 368);
            this.gbPrintHistory.Name = "gbPrintHistory";
            this.gbPrintHistory.Size = new System.Drawing.Size(158, 45);
            this.gbPrintHistory.TabIndex = 62;
            this.gbPrintHistory.TabStop = false;
            this.gbPrintHistory.Text = "Print History Scans";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(89, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 60;
            this.label1.Text = "X";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 59;
            this.label2.Text = "Grid:";
            // 
            // nudPrintHistoryColumns
            // 
            this.nudPrintHistoryColumns.Location = new System.Drawing.Point(41, 19);
            this.nudPrintHistoryColumns.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudPrintHistoryColumns.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPrintHistoryColumns.Name = "nudPrintHistoryColumns";
            this.nudPrintHistoryColumns.Size = new System.Drawing.Size(33, 20);
            this.nudPrintHistoryColumns.TabIndex = 57;
            this.nudPrintHistoryColumns.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // nudPrintHistoryRows
            // 
            this.nudPrintHistoryRows.Location = new System.Drawing.Point(119, 19);
            this.nudPrintHistoryRows.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudPrintHistoryRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPrintHistoryRows.Name = "nudPrintHistoryRows";
            this.nudPrintHistoryRows.Size = new System.Drawing.Size(33, 20);
            this.nudPrintHistoryRows.TabIndex = 58;
            this.nudPrintHistoryRows.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
            // 
            // Setup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(486, 528);
            this.Controls.Add(this.btnDeviceManager);
            this.Controls.Add(this.btnDevicesAndPrinters);
            this.Controls.Add(this.btnSupport);
            this.Controls.Add(this.tcSetup);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(502, 567);
            this.Name = "Setup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Setup_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Setup_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pbPostColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPatternColor)).EndInit();
            this.tcSetup.ResumeLayout(false);
            this.MainPage.ResumeLayout(false);
            this.MainPage.PerformLayout();
            this.gbRecoup.ResumeLayout(false);
            this.gbRecoup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupIdx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupTime1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecoupSuites)).EndInit();
            this.gbHomeScreenScans.ResumeLayout(false);
            this.gbHomeScreenScans.PerformLayout();
            this.gbSaveMode.ResumeLayout(false);
            this.gbSaveMode.PerformLayout();
            this.ScansDisplayPage.ResumeLayout(false);
            this.gbColors.ResumeLayout(false);
            this.gbColors.PerformLayout();
            this.gbEmail.ResumeLayout(false);
            this.gbEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNormalColorPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNormalColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompositeColorPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompositeColor)).EndInit();
            this.gbOverlayColorsPrint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay0Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay4Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay5Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay3Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay6Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay2Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay7Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay1Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay8Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay9Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScanWidthPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScanWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreWhenPostColorPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreWhenPostColor)).EndInit();
            this.gbOverlayColorsScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverlay9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPatternColorPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPostColorPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreColorPrint)).EndInit();
            this.ScanOptionsPage.ResumeLayout(false);
            this.ScanOptionsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDTMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDTMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHilightHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHilightLow)).EndInit();
            this.gbPearson.ResumeLayout(false);
            this.gbPearson.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorPearsonP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPearsonP1)).EndInit();
            this.gbDeltaDT.ResumeLayout(false);
            this.gbDeltaDT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTHot0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevelDeltaDTCold0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTHot0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbColorDeltaDTCold0)).EndInit();
            this.ScannersPage.ResumeLayout(false);
            this.pScanners.ResumeLayout(false);
            this.ROMPage.ResumeLayout(false);
            this.ROMPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHomeScreenRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHomeScreenColumns)).EndInit();
            this.gbHomeScreenGrid.ResumeLayout(false);
            this.gbHomeScreenGrid.PerformLayout();
            this.gbPrintHistory.ResumeLayout(false);
            this.gbPrintHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintHistoryColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintHistoryRows)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
