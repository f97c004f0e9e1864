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
	}
}
