namespace Ralmetra
{
    partial class Stats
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
            this.cbScan1 = new System.Windows.Forms.ComboBox();
            this.cbScan0 = new System.Windows.Forms.ComboBox();
            this.pbData = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbData)).BeginInit();
            this.SuspendLayout();
            // 
            // cbScan1
            // 
            this.cbScan1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbScan1.FormattingEnabled = true;
            this.cbScan1.Location = new System.Drawing.Point(12, 351);
            this.cbScan1.Name = "cbScan1";
            this.cbScan1.Size = new System.Drawing.Size(158, 21);
            this.cbScan1.TabIndex = 0;
            this.cbScan1.SelectedIndexChanged += new System.EventHandler(this.CbScan_SelectedIndexChanged);
            // 
            // cbScan0
            // 
            this.cbScan0.FormattingEnabled = true;
            this.cbScan0.Location = new System.Drawing.Point(12, 12);
            this.cbScan0.Name = "cbScan0";
            this.cbScan0.Size = new System.Drawing.Size(158, 21);
            this.cbScan0.TabIndex = 1;
            this.cbScan0.SelectedIndexChanged += new System.EventHandler(this.CbScan_SelectedIndexChanged);
            // 
            // pbData
            // 
            this.pbData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbData.Location = new System.Drawing.Point(176, 12);
            this.pbData.Name = "pbData";
            this.pbData.Size = new System.Drawing.Size(661, 360);
            this.pbData.TabIndex = 4;
            this.pbData.TabStop = false;
            this.pbData.SizeChanged += new System.EventHandler(this.Pb_Resize);
            this.pbData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbData_MouseDown);
            this.pbData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbData_MouseMove);
            // 
            // Stats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 384);
            this.Controls.Add(this.pbData);
            this.Controls.Add(this.cbScan1);
            this.Controls.Add(this.cbScan0);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(865, 423);
            this.Name = "Stats";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stats";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Stats_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Stats_FormClosed);
            this.Load += new System.EventHandler(this.Stats_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Stats_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pbData)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbScan1;
        private System.Windows.Forms.ComboBox cbScan0;
        private System.Windows.Forms.PictureBox pbData;
    }
}
