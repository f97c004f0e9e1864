namespace Ralmetra
{
    partial class Calibrate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sp1 = new System.IO.Ports.SerialPort(this.components);
            this.pDisplay = new System.Windows.Forms.Panel();
            this.nudKP = new System.Windows.Forms.NumericUpDown();
            this.nudKI = new System.Windows.Forms.NumericUpDown();
            this.nudKD = new System.Windows.Forms.NumericUpDown();
            this.btnSaveEEPROM = new System.Windows.Forms.Button();
            this.btnLoadEEPROM = new System.Windows.Forms.Button();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lI = new System.Windows.Forms.Label();
            this.lD = new System.Windows.Forms.Label();
            this.lP = new System.Windows.Forms.Label();
            this.cbHeating = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.sfd1 = new System.Windows.Forms.SaveFileDialog();
            this.btnClear = new System.Windows.Forms.Button();
            this.nudSP = new System.Windows.Forms.NumericUpDown();
            this.lSP = new System.Windows.Forms.Label();
            this.cbScanner = new System.Windows.Forms.ComboBox();
            this.tScanners = new System.Windows.Forms.Timer(this.components);
            this.nudSF0 = new System.Windows.Forms.NumericUpDown();
            this.nudSF2 = new System.Windows.Forms.NumericUpDown();
            this.nudOS0 = new System.Windows.Forms.NumericUpDown();
            this.nudOS1 = new System.Windows.Forms.NumericUpDown();
            this.nudOS2 = new System.Windows.Forms.NumericUpDown();
            this.lSF = new System.Windows.Forms.Label();
            this.lOS = new System.Windows.Forms.Label();
            this.l0 = new System.Windows.Forms.Label();
            this.l1 = new System.Windows.Forms.Label();
            this.l2 = new System.Windows.Forms.Label();
            this.lTemps = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pLC = new System.Windows.Forms.Panel();
            this.btnLCU = new System.Windows.Forms.Button();
            this.btnLCD = new System.Windows.Forms.Button();
            this.pRC = new System.Windows.Forms.Panel();
            this.btnRCU = new System.Windows.Forms.Button();
            this.btnRCD = new System.Windows.Forms.Button();
            this.btnCold = new System.Windows.Forms.Button();
            this.pRH = new System.Windows.Forms.Panel();
            this.btnRHU = new System.Windows.Forms.Button();
            this.btnHot = new System.Windows.Forms.Button();
            this.btnRHD = new System.Windows.Forms.Button();
            this.pLH = new System.Windows.Forms.Panel();
            this.btnLHU = new System.Windows.Forms.Button();
            this.btnLHD = new System.Windows.Forms.Button();
            this.btnLockLH = new System.Windows.Forms.Button();
            this.btnLockRH = new System.Windows.Forms.Button();
            this.btnLockLC = new System.Windows.Forms.Button();
            this.btnLockRC = new System.Windows.Forms.Button();
            this.tButtons = new System.Windows.Forms.Timer(this.components);
            this.btnSaveSamples = new System.Windows.Forms.Button();
            this.sfdSamp = new System.Windows.Forms.SaveFileDialog();
            this.btnClearBuffer = new System.Windows.Forms.Button();
            this.btnLoadSamples = new System.Windows.Forms.Button();
            this.ofdSamp = new System.Windows.Forms.OpenFileDialog();
            this.btnCalibrate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudKP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSF0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSF2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pLC.SuspendLayout();
            this.pRC.SuspendLayout();
            this.pRH.SuspendLayout();
            this.pLH.SuspendLayout();
            this.SuspendLayout();
            // 
            // sp1
            // 
            this.sp1.BaudRate = 115200;
            this.sp1.DtrEnable = true;
            this.sp1.PortName = "COM12";
            this.sp1.RtsEnable = true;
            this.sp1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.sp1_DataReceived);
            // 
            // pDisplay
            // 
            this.pDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pDisplay.Location = new System.Drawing.Point(12, 12);
            this.pDisplay.Name = "pDisplay";
            this.pDisplay.Size = new System.Drawing.Size(194, 400);
            this.pDisplay.TabIndex = 2;
            this.pDisplay.SizeChanged += new System.EventHandler(this.pDisplay_SizeChanged);
            this.pDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.pDisplay_Paint);
            this.pDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pDisplay_MouseDown);
            this.pDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pDisplay_MouseMove);
            this.pDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pDisplay_MouseUp);
            // 
            // nudKP
            // 
            this.nudKP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nudKP.DecimalPlaces = 2;
            this.nudKP.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudKP.Location = new System.Drawing.Point(608, 421);
            this.nudKP.Name = "nudKP";
            this.nudKP.Size = new System.Drawing.Size(50, 20);
            this.nudKP.TabIndex = 3;
            this.nudKP.ValueChanged += new System.EventHandler(this.nudK_ValueChanged);
            // 
            // nudKI
            // 
            this.nudKI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nudKI.DecimalPlaces = 2;
            this.nudKI.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudKI.Location = new System.Drawing.Point(709, 421);
            this.nudKI.Name = "nudKI";
            this.nudKI.Size = new System.Drawing.Size(50, 20);
            this.nudKI.TabIndex = 4;
            this.nudKI.ValueChanged += new System.EventHandler(this.nudK_ValueChanged);
            // 
            // nudKD
            // 
            this.nudKD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nudKD.DecimalPlaces = 2;
            this.nudKD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudKD.Location = new System.Drawing.Point(817, 421);
            this.nudKD.Name = "nudKD";
            this.nudKD.Size = new System.Drawing.Size(50, 20);
            this.nudKD.TabIndex = 5;
            this.nudKD.ValueChanged += new System.EventHandler(this.nudK_ValueChanged);
            // 
            // btnSaveEEPROM
            // 
            this.btnSaveEEPROM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveEEPROM.Location = new System.Drawing.Point(873, 418);
            this.btnSaveEEPROM.Name = "btnSaveEEPROM";
            this.btnSaveEEPROM.Size = new System.Drawing.Size(75, 23);
            this.btnSaveEEPROM.TabIndex = 6;
            this.btnSaveEEPROM.Text = "Save";
            this.btnSaveEEPROM.UseVisualStyleBackColor = true;
            this.btnSaveEEPROM.Click += new System.EventHandler(this.btnSaveEEPROM_Click);
            // 
            // btnLoadEEPROM
            // 
            this.btnLoadEEPROM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadEEPROM.Location = new System.Drawing.Point(954, 418);
            this.btnLoadEEPROM.Name = "btnLoadEEPROM";
            this.btnLoadEEPROM.Size = new System.Drawing.Size(75, 23);
            this.btnLoadEEPROM.TabIndex = 7;
            this.btnLoadEEPROM.Text = "Load";
            this.btnLoadEEPROM.UseVisualStyleBackColor = true;
            this.btnLoadEEPROM.Click += new System.EventHandler(this.btnLoadEEPROM_Click);
            // 
            // cbPort
            // 
            this.cbPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Location = new System.Drawing.Point(12, 420);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(121, 21);
            this.cbPort.TabIndex = 0;
            this.cbPort.DropDown += new System.EventHandler(this.cbPort_DropDown);
            this.cbPort.TextChanged += new System.EventHandler(this.cbPort_TextChanged);
            // 
            // lI
            // 
            this.lI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lI.AutoSize = true;
            this.lI.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lI.Location = new System.Drawing.Point(689, 421);
            this.lI.Name = "lI";
            this.lI.Size = new System.Drawing.Size(14, 20);
            this.lI.TabIndex = 8;
            this.lI.Text = "I";
            // 
            // lD
            // 
            this.lD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lD.AutoSize = true;
            this.lD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lD.Location = new System.Drawing.Point(790, 421);
            this.lD.Name = "lD";
            this.lD.Size = new System.Drawing.Size(21, 20);
            this.lD.TabIndex = 9;
            this.lD.Text = "D";
            // 
            // lP
            // 
            this.lP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lP.AutoSize = true;
            this.lP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lP.Location = new System.Drawing.Point(583, 421);
            this.lP.Name = "lP";
            this.lP.Size = new System.Drawing.Size(19, 20);
            this.lP.TabIndex = 10;
            this.lP.Text = "P";
            // 
            // cbHeating
            // 
            this.cbHeating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbHeating.AutoSize = true;
            this.cbHeating.Location = new System.Drawing.Point(402, 422);
            this.cbHeating.Name = "cbHeating";
            this.cbHeating.Size = new System.Drawing.Size(58, 17);
            this.cbHeating.TabIndex = 0;
            this.cbHeating.Text = "Heater";
            this.cbHeating.UseVisualStyleBackColor = true;
            this.cbHeating.Click += new System.EventHandler(this.cbHeating_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Location = new System.Drawing.Point(139, 418);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Export CSV";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // sfd1
            // 
            this.sfd1.DefaultExt = "csv";
            this.sfd1.Filter = "CSV File (*.csv)|*.csv";
            this.sfd1.Title = "Save As";
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.Location = new System.Drawing.Point(220, 418);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear Data";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // nudSP
            // 
            this.nudSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSP.DecimalPlaces = 1;
            this.nudSP.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudSP.Location = new System.Drawing.Point(502, 421);
            this.nudSP.Name = "nudSP";
            this.nudSP.Size = new System.Drawing.Size(50, 20);
            this.nudSP.TabIndex = 12;
            this.nudSP.Value = new decimal(new int[] {
            36,
            0,
            0,
            0});
            this.nudSP.ValueChanged += new System.EventHandler(this.nudK_ValueChanged);
            // 
            // lSP
            // 
            this.lSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lSP.AutoSize = true;
            this.lSP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSP.Location = new System.Drawing.Point(466, 421);
            this.lSP.Name = "lSP";
            this.lSP.Size = new System.Drawing.Size(30, 20);
            this.lSP.TabIndex = 13;
            this.lSP.Text = "SP";
            // 
            // cbScanner
            // 
            this.cbScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbScanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScanner.FormattingEnabled = true;
            this.cbScanner.Location = new System.Drawing.Point(907, 12);
            this.cbScanner.Name = "cbScanner";
            this.cbScanner.Size = new System.Drawing.Size(122, 21);
            this.cbScanner.TabIndex = 14;
            this.cbScanner.DropDown += new System.EventHandler(this.cbScanner_DropDown);
            this.cbScanner.TextChanged += new System.EventHandler(this.cbScanner_TextChanged);
            // 
            // tScanners
            // 
            this.tScanners.Interval = 20;
            this.tScanners.Tick += new System.EventHandler(this.tScanners_Tick);
            // 
            // nudSF0
            // 
            this.nudSF0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSF0.Location = new System.Drawing.Point(923, 56);
            this.nudSF0.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudSF0.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudSF0.Name = "nudSF0";
            this.nudSF0.Size = new System.Drawing.Size(50, 20);
            this.nudSF0.TabIndex = 15;
            this.nudSF0.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudSF0.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // nudSF2
            // 
            this.nudSF2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSF2.Location = new System.Drawing.Point(923, 108);
            this.nudSF2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudSF2.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudSF2.Name = "nudSF2";
            this.nudSF2.Size = new System.Drawing.Size(50, 20);
            this.nudSF2.TabIndex = 16;
            this.nudSF2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudSF2.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // nudOS0
            // 
            this.nudOS0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudOS0.Location = new System.Drawing.Point(979, 56);
            this.nudOS0.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudOS0.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.nudOS0.Name = "nudOS0";
            this.nudOS0.Size = new System.Drawing.Size(50, 20);
            this.nudOS0.TabIndex = 17;
            this.nudOS0.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // nudOS1
            // 
            this.nudOS1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudOS1.Location = new System.Drawing.Point(979, 82);
            this.nudOS1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudOS1.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.nudOS1.Name = "nudOS1";
            this.nudOS1.Size = new System.Drawing.Size(50, 20);
            this.nudOS1.TabIndex = 18;
            this.nudOS1.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // nudOS2
            // 
            this.nudOS2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudOS2.Location = new System.Drawing.Point(979, 108);
            this.nudOS2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudOS2.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.nudOS2.Name = "nudOS2";
            this.nudOS2.Size = new System.Drawing.Size(50, 20);
            this.nudOS2.TabIndex = 19;
            this.nudOS2.ValueChanged += new System.EventHandler(this.nud_ValueChanged);
            // 
            // lSF
            // 
            this.lSF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lSF.AutoSize = true;
            this.lSF.Location = new System.Drawing.Point(938, 36);
            this.lSF.Name = "lSF";
            this.lSF.Size = new System.Drawing.Size(20, 13);
            this.lSF.TabIndex = 20;
            this.lSF.Text = "SF";
            // 
            // lOS
            // 
            this.lOS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lOS.AutoSize = true;
            this.lOS.Location = new System.Drawing.Point(993, 36);
            this.lOS.Name = "lOS";
            this.lOS.Size = new System.Drawing.Size(22, 13);
            this.lOS.TabIndex = 21;
            this.lOS.Text = "OS";
            // 
            // l0
            // 
            this.l0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.l0.AutoSize = true;
            this.l0.Location = new System.Drawing.Point(904, 58);
            this.l0.Name = "l0";
            this.l0.Size = new System.Drawing.Size(13, 13);
            this.l0.TabIndex = 22;
            this.l0.Text = "0";
            // 
            // l1
            // 
            this.l1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.l1.AutoSize = true;
            this.l1.Location = new System.Drawing.Point(904, 84);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(13, 13);
            this.l1.TabIndex = 23;
            this.l1.Text = "1";
            // 
            // l2
            // 
            this.l2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.l2.AutoSize = true;
            this.l2.Location = new System.Drawing.Point(904, 110);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(13, 13);
            this.l2.TabIndex = 24;
            this.l2.Text = "2";
            // 
            // lTemps
            // 
            this.lTemps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lTemps.AutoSize = true;
            this.lTemps.Location = new System.Drawing.Point(904, 321);
            this.lTemps.Name = "lTemps";
            this.lTemps.Size = new System.Drawing.Size(35, 13);
            this.lTemps.TabIndex = 26;
            this.lTemps.Text = "label1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(212, 12);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.pScannerHistory_Paint);
            this.splitContainer1.Panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pDisplay_MouseDown);
            this.splitContainer1.Panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pDisplay_MouseMove);
            this.splitContainer1.Panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pDisplay_MouseUp);
            this.splitContainer1.Size = new System.Drawing.Size(686, 400);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 27;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pLC, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pRC, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pRH, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pLH, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(686, 200);
            this.tableLayoutPanel1.TabIndex = 28;
            // 
            // pLC
            // 
            this.pLC.Controls.Add(this.btnLCU);
            this.pLC.Controls.Add(this.btnLCD);
            this.pLC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLC.Location = new System.Drawing.Point(3, 103);
            this.pLC.Name = "pLC";
            this.pLC.Size = new System.Drawing.Size(337, 94);
            this.pLC.TabIndex = 1;
            this.pLC.Click += new System.EventHandler(this.btnLock_Click);
            this.pLC.Paint += new System.Windows.Forms.PaintEventHandler(this.pC_Paint);
            // 
            // btnLCU
            // 
            this.btnLCU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLCU.Location = new System.Drawing.Point(307, 3);
            this.btnLCU.Name = "btnLCU";
            this.btnLCU.Size = new System.Drawing.Size(27, 23);
            this.btnLCU.TabIndex = 3;
            this.btnLCU.Text = ">";
            this.btnLCU.UseVisualStyleBackColor = true;
            this.btnLCU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnLCU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // btnLCD
            // 
            this.btnLCD.Location = new System.Drawing.Point(3, 3);
            this.btnLCD.Name = "btnLCD";
            this.btnLCD.Size = new System.Drawing.Size(27, 23);
            this.btnLCD.TabIndex = 2;
            this.btnLCD.Text = "<";
            this.btnLCD.UseVisualStyleBackColor = true;
            this.btnLCD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnLCD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // pRC
            // 
            this.pRC.Controls.Add(this.btnRCU);
            this.pRC.Controls.Add(this.btnRCD);
            this.pRC.Controls.Add(this.btnCold);
            this.pRC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pRC.Location = new System.Drawing.Point(346, 103);
            this.pRC.Name = "pRC";
            this.pRC.Size = new System.Drawing.Size(337, 94);
            this.pRC.TabIndex = 1;
            this.pRC.Click += new System.EventHandler(this.btnLock_Click);
            this.pRC.Paint += new System.Windows.Forms.PaintEventHandler(this.pC_Paint);
            // 
            // btnRCU
            // 
            this.btnRCU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRCU.Location = new System.Drawing.Point(307, 3);
            this.btnRCU.Name = "btnRCU";
            this.btnRCU.Size = new System.Drawing.Size(27, 23);
            this.btnRCU.TabIndex = 3;
            this.btnRCU.Text = ">";
            this.btnRCU.UseVisualStyleBackColor = true;
            this.btnRCU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnRCU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // btnRCD
            // 
            this.btnRCD.Location = new System.Drawing.Point(3, 3);
            this.btnRCD.Name = "btnRCD";
            this.btnRCD.Size = new System.Drawing.Size(27, 23);
            this.btnRCD.TabIndex = 2;
            this.btnRCD.Text = "<";
            this.btnRCD.UseVisualStyleBackColor = true;
            this.btnRCD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnRCD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // btnCold
            // 
            this.btnCold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCold.Location = new System.Drawing.Point(278, 32);
            this.btnCold.Name = "btnCold";
            this.btnCold.Size = new System.Drawing.Size(56, 23);
            this.btnCold.TabIndex = 35;
            this.btnCold.Text = "Cold";
            this.btnCold.UseVisualStyleBackColor = true;
            this.btnCold.Click += new System.EventHandler(this.btnCold_Click);
            // 
            // pRH
            // 
            this.pRH.Controls.Add(this.btnRHU);
            this.pRH.Controls.Add(this.btnHot);
            this.pRH.Controls.Add(this.btnRHD);
            this.pRH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pRH.Location = new System.Drawing.Point(346, 3);
            this.pRH.Name = "pRH";
            this.pRH.Size = new System.Drawing.Size(337, 94);
            this.pRH.TabIndex = 1;
            this.pRH.Click += new System.EventHandler(this.btnLock_Click);
            this.pRH.Paint += new System.Windows.Forms.PaintEventHandler(this.pH_Paint);
            // 
            // btnRHU
            // 
            this.btnRHU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRHU.Location = new System.Drawing.Point(307, 3);
            this.btnRHU.Name = "btnRHU";
            this.btnRHU.Size = new System.Drawing.Size(27, 23);
            this.btnRHU.TabIndex = 3;
            this.btnRHU.Text = ">";
            this.btnRHU.UseVisualStyleBackColor = true;
            this.btnRHU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnRHU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // btnHot
            // 
            this.btnHot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHot.Location = new System.Drawing.Point(275, 32);
            this.btnHot.Name = "btnHot";
            this.btnHot.Size = new System.Drawing.Size(59, 23);
            this.btnHot.TabIndex = 36;
            this.btnHot.Text = "Hot";
            this.btnHot.UseVisualStyleBackColor = true;
            this.btnHot.Click += new System.EventHandler(this.btnHot_Click);
            // 
            // btnRHD
            // 
            this.btnRHD.Location = new System.Drawing.Point(3, 3);
            this.btnRHD.Name = "btnRHD";
            this.btnRHD.Size = new System.Drawing.Size(27, 23);
            this.btnRHD.TabIndex = 2;
            this.btnRHD.Text = "<";
            this.btnRHD.UseVisualStyleBackColor = true;
            this.btnRHD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnRHD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // pLH
            // 
            this.pLH.Controls.Add(this.btnLHU);
            this.pLH.Controls.Add(this.btnLHD);
            this.pLH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLH.Location = new System.Drawing.Point(3, 3);
            this.pLH.Name = "pLH";
            this.pLH.Size = new System.Drawing.Size(337, 94);
            this.pLH.TabIndex = 0;
            this.pLH.Click += new System.EventHandler(this.btnLock_Click);
            this.pLH.Paint += new System.Windows.Forms.PaintEventHandler(this.pH_Paint);
            // 
            // btnLHU
            // 
            this.btnLHU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLHU.Location = new System.Drawing.Point(307, 3);
            this.btnLHU.Name = "btnLHU";
            this.btnLHU.Size = new System.Drawing.Size(27, 23);
            this.btnLHU.TabIndex = 1;
            this.btnLHU.Text = ">";
            this.btnLHU.UseVisualStyleBackColor = true;
            this.btnLHU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnLHU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // btnLHD
            // 
            this.btnLHD.Location = new System.Drawing.Point(3, 3);
            this.btnLHD.Name = "btnLHD";
            this.btnLHD.Size = new System.Drawing.Size(27, 23);
            this.btnLHD.TabIndex = 0;
            this.btnLHD.Text = "<";
            this.btnLHD.UseVisualStyleBackColor = true;
            this.btnLHD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseDown);
            this.btnLHD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSTD_MouseUp);
            // 
            // btnLockLH
            // 
            this.btnLockLH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLockLH.Location = new System.Drawing.Point(904, 134);
            this.btnLockLH.Name = "btnLockLH";
            this.btnLockLH.Size = new System.Drawing.Size(59, 23);
            this.btnLockLH.TabIndex = 28;
            this.btnLockLH.Text = "Lock LH";
            this.btnLockLH.UseVisualStyleBackColor = true;
            this.btnLockLH.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnLockRH
            // 
            this.btnLockRH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLockRH.Location = new System.Drawing.Point(970, 134);
            this.btnLockRH.Name = "btnLockRH";
            this.btnLockRH.Size = new System.Drawing.Size(59, 23);
            this.btnLockRH.TabIndex = 29;
            this.btnLockRH.Text = "Lock RH";
            this.btnLockRH.UseVisualStyleBackColor = true;
            this.btnLockRH.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnLockLC
            // 
            this.btnLockLC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLockLC.Location = new System.Drawing.Point(905, 163);
            this.btnLockLC.Name = "btnLockLC";
            this.btnLockLC.Size = new System.Drawing.Size(59, 23);
            this.btnLockLC.TabIndex = 30;
            this.btnLockLC.Text = "Lock LC";
            this.btnLockLC.UseVisualStyleBackColor = true;
            this.btnLockLC.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnLockRC
            // 
            this.btnLockRC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLockRC.Location = new System.Drawing.Point(970, 163);
            this.btnLockRC.Name = "btnLockRC";
            this.btnLockRC.Size = new System.Drawing.Size(59, 23);
            this.btnLockRC.TabIndex = 31;
            this.btnLockRC.Text = "Lock RC";
            this.btnLockRC.UseVisualStyleBackColor = true;
            this.btnLockRC.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // tButtons
            // 
            this.tButtons.Interval = 50;
            this.tButtons.Tick += new System.EventHandler(this.tButtons_Tick);
            // 
            // btnSaveSamples
            // 
            this.btnSaveSamples.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveSamples.Location = new System.Drawing.Point(907, 221);
            this.btnSaveSamples.Name = "btnSaveSamples";
            this.btnSaveSamples.Size = new System.Drawing.Size(56, 23);
            this.btnSaveSamples.TabIndex = 32;
            this.btnSaveSamples.Text = "Save";
            this.btnSaveSamples.UseVisualStyleBackColor = true;
            this.btnSaveSamples.Click += new System.EventHandler(this.btnSaveSamples_Click);
            // 
            // sfdSamp
            // 
            this.sfdSamp.Filter = "*.dat|*.dat";
            this.sfdSamp.InitialDirectory = "C:\\CalSamp";
            // 
            // btnClearBuffer
            // 
            this.btnClearBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearBuffer.Location = new System.Drawing.Point(907, 192);
            this.btnClearBuffer.Name = "btnClearBuffer";
            this.btnClearBuffer.Size = new System.Drawing.Size(56, 23);
            this.btnClearBuffer.TabIndex = 33;
            this.btnClearBuffer.Text = "Clear";
            this.btnClearBuffer.UseVisualStyleBackColor = true;
            this.btnClearBuffer.Click += new System.EventHandler(this.btnClearBuffer_Click);
            // 
            // btnLoadSamples
            // 
            this.btnLoadSamples.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadSamples.Location = new System.Drawing.Point(970, 221);
            this.btnLoadSamples.Name = "btnLoadSamples";
            this.btnLoadSamples.Size = new System.Drawing.Size(59, 23);
            this.btnLoadSamples.TabIndex = 34;
            this.btnLoadSamples.Text = "Load";
            this.btnLoadSamples.UseVisualStyleBackColor = true;
            this.btnLoadSamples.Click += new System.EventHandler(this.btnLoadSamples_Click);
            // 
            // ofdSamp
            // 
            this.ofdSamp.FileName = "*.dat";
            this.ofdSamp.Filter = "*.dat|*.dat";
            this.ofdSamp.InitialDirectory = "C:\\CalSamp";
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalibrate.Location = new System.Drawing.Point(907, 250);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(56, 23);
            this.btnCalibrate.TabIndex = 37;
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // Calibrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1041, 453);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.btnLoadSamples);
            this.Controls.Add(this.btnClearBuffer);
            this.Controls.Add(this.btnSaveSamples);
            this.Controls.Add(this.btnLockLH);
            this.Controls.Add(this.btnLockRC);
            this.Controls.Add(this.btnLockLC);
            this.Controls.Add(this.btnLockRH);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.lTemps);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.l0);
            this.Controls.Add(this.lOS);
            this.Controls.Add(this.lSF);
            this.Controls.Add(this.nudOS2);
            this.Controls.Add(this.nudOS1);
            this.Controls.Add(this.nudOS0);
            this.Controls.Add(this.nudSF2);
            this.Controls.Add(this.nudSF0);
            this.Controls.Add(this.cbScanner);
            this.Controls.Add(this.lSP);
            this.Controls.Add(this.nudSP);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.cbHeating);
            this.Controls.Add(this.lP);
            this.Controls.Add(this.lD);
            this.Controls.Add(this.lI);
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.btnLoadEEPROM);
            this.Controls.Add(this.btnSaveEEPROM);
            this.Controls.Add(this.nudKD);
            this.Controls.Add(this.nudKI);
            this.Controls.Add(this.nudKP);
            this.Controls.Add(this.pDisplay);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "Calibrate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PID Logger";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Calibrate_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Main_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.nudKP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSF0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSF2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS2)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pLC.ResumeLayout(false);
            this.pRC.ResumeLayout(false);
            this.pRH.ResumeLayout(false);
            this.pLH.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.IO.Ports.SerialPort sp1;
        private System.Windows.Forms.Panel pDisplay;
        private System.Windows.Forms.NumericUpDown nudKP;
        private System.Windows.Forms.NumericUpDown nudKI;
        private System.Windows.Forms.NumericUpDown nudKD;
        private System.Windows.Forms.Button btnSaveEEPROM;
        private System.Windows.Forms.Button btnLoadEEPROM;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lI;
        private System.Windows.Forms.Label lD;
        private System.Windows.Forms.Label lP;
        private System.Windows.Forms.CheckBox cbHeating;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.SaveFileDialog sfd1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.NumericUpDown nudSP;
        private System.Windows.Forms.Label lSP;
        private System.Windows.Forms.ComboBox cbScanner;
        private System.Windows.Forms.Timer tScanners;
        private System.Windows.Forms.NumericUpDown nudSF0;
        private System.Windows.Forms.NumericUpDown nudSF2;
        private System.Windows.Forms.NumericUpDown nudOS0;
        private System.Windows.Forms.NumericUpDown nudOS1;
        private System.Windows.Forms.NumericUpDown nudOS2;
        private System.Windows.Forms.Label lSF;
        private System.Windows.Forms.Label lOS;
        private System.Windows.Forms.Label l0;
        private System.Windows.Forms.Label l1;
        private System.Windows.Forms.Label l2;
        private System.Windows.Forms.Label lTemps;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pLC;
        private System.Windows.Forms.Panel pRC;
        private System.Windows.Forms.Panel pRH;
        private System.Windows.Forms.Panel pLH;
        private System.Windows.Forms.Button btnLockLH;
        private System.Windows.Forms.Button btnLockRH;
        private System.Windows.Forms.Button btnLockLC;
        private System.Windows.Forms.Button btnLockRC;
        private System.Windows.Forms.Button btnLHD;
        private System.Windows.Forms.Timer tButtons;
        private System.Windows.Forms.Button btnLHU;
        private System.Windows.Forms.Button btnLCU;
        private System.Windows.Forms.Button btnLCD;
        private System.Windows.Forms.Button btnRCU;
        private System.Windows.Forms.Button btnRCD;
        private System.Windows.Forms.Button btnRHU;
        private System.Windows.Forms.Button btnRHD;
        private System.Windows.Forms.Button btnSaveSamples;
        private System.Windows.Forms.SaveFileDialog sfdSamp;
        private System.Windows.Forms.Button btnClearBuffer;
        private System.Windows.Forms.Button btnLoadSamples;
        private System.Windows.Forms.OpenFileDialog ofdSamp;
        private System.Windows.Forms.Button btnCold;
        private System.Windows.Forms.Button btnHot;
        private System.Windows.Forms.Button btnCalibrate;
    }
}
