namespace Ralmetra
{
    partial class NCM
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
            this.components = new System.ComponentModel.Container();
            this.pbGauge = new System.Windows.Forms.PictureBox();
            this.lDelta = new System.Windows.Forms.Label();
            this.lStatus = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tRead = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbGauge)).BeginInit();
            this.SuspendLayout();
            // 
            // pbGauge
            // 
            this.pbGauge.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbGauge.BackColor = System.Drawing.Color.White;
            this.pbGauge.Location = new System.Drawing.Point(12, 12);
            this.pbGauge.Name = "pbGauge";
            this.pbGauge.Size = new System.Drawing.Size(360, 190);
            this.pbGauge.TabIndex = 0;
            this.pbGauge.TabStop = false;
            this.pbGauge.SizeChanged += new System.EventHandler(this.PbGauge_SizeChanged);
            this.pbGauge.Paint += new System.Windows.Forms.PaintEventHandler(this.PbGauge_Paint);
            // 
            // lDelta
            // 
            this.lDelta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.lDelta.Location = new System.Drawing.Point(12, 208);
            this.lDelta.Name = "lDelta";
            this.lDelta.Size = new System.Drawing.Size(360, 30);
            this.lDelta.TabIndex = 1;
            this.lDelta.Text = "-";
            this.lDelta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lStatus
            // 
            this.lStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lStatus.AutoSize = true;
            this.lStatus.Location = new System.Drawing.Point(12, 250);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(185, 13);
            this.lStatus.TabIndex = 2;
            this.lStatus.Text = "Press the scanner button to measure";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tRead
            // 
            this.tRead.Enabled = true;
            this.tRead.Interval = 30;
            this.tRead.Tick += new System.EventHandler(this.TRead_Tick);
            // 
            // NCM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 280);
            this.Controls.Add(this.pbGauge);
            this.Controls.Add(this.lDelta);
            this.Controls.Add(this.lStatus);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "NCM";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NCM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NCM_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbGauge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbGauge;
        private System.Windows.Forms.Label lDelta;
        private System.Windows.Forms.Label lStatus;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer tRead;
    }
}
