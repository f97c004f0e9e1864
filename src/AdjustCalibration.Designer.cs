namespace Ralmetra {
    partial class AdjustCalibration {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.nudSF0 = new System.Windows.Forms.NumericUpDown();
            this.nudSF2 = new System.Windows.Forms.NumericUpDown();
            this.nudOS0 = new System.Windows.Forms.NumericUpDown();
            this.nudOS1 = new System.Windows.Forms.NumericUpDown();
            this.nudOS2 = new System.Windows.Forms.NumericUpDown();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnCooler = new System.Windows.Forms.Button();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.btnWarm = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.lSF0 = new System.Windows.Forms.Label();
            this.lSF2 = new System.Windows.Forms.Label();
            this.lOS1 = new System.Windows.Forms.Label();
            this.lOS0 = new System.Windows.Forms.Label();
            this.lOS2 = new System.Windows.Forms.Label();
            this.lSetting = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudSF0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSF2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(123, 99);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(204, 99);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // nudSF0
            // 
            this.nudSF0.Location = new System.Drawing.Point(383, 12);
            this.nudSF0.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.nudSF0.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudSF0.Name = "nudSF0";
            this.nudSF0.Size = new System.Drawing.Size(47, 20);
            this.nudSF0.TabIndex = 7;
            this.nudSF0.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudSF0.ValueChanged += new System.EventHandler(this.Nud_ValueChanged);
            this.nudSF0.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // nudSF2
            // 
            this.nudSF2.Location = new System.Drawing.Point(383, 64);
            this.nudSF2.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.nudSF2.Minimum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudSF2.Name = "nudSF2";
            this.nudSF2.Size = new System.Drawing.Size(47, 20);
            this.nudSF2.TabIndex = 8;
            this.nudSF2.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudSF2.ValueChanged += new System.EventHandler(this.Nud_ValueChanged);
            this.nudSF2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // nudOS0
            // 
            this.nudOS0.Location = new System.Drawing.Point(489, 12);
            this.nudOS0.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudOS0.Minimum = new decimal(new int[] { 500, 0, 0, -2147483648 });
            this.nudOS0.Name = "nudOS0";
            this.nudOS0.Size = new System.Drawing.Size(47, 20);
            this.nudOS0.TabIndex = 9;
            this.nudOS0.ValueChanged += new System.EventHandler(this.Nud_ValueChanged);
            this.nudOS0.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // nudOS1
            // 
            this.nudOS1.Location = new System.Drawing.Point(489, 38);
            this.nudOS1.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudOS1.Minimum = new decimal(new int[] { 500, 0, 0, -2147483648 });
            this.nudOS1.Name = "nudOS1";
            this.nudOS1.Size = new System.Drawing.Size(47, 20);
            this.nudOS1.TabIndex = 10;
            this.nudOS1.ValueChanged += new System.EventHandler(this.Nud_ValueChanged);
            this.nudOS1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // nudOS2
            // 
            this.nudOS2.Location = new System.Drawing.Point(489, 64);
            this.nudOS2.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudOS2.Minimum = new decimal(new int[] { 500, 0, 0, -2147483648 });
            this.nudOS2.Name = "nudOS2";
            this.nudOS2.Size = new System.Drawing.Size(47, 20);
            this.nudOS2.TabIndex = 11;
            this.nudOS2.ValueChanged += new System.EventHandler(this.Nud_ValueChanged);
            this.nudOS2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // btnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(163, 41);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(75, 23);
            this.btnRight.TabIndex = 2;
            this.btnRight.Text = "Move Right";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.BtnRight_Click);
            this.btnRight.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // btnCooler
            // 
            this.btnCooler.Location = new System.Drawing.Point(89, 70);
            this.btnCooler.Name = "btnCooler";
            this.btnCooler.Size = new System.Drawing.Size(75, 23);
            this.btnCooler.TabIndex = 4;
            this.btnCooler.Text = "Cooler";
            this.btnCooler.UseVisualStyleBackColor = true;
            this.btnCooler.Click += new System.EventHandler(this.BtnCooler_Click);
            this.btnCooler.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdvanced.Location = new System.Drawing.Point(12, 99);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(105, 23);
            this.btnAdvanced.TabIndex = 6;
            this.btnAdvanced.Text = "Advanced Settings";
            this.btnAdvanced.UseVisualStyleBackColor = true;
            this.btnAdvanced.Click += new System.EventHandler(this.BtnAdvanced_Click);
            this.btnAdvanced.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // btnWarm
            // 
            this.btnWarm.Location = new System.Drawing.Point(89, 12);
            this.btnWarm.Name = "btnWarm";
            this.btnWarm.Size = new System.Drawing.Size(75, 23);
            this.btnWarm.TabIndex = 3;
            this.btnWarm.Text = "Warmer";
            this.btnWarm.UseVisualStyleBackColor = true;
            this.btnWarm.Click += new System.EventHandler(this.BtnWarm_Click);
            this.btnWarm.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // btnLeft
            // 
            this.btnLeft.Location = new System.Drawing.Point(12, 41);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(75, 23);
            this.btnLeft.TabIndex = 1;
            this.btnLeft.Text = "Move Left ";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.BtnLeft_Click);
            this.btnLeft.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // lSF0
            // 
            this.lSF0.AutoSize = true;
            this.lSF0.Location = new System.Drawing.Point(295, 14);
            this.lSF0.Name = "lSF0";
            this.lSF0.Size = new System.Drawing.Size(79, 13);
            this.lSF0.TabIndex = 14;
            this.lSF0.Text = "Scale Factor 0:";
            // 
            // lSF2
            // 
            this.lSF2.AutoSize = true;
            this.lSF2.Location = new System.Drawing.Point(295, 66);
            this.lSF2.Name = "lSF2";
            this.lSF2.Size = new System.Drawing.Size(79, 13);
            this.lSF2.TabIndex = 15;
            this.lSF2.Text = "Scale Factor 2:";
            // 
            // lOS1
            // 
            this.lOS1.AutoSize = true;
            this.lOS1.Location = new System.Drawing.Point(436, 40);
            this.lOS1.Name = "lOS1";
            this.lOS1.Size = new System.Drawing.Size(47, 13);
            this.lOS1.TabIndex = 17;
            this.lOS1.Text = "Offset 1:";
            // 
            // lOS0
            // 
            this.lOS0.AutoSize = true;
            this.lOS0.Location = new System.Drawing.Point(436, 14);
            this.lOS0.Name = "lOS0";
            this.lOS0.Size = new System.Drawing.Size(47, 13);
            this.lOS0.TabIndex = 16;
            this.lOS0.Text = "Offset 0:";
            // 
            // lOS2
            // 
            this.lOS2.AutoSize = true;
            this.lOS2.Location = new System.Drawing.Point(436, 66);
            this.lOS2.Name = "lOS2";
            this.lOS2.Size = new System.Drawing.Size(47, 13);
            this.lOS2.TabIndex = 18;
            this.lOS2.Text = "Offset 2:";
            // 
            // lSetting
            // 
            this.lSetting.Location = new System.Drawing.Point(89, 41);
            this.lSetting.Name = "lSetting";
            this.lSetting.Size = new System.Drawing.Size(75, 23);
            this.lSetting.TabIndex = 13;
            this.lSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(204, 70);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 5;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.BtnReset_Click);
            this.btnReset.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            // 
            // AdjustCalibration
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(548, 134);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lSetting);
            this.Controls.Add(this.lOS2);
            this.Controls.Add(this.lOS0);
            this.Controls.Add(this.lOS1);
            this.Controls.Add(this.lSF2);
            this.Controls.Add(this.lSF0);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnWarm);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.btnCooler);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.nudOS2);
            this.Controls.Add(this.nudOS1);
            this.Controls.Add(this.nudOS0);
            this.Controls.Add(this.nudSF2);
            this.Controls.Add(this.nudSF0);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(564, 173);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(307, 173);
            this.Name = "AdjustCalibration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change This";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdjustCalibration_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AdjustCalibration_KeyDown);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AdjustCalibration_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.nudSF0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSF2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOS2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnCooler;
        private System.Windows.Forms.Button btnAdvanced;
        private System.Windows.Forms.Button btnWarm;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Label lSF0;
        private System.Windows.Forms.Label lSF2;
        private System.Windows.Forms.Label lOS1;
        private System.Windows.Forms.Label lOS0;
        private System.Windows.Forms.Label lOS2;
        public System.Windows.Forms.NumericUpDown nudSF0;
        public System.Windows.Forms.NumericUpDown nudSF2;
        public System.Windows.Forms.NumericUpDown nudOS0;
        public System.Windows.Forms.NumericUpDown nudOS1;
        public System.Windows.Forms.NumericUpDown nudOS2;
        private System.Windows.Forms.Label lSetting;
        private System.Windows.Forms.Button btnReset;
    }
}
