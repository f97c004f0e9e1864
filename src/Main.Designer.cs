namespace Ralmetra
{
	partial class Main
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gbPatient = new System.Windows.Forms.GroupBox();
			this.lPatient = new System.Windows.Forms.Label();
			this.gbListing = new System.Windows.Forms.GroupBox();
			this.lListing = new System.Windows.Forms.Label();
			this.ttMain = new System.Windows.Forms.ToolTip(this.components);
			this.mMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadPatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gbFrequency = new System.Windows.Forms.GroupBox();
			this.lFrequency = new System.Windows.Forms.Label();
			this.gbBattery = new System.Windows.Forms.GroupBox();
			this.lBattery = new System.Windows.Forms.Label();
			this.pPatInfo = new System.Windows.Forms.Panel();
			this.newPatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editPatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scanUtititiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.manageUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.tPbScansHover = new System.Windows.Forms.Timer(this.components);
			this.ttPbScansHover = new System.Windows.Forms.ToolTip(this.components);
			this.transparentPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mPbScans = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mPbScansviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.overlaySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pRecoup = new System.Windows.Forms.Panel();
			this.pbRecoup = new System.Windows.Forms.PictureBox();
			this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recoupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.add15ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tRecoupDraw = new System.Windows.Forms.Timer(this.components);
			this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dgvRecoup = new System.Windows.Forms.DataGridView();
			this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.add20ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.add30ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.add45ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDailyReport = new System.Windows.Forms.Button();
			this.btnNotes = new System.Windows.Forms.Button();
			this.dailyReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pButtons = new System.Windows.Forms.Panel();
			this.btnNewPatient = new System.Windows.Forms.Button();
			this.btnEditPatient = new System.Windows.Forms.Button();
			this.btnLaodPatient = new System.Windows.Forms.Button();
			this.btnPatPlusPost = new System.Windows.Forms.Button();
			this.btnPatPlusAll = new System.Windows.Forms.Button();
			this.btnTogglePrePost = new System.Windows.Forms.Button();
			this.btnPatPlusPre = new System.Windows.Forms.Button();
			this.btnEditScan = new System.Windows.Forms.Button();
			this.btnPatPlusAllFull = new System.Windows.Forms.Button();
			this.btnSetup = new System.Windows.Forms.Button();
			this.btnPatPlusPreifPost = new System.Windows.Forms.Button();
			this.btnScanUtilities = new System.Windows.Forms.Button();
			this.btnPatPlusPreFull = new System.Windows.Forms.Button();
			this.btnPatPlusPostFull = new System.Windows.Forms.Button();
			this.btnClearRecoup = new System.Windows.Forms.Button();
			this.btn45Recoup = new System.Windows.Forms.Button();
			this.btn0Recoup = new System.Windows.Forms.Button();
			this.btn15Recoup = new System.Windows.Forms.Button();
			this.btn30Recoup = new System.Windows.Forms.Button();
			this.btn20Recoup = new System.Windows.Forms.Button();
			this.tScanners = new System.Windows.Forms.Timer(this.components);
			this.btnScan = new System.Windows.Forms.Button();
			this.btnNCM = new System.Windows.Forms.Button();
			this.btnSameSlope = new System.Windows.Forms.Button();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.pdBatchPrint = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.batchPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.batchPrintToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mPbeditScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lDiagnosis = new System.Windows.Forms.Label();
			this.lSymptoms = new System.Windows.Forms.Label();
			this.pbScans = new System.Windows.Forms.PictureBox();
			this.pScans = new System.Windows.Forms.Panel();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.togglePatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lSyncProgress = new System.Windows.Forms.Label();
			this.tDBSync = new System.Windows.Forms.Timer(this.components);
			this.btnExpandRecoup = new System.Windows.Forms.Button();
			this.reloadLastPatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnClearSelection = new System.Windows.Forms.Button();
			this.transparentScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.barGraphSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.keysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.p8Week = new System.Windows.Forms.Panel();
			this.pb8Week = new System.Windows.Forms.PictureBox();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.overlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.patAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.patPreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.patPostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.patPrewhenPostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.fullSpineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cervicalSpineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.preToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.postToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.prewhenPostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.leftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deltaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.barGraphDeltaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.barGraphDTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gbCSSP = new System.Windows.Forms.GroupBox();
			this.lCSSP = new System.Windows.Forms.Label();
			this.worker22Upload = new System.ComponentModel.BackgroundWorker();
			this.lSharedPatient = new System.Windows.Forms.Label();
			this.btnQuickScan = new System.Windows.Forms.Button();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lStatType = new System.Windows.Forms.Label();
			this.btnStatType = new System.Windows.Forms.Button();
			this.btnROM = new System.Windows.Forms.Button();
			this.adminSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.undeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scansToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.patientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recordID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RecoupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RecoupUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RecoupSuite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RecoupTimeLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnJustShowScans = new System.Windows.Forms.Button();
			this.lReEval = new System.Windows.Forms.Label();
			this.btnTest = new System.Windows.Forms.Button();
			this.moveScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.togglePrePostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFossa = new System.Windows.Forms.Button();
			this.btnMCT = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.workerDBSync = new System.ComponentModel.BackgroundWorker();
			this.cloudPortalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.invitePatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.messagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMain.SuspendLayout();
			this.pButtons.SuspendLayout();
			this.pPatInfo.SuspendLayout();
			this.gbPatient.SuspendLayout();
			this.gbCSSP.SuspendLayout();
			this.gbListing.SuspendLayout();
			this.gbFrequency.SuspendLayout();
			this.gbBattery.SuspendLayout();
			this.p8Week.SuspendLayout();
			this.pRecoup.SuspendLayout();
			this.pScans.SuspendLayout();
			this.mPbScans.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb8Week)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbRecoup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvRecoup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbScans)).BeginInit();
			this.SuspendLayout();
			// 
			// mMain
			// 
			this.mMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.viewToolStripMenuItem,
			this.recoupToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.mMain.Location = new System.Drawing.Point(0, 0);
			this.mMain.Name = "mMain";
			this.mMain.Size = new System.Drawing.Size(1264, 24);
			this.mMain.TabIndex = 0;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newPatientToolStripMenuItem,
			this.editPatientToolStripMenuItem,
			this.loadPatientToolStripMenuItem,
			this.reloadLastPatientToolStripMenuItem,
			this.toolStripMenuItem2,
			this.scanUtititiesToolStripMenuItem,
			this.setupToolStripMenuItem,
			this.manageUsersToolStripMenuItem,
			this.adminSettingsToolStripMenuItem,
			this.toolStripMenuItem3,
			this.importToolStripMenuItem,
			this.exportToolStripMenuItem,
			this.batchPrintToolStripMenuItem,
			this.dailyReportToolStripMenuItem,
			this.undeleteToolStripMenuItem,
			this.cloudPortalToolStripMenuItem,
			this.toolStripMenuItem1,
			this.logoutToolStripMenuItem,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// newPatientToolStripMenuItem
			// 
			this.newPatientToolStripMenuItem.Name = "newPatientToolStripMenuItem";
			this.newPatientToolStripMenuItem.Text = "&New Patient";
			this.newPatientToolStripMenuItem.Click += new System.EventHandler(this.NewPatientToolStripMenuItem_Click);
			// 
			// editPatientToolStripMenuItem
			// 
			this.editPatientToolStripMenuItem.Name = "editPatientToolStripMenuItem";
			this.editPatientToolStripMenuItem.Text = "&Edit Patient";
			this.editPatientToolStripMenuItem.Click += new System.EventHandler(this.EditPatientToolStripMenuItem_Click);
			// 
			// loadPatientToolStripMenuItem
			// 
			this.loadPatientToolStripMenuItem.Name = "loadPatientToolStripMenuItem";
			this.loadPatientToolStripMenuItem.Text = "&Load Patient";
			this.loadPatientToolStripMenuItem.Click += new System.EventHandler(this.LoadPatientToolStripMenuItem_Click);
			// 
			// reloadLastPatientToolStripMenuItem
			// 
			this.reloadLastPatientToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
			this.reloadLastPatientToolStripMenuItem.Name = "reloadLastPatientToolStripMenuItem";
			this.reloadLastPatientToolStripMenuItem.Text = "&Reload Last Patient";
			this.reloadLastPatientToolStripMenuItem.Click += new System.EventHandler(this.ReloadLastPatientToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			// 
			// scanUtititiesToolStripMenuItem
			// 
			this.scanUtititiesToolStripMenuItem.Name = "scanUtititiesToolStripMenuItem";
			this.scanUtititiesToolStripMenuItem.Text = "&Scan Utilities";
			this.scanUtititiesToolStripMenuItem.Click += new System.EventHandler(this.BtnScanUtilities_Click);
			// 
			// setupToolStripMenuItem
			// 
			this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
			this.setupToolStripMenuItem.Text = "Set&up";
			this.setupToolStripMenuItem.Click += new System.EventHandler(this.BtnSetup_Click);
			// 
			// manageUsersToolStripMenuItem
			// 
			this.manageUsersToolStripMenuItem.Name = "manageUsersToolStripMenuItem";
			this.manageUsersToolStripMenuItem.Text = "&Manage Users";
			this.manageUsersToolStripMenuItem.Click += new System.EventHandler(this.ManageUsersToolStripMenuItem_Click);
			// 
			// adminSettingsToolStripMenuItem
			// 
			this.adminSettingsToolStripMenuItem.Name = "adminSettingsToolStripMenuItem";
			this.adminSettingsToolStripMenuItem.Text = "&Admin Settings";
			this.adminSettingsToolStripMenuItem.Click += new System.EventHandler(this.adminSettingsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.Text = "&Import";
			this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Text = "E&xport";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
			// 
			// batchPrintToolStripMenuItem
			// 
			this.batchPrintToolStripMenuItem.Name = "batchPrintToolStripMenuItem";
			this.batchPrintToolStripMenuItem.Text = "&Batch Print";
			this.batchPrintToolStripMenuItem.Click += new System.EventHandler(this.batchPrintToolStripMenuItem_Click);
			// 
			// dailyReportToolStripMenuItem
			// 
			this.dailyReportToolStripMenuItem.Name = "dailyReportToolStripMenuItem";
			this.dailyReportToolStripMenuItem.Text = "&Daily Report";
			this.dailyReportToolStripMenuItem.Click += new System.EventHandler(this.dailyReportToolStripMenuItem_Click);
			// 
			// undeleteToolStripMenuItem
			// 
			this.undeleteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.scansToolStripMenuItem,
			this.patientsToolStripMenuItem});
			this.undeleteToolStripMenuItem.Name = "undeleteToolStripMenuItem";
			this.undeleteToolStripMenuItem.Text = "Un&delete";
			// 
			// scansToolStripMenuItem
			// 
			this.scansToolStripMenuItem.Name = "scansToolStripMenuItem";
			this.scansToolStripMenuItem.Text = "&Scans";
			this.scansToolStripMenuItem.Click += new System.EventHandler(this.RestoreToolStripMenuItem_Click);
			// 
			// patientsToolStripMenuItem
			// 
			this.patientsToolStripMenuItem.Name = "patientsToolStripMenuItem";
			this.patientsToolStripMenuItem.Text = "&Patients";
			this.patientsToolStripMenuItem.Click += new System.EventHandler(this.RestoreToolStripMenuItem_Click);
			// 
			// cloudPortalToolStripMenuItem
			// 
			this.cloudPortalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.invitePatientToolStripMenuItem,
			this.messagesToolStripMenuItem});
			this.cloudPortalToolStripMenuItem.Name = "cloudPortalToolStripMenuItem";
			this.cloudPortalToolStripMenuItem.Text = "&Cloud Portal";
			this.cloudPortalToolStripMenuItem.DropDownOpening += new System.EventHandler(this.cloudPortalToolStripMenuItem_DropDownOpening);
			// 
			// invitePatientToolStripMenuItem
			// 
			this.invitePatientToolStripMenuItem.Name = "invitePatientToolStripMenuItem";
			this.invitePatientToolStripMenuItem.Text = "&Invite Patient";
			this.invitePatientToolStripMenuItem.Click += new System.EventHandler(this.invitePatientToolStripMenuItem_Click);
			// 
			// messagesToolStripMenuItem
			// 
			this.messagesToolStripMenuItem.Name = "messagesToolStripMenuItem";
			this.messagesToolStripMenuItem.Text = "&Messages";
			this.messagesToolStripMenuItem.Click += new System.EventHandler(this.messagesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			// 
			// logoutToolStripMenuItem
			// 
			this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
			this.logoutToolStripMenuItem.Text = "Log&out";
			this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.clearSelectionToolStripMenuItem,
			this.toolStripMenuItem10,
			this.overlayToolStripMenuItem,
			this.transparentPatternToolStripMenuItem,
			this.toolStripMenuItem6,
			this.fullSpineToolStripMenuItem,
			this.cervicalSpineToolStripMenuItem,
			this.toolStripMenuItem4,
			this.preToolStripMenuItem,
			this.postToolStripMenuItem,
			this.prewhenPostToolStripMenuItem,
			this.toolStripMenuItem5,
			this.leftToolStripMenuItem,
			this.rightToolStripMenuItem,
			this.deltaToolStripMenuItem,
			this.dTToolStripMenuItem,
			this.barGraphDeltaToolStripMenuItem,
			this.barGraphDTToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// clearSelectionToolStripMenuItem
			// 
			this.clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
			this.clearSelectionToolStripMenuItem.Text = "&Clear Selection";
			this.clearSelectionToolStripMenuItem.Click += new System.EventHandler(this.BtnClearSelection_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			// 
			// overlayToolStripMenuItem
			// 
			this.overlayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.selectedToolStripMenuItem,
			this.patAllToolStripMenuItem,
			this.patPreToolStripMenuItem,
			this.patPostToolStripMenuItem,
			this.patPrewhenPostToolStripMenuItem});
			this.overlayToolStripMenuItem.Name = "overlayToolStripMenuItem";
			this.overlayToolStripMenuItem.Text = "&Overlay";
			// 
			// selectedToolStripMenuItem
			// 
			this.selectedToolStripMenuItem.Name = "selectedToolStripMenuItem";
			this.selectedToolStripMenuItem.Text = "&Selected";
			this.selectedToolStripMenuItem.Click += new System.EventHandler(this.OverlaySelectedToolStripMenuItem_Click);
			// 
			// patAllToolStripMenuItem
			// 
			this.patAllToolStripMenuItem.Name = "patAllToolStripMenuItem";
			this.patAllToolStripMenuItem.Text = "Pat+&All";
			this.patAllToolStripMenuItem.Click += new System.EventHandler(this.PatAllToolStripMenuItem_Click);
			// 
			// patPreToolStripMenuItem
			// 
			this.patPreToolStripMenuItem.Name = "patPreToolStripMenuItem";
			this.patPreToolStripMenuItem.Text = "Pat+P&re";
			this.patPreToolStripMenuItem.Click += new System.EventHandler(this.PatPreToolStripMenuItem_Click);
			// 
			// patPostToolStripMenuItem
			// 
			this.patPostToolStripMenuItem.Name = "patPostToolStripMenuItem";
			this.patPostToolStripMenuItem.Text = "Pat+&Post";
			this.patPostToolStripMenuItem.Click += new System.EventHandler(this.PatPostToolStripMenuItem_Click);
			// 
			// patPrewhenPostToolStripMenuItem
			// 
			this.patPrewhenPostToolStripMenuItem.Name = "patPrewhenPostToolStripMenuItem";
			this.patPrewhenPostToolStripMenuItem.Text = "Pat+Pre &when Post";
			this.patPrewhenPostToolStripMenuItem.Click += new System.EventHandler(this.PatPrewhenPostToolStripMenuItem_Click);
			// 
			// transparentPatternToolStripMenuItem
			// 
			this.transparentPatternToolStripMenuItem.Name = "transparentPatternToolStripMenuItem";
			this.transparentPatternToolStripMenuItem.Text = "&Transparent Pattern";
			this.transparentPatternToolStripMenuItem.Click += new System.EventHandler(this.TransparentPatternToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			// 
			// fullSpineToolStripMenuItem
			// 
			this.fullSpineToolStripMenuItem.Checked = true;
			this.fullSpineToolStripMenuItem.CheckOnClick = true;
			this.fullSpineToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.fullSpineToolStripMenuItem.Name = "fullSpineToolStripMenuItem";
			this.fullSpineToolStripMenuItem.Text = "&Full Spine";
			this.fullSpineToolStripMenuItem.Click += new System.EventHandler(this.FilterToolStripMenuItem_Click);
			// 
			// cervicalSpineToolStripMenuItem
			// 
			this.cervicalSpineToolStripMenuItem.Checked = true;
			this.cervicalSpineToolStripMenuItem.CheckOnClick = true;
			this.cervicalSpineToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cervicalSpineToolStripMenuItem.Name = "cervicalSpineToolStripMenuItem";
			this.cervicalSpineToolStripMenuItem.Text = "C&ervical Spine";
			this.cervicalSpineToolStripMenuItem.Click += new System.EventHandler(this.FilterToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			// 
			// preToolStripMenuItem
			// 
			this.preToolStripMenuItem.Checked = true;
			this.preToolStripMenuItem.CheckOnClick = true;
			this.preToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.preToolStripMenuItem.Name = "preToolStripMenuItem";
			this.preToolStripMenuItem.Text = "Pr&e";
			this.preToolStripMenuItem.Click += new System.EventHandler(this.FilterToolStripMenuItem_Click);
			// 
			// postToolStripMenuItem
			// 
			this.postToolStripMenuItem.Checked = true;
			this.postToolStripMenuItem.CheckOnClick = true;
			this.postToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.postToolStripMenuItem.Name = "postToolStripMenuItem";
			this.postToolStripMenuItem.Text = "Po&st";
			this.postToolStripMenuItem.Click += new System.EventHandler(this.FilterToolStripMenuItem_Click);
			// 
			// prewhenPostToolStripMenuItem
			// 
			this.prewhenPostToolStripMenuItem.Checked = true;
			this.prewhenPostToolStripMenuItem.CheckOnClick = true;
			this.prewhenPostToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.prewhenPostToolStripMenuItem.Name = "prewhenPostToolStripMenuItem";
			this.prewhenPostToolStripMenuItem.Text = "Pre &when Post";
			this.prewhenPostToolStripMenuItem.Click += new System.EventHandler(this.FilterToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			// 
			// leftToolStripMenuItem
			// 
			this.leftToolStripMenuItem.Name = "leftToolStripMenuItem";
			this.leftToolStripMenuItem.Text = "&Left";
			this.leftToolStripMenuItem.Click += new System.EventHandler(this.ViewTypeToolStripMenuItem_Click);
			// 
			// rightToolStripMenuItem
			// 
			this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
			this.rightToolStripMenuItem.Text = "&Right";
			this.rightToolStripMenuItem.Click += new System.EventHandler(this.ViewTypeToolStripMenuItem_Click);
			// 
			// deltaToolStripMenuItem
			// 
			this.deltaToolStripMenuItem.Name = "deltaToolStripMenuItem";
			this.deltaToolStripMenuItem.Text = "&Delta";
			this.deltaToolStripMenuItem.Click += new System.EventHandler(this.ViewTypeToolStripMenuItem_Click);
			// 
			// dTToolStripMenuItem
			// 
			this.dTToolStripMenuItem.Name = "dTToolStripMenuItem";
			this.dTToolStripMenuItem.Text = "D&T";
			this.dTToolStripMenuItem.Click += new System.EventHandler(this.ViewTypeToolStripMenuItem_Click);
			// 
			// barGraphDeltaToolStripMenuItem
			// 
			this.barGraphDeltaToolStripMenuItem.Name = "barGraphDeltaToolStripMenuItem";
			this.barGraphDeltaToolStripMenuItem.Text = "&Bar Graph Delta";
			this.barGraphDeltaToolStripMenuItem.Click += new System.EventHandler(this.ViewTypeToolStripMenuItem_Click);
			// 
			// barGraphDTToolStripMenuItem
			// 
			this.barGraphDTToolStripMenuItem.Name = "barGraphDTToolStripMenuItem";
			this.barGraphDTToolStripMenuItem.Text = "Bar &Graph DT";
			this.barGraphDTToolStripMenuItem.Click += new System.EventHandler(this.ViewTypeToolStripMenuItem_Click);
			// 
			// recoupToolStripMenuItem
			// 
			this.recoupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.add15ToolStripMenuItem,
			this.add20ToolStripMenuItem,
			this.add30ToolStripMenuItem,
			this.add45ToolStripMenuItem,
			this.removeToolStripMenuItem,
			this.clearAllToolStripMenuItem});
			this.recoupToolStripMenuItem.Name = "recoupToolStripMenuItem";
			this.recoupToolStripMenuItem.Text = "&Recoup";
			// 
			// add15ToolStripMenuItem
			// 
			this.add15ToolStripMenuItem.Name = "add15ToolStripMenuItem";
			this.add15ToolStripMenuItem.Text = "&1 Add 15 min";
			this.add15ToolStripMenuItem.Click += new System.EventHandler(this.Btn15Recoup_Click);
			// 
			// add20ToolStripMenuItem
			// 
			this.add20ToolStripMenuItem.Name = "add20ToolStripMenuItem";
			this.add20ToolStripMenuItem.Text = "&2 Add 20 min";
			this.add20ToolStripMenuItem.Click += new System.EventHandler(this.Btn20Recoup_Click);
			// 
			// add30ToolStripMenuItem
			// 
			this.add30ToolStripMenuItem.Name = "add30ToolStripMenuItem";
			this.add30ToolStripMenuItem.Text = "&3 Add 30 min";
			this.add30ToolStripMenuItem.Click += new System.EventHandler(this.Btn30Recoup_Click);
			// 
			// add45ToolStripMenuItem
			// 
			this.add45ToolStripMenuItem.Name = "add45ToolStripMenuItem";
			this.add45ToolStripMenuItem.Text = "&4 Add 45 min";
			this.add45ToolStripMenuItem.Click += new System.EventHandler(this.Btn45Recoup_Click);
			// 
			// removeToolStripMenuItem
			// 
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Text = "&Remove";
			this.removeToolStripMenuItem.Click += new System.EventHandler(this.Btn0Recoup_Click);
			// 
			// clearAllToolStripMenuItem
			// 
			this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
			this.clearAllToolStripMenuItem.Text = "&Clear All";
			this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.BtnClearRecoup_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.keysToolStripMenuItem,
			this.toolStripMenuItem9,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// keysToolStripMenuItem
			// 
			this.keysToolStripMenuItem.Name = "keysToolStripMenuItem";
			this.keysToolStripMenuItem.Text = "&Keys";
			this.keysToolStripMenuItem.Click += new System.EventHandler(this.KeysToolStripMenuItem_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// btnLaodPatient
			// 
			this.btnLaodPatient.Location = new System.Drawing.Point(3, 3);
			this.btnLaodPatient.Name = "btnLaodPatient";
			this.btnLaodPatient.Size = new System.Drawing.Size(100, 23);
			this.btnLaodPatient.TabIndex = 0;
			this.btnLaodPatient.Text = "Load Patient";
			this.btnLaodPatient.UseVisualStyleBackColor = true;
			this.btnLaodPatient.Click += new System.EventHandler(this.LoadPatientToolStripMenuItem_Click);
			// 
			// btnNewPatient
			// 
			this.btnNewPatient.Location = new System.Drawing.Point(106, 3);
			this.btnNewPatient.Name = "btnNewPatient";
			this.btnNewPatient.Size = new System.Drawing.Size(100, 23);
			this.btnNewPatient.TabIndex = 1;
			this.btnNewPatient.Text = "New Patient";
			this.btnNewPatient.UseVisualStyleBackColor = true;
			this.btnNewPatient.Click += new System.EventHandler(this.NewPatientToolStripMenuItem_Click);
			// 
			// btnEditPatient
			// 
			this.btnEditPatient.Location = new System.Drawing.Point(3, 29);
			this.btnEditPatient.Name = "btnEditPatient";
			this.btnEditPatient.Size = new System.Drawing.Size(100, 23);
			this.btnEditPatient.TabIndex = 2;
			this.btnEditPatient.Text = "Edit Patient";
			this.btnEditPatient.UseVisualStyleBackColor = true;
			this.btnEditPatient.Click += new System.EventHandler(this.EditPatientToolStripMenuItem_Click);
			// 
			// btnNotes
			// 
			this.btnNotes.Location = new System.Drawing.Point(106, 29);
			this.btnNotes.Name = "btnNotes";
			this.btnNotes.Size = new System.Drawing.Size(100, 23);
			this.btnNotes.TabIndex = 3;
			this.btnNotes.Text = "Notes";
			this.btnNotes.UseVisualStyleBackColor = true;
			this.btnNotes.Click += new System.EventHandler(this.BtnNotes_Click);
			// 
			// btnScan
			// 
			this.btnScan.Location = new System.Drawing.Point(3, 55);
			this.btnScan.Name = "btnScan";
			this.btnScan.Size = new System.Drawing.Size(100, 23);
			this.btnScan.TabIndex = 4;
			this.btnScan.Text = "Scan";
			this.btnScan.UseVisualStyleBackColor = true;
			this.btnScan.Click += new System.EventHandler(this.BtnScan_Click);
			// 
			// btnQuickScan
			// 
			this.btnQuickScan.Location = new System.Drawing.Point(106, 55);
			this.btnQuickScan.Name = "btnQuickScan";
			this.btnQuickScan.Size = new System.Drawing.Size(100, 23);
			this.btnQuickScan.TabIndex = 5;
			this.btnQuickScan.Text = "Quick Scan";
			this.btnQuickScan.UseVisualStyleBackColor = true;
			this.btnQuickScan.Click += new System.EventHandler(this.BtnScan_Click);
			// 
			// btnNCM
			// 
			this.btnNCM.Location = new System.Drawing.Point(3, 81);
			this.btnNCM.Name = "btnNCM";
			this.btnNCM.Size = new System.Drawing.Size(100, 23);
			this.btnNCM.TabIndex = 6;
			this.btnNCM.Text = "NCM";
			this.btnNCM.UseVisualStyleBackColor = true;
			this.btnNCM.Click += new System.EventHandler(this.BtnNCM_Click);
			// 
			// btnFossa
			// 
			this.btnFossa.Location = new System.Drawing.Point(106, 81);
			this.btnFossa.Name = "btnFossa";
			this.btnFossa.Size = new System.Drawing.Size(100, 23);
			this.btnFossa.TabIndex = 7;
			this.btnFossa.Text = "Fossa";
			this.btnFossa.UseVisualStyleBackColor = true;
			this.btnFossa.Click += new System.EventHandler(this.btnFossa_Click);
			// 
			// btnMCT
			// 
			this.btnMCT.Location = new System.Drawing.Point(3, 107);
			this.btnMCT.Name = "btnMCT";
			this.btnMCT.Size = new System.Drawing.Size(100, 23);
			this.btnMCT.TabIndex = 8;
			this.btnMCT.Text = "MCT";
			this.btnMCT.UseVisualStyleBackColor = true;
			this.btnMCT.Click += new System.EventHandler(this.btnFossa_Click);
			// 
			// btnROM
			// 
			this.btnROM.Location = new System.Drawing.Point(106, 107);
			this.btnROM.Name = "btnROM";
			this.btnROM.Size = new System.Drawing.Size(100, 23);
			this.btnROM.TabIndex = 9;
			this.btnROM.Text = "ROM";
			this.btnROM.UseVisualStyleBackColor = true;
			this.btnROM.Click += new System.EventHandler(this.BtnROM_Click);
			// 
			// btnPatPlusAll
			// 
			this.btnPatPlusAll.Location = new System.Drawing.Point(3, 133);
			this.btnPatPlusAll.Name = "btnPatPlusAll";
			this.btnPatPlusAll.Size = new System.Drawing.Size(100, 23);
			this.btnPatPlusAll.TabIndex = 10;
			this.btnPatPlusAll.Text = "Pat+All";
			this.ttMain.SetToolTip(this.btnPatPlusAll, "F5");
			this.btnPatPlusAll.UseVisualStyleBackColor = true;
			this.btnPatPlusAll.Click += new System.EventHandler(this.BtnPatPlusAll_Click);
			// 
			// btnPatPlusAllFull
			// 
			this.btnPatPlusAllFull.Location = new System.Drawing.Point(106, 133);
			this.btnPatPlusAllFull.Name = "btnPatPlusAllFull";
			this.btnPatPlusAllFull.Size = new System.Drawing.Size(100, 23);
			this.btnPatPlusAllFull.TabIndex = 11;
			this.btnPatPlusAllFull.Text = "Pat+All Full";
			this.btnPatPlusAllFull.UseVisualStyleBackColor = true;
			this.btnPatPlusAllFull.Click += new System.EventHandler(this.PatAllToolStripMenuItem_Click);
			// 
			// btnPatPlusPre
			// 
			this.btnPatPlusPre.Location = new System.Drawing.Point(3, 159);
			this.btnPatPlusPre.Name = "btnPatPlusPre";
			this.btnPatPlusPre.Size = new System.Drawing.Size(100, 23);
			this.btnPatPlusPre.TabIndex = 12;
			this.btnPatPlusPre.Text = "Pat+Pre";
			this.ttMain.SetToolTip(this.btnPatPlusPre, "F6");
			this.btnPatPlusPre.UseVisualStyleBackColor = true;
			this.btnPatPlusPre.Click += new System.EventHandler(this.BtnPatPlusPre_Click);
			// 
			// btnPatPlusPreFull
			// 
			this.btnPatPlusPreFull.Location = new System.Drawing.Point(106, 159);
			this.btnPatPlusPreFull.Name = "btnPatPlusPreFull";
			this.btnPatPlusPreFull.Size = new System.Drawing.Size(100, 23);
			this.btnPatPlusPreFull.TabIndex = 13;
			this.btnPatPlusPreFull.Text = "Pat+Pre Full";
			this.btnPatPlusPreFull.UseVisualStyleBackColor = true;
			this.btnPatPlusPreFull.Click += new System.EventHandler(this.PatPreToolStripMenuItem_Click);
			// 
			// btnPatPlusPost
			// 
			this.btnPatPlusPost.Location = new System.Drawing.Point(3, 185);
			this.btnPatPlusPost.Name = "btnPatPlusPost";
			this.btnPatPlusPost.Size = new System.Drawing.Size(100, 23);
			this.btnPatPlusPost.TabIndex = 14;
			this.btnPatPlusPost.Text = "Pat+Post";
			this.ttMain.SetToolTip(this.btnPatPlusPost, "F7");
			this.btnPatPlusPost.UseVisualStyleBackColor = true;
			this.btnPatPlusPost.Click += new System.EventHandler(this.BtnPatPlusPost_Click);
			// 
			// btnPatPlusPostFull
			// 
			this.btnPatPlusPostFull.Location = new System.Drawing.Point(106, 185);
			this.btnPatPlusPostFull.Name = "btnPatPlusPostFull";
			this.btnPatPlusPostFull.Size = new System.Drawing.Size(100, 23);
			this.btnPatPlusPostFull.TabIndex = 15;
			this.btnPatPlusPostFull.Text = "Pat+Post Full";
			this.btnPatPlusPostFull.UseVisualStyleBackColor = true;
			this.btnPatPlusPostFull.Click += new System.EventHandler(this.PatPostToolStripMenuItem_Click);
			// 
			// btnPatPlusPreifPost
			// 
			this.btnPatPlusPreifPost.Location = new System.Drawing.Point(3, 211);
			this.btnPatPlusPreifPost.Name = "btnPatPlusPreifPost";
			this.btnPatPlusPreifPost.Size = new System.Drawing.Size(100, 23);
			this.btnPatPlusPreifPost.TabIndex = 16;
			this.btnPatPlusPreifPost.Text = "Pat+Pre if Post";
			this.ttMain.SetToolTip(this.btnPatPlusPreifPost, "F8");
			this.btnPatPlusPreifPost.UseVisualStyleBackColor = true;
			this.btnPatPlusPreifPost.Click += new System.EventHandler(this.BtnPatPlusPreifPost_Click);
			// 
			// btnTogglePrePost
			// 
			this.btnTogglePrePost.Location = new System.Drawing.Point(106, 211);
			this.btnTogglePrePost.Name = "btnTogglePrePost";
			this.btnTogglePrePost.Size = new System.Drawing.Size(100, 23);
			this.btnTogglePrePost.TabIndex = 17;
			this.btnTogglePrePost.Text = "Toggle Pre/Post";
			this.ttMain.SetToolTip(this.btnTogglePrePost, "F9");
			this.btnTogglePrePost.UseVisualStyleBackColor = true;
			this.btnTogglePrePost.Click += new System.EventHandler(this.BtnTogglePrePost_Click);
			// 
			// btnEditScan
			// 
			this.btnEditScan.Location = new System.Drawing.Point(3, 237);
			this.btnEditScan.Name = "btnEditScan";
			this.btnEditScan.Size = new System.Drawing.Size(100, 23);
			this.btnEditScan.TabIndex = 18;
			this.btnEditScan.Text = "Edit Scan";
			this.ttMain.SetToolTip(this.btnEditScan, "F10");
			this.btnEditScan.UseVisualStyleBackColor = true;
			this.btnEditScan.Click += new System.EventHandler(this.BtnEditScan_Click);
			// 
			// btnClearSelection
			// 
			this.btnClearSelection.Location = new System.Drawing.Point(106, 237);
			this.btnClearSelection.Name = "btnClearSelection";
			this.btnClearSelection.Size = new System.Drawing.Size(100, 23);
			this.btnClearSelection.TabIndex = 19;
			this.btnClearSelection.Text = "Clear Selection";
			this.btnClearSelection.UseVisualStyleBackColor = true;
			this.btnClearSelection.Click += new System.EventHandler(this.BtnClearSelection_Click);
			// 
			// btnSameSlope
			// 
			this.btnSameSlope.Location = new System.Drawing.Point(3, 263);
			this.btnSameSlope.Name = "btnSameSlope";
			this.btnSameSlope.Size = new System.Drawing.Size(100, 23);
			this.btnSameSlope.TabIndex = 20;
			this.btnSameSlope.Text = "Same Slope";
			this.btnSameSlope.UseVisualStyleBackColor = true;
			this.btnSameSlope.Click += new System.EventHandler(this.btnSameSlope_Click);
			// 
			// btnJustShowScans
			// 
			this.btnJustShowScans.Location = new System.Drawing.Point(106, 263);
			this.btnJustShowScans.Name = "btnJustShowScans";
			this.btnJustShowScans.Size = new System.Drawing.Size(100, 23);
			this.btnJustShowScans.TabIndex = 21;
			this.btnJustShowScans.Text = "Just Show Scans";
			this.btnJustShowScans.UseVisualStyleBackColor = true;
			this.btnJustShowScans.Click += new System.EventHandler(this.btnJustShowScans_Click);
			// 
			// btnStatType
			// 
			this.btnStatType.Location = new System.Drawing.Point(3, 289);
			this.btnStatType.Name = "btnStatType";
			this.btnStatType.Size = new System.Drawing.Size(100, 23);
			this.btnStatType.TabIndex = 22;
			this.btnStatType.Text = "Stat Type";
			this.btnStatType.UseVisualStyleBackColor = true;
			this.btnStatType.Click += new System.EventHandler(this.BtnStatType_Click);
			// 
			// lStatType
			// 
			this.lStatType.AutoSize = true;
			this.lStatType.Location = new System.Drawing.Point(106, 294);
			this.lStatType.Name = "lStatType";
			this.lStatType.Size = new System.Drawing.Size(0, 13);
			this.lStatType.TabIndex = 23;
			// 
			// btnScanUtilities
			// 
			this.btnScanUtilities.Location = new System.Drawing.Point(3, 315);
			this.btnScanUtilities.Name = "btnScanUtilities";
			this.btnScanUtilities.Size = new System.Drawing.Size(100, 23);
			this.btnScanUtilities.TabIndex = 24;
			this.btnScanUtilities.Text = "Scan Utilities";
			this.ttMain.SetToolTip(this.btnScanUtilities, "F4");
			this.btnScanUtilities.UseVisualStyleBackColor = true;
			this.btnScanUtilities.Click += new System.EventHandler(this.BtnScanUtilities_Click);
			// 
			// btnSetup
			// 
			this.btnSetup.Location = new System.Drawing.Point(106, 315);
			this.btnSetup.Name = "btnSetup";
			this.btnSetup.Size = new System.Drawing.Size(100, 23);
			this.btnSetup.TabIndex = 25;
			this.btnSetup.Text = "Setup";
			this.btnSetup.UseVisualStyleBackColor = true;
			this.btnSetup.Click += new System.EventHandler(this.BtnSetup_Click);
			// 
			// btnDailyReport
			// 
			this.btnDailyReport.Location = new System.Drawing.Point(3, 341);
			this.btnDailyReport.Name = "btnDailyReport";
			this.btnDailyReport.Size = new System.Drawing.Size(100, 23);
			this.btnDailyReport.TabIndex = 26;
			this.btnDailyReport.Text = "Daily Report";
			this.btnDailyReport.UseVisualStyleBackColor = true;
			this.btnDailyReport.Click += new System.EventHandler(this.dailyReportToolStripMenuItem_Click);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(106, 341);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(100, 23);
			this.btnTest.TabIndex = 27;
			this.btnTest.Text = "Test";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// btn0Recoup
			// 
			this.btn0Recoup.Location = new System.Drawing.Point(3, 367);
			this.btn0Recoup.Name = "btn0Recoup";
			this.btn0Recoup.Size = new System.Drawing.Size(100, 23);
			this.btn0Recoup.TabIndex = 28;
			this.btn0Recoup.Text = "&0 Remove";
			this.btn0Recoup.UseVisualStyleBackColor = true;
			this.btn0Recoup.Click += new System.EventHandler(this.Btn0Recoup_Click);
			// 
			// btnClearRecoup
			// 
			this.btnClearRecoup.Location = new System.Drawing.Point(106, 367);
			this.btnClearRecoup.Name = "btnClearRecoup";
			this.btnClearRecoup.Size = new System.Drawing.Size(100, 23);
			this.btnClearRecoup.TabIndex = 29;
			this.btnClearRecoup.Text = "Clear Recoup";
			this.btnClearRecoup.UseVisualStyleBackColor = true;
			this.btnClearRecoup.Click += new System.EventHandler(this.BtnClearRecoup_Click);
			// 
			// btn15Recoup
			// 
			this.btn15Recoup.Location = new System.Drawing.Point(3, 393);
			this.btn15Recoup.Name = "btn15Recoup";
			this.btn15Recoup.Size = new System.Drawing.Size(100, 23);
			this.btn15Recoup.TabIndex = 30;
			this.btn15Recoup.Text = "&1 15 min";
			this.btn15Recoup.UseVisualStyleBackColor = true;
			this.btn15Recoup.Click += new System.EventHandler(this.Btn15Recoup_Click);
			// 
			// btn20Recoup
			// 
			this.btn20Recoup.Location = new System.Drawing.Point(106, 393);
			this.btn20Recoup.Name = "btn20Recoup";
			this.btn20Recoup.Size = new System.Drawing.Size(100, 23);
			this.btn20Recoup.TabIndex = 31;
			this.btn20Recoup.Text = "&2 20 min";
			this.btn20Recoup.UseVisualStyleBackColor = true;
			this.btn20Recoup.Click += new System.EventHandler(this.Btn20Recoup_Click);
			// 
			// btn30Recoup
			// 
			this.btn30Recoup.Location = new System.Drawing.Point(3, 419);
			this.btn30Recoup.Name = "btn30Recoup";
			this.btn30Recoup.Size = new System.Drawing.Size(100, 23);
			this.btn30Recoup.TabIndex = 32;
			this.btn30Recoup.Text = "&3 30 min";
			this.btn30Recoup.UseVisualStyleBackColor = true;
			this.btn30Recoup.Click += new System.EventHandler(this.Btn30Recoup_Click);
			// 
			// btn45Recoup
			// 
			this.btn45Recoup.Location = new System.Drawing.Point(106, 419);
			this.btn45Recoup.Name = "btn45Recoup";
			this.btn45Recoup.Size = new System.Drawing.Size(100, 23);
			this.btn45Recoup.TabIndex = 33;
			this.btn45Recoup.Text = "&4 45 min";
			this.btn45Recoup.UseVisualStyleBackColor = true;
			this.btn45Recoup.Click += new System.EventHandler(this.Btn45Recoup_Click);
			// 
			// btnExpandRecoup
			// 
			this.btnExpandRecoup.Location = new System.Drawing.Point(3, 445);
			this.btnExpandRecoup.Name = "btnExpandRecoup";
			this.btnExpandRecoup.Size = new System.Drawing.Size(100, 23);
			this.btnExpandRecoup.TabIndex = 34;
			this.btnExpandRecoup.Text = "Expand Recoup";
			this.btnExpandRecoup.UseVisualStyleBackColor = true;
			this.btnExpandRecoup.Click += new System.EventHandler(this.BtnExpandRecoup_Click);
			// 
			// pButtons
			// 
			this.pButtons.AutoScroll = true;
			this.pButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.btnLaodPatient,
			this.btnNewPatient,
			this.btnEditPatient,
			this.btnNotes,
			this.btnScan,
			this.btnQuickScan,
			this.btnNCM,
			this.btnFossa,
			this.btnMCT,
			this.btnROM,
			this.btnPatPlusAll,
			this.btnPatPlusAllFull,
			this.btnPatPlusPre,
			this.btnPatPlusPreFull,
			this.btnPatPlusPost,
			this.btnPatPlusPostFull,
			this.btnPatPlusPreifPost,
			this.btnTogglePrePost,
			this.btnEditScan,
			this.btnClearSelection,
			this.btnSameSlope,
			this.btnJustShowScans,
			this.btnStatType,
			this.lStatType,
			this.btnScanUtilities,
			this.btnSetup,
			this.btnDailyReport,
			this.btnTest,
			this.btn0Recoup,
			this.btnClearRecoup,
			this.btn15Recoup,
			this.btn20Recoup,
			this.btn30Recoup,
			this.btn45Recoup,
			this.btnExpandRecoup});
			this.pButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.pButtons.Location = new System.Drawing.Point(0, 24);
			this.pButtons.Name = "pButtons";
			this.pButtons.Size = new System.Drawing.Size(210, 737);
			this.pButtons.TabIndex = 1;
			// 
			// pPatInfo
			// 
			this.pPatInfo.Controls.Add(this.gbPatient);
			this.pPatInfo.Controls.Add(this.gbCSSP);
			this.pPatInfo.Controls.Add(this.gbListing);
			this.pPatInfo.Controls.Add(this.gbFrequency);
			this.pPatInfo.Controls.Add(this.gbBattery);
			this.pPatInfo.Controls.Add(this.p8Week);
			this.pPatInfo.Controls.Add(this.lReEval);
			this.pPatInfo.Controls.Add(this.lSyncProgress);
			this.pPatInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pPatInfo.Location = new System.Drawing.Point(210, 24);
			this.pPatInfo.Name = "pPatInfo";
			this.pPatInfo.Size = new System.Drawing.Size(1054, 80);
			this.pPatInfo.TabIndex = 2;
			// 
			// gbPatient
			// 
			this.gbPatient.Controls.Add(this.lPatient);
			this.gbPatient.Controls.Add(this.lSymptoms);
			this.gbPatient.Controls.Add(this.lDiagnosis);
			this.gbPatient.Controls.Add(this.lSharedPatient);
			this.gbPatient.Location = new System.Drawing.Point(3, 0);
			this.gbPatient.Name = "gbPatient";
			this.gbPatient.Size = new System.Drawing.Size(624, 46);
			this.gbPatient.TabIndex = 0;
			this.gbPatient.TabStop = false;
			this.gbPatient.Text = "Patient";
			// 
			// lPatient
			// 
			this.lPatient.AutoSize = true;
			this.lPatient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lPatient.Location = new System.Drawing.Point(6, 17);
			this.lPatient.Name = "lPatient";
			this.lPatient.Size = new System.Drawing.Size(0, 20);
			this.lPatient.TabIndex = 0;
			this.lPatient.TextChanged += new System.EventHandler(this.UpdateTTMain);
			// 
			// lSymptoms
			// 
			this.lSymptoms.AutoSize = true;
			this.lSymptoms.Location = new System.Drawing.Point(9, 13);
			this.lSymptoms.Name = "lSymptoms";
			this.lSymptoms.Size = new System.Drawing.Size(0, 13);
			this.lSymptoms.TabIndex = 1;
			this.lSymptoms.TextChanged += new System.EventHandler(this.UpdateTTMain);
			// 
			// lDiagnosis
			// 
			this.lDiagnosis.AutoSize = true;
			this.lDiagnosis.Location = new System.Drawing.Point(9, 28);
			this.lDiagnosis.Name = "lDiagnosis";
			this.lDiagnosis.Size = new System.Drawing.Size(0, 13);
			this.lDiagnosis.TabIndex = 2;
			this.lDiagnosis.TextChanged += new System.EventHandler(this.UpdateTTMain);
			// 
			// lSharedPatient
			// 
			this.lSharedPatient.AutoSize = true;
			this.lSharedPatient.ForeColor = System.Drawing.Color.Blue;
			this.lSharedPatient.Location = new System.Drawing.Point(524, 0);
			this.lSharedPatient.Name = "lSharedPatient";
			this.lSharedPatient.Size = new System.Drawing.Size(0, 13);
			this.lSharedPatient.TabIndex = 3;
			this.lSharedPatient.Visible = false;
			// 
			// gbCSSP
			// 
			this.gbCSSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbCSSP.Controls.Add(this.lCSSP);
			this.gbCSSP.Location = new System.Drawing.Point(633, 0);
			this.gbCSSP.Name = "gbCSSP";
			this.gbCSSP.Size = new System.Drawing.Size(120, 46);
			this.gbCSSP.TabIndex = 1;
			this.gbCSSP.TabStop = false;
			this.gbCSSP.Text = "Scan Start at";
			// 
			// lCSSP
			// 
			this.lCSSP.AutoSize = true;
			this.lCSSP.Location = new System.Drawing.Point(6, 20);
			this.lCSSP.Name = "lCSSP";
			this.lCSSP.Size = new System.Drawing.Size(0, 13);
			this.lCSSP.TabIndex = 0;
			this.lCSSP.TextChanged += new System.EventHandler(this.UpdateTTMain);
			// 
			// gbListing
			// 
			this.gbListing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbListing.Controls.Add(this.lListing);
			this.gbListing.Location = new System.Drawing.Point(759, 0);
			this.gbListing.Name = "gbListing";
			this.gbListing.Size = new System.Drawing.Size(100, 46);
			this.gbListing.TabIndex = 2;
			this.gbListing.TabStop = false;
			this.gbListing.Text = "Listing";
			// 
			// lListing
			// 
			this.lListing.AutoSize = true;
			this.lListing.Location = new System.Drawing.Point(6, 20);
			this.lListing.Name = "lListing";
			this.lListing.Size = new System.Drawing.Size(0, 13);
			this.lListing.TabIndex = 0;
			this.lListing.TextChanged += new System.EventHandler(this.UpdateTTMain);
			// 
			// gbFrequency
			// 
			this.gbFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbFrequency.Controls.Add(this.lFrequency);
			this.gbFrequency.Location = new System.Drawing.Point(865, 0);
			this.gbFrequency.Name = "gbFrequency";
			this.gbFrequency.Size = new System.Drawing.Size(100, 46);
			this.gbFrequency.TabIndex = 3;
			this.gbFrequency.TabStop = false;
			this.gbFrequency.Text = "Frequency";
			// 
			// lFrequency
			// 
			this.lFrequency.AutoSize = true;
			this.lFrequency.Location = new System.Drawing.Point(6, 20);
			this.lFrequency.Name = "lFrequency";
			this.lFrequency.Size = new System.Drawing.Size(0, 13);
			this.lFrequency.TabIndex = 0;
			this.lFrequency.TextChanged += new System.EventHandler(this.UpdateTTMain);
			// 
			// gbBattery
			// 
			this.gbBattery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbBattery.Controls.Add(this.lBattery);
			this.gbBattery.Location = new System.Drawing.Point(971, 0);
			this.gbBattery.Name = "gbBattery";
			this.gbBattery.Size = new System.Drawing.Size(80, 46);
			this.gbBattery.TabIndex = 4;
			this.gbBattery.TabStop = false;
			this.gbBattery.Text = "Battery";
			// 
			// lBattery
			// 
			this.lBattery.AutoSize = true;
			this.lBattery.Location = new System.Drawing.Point(6, 20);
			this.lBattery.Name = "lBattery";
			this.lBattery.Size = new System.Drawing.Size(0, 13);
			this.lBattery.TabIndex = 0;
			// 
			// p8Week
			// 
			this.p8Week.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.p8Week.Controls.Add(this.pb8Week);
			this.p8Week.Location = new System.Drawing.Point(3, 49);
			this.p8Week.Name = "p8Week";
			this.p8Week.Size = new System.Drawing.Size(791, 28);
			this.p8Week.TabIndex = 5;
			// 
			// pb8Week
			// 
			this.pb8Week.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb8Week.Location = new System.Drawing.Point(0, 0);
			this.pb8Week.Name = "pb8Week";
			this.pb8Week.Size = new System.Drawing.Size(791, 28);
			this.pb8Week.TabIndex = 0;
			this.pb8Week.TabStop = false;
			// 
			// lReEval
			// 
			this.lReEval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lReEval.AutoSize = true;
			this.lReEval.ForeColor = System.Drawing.Color.Red;
			this.lReEval.Location = new System.Drawing.Point(799, 50);
			this.lReEval.Name = "lReEval";
			this.lReEval.Size = new System.Drawing.Size(186, 13);
			this.lReEval.TabIndex = 6;
			this.lReEval.Text = "This patient needs to be re-evaluated.";
			this.lReEval.Visible = false;
			// 
			// lSyncProgress
			// 
			this.lSyncProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lSyncProgress.AutoSize = true;
			this.lSyncProgress.Location = new System.Drawing.Point(799, 64);
			this.lSyncProgress.Name = "lSyncProgress";
			this.lSyncProgress.Size = new System.Drawing.Size(0, 13);
			this.lSyncProgress.TabIndex = 7;
			this.lSyncProgress.Visible = false;
			// 
			// pRecoup
			// 
			this.pRecoup.Controls.Add(this.dgvRecoup);
			this.pRecoup.Controls.Add(this.pbRecoup);
			this.pRecoup.Dock = System.Windows.Forms.DockStyle.Top;
			this.pRecoup.Location = new System.Drawing.Point(210, 104);
			this.pRecoup.Name = "pRecoup";
			this.pRecoup.Size = new System.Drawing.Size(1054, 119);
			this.pRecoup.TabIndex = 3;
			// 
			// pbRecoup
			// 
			this.pbRecoup.Dock = System.Windows.Forms.DockStyle.Left;
			this.pbRecoup.Location = new System.Drawing.Point(0, 0);
			this.pbRecoup.Name = "pbRecoup";
			this.pbRecoup.Size = new System.Drawing.Size(225, 119);
			this.pbRecoup.TabIndex = 0;
			this.pbRecoup.TabStop = false;
			this.pbRecoup.Click += new System.EventHandler(this.PbRecoup_Click);
			this.pbRecoup.DoubleClick += new System.EventHandler(this.PbRecoup_DoubleClick);
			// 
			// dgvRecoup
			// 
			this.dgvRecoup.AllowUserToAddRows = false;
			this.dgvRecoup.AllowUserToDeleteRows = false;
			this.dgvRecoup.AllowUserToResizeRows = false;
			this.dgvRecoup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvRecoup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.recordID,
			this.Key,
			this.RecoupName,
			this.RecoupUserID,
			this.RecoupSuite,
			this.RecoupTimeLeft,
			this.Comment});
			this.dgvRecoup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvRecoup.Location = new System.Drawing.Point(225, 0);
			this.dgvRecoup.MultiSelect = false;
			this.dgvRecoup.Name = "dgvRecoup";
			this.dgvRecoup.ReadOnly = true;
			this.dgvRecoup.RowHeadersVisible = false;
			this.dgvRecoup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvRecoup.Size = new System.Drawing.Size(829, 119);
			this.dgvRecoup.TabIndex = 1;
			this.dgvRecoup.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvRecoup_CellDoubleClick);
			this.dgvRecoup.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvRecoup_ColumnHeaderMouseClick);
			this.dgvRecoup.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.DgvRecoup_SortCompare);
			this.dgvRecoup.Sorted += new System.EventHandler(this.DgvRecoup_Sorted);
			// 
			// recordID
			// 
			this.recordID.HeaderText = "recordID";
			this.recordID.Name = "recordID";
			this.recordID.ReadOnly = true;
			this.recordID.Visible = false;
			// 
			// Key
			// 
			this.Key.HeaderText = "Key";
			this.Key.Name = "Key";
			this.Key.ReadOnly = true;
			this.Key.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.Key.Width = 30;
			// 
			// RecoupName
			// 
			this.RecoupName.HeaderText = "Name";
			this.RecoupName.Name = "RecoupName";
			this.RecoupName.ReadOnly = true;
			this.RecoupName.Width = 150;
			// 
			// RecoupUserID
			// 
			this.RecoupUserID.HeaderText = "ID";
			this.RecoupUserID.Name = "RecoupUserID";
			this.RecoupUserID.ReadOnly = true;
			this.RecoupUserID.Width = 80;
			// 
			// RecoupSuite
			// 
			this.RecoupSuite.HeaderText = "Suite";
			this.RecoupSuite.Name = "RecoupSuite";
			this.RecoupSuite.ReadOnly = true;
			this.RecoupSuite.Width = 45;
			// 
			// RecoupTimeLeft
			// 
			this.RecoupTimeLeft.HeaderText = "Time Left";
			this.RecoupTimeLeft.Name = "RecoupTimeLeft";
			this.RecoupTimeLeft.ReadOnly = true;
			this.RecoupTimeLeft.Width = 65;
			// 
			// Comment
			// 
			this.Comment.HeaderText = "Comment";
			this.Comment.Name = "Comment";
			this.Comment.ReadOnly = true;
			this.Comment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			// 
			// pScans
			// 
			this.pScans.AutoScroll = true;
			this.pScans.Controls.Add(this.pictureBox1);
			this.pScans.Controls.Add(this.pbScans);
			this.pScans.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pScans.Location = new System.Drawing.Point(210, 223);
			this.pScans.Name = "pScans";
			this.pScans.Size = new System.Drawing.Size(1054, 538);
			this.pScans.TabIndex = 4;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(702, 358);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// pbScans
			// 
			this.pbScans.ContextMenuStrip = this.mPbScans;
			this.pbScans.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbScans.Location = new System.Drawing.Point(0, 0);
			this.pbScans.Name = "pbScans";
			this.pbScans.Size = new System.Drawing.Size(1054, 0);
			this.pbScans.TabIndex = 0;
			this.pbScans.TabStop = false;
			this.pbScans.Click += new System.EventHandler(this.PbScans_Click);
			this.pbScans.DoubleClick += new System.EventHandler(this.PbScans_DoubleClick);
			this.pbScans.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbScans_MouseDown);
			this.pbScans.MouseEnter += new System.EventHandler(this.PbScans_MouseEnter);
			this.pbScans.MouseLeave += new System.EventHandler(this.PbScans_MouseLeave);
			this.pbScans.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbScans_MouseMove);
			// 
			// mPbScans
			// 
			this.mPbScans.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mPbScansviewToolStripMenuItem,
			this.overlaySelectedToolStripMenuItem,
			this.barGraphSelectedToolStripMenuItem,
			this.transparentScanToolStripMenuItem,
			this.mPbeditScanToolStripMenuItem,
			this.togglePatternToolStripMenuItem,
			this.togglePrePostToolStripMenuItem,
			this.moveScanToolStripMenuItem,
			this.deleteScanToolStripMenuItem,
			this.batchPrintToolStripMenuItem1});
			this.mPbScans.Name = "mPbScans";
			this.mPbScans.Size = new System.Drawing.Size(181, 224);
			this.mPbScans.Opening += new System.ComponentModel.CancelEventHandler(this.MPbScans_Opening);
			// 
			// mPbScansviewToolStripMenuItem
			// 
			this.mPbScansviewToolStripMenuItem.Name = "mPbScansviewToolStripMenuItem";
			this.mPbScansviewToolStripMenuItem.Text = "&View";
			this.mPbScansviewToolStripMenuItem.Click += new System.EventHandler(this.MPbScansviewToolStripMenuItem_Click);
			// 
			// overlaySelectedToolStripMenuItem
			// 
			this.overlaySelectedToolStripMenuItem.Name = "overlaySelectedToolStripMenuItem";
			this.overlaySelectedToolStripMenuItem.Text = "&Overlay Selected";
			this.overlaySelectedToolStripMenuItem.Click += new System.EventHandler(this.OverlaySelectedToolStripMenuItem_Click);
			// 
			// barGraphSelectedToolStripMenuItem
			// 
			this.barGraphSelectedToolStripMenuItem.Name = "barGraphSelectedToolStripMenuItem";
			this.barGraphSelectedToolStripMenuItem.Text = "&Bar Graph Selected";
			this.barGraphSelectedToolStripMenuItem.Click += new System.EventHandler(this.BarGraphSelectedToolStripMenuItem_Click);
			// 
			// transparentScanToolStripMenuItem
			// 
			this.transparentScanToolStripMenuItem.Name = "transparentScanToolStripMenuItem";
			this.transparentScanToolStripMenuItem.Text = "&Transparent Scan";
			this.transparentScanToolStripMenuItem.Click += new System.EventHandler(this.TransparentScanToolStripMenuItem_Click);
			// 
			// mPbeditScanToolStripMenuItem
			// 
			this.mPbeditScanToolStripMenuItem.Name = "mPbeditScanToolStripMenuItem";
			this.mPbeditScanToolStripMenuItem.Text = "&Edit Scan";
			this.mPbeditScanToolStripMenuItem.Click += new System.EventHandler(this.MPbeditScanToolStripMenuItem_Click);
			// 
			// togglePatternToolStripMenuItem
			// 
			this.togglePatternToolStripMenuItem.Name = "togglePatternToolStripMenuItem";
			this.togglePatternToolStripMenuItem.Text = "Toggle &Pattern";
			this.togglePatternToolStripMenuItem.Click += new System.EventHandler(this.MpbScansTogglePatternToolStripMenuItem_Click);
			// 
			// togglePrePostToolStripMenuItem
			// 
			this.togglePrePostToolStripMenuItem.Name = "togglePrePostToolStripMenuItem";
			this.togglePrePostToolStripMenuItem.Text = "Toggle Pre/P&ost";
			this.togglePrePostToolStripMenuItem.Click += new System.EventHandler(this.togglePrePostToolStripMenuItem_Click);
			// 
			// moveScanToolStripMenuItem
			// 
			this.moveScanToolStripMenuItem.Name = "moveScanToolStripMenuItem";
			this.moveScanToolStripMenuItem.Text = "&Move Scan";
			this.moveScanToolStripMenuItem.Click += new System.EventHandler(this.moveScanToolStripMenuItem_Click);
			// 
			// deleteScanToolStripMenuItem
			// 
			this.deleteScanToolStripMenuItem.Name = "deleteScanToolStripMenuItem";
			this.deleteScanToolStripMenuItem.Text = "&Delete Scan";
			this.deleteScanToolStripMenuItem.Click += new System.EventHandler(this.DeleteScanToolStripMenuItem_Click);
			// 
			// batchPrintToolStripMenuItem1
			// 
			this.batchPrintToolStripMenuItem1.Name = "batchPrintToolStripMenuItem1";
			this.batchPrintToolStripMenuItem1.Text = "Batch &Print";
			this.batchPrintToolStripMenuItem1.Click += new System.EventHandler(this.batchPrintToolStripMenuItem_Click);
			// 
			// tScanners
			// 
			this.tScanners.Interval = 20;
			this.tScanners.Tick += new System.EventHandler(this.TScanners_Tick);
			// 
			// tRecoupDraw
			// 
			this.tRecoupDraw.Interval = 1000;
			this.tRecoupDraw.Tick += new System.EventHandler(this.TRecoupDraw_Tick);
			// 
			// tDBSync
			// 
			this.tDBSync.Interval = 60000;
			this.tDBSync.Tick += new System.EventHandler(this.TDBSync_Tick);
			// 
			// tPbScansHover
			// 
			this.tPbScansHover.Interval = 500;
			this.tPbScansHover.Tick += new System.EventHandler(this.TPbScansHover_Tick);
			// 
			// workerDBSync
			// 
			this.workerDBSync.WorkerReportsProgress = true;
			this.workerDBSync.WorkerSupportsCancellation = true;
			this.workerDBSync.DoWork += new System.ComponentModel.DoWorkEventHandler(this.WorkerDBSync_DoWork);
			this.workerDBSync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.WorkerDBSync_ProgressChanged);
			this.workerDBSync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WorkerDBSync_RunWorkerCompleted);
			// 
			// worker22Upload
			// 
			this.worker22Upload.WorkerReportsProgress = true;
			this.worker22Upload.WorkerSupportsCancellation = true;
			this.worker22Upload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Worker22Upload_DoWork);
			this.worker22Upload.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Worker22Upload_ProgressChanged);
			this.worker22Upload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Worker22Upload_RunWorkerCompleted);
			// 
			// printDialog
			// 
			this.printDialog.AllowPrintToFile = false;
			this.printDialog.Document = this.pdBatchPrint;
			this.printDialog.UseEXDialog = true;
			// 
			// pdBatchPrint
			// 
			this.pdBatchPrint.DocumentName = "Ralmetra Cloud Print";
			// 
			// printPreviewDialog
			// 
			this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog.Document = this.pdBatchPrint;
			this.printPreviewDialog.Enabled = true;
			this.printPreviewDialog.KeyPreview = true;
			this.printPreviewDialog.Name = "printPreviewDialog";
			this.printPreviewDialog.UseAntiAlias = true;
			this.printPreviewDialog.Visible = false;
			this.printPreviewDialog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PrintPreviewDialog_KeyPress);
			// 
			// Main
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1264, 761);
			this.Controls.Add(this.pScans);
			this.Controls.Add(this.pRecoup);
			this.Controls.Add(this.pPatInfo);
			this.Controls.Add(this.pButtons);
			this.Controls.Add(this.mMain);
			this.KeyPreview = true;
			this.MainMenuStrip = this.mMain;
			this.MinimumSize = new System.Drawing.Size(1024, 600);
			this.Name = "Main";
			this.Text = "Ralmetra Cloud";
			this.Activated += new System.EventHandler(this.Main_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
			this.Load += new System.EventHandler(this.Main_Load);
			this.Shown += new System.EventHandler(this.Main_Shown);
			this.ResizeEnd += new System.EventHandler(this.Main_ResizeEnd);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);
			this.mMain.ResumeLayout(false);
			this.mMain.PerformLayout();
			this.pButtons.ResumeLayout(false);
			this.pButtons.PerformLayout();
			this.pPatInfo.ResumeLayout(false);
			this.pPatInfo.PerformLayout();
			this.gbPatient.ResumeLayout(false);
			this.gbPatient.PerformLayout();
			this.gbCSSP.ResumeLayout(false);
			this.gbCSSP.PerformLayout();
			this.gbListing.ResumeLayout(false);
			this.gbListing.PerformLayout();
			this.gbFrequency.ResumeLayout(false);
			this.gbFrequency.PerformLayout();
			this.gbBattery.ResumeLayout(false);
			this.gbBattery.PerformLayout();
			this.p8Week.ResumeLayout(false);
			this.pRecoup.ResumeLayout(false);
			this.pScans.ResumeLayout(false);
			this.pScans.PerformLayout();
			this.mPbScans.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pb8Week)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbRecoup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvRecoup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbScans)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
