namespace Ralmetra {
    partial class ViewScans {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            placeLinesFont.Dispose();
            statFont.Dispose();
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewScans));
            this.pbScans = new System.Windows.Forms.PictureBox();
            this.cmsViewScans = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tScanners = new System.Windows.Forms.Timer(this.components);
            this.btnFossa = new System.Windows.Forms.Button();
            this.btnInfant = new System.Windows.Forms.Button();
            this.btnSegmental = new System.Windows.Forms.Button();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.pdPrint = new System.Drawing.Printing.PrintDocument();
            this.ttPbScansHover = new System.Windows.Forms.ToolTip(this.components);
            this.tPbScansHover = new System.Windows.Forms.Timer(this.components);
            this.sfdSaveCSV = new System.Windows.Forms.SaveFileDialog();
            this.nudThreshold1 = new System.Windows.Forms.NumericUpDown();
            this.lRelativeThreshold1 = new System.Windows.Forms.Label();
            this.lRelativeThreshold0 = new System.Windows.Forms.Label();
            this.nudThreshold0 = new System.Windows.Forms.NumericUpDown();
            this.lStatType = new System.Windows.Forms.Label();
            this.btnMCT = new System.Windows.Forms.Button();
            this.cbImage = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbScans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold0)).BeginInit();
            this.SuspendLayout();
            // 
            // pbScans
            // 
            this.pbScans.ContextMenuStrip = this.cmsViewScans;
            this.pbScans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbScans.Location = new System.Drawing.Point(0, 0);
            this.pbScans.Name = "pbScans";
            this.pbScans.Size = new System.Drawing.Size(832, 441);
            this.pbScans.TabIndex = 0;
            this.pbScans.TabStop = false;
            this.pbScans.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbScans_MouseDown);
            this.pbScans.MouseEnter += new System.EventHandler(this.PbScans_MouseEnter);
            this.pbScans.MouseLeave += new System.EventHandler(this.PbScans_MouseLeave);
            this.pbScans.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbScans_MouseMove);
            this.pbScans.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PbScans_MouseUp);
            // 
            // cmsViewScans
            // 
            this.cmsViewScans.Name = "cmsViewScans";
            this.cmsViewScans.Size = new System.Drawing.Size(61, 4);
            // 
            // tScanners
            // 
            this.tScanners.Interval = 20;
            this.tScanners.Tick += new System.EventHandler(this.TScanners_Tick);
            // 
            // btnFossa
            // 
            this.btnFossa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFossa.Location = new System.Drawing.Point(787, 0);
            this.btnFossa.Margin = new System.Windows.Forms.Padding(0);
            this.btnFossa.Name = "btnFossa";
            this.btnFossa.Size = new System.Drawing.Size(45, 23);
            this.btnFossa.TabIndex = 1;
            this.btnFossa.TabStop = false;
            this.btnFossa.Text = "&Fossa";
            this.btnFossa.BackColor = System.Drawing.SystemColors.Control;
            this.btnFossa.UseVisualStyleBackColor = true;
            this.btnFossa.Click += new System.EventHandler(this.BtnFossa_Click);
            // 
            // btnInfant
            // 
            this.btnInfant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfant.Location = new System.Drawing.Point(743, 0);
            this.btnInfant.Margin = new System.Windows.Forms.Padding(0);
            this.btnInfant.Name = "btnInfant";
            this.btnInfant.Size = new System.Drawing.Size(45, 23);
            this.btnInfant.TabIndex = 2;
            this.btnInfant.TabStop = false;
            this.btnInfant.Text = "&Infant";
            this.btnInfant.BackColor = System.Drawing.SystemColors.Control;
            this.btnInfant.UseVisualStyleBackColor = true;
            this.btnInfant.Click += new System.EventHandler(this.BtnScan_Click);
            // 
            // btnSegmental
            // 
            this.btnSegmental.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSegmental.Location = new System.Drawing.Point(679, 0);
            this.btnSegmental.Margin = new System.Windows.Forms.Padding(0);
            this.btnSegmental.Name = "btnSegmental";
            this.btnSegmental.Size = new System.Drawing.Size(65, 23);
            this.btnSegmental.TabIndex = 3;
            this.btnSegmental.TabStop = false;
            this.btnSegmental.Text = "&Segmental";
            this.btnSegmental.BackColor = System.Drawing.SystemColors.Control;
            this.btnSegmental.UseVisualStyleBackColor = true;
            this.btnSegmental.Click += new System.EventHandler(this.BtnScan_Click);
            // 
            // printDialog
            // 
            this.printDialog.AllowPrintToFile = false;
            this.printDialog.UseEXDialog = true;
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = Properties.Resources.ralmetraIcon;
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.UseAntiAlias = true;
            this.printPreviewDialog.Visible = false;
            this.printPreviewDialog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PrintPreviewDialog_KeyPress);
            // 
            // pdPrint
            // 
            this.pdPrint.DocumentName = "Ralmetra Cloud Print";
            // 
            // tPbScansHover
            // 
            this.tPbScansHover.Interval = 500;
            this.tPbScansHover.Tick += new System.EventHandler(this.TPbScansHover_Tick);
            // 
            // sfdSaveCSV
            // 
            this.sfdSaveCSV.DefaultExt = "*.CSV";
            this.sfdSaveCSV.Filter = "Comma Seperated Values|*.CSV";
            this.sfdSaveCSV.RestoreDirectory = true;
            this.sfdSaveCSV.Title = "Save As";
            // 
            // nudThreshold1
            // 
            this.nudThreshold1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudThreshold1.DecimalPlaces = 3;
            this.nudThreshold1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudThreshold1.Location = new System.Drawing.Point(356, 3);
            this.nudThreshold1.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudThreshold1.Name = "nudThreshold1";
            this.nudThreshold1.Size = new System.Drawing.Size(52, 20);
            this.nudThreshold1.TabIndex = 4;
            this.nudThreshold1.TabStop = false;
            this.nudThreshold1.ValueChanged += new System.EventHandler(this.NudThreshold_ValueChanged);
            // 
            // lRelativeThreshold1
            // 
            this.lRelativeThreshold1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lRelativeThreshold1.AutoSize = true;
            this.lRelativeThreshold1.ForeColor = System.Drawing.Color.White;
            this.lRelativeThreshold1.Location = new System.Drawing.Point(284, 3);
            this.lRelativeThreshold1.Name = "lRelativeThreshold1";
            this.lRelativeThreshold1.Size = new System.Drawing.Size(66, 13);
            this.lRelativeThreshold1.TabIndex = 5;
            this.lRelativeThreshold1.Text = "Threshold 1:";
            // 
            // lRelativeThreshold0
            // 
            this.lRelativeThreshold0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lRelativeThreshold0.AutoSize = true;
            this.lRelativeThreshold0.ForeColor = System.Drawing.Color.White;
            this.lRelativeThreshold0.Location = new System.Drawing.Point(552, 3);
            this.lRelativeThreshold0.Name = "lRelativeThreshold0";
            this.lRelativeThreshold0.Size = new System.Drawing.Size(66, 13);
            this.lRelativeThreshold0.TabIndex = 6;
            this.lRelativeThreshold0.Text = "Threshold 0:";
            // 
            // nudThreshold0
            // 
            this.nudThreshold0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudThreshold0.DecimalPlaces = 3;
            this.nudThreshold0.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudThreshold0.Location = new System.Drawing.Point(624, 3);
            this.nudThreshold0.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudThreshold0.Name = "nudThreshold0";
            this.nudThreshold0.Size = new System.Drawing.Size(52, 20);
            this.nudThreshold0.TabIndex = 7;
            this.nudThreshold0.ValueChanged += new System.EventHandler(this.NudThreshold_ValueChanged);
            // 
            // lStatType
            // 
            this.lStatType.AutoSize = true;
            this.lStatType.ForeColor = System.Drawing.Color.White;
            this.lStatType.Location = new System.Drawing.Point(243, 3);
            this.lStatType.Name = "lStatType";
            this.lStatType.Size = new System.Drawing.Size(35, 13);
            this.lStatType.TabIndex = 8;
            this.lStatType.Text = "label1";
            // 
            // btnMCT
            // 
            this.btnMCT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMCT.Location = new System.Drawing.Point(665, 0);
            this.btnMCT.Margin = new System.Windows.Forms.Padding(0);
            this.btnMCT.Name = "btnMCT";
            this.btnMCT.Size = new System.Drawing.Size(45, 23);
            this.btnMCT.TabIndex = 9;
            this.btnMCT.TabStop = false;
            this.btnMCT.Text = "MCT";
            this.btnMCT.BackColor = System.Drawing.SystemColors.Control;
            this.btnMCT.UseVisualStyleBackColor = true;
            this.btnMCT.Click += new System.EventHandler(this.BtnFossa_Click);
            // 
            // cbImage
            // 
            this.cbImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImage.FormattingEnabled = true;
            this.cbImage.Location = new System.Drawing.Point(12, 12);
            this.cbImage.Name = "cbImage";
            this.cbImage.Size = new System.Drawing.Size(121, 21);
            this.cbImage.TabIndex = 10;
            this.cbImage.Visible = false;
            this.cbImage.SelectedIndexChanged += new System.EventHandler(this.cbImage_SelectedIndexChanged);
            // 
            // ViewScans
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(832, 441);
            this.Controls.Add(this.cbImage);
            this.Controls.Add(this.btnMCT);
            this.Controls.Add(this.lStatType);
            this.Controls.Add(this.nudThreshold0);
            this.Controls.Add(this.lRelativeThreshold0);
            this.Controls.Add(this.lRelativeThreshold1);
            this.Controls.Add(this.nudThreshold1);
            this.Controls.Add(this.btnSegmental);
            this.Controls.Add(this.btnInfant);
            this.Controls.Add(this.btnFossa);
            this.Controls.Add(this.pbScans);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 480);
            this.Name = "ViewScans";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Line Graph: ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewScans_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewScans_FormClosed);
            this.Load += new System.EventHandler(this.ViewScans_Load);
            this.ResizeEnd += new System.EventHandler(this.ViewScans_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewScans_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ViewScans_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pbScans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold0)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Timer tScanners;
        private System.Windows.Forms.Button btnFossa;
        private System.Windows.Forms.Button btnInfant;
        private System.Windows.Forms.Button btnSegmental;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private System.Drawing.Printing.PrintDocument pdPrint;
        private System.Windows.Forms.PictureBox pbScans;
        private System.Windows.Forms.ContextMenuStrip cmsViewScans;
        private System.Windows.Forms.ToolTip ttPbScansHover;
        private System.Windows.Forms.Timer tPbScansHover;
        private System.Windows.Forms.SaveFileDialog sfdSaveCSV;
        private System.Windows.Forms.NumericUpDown nudThreshold1;
        private System.Windows.Forms.Label lRelativeThreshold1;
        private System.Windows.Forms.Label lRelativeThreshold0;
        private System.Windows.Forms.NumericUpDown nudThreshold0;
        private System.Windows.Forms.Label lStatType;
        private System.Windows.Forms.Button btnMCT;
        private System.Windows.Forms.ComboBox cbImage;
    }
}
