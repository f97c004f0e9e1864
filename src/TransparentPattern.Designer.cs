namespace Ralmetra
{
    partial class TransparentPattern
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
            this.nudScan = new System.Windows.Forms.NumericUpDown();
            this.lDetail = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudScan)).BeginInit();
            this.SuspendLayout();
            // 
            // nudScan
            // 
            this.nudScan.Location = new System.Drawing.Point(0, 0);
            this.nudScan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudScan.Name = "nudScan";
            this.nudScan.Size = new System.Drawing.Size(50, 20);
            this.nudScan.TabIndex = 0;
            this.nudScan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudScan.ValueChanged += new System.EventHandler(this.NudScan_ValueChanged);
            // 
            // lDetail
            // 
            this.lDetail.AutoSize = true;
            this.lDetail.BackColor = System.Drawing.Color.White;
            this.lDetail.Location = new System.Drawing.Point(53, 3);
            this.lDetail.Name = "lDetail";
            this.lDetail.Size = new System.Drawing.Size(0, 13);
            this.lDetail.TabIndex = 1;
            // 
            // TransparentPattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.ControlBox = false;
            this.Controls.Add(this.lDetail);
            this.Controls.Add(this.nudScan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransparentPattern";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Transparent Pattern";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TransparentPattern_Paint);
            this.VisibleChanged += new System.EventHandler(this.TransparentPattern_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudScan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.NumericUpDown nudScan;
        private System.Windows.Forms.Label lDetail;
    }
}
