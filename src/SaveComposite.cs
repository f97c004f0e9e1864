using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Asks what to do with a composite scan: Yes keeps it as a pattern, No saves it as an
    /// ordinary scan, and Cancel discards it.
    /// </summary>
    public partial class SaveComposite : Form
    {
        public SaveComposite()
        {
            InitializeComponent();
            Icon = Properties.Resources.ralmetraIcon;
        }
    }
}
