using System;
using System.Windows.Forms;

namespace Ralmetra
{
	public partial class Main : Form
	{
		public ViewType View => view;

		private void PrintPreview_PrintClick(object sender, EventArgs e)
		{
			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				pdBatchPrint.Print();
			}
		}

		/// <summary>
		/// Login shows itself again for any result but Cancel, and ends the program on Cancel.
		/// </summary>
		private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (AboutBox about = new AboutBox())
			{
				about.ShowDialog();
			}
		}
	}
}
