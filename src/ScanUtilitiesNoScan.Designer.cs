namespace Ralmetra
{
    partial class ScanUtilitiesNoScan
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
            this.lNoScan = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lNoScan
            // 
            this.lNoScan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lNoScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lNoScan.Location = new System.Drawing.Point(0, 0);
            this.lNoScan.Name = "lNoScan";
            this.lNoScan.Size = new System.Drawing.Size(150, 30);
            this.lNoScan.TabIndex = 0;
            this.lNoScan.Text = "No scan data";
            this.lNoScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lNoScan.Click += new System.EventHandler(this.Notice_Click);
            // 
            // ScanUtilitiesNoScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(150, 30);
            this.Controls.Add(this.lNoScan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ScanUtilitiesNoScan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "No Scan";
            this.TopMost = true;
            this.Click += new System.EventHandler(this.Notice_Click);
            this.Deactivate += new System.EventHandler(this.ScanUtilitiesNoScan_Deactivate);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lNoScan;
    }
}
