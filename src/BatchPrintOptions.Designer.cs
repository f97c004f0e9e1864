namespace Ralmetra
{
    partial class BatchPrintOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbScansToPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox gbPrintType;
        private System.Windows.Forms.Label lOverlayScans;
        private System.Windows.Forms.Label lPageCount;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbSelected;
        private System.Windows.Forms.RadioButton rbViewedScans;
        private System.Windows.Forms.CheckedListBox clbScans;
        private System.Windows.Forms.RadioButton rbLineHistory;
        private System.Windows.Forms.RadioButton rbLineOverlay;
        private System.Windows.Forms.RadioButton rbBarGraph;
        private System.Windows.Forms.CheckBox cbPatternEveryPage;
        private System.Windows.Forms.NumericUpDown nudOverlayScans;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label lComment;
        private System.Windows.Forms.CheckBox cbDTs;
        public System.Windows.Forms.ComboBox cbPrinter;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label lPrinter;
        public System.Windows.Forms.TextBox tbEmail;
        public System.Windows.Forms.CheckBox cbEmail;
        private System.Windows.Forms.Button btnSaveImage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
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
            this.gbScansToPrint = new System.Windows.Forms.GroupBox();
            this.rbViewedScans = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbSelected = new System.Windows.Forms.RadioButton();
            this.cbPatternEveryPage = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.gbPrintType = new System.Windows.Forms.GroupBox();
            this.cbDTs = new System.Windows.Forms.CheckBox();
            this.rbLineHistory = new System.Windows.Forms.RadioButton();
            this.rbLineOverlay = new System.Windows.Forms.RadioButton();
            this.rbBarGraph = new System.Windows.Forms.RadioButton();
            this.clbScans = new System.Windows.Forms.CheckedListBox();
            this.nudOverlayScans = new System.Windows.Forms.NumericUpDown();
            this.lOverlayScans = new System.Windows.Forms.Label();
            this.lPageCount = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.lComment = new System.Windows.Forms.Label();
            this.cbPrinter = new System.Windows.Forms.ComboBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.lPrinter = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.cbEmail = new System.Windows.Forms.CheckBox();
            this.btnSaveImage = new System.Windows.Forms.Button();
            this.gbScansToPrint.SuspendLayout();
            this.gbPrintType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudOverlayScans).BeginInit();
            this.SuspendLayout();
            // 
            // gbScansToPrint
            // 
            this.gbScansToPrint.Controls.Add(this.rbViewedScans);
            this.gbScansToPrint.Controls.Add(this.rbAll);
            this.gbScansToPrint.Controls.Add(this.rbSelected);
            this.gbScansToPrint.Controls.Add(this.cbPatternEveryPage);
            this.gbScansToPrint.Location = new System.Drawing.Point(12, 12);
            this.gbScansToPrint.Name = "gbScansToPrint";
            this.gbScansToPrint.Size = new System.Drawing.Size(143, 111);
            this.gbScansToPrint.TabIndex = 0;
            this.gbScansToPrint.TabStop = false;
            this.gbScansToPrint.Text = "Scans to print";
            // 
            // rbViewedScans
            // 
            this.rbViewedScans.AutoSize = true;
            this.rbViewedScans.Location = new System.Drawing.Point(6, 42);
            this.rbViewedScans.Name = "rbViewedScans";
            this.rbViewedScans.Size = new System.Drawing.Size(93, 17);
            this.rbViewedScans.TabIndex = 1;
            this.rbViewedScans.Text = "Viewed Scans";
            this.rbViewedScans.UseVisualStyleBackColor = true;
            this.rbViewedScans.CheckedChanged += new System.EventHandler(this.PrintScans_Changed);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(6, 65);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(67, 17);
            this.rbAll.TabIndex = 2;
            this.rbAll.Text = "All scans";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.PrintScans_Changed);
            // 
            // rbSelected
            // 
            this.rbSelected.AutoSize = true;
            this.rbSelected.Location = new System.Drawing.Point(6, 19);
            this.rbSelected.Name = "rbSelected";
            this.rbSelected.Size = new System.Drawing.Size(100, 17);
            this.rbSelected.TabIndex = 0;
            this.rbSelected.Text = "Selected Scans";
            this.rbSelected.UseVisualStyleBackColor = true;
            this.rbSelected.CheckedChanged += new System.EventHandler(this.PrintScans_Changed);
            // 
            // cbPatternEveryPage
            // 
            this.cbPatternEveryPage.AutoSize = true;
            this.cbPatternEveryPage.Location = new System.Drawing.Point(6, 88);
            this.cbPatternEveryPage.Name = "cbPatternEveryPage";
            this.cbPatternEveryPage.Size = new System.Drawing.Size(131, 17);
            this.cbPatternEveryPage.TabIndex = 3;
            this.cbPatternEveryPage.Text = "Pattern on every page";
            this.cbPatternEveryPage.UseVisualStyleBackColor = true;
            this.cbPatternEveryPage.CheckedChanged += new System.EventHandler(this.NudOverlayScans_ValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(547, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Location = new System.Drawing.Point(385, 277);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // gbPrintType
            // 
            this.gbPrintType.Controls.Add(this.cbDTs);
            this.gbPrintType.Controls.Add(this.rbLineHistory);
            this.gbPrintType.Controls.Add(this.rbLineOverlay);
            this.gbPrintType.Controls.Add(this.rbBarGraph);
            this.gbPrintType.Location = new System.Drawing.Point(161, 12);
            this.gbPrintType.Name = "gbPrintType";
            this.gbPrintType.Size = new System.Drawing.Size(134, 111);
            this.gbPrintType.TabIndex = 1;
            this.gbPrintType.TabStop = false;
            this.gbPrintType.Text = "Print Type";
            // 
            // cbDTs
            // 
            this.cbDTs.AutoSize = true;
            this.cbDTs.Location = new System.Drawing.Point(6, 88);
            this.cbDTs.Name = "cbDTs";
            this.cbDTs.Size = new System.Drawing.Size(122, 17);
            this.cbDTs.TabIndex = 11;
            this.cbDTs.Text = "Direct Temperatures";
            this.cbDTs.UseVisualStyleBackColor = true;
            // 
            // rbLineHistory
            // 
            this.rbLineHistory.AutoSize = true;
            this.rbLineHistory.Location = new System.Drawing.Point(6, 42);
            this.rbLineHistory.Name = "rbLineHistory";
            this.rbLineHistory.Size = new System.Drawing.Size(112, 17);
            this.rbLineHistory.TabIndex = 1;
            this.rbLineHistory.TabStop = true;
            this.rbLineHistory.Text = "Line Graph History";
            this.rbLineHistory.UseVisualStyleBackColor = true;
            this.rbLineHistory.CheckedChanged += new System.EventHandler(this.PrintType_Changed);
            // 
            // rbLineOverlay
            // 
            this.rbLineOverlay.AutoSize = true;
            this.rbLineOverlay.Location = new System.Drawing.Point(6, 65);
            this.rbLineOverlay.Name = "rbLineOverlay";
            this.rbLineOverlay.Size = new System.Drawing.Size(116, 17);
            this.rbLineOverlay.TabIndex = 2;
            this.rbLineOverlay.TabStop = true;
            this.rbLineOverlay.Text = "Line Graph Overlay";
            this.rbLineOverlay.UseVisualStyleBackColor = true;
            this.rbLineOverlay.CheckedChanged += new System.EventHandler(this.PrintType_Changed);
            // 
            // rbBarGraph
            // 
            this.rbBarGraph.AutoSize = true;
            this.rbBarGraph.Location = new System.Drawing.Point(6, 19);
            this.rbBarGraph.Name = "rbBarGraph";
            this.rbBarGraph.Size = new System.Drawing.Size(108, 17);
            this.rbBarGraph.TabIndex = 0;
            this.rbBarGraph.TabStop = true;
            this.rbBarGraph.Text = "Bar Graph History";
            this.rbBarGraph.UseVisualStyleBackColor = true;
            this.rbBarGraph.CheckedChanged += new System.EventHandler(this.PrintType_Changed);
            // 
            // clbScans
            // 
            this.clbScans.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbScans.CheckOnClick = true;
            this.clbScans.FormattingEnabled = true;
            this.clbScans.IntegralHeight = false;
            this.clbScans.Location = new System.Drawing.Point(301, 12);
            this.clbScans.Name = "clbScans";
            this.clbScans.Size = new System.Drawing.Size(321, 206);
            this.clbScans.TabIndex = 2;
            this.clbScans.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ClbScans_ItemCheck);
            // 
            // nudOverlayScans
            // 
            this.nudOverlayScans.Location = new System.Drawing.Point(12, 129);
            this.nudOverlayScans.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudOverlayScans.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudOverlayScans.Name = "nudOverlayScans";
            this.nudOverlayScans.Size = new System.Drawing.Size(34, 20);
            this.nudOverlayScans.TabIndex = 4;
            this.nudOverlayScans.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudOverlayScans.ValueChanged += new System.EventHandler(this.NudOverlayScans_ValueChanged);
            // 
            // lOverlayScans
            // 
            this.lOverlayScans.AutoSize = true;
            this.lOverlayScans.Location = new System.Drawing.Point(52, 131);
            this.lOverlayScans.Name = "lOverlayScans";
            this.lOverlayScans.Size = new System.Drawing.Size(122, 13);
            this.lOverlayScans.TabIndex = 8;
            this.lOverlayScans.Text = "Scans per Overlay Page";
            // 
            // lPageCount
            // 
            this.lPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lPageCount.Location = new System.Drawing.Point(12, 277);
            this.lPageCount.Name = "lPageCount";
            this.lPageCount.Size = new System.Drawing.Size(283, 23);
            this.lPageCount.TabIndex = 10;
            this.lPageCount.Text = "Total: 0 scans. 0 pages.";
            this.lPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbComment
            // 
            this.tbComment.AcceptsReturn = true;
            this.tbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tbComment.Location = new System.Drawing.Point(12, 168);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(283, 106);
            this.tbComment.TabIndex = 5;
            // 
            // lComment
            // 
            this.lComment.AutoSize = true;
            this.lComment.Location = new System.Drawing.Point(12, 152);
            this.lComment.Name = "lComment";
            this.lComment.Size = new System.Drawing.Size(54, 13);
            this.lComment.TabIndex = 9;
            this.lComment.Text = "Comment:";
            // 
            // cbPrinter
            // 
            this.cbPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinter.FormattingEnabled = true;
            this.cbPrinter.Location = new System.Drawing.Point(373, 224);
            this.cbPrinter.Name = "cbPrinter";
            this.cbPrinter.Size = new System.Drawing.Size(249, 21);
            this.cbPrinter.TabIndex = 11;
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnPreview.Location = new System.Drawing.Point(304, 277);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 12;
            this.btnPreview.Tag = "";
            this.btnPreview.Text = "Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            // 
            // lPrinter
            // 
            this.lPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lPrinter.AutoSize = true;
            this.lPrinter.Location = new System.Drawing.Point(327, 227);
            this.lPrinter.Name = "lPrinter";
            this.lPrinter.Size = new System.Drawing.Size(40, 13);
            this.lPrinter.TabIndex = 13;
            this.lPrinter.Text = "Printer:";
            // 
            // tbEmail
            // 
            this.tbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmail.Enabled = false;
            this.tbEmail.Location = new System.Drawing.Point(373, 251);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(249, 20);
            this.tbEmail.TabIndex = 14;
            this.tbEmail.TextChanged += new System.EventHandler(this.TbEmail_TextChanged);
            // 
            // cbEmail
            // 
            this.cbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbEmail.AutoSize = true;
            this.cbEmail.Enabled = false;
            this.cbEmail.Location = new System.Drawing.Point(301, 253);
            this.cbEmail.Name = "cbEmail";
            this.cbEmail.Size = new System.Drawing.Size(66, 17);
            this.cbEmail.TabIndex = 15;
            this.cbEmail.Text = "Email to:";
            this.cbEmail.UseVisualStyleBackColor = true;
            this.cbEmail.CheckedChanged += new System.EventHandler(this.CbEmail_CheckedChanged);
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveImage.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnSaveImage.Location = new System.Drawing.Point(466, 277);
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(75, 23);
            this.btnSaveImage.TabIndex = 19;
            this.btnSaveImage.Text = "Save Image";
            this.btnSaveImage.UseVisualStyleBackColor = true;
            // 
            // BatchPrintOptions
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(634, 312);
            this.Controls.Add(this.btnSaveImage);
            this.Controls.Add(this.cbEmail);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.lPrinter);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.cbPrinter        );
            this.Controls.Add(this.lComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.lPageCount);
            this.Controls.Add(this.lOverlayScans);
            this.Controls.Add(this.nudOverlayScans);
            this.Controls.Add(this.clbScans);
            this.Controls.Add(this.gbPrintType);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbScansToPrint);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 351);
            this.Name = "BatchPrintOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Batch Print Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchPrintOptions_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BatchPrintOptions_FormClosed);
            this.gbScansToPrint.ResumeLayout(false);
            this.gbScansToPrint.PerformLayout();
            this.gbPrintType.ResumeLayout(false);
            this.gbPrintType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOverlayScans)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
