namespace Ralmetra
{
    partial class EditScan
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
            this.lDateTime = new System.Windows.Forms.Label();
            this.tbDateTime = new System.Windows.Forms.TextBox();
            this.lNote = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.lListing = new System.Windows.Forms.Label();
            this.tbListing = new System.Windows.Forms.TextBox();
            this.lComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.cbPre = new System.Windows.Forms.CheckBox();
            this.cbPattern = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lDateTime
            // 
            this.lDateTime.AutoSize = true;
            this.lDateTime.Location = new System.Drawing.Point(12, 15);
            this.lDateTime.Name = "lDateTime";
            this.lDateTime.Size = new System.Drawing.Size(33, 13);
            this.lDateTime.TabIndex = 0;
            this.lDateTime.Text = "Date:";
            // 
            // tbDateTime
            // 
            this.tbDateTime.Location = new System.Drawing.Point(75, 12);
            this.tbDateTime.Name = "tbDateTime";
            this.tbDateTime.ReadOnly = true;
            this.tbDateTime.Size = new System.Drawing.Size(297, 20);
            this.tbDateTime.TabIndex = 1;
            this.tbDateTime.TabStop = false;
            // 
            // lNote
            // 
            this.lNote.AutoSize = true;
            this.lNote.Location = new System.Drawing.Point(12, 41);
            this.lNote.Name = "lNote";
            this.lNote.Size = new System.Drawing.Size(33, 13);
            this.lNote.TabIndex = 2;
            this.lNote.Text = "Note:";
            // 
            // tbNote
            // 
            this.tbNote.Location = new System.Drawing.Point(75, 38);
            this.tbNote.MaxLength = 4;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(60, 20);
            this.tbNote.TabIndex = 3;
            // 
            // lListing
            // 
            this.lListing.AutoSize = true;
            this.lListing.Location = new System.Drawing.Point(12, 67);
            this.lListing.Name = "lListing";
            this.lListing.Size = new System.Drawing.Size(39, 13);
            this.lListing.TabIndex = 4;
            this.lListing.Text = "Listing:";
            // 
            // tbListing
            // 
            this.tbListing.Location = new System.Drawing.Point(75, 64);
            this.tbListing.MaxLength = 45;
            this.tbListing.Name = "tbListing";
            this.tbListing.Size = new System.Drawing.Size(297, 20);
            this.tbListing.TabIndex = 5;
            // 
            // lComment
            // 
            this.lComment.AutoSize = true;
            this.lComment.Location = new System.Drawing.Point(12, 93);
            this.lComment.Name = "lComment";
            this.lComment.Size = new System.Drawing.Size(54, 13);
            this.lComment.TabIndex = 6;
            this.lComment.Text = "Comment:";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(75, 90);
            this.tbComment.MaxLength = 255;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(297, 20);
            this.tbComment.TabIndex = 7;
            // 
            // cbPre
            // 
            this.cbPre.AutoSize = true;
            this.cbPre.Location = new System.Drawing.Point(75, 116);
            this.cbPre.Name = "cbPre";
            this.cbPre.Size = new System.Drawing.Size(43, 17);
            this.cbPre.TabIndex = 8;
            this.cbPre.Text = "Pre";
            this.cbPre.UseVisualStyleBackColor = true;
            // 
            // cbPattern
            // 
            this.cbPattern.AutoSize = true;
            this.cbPattern.Location = new System.Drawing.Point(141, 116);
            this.cbPattern.Name = "cbPattern";
            this.cbPattern.Size = new System.Drawing.Size(60, 17);
            this.cbPattern.TabIndex = 9;
            this.cbPattern.Text = "Pattern";
            this.cbPattern.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 143);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 143);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // EditScan
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 178);
            this.Controls.Add(this.lDateTime);
            this.Controls.Add(this.tbDateTime);
            this.Controls.Add(this.lNote);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.lListing);
            this.Controls.Add(this.tbListing);
            this.Controls.Add(this.lComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.cbPre);
            this.Controls.Add(this.cbPattern);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditScan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Scan";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lDateTime;
        public System.Windows.Forms.TextBox tbDateTime;
        private System.Windows.Forms.Label lNote;
        public System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.Label lListing;
        public System.Windows.Forms.TextBox tbListing;
        private System.Windows.Forms.Label lComment;
        public System.Windows.Forms.TextBox tbComment;
        public System.Windows.Forms.CheckBox cbPre;
        public System.Windows.Forms.CheckBox cbPattern;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
