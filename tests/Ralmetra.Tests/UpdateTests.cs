using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ralmetra.Tests
{
	public class UpdateTests : IClassFixture<RecordsServerFixture>
	{
		readonly RecordsServerFixture server;

		public UpdateTests(RecordsServerFixture server) => this.server = server;

		[Fact]
		public void AcceptingTheUpdateStartsTheUpdaterWithTheInstallerFromTheVersionFile()
		{
			string file = Path.Combine(server.Www, "Ralmetra.txt"), before = File.ReadAllText(file);
			// the updater is started by its bare name from the working folder, and logs beside itself
			string log = Path.Combine(Environment.CurrentDirectory, "RalmetraUpdater.log");
			File.Delete(log);
			File.WriteAllText(file, "2.6.0.0\r\nRalmetraSetup-2.6.exe\r\nFalse\r\n");
			try {
				using (new DialogDriver(forms => {
					Form box = forms.FirstOrDefault(f => f.Text == "Update");
					if (box != null) DialogDriver.Click(box, "Yes");
				}))
				using (new Login()) {
					for (int i = 0; i < 50 && !File.Exists(log); i++) Thread.Sleep(200);
					Assert.Contains(" RalmetraSetup-2.6.exe", File.ReadAllText(log));
				}
			} finally {
				File.WriteAllText(file, before);
				// the updater's message box waits for a click: end the updater this test host started
				Process.Start("pkill", $"-P {Process.GetCurrentProcess().Id} -f RalmetraUpdater.exe").WaitForExit();
			}
		}
	}
}
