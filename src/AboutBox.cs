using System.Reflection;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Shows the product name, the version as the login screen shows it, and the assembly's
    /// copyright.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            Icon = Properties.Resources.ralmetraIcon;

            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            lProductName.Text = Application.ProductName;
            lVersion.Text = $"Version {Global.GetVersion(expanded: true)} Beta1";
            lCopyright.Text = customAttributes.Length != 0 ? ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright : "";
            Text = "About " + Application.ProductName;
        }
    }
}
