using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralmetra
{
	public partial class Main : Form
	{
		/// <summary>
		/// Shared by the six graph type items. The clicked item alone is checked, which
		/// Main_KeyDown reads for the Left and Right arrow keys, and the grid is redrawn in the
		/// new view.
		/// </summary>
		private void ViewTypeToolStripMenuItem_Click(object sender, EventArgs e) {
			ToolStripMenuItem[] items = { deltaToolStripMenuItem, leftToolStripMenuItem, rightToolStripMenuItem,
				dTToolStripMenuItem, barGraphDeltaToolStripMenuItem, barGraphDTToolStripMenuItem };
			// The items are listed in ViewType order, Delta = 0 to BarDT = 5.
			for (int i = 0; i < items.Length; i++) {
				items[i].Checked = items[i] == sender;
				if (items[i] == sender) {
					view = (ViewType)i;
				}
			}
			UpdateScans(false);
		}

		/// <summary>
		/// Pre, Post, Pre when Post, Full Spine and Cervical Spine check themselves on click
		/// (CheckOnClick), so only the shown list is rebuilt here.
		/// </summary>
		private void FilterToolStripMenuItem_Click(object sender, EventArgs e) {
			UpdateScans(true);
		}

		/// <summary>
		/// View > Overlay > Selected and the context menu's Overlay Selected show the selected
		/// scans together in the grid's view.
		/// </summary>
		private void OverlaySelectedToolStripMenuItem_Click(object sender, EventArgs e) {
			if (selectedScans.Count > 0) {
				vs = new ViewScans(new List<ScanClass>(selectedScans), view);
				LeaveMain(false);
				ReallyShowAsDialog(vs);
				lastPatientUpdate = Global.patient.LastUpdate;
				ReturnToMain();
				UpdateScans(vs.newScan);
			}
		}

		/// <summary>
		/// The paged overlay: the pattern scans with the next scan of the chosen kind, 'C' pages
		/// on in the viewer.
		/// </summary>
		private void ShowPatPlus(ViewScans.DisplayModes mode) {
			vs = new ViewScans(mode, view);
			LeaveMain(false);
			ReallyShowAsDialog(vs);
			lastPatientUpdate = Global.patient.LastUpdate;
			ReturnToMain();
			UpdateScans(vs.newScan);
		}

		private void PatAllToolStripMenuItem_Click(object sender, EventArgs e) {
			ShowPatPlus(ViewScans.DisplayModes.PatPlusAll);
		}

		private void PatPreToolStripMenuItem_Click(object sender, EventArgs e) {
			ShowPatPlus(ViewScans.DisplayModes.PatPlusPre);
		}

		private void PatPostToolStripMenuItem_Click(object sender, EventArgs e) {
			ShowPatPlus(ViewScans.DisplayModes.PatPlusPost);
		}

		private void PatPrewhenPostToolStripMenuItem_Click(object sender, EventArgs e) {
			ShowPatPlus(ViewScans.DisplayModes.PatPlusPreWhenPost);
		}

		/// <summary>
		/// Shows or hides the overlay of the patient's own scans; nudScan starts on scan 1, the
		/// pattern (the item is enabled only when scan 0 is a pattern). An overlay made from
		/// chosen scans by the context menu's Transparent Scan is replaced.
		/// </summary>
		private void TransparentPatternToolStripMenuItem_Click(object sender, EventArgs e) {
			if (!TpAvailable() || tp.scans != null) {
				tp?.Dispose();
				tp = new TransparentPattern(this, null);
			}
			if (tp.Visible) {
				tp.Hide();
			} else {
				tp.Opacity = 0;
				tp.Show();
			}
		}

		private void KeysToolStripMenuItem_Click(object sender, EventArgs e) {
			ReallyShowAsDialog(new HotKeys(new string[] {
				"F4;Scan Utilities",
				"F5;Pattern + all scans",
				"F6;Pattern + pre scans",
				"F7;Pattern + post scans",
				"F8;Pattern + pre scans when post",
				"F9;Toggle pre/post of the latest scan",
				"F10;Edit the selected scan (the latest scan when none is selected)",
				"F11;Full spine and cervical, full spine only, cervical only",
				"F12;Reload the last patient",
				"Left;Left view, again for Delta",
				"Right;Right view, again for Delta",
				"Up / Down;Scroll the scans",
				"Page Up / Page Down;Scroll half a page",
				"Home / End;First / last scans",
				"Ctrl+Click;Edit the scan"
			}, this));
		}

		/// <summary>
		/// The list can change the patient's scans, so the grid is rebuilt afterwards and the
		/// transparent pattern, which shows them, is closed. Abort means the patient was deleted or
		/// its share removed, and then no patient stays loaded.
		/// </summary>
		private void BtnScanUtilities_Click(object sender, EventArgs e) {
			LeaveMain(true);
			DialogResult r = ReallyShowAsDialog(new ScanUtilities());
			InvalidateRecoupLastUpdate();
			if (r == DialogResult.Abort) {
				lastPatient = 0;
				LoadPatient(0UL, DateTime.MaxValue);
			} else {
				Global.patient.Calc8Week();
				UpdatePatient(true);
			}
			ReturnToMain();
		}
	}
}
