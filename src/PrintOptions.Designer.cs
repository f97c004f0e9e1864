namespace Ralmetra
{
    partial class PrintOptions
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
            this.cbBarGraph = new System.Windows.Forms.CheckBox();
            this.cbBarGraphNarrative = new System.Windows.Forms.CheckBox();
            this.cb2BarGraph = new System.Windows.Forms.CheckBox();
            this.cbBargraphHistory = new System.Windows.Forms.CheckBox();
            this.cbLineOverlay = new System.Windows.Forms.CheckBox();
            this.cbLinesNarrative = new System.Windows.Forms.CheckBox();
            this.cbLineHistory = new System.Windows.Forms.CheckBox();
            this.cbInfoReport = new System.Windows.Forms.CheckBox();
            this.cbUtilization = new System.Windows.Forms.CheckBox();
            this.lPrinter = new System.Windows.Forms.Label();
            this.cbPrinter = new System.Windows.Forms.ComboBox();
            this.cbEmail = new System.Windows.Forms.CheckBox();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSaveImage = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbBarGraph
            // 
            this.cbBarGraph.AutoSize = true;
            this.cbBarGraph.Location = new System.Drawing.Point(12, 12);
            this.cbBarGraph.Name = "cbBarGraph";
            this.cbBarGraph.Size = new System.Drawing.Size(150, 17);
            this.cbBarGraph.TabIndex = 0;
            this.cbBarGraph.Text = "Bar Graph";
            this.cbBarGraph.UseVisualStyleBackColor = true;
            // 
            // cbBarGraphNarrative
            // 
            this.cbBarGraphNarrative.AutoSize = true;
            this.cbBarGraphNarrative.Location = new System.Drawing.Point(12, 35);
            this.cbBarGraphNarrative.Name = "cbBarGraphNarrative";
            this.cbBarGraphNarrative.Size = new System.Drawing.Size(150, 17);
            this.cbBarGraphNarrative.TabIndex = 1;
            this.cbBarGraphNarrative.Text = "Bar Graph with Narrative";
            this.cbBarGraphNarrative.UseVisualStyleBackColor = true;
            // 
            // cb2BarGraph
            // 
            this.cb2BarGraph.AutoSize = true;
            this.cb2BarGraph.Location = new System.Drawing.Point(12, 58);
            this.cb2BarGraph.Name = "cb2BarGraph";
            this.cb2BarGraph.Size = new System.Drawing.Size(150, 17);
            this.cb2BarGraph.TabIndex = 2;
            this.cb2BarGraph.Text = "2 Bar Graphs";
            this.cb2BarGraph.UseVisualStyleBackColor = true;
            // 
            // cbBargraphHistory
            // 
            this.cbBargraphHistory.AutoSize = true;
            this.cbBargraphHistory.Location = new System.Drawing.Point(12, 81);
            this.cbBargraphHistory.Name = "cbBargraphHistory";
            this.cbBargraphHistory.Size = new System.Drawing.Size(150, 17);
            this.cbBargraphHistory.TabIndex = 3;
            this.cbBargraphHistory.Text = "Bar Graph History";
            this.cbBargraphHistory.UseVisualStyleBackColor = true;
            // 
            // cbLineOverlay
            // 
            this.cbLineOverlay.AutoSize = true;
            this.cbLineOverlay.Location = new System.Drawing.Point(12, 104);
            this.cbLineOverlay.Name = "cbLineOverlay";
            this.cbLineOverlay.Size = new System.Drawing.Size(150, 17);
            this.cbLineOverlay.TabIndex = 4;
            this.cbLineOverlay.Text = "Line Overlay";
            this.cbLineOverlay.UseVisualStyleBackColor = true;
            // 
            // cbLinesNarrative
            // 
            this.cbLinesNarrative.AutoSize = true;
            this.cbLinesNarrative.Location = new System.Drawing.Point(12, 127);
            this.cbLinesNarrative.Name = "cbLinesNarrative";
            this.cbLinesNarrative.Size = new System.Drawing.Size(150, 17);
            this.cbLinesNarrative.TabIndex = 5;
            this.cbLinesNarrative.Text = "Lines with Narrative";
            this.cbLinesNarrative.UseVisualStyleBackColor = true;
            // 
            // cbLineHistory
            // 
            this.cbLineHistory.AutoSize = true;
            this.cbLineHistory.Location = new System.Drawing.Point(12, 150);
            this.cbLineHistory.Name = "cbLineHistory";
            this.cbLineHistory.Size = new System.Drawing.Size(150, 17);
            this.cbLineHistory.TabIndex = 6;
            this.cbLineHistory.Text = "Line History";
            this.cbLineHistory.UseVisualStyleBackColor = true;
            // 
            // cbInfoReport
            // 
            this.cbInfoReport.AutoSize = true;
            this.cbInfoReport.Location = new System.Drawing.Point(12, 173);
            this.cbInfoReport.Name = "cbInfoReport";
            this.cbInfoReport.Size = new System.Drawing.Size(150, 17);
            this.cbInfoReport.TabIndex = 7;
            this.cbInfoReport.Text = "Info Report";
            this.cbInfoReport.UseVisualStyleBackColor = true;
            // 
            // cbUtilization
            // 
            this.cbUtilization.AutoSize = true;
            this.cbUtilization.Location = new System.Drawing.Point(12, 196);
            this.cbUtilization.Name = "cbUtilization";
            this.cbUtilization.Size = new System.Drawing.Size(150, 17);
            this.cbUtilization.TabIndex = 8;
            this.cbUtilization.Text = "Utilization";
            this.cbUtilization.UseVisualStyleBackColor = true;
            // 
            // lPrinter
            // 
            this.lPrinter.AutoSize = true;
            this.lPrinter.Location = new System.Drawing.Point(12, 230);
            this.lPrinter.Name = "lPrinter";
            this.lPrinter.Size = new System.Drawing.Size(40, 13);
            this.lPrinter.TabIndex = 9;
            this.lPrinter.Text = "Printer:";
            // 
            // cbPrinter
            // 
            this.cbPrinter.FormattingEnabled = true;
            this.cbPrinter.Location = new System.Drawing.Point(66, 227);
            this.cbPrinter.Name = "cbPrinter";
            this.cbPrinter.Size = new System.Drawing.Size(306, 21);
            this.cbPrinter.TabIndex = 10;
            // 
            // cbEmail
            // 
            this.cbEmail.AutoSize = true;
            this.cbEmail.Enabled = false;
            this.cbEmail.Location = new System.Drawing.Point(12, 256);
            this.cbEmail.Name = "cbEmail";
            this.cbEmail.Size = new System.Drawing.Size(51, 17);
            this.cbEmail.TabIndex = 11;
            this.cbEmail.Text = "Email";
            this.cbEmail.UseVisualStyleBackColor = true;
            this.cbEmail.CheckedChanged += new System.EventHandler(this.CbEmail_CheckedChanged);
            // 
            // tbEmail
            // 
            this.tbEmail.Enabled = false;
            this.tbEmail.Location = new System.Drawing.Point(66, 254);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(306, 20);
            this.tbEmail.TabIndex = 12;
            // 
            // btnPreview
            // 
            this.btnPreview.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnPreview.Location = new System.Drawing.Point(12, 288);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(84, 23);
            this.btnPreview.TabIndex = 13;
            this.btnPreview.Text = "Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Location = new System.Drawing.Point(104, 288);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(84, 23);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnSaveImage.Location = new System.Drawing.Point(196, 288);
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(84, 23);
            this.btnSaveImage.TabIndex = 15;
            this.btnSaveImage.Text = "Save Image";
            this.btnSaveImage.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(288, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PrintOptions
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 323);
            this.Controls.Add(this.cbBarGraph);
            this.Controls.Add(this.cbBarGraphNarrative);
            this.Controls.Add(this.cb2BarGraph);
            this.Controls.Add(this.cbBargraphHistory);
            this.Controls.Add(this.cbLineOverlay);
            this.Controls.Add(this.cbLinesNarrative);
            this.Controls.Add(this.cbLineHistory);
            this.Controls.Add(this.cbInfoReport);
            this.Controls.Add(this.cbUtilization);
            this.Controls.Add(this.lPrinter);
            this.Controls.Add(this.cbPrinter);
            this.Controls.Add(this.cbEmail);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSaveImage);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.CheckBox cbBarGraph;
        public System.Windows.Forms.CheckBox cbBarGraphNarrative;
        public System.Windows.Forms.CheckBox cb2BarGraph;
        public System.Windows.Forms.CheckBox cbBargraphHistory;
        public System.Windows.Forms.CheckBox cbLineOverlay;
        public System.Windows.Forms.CheckBox cbLinesNarrative;
        public System.Windows.Forms.CheckBox cbLineHistory;
        public System.Windows.Forms.CheckBox cbInfoReport;
        public System.Windows.Forms.CheckBox cbUtilization;
        private System.Windows.Forms.Label lPrinter;
        public System.Windows.Forms.ComboBox cbPrinter;
        public System.Windows.Forms.CheckBox cbEmail;
        public System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnSaveImage;
        private System.Windows.Forms.Button btnCancel;
    }
}
