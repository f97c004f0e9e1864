using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralmetra
{
	/// <summary>
	/// Runs the tests of one of the clinic's ROM procedures (Settings.ROM_C_Ps[procedureIndex])
	/// for the current patient. It steps through every test once, or three times for a triple
	/// test, showing the test's neutral, part 1 and part 2 instructions and images; the user
	/// enters the part 1 and part 2 angles of each attempt. A value of 0 means not measured (it is
	/// shown as N/A). After the last step the result is saved and put at the top of
	/// Global.patient.ROMResults, as btnRandomResult_Click in ROM does.
	/// </summary>
	public partial class ROMTest : Form
	{
		private readonly List<ROM_T_D> tests;
		private readonly List<float[]> normals;
		private readonly ROMProcedureResult result;
		private readonly int attempts;
		private int step = -1;
		private int shownTest = -1;
		/// <summary>
		/// Media files that could not be fetched are not asked for again while the form is open.
		/// </summary>
		private readonly HashSet<string> missingMedia = new HashSet<string>();

		public ROMTest(int procedureIndex, bool tripple)
		{
			this.InitializeComponent();
			Global.LoadFormLocation(this, true);
			this.Icon = Properties.Resources.ralmetraIcon;
			ROM_C_P procedure = Global.Settings.ROM_C_Ps[procedureIndex];
			Global.GetROMTests(procedure.procedureID, procedure.guidelineID, out this.tests, out this.normals);
			// ROM shows the message of an exception thrown here.
			if (this.tests.Count == 0)
			{
				throw new InvalidOperationException("This procedure has no tests.");
			}
			this.attempts = tripple ? 3 : 1;
			this.result = new ROMProcedureResult()
			{
				tripple = tripple,
				procedureID = procedure.procedureID,
				guidelineID = procedure.guidelineID
			};
			for (int i = 0; i < this.tests.Count; i++)
			{
				this.result.testResults.Add(new ROMTestResult(tripple)
				{
					testID = this.tests[i].testID
				});
				this.lbTests.Items.Add(this.tests[i].testName);
			}
			this.Text = Global.Settings.ROM_P_Ds[procedure.procedureID].procedureName + (tripple ? " - Triple Test" : " - Single Test");
			this.ShowStep(0);
		}

		/// <summary>
		/// Keeps the entered angles of the shown step.
		/// </summary>
		private void StoreStep()
		{
			if (this.step >= 0)
			{
				int a = this.step % this.attempts;
				this.result.testResults[this.step / this.attempts].data[0, a] = (float)this.nudPart1.Value;
				this.result.testResults[this.step / this.attempts].data[1, a] = (float)this.nudPart2.Value;
			}
		}

		/// <summary>
		/// Step s is attempt s % attempts of test s / attempts.
		/// </summary>
		private void ShowStep(int s)
		{
			this.StoreStep();
			this.step = s;
			int i = this.step / this.attempts;
			int a = this.step % this.attempts;
			ROM_T_D t = this.tests[i];
			this.lbTests.SelectedIndex = i;
			this.lStep.Text = $"Test {i + 1} of {this.tests.Count}: {t.testName}" + (this.attempts > 1 ? $" - Attempt {a + 1} of {this.attempts}" : "");
			if (i != this.shownTest)
			{
				this.shownTest = i;
				this.lDescription.Text = t.testDescription;
				this.lNeutralName.Text = t.neutralName;
				this.lNeutralText.Text = t.neutralText;
				this.lPart1Name.Text = t.part1Name;
				this.lPart1Text.Text = t.part1Text;
				this.lPart2Name.Text = t.part2Name;
				this.lPart2Text.Text = t.part2Text;
				this.SetImage(this.pbNeutral, t.neutralImgURL);
				this.SetImage(this.pbPart1, t.part1ImgURL);
				this.SetImage(this.pbPart2, t.part2ImgURL);
				this.lNormal1.Text = this.NormalText(i, 0);
				this.lNormal2.Text = this.NormalText(i, 1);
				// A test without a second part has nothing to enter there; its value stays 0.
				this.nudPart2.Enabled = t.part2Name != "";
			}
			Global.SetNudValue(this.nudPart1, (decimal)this.result.testResults[i].data[0, a]);
			Global.SetNudValue(this.nudPart2, (decimal)this.result.testResults[i].data[1, a]);
			this.btnBack.Enabled = this.step > 0;
			this.btnNext.Text = (this.step == this.tests.Count * this.attempts - 1) ? "Save" : "Next";
			this.nudPart1.Select();
			this.nudPart1.Select(0, this.nudPart1.Text.Length);
		}

		private string NormalText(int test, int part)
		{
			if (test < this.normals.Count && !float.IsNaN(this.normals[test][part]))
			{
				return "Normal: " + this.normals[test][part].ToString("0") + "°";
			}
			return "";
		}

		/// <summary>
		/// Images come from the local ROM media folder. A missing file is downloaded first, except
		/// in Screening mode.
		/// </summary>
		private void SetImage(PictureBox pb, string file)
		{
			pb.Image?.Dispose();
			pb.Image = null;
			if (string.IsNullOrEmpty(file) || this.missingMedia.Contains(file))
			{
				return;
			}
			string path = Global.romMediaPath + file;
			if (!File.Exists(path) && (Global.Screening || !R.GetROMMedia(file)))
			{
				this.missingMedia.Add(file);
				return;
			}
			pb.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
		}

		private void LbTests_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lbTests.SelectedIndex >= 0 && this.lbTests.SelectedIndex != this.step / this.attempts)
			{
				this.ShowStep(this.lbTests.SelectedIndex * this.attempts);
			}
		}

		private void BtnBack_Click(object sender, EventArgs e)
		{
			this.ShowStep(this.step - 1);
		}

		private void BtnNext_Click(object sender, EventArgs e)
		{
			if (this.step < this.tests.Count * this.attempts - 1)
			{
				this.ShowStep(this.step + 1);
				return;
			}
			this.StoreStep();
			this.result.procedureDateTime = DateTime.Now;
			this.result.comment = this.tbComment.Text;
			// Save returns the new record's ID. Inserting at index 0 puts the result at the top of
			// the list.
			this.result.procedureResultsID = this.result.Save();
			Global.patient.ROMResults.Insert(0, this.result);
			this.DialogResult = DialogResult.OK;
		}

		private void ROMTest_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.pbNeutral.Image?.Dispose();
			this.pbPart1.Image?.Dispose();
			this.pbPart2.Image?.Dispose();
			Global.SaveFormLocation(this);
		}
	}
}
