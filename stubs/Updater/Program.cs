// Stand-in for RalmetraUpdater.exe, the maker's installer host that Login and Main start (elevated)
// to install an update, with the installer's name from line 2 of the version file Ralmetra.txt.
// It installs nothing: it adds one line, the time and the installer's name, to RalmetraUpdater.log
// in its own folder, shows that line and exits.
//
//   mono RalmetraUpdater.exe "RalmetraSetup.exe"
using System;
using System.IO;
using System.Windows.Forms;

namespace RalmetraUpdater
{
	static class Program
	{
		static void Main(string[] args)
		{
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " install " + string.Join(" ", args);
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RalmetraUpdater.log"), line + Environment.NewLine);
			MessageBox.Show(line, "Ralmetra Updater");
		}
	}
}
