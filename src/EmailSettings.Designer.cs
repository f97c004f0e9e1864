namespace Ralmetra
{
    partial class EmailSettings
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
            this.tbEmailSubject = new System.Windows.Forms.TextBox();
            this.lEmailPassword = new System.Windows.Forms.Label();
            this.lEmailPort = new System.Windows.Forms.Label();
            this.lEmailUserName = new System.Windows.Forms.Label();
            this.lEmailServer = new System.Windows.Forms.Label();
            this.nudEmailPort = new System.Windows.Forms.NumericUpDown();
            this.tbEmailPassword = new System.Windows.Forms.TextBox();
            this.tbEmailUserName = new System.Windows.Forms.TextBox();
            this.tbEmailServer = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbProvider = new System.Windows.Forms.GroupBox();
            this.rbOther = new System.Windows.Forms.RadioButton();
            this.rbGmail = new System.Windows.Forms.RadioButton();
            this.lEmailSubject = new System.Windows.Forms.Label();
            this.lEmailBody = new System.Windows.Forms.Label();
            this.tbEmailBody = new System.Windows.Forms.TextBox();
            this.btnHelpWithGMail = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudEmailPort)).BeginInit();
            this.gbProvider.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbEmailSubject
            // 
            this.tbEmailSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmailSubject.Location = new System.Drawing.Point(82, 117);
            this.tbEmailSubject.Name = "tbEmailSubject";
            this.tbEmailSubject.Size = new System.Drawing.Size(234, 20);
            this.tbEmailSubject.TabIndex = 4;
            // 
            // lEmailPassword
            // 
            this.lEmailPassword.AutoSize = true;
            this.lEmailPassword.Location = new System.Drawing.Point(19, 94);
            this.lEmailPassword.Name = "lEmailPassword";
            this.lEmailPassword.Size = new System.Drawing.Size(56, 13);
            this.lEmailPassword.TabIndex = 11;
            this.lEmailPassword.Text = "Password:";
            // 
            // lEmailPort
            // 
            this.lEmailPort.AutoSize = true;
            this.lEmailPort.Location = new System.Drawing.Point(20, 41);
            this.lEmailPort.Name = "lEmailPort";
            this.lEmailPort.Size = new System.Drawing.Size(55, 13);
            this.lEmailPort.TabIndex = 9;
            this.lEmailPort.Text = "Port(SSL):";
            // 
            // lEmailUserName
            // 
            this.lEmailUserName.AutoSize = true;
            this.lEmailUserName.Location = new System.Drawing.Point(12, 68);
            this.lEmailUserName.Name = "lEmailUserName";
            this.lEmailUserName.Size = new System.Drawing.Size(63, 13);
            this.lEmailUserName.TabIndex = 10;
            this.lEmailUserName.Text = "User Name:";
            // 
            // lEmailServer
            // 
            this.lEmailServer.AutoSize = true;
            this.lEmailServer.Location = new System.Drawing.Point(34, 15);
            this.lEmailServer.Name = "lEmailServer";
            this.lEmailServer.Size = new System.Drawing.Size(41, 13);
            this.lEmailServer.TabIndex = 8;
            this.lEmailServer.Text = "Server:";
            // 
            // nudEmailPort
            // 
            this.nudEmailPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudEmailPort.Location = new System.Drawing.Point(82, 39);
            this.nudEmailPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudEmailPort.Name = "nudEmailPort";
            this.nudEmailPort.Size = new System.Drawing.Size(234, 20);
            this.nudEmailPort.TabIndex = 1;
            // 
            // tbEmailPassword
            // 
            this.tbEmailPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmailPassword.Location = new System.Drawing.Point(82, 91);
            this.tbEmailPassword.Name = "tbEmailPassword";
            this.tbEmailPassword.PasswordChar = '*';
            this.tbEmailPassword.Size = new System.Drawing.Size(234, 20);
            this.tbEmailPassword.TabIndex = 3;
            // 
            // tbEmailUserName
            // 
            this.tbEmailUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmailUserName.Location = new System.Drawing.Point(82, 65);
            this.tbEmailUserName.Name = "tbEmailUserName";
            this.tbEmailUserName.Size = new System.Drawing.Size(234, 20);
            this.tbEmailUserName.TabIndex = 2;
            // 
            // tbEmailServer
            // 
            this.tbEmailServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmailServer.Location = new System.Drawing.Point(82, 12);
            this.tbEmailServer.Name = "tbEmailServer";
            this.tbEmailServer.Size = new System.Drawing.Size(234, 20);
            this.tbEmailServer.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(241, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(160, 264);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // gbProvider
            // 
            this.gbProvider.Controls.Add(this.rbOther);
            this.gbProvider.Controls.Add(this.rbGmail);
            this.gbProvider.Location = new System.Drawing.Point(12, 162);
            this.gbProvider.Name = "gbProvider";
            this.gbProvider.Size = new System.Drawing.Size(64, 68);
            this.gbProvider.TabIndex = 14;
            this.gbProvider.TabStop = false;
            this.gbProvider.Text = "Provider";
            // 
            // rbOther
            // 
            this.rbOther.AutoSize = true;
            this.rbOther.Checked = true;
            this.rbOther.Location = new System.Drawing.Point(6, 42);
            this.rbOther.Name = "rbOther";
            this.rbOther.Size = new System.Drawing.Size(51, 17);
            this.rbOther.TabIndex = 1;
            this.rbOther.TabStop = true;
            this.rbOther.Text = "Other";
            this.rbOther.UseVisualStyleBackColor = true;
            this.rbOther.CheckedChanged += new System.EventHandler(this.Provider_CheckedChanged);
            // 
            // rbGmail
            // 
            this.rbGmail.AutoSize = true;
            this.rbGmail.Location = new System.Drawing.Point(6, 19);
            this.rbGmail.Name = "rbGmail";
            this.rbGmail.Size = new System.Drawing.Size(52, 17);
            this.rbGmail.TabIndex = 0;
            this.rbGmail.Text = "GMail";
            this.rbGmail.UseVisualStyleBackColor = true;
            this.rbGmail.CheckedChanged += new System.EventHandler(this.Provider_CheckedChanged);
            // 
            // lEmailSubject
            // 
            this.lEmailSubject.AutoSize = true;
            this.lEmailSubject.Location = new System.Drawing.Point(29, 120);
            this.lEmailSubject.Name = "lEmailSubject";
            this.lEmailSubject.Size = new System.Drawing.Size(46, 13);
            this.lEmailSubject.TabIndex = 12;
            this.lEmailSubject.Text = "Subject:";
            // 
            // lEmailBody
            // 
            this.lEmailBody.AutoSize = true;
            this.lEmailBody.Location = new System.Drawing.Point(41, 146);
            this.lEmailBody.Name = "lEmailBody";
            this.lEmailBody.Size = new System.Drawing.Size(34, 13);
            this.lEmailBody.TabIndex = 13;
            this.lEmailBody.Text = "Body:";
            // 
            // tbEmailBody
            // 
            this.tbEmailBody.AcceptsReturn = true;
            this.tbEmailBody.AcceptsTab = true;
            this.tbEmailBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmailBody.Location = new System.Drawing.Point(82, 143);
            this.tbEmailBody.Multiline = true;
            this.tbEmailBody.Name = "tbEmailBody";
            this.tbEmailBody.Size = new System.Drawing.Size(234, 115);
            this.tbEmailBody.TabIndex = 5;
            // 
            // btnHelpWithGMail
            // 
            this.btnHelpWithGMail.Location = new System.Drawing.Point(12, 264);
            this.btnHelpWithGMail.Name = "btnHelpWithGMail";
            this.btnHelpWithGMail.Size = new System.Drawing.Size(89, 23);
            this.btnHelpWithGMail.TabIndex = 15;
            this.btnHelpWithGMail.Text = "Help with GMail";
            this.btnHelpWithGMail.UseVisualStyleBackColor = true;
            this.btnHelpWithGMail.Click += new System.EventHandler(this.BtnHelpWithGMail_Click);
            // 
            // EmailSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(328, 299);
            this.Controls.Add(this.btnHelpWithGMail);
            this.Controls.Add(this.tbEmailBody);
            this.Controls.Add(this.lEmailBody);
            this.Controls.Add(this.lEmailSubject);
            this.Controls.Add(this.gbProvider);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tbEmailSubject);
            this.Controls.Add(this.lEmailPassword);
            this.Controls.Add(this.lEmailPort);
            this.Controls.Add(this.lEmailUserName);
            this.Controls.Add(this.lEmailServer);
            this.Controls.Add(this.nudEmailPort);
            this.Controls.Add(this.tbEmailPassword);
            this.Controls.Add(this.tbEmailUserName);
            this.Controls.Add(this.tbEmailServer);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(344, 338);
            this.Name = "EmailSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Email Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EmailSettings_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EmailSettings_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.nudEmailPort)).EndInit();
            this.gbProvider.ResumeLayout(false);
            this.gbProvider.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbEmailSubject;
        private System.Windows.Forms.Label lEmailPassword;
        private System.Windows.Forms.Label lEmailPort;
        private System.Windows.Forms.Label lEmailUserName;
        private System.Windows.Forms.Label lEmailServer;
        private System.Windows.Forms.NumericUpDown nudEmailPort;
        private System.Windows.Forms.TextBox tbEmailPassword;
        private System.Windows.Forms.TextBox tbEmailUserName;
        private System.Windows.Forms.TextBox tbEmailServer;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gbProvider;
        private System.Windows.Forms.RadioButton rbOther;
        private System.Windows.Forms.RadioButton rbGmail;
        private System.Windows.Forms.Label lEmailSubject;
        private System.Windows.Forms.Label lEmailBody;
        private System.Windows.Forms.TextBox tbEmailBody;
        private System.Windows.Forms.Button btnHelpWithGMail;
    }
}
