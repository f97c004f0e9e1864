using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralmetra
{
	/// <summary>
	/// Shows one saved ROM procedure result of the current patient: one row per motion (part 1
	/// and part 2 of each test) with the guideline's normal value, the single attempts of a
	/// triple test, the result and the impairment (shortfall as a percent of normal), the same
	/// figures the ROM report prints.
	/// </summary>
	public partial class ROMDisplay : Form
	{
		public ROMDisplay(short procedureID, sbyte guidelineID, long procedureResultsID)
		{
			this.InitializeComponent();
			Global.LoadFormLocation(this, true);
			this.Icon = Properties.Resources.ralmetraIcon;
			ROMProcedureResult result = Global.GetROMProcedureResult(procedureResultsID);
			Global.GetROMTests(procedureID, guidelineID, out List<ROM_T_D> tests, out List<float[]> normals);
			this.lProcedure.Text = $"{Global.Settings.ROM_P_Ds[procedureID].procedureName} - {Global.Settings.ROM_Gs[guidelineID].guidelineName} - Performed: {result.procedureDateTime:g}";
			this.lComment.Text = result.comment;
			this.test1.Visible = this.test2.Visible = this.test3.Visible = result.tripple;
			for (int i = 0; i < result.testResults.Count; i++)
			{
				ROMTestResult tr = result.testResults[i];
				ROM_T_D t = Global.Settings.ROM_T_Ds[tr.testID];
				// Normals run parallel to the procedure's tests; a missing one stays NaN.
				float[] normal = new[] { float.NaN, float.NaN };
				int n = tests.FindIndex(x => x.testID == tr.testID);
				if (n >= 0 && n < normals.Count)
				{
					normal = normals[n];
				}
				for (int j = 0; j < 2; j++)
				{
					if (j == 1 && t.part2Name == "")
					{
						continue;
					}
					float avg = tr.Result(j);
					object[] values = new object[this.dgvResults.Columns.Count];
					values[this.test.Index] = j == 0 ? t.testName : "";
					values[this.motion.Index] = j == 0 ? t.part1Name : t.part2Name;
					values[this.normalValue.Index] = float.IsNaN(normal[j]) ? "N/A" : normal[j].ToString("0") + "°";
					if (result.tripple)
					{
						values[this.test1.Index] = avg > 0f ? tr.data[j, 0].ToString(Global.Settings.ROMPrec) + "°" : "N/A";
						values[this.test2.Index] = avg > 0f ? tr.data[j, 1].ToString(Global.Settings.ROMPrec) + "°" : "N/A";
						values[this.test3.Index] = avg > 0f ? tr.data[j, 2].ToString(Global.Settings.ROMPrec) + "°" : "N/A";
					}
					values[this.resultValue.Index] = avg > 0f ? avg.ToString(Global.Settings.ROMPrec) + "°" : "N/A";
					// A normal of 60 and a result of 45 give 25%; at or above normal gives 0%.
					if (normal[j] > 0 && avg > 0f)
					{
						values[this.impairment.Index] = avg < normal[j] ? ((normal[j] - avg) * 100f / normal[j]).ToString("0") + "%" : "0%";
					}
					else
					{
						values[this.impairment.Index] = "";
					}
					this.dgvResults.Rows.Add(values);
				}
			}
		}

		private void ROMDisplay_FormClosed(object sender, FormClosedEventArgs e)
		{
			Global.SaveFormLocation(this);
		}
	}
}
