using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Shows a scan's details for editing. The caller fills the fields before showing it and, on
    /// OK, reads tbNote, tbListing, tbComment, cbPre and cbPattern back. tbDateTime is shown only.
    /// </summary>
    public partial class EditScan : Form
    {
        public EditScan()
        {
            InitializeComponent();
            Icon = Properties.Resources.ralmetraIcon;
        }
    }
}
