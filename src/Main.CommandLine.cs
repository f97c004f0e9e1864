using OpenCvSharp;
using System;
using System.Windows.Forms;

namespace Ralmetra
{
	public partial class Main : Form
	{
		/// <summary>
		/// A start with NOPIC or PIC (Program.Main) names a patient: the one with that file number
		/// (CheckUserIDExists) is opened, or else the New Patient job runs with the form filled from
		/// the command line. newData is cleared here, so a later login in the same run does not
		/// repeat it. With PIC, one picture is then taken from the camera into savePath.
		/// </summary>
		private void Main_Shown(object sender, EventArgs e)
		{
			if (!Global.Settings.cmdLine.newData)
			{
				return;
			}
			ulong patID = 0;
			if (!Global.Screening && R.RunCommand(R.Command.CheckUserIDExists, "ui", Global.Settings.cmdLine.idNumber) && R.Read())
			{
				patID = R.GetUInt64("patID");
			}
			if (patID != 0)
			{
				LoadPatient(patID, DateTime.MaxValue);
			}
			else
			{
				NewPatientToolStripMenuItem_Click(sender, e);
			}
			Global.Settings.cmdLine.newData = false;
			if (Global.Settings.cmdLine.pic)
			{
				TakePicture(Global.Settings.cmdLine.savePath);
			}
		}

		/// <summary>
		/// Reads one frame from the first camera and writes it to savePath; the file type follows
		/// the path's extension. A missing camera or OpenCV native library is reported in a box.
		/// </summary>
		private static void TakePicture(string savePath)
		{
			try
			{
				using (VideoCapture camera = new VideoCapture(0))
				using (Mat picture = new Mat())
				{
					if (camera.Read(picture))
					{
						picture.SaveImage(savePath);
					}
					else
					{
						MessageBox.Show("No picture could be taken from the camera.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + " " + ex.InnerException?.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
