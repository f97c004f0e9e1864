namespace Ralmetra
{
    partial class TCMessaging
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
            this.dgvMessages = new System.Windows.Forms.DataGridView();
            this.messageID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.patID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fromPatient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isRead = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messageDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.patient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.direction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.gbNew = new System.Windows.Forms.GroupBox();
            this.lTo = new System.Windows.Forms.Label();
            this.lSubject = new System.Windows.Forms.Label();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.tbNew = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).BeginInit();
            this.gbNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMessages
            // 
            this.dgvMessages.AllowUserToAddRows = false;
            this.dgvMessages.AllowUserToDeleteRows = false;
            this.dgvMessages.AllowUserToResizeRows = false;
            this.dgvMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.messageID,
            this.patID,
            this.fromPatient,
            this.isRead,
            this.messageDateTime,
            this.patient,
            this.direction,
            this.subject});
            this.dgvMessages.Location = new System.Drawing.Point(12, 12);
            this.dgvMessages.MultiSelect = false;
            this.dgvMessages.Name = "dgvMessages";
            this.dgvMessages.ReadOnly = true;
            this.dgvMessages.RowHeadersVisible = false;
            this.dgvMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMessages.Size = new System.Drawing.Size(560, 180);
            this.dgvMessages.TabIndex = 0;
            this.dgvMessages.SelectionChanged += new System.EventHandler(this.DgvMessages_SelectionChanged);
            // 
            // messageID
            // 
            this.messageID.HeaderText = "messageID";
            this.messageID.Name = "messageID";
            this.messageID.ReadOnly = true;
            this.messageID.Visible = false;
            // 
            // patID
            // 
            this.patID.HeaderText = "patID";
            this.patID.Name = "patID";
            this.patID.ReadOnly = true;
            this.patID.Visible = false;
            // 
            // fromPatient
            // 
            this.fromPatient.HeaderText = "fromPatient";
            this.fromPatient.Name = "fromPatient";
            this.fromPatient.ReadOnly = true;
            this.fromPatient.Visible = false;
            // 
            // isRead
            // 
            this.isRead.HeaderText = "isRead";
            this.isRead.Name = "isRead";
            this.isRead.ReadOnly = true;
            this.isRead.Visible = false;
            // 
            // messageDateTime
            // 
            this.messageDateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.messageDateTime.HeaderText = "Date / Time";
            this.messageDateTime.Name = "messageDateTime";
            this.messageDateTime.ReadOnly = true;
            // 
            // patient
            // 
            this.patient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.patient.HeaderText = "Patient";
            this.patient.Name = "patient";
            this.patient.ReadOnly = true;
            // 
            // direction
            // 
            this.direction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.direction.HeaderText = "From";
            this.direction.Name = "direction";
            this.direction.ReadOnly = true;
            // 
            // subject
            // 
            this.subject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.subject.HeaderText = "Subject";
            this.subject.Name = "subject";
            this.subject.ReadOnly = true;
            // 
            // tbMessage
            // 
            this.tbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMessage.Location = new System.Drawing.Point(12, 198);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMessage.Size = new System.Drawing.Size(560, 110);
            this.tbMessage.TabIndex = 1;
            // 
            // gbNew
            // 
            this.gbNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbNew.Controls.Add(this.lTo);
            this.gbNew.Controls.Add(this.lSubject);
            this.gbNew.Controls.Add(this.tbSubject);
            this.gbNew.Controls.Add(this.tbNew);
            this.gbNew.Controls.Add(this.btnSend);
            this.gbNew.Location = new System.Drawing.Point(12, 314);
            this.gbNew.Name = "gbNew";
            this.gbNew.Size = new System.Drawing.Size(560, 170);
            this.gbNew.TabIndex = 2;
            this.gbNew.TabStop = false;
            this.gbNew.Text = "New Message";
            // 
            // lTo
            // 
            this.lTo.AutoSize = true;
            this.lTo.Location = new System.Drawing.Point(6, 19);
            this.lTo.Name = "lTo";
            this.lTo.Size = new System.Drawing.Size(23, 13);
            this.lTo.TabIndex = 0;
            this.lTo.Text = "To:";
            // 
            // lSubject
            // 
            this.lSubject.AutoSize = true;
            this.lSubject.Location = new System.Drawing.Point(6, 41);
            this.lSubject.Name = "lSubject";
            this.lSubject.Size = new System.Drawing.Size(46, 13);
            this.lSubject.TabIndex = 1;
            this.lSubject.Text = "Subject:";
            // 
            // tbSubject
            // 
            this.tbSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSubject.Location = new System.Drawing.Point(58, 38);
            this.tbSubject.MaxLength = 100;
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(496, 20);
            this.tbSubject.TabIndex = 2;
            // 
            // tbNew
            // 
            this.tbNew.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNew.Location = new System.Drawing.Point(6, 64);
            this.tbNew.Multiline = true;
            this.tbNew.Name = "tbNew";
            this.tbNew.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNew.Size = new System.Drawing.Size(467, 100);
            this.tbNew.TabIndex = 3;
            this.tbNew.TextChanged += new System.EventHandler(this.TbNew_TextChanged);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(479, 141);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 4;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.BtnSend_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(12, 490);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(497, 490);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // TCMessaging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 525);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.gbNew);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.dgvMessages);
            this.MinimizeBox = false;
            this.Name = "TCMessaging";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Cloud Portal Messages";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TCMessaging_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).EndInit();
            this.gbNew.ResumeLayout(false);
            this.gbNew.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvMessages;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageID;
        private System.Windows.Forms.DataGridViewTextBoxColumn patID;
        private System.Windows.Forms.DataGridViewTextBoxColumn fromPatient;
        private System.Windows.Forms.DataGridViewTextBoxColumn isRead;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn patient;
        private System.Windows.Forms.DataGridViewTextBoxColumn direction;
        private System.Windows.Forms.DataGridViewTextBoxColumn subject;
        private System.Windows.Forms.TextBox tbMessage;
        private System.Windows.Forms.GroupBox gbNew;
        private System.Windows.Forms.Label lTo;
        private System.Windows.Forms.Label lSubject;
        private System.Windows.Forms.TextBox tbSubject;
        private System.Windows.Forms.TextBox tbNew;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;
    }
}
