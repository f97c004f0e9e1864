namespace Ralmetra
{
    partial class UnAverage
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
            this.lAverages = new System.Windows.Forms.Label();
            this.tbAverages = new System.Windows.Forms.TextBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.lResult = new System.Windows.Forms.Label();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAverage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colByte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReAverage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDifference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.ofdAverages = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // lAverages
            // 
            this.lAverages.AutoSize = true;
            this.lAverages.Location = new System.Drawing.Point(12, 9);
            this.lAverages.Name = "lAverages";
            this.lAverages.Size = new System.Drawing.Size(55, 13);
            this.lAverages.TabIndex = 0;
            this.lAverages.Text = "Averages:";
            // 
            // tbAverages
            // 
            this.tbAverages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAverages.Location = new System.Drawing.Point(12, 25);
            this.tbAverages.Multiline = true;
            this.tbAverages.Name = "tbAverages";
            this.tbAverages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAverages.Size = new System.Drawing.Size(460, 80);
            this.tbAverages.TabIndex = 1;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 111);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 2;
            this.btnLoad.Text = "Load File...";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.BtnLoad_Click);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(93, 111);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 3;
            this.btnRun.Text = "UnAverage";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.BtnRun_Click);
            // 
            // lResult
            // 
            this.lResult.AutoSize = true;
            this.lResult.Location = new System.Drawing.Point(174, 116);
            this.lResult.Name = "lResult";
            this.lResult.Size = new System.Drawing.Size(0, 13);
            this.lResult.TabIndex = 4;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colAverage,
            this.colByte,
            this.colReAverage,
            this.colDifference});
            this.dgvResult.Location = new System.Drawing.Point(12, 140);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.Size = new System.Drawing.Size(460, 280);
            this.dgvResult.TabIndex = 5;
            // 
            // colIndex
            // 
            this.colIndex.HeaderText = "#";
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            // 
            // colAverage
            // 
            this.colAverage.HeaderText = "Average";
            this.colAverage.Name = "colAverage";
            this.colAverage.ReadOnly = true;
            // 
            // colByte
            // 
            this.colByte.HeaderText = "Byte";
            this.colByte.Name = "colByte";
            this.colByte.ReadOnly = true;
            // 
            // colReAverage
            // 
            this.colReAverage.HeaderText = "Re-averaged";
            this.colReAverage.Name = "colReAverage";
            this.colReAverage.ReadOnly = true;
            // 
            // colDifference
            // 
            this.colDifference.HeaderText = "Difference";
            this.colDifference.Name = "colDifference";
            this.colDifference.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(397, 426);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // ofdAverages
            // 
            this.ofdAverages.Filter = "Text files|*.txt;*.csv|All files|*.*";
            // 
            // UnAverage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 461);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.lResult);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.tbAverages);
            this.Controls.Add(this.lAverages);
            this.MinimizeBox = false;
            this.Name = "UnAverage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "UnAverage Test";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UnAverage_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lAverages;
        private System.Windows.Forms.TextBox tbAverages;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Label lResult;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAverage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colByte;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReAverage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDifference;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.OpenFileDialog ofdAverages;
    }
}
