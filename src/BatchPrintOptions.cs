/*
 * Batch print dialog: the user picks which scans to print (selected, viewed or all of the
 * patient's scans), the graph type, scans per overlay page, a comment, and a printer or a PDF
 * email, and sees a live page count. Choosing a scan source refills the checklist and the parallel
 * filteredScans list. Every later check, type or count change runs CountPages, which also keeps
 * the pattern-every-page option and the overlay minimum consistent. When the dialog closes with
 * any result but Cancel, the close handler writes the comment, the print mode and the split of
 * checked scans into pages to the shared Printing state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Ralmetra
{
    public partial class BatchPrintOptions : Form
    {
        /// <summary>
        /// Set to false while the checklist is rebuilt or changed from code, so ClbScans_ItemCheck
        /// ignores those events.
        /// </summary>
        bool processCheckChange;
        readonly private List<ScanClass> selectedScans;
        readonly private List<ScanClass> viewedScans;
        /// <summary>
        /// Holds the scans shown in clbScans in the same order, so an item index in the checklist
        /// also indexes this list.
        /// </summary>
        readonly private List<ScanClass> filteredScans = new List<ScanClass>();
        /// <summary>
        /// Number of checked pattern scans in the leading run of patterns. CountPages sets it, and
        /// the close handler reuses it when building pages.
        /// </summary>
        int selectedPatternsCount;

        public BatchPrintOptions(List<ScanClass> SelectedScans, List<ScanClass> ViewedScans, ViewType View)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            PrinterSettings pSettings = new PrinterSettings();
            for(int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                cbPrinter.Items.Add(PrinterSettings.InstalledPrinters[i]);
            // A new PrinterSettings names the system default printer, so the dialog starts on that
            // printer.
            cbPrinter.Text = pSettings.PrinterName;
            tbEmail.Text = Global.patient.Email;
            // Email is offered only if the PDF printer is installed, EmailDefault is above 0 and
            // screening is off. An EmailDefault of 3 or more always checks it; 2 checks it only
            // when the patient has an address. Checking it runs CbEmail_CheckedChanged.
            if(cbPrinter.Items.Contains(Printing.PdfPrinter) && Global.Settings.EmailDefault > 0 && !Global.Screening)
            {
                cbEmail.Enabled =
                tbEmail.Enabled = true;
                cbEmail.Checked = Global.Settings.EmailDefault > 2 || (Global.Settings.EmailDefault > 1 && tbEmail.Text != String.Empty);
                if(tbEmail.Text == String.Empty && cbEmail.Checked)
                    tbEmail.Select();
            }

            selectedScans = SelectedScans;
            viewedScans = ViewedScans;
            Icon = Properties.Resources.ralmetraIcon;
            // Preselects the print type that matches the current view; setting these radios
            // already runs PrintType_Changed.
            switch(View)
            {
                case ViewType.Delta:
                case ViewType.Left:
                case ViewType.Right:
                    rbLineHistory.Checked = true;
                    break;
                case ViewType.DT:
                    rbLineHistory.Checked = true;
                    cbDTs.Checked = true;
                    break;
                case ViewType.BarDelta:
                    rbBarGraph.Checked = true;
                    break;
                case ViewType.BarDT:
                    rbBarGraph.Checked = true;
                    cbDTs.Checked = true;
                    break;
            }

            // Checking either radio runs PrintScans_Changed, which reads the scan lists, so they
            // must be stored first. With no selected scans, viewed scans are used and the Selected
            // option is disabled.
            rbSelected.Checked = rbSelected.Enabled = (selectedScans.Count > 0);
            rbViewedScans.Checked = (selectedScans.Count == 0);
        }

        private void AddScanToFiltered(ScanClass scan)
        {
            // Every scan starts checked. The item and the scan are added together to keep both
            // lists aligned.
            clbScans.Items.Add(scan.GetDetailString(), true);
            filteredScans.Add(scan);
        }

        private void GetScanList()
        {
            processCheckChange = false;
            clbScans.Items.Clear();
            filteredScans.Clear();
            if(clbScans.Enabled)
            {
                if(rbSelected.Checked)
                    for(int i = 0; i < selectedScans.Count; i++)
                        AddScanToFiltered(selectedScans[i]);
                if(rbViewedScans.Checked)
                    for(int i = 0; i < viewedScans.Count; i++)
                        AddScanToFiltered(viewedScans[i]);
                if(rbAll.Checked)
                    for(int i = 0; i < Global.patient.Scans.Count; i++)
                        AddScanToFiltered(Global.patient.Scans[i]);
            }
            processCheckChange = true;
        }

        private void PrintScans_Changed(object sender, EventArgs e)
        {
            if(((RadioButton)sender).Checked)
            {
                GetScanList();
                CountPages();
            }
        }

        private void PrintType_Changed(object sender, EventArgs e)
        {
            nudOverlayScans.Enabled = rbLineOverlay.Checked;
            CountPages();
        }

        private void CountPages()
        {
            if(filteredScans.Count > 0)
            {
                selectedPatternsCount = 0;
                // Counting stops at the first scan that is not a pattern, so only patterns at the
                // front of the list are counted.
                for(int i = 0; i < filteredScans.Count && filteredScans[i].Pat; i++)
                    if(clbScans.GetItemChecked(i))
                        selectedPatternsCount++;
                // Offered only when at least one pattern is checked and at least one other scan is
                // checked, and a history page has room for a scan beside the patterns.
                cbPatternEveryPage.Enabled = (selectedPatternsCount > 0 && clbScans.CheckedItems.Count > selectedPatternsCount)
                    && (rbLineOverlay.Checked || selectedPatternsCount < Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows);
                // Clears the option once it is no longer allowed. While it is on, raising the
                // overlay minimum leaves room for at least one other scan beside the repeated
                // patterns.
                cbPatternEveryPage.Checked &= cbPatternEveryPage.Enabled;
                if(cbPatternEveryPage.Checked)
                    nudOverlayScans.Minimum = selectedPatternsCount + 1;
                else
                    nudOverlayScans.Minimum = 1;
                lPageCount.Text = "Total: " + clbScans.CheckedItems.Count + " scans. ";
                if(cbPatternEveryPage.Checked)
                {
                    // Each page repeats the patterns, so only the remaining slots hold other
                    // scans. Example: 20 checked scans, 2 of them patterns, 10 per overlay page
                    // gives (20 - 2) / (10 - 2) = 2.25, shown as 3 pages.
                    if(rbLineOverlay.Checked)
                        lPageCount.Text += (int)Math.Ceiling((decimal)(clbScans.CheckedItems.Count - selectedPatternsCount) / (nudOverlayScans.Value - selectedPatternsCount));
                    else
                        lPageCount.Text += (int)Math.Ceiling((clbScans.CheckedItems.Count - selectedPatternsCount) / ((float)(Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows) - selectedPatternsCount));
                    lPageCount.Text += " pages.";
                }
                else
                {
                    // Example: 20 checked scans on a 3 by 2 history grid gives 20 / 6 = 3.33,
                    // shown as 4 pages.
                    if(rbLineOverlay.Checked)
                        lPageCount.Text += Math.Ceiling(clbScans.CheckedItems.Count / nudOverlayScans.Value).ToString("0");
                    else
                        lPageCount.Text += Math.Ceiling((float)clbScans.CheckedItems.Count / (Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows));
                    lPageCount.Text += " pages.";
                }
            }
            else
                lPageCount.Text = "Total: 0 scans. 0 pages.";
        }
        private void ClbScans_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the state changes, so the new state is set here first for
            // CountPages to see. The flag stops the nested ItemCheck raised by SetItemCheckState.
            if(processCheckChange)
            {
                processCheckChange = false;
                clbScans.SetItemCheckState(e.Index, e.NewValue);
                CountPages();
                processCheckChange = true;
            }
        }
        private void NudOverlayScans_ValueChanged(object sender, EventArgs e)
        {
            CountPages();
        }

        private void BatchPrintOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Print, Preview and Save Image all close with a result other than Cancel, so each of
            // them gets the page layout built here.
            if(DialogResult != DialogResult.Cancel)
            {
                Printing.Comment = tbComment.Text;

                if(cbDTs.Checked)
                {
                    if(rbBarGraph.Checked)
                        Printing.CurrentPrintMode = Printing.PrintModes.BarGraphHistoryDT;
                    if(rbLineHistory.Checked)
                        Printing.CurrentPrintMode = Printing.PrintModes.LineHistoryDT;
                    if(rbLineOverlay.Checked)
                        Printing.CurrentPrintMode = Printing.PrintModes.LineOverlayDT;
                }
                else
                {
                    if(rbBarGraph.Checked)
                        Printing.CurrentPrintMode = Printing.PrintModes.BarGraphHistory;
                    if(rbLineHistory.Checked)
                        Printing.CurrentPrintMode = Printing.PrintModes.LineHistory;
                    if(rbLineOverlay.Checked)
                        Printing.CurrentPrintMode = Printing.PrintModes.LineOverlay;
                }

                List<ScanClass> patternScans = new List<ScanClass>();
                Printing.pages.Clear();
                Printing.PagePrintModes.Clear();
                int i = 0;
                if(cbPatternEveryPage.Checked)
                {
                    // Takes the first selectedPatternsCount checked items, which are the checked
                    // leading patterns counted by CountPages. Index i then skips every leading
                    // pattern, checked or not, so no pattern is placed again.
                    int j = 0;
                    for(int k = 0; k < selectedPatternsCount; k++)
                    {
                        while(!clbScans.GetItemChecked(j))
                            j++;
                        patternScans.Add(filteredScans[j]);
                        j++;
                    }
                    while(filteredScans[i].Pat)
                        i++;
                }

                while(i < filteredScans.Count)
                {
                    List<ScanClass> temp = new List<ScanClass>();
                    if(cbPatternEveryPage.Checked)
                        for(int j = 0; j < patternScans.Count; j++)
                            temp.Add(patternScans[j]);

                    // Fills a page up to the overlay count or the history grid size, repeated
                    // patterns included. Unchecked scans are passed over but still advance i.
                    while(temp.Count < (rbLineOverlay.Checked ? nudOverlayScans.Value : (Global.Settings.PrintHistoryColumns * Global.Settings.PrintHistoryRows)) && i < filteredScans.Count)
                    {
                        if(clbScans.GetItemChecked(i))
                            temp.Add(filteredScans[i]);
                        i++;
                    }

                    // pages and PagePrintModes stay parallel, with one mode added for each page.
                    Printing.pages.Add(temp);
                    Printing.PagePrintModes.Add(Printing.CurrentPrintMode);
                }
            }
        }

        private void BatchPrintOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with LoadFormLocation in the constructor.
            Global.SaveFormLocation(this);
        }

        private void CbEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Email goes through the PDF printer, so the printer is fixed while email is checked.
            if(cbEmail.Checked)
                cbPrinter.Text = Printing.PdfPrinter;

            cbPrinter.Enabled = !cbEmail.Checked;
            btnPrint.Text = cbEmail.Checked ? "Send" : "Print";
        }

        private void TbEmail_TextChanged(object sender, EventArgs e)
        {
            // Also runs when the constructor fills in the patient's address, so the button starts
            // disabled when that address has no @.
            btnPrint.Enabled = tbEmail.Text.Contains("@");
        }
    }
}
