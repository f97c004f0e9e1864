/*
 * Drives a command-line start end to end: StartWith fills Global.Settings.cmdLine, opens Login
 * against the shared records server fixture, and a DialogDriver callback answers whatever forms
 * are open. The cases first seed the store through R, then check the patient header that Main
 * shows, or what the new-patient form held and whether the server now knows the file number.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ralmetra;
using Xunit;

namespace Ralmetra.Tests
{
	public class CommandLineTests : IClassFixture<RecordsServerFixture>
	{
		readonly RecordsServerFixture server;

		public CommandLineTests(RecordsServerFixture server) => this.server = server;

		/// <summary>
		/// A NOPIC start (what Program.Main leaves in cmdLine), then a login through Login. The
		/// new-patient form, when it comes, goes to answer from its own message queue; once Main is
		/// done with the start (newData cleared) its patient header is kept and File > Exit closes it.
		/// </summary>
		static string StartWith(string first, string last, string fileNumber, Action<AddEditPatient> answer)
		{
			Global.Settings.cmdLine.firstName = first;
			Global.Settings.cmdLine.lastName = last;
			Global.Settings.cmdLine.idNumber = fileNumber;
			Global.Settings.cmdLine.pic = false;
			Global.Settings.cmdLine.newData = true;
			// header also serves as the done flag: once it is set, the callback stops acting on
			// Main.
			string header = null;
			Exception failed = null;
			// Keeps answer from running twice when the callback fires again while the form is
			// still open.
			bool answered = false;
			using (var login = new Login())
			using (new DialogDriver(forms => {
				Main main = forms.OfType<Main>().FirstOrDefault();
				AddEditPatient aep = forms.OfType<AddEditPatient>().FirstOrDefault();
				if (aep != null && !answered) {
					answered = true;
					// answer runs later on the form's own message loop, so its exception cannot
					// reach the caller; it is kept in failed and the form is closed so the start
					// can go on.
					aep.BeginInvoke(new Action(() => {
						try {
							answer(aep);
						} catch (Exception e) {
							failed = e;
							aep.Close();
						}
					}));
				} else if (main != null && aep == null && header == null && !Global.Settings.cmdLine.newData) {
					header = DialogDriver.Find<Label>(main, "lPatient").Text;
					DialogDriver.Item(main, "exitToolStripMenuItem").PerformClick();
				}
			})) {
				login.Show();
				login.tbUserName.Text = "owner";
				login.tbPassword.Text = "secret1";
				DialogDriver.Click(login, "OK");
			}
			// Raises a failure from answer here, on the calling thread, with the original as inner
			// exception.
			if (failed != null) throw new Exception("In the form: " + failed.Message, failed);
			return header;
		}

		[Fact]
		public void AStartWithAKnownFileNumberOpensThatPatient()
		{
			R.Init("owner", "secret1");
			R.AddPatient(new R.JsonPatientData { LName = "Line", FName = "Cora", UserID = "CL1", ReEvalDate = "0001-01-01 00:00:00" });
			// If the new-patient form opens, answer throws, and StartWith raises "In the form: The
			// new-patient form came up".
			Assert.Equal("Cora Line: CL1", StartWith("Other", "Name", "CL1", a => throw new Exception("The new-patient form came up")));
		}

		[Fact]
		public void AStartWithANewFileNumberBringsUpTheFilledFormAndSavesThePatient()
		{
			string filled = null;
			string header = StartWith("Ann", "Lee", "CL2", a => {
				filled = a.Text + ": " + a.tbFirstName.Text + " " + a.tbLastName.Text + " " + a.tbUserID.Text;
				DialogDriver.Click(a, "OK");
			});
			Assert.Equal("Add Patient: Ann Lee CL2", filled);
			Assert.Equal("Ann Lee: CL2", header);
			Assert.False(Global.Settings.cmdLine.newData);
			// Asks the server directly whether file number CL2 now exists.
			Assert.True(server.Run("owner", "secret1", R.Command.CheckUserIDExists, "ui", "CL2"));
			Assert.True(R.Read());
		}
	}
}
