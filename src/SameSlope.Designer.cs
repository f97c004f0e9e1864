namespace Ralmetra
{
    partial class SameSlope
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
            this.splitStat = new System.Windows.Forms.SplitContainer();
            this.cbGrid = new System.Windows.Forms.CheckBox();
            this.cbGraphs = new System.Windows.Forms.CheckBox();
            this.cbRealtive = new System.Windows.Forms.CheckBox();
            this.nudThreshold = new System.Windows.Forms.NumericUpDown();
            this.btnPlaceLines = new System.Windows.Forms.Button();
            this.cbSlopes = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbDisplay = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitStat)).BeginInit();
            this.splitStat.Panel1.SuspendLayout();
            this.splitStat.Panel2.SuspendLayout();
            this.splitStat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // splitStat
            // 
            this.splitStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitStat.Location = new System.Drawing.Point(0, 0);
            this.splitStat.Name = "splitStat";
            // 
            // splitStat.Panel1
            // 
            this.splitStat.Panel1.Controls.Add(this.cbGrid);
            this.splitStat.Panel1.Controls.Add(this.cbGraphs);
            this.splitStat.Panel1.Controls.Add(this.cbRealtive);
            this.splitStat.Panel1.Controls.Add(this.nudThreshold);
            this.splitStat.Panel1.Controls.Add(this.btnPlaceLines);
            this.splitStat.Panel1.Controls.Add(this.cbSlopes);
            this.splitStat.Panel1.Controls.Add(this.btnOK);
            this.splitStat.Panel1.Controls.Add(this.btnCancel);
            this.splitStat.Panel1MinSize = 243;
            // 
            // splitStat.Panel2
            // 
            this.splitStat.Panel2.Controls.Add(this.pbDisplay);
            this.splitStat.Size = new System.Drawing.Size(616, 224);
            this.splitStat.SplitterDistance = 243;
            this.splitStat.TabIndex = 0;
            // 
            // cbGrid
            // 
            this.cbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbGrid.AutoSize = true;
            this.cbGrid.Location = new System.Drawing.Point(12, 157);
            this.cbGrid.Name = "cbGrid";
            this.cbGrid.Size = new System.Drawing.Size(81, 17);
            this.cbGrid.TabIndex = 3;
            this.cbGrid.Text = "Data Points";
            this.cbGrid.UseVisualStyleBackColor = true;
            this.cbGrid.CheckedChanged += new System.EventHandler(this.CbSlopes_CheckedChanged);
            // 
            // cbGraphs
            // 
            this.cbGraphs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbGraphs.AutoSize = true;
            this.cbGraphs.Checked = true;
            this.cbGraphs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbGraphs.Location = new System.Drawing.Point(12, 203);
            this.cbGraphs.Name = "cbGraphs";
            this.cbGraphs.Size = new System.Drawing.Size(60, 17);
            this.cbGraphs.TabIndex = 1;
            this.cbGraphs.Text = "Graphs";
            this.cbGraphs.UseVisualStyleBackColor = true;
            this.cbGraphs.CheckedChanged += new System.EventHandler(this.CbSlopes_CheckedChanged);
            // 
            // cbRealtive
            // 
            this.cbRealtive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbRealtive.AutoSize = true;
            this.cbRealtive.Location = new System.Drawing.Point(93, 164);
            this.cbRealtive.Name = "cbRealtive";
            this.cbRealtive.Size = new System.Drawing.Size(68, 17);
            this.cbRealtive.TabIndex = 1;
            this.cbRealtive.Text = "Relative:";
            this.cbRealtive.UseVisualStyleBackColor = true;
            this.cbRealtive.CheckedChanged += new System.EventHandler(this.CbSlopes_CheckedChanged);
            // 
            // nudThreshold
            // 
            this.nudThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudThreshold.DecimalPlaces = 3;
            this.nudThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudThreshold.Location = new System.Drawing.Point(165, 163);
            this.nudThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudThreshold.Name = "nudThreshold";
            this.nudThreshold.Size = new System.Drawing.Size(75, 20);
            this.nudThreshold.TabIndex = 1;
            this.nudThreshold.ValueChanged += new System.EventHandler(this.CbSlopes_CheckedChanged);
            // 
            // btnPlaceLines
            // 
            this.btnPlaceLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPlaceLines.Location = new System.Drawing.Point(12, 128);
            this.btnPlaceLines.Name = "btnPlaceLines";
            this.btnPlaceLines.Size = new System.Drawing.Size(75, 23);
            this.btnPlaceLines.TabIndex = 1;
            this.btnPlaceLines.Text = "Place Lines";
            this.btnPlaceLines.UseVisualStyleBackColor = true;
            this.btnPlaceLines.Click += new System.EventHandler(this.BtnPlaceLines_Click);
            // 
            // cbSlopes
            // 
            this.cbSlopes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSlopes.AutoSize = true;
            this.cbSlopes.Location = new System.Drawing.Point(12, 180);
            this.cbSlopes.Name = "cbSlopes";
            this.cbSlopes.Size = new System.Drawing.Size(58, 17);
            this.cbSlopes.TabIndex = 2;
            this.cbSlopes.Text = "Slopes";
            this.cbSlopes.UseVisualStyleBackColor = true;
            this.cbSlopes.CheckedChanged += new System.EventHandler(this.CbSlopes_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(84, 189);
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
            this.btnCancel.Location = new System.Drawing.Point(165, 189);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pbDisplay
            // 
            this.pbDisplay.BackColor = System.Drawing.Color.Black;
            this.pbDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbDisplay.Location = new System.Drawing.Point(0, 0);
            this.pbDisplay.Name = "pbDisplay";
            this.pbDisplay.Size = new System.Drawing.Size(369, 224);
            this.pbDisplay.TabIndex = 0;
            this.pbDisplay.TabStop = false;
            this.pbDisplay.SizeChanged += new System.EventHandler(this.PbDisplay_SizeChanged);
            // 
            // SameSlope
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(616, 224);
            this.Controls.Add(this.splitStat);
            this.MinimizeBox = false;
            this.Name = "SameSlope";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Same Slope";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatTest_FormClosing);
            this.Load += new System.EventHandler(this.SameSlope_Load);
            this.ResizeEnd += new System.EventHandler(this.SameSlope_ResizeEnd);
            this.splitStat.Panel1.ResumeLayout(false);
            this.splitStat.Panel1.PerformLayout();
            this.splitStat.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitStat)).EndInit();
            this.splitStat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitStat;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pbDisplay;
        private System.Windows.Forms.CheckBox cbSlopes;
        private System.Windows.Forms.Button btnPlaceLines;
        private System.Windows.Forms.CheckBox cbRealtive;
        private System.Windows.Forms.NumericUpDown nudThreshold;
        private System.Windows.Forms.CheckBox cbGraphs;
        private System.Windows.Forms.CheckBox cbGrid;
    }
}
