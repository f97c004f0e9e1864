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
			this.components = new System.ComponentModel.Container();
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
			this.lNormal1 = new System.Windows.Forms.Label();
			this.lValue2 = new System.Windows.Forms.Label();
			this.lNormal2 = new System.Windows.Forms.Label();
			this.lComment = new System.Windows.Forms.Label();
			this.tbComment = new System.Windows.Forms.TextBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnRead = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tSound = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pbNeutral)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPart1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPart2)).BeginInit();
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
			this.lValue1.Size = new System.Drawing.Size(0, 13);
			this.lValue1.TabIndex = 12;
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
			this.lValue2.Size = new System.Drawing.Size(0, 13);
			this.lValue2.TabIndex = 14;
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
			this.btnBack.Location = new System.Drawing.Point(430, 450);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "Back";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
			// 
			// btnRead
			// 
			this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRead.Location = new System.Drawing.Point(511, 450);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(75, 23);
			this.btnRead.TabIndex = 0;
			this.btnRead.Text = "Zero";
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += new System.EventHandler(this.BtnRead_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(592, 450);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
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
			// tSound
			// 
			this.tSound.Interval = 700;
			this.tSound.Tick += new System.EventHandler(this.TSound_Tick);
			// 
			// ROMTest
			// 
			this.AcceptButton = this.btnRead;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(760, 485);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.tbComment);
			this.Controls.Add(this.lComment);
			this.Controls.Add(this.lNormal2);
			this.Controls.Add(this.lValue2);
			this.Controls.Add(this.lNormal1);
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
		private System.Windows.Forms.Label lNormal1;
		private System.Windows.Forms.Label lValue2;
		private System.Windows.Forms.Label lNormal2;
		private System.Windows.Forms.Label lComment;
		private System.Windows.Forms.TextBox tbComment;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnRead;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer tSound;
	}
}
