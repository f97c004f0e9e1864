using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Lists keyboard shortcuts. Each entry of keys is "key;description"; empty entries are
    /// skipped. The window opens centred on owner.
    /// </summary>
    public partial class HotKeys : Form
    {
        public HotKeys(string[] keys, Form owner)
        {
            InitializeComponent();
            Icon = Properties.Resources.ralmetraIcon;

            lvKeys.BeginUpdate();
            foreach (string line in keys)
            {
                if (line.Trim() == "")
                {
                    continue;
                }
                // Only the first ';' separates, so a description may contain more of them.
                int split = line.IndexOf(';');
                if (split < 0)
                {
                    lvKeys.Items.Add(new ListViewItem(new[] { line, "" }));
                }
                else
                {
                    lvKeys.Items.Add(new ListViewItem(new[] { line.Substring(0, split), line.Substring(split + 1) }));
                }
            }
            chDescription.Width = -1;
            lvKeys.EndUpdate();

            Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
        }
    }
}
