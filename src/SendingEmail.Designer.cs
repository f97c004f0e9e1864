namespace Ralmetra
{
    partial class SendingEmail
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
            this.lSending = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lSending
            // 
            this.lSending.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lSending.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSending.Location = new System.Drawing.Point(0, 0);
            this.lSending.Name = "lSending";
            this.lSending.Size = new System.Drawing.Size(240, 60);
            this.lSending.TabIndex = 0;
            this.lSending.Text = "Sending email...";
            this.lSending.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lSending.UseWaitCursor = true;
            // 
            // SendingEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 60);
            this.ControlBox = false;
            this.Controls.Add(this.lSending);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendingEmail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Email";
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lSending;
    }
}
