namespace Ralmetra
{
	partial class ROMDisplay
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
			this.lProcedure = new System.Windows.Forms.Label();
			this.lComment = new System.Windows.Forms.Label();
			this.dgvResults = new System.Windows.Forms.DataGridView();
			this.test = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.motion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.normalValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.test1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.test2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.test3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.resultValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.impairment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
			this.SuspendLayout();
			// 
			// lProcedure
			// 
			this.lProcedure.AutoSize = true;
			this.lProcedure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lProcedure.Location = new System.Drawing.Point(12, 9);
			this.lProcedure.Name = "lProcedure";
			this.lProcedure.Size = new System.Drawing.Size(0, 16);
			this.lProcedure.TabIndex = 0;
			// 
			// lComment
			// 
			this.lComment.AutoSize = true;
			this.lComment.Location = new System.Drawing.Point(12, 31);
			this.lComment.Name = "lComment";
			this.lComment.Size = new System.Drawing.Size(0, 13);
			this.lComment.TabIndex = 1;
			// 
			// dgvResults
			// 
			this.dgvResults.AllowUserToAddRows = false;
			this.dgvResults.AllowUserToDeleteRows = false;
			this.dgvResults.AllowUserToResizeRows = false;
			this.dgvResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.test,
			this.motion,
			this.normalValue,
			this.test1,
			this.test2,
			this.test3,
			this.resultValue,
			this.impairment});
			this.dgvResults.Location = new System.Drawing.Point(12, 50);
			this.dgvResults.Name = "dgvResults";
			this.dgvResults.ReadOnly = true;
			this.dgvResults.RowHeadersVisible = false;
			this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvResults.Size = new System.Drawing.Size(560, 270);
			this.dgvResults.TabIndex = 2;
			// 
			// test
			// 
			this.test.HeaderText = "Test";
			this.test.Name = "test";
			this.test.ReadOnly = true;
			// 
			// motion
			// 
			this.motion.HeaderText = "Motion";
			this.motion.Name = "motion";
			this.motion.ReadOnly = true;
			// 
			// normalValue
			// 
			this.normalValue.HeaderText = "Normal";
			this.normalValue.Name = "normalValue";
			this.normalValue.ReadOnly = true;
			// 
			// test1
			// 
			this.test1.HeaderText = "Test 1";
			this.test1.Name = "test1";
			this.test1.ReadOnly = true;
			// 
			// test2
			// 
			this.test2.HeaderText = "Test 2";
			this.test2.Name = "test2";
			this.test2.ReadOnly = true;
			// 
			// test3
			// 
			this.test3.HeaderText = "Test 3";
			this.test3.Name = "test3";
			this.test3.ReadOnly = true;
			// 
			// resultValue
			// 
			this.resultValue.HeaderText = "Result";
			this.resultValue.Name = "resultValue";
			this.resultValue.ReadOnly = true;
			// 
			// impairment
			// 
			this.impairment.HeaderText = "Impairment";
			this.impairment.Name = "impairment";
			this.impairment.ReadOnly = true;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(497, 326);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// ROMDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(584, 361);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgvResults);
			this.Controls.Add(this.lComment);
			this.Controls.Add(this.lProcedure);
			this.MinimizeBox = false;
			this.Name = "ROMDisplay";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ROM Result";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ROMDisplay_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lProcedure;
		private System.Windows.Forms.Label lComment;
		private System.Windows.Forms.DataGridView dgvResults;
		private System.Windows.Forms.DataGridViewTextBoxColumn test;
		private System.Windows.Forms.DataGridViewTextBoxColumn motion;
		private System.Windows.Forms.DataGridViewTextBoxColumn normalValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn test1;
		private System.Windows.Forms.DataGridViewTextBoxColumn test2;
		private System.Windows.Forms.DataGridViewTextBoxColumn test3;
		private System.Windows.Forms.DataGridViewTextBoxColumn resultValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn impairment;
		private System.Windows.Forms.Button btnClose;
	}
}
