namespace Ralmetra
{
	partial class Congruence
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer? components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbDisplay = new System.Windows.Forms.PictureBox();
			this.nudN = new System.Windows.Forms.NumericUpDown();
			this.rbL = new System.Windows.Forms.RadioButton();
			this.rbR = new System.Windows.Forms.RadioButton();
			this.rbD = new System.Windows.Forms.RadioButton();
			this.nudFilter = new System.Windows.Forms.NumericUpDown();
			this.cbScatter = new System.Windows.Forms.CheckBox();
			this.pLabels = new System.Windows.Forms.Panel();
			this.lDetails = new System.Windows.Forms.Label();
			this.lScan2 = new System.Windows.Forms.Label();
			this.lScan1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFilter)).BeginInit();
			this.pLabels.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbDisplay
			// 
			this.pbDisplay.BackColor = System.Drawing.Color.Black;
			this.pbDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbDisplay.Location = new System.Drawing.Point(0, 0);
			this.pbDisplay.Name = "pbDisplay";
			this.pbDisplay.Size = new System.Drawing.Size(1269, 507);
			this.pbDisplay.TabIndex = 4;
			this.pbDisplay.TabStop = false;
			this.pbDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbDisplay_MouseMove);
			this.pbDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbDisplay_MouseMove);
			this.pbDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PbDisplay_MouseMove);
			// 
			// nudN
			// 
			this.nudN.Location = new System.Drawing.Point(624, 31);
			this.nudN.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudN.Name = "nudN";
			this.nudN.Size = new System.Drawing.Size(37, 20);
			this.nudN.TabIndex = 8;
			this.nudN.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.nudN.Visible = false;
			this.nudN.ValueChanged += new System.EventHandler(this.SettingChanged);
			// 
			// rbL
			// 
			this.rbL.AutoSize = true;
			this.rbL.Location = new System.Drawing.Point(667, 31);
			this.rbL.Name = "rbL";
			this.rbL.Size = new System.Drawing.Size(31, 17);
			this.rbL.TabIndex = 9;
			this.rbL.Text = "L";
			this.rbL.UseVisualStyleBackColor = true;
			this.rbL.Visible = false;
			this.rbL.CheckedChanged += new System.EventHandler(this.SettingChanged);
			// 
			// rbR
			// 
			this.rbR.AutoSize = true;
			this.rbR.Location = new System.Drawing.Point(704, 31);
			this.rbR.Name = "rbR";
			this.rbR.Size = new System.Drawing.Size(33, 17);
			this.rbR.TabIndex = 10;
			this.rbR.Text = "R";
			this.rbR.UseVisualStyleBackColor = true;
			this.rbR.Visible = false;
			this.rbR.CheckedChanged += new System.EventHandler(this.SettingChanged);
			// 
			// rbD
			// 
			this.rbD.AutoSize = true;
			this.rbD.Checked = true;
			this.rbD.Location = new System.Drawing.Point(743, 31);
			this.rbD.Name = "rbD";
			this.rbD.Size = new System.Drawing.Size(33, 17);
			this.rbD.TabIndex = 11;
			this.rbD.TabStop = true;
			this.rbD.Text = "D";
			this.rbD.UseVisualStyleBackColor = true;
			this.rbD.Visible = false;
			this.rbD.CheckedChanged += new System.EventHandler(this.SettingChanged);
			// 
			// nudFilter
			// 
			this.nudFilter.Location = new System.Drawing.Point(566, 31);
			this.nudFilter.Name = "nudFilter";
			this.nudFilter.Size = new System.Drawing.Size(52, 20);
			this.nudFilter.TabIndex = 13;
			this.nudFilter.Visible = false;
			this.nudFilter.ValueChanged += new System.EventHandler(this.NudPower_ValueChanged);
			// 
			// cbScatter
			// 
			this.cbScatter.AutoSize = true;
			this.cbScatter.Location = new System.Drawing.Point(782, 31);
			this.cbScatter.Name = "cbScatter";
			this.cbScatter.Size = new System.Drawing.Size(60, 17);
			this.cbScatter.TabIndex = 14;
			this.cbScatter.Text = "Scatter";
			this.cbScatter.UseVisualStyleBackColor = true;
			this.cbScatter.Visible = false;
			this.cbScatter.CheckedChanged += new System.EventHandler(this.Congruence_ResizeEnd);
			// 
			// pLabels
			// 
			this.pLabels.BackColor = System.Drawing.Color.Black;
			this.pLabels.Controls.Add(this.lDetails);
			this.pLabels.Controls.Add(this.lScan2);
			this.pLabels.Controls.Add(this.nudFilter);
			this.pLabels.Controls.Add(this.rbD);
			this.pLabels.Controls.Add(this.rbR);
			this.pLabels.Controls.Add(this.lScan1);
			this.pLabels.Controls.Add(this.rbL);
			this.pLabels.Controls.Add(this.nudN);
			this.pLabels.Controls.Add(this.cbScatter);
			this.pLabels.Dock = System.Windows.Forms.DockStyle.Top;
			this.pLabels.Location = new System.Drawing.Point(0, 0);
			this.pLabels.Name = "pLabels";
			this.pLabels.Size = new System.Drawing.Size(1269, 71);
			this.pLabels.TabIndex = 15;
			// 
			// lDetails
			// 
			this.lDetails.AutoSize = true;
			this.lDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.lDetails.ForeColor = System.Drawing.Color.White;
			this.lDetails.Location = new System.Drawing.Point(0, 26);
			this.lDetails.Name = "lDetails";
			this.lDetails.Size = new System.Drawing.Size(35, 13);
			this.lDetails.TabIndex = 15;
			this.lDetails.Text = "label1";
			// 
			// lScan2
			// 
			this.lScan2.AutoSize = true;
			this.lScan2.Dock = System.Windows.Forms.DockStyle.Top;
			this.lScan2.ForeColor = System.Drawing.Color.Lime;
			this.lScan2.Location = new System.Drawing.Point(0, 13);
			this.lScan2.Name = "lScan2";
			this.lScan2.Size = new System.Drawing.Size(35, 13);
			this.lScan2.TabIndex = 1;
			this.lScan2.Text = "label2";
			// 
			// lScan1
			// 
			this.lScan1.AutoSize = true;
			this.lScan1.Dock = System.Windows.Forms.DockStyle.Top;
			this.lScan1.ForeColor = System.Drawing.Color.Red;
			this.lScan1.Location = new System.Drawing.Point(0, 0);
			this.lScan1.Name = "lScan1";
			this.lScan1.Size = new System.Drawing.Size(35, 13);
			this.lScan1.TabIndex = 0;
			this.lScan1.Text = "label1";
			// 
			// Congruence
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1269, 507);
			this.Controls.Add(this.pLabels);
			this.Controls.Add(this.pbDisplay);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(250, 423);
			this.Name = "Congruence";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Congruence";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Congruence_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Congruence_FormClosed);
			this.Load += new System.EventHandler(this.Congruence_Load);
			this.ResizeEnd += new System.EventHandler(this.Congruence_ResizeEnd);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Congruence_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.pbDisplay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFilter)).EndInit();
			this.pLabels.ResumeLayout(false);
			this.pLabels.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.PictureBox pbDisplay;
		private System.Windows.Forms.NumericUpDown nudN;
		private System.Windows.Forms.RadioButton rbL;
		private System.Windows.Forms.RadioButton rbR;
		private System.Windows.Forms.RadioButton rbD;
		private System.Windows.Forms.NumericUpDown nudFilter;
		private System.Windows.Forms.CheckBox cbScatter;
		private System.Windows.Forms.Panel pLabels;
		private System.Windows.Forms.Label lScan2;
		private System.Windows.Forms.Label lScan1;
		private System.Windows.Forms.Label lDetails;
	}
}
