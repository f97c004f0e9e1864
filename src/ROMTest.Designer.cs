namespace Ralmetra
{
	partial class ROMTest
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
			this.lbTests = new System.Windows.Forms.ListBox();
			this.lStep = new System.Windows.Forms.Label();
			this.lDescription = new System.Windows.Forms.Label();
			this.lNeutralName = new System.Windows.Forms.Label();
			this.pbNeutral = new System.Windows.Forms.PictureBox();
			this.lNeutralText = new System.Windows.Forms.Label();
			this.lPart1Name = new System.Windows.Forms.Label();
			this.pbPart1 = new System.Windows.Forms.PictureBox();
			this.lPart1Text = new System.Windows.Forms.Label();
			this.lPart2Name = new System.Windows.Forms.Label();
			this.pbPart2 = new System.Windows.Forms.PictureBox();
			this.lPart2Text = new System.Windows.Forms.Label();
			this.lValue1 = new System.Windows.Forms.Label();
			this.nudPart1 = new System.Windows.Forms.NumericUpDown();
			this.lNormal1 = new System.Windows.Forms.Label();
			this.lValue2 = new System.Windows.Forms.Label();
			this.nudPart2 = new System.Windows.Forms.NumericUpDown();
			this.lNormal2 = new System.Windows.Forms.Label();
			this.lComment = new System.Windows.Forms.Label();
			this.tbComment = new System.Windows.Forms.TextBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbNeutral)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPart1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPart2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPart1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPart2)).BeginInit();
			this.SuspendLayout();
			// 
			// lbTests
			// 
			this.lbTests.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.lbTests.FormattingEnabled = true;
			this.lbTests.IntegralHeight = false;
			this.lbTests.Location = new System.Drawing.Point(12, 12);
			this.lbTests.Name = "lbTests";
			this.lbTests.Size = new System.Drawing.Size(160, 461);
			this.lbTests.TabIndex = 20;
			this.lbTests.TabStop = false;
			this.lbTests.SelectedIndexChanged += new System.EventHandler(this.LbTests_SelectedIndexChanged);
			// 
			// lStep
			// 
			this.lStep.AutoSize = true;
			this.lStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lStep.Location = new System.Drawing.Point(184, 12);
			this.lStep.Name = "lStep";
			this.lStep.Size = new System.Drawing.Size(0, 16);
			this.lStep.TabIndex = 21;
			// 
			// lDescription
			// 
			this.lDescription.Location = new System.Drawing.Point(184, 34);
			this.lDescription.Name = "lDescription";
			this.lDescription.Size = new System.Drawing.Size(564, 30);
			this.lDescription.TabIndex = 22;
			// 
			// lNeutralName
			// 
			this.lNeutralName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lNeutralName.Location = new System.Drawing.Point(184, 70);
			this.lNeutralName.Name = "lNeutralName";
			this.lNeutralName.Size = new System.Drawing.Size(180, 16);
			this.lNeutralName.TabIndex = 23;
			// 
			// pbNeutral
			// 
			this.pbNeutral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbNeutral.Location = new System.Drawing.Point(184, 89);
			this.pbNeutral.Name = "pbNeutral";
			this.pbNeutral.Size = new System.Drawing.Size(180, 180);
			this.pbNeutral.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbNeutral.TabIndex = 24;
			this.pbNeutral.TabStop = false;
			// 
			// lNeutralText
			// 
			this.lNeutralText.Location = new System.Drawing.Point(184, 275);
			this.lNeutralText.Name = "lNeutralText";
			this.lNeutralText.Size = new System.Drawing.Size(180, 80);
			this.lNeutralText.TabIndex = 25;
			// 
			// lPart1Name
			// 
			this.lPart1Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lPart1Name.Location = new System.Drawing.Point(376, 70);
			this.lPart1Name.Name = "lPart1Name";
			this.lPart1Name.Size = new System.Drawing.Size(180, 16);
			this.lPart1Name.TabIndex = 6;
			// 
			// pbPart1
			// 
			this.pbPart1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbPart1.Location = new System.Drawing.Point(376, 89);
			this.pbPart1.Name = "pbPart1";
			this.pbPart1.Size = new System.Drawing.Size(180, 180);
			this.pbPart1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbPart1.TabIndex = 7;
			this.pbPart1.TabStop = false;
			// 
			// lPart1Text
			// 
			this.lPart1Text.Location = new System.Drawing.Point(376, 275);
			this.lPart1Text.Name = "lPart1Text";
			this.lPart1Text.Size = new System.Drawing.Size(180, 80);
			this.lPart1Text.TabIndex = 8;
			// 
			// lPart2Name
			// 
			this.lPart2Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lPart2Name.Location = new System.Drawing.Point(568, 70);
			this.lPart2Name.Name = "lPart2Name";
			this.lPart2Name.Size = new System.Drawing.Size(180, 16);
			this.lPart2Name.TabIndex = 9;
			// 
			// pbPart2
			// 
			this.pbPart2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbPart2.Location = new System.Drawing.Point(568, 89);
			this.pbPart2.Name = "pbPart2";
			this.pbPart2.Size = new System.Drawing.Size(180, 180);
			this.pbPart2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbPart2.TabIndex = 10;
			this.pbPart2.TabStop = false;
			// 
			// lPart2Text
			// 
			this.lPart2Text.Location = new System.Drawing.Point(568, 275);
			this.lPart2Text.Name = "lPart2Text";
			this.lPart2Text.Size = new System.Drawing.Size(180, 80);
			this.lPart2Text.TabIndex = 11;
			// 
			// lValue1
			// 
			this.lValue1.AutoSize = true;
			this.lValue1.Location = new System.Drawing.Point(376, 363);
			this.lValue1.Name = "lValue1";
			this.lValue1.Size = new System.Drawing.Size(37, 13);
			this.lValue1.TabIndex = 12;
			this.lValue1.Text = "Angle:";
			// 
			// nudPart1
			// 
			this.nudPart1.Location = new System.Drawing.Point(419, 361);
			this.nudPart1.Maximum = new decimal(new int[] {
			360,
			0,
			0,
			0});
			this.nudPart1.Name = "nudPart1";
			this.nudPart1.Size = new System.Drawing.Size(60, 20);
			this.nudPart1.TabIndex = 0;
			this.nudPart1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lNormal1
			// 
			this.lNormal1.AutoSize = true;
			this.lNormal1.Location = new System.Drawing.Point(376, 387);
			this.lNormal1.Name = "lNormal1";
			this.lNormal1.Size = new System.Drawing.Size(0, 13);
			this.lNormal1.TabIndex = 13;
			// 
			// lValue2
			// 
			this.lValue2.AutoSize = true;
			this.lValue2.Location = new System.Drawing.Point(568, 363);
			this.lValue2.Name = "lValue2";
			this.lValue2.Size = new System.Drawing.Size(37, 13);
			this.lValue2.TabIndex = 14;
			this.lValue2.Text = "Angle:";
			// 
			// nudPart2
			// 
			this.nudPart2.Location = new System.Drawing.Point(611, 361);
			this.nudPart2.Maximum = new decimal(new int[] {
			360,
			0,
			0,
			0});
			this.nudPart2.Name = "nudPart2";
			this.nudPart2.Size = new System.Drawing.Size(60, 20);
			this.nudPart2.TabIndex = 1;
			this.nudPart2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lNormal2
			// 
			this.lNormal2.AutoSize = true;
			this.lNormal2.Location = new System.Drawing.Point(568, 387);
			this.lNormal2.Name = "lNormal2";
			this.lNormal2.Size = new System.Drawing.Size(0, 13);
			this.lNormal2.TabIndex = 15;
			// 
			// lComment
			// 
			this.lComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lComment.AutoSize = true;
			this.lComment.Location = new System.Drawing.Point(184, 424);
			this.lComment.Name = "lComment";
			this.lComment.Size = new System.Drawing.Size(54, 13);
			this.lComment.TabIndex = 16;
			this.lComment.Text = "Comment:";
			// 
			// tbComment
			// 
			this.tbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbComment.Location = new System.Drawing.Point(244, 421);
			this.tbComment.MaxLength = 255;
			this.tbComment.Name = "tbComment";
			this.tbComment.Size = new System.Drawing.Size(504, 20);
			this.tbComment.TabIndex = 3;
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBack.Location = new System.Drawing.Point(511, 450);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 4;
			this.btnBack.Text = "Back";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(592, 450);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(673, 450);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ROMTest
			// 
			this.AcceptButton = this.btnNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(760, 485);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.tbComment);
			this.Controls.Add(this.lComment);
			this.Controls.Add(this.lNormal2);
			this.Controls.Add(this.nudPart2);
			this.Controls.Add(this.lValue2);
			this.Controls.Add(this.lNormal1);
			this.Controls.Add(this.nudPart1);
			this.Controls.Add(this.lValue1);
			this.Controls.Add(this.lPart2Text);
			this.Controls.Add(this.pbPart2);
			this.Controls.Add(this.lPart2Name);
			this.Controls.Add(this.lPart1Text);
			this.Controls.Add(this.pbPart1);
			this.Controls.Add(this.lPart1Name);
			this.Controls.Add(this.lNeutralText);
			this.Controls.Add(this.pbNeutral);
			this.Controls.Add(this.lNeutralName);
			this.Controls.Add(this.lDescription);
			this.Controls.Add(this.lStep);
			this.Controls.Add(this.lbTests);
			this.MinimizeBox = false;
			this.Name = "ROMTest";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ROM Test";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ROMTest_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pbNeutral)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPart1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPart2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPart1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPart2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ListBox lbTests;
		private System.Windows.Forms.Label lStep;
		private System.Windows.Forms.Label lDescription;
		private System.Windows.Forms.Label lNeutralName;
		private System.Windows.Forms.PictureBox pbNeutral;
		private System.Windows.Forms.Label lNeutralText;
		private System.Windows.Forms.Label lPart1Name;
		private System.Windows.Forms.PictureBox pbPart1;
		private System.Windows.Forms.Label lPart1Text;
		private System.Windows.Forms.Label lPart2Name;
		private System.Windows.Forms.PictureBox pbPart2;
		private System.Windows.Forms.Label lPart2Text;
		private System.Windows.Forms.Label lValue1;
		private System.Windows.Forms.NumericUpDown nudPart1;
		private System.Windows.Forms.Label lNormal1;
		private System.Windows.Forms.Label lValue2;
		private System.Windows.Forms.NumericUpDown nudPart2;
		private System.Windows.Forms.Label lNormal2;
		private System.Windows.Forms.Label lComment;
		private System.Windows.Forms.TextBox tbComment;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCancel;
	}
}
