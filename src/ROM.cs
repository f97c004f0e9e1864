/*
 * Shows the current patient's range-of-motion results in a grid, starts new tests, and prints,
 * previews, e-mails or saves chosen procedures as images. The procedure list on the right is
 * filled from Global.Settings.ROM_C_Ps, and its index is what the test buttons and the Random
 * button pass on. UpdateList rebuilds the grid from Global.patient.ROMResults with one row per
 * test; only the first row of a procedure has a non-empty procedure name, and the grouping,
 * selection, filtering and printing code all find a group's head row that way. btnPrint_Click
 * fills the static page lists in Printing, which the PrintDocument handlers wired in the
 * constructor read back while drawing. The groupSelectionQueued flag, together with
 * SelectionChanged, keeps every row of a selected procedure selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ralmetra
{
	public class ROM : Form
	{
		private IContainer components;

		private ListBox lbROMProcedures;

		private Button btnSingleTest;

		private Button btnTrippleTest;

		public DataGridView dgvROM;

		private Button btnPrintPreview;

		private PrintPreviewDialog printPreviewDialog;

		private PrintDocument pdPrint;

		private PrintDialog printDialog;

		private CheckBox cbShowAllTests;

		private Label lPrinter;

		public ComboBox cbPrinter;

		public TextBox tbEmail;

		public CheckBox cbEmail;

		private Button btnPrint;

		private Button btnRandomResult;

		private Button btnView;

		private Button btnSelectMulti;

		private Button btnSaveImage;

		/// <summary>
		/// True while a SelectWholeGroups pass is posted or running, so that SelectionChanged posts
		/// at most one pass at a time.
		/// </summary>
		private bool groupSelectionQueued;

		/// <summary>
		/// Paired with reopenDelay: BtnTest_Click waits until this much time has passed since a
		/// test dialog last closed. Starting at MinValue means the first test opens without
		/// waiting.
		/// </summary>
		private DateTime lastClose = DateTime.MinValue;
		private TimeSpan reopenDelay = TimeSpan.FromSeconds(3.0);
		/// <summary>
		/// The list box is filled in ROM_C_Ps order, so a list index is also a ROM_C_Ps index; each
		/// entry's name comes from ROM_P_Ds, indexed by that entry's procedureID.
		/// </summary>
		public ROM()
		{
			this.InitializeComponent();
			Global.LoadFormLocation(this, true);
			this.Icon = Properties.Resources.ralmetraIcon;
			short procedureIndex = 0;
			while (procedureIndex < Global.Settings.ROM_C_Ps.Count)
			{
				this.lbROMProcedures.Items.Add(Global.Settings.ROM_P_Ds[(int)Global.Settings.ROM_C_Ps[procedureIndex].procedureID].procedureName);
				procedureIndex++;
			}
			// Setting index 0 raises SelectedIndexChanged, which enables both test buttons. With
			// no configured procedures they stay disabled, as the designer left them.
			if (this.lbROMProcedures.Items.Count > 0)
			{
				this.lbROMProcedures.SelectedIndex = 0;
			}
			// This must run before cbShowAllTests is set below, because that checkbox's change
			// handler looks up grid columns by name and they only exist once UpdateList has built
			// them.
			this.UpdateList();
			// The Printing handlers draw the pages from Printing.pagesROM, Printing.PagePrintModes
			// and Printing.pages, which btnPrint_Click fills just before each print.
			this.pdPrint.PrintPage += new PrintPageEventHandler(Printing.Print_PrintPage);
			this.pdPrint.BeginPrint += new PrintEventHandler(Printing.BeginPrint);
			this.pdPrint.EndPrint += new PrintEventHandler(Printing.EndPrint);
			this.pdPrint.QueryPageSettings += new QueryPageSettingsEventHandler(Printing.Print_QueryPageSettings);
			this.pdPrint.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
			this.cbShowAllTests.Checked = Global.Settings.ROMShowAllTests;
			// A new PrinterSettings holds the system default printer, so the drop-down list starts
			// on that printer when its name matches an installed one.
			PrinterSettings printerSetting = new PrinterSettings();
			int i = 0;
			while (i < PrinterSettings.InstalledPrinters.Count)
			{
				this.cbPrinter.Items.Add(PrinterSettings.InstalledPrinters[i]);
				i++;
			}
			this.cbPrinter.Text = printerSetting.PrinterName;
			this.tbEmail.Text = Global.patient.Email;
			// E-mailing is offered only when the PDF printer (Printing.PdfPrinter) exists,
			// EmailDefault is above 0 and no screening is active. Above 2 it starts checked. At 2
			// it starts checked only if the patient has an address.
			if (this.cbPrinter.Items.Contains(Printing.PdfPrinter) && Global.Settings.EmailDefault > 0 && !Global.Screening)
			{
				this.cbEmail.Enabled = this.tbEmail.Enabled = true;
				this.cbEmail.Checked = (Global.Settings.EmailDefault > 2 || (Global.Settings.EmailDefault > 1 && this.tbEmail.Text != ""));
				// When the box is checked but has no address, focus moves to the address field so
				// it can be typed in before printing.
				if (this.tbEmail.Text == "" && this.cbEmail.Checked)
				{
					this.tbEmail.Select();
				}
			}
		}

		private void BtnOK_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void LbROMProcedures_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A SelectedIndex of -1 means nothing is selected, and both test buttons then turn
			// off.
			this.btnSingleTest.Enabled = this.btnTrippleTest.Enabled = this.lbROMProcedures.SelectedIndex >= 0;
		}

		private void LbROMProcedures_DoubleClick(object sender, EventArgs e)
		{
			// A double-click runs whichever test type the settings mark as the default, through
			// the same click handler the buttons use.
			if (Global.Settings.ROMSingleTestDefault)
			{
				this.btnSingleTest.PerformClick();
				return;
			}
			this.btnTrippleTest.PerformClick();
		}

		private void BtnTest_Click(object sender, EventArgs e)
		{
			// The loop sleeps on the calling thread in 500 ms steps. Example: a reopen 1 s after a
			// close waits about 2 s more before the dialog is built.
			while (DateTime.Now - this.lastClose < reopenDelay)
			{
				System.Threading.Thread.Sleep(500);
			}

			try
			{
				// One handler serves both buttons; the sender tells a triple test from a single
				// one.
				ROMTest rom = new ROMTest(this.lbROMProcedures.SelectedIndex, sender == this.btnTrippleTest);
				rom.ShowDialog();
				// lastClose is only updated after a normal close; if construction or ShowDialog
				// throws, the message is shown and no delay is set.
				this.lastClose = DateTime.Now;
				this.UpdateList();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the columns and rows from scratch each time. Hidden columns carry the IDs that
		/// printing, viewing and group matching read back, and every row of a procedure carries the
		/// same rom_p_rID, procedureID and guidelineID.
		/// </summary>
		private void UpdateList()
		{
			// Removing all columns also removes every row, so the grid starts empty before rows
			// are added again.
			this.dgvROM.Columns.Clear();
			this.dgvROM.Columns.Add("rom_p_rID", "rom_p_rID");
			this.dgvROM.Columns.Add("rom_t_rID", "rom_t_rID");
			this.dgvROM.Columns.Add("procedureDateTime", "Date / Time");
			this.dgvROM.Columns.Add("procedureName", "Procedure");
			this.dgvROM.Columns.Add("procedureID", "procedureID");
			this.dgvROM.Columns.Add("testID", "Test");
			this.dgvROM.Columns.Add("guideline", "Guideline");
			this.dgvROM.Columns.Add("guidelineID", "guidelineID");
			this.dgvROM.Columns.Add("name1", "Part 1");
			this.dgvROM.Columns.Add("result1", "Result 1");
			this.dgvROM.Columns.Add("name2", "Part 2");
			this.dgvROM.Columns.Add("result2", "Result 2");
			DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn()
			{
				Name = "tripple",
				HeaderText = "Tripple"
			};
			this.dgvROM.Columns.Add(dataGridViewCheckBoxColumn);
			this.dgvROM.Columns.Add("part1a", "part1a");
			this.dgvROM.Columns.Add("part1b", "part1b");
			this.dgvROM.Columns.Add("part1c", "part1c");
			this.dgvROM.Columns.Add("part2a", "part2a");
			this.dgvROM.Columns.Add("part2b", "part2b");
			this.dgvROM.Columns.Add("part2c", "part2c");
			this.dgvROM.Columns.Add("comment", "Comment");
			this.dgvROM.Columns["rom_p_rID"].Visible = false;
			this.dgvROM.Columns["rom_t_rID"].Visible = false;
			// AllCells columns fit their content, and the Fill comment column takes whatever width
			// is left.
			this.dgvROM.Columns["procedureDateTime"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["procedureName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["testID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["guideline"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["name1"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["result1"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["name2"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["result2"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["part1a"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["part1b"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["part1c"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["part2a"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["part2b"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["part2c"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.dgvROM.Columns["comment"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			// Same visibility rule as CbShowAllTests_CheckedChanged: the per-attempt columns or
			// the Tripple flag, never both.
			this.dgvROM.Columns["part1a"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part1b"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part1c"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part2a"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part2b"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part2c"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["tripple"].Visible = !this.cbShowAllTests.Checked;
			this.dgvROM.Columns["procedureID"].Visible = false;
			this.dgvROM.Columns["guidelineID"].Visible = false;
			// Rows follow ROMResults order. btnRandomResult_Click inserts at index 0, so its
			// results appear at the top.
			for (int i = 0; i < Global.patient.ROMResults.Count; i++)
			{
				// The stored procedureID, testID and guidelineID are used directly as list indexes
				// into the settings tables.
				ROM_P_D item = Global.Settings.ROM_P_Ds[Global.patient.ROMResults[i].procedureID];
				for (int j = 0; j < Global.patient.ROMResults[i].testResults.Count; j++)
				{
					ROM_T_D rOMTD = Global.Settings.ROM_T_Ds[Global.patient.ROMResults[i].testResults[j].testID];
					// Each value is placed by looking up its column's Index by name, so the slot
					// order does not depend on the order the columns were added in.
					object[] values = new object[this.dgvROM.Columns.Count];
					values[this.dgvROM.Columns["rom_p_rID"].Index] = Global.patient.ROMResults[i].procedureResultsID;
					values[this.dgvROM.Columns["rom_t_rID"].Index] = Global.patient.ROMResults[i].testResults[j].testResultID;
					values[this.dgvROM.Columns["procedureID"].Index] = Global.patient.ROMResults[i].procedureID;
					// Only a procedure's first test row gets the date, name and comment, and the
					// other rows get empty strings. The grouping code finds head rows by
					// ToString() == "", so these cells must not be left null.
					if (j == 0)
					{
						values[this.dgvROM.Columns["procedureDateTime"].Index] = Global.patient.ROMResults[i].procedureDateTime.ToString("g");
						values[this.dgvROM.Columns["procedureName"].Index] = item.procedureName;
						values[this.dgvROM.Columns["comment"].Index] = Global.patient.ROMResults[i].comment;
					}
					else
					{
						values[this.dgvROM.Columns["procedureDateTime"].Index] = "";
						values[this.dgvROM.Columns["procedureName"].Index] = "";
						values[this.dgvROM.Columns["comment"].Index] = "";
					}
					values[this.dgvROM.Columns["testID"].Index] = rOMTD.testName;
					values[this.dgvROM.Columns["guideline"].Index] = Global.Settings.ROM_Gs[Global.patient.ROMResults[i].guidelineID].guidelineName;
					values[this.dgvROM.Columns["guidelineID"].Index] = Global.patient.ROMResults[i].guidelineID;
					values[this.dgvROM.Columns["name1"].Index] = rOMTD.part1Name;
					values[this.dgvROM.Columns["name2"].Index] = rOMTD.part2Name;
					// A result at or below zero shows as N/A. Example: Result(0) of 0 gives "N/A";
					// 42.5 is formatted with ROMPrec.
					if (Global.patient.ROMResults[i].testResults[j].Result(0) > 0f)
					{
						values[this.dgvROM.Columns["result1"].Index] = Global.patient.ROMResults[i].testResults[j].Result(0).ToString(Global.Settings.ROMPrec);
					}
					else
					{
						values[this.dgvROM.Columns["result1"].Index] = "N/A";
					}
					if (Global.patient.ROMResults[i].testResults[j].Result(1) > 0f)
					{
						values[this.dgvROM.Columns["result2"].Index] = Global.patient.ROMResults[i].testResults[j].Result(1).ToString(Global.Settings.ROMPrec);
					}
					else
					{
						values[this.dgvROM.Columns["result2"].Index] = "N/A";
					}
					values[this.dgvROM.Columns["tripple"].Index] = Global.patient.ROMResults[i].tripple;
					// Single-test results leave the six per-attempt cells null. For triple
					// results, data[k, 0..2] are the three attempts of part k, and they show only
					// when that part's Result is above zero.
					if (Global.patient.ROMResults[i].tripple)
					{
						if (Global.patient.ROMResults[i].testResults[j].Result(0) > 0f)
						{
							values[this.dgvROM.Columns["part1a"].Index] = Global.patient.ROMResults[i].testResults[j].data[0, 0].ToString(Global.Settings.ROMPrec);
							values[this.dgvROM.Columns["part1b"].Index] = Global.patient.ROMResults[i].testResults[j].data[0, 1].ToString(Global.Settings.ROMPrec);
							values[this.dgvROM.Columns["part1c"].Index] = Global.patient.ROMResults[i].testResults[j].data[0, 2].ToString(Global.Settings.ROMPrec);
						}
						else
						{
							values[this.dgvROM.Columns["part1a"].Index] = "N/A";
							values[this.dgvROM.Columns["part1b"].Index] = "N/A";
							values[this.dgvROM.Columns["part1c"].Index] = "N/A";
						}
						if (Global.patient.ROMResults[i].testResults[j].Result(1) > 0f)
						{
							values[this.dgvROM.Columns["part2a"].Index] = Global.patient.ROMResults[i].testResults[j].data[1, 0].ToString(Global.Settings.ROMPrec);
							values[this.dgvROM.Columns["part2b"].Index] = Global.patient.ROMResults[i].testResults[j].data[1, 1].ToString(Global.Settings.ROMPrec);
							values[this.dgvROM.Columns["part2c"].Index] = Global.patient.ROMResults[i].testResults[j].data[1, 2].ToString(Global.Settings.ROMPrec);
						}
						else
						{
							values[this.dgvROM.Columns["part2a"].Index] = "N/A";
							values[this.dgvROM.Columns["part2b"].Index] = "N/A";
							values[this.dgvROM.Columns["part2c"].Index] = "N/A";
						}
					}
					this.dgvROM.Rows.Add(values);
				}
			}
			// The grid may have selected a row while rows were being added, so groups are made
			// whole directly here rather than through a posted pass.
			this.SelectWholeGroups();
		}

		/// <summary>
		/// Shared by Preview, Print and Save Image, and the sender picks the branch. The page lists
		/// are built the same way for all three.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			if (this.dgvROM.SelectedRows.Count <= 0)
			{
				return;
			}
			this.pdPrint.PrinterSettings.PrinterName = this.cbPrinter.Text;
			this.printDialog.Document = this.pdPrint;
			this.printPreviewDialog.Document = this.pdPrint;
			this.pdPrint.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
			// These static lists are read by the Printing handlers, so they are cleared before
			// each job; otherwise pages from an earlier job would print again.
			Printing.pagesROM.Clear();
			Printing.PagePrintModes.Clear();
			List<ROMProcedureResult> rOMProcedureResults = new List<ROMProcedureResult>();
			for (int i = 0; i < this.dgvROM.Rows.Count; i++)
			{
				// Only head rows are taken, so a fully selected group adds its procedure once.
				// Example: a selected group of three test rows adds one result.
				if (this.dgvROM.Rows[i].Selected && this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["procedureName"].Index].Value.ToString() != "")
				{
					rOMProcedureResults.Add(Global.GetROMProcedureResult((long)this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["rom_p_rID"].Index].Value));
				}
			}
			// One procedure prints on a ROMSingle page; otherwise procedures go five to a ROMMulti
			// page. Example: 12 selected give pages of 5, 5 and 2.
			if (rOMProcedureResults.Count == 1)
			{
				Printing.PagePrintModes.Add(Printing.PrintModes.ROMSingle);
				Printing.pagesROM.Add(rOMProcedureResults);
			}
			else
			{
				for (int j = 0; j < rOMProcedureResults.Count; j += 5)
				{
					List<ROMProcedureResult> rOMProcedureResults1 = new List<ROMProcedureResult>();
					for (int k = j; k < j + 5 && k < rOMProcedureResults.Count; k++)
					{
						rOMProcedureResults1.Add(rOMProcedureResults[k]);
					}
					Printing.pagesROM.Add(rOMProcedureResults1);
					Printing.PagePrintModes.Add(Printing.PrintModes.ROMMulti);
				}
			}
			// Print_PrintPage counts the pages in pages, so each ROM page has an empty entry there.
			Printing.pages.Clear();
			foreach (List<ROMProcedureResult> page in Printing.pagesROM) Printing.pages.Add(new List<ScanClass>());
			if (sender == this.btnPrintPreview)
			{
				this.printPreviewDialog.WindowState = FormWindowState.Maximized;
				// KeyPreview lets printPreviewDialog_KeyPress see Esc and P before the preview
				// control does.
				this.printPreviewDialog.KeyPreview = true;
				this.printPreviewDialog.Icon = Properties.Resources.ralmetraIcon;
				// The preview's print button shows the print dialog before printing.
				Printing.SetPreviewPrintButton(this.printPreviewDialog, PrintPreview_PrintClick);
				Main.ReallyShowAsDialog(this.printPreviewDialog);
				return;
			}
			// Preview has already returned, so a checked Email box takes over both the Print and
			// the Save Image buttons.
			if (this.cbEmail.Checked)
			{
				if (this.tbEmail.Text.Trim().Contains("@") && this.tbEmail.Text.Trim().LastIndexOf(".") > this.tbEmail.Text.Trim().LastIndexOf("@"))
				{
					Main.SendEmail(this.pdPrint, this.tbEmail.Text.Trim());
					return;
				}
				MessageBox.Show("Invalid Email Address", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (sender != this.btnSaveImage)
			{
				// Plain Print goes straight to the printer chosen in the combo box, without
				// showing a dialog.
				this.pdPrint.Print();
			}
			else
			{
				Global.SavePrintToImage(this.pdPrint, "ROM");
			}
		}

		private void PrintPreview_PrintClick(object sender, EventArgs e)
		{
			// printDialog.Document was set to pdPrint in btnPrint_Click, so choices made in the
			// dialog apply to this print.
			if (this.printDialog.ShowDialog() == DialogResult.OK)
			{
				this.pdPrint.Print();
			}
		}

		private void CbShowAllTests_CheckedChanged(object sender, EventArgs e)
		{
			this.dgvROM.Columns["part1a"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part1b"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part1c"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part2a"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part2b"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["part2c"].Visible = this.cbShowAllTests.Checked;
			this.dgvROM.Columns["tripple"].Visible = !this.cbShowAllTests.Checked;
		}

		/// <summary>
		/// KeyPreview on the form routes keys here first. KeyValue 16 is Shift, which disables the
		/// grid while it is held. KeyValue 17 is Ctrl, which shows only the groups that share the
		/// current row's procedure and guideline.
		/// </summary>
		private void ROM_KeyDown(object sender, KeyEventArgs e)
		{
			base.Cursor = Cursors.WaitCursor;
			if (e.KeyValue == 16)
			{
				this.dgvROM.Enabled = false;
			}
			if (e.KeyValue == 17 && this.dgvROM.CurrentRow != null)
			{
				int index = this.dgvROM.CurrentRow.Index;
				// Steps back from the current row to its group's head row.
				while (this.dgvROM.Rows[index].Cells[this.dgvROM.Columns["procedureName"].Index].Value.ToString() == "")
				{
					index--;
				}
				for (int i = 0; i < this.dgvROM.Rows.Count; i++)
				{
					// Continuation rows copy the row above, which the forward loop has already
					// decided. Row 0 is always a head row, so i - 1 is never negative here.
					if (this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["procedureName"].Index].Value.ToString() == "")
					{
						this.dgvROM.Rows[i].Visible = this.dgvROM.Rows[i - 1].Visible;
					}
					else
					{
						// The cells hold boxed short and sbyte values, so Equals compares the
						// values, where == on object would compare references.
						this.dgvROM.Rows[i].Visible = this.dgvROM.Rows[i].Cells["procedureID"].Value.Equals(this.dgvROM.Rows[index].Cells["procedureID"].Value) && this.dgvROM.Rows[i].Cells["guidelineID"].Value.Equals(this.dgvROM.Rows[index].Cells["guidelineID"].Value);
					}
				}
			}
			base.Cursor = Cursors.Default;
		}

		private void ROM_KeyUp(object sender, KeyEventArgs e)
		{
			base.Cursor = Cursors.WaitCursor;
			if (e.KeyValue == 16)
			{
				this.dgvROM.Enabled = true;
			}
			// Releasing Ctrl shows every row again, whatever the filter hid.
			if (e.KeyValue == 17)
			{
				for (int i = 0; i < this.dgvROM.Rows.Count; i++)
				{
					this.dgvROM.Rows[i].Visible = true;
				}
			}
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Mono raises SelectionChanged for every row while a click clears the old selection (the
		/// old group would then select itself again), for the rows the grid removes, and for a row
		/// it adds before the row has its values. So the groups are made whole once the grid is
		/// done, and the changes made meanwhile do not queue another pass.
		/// </summary>
		private void dgvROM_SelectionChanged(object sender, EventArgs e)
		{
			// BeginInvoke needs a created window handle, and the Disposing check keeps a pass from
			// being posted while the form is being torn down.
			if (!this.groupSelectionQueued && this.IsHandleCreated && !this.Disposing)
			{
				this.groupSelectionQueued = true;
				// The posted call runs from the message loop after the grid has finished its own
				// selection changes.
				this.BeginInvoke(new Action(this.SelectWholeGroups));
			}
		}

		/// <summary>
		/// Every row of a procedure group shares one selection state. From any selected row it
		/// steps back to the group's head row (the one with a non-empty procedure name), then
		/// selects the head and all continuation rows after it. The closing decrement lets the
		/// loop's increment land on the first row after the group.
		/// </summary>
		private void SelectWholeGroups()
		{
			// The flag is also set when UpdateList calls this directly, so the rows selected here
			// do not post one more pass.
			this.groupSelectionQueued = true;
			for (int i = 0; i < this.dgvROM.Rows.Count; i++)
			{
				if (this.dgvROM.Rows[i].Selected)
				{
					while (this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["procedureName"].Index].Value.ToString() == "")
					{
						i--;
					}
					do
					{
						this.dgvROM.Rows[i].Selected = true;
						i++;
					}
					while (i < this.dgvROM.Rows.Count && this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["procedureName"].Index].Value.ToString() == "");
					i--;
				}
			}
			// Clearing the flag lets the next change made by the user post a new pass.
			this.groupSelectionQueued = false;
		}

		/// <summary>
		/// Builds a triple result with random values for every test of the selected procedure and
		/// guideline, saves it, and shows it at the top of the grid.
		/// </summary>
		private void btnRandomResult_Click(object sender, EventArgs e)
		{
			int selectedIndex = this.lbROMProcedures.SelectedIndex;
			short procedureID = Global.Settings.ROM_C_Ps[selectedIndex].procedureID;
			sbyte guidelineID = Global.Settings.ROM_C_Ps[selectedIndex].guidelineID;
			// Three attempts per part, which also makes the result a triple one.
			int num = 3;
			_ = Global.Settings.ROM_P_Ds[(int)procedureID];
			List<ROM_T_D> rOMTDs;
			List<float[]> tests;
			Global.GetROMTests(procedureID, guidelineID, out rOMTDs, out tests);
			float[,,] data = new float[rOMTDs.Count, 2, num];
			Random random = new Random();
			ROMProcedureResult rOMProcedureResult = new ROMProcedureResult()
			{
				tripple = num == 3,
				procedureDateTime = DateTime.Now,
				procedureID = procedureID,
				guidelineID = guidelineID,
				comment = DateTime.Now.ToString()
			};
			for (int i = 0; i < rOMTDs.Count; i++)
			{
				ROMTestResult rOMTestResult = new ROMTestResult(rOMProcedureResult.tripple)
				{
					testID = rOMTDs[i].testID
				};
				for (int j = 0; j < num; j++)
				{
					for (int k = 0; k < 2; k++)
					{
						// Each attempt is uniform in [0, 2 * tests[i][k]) and is stored rounded to
						// a whole number. Example: a tests value of 45 gives values from 0 up to
						// 90.
						data[i, k, j] = (float)random.NextDouble() * tests[i][k] * 2f;
						rOMTestResult.data[k, j] = (float)Math.Round((double)data[i, k, j], 0);
					}
				}
				rOMProcedureResult.testResults.Add(rOMTestResult);
			}
			// The ID returned by Save becomes rom_p_rID in the grid, and printing and View look
			// results up by it.
			rOMProcedureResult.procedureResultsID = rOMProcedureResult.Save();
			Global.patient.ROMResults.Insert(0, rOMProcedureResult);
			this.UpdateList();
		}

		private void btnView_Click(object sender, EventArgs e)
		{
			if (this.dgvROM.SelectedRows.Count <= 0)
			{
				return;
			}
			// Every row of a group carries the hidden IDs, so any selected row works. The unboxing
			// casts need the exact short, sbyte and long types that UpdateList stored.
			ROMDisplay rOMDisplay = new ROMDisplay((short)this.dgvROM.SelectedRows[0].Cells["procedureID"].Value, (sbyte)this.dgvROM.SelectedRows[0].Cells["guidelineID"].Value, (long)this.dgvROM.SelectedRows[0].Cells["rom_p_rID"].Value);
			rOMDisplay.ShowDialog();
		}

		private void printPreviewDialog_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			switch (keyChar)
			{
				// Esc closes the preview. P prints at once, unlike the preview's print button,
				// which shows the print dialog first.
				case '\u001B':
				{
					this.printPreviewDialog.Close();
					return;
				}
				default:
				{
					if (keyChar == 'P' || keyChar == 'p')
					{
						this.pdPrint.Print();
						return;
					}
					return;
				}
			}
		}

		/// <summary>
		/// Selects the group of the first selected row plus up to four later groups with the same
		/// procedure and guideline. Five is also the number btnPrint_Click puts on one ROMMulti
		/// page.
		/// </summary>
		private void btnSelectMulti_Click(object sender, EventArgs e)
		{
			if (this.dgvROM.SelectedRows.Count <= 0)
			{
				return;
			}
			int index = this.dgvROM.SelectedRows[0].Index;
			while (this.dgvROM.Rows[index].Cells[this.dgvROM.Columns["procedureName"].Index].Value.ToString() == "")
			{
				index--;
			}
			this.dgvROM.ClearSelection();
			int num = 1;
			// The search only runs forward from the head row. Example: with a head at row 4 and
			// matching heads at rows 7 and 12, three groups end up selected.
			for (int i = index + 1; i < this.dgvROM.Rows.Count && num < 5; i++)
			{
				if (this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["procedureName"].Index].Value.ToString() != "" && (short)this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["procedureID"].Index].Value == (short)this.dgvROM.Rows[index].Cells[this.dgvROM.Columns["procedureID"].Index].Value && (sbyte)this.dgvROM.Rows[i].Cells[this.dgvROM.Columns["guidelineID"].Index].Value == (sbyte)this.dgvROM.Rows[index].Cells[this.dgvROM.Columns["guidelineID"].Index].Value)
				{
					this.dgvROM.Rows[i].Selected = true;
					num++;
				}
			}
			// Only head rows are selected here; the selection changes post a SelectWholeGroups
			// pass that adds their continuation rows.
			this.dgvROM.Rows[index].Selected = true;
		}

		private void ROM_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Esc closes the form, which KeyPreview routes here even when a child control has
			// focus.
			if (e.KeyChar == '\u001B')
			{
				this.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the handlers as well as the layout: both test buttons share BtnTest_Click, and
		/// Preview, Print and Save Image share btnPrint_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbROMProcedures = new ListBox();
			this.btnSingleTest = new Button();
			this.btnTrippleTest = new Button();
			this.dgvROM = new DataGridView();
			this.btnPrintPreview = new Button();
			this.printPreviewDialog = new PrintPreviewDialog();
			this.pdPrint = new PrintDocument();
			this.printDialog = new PrintDialog();
			this.cbShowAllTests = new CheckBox();
			this.lPrinter = new Label();
			this.cbPrinter = new ComboBox();
			this.tbEmail = new TextBox();
			this.cbEmail = new CheckBox();
			this.btnPrint = new Button();
			this.btnRandomResult = new Button();
			this.btnView = new Button();
			this.btnSelectMulti = new Button();
			this.btnSaveImage = new Button();
			((ISupportInitialize)this.dgvROM).BeginInit();
			base.SuspendLayout();
			this.lbROMProcedures.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.lbROMProcedures.FormattingEnabled = true;
			this.lbROMProcedures.IntegralHeight = false;
			this.lbROMProcedures.Location = new Point(1069, 12);
			this.lbROMProcedures.Name = "lbROMProcedures";
			this.lbROMProcedures.Size = new System.Drawing.Size(156, 395);
			this.lbROMProcedures.TabIndex = 0;
			this.lbROMProcedures.SelectedIndexChanged += new EventHandler(this.LbROMProcedures_SelectedIndexChanged);
			this.lbROMProcedures.DoubleClick += new EventHandler(this.LbROMProcedures_DoubleClick);
			this.btnSingleTest.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnSingleTest.Enabled = false;
			this.btnSingleTest.Location = new Point(1069, 413);
			this.btnSingleTest.Name = "btnSingleTest";
			this.btnSingleTest.Size = new System.Drawing.Size(75, 23);
			this.btnSingleTest.TabIndex = 2;
			this.btnSingleTest.Text = "Single Test";
			this.btnSingleTest.UseVisualStyleBackColor = true;
			this.btnSingleTest.Click += new EventHandler(this.BtnTest_Click);
			this.btnTrippleTest.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnTrippleTest.Enabled = false;
			this.btnTrippleTest.Location = new Point(1150, 413);
			this.btnTrippleTest.Name = "btnTrippleTest";
			this.btnTrippleTest.Size = new System.Drawing.Size(75, 23);
			this.btnTrippleTest.TabIndex = 3;
			this.btnTrippleTest.Text = "Triple Test";
			this.btnTrippleTest.UseVisualStyleBackColor = true;
			this.btnTrippleTest.Click += new EventHandler(this.BtnTest_Click);
			this.dgvROM.AllowUserToAddRows = false;
			this.dgvROM.AllowUserToDeleteRows = false;
			this.dgvROM.AllowUserToOrderColumns = true;
			this.dgvROM.AllowUserToResizeRows = false;
			this.dgvROM.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvROM.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvROM.Location = new Point(12, 12);
			this.dgvROM.Name = "dgvROM";
			this.dgvROM.ReadOnly = true;
			this.dgvROM.RowHeadersVisible = false;
			this.dgvROM.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvROM.Size = new System.Drawing.Size(1051, 395);
			this.dgvROM.StandardTab = true;
			this.dgvROM.TabIndex = 4;
			this.dgvROM.SelectionChanged += new EventHandler(this.dgvROM_SelectionChanged);
			this.btnPrintPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnPrintPreview.Location = new Point(12, 413);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new System.Drawing.Size(75, 23);
			this.btnPrintPreview.TabIndex = 5;
			this.btnPrintPreview.Text = "Preview";
			this.btnPrintPreview.UseVisualStyleBackColor = true;
			this.btnPrintPreview.Click += new EventHandler(this.btnPrint_Click);
			this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog.Enabled = true;
			// The form has no resource file; the preview gets the program's icon.
			this.printPreviewDialog.Icon = Properties.Resources.ralmetraIcon;
			this.printPreviewDialog.Name = "printPreviewDialog";
			this.printPreviewDialog.Visible = false;
			this.printPreviewDialog.KeyPress += new KeyPressEventHandler(this.printPreviewDialog_KeyPress);
			this.printDialog.AllowPrintToFile = false;
			this.printDialog.UseEXDialog = true;
			this.cbShowAllTests.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cbShowAllTests.AutoSize = true;
			this.cbShowAllTests.Checked = true;
			this.cbShowAllTests.CheckState = CheckState.Indeterminate;
			this.cbShowAllTests.Location = new Point(967, 413);
			this.cbShowAllTests.Name = "cbShowAllTests";
			this.cbShowAllTests.Size = new System.Drawing.Size(96, 17);
			this.cbShowAllTests.TabIndex = 6;
			this.cbShowAllTests.Text = "Show All Tests";
			this.cbShowAllTests.UseVisualStyleBackColor = true;
			this.cbShowAllTests.CheckedChanged += new EventHandler(this.CbShowAllTests_CheckedChanged);
			this.lPrinter.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.lPrinter.AutoSize = true;
			this.lPrinter.Location = new Point(443, 416);
			this.lPrinter.Name = "lPrinter";
			this.lPrinter.Size = new System.Drawing.Size(40, 13);
			this.lPrinter.TabIndex = 18;
			this.lPrinter.Text = "Printer:";
			this.cbPrinter.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbPrinter.FormattingEnabled = true;
			this.cbPrinter.Location = new Point(489, 413);
			this.cbPrinter.Name = "cbPrinter";
			this.cbPrinter.Size = new System.Drawing.Size(210, 21);
			this.cbPrinter.TabIndex = 17;
			this.tbEmail.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.tbEmail.Enabled = false;
			this.tbEmail.Location = new Point(777, 413);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.Size = new System.Drawing.Size(184, 20);
			this.tbEmail.TabIndex = 19;
			this.cbEmail.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cbEmail.AutoSize = true;
			this.cbEmail.Enabled = false;
			this.cbEmail.Location = new Point(705, 417);
			this.cbEmail.Name = "cbEmail";
			this.cbEmail.Size = new System.Drawing.Size(66, 17);
			this.cbEmail.TabIndex = 20;
			this.cbEmail.Text = "Email to:";
			this.cbEmail.UseVisualStyleBackColor = true;
			this.btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnPrint.Location = new Point(93, 413);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 23);
			this.btnPrint.TabIndex = 21;
			this.btnPrint.Text = "Print";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			this.btnRandomResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnRandomResult.Location = new Point(886, 413);
			this.btnRandomResult.Name = "btnRandomResult";
			this.btnRandomResult.Size = new System.Drawing.Size(75, 23);
			this.btnRandomResult.TabIndex = 22;
			this.btnRandomResult.Text = "Random";
			this.btnRandomResult.UseVisualStyleBackColor = true;
			this.btnRandomResult.Click += new EventHandler(this.btnRandomResult_Click);
			this.btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnView.Location = new Point(336, 413);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(75, 23);
			this.btnView.TabIndex = 23;
			this.btnView.Text = "View";
			this.btnView.UseVisualStyleBackColor = true;
			this.btnView.Click += new EventHandler(this.btnView_Click);
			this.btnSelectMulti.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnSelectMulti.Location = new Point(255, 413);
			this.btnSelectMulti.Name = "btnSelectMulti";
			this.btnSelectMulti.Size = new System.Drawing.Size(75, 23);
			this.btnSelectMulti.TabIndex = 24;
			this.btnSelectMulti.Text = "Select Same";
			this.btnSelectMulti.UseVisualStyleBackColor = true;
			this.btnSelectMulti.Click += new EventHandler(this.btnSelectMulti_Click);
			this.btnSaveImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnSaveImage.Location = new Point(174, 413);
			this.btnSaveImage.Name = "btnSaveImage";
			this.btnSaveImage.Size = new System.Drawing.Size(75, 23);
			this.btnSaveImage.TabIndex = 25;
			this.btnSaveImage.Text = "Save Image";
			this.btnSaveImage.UseVisualStyleBackColor = true;
			this.btnSaveImage.Click += new EventHandler(this.btnPrint_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(1237, 448);
			base.Controls.Add(this.btnSaveImage);
			base.Controls.Add(this.btnSelectMulti);
			base.Controls.Add(this.btnView);
			base.Controls.Add(this.btnRandomResult);
			base.Controls.Add(this.btnPrint);
			base.Controls.Add(this.tbEmail);
			base.Controls.Add(this.cbEmail);
			base.Controls.Add(this.lPrinter);
			base.Controls.Add(this.cbPrinter);
			base.Controls.Add(this.cbShowAllTests);
			base.Controls.Add(this.btnPrintPreview);
			base.Controls.Add(this.dgvROM);
			base.Controls.Add(this.btnTrippleTest);
			base.Controls.Add(this.btnSingleTest);
			base.Controls.Add(this.lbROMProcedures);
			base.KeyPreview = true;
			base.MinimizeBox = false;
			base.Name = "ROM";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "ROM";
			base.KeyDown += new KeyEventHandler(this.ROM_KeyDown);
			base.KeyPress += new KeyPressEventHandler(this.ROM_KeyPress);
			base.KeyUp += new KeyEventHandler(this.ROM_KeyUp);
			((ISupportInitialize)this.dgvROM).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
