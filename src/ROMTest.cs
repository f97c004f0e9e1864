using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace Ralmetra
{
	/// <summary>
	/// Runs the tests of one of the clinic's ROM procedures (Settings.ROM_C_Ps[procedureIndex])
	/// for the current patient with the ROM device. Each test is done once, or three times for a
	/// triple test, and each attempt has three steps: the patient holds the neutral position and
	/// Zero reads the device, then moves to part 1 and to part 2, where Read reads it again. A part's
	/// angle is the change from the neutral reading on the device axis the test names for that part
	/// (a_Axis for part 1, b_Axis for part 2), without its sign. A test without a second part skips
	/// that step, and its part 2 stays 0 (shown as N/A). Each step shows the test's text and
	/// pictures and plays the step's sound. After the last step the result is saved and put at the
	/// top of Global.patient.ROMResults, as btnRandomResult_Click in ROM does.
	/// </summary>
	public partial class ROMTest : Form
	{
		private readonly List<ROM_T_D> tests;
		private readonly List<float[]> normals;
		private readonly ROMProcedureResult result;
		private readonly int attempts;
		/// <summary>
		/// The steps in order: test, attempt and part (0 neutral, 1 part 1, 2 part 2).
		/// </summary>
		private readonly List<int[]> steps = new List<int[]>();
		private readonly bool[] done;
		private int step = -1;
		private int shownTest = -1;
		/// <summary>
		/// The device's angles at the last neutral reading.
		/// </summary>
		private float[] zero;
		private SoundPlayer stepSound;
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
				for (int a = 0; a < this.attempts; a++)
				{
					for (int p = 0; p < (this.tests[i].part2Name != "" ? 3 : 2); p++)
					{
						this.steps.Add(new[] { i, a, p });
					}
				}
			}
			this.done = new bool[this.steps.Count];
			this.Text = Global.Settings.ROM_P_Ds[procedure.procedureID].procedureName + (tripple ? " - Triple Test" : " - Single Test");
			this.ShowStep(0);
		}

		private void ShowStep(int s)
		{
			this.step = s;
			int i = this.steps[s][0];
			int a = this.steps[s][1];
			int p = this.steps[s][2];
			ROM_T_D t = this.tests[i];
			this.lbTests.SelectedIndex = i;
			string[] partNames = { t.neutralName, t.part1Name, t.part2Name };
			this.lStep.Text = $"Test {i + 1} of {this.tests.Count}: {t.testName}" + (this.attempts > 1 ? $" - Attempt {a + 1} of {this.attempts}" : "") + " - " + partNames[p];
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
			}
			// The step to do now is shown in the highlight colours.
			Label[] names = { this.lNeutralName, this.lPart1Name, this.lPart2Name };
			for (int k = 0; k < 3; k++)
			{
				names[k].BackColor = k == p ? SystemColors.Highlight : SystemColors.Control;
				names[k].ForeColor = k == p ? SystemColors.HighlightText : SystemColors.ControlText;
			}
			this.ShowValues();
			this.btnRead.Text = p == 0 ? "Zero" : "Read";
			this.AcceptButton = this.btnRead;
			this.btnBack.Enabled = s > 0;
			this.tSound.Stop();
			this.tSound.Tag = new[] { t.neutralAudioURL, t.part1AudioURL, t.part2AudioURL }[p];
			// The step's sound waits until the sound of the last reading has played.
			this.tSound.Start();
			this.btnRead.Select();
		}

		/// <summary>
		/// The angles read so far for the shown test, one per attempt.
		/// </summary>
		private void ShowValues()
		{
			int i = this.steps[this.step][0];
			Label[] values = { this.lValue1, this.lValue2 };
			for (int part = 0; part < 2; part++)
			{
				List<string> read = new List<string>();
				for (int a = 0; a < this.attempts; a++)
				{
					int s = this.steps.FindIndex(x => x[0] == i && x[1] == a && x[2] == part + 1);
					if (s >= 0)
					{
						read.Add(this.done[s] ? this.result.testResults[i].data[part, a].ToString("0.0") + "°" : "-");
					}
				}
				values[part].Text = read.Count > 0 ? "Angle: " + string.Join("  ", read) : "";
			}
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
		/// The local copy of a ROM media file, downloaded first when missing (not in Screening
		/// mode); null when there is none.
		/// </summary>
		private string MediaFile(string file)
		{
			if (string.IsNullOrEmpty(file) || this.missingMedia.Contains(file))
			{
				return null;
			}
			string path = Global.romMediaPath + file;
			if (!File.Exists(path) && (Global.Screening || !R.GetROMMedia(file)))
			{
				this.missingMedia.Add(file);
				return null;
			}
			return path;
		}

		private void SetImage(PictureBox pb, string file)
		{
			pb.Image?.Dispose();
			pb.Image = null;
			string path = this.MediaFile(file);
			if (path != null)
			{
				pb.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
			}
		}

		private static void Play(SoundPlayer sound)
		{
			if (Global.Settings.Sound)
			{
				sound.Play();
			}
		}

		private void TSound_Tick(object sender, EventArgs e)
		{
			this.tSound.Stop();
			string path = this.MediaFile((string)this.tSound.Tag);
			if (path != null)
			{
				this.stepSound?.Dispose();
				this.stepSound = new SoundPlayer(path);
				Play(this.stepSound);
			}
		}

		private void LbTests_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing another test starts it again from its first neutral step.
			if (this.lbTests.SelectedIndex >= 0 && this.lbTests.SelectedIndex != this.steps[this.step][0])
			{
				this.ShowStep(this.steps.FindIndex(x => x[0] == this.lbTests.SelectedIndex));
			}
		}

		private void BtnBack_Click(object sender, EventArgs e)
		{
			this.ShowStep(this.step - 1);
		}

		private void BtnRead_Click(object sender, EventArgs e)
		{
			float[] angles;
			try
			{
				angles = ROMCalInterface.ReadAngles();
			}
			catch (Exception ex)
			{
				Play(Global.Sounds.ROMError);
				MessageBox.Show("The ROM device could not be read on port " + ROMCalInterface.SerialPort + ": " + ex.Message, "ROM", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			int i = this.steps[this.step][0];
			int a = this.steps[this.step][1];
			int p = this.steps[this.step][2];
			if (p == 0)
			{
				this.zero = angles;
				Play(Global.Sounds.ROMZero);
			}
			else
			{
				// Every part step comes after a neutral step, so zero is set. A part step done
				// again after Back keeps the neutral reading taken last.
				int axis = p == 1 ? this.tests[i].a_Axis : this.tests[i].b_Axis;
				this.result.testResults[i].data[p - 1, a] = Math.Abs(angles[axis] - this.zero[axis]);
				Play(Global.Sounds.ROMBeep);
			}
			this.done[this.step] = true;
			this.btnSave.Enabled = this.done.All(d => d);
			if (this.step < this.steps.Count - 1)
			{
				this.ShowStep(this.step + 1);
				return;
			}
			this.ShowValues();
			this.AcceptButton = this.btnSave;
			this.btnSave.Select();
		}

		private void BtnSave_Click(object sender, EventArgs e)
		{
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
			this.tSound.Stop();
			this.stepSound?.Dispose();
			this.pbNeutral.Image?.Dispose();
			this.pbPart1.Image?.Dispose();
			this.pbPart2.Image?.Dispose();
			Global.SaveFormLocation(this);
		}
	}
}
