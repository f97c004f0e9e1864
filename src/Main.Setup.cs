using System;
using System.Windows.Forms;

namespace Ralmetra {
	public partial class Main : Form {

		/// <summary>
		/// Shared by btnSetup and setupToolStripMenuItem. Only the menu item is disabled from Level
		/// 50 up, so the level is checked here for the button as well. On OK, Setup has copied its
		/// controls into Global.Settings while closing; they are then saved to the server and the
		/// registry, and Main is redrawn with them.
		/// </summary>
		private void BtnSetup_Click(object sender, EventArgs e) {
			if (Global.Settings.Level < 50) {
				LeaveMain(false);
				if (ReallyShowAsDialog(new Setup()) == DialogResult.OK) {
					// Setup edits only the permanent Youngblood flag, while Global.SaveSettings
					// sends the working one, so the working flag follows the permanent one here
					// as it does on load.
					Global.Settings.YoungbloodArea = Global.Settings.PermYoungbloodArea;
					Global.SaveSettings();
					lStatType.Visible = btnStatType.Visible = Global.Settings.ShowStats;
					UpdateRecoup();
				}
				// Setup opens the serial scanners; UpdatePatient closes them again when no patient
				// is loaded, and redraws the patient's scans with the new settings.
				UpdatePatient(false);
				ReturnToMain();
			}
		}

		/// <summary>
		/// The clinic's users are managed in Admin Settings. The menu item is enabled below Level
		/// 10, outside Screening and Demo, by UpdateControls.
		/// </summary>
		private void ManageUsersToolStripMenuItem_Click(object sender, EventArgs e) {
			if (Global.Settings.Level < 10 && !Global.Screening && !Global.Demo) {
				ReallyShowAsDialog(new AdminSettings());
			}
		}
	}
}
