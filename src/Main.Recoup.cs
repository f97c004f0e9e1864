using System;
using System.Windows.Forms;
using static Ralmetra.R;

namespace Ralmetra
{
	public partial class Main : Form
	{
		private void Btn15Recoup_Click(object sender, EventArgs e) {
			AddRecoup(Global.Settings.RecoupTimes[0]);
		}

		private void Btn20Recoup_Click(object sender, EventArgs e) {
			AddRecoup(Global.Settings.RecoupTimes[1]);
		}

		private void Btn30Recoup_Click(object sender, EventArgs e) {
			AddRecoup(Global.Settings.RecoupTimes[2]);
		}

		private void Btn45Recoup_Click(object sender, EventArgs e) {
			AddRecoup(Global.Settings.RecoupTimes[3]);
		}

		/// <summary>
		/// Takes the loaded patient out of this workstation's suite set. Also clicked after a scan.
		/// </summary>
		private void Btn0Recoup_Click(object sender, EventArgs e) {
			AddParameter("i", Global.patient.PatID.ToString());
			AddParameter("r", Global.Settings.RecoupIdx.ToString());
			RunRecoupCommand(Command.ClearRecoup);
		}

		/// <summary>
		/// Empties every suite of this workstation's suite set.
		/// </summary>
		private void BtnClearRecoup_Click(object sender, EventArgs e) {
			AddParameter("r", Global.Settings.RecoupIdx.ToString());
			RunRecoupCommand(Command.ClearRecoup);
		}

		/// <summary>
		/// Puts the loaded patient into this workstation's suite set for the given minutes. The
		/// server keeps the suite the patient already has, or else takes the first free one.
		/// </summary>
		private void AddRecoup(ushort minutes) {
			AddParameter("i", Global.patient.PatID.ToString());
			AddParameter("m", minutes.ToString());
			AddParameter("r", Global.Settings.RecoupIdx.ToString());
			RunRecoupCommand(Command.AddRecoup);
		}

		/// <summary>
		/// Runs a recoup change with the parameters already added, then polls: the server moves
		/// the clinic's lastRecoupUpdate on with every change, so GetRecoupData reloads the board.
		/// </summary>
		private void RunRecoupCommand(Command c) {
			bool ok = RunCommand(c);
			RemoveParameters();
			if (!ok) {
				MessageBox.Show(LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			GetRecoupData(false);
		}
	}
}
