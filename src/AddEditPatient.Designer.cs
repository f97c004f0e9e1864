namespace Ralmetra
{
    partial class AddEditPatient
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
            this.tbListing = new System.Windows.Forms.TextBox();
            this.tbDiagnosis = new System.Windows.Forms.TextBox();
            this.tbDoctor = new System.Windows.Forms.TextBox();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.tbSymptoms = new System.Windows.Forms.TextBox();
            this.tbUserID = new System.Windows.Forms.TextBox();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.tbTechnician = new System.Windows.Forms.TextBox();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.lLastName = new System.Windows.Forms.Label();
            this.lFirstName = new System.Windows.Forms.Label();
            this.lFileNumber = new System.Windows.Forms.Label();
            this.lEmail = new System.Windows.Forms.Label();
            this.lFrequency = new System.Windows.Forms.Label();
            this.cbFrequency = new System.Windows.Forms.ComboBox();
            this.lListing = new System.Windows.Forms.Label();
            this.lSymptoms = new System.Windows.Forms.Label();
            this.lDiagnosis = new System.Windows.Forms.Label();
            this.lReEval1 = new System.Windows.Forms.Label();
            this.nudReEval = new System.Windows.Forms.NumericUpDown();
            this.lReEval2 = new System.Windows.Forms.Label();
            this.dtpReEval = new System.Windows.Forms.DateTimePicker();
            this.lDoctor = new System.Windows.Forms.Label();
            this.lTechnician = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbCSSP = new System.Windows.Forms.TextBox();
            this.lCSSP = new System.Windows.Forms.Label();
            this.lReEval = new System.Windows.Forms.Label();
            this.btnReEval = new System.Windows.Forms.Button();
            this.btnManageImages = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize) (this.nudReEval)).BeginInit();
            this.SuspendLayout();
            // 
            // tbListing
            // 
            this.tbListing.Location = new System.Drawing.Point(259, 64);
            this.tbListing.MaxLength = 45;
            this.tbListing.Name = "tbListing";
            this.tbListing.Size = new System.Drawing.Size(100, 20);
            this.tbListing.TabIndex = 5;
            // 
            // tbDiagnosis
            // 
            this.tbDiagnosis.Location = new System.Drawing.Point(84, 143);
            this.tbDiagnosis.MaxLength = 45;
            this.tbDiagnosis.Name = "tbDiagnosis";
            this.tbDiagnosis.Size = new System.Drawing.Size(275, 20);
            this.tbDiagnosis.TabIndex = 8;
            // 
            // tbDoctor
            // 
            this.tbDoctor.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbDoctor.Location = new System.Drawing.Point(84, 224);
            this.tbDoctor.MaxLength = 45;
            this.tbDoctor.Name = "tbDoctor";
            this.tbDoctor.Size = new System.Drawing.Size(100, 20);
            this.tbDoctor.TabIndex = 11;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(259, 38);
            this.tbEmail.MaxLength = 45;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(100, 20);
            this.tbEmail.TabIndex = 3;
            // 
            // tbSymptoms
            // 
            this.tbSymptoms.Location = new System.Drawing.Point(84, 117);
            this.tbSymptoms.MaxLength = 45;
            this.tbSymptoms.Name = "tbSymptoms";
            this.tbSymptoms.Size = new System.Drawing.Size(275, 20);
            this.tbSymptoms.TabIndex = 7;
            // 
            // tbUserID
            // 
            this.tbUserID.Location = new System.Drawing.Point(84, 38);
            this.tbUserID.MaxLength = 45;
            this.tbUserID.Name = "tbUserID";
            this.tbUserID.Size = new System.Drawing.Size(100, 20);
            this.tbUserID.TabIndex = 2;
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(259, 12);
            this.tbFirstName.MaxLength = 45;
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(100, 20);
            this.tbFirstName.TabIndex = 1;
            // 
            // tbTechnician
            // 
            this.tbTechnician.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbTechnician.Location = new System.Drawing.Point(259, 224);
            this.tbTechnician.MaxLength = 45;
            this.tbTechnician.Name = "tbTechnician";
            this.tbTechnician.Size = new System.Drawing.Size(100, 20);
            this.tbTechnician.TabIndex = 12;
            // 
            // tbLastName
            // 
            this.tbLastName.Location = new System.Drawing.Point(84, 12);
            this.tbLastName.MaxLength = 45;
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new System.Drawing.Size(100, 20);
            this.tbLastName.TabIndex = 0;
            // 
            // lLastName
            // 
            this.lLastName.AutoSize = true;
            this.lLastName.Location = new System.Drawing.Point(17, 15);
            this.lLastName.Name = "lLastName";
            this.lLastName.Size = new System.Drawing.Size(61, 13);
            this.lLastName.TabIndex = 15;
            this.lLastName.Text = "Last Name:";
            // 
            // lFirstName
            // 
            this.lFirstName.AutoSize = true;
            this.lFirstName.Location = new System.Drawing.Point(193, 15);
            this.lFirstName.Name = "lFirstName";
            this.lFirstName.Size = new System.Drawing.Size(60, 13);
            this.lFirstName.TabIndex = 16;
            this.lFirstName.Text = "First Name:";
            // 
            // lFileNumber
            // 
            this.lFileNumber.AutoSize = true;
            this.lFileNumber.Location = new System.Drawing.Point(12, 41);
            this.lFileNumber.Name = "lFileNumber";
            this.lFileNumber.Size = new System.Drawing.Size(66, 13);
            this.lFileNumber.TabIndex = 17;
            this.lFileNumber.Text = "File Number:";
            // 
            // lEmail
            // 
            this.lEmail.AutoSize = true;
            this.lEmail.Location = new System.Drawing.Point(218, 41);
            this.lEmail.Name = "lEmail";
            this.lEmail.Size = new System.Drawing.Size(35, 13);
            this.lEmail.TabIndex = 18;
            this.lEmail.Text = "Email:";
            // 
            // lFrequency
            // 
            this.lFrequency.AutoSize = true;
            this.lFrequency.Location = new System.Drawing.Point(18, 67);
            this.lFrequency.Name = "lFrequency";
            this.lFrequency.Size = new System.Drawing.Size(60, 13);
            this.lFrequency.TabIndex = 19;
            this.lFrequency.Text = "Frequency:";
            // 
            // cbFrequency
            // 
            this.cbFrequency.FormattingEnabled = true;
            this.cbFrequency.Items.AddRange(new object[]
            {
                "3 times per week",
                "2 times per week",
                "1 time per week",
                "Every 10 days",
                "Every 2 weeks",
                "Every 3 weeks",
                "Once a month",
                "Every 6 weeks",
                "Every 8 weeks"
            });
            this.cbFrequency.Location = new System.Drawing.Point(84, 64);
            this.cbFrequency.MaxLength = 45;
            this.cbFrequency.Name = "cbFrequency";
            this.cbFrequency.Size = new System.Drawing.Size(100, 21);
            this.cbFrequency.TabIndex = 4;
            // 
            // lListing
            // 
            this.lListing.AutoSize = true;
            this.lListing.Location = new System.Drawing.Point(213, 67);
            this.lListing.Name = "lListing";
            this.lListing.Size = new System.Drawing.Size(40, 13);
            this.lListing.TabIndex = 20;
            this.lListing.Text = "Listing:";
            // 
            // lSymptoms
            // 
            this.lSymptoms.AutoSize = true;
            this.lSymptoms.Location = new System.Drawing.Point(20, 120);
            this.lSymptoms.Name = "lSymptoms";
            this.lSymptoms.Size = new System.Drawing.Size(58, 13);
            this.lSymptoms.TabIndex = 22;
            this.lSymptoms.Text = "Symptoms:";
            // 
            // lDiagnosis
            // 
            this.lDiagnosis.AutoSize = true;
            this.lDiagnosis.Location = new System.Drawing.Point(22, 146);
            this.lDiagnosis.Name = "lDiagnosis";
            this.lDiagnosis.Size = new System.Drawing.Size(56, 13);
            this.lDiagnosis.TabIndex = 23;
            this.lDiagnosis.Text = "Diagnosis:";
            // 
            // lReEval1
            // 
            this.lReEval1.AutoSize = true;
            this.lReEval1.Location = new System.Drawing.Point(12, 172);
            this.lReEval1.Name = "lReEval1";
            this.lReEval1.Size = new System.Drawing.Size(103, 13);
            this.lReEval1.TabIndex = 24;
            this.lReEval1.Text = "Re-Evaluation every";
            // 
            // nudReEval
            // 
            this.nudReEval.Location = new System.Drawing.Point(121, 169);
            this.nudReEval.Name = "nudReEval";
            this.nudReEval.Size = new System.Drawing.Size(37, 20);
            this.nudReEval.TabIndex = 9;
            this.nudReEval.ValueChanged += new System.EventHandler(this.nudReEval_ValueChanged);
            // 
            // lReEval2
            // 
            this.lReEval2.AutoSize = true;
            this.lReEval2.Location = new System.Drawing.Point(164, 172);
            this.lReEval2.Name = "lReEval2";
            this.lReEval2.Size = new System.Drawing.Size(64, 13);
            this.lReEval2.TabIndex = 25;
            this.lReEval2.Text = "weeks from ";
            // 
            // dtpReEval
            // 
            this.dtpReEval.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpReEval.Location = new System.Drawing.Point(234, 169);
            this.dtpReEval.Name = "dtpReEval";
            this.dtpReEval.Size = new System.Drawing.Size(125, 20);
            this.dtpReEval.TabIndex = 10;
            this.dtpReEval.ValueChanged += new System.EventHandler(this.nudReEval_ValueChanged);
            // 
            // lDoctor
            // 
            this.lDoctor.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lDoctor.AutoSize = true;
            this.lDoctor.Location = new System.Drawing.Point(36, 227);
            this.lDoctor.Name = "lDoctor";
            this.lDoctor.Size = new System.Drawing.Size(42, 13);
            this.lDoctor.TabIndex = 26;
            this.lDoctor.Text = "Doctor:";
            // 
            // lTechnician
            // 
            this.lTechnician.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lTechnician.AutoSize = true;
            this.lTechnician.Location = new System.Drawing.Point(190, 227);
            this.lTechnician.Name = "lTechnician";
            this.lTechnician.Size = new System.Drawing.Size(63, 13);
            this.lTechnician.TabIndex = 27;
            this.lTechnician.Text = "Technician:";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(203, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(284, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbCSSP
            // 
            this.tbCSSP.Location = new System.Drawing.Point(84, 91);
            this.tbCSSP.MaxLength = 45;
            this.tbCSSP.Name = "tbCSSP";
            this.tbCSSP.Size = new System.Drawing.Size(275, 20);
            this.tbCSSP.TabIndex = 6;
            // 
            // lCSSP
            // 
            this.lCSSP.AutoSize = true;
            this.lCSSP.Location = new System.Drawing.Point(6, 94);
            this.lCSSP.Name = "lCSSP";
            this.lCSSP.Size = new System.Drawing.Size(72, 13);
            this.lCSSP.TabIndex = 21;
            this.lCSSP.Text = "Scan Start at:";
            // 
            // lReEval
            // 
            this.lReEval.AutoSize = true;
            this.lReEval.ForeColor = System.Drawing.Color.Red;
            this.lReEval.Location = new System.Drawing.Point(12, 192);
            this.lReEval.Name = "lReEval";
            this.lReEval.Size = new System.Drawing.Size(186, 13);
            this.lReEval.TabIndex = 28;
            this.lReEval.Text = "This patient needs to be re-evaluated.";
            this.lReEval.Visible = false;
            // 
            // btnReEval
            // 
            this.btnReEval.Location = new System.Drawing.Point(271, 195);
            this.btnReEval.Name = "btnReEval";
            this.btnReEval.Size = new System.Drawing.Size(88, 23);
            this.btnReEval.TabIndex = 29;
            this.btnReEval.Text = "Re-Evaluated";
            this.btnReEval.UseVisualStyleBackColor = true;
            this.btnReEval.Visible = false;
            this.btnReEval.Click += new System.EventHandler(this.btnReEval_Click);
            // 
            // btnManageImages
            // 
            this.btnManageImages.Location = new System.Drawing.Point(12, 250);
            this.btnManageImages.Name = "btnManageImages";
            this.btnManageImages.Size = new System.Drawing.Size(103, 23);
            this.btnManageImages.TabIndex = 30;
            this.btnManageImages.Text = "Manage Images";
            this.btnManageImages.UseVisualStyleBackColor = true;
            this.btnManageImages.Click += new System.EventHandler(this.btnManageImages_Click);
            // 
            // AddEditPatient
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(371, 285);
            this.Controls.Add(this.btnManageImages);
            this.Controls.Add(this.btnReEval);
            this.Controls.Add(this.lReEval);
            this.Controls.Add(this.lCSSP);
            this.Controls.Add(this.tbCSSP);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lTechnician);
            this.Controls.Add(this.lDoctor);
            this.Controls.Add(this.dtpReEval);
            this.Controls.Add(this.lReEval2);
            this.Controls.Add(this.nudReEval);
            this.Controls.Add(this.lReEval1);
            this.Controls.Add(this.lDiagnosis);
            this.Controls.Add(this.lSymptoms);
            this.Controls.Add(this.lListing);
            this.Controls.Add(this.cbFrequency);
            this.Controls.Add(this.lFrequency);
            this.Controls.Add(this.lEmail);
            this.Controls.Add(this.lFileNumber);
            this.Controls.Add(this.lFirstName);
            this.Controls.Add(this.lLastName);
            this.Controls.Add(this.tbLastName);
            this.Controls.Add(this.tbTechnician);
            this.Controls.Add(this.tbFirstName);
            this.Controls.Add(this.tbUserID);
            this.Controls.Add(this.tbSymptoms);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.tbDoctor);
            this.Controls.Add(this.tbDiagnosis);
            this.Controls.Add(this.tbListing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEditPatient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "2";
            this.Text = "AddEditPatient";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddEditPatient_FormClosing);
            ((System.ComponentModel.ISupportInitialize) (this.nudReEval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lLastName;
        private System.Windows.Forms.Label lFirstName;
        private System.Windows.Forms.Label lFileNumber;
        private System.Windows.Forms.Label lEmail;
        private System.Windows.Forms.Label lFrequency;
        private System.Windows.Forms.Label lListing;
        private System.Windows.Forms.Label lSymptoms;
        private System.Windows.Forms.Label lDiagnosis;
        private System.Windows.Forms.Label lReEval1;
        private System.Windows.Forms.Label lReEval2;
        private System.Windows.Forms.Label lDoctor;
        private System.Windows.Forms.Label lTechnician;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.ComboBox cbFrequency;
        public System.Windows.Forms.NumericUpDown nudReEval;
        public System.Windows.Forms.DateTimePicker dtpReEval;
        public System.Windows.Forms.TextBox tbListing;
        public System.Windows.Forms.TextBox tbDiagnosis;
        public System.Windows.Forms.TextBox tbDoctor;
        public System.Windows.Forms.TextBox tbEmail;
        public System.Windows.Forms.TextBox tbSymptoms;
        public System.Windows.Forms.TextBox tbUserID;
        public System.Windows.Forms.TextBox tbFirstName;
        public System.Windows.Forms.TextBox tbTechnician;
        public System.Windows.Forms.TextBox tbLastName;
        public System.Windows.Forms.TextBox tbCSSP;
        private System.Windows.Forms.Label lCSSP;
        private System.Windows.Forms.Label lReEval;
        private System.Windows.Forms.Button btnReEval;
        private System.Windows.Forms.Button btnManageImages;
    }
}
