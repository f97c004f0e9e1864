using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Page choices for printing from the scan viewer. The caller enables and checks the page
    /// boxes before showing it. Preview closes with Yes, Print (or Send) with OK, Save Image with
    /// Ignore and Cancel with Cancel. E-mail is offered as in BatchPrintOptions: it prints through
    /// the PDF printer (Printing.PdfPrinter), so it needs that printer, EmailDefault above 0 and no
    /// Screening.
    /// </summary>
    public partial class PrintOptions : Form
    {
        public PrintOptions()
        {
            InitializeComponent();
            Icon = Properties.Resources.ralmetraIcon;

            PrinterSettings pSettings = new PrinterSettings();
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                cbPrinter.Items.Add(PrinterSettings.InstalledPrinters[i]);
            }
            cbPrinter.Text = pSettings.PrinterName;
            tbEmail.Text = Global.patient.Email;
            if (cbPrinter.Items.Contains(Printing.PdfPrinter) && Global.Settings.EmailDefault > 0 && !Global.Screening)
            {
                cbEmail.Enabled = tbEmail.Enabled = true;
                // EmailDefault above 2 always pre-checks email; 2 pre-checks it only when the
                // patient has an address.
                cbEmail.Checked = Global.Settings.EmailDefault > 2 || (Global.Settings.EmailDefault > 1 && tbEmail.Text != String.Empty);
            }
        }

        private void CbEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEmail.Checked)
            {
                cbPrinter.Text = Printing.PdfPrinter;
            }
            cbPrinter.Enabled = !cbEmail.Checked;
            btnPrint.Text = cbEmail.Checked ? "Send" : "Print";
        }
    }
}
