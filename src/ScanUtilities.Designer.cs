namespace Ralmetra
{
    partial class ScanUtilities
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvScans = new System.Windows.Forms.DataGridView();
            this.cmsDgvScans = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewWithPatternToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.togglePrePostToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.togglePatternToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editScanToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msScanUtilities = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.deletePatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewWithPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAny2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.togglePrePostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.togglePatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientSharingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharePatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unsharePatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sfdSaveCSV = new System.Windows.Forms.SaveFileDialog();
            this.showClinicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScans)).BeginInit();
            this.cmsDgvScans.SuspendLayout();
            this.msScanUtilities.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvScans
            // 
            this.dgvScans.AllowUserToAddRows = false;
            this.dgvScans.AllowUserToDeleteRows = false;
            this.dgvScans.AllowUserToOrderColumns = true;
            this.dgvScans.AllowUserToResizeRows = false;
            this.dgvScans.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvScans.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScans.ContextMenuStrip = this.cmsDgvScans;
            this.dgvScans.Location = new System.Drawing.Point(12, 27);
            this.dgvScans.MultiSelect = false;
            this.dgvScans.Name = "dgvScans";
            this.dgvScans.ReadOnly = true;
            this.dgvScans.RowHeadersVisible = false;
            this.dgvScans.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScans.Size = new System.Drawing.Size(812, 178);
            this.dgvScans.StandardTab = true;
            this.dgvScans.TabIndex = 3;
            this.dgvScans.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvScans_CellFormatting);
            this.dgvScans.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvScans_CellMouseDown);
            this.dgvScans.DoubleClick += new System.EventHandler(this.DgvScans_DoubleClick);
            // 
            // cmsDgvScans
            // 
            this.cmsDgvScans.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem2,
            this.viewWithPatternToolStripMenuItem1,
            this.toolStripMenuItem1,
            this.togglePrePostToolStripMenuItem1,
            this.togglePatternToolStripMenuItem1,
            this.editScanToolStripMenuItem1,
            this.deleteScanToolStripMenuItem,
            this.moveScanToolStripMenuItem});
            this.cmsDgvScans.Name = "cmsDgvScans";
            this.cmsDgvScans.Size = new System.Drawing.Size(167, 164);
            this.cmsDgvScans.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDgvScans_Opening);
            // 
            // viewToolStripMenuItem2
            // 
            this.viewToolStripMenuItem2.Name = "viewToolStripMenuItem2";
            this.viewToolStripMenuItem2.Size = new System.Drawing.Size(166, 22);
            this.viewToolStripMenuItem2.Text = "&View";
            this.viewToolStripMenuItem2.Click += new System.EventHandler(this.ViewToolStripMenuItem1_Click);
            // 
            // viewWithPatternToolStripMenuItem1
            // 
            this.viewWithPatternToolStripMenuItem1.Name = "viewWithPatternToolStripMenuItem1";
            this.viewWithPatternToolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.viewWithPatternToolStripMenuItem1.Text = "View &with Pattern";
            this.viewWithPatternToolStripMenuItem1.Click += new System.EventHandler(this.ViewWithPatternToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(163, 6);
            // 
            // togglePrePostToolStripMenuItem1
            // 
            this.togglePrePostToolStripMenuItem1.Name = "togglePrePostToolStripMenuItem1";
            this.togglePrePostToolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.togglePrePostToolStripMenuItem1.Text = "Toggle &Pre/Post";
            this.togglePrePostToolStripMenuItem1.Click += new System.EventHandler(this.TogglePrePostToolStripMenuItem_Click);
            // 
            // togglePatternToolStripMenuItem1
            // 
            this.togglePatternToolStripMenuItem1.Name = "togglePatternToolStripMenuItem1";
            this.togglePatternToolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.togglePatternToolStripMenuItem1.Text = "&Toggle Pattern";
            this.togglePatternToolStripMenuItem1.Click += new System.EventHandler(this.TogglePatternToolStripMenuItem_Click);
            // 
            // editScanToolStripMenuItem1
            // 
            this.editScanToolStripMenuItem1.Name = "editScanToolStripMenuItem1";
            this.editScanToolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.editScanToolStripMenuItem1.Text = "&Edit Scan";
            this.editScanToolStripMenuItem1.Click += new System.EventHandler(this.EditScanToolStripMenuItem_Click);
            // 
            // deleteScanToolStripMenuItem
            // 
            this.deleteScanToolStripMenuItem.Name = "deleteScanToolStripMenuItem";
            this.deleteScanToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.deleteScanToolStripMenuItem.Text = "&Delete Scan";
            this.deleteScanToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // moveScanToolStripMenuItem
            // 
            this.moveScanToolStripMenuItem.Name = "moveScanToolStripMenuItem";
            this.moveScanToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.moveScanToolStripMenuItem.Text = "&Move Scan";
            this.moveScanToolStripMenuItem.Click += new System.EventHandler(this.MoveToolStripMenuItem_Click);
            // 
            // msScanUtilities
            // 
            this.msScanUtilities.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.scanToolStripMenuItem,
            this.patientSharingToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.msScanUtilities.Location = new System.Drawing.Point(0, 0);
            this.msScanUtilities.Name = "msScanUtilities";
            this.msScanUtilities.Size = new System.Drawing.Size(836, 24);
            this.msScanUtilities.TabIndex = 4;
            this.msScanUtilities.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportListToolStripMenuItem,
            this.toolStripMenuItem3,
            this.deletePatientToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exportListToolStripMenuItem
            // 
            this.exportListToolStripMenuItem.Name = "exportListToolStripMenuItem";
            this.exportListToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.exportListToolStripMenuItem.Text = "&Export List";
            this.exportListToolStripMenuItem.Click += new System.EventHandler(this.exportListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(144, 6);
            // 
            // deletePatientToolStripMenuItem
            // 
            this.deletePatientToolStripMenuItem.Name = "deletePatientToolStripMenuItem";
            this.deletePatientToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.deletePatientToolStripMenuItem.Text = "Delete Patient";
            this.deletePatientToolStripMenuItem.Click += new System.EventHandler(this.DeletePatientToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(144, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem1,
            this.viewWithPatternToolStripMenuItem,
            this.viewAny2ToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // viewToolStripMenuItem1
            // 
            this.viewToolStripMenuItem1.Name = "viewToolStripMenuItem1";
            this.viewToolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.viewToolStripMenuItem1.Text = "&View";
            this.viewToolStripMenuItem1.Click += new System.EventHandler(this.ViewToolStripMenuItem1_Click);
            // 
            // viewWithPatternToolStripMenuItem
            // 
            this.viewWithPatternToolStripMenuItem.Name = "viewWithPatternToolStripMenuItem";
            this.viewWithPatternToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.viewWithPatternToolStripMenuItem.Text = "View &with Pattern";
            this.viewWithPatternToolStripMenuItem.Click += new System.EventHandler(this.ViewWithPatternToolStripMenuItem_Click);
            // 
            // viewAny2ToolStripMenuItem
            // 
            this.viewAny2ToolStripMenuItem.Name = "viewAny2ToolStripMenuItem";
            this.viewAny2ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.viewAny2ToolStripMenuItem.Text = "View any &2";
            this.viewAny2ToolStripMenuItem.Click += new System.EventHandler(this.viewAny2ToolStripMenuItem_Click);
            // 
            // scanToolStripMenuItem
            // 
            this.scanToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.togglePrePostToolStripMenuItem,
            this.togglePatternToolStripMenuItem,
            this.editScanToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.moveToolStripMenuItem});
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.scanToolStripMenuItem.Text = "&Scan";
            this.scanToolStripMenuItem.DropDownOpening += new System.EventHandler(this.scanToolStripMenuItem_DropDownOpening);
            // 
            // togglePrePostToolStripMenuItem
            // 
            this.togglePrePostToolStripMenuItem.Name = "togglePrePostToolStripMenuItem";
            this.togglePrePostToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.togglePrePostToolStripMenuItem.Text = "Toggle &Pre/Post";
            this.togglePrePostToolStripMenuItem.Click += new System.EventHandler(this.TogglePrePostToolStripMenuItem_Click);
            // 
            // togglePatternToolStripMenuItem
            // 
            this.togglePatternToolStripMenuItem.Name = "togglePatternToolStripMenuItem";
            this.togglePatternToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.togglePatternToolStripMenuItem.Text = "&Toggle Pattern";
            this.togglePatternToolStripMenuItem.Click += new System.EventHandler(this.TogglePatternToolStripMenuItem_Click);
            // 
            // editScanToolStripMenuItem
            // 
            this.editScanToolStripMenuItem.Name = "editScanToolStripMenuItem";
            this.editScanToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.editScanToolStripMenuItem.Text = "&Edit Scan";
            this.editScanToolStripMenuItem.Click += new System.EventHandler(this.EditScanToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.deleteToolStripMenuItem.Text = "&Delete Scan";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            this.moveToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.moveToolStripMenuItem.Text = "M&ove Scan";
            this.moveToolStripMenuItem.Click += new System.EventHandler(this.MoveToolStripMenuItem_Click);
            // 
            // patientSharingToolStripMenuItem
            // 
            this.patientSharingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sharePatientToolStripMenuItem,
            this.unsharePatientToolStripMenuItem,
            this.showClinicsToolStripMenuItem});
            this.patientSharingToolStripMenuItem.Name = "patientSharingToolStripMenuItem";
            this.patientSharingToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
            this.patientSharingToolStripMenuItem.Text = "&Patient Sharing";
            // 
            // sharePatientToolStripMenuItem
            // 
            this.sharePatientToolStripMenuItem.Name = "sharePatientToolStripMenuItem";
            this.sharePatientToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sharePatientToolStripMenuItem.Text = "&Share Patient";
            this.sharePatientToolStripMenuItem.Click += new System.EventHandler(this.SharePatientToolStripMenuItem_Click);
            // 
            // unsharePatientToolStripMenuItem
            // 
            this.unsharePatientToolStripMenuItem.Name = "unsharePatientToolStripMenuItem";
            this.unsharePatientToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.unsharePatientToolStripMenuItem.Text = "&Unshare Patient";
            this.unsharePatientToolStripMenuItem.Click += new System.EventHandler(this.UnsharePatientToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.keysToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // keysToolStripMenuItem
            // 
            this.keysToolStripMenuItem.Name = "keysToolStripMenuItem";
            this.keysToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.keysToolStripMenuItem.Text = "Keys";
            this.keysToolStripMenuItem.Click += new System.EventHandler(this.KeysToolStripMenuItem_Click);
            // 
            // sfdSaveCSV
            // 
            this.sfdSaveCSV.DefaultExt = "*.CSV";
            this.sfdSaveCSV.Filter = "Comma Seperated Values|*.CSV";
            this.sfdSaveCSV.RestoreDirectory = true;
            this.sfdSaveCSV.Title = "Save As";
            // 
            // showClinicsToolStripMenuItem
            // 
            this.showClinicsToolStripMenuItem.Name = "showClinicsToolStripMenuItem";
            this.showClinicsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showClinicsToolStripMenuItem.Text = "Show &Clinics";
            this.showClinicsToolStripMenuItem.Click += new System.EventHandler(this.showClinicsToolStripMenuItem_Click);
            // 
            // ScanUtilities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 217);
            this.Controls.Add(this.dgvScans);
            this.Controls.Add(this.msScanUtilities);
            this.KeyPreview = true;
            this.MainMenuStrip = this.msScanUtilities;
            this.MinimizeBox = false;
            this.Name = "ScanUtilities";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ScanUtilities";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanUtilities_FormClosing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ScanUtilities_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScans)).EndInit();
            this.cmsDgvScans.ResumeLayout(false);
            this.msScanUtilities.ResumeLayout(false);
            this.msScanUtilities.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.DataGridView dgvScans;
        private System.Windows.Forms.MenuStrip msScanUtilities;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem togglePrePostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem togglePatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem viewWithPatternToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsDgvScans;
        private System.Windows.Forms.ToolStripMenuItem togglePrePostToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem togglePatternToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem editScanToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem viewWithPatternToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem patientSharingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sharePatientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unsharePatientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keysToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePatientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportListToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.SaveFileDialog sfdSaveCSV;
        private System.Windows.Forms.ToolStripMenuItem viewAny2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showClinicsToolStripMenuItem;
    }
}
