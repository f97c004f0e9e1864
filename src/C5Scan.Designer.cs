namespace Ralmetra
{
    partial class C5Scan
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
            this.btnRestart = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.pbNCM = new System.Windows.Forms.PictureBox();
            this.pbDistanceBar = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pChart = new System.Windows.Forms.Panel();
            this.RedrawTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbNCM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDistanceBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(12, 12);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(75, 23);
            this.btnRestart.TabIndex = 1;
            this.btnRestart.Text = "Restart";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Visible = false;
            this.btnRestart.Click += new System.EventHandler(this.BtnRestart_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Location = new System.Drawing.Point(1263, 12);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 2;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Visible = false;
            this.btnDone.Click += new System.EventHandler(this.BtnDone_Click);
            // 
            // pbNCM
            // 
            this.pbNCM.BackColor = System.Drawing.Color.Transparent;
            this.pbNCM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbNCM.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbNCM.Location = new System.Drawing.Point(0, 0);
            this.pbNCM.Name = "pbNCM";
            this.pbNCM.Size = new System.Drawing.Size(1350, 183);
            this.pbNCM.TabIndex = 3;
            this.pbNCM.TabStop = false;
            this.pbNCM.Visible = false;
            this.pbNCM.Paint += new System.Windows.Forms.PaintEventHandler(this.PbDeltaGuage_Paint);
            // 
            // pbDistanceBar
            // 
            this.pbDistanceBar.BackColor = System.Drawing.Color.Transparent;
            this.pbDistanceBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbDistanceBar.Location = new System.Drawing.Point(0, 283);
            this.pbDistanceBar.Name = "pbDistanceBar";
            this.pbDistanceBar.Size = new System.Drawing.Size(1350, 50);
            this.pbDistanceBar.TabIndex = 4;
            this.pbDistanceBar.TabStop = false;
            this.pbDistanceBar.Paint += new System.Windows.Forms.PaintEventHandler(this.PbDistanceBar_Paint);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Location = new System.Drawing.Point(0, 183);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(1350, 100);
            this.splitContainer1.SplitterDistance = 571;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.Visible = false;
            // 
            // pChart
            // 
            this.pChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pChart.Location = new System.Drawing.Point(0, 333);
            this.pChart.Name = "pChart";
            this.pChart.Size = new System.Drawing.Size(1350, 416);
            this.pChart.TabIndex = 6;
            this.pChart.Paint += new System.Windows.Forms.PaintEventHandler(this.pChart_Paint);
            // 
            // RedrawTimer
            // 
            this.RedrawTimer.Interval = 30;
            this.RedrawTimer.Tick += new System.EventHandler(this.RedrawTimer_Tick);
            // 
            // C5Scan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1350, 749);
            this.Controls.Add(this.pChart);
            this.Controls.Add(this.pbDistanceBar);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.pbNCM);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "C5Scan";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Scanning...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.C5Scan_FormClosing);
            this.Shown += new System.EventHandler(this.C5Scan_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.C5Scan_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pbNCM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDistanceBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnRestart;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.PictureBox pbNCM;
        private System.Windows.Forms.PictureBox pbDistanceBar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pChart;
        private System.Windows.Forms.Timer RedrawTimer;
    }
}
