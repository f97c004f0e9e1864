using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ralmetra
{
	public partial class Main : Form
	{
		/// <summary>
		/// Also serves the scan strip's context item batchPrintToolStripMenuItem1. BatchPrintOptions
		/// builds the pages when it closes; Preview closes it with Yes, Print (or Send) with OK and
		/// Save Image with Ignore.
		/// </summary>
		private void batchPrintToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LeaveMain(false);
			using (BatchPrintOptions o = new BatchPrintOptions(selectedScans, viewedScans, view))
			{
				DialogResult r = ReallyShowAsDialog(o);
				if (r != DialogResult.Cancel)
				{
					pdBatchPrint.PrinterSettings.PrinterName = o.cbPrinter.Text;
					pdBatchPrint.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
					if (pdBatchPrint.PrinterSettings.IsValid)
					{
						if (r == DialogResult.Yes) ShowPrintPreview();
						if (r == DialogResult.OK)
						{
							// The e-mail text must contain '@' and have a '.' after the last '@'.
							if (!o.cbEmail.Checked) pdBatchPrint.Print();
							else if (o.tbEmail.Text.Trim().Contains("@") && o.tbEmail.Text.Trim().LastIndexOf(".") > o.tbEmail.Text.Trim().LastIndexOf("@"))
								SendEmail(pdBatchPrint, o.tbEmail.Text.Trim());
							else MessageBox.Show("Invalid Email Address", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						if (r == DialogResult.Ignore) Global.SavePrintToImage(pdBatchPrint, "History");
					}
					else MessageBox.Show("Invalid Printer Settings", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			ReturnToMain();
		}

		/// <summary>
		/// Also serves btnDailyReport. Lists today's patients with their pre and post scan counts
		/// from GetDaily and previews the report, from which it is printed.
		/// </summary>
		private void dailyReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LeaveMain(false);
			Printing.dailyDay = DateTime.Today;
			Printing.dailyPatients.Clear();
			if (R.RunCommand(R.Command.GetDaily, "d", Printing.dailyDay.ToString("yyyy-MM-dd")))
			{
				while (R.Read())
				{
					Printing.dailyPatients.Add(new Global.DailyReportItem
					{
						lName = R.GetString("lName"),
						fName = R.GetString("fName"),
						userID = R.GetString("userID"),
						pre = R.GetInt32("pre"),
						post = R.GetInt32("post"),
						daysSincePost = R.GetInt64("daysSincePost")
					});
				}
				// The daily page keeps its mode for as many pages as its list needs.
				Printing.pages.Clear();
				Printing.PagePrintModes.Clear();
				Printing.PagePrintModes.Add(Printing.PrintModes.Daily);
				pdBatchPrint.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
				ShowPrintPreview();
			}
			else MessageBox.Show(R.LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			ReturnToMain();
		}

		/// <summary>
		/// Shows pdBatchPrint maximized, its print button asking for the printer first
		/// (PrintPreview_PrintClick), as the viewer does.
		/// </summary>
		private void ShowPrintPreview()
		{
			printPreviewDialog.WindowState = FormWindowState.Maximized;
			printPreviewDialog.Icon = Properties.Resources.ralmetraIcon;
			Printing.SetPreviewPrintButton(printPreviewDialog, PrintPreview_PrintClick);
			ReallyShowAsDialog(printPreviewDialog);
		}
	}
}
