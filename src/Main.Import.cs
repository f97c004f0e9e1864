using System;
using System.Windows.Forms;

namespace Ralmetra
{
	public partial class Main : Form
	{
		/// <summary>
		/// File > Import: uploads the legacy 2.2 database named by the DBPath setting, resuming after
		/// the last SysID a cancelled run finished.
		/// </summary>
		private void importToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Start22Upload();
		}
	}
}
