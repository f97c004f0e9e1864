/*
 * Tests of the Login window against the records server fixture: logging in, leaving Main by exit
 * or logout, a rejected password, a forced password reset and an update offer. Windows that open
 * while Login's OK click or constructor runs are handled in DialogDriver callbacks, which answer
 * boxes, fill dialogs and click Main's menu items. Server-side effects are then checked through
 * server.Run with the credentials that should or should not work.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralmetra;
using Xunit;

namespace Ralmetra.Tests
{
	public class ServerLoginTests : IClassFixture<RecordsServerFixture>
	{
		readonly RecordsServerFixture server;

		public ServerLoginTests(RecordsServerFixture server) => this.server = server;

		static void LogIn(Login login, string user, string password)
		{
			login.tbUserName.Text = user;
			login.tbPassword.Text = password;
			DialogDriver.Click(login, "OK");
		}

		/// <summary>
		/// Logs in through Login's OK; when Main opens, its title is kept and the menu item is clicked.
		/// </summary>
		static string LogInAndLeave(Login login, string user, string password, string leaveItem, Action<Form[]> other = null)
		{
			string title = null;
			using (new DialogDriver(forms => {
				Main main = forms.OfType<Main>().FirstOrDefault();
				// The title == null guard makes the leave item be clicked only once, on the first
				// callback that sees Main; the callback passes to other only while Main is not
				// open, such as for a SetPassword window shown before it.
				if (main != null && title == null) {
					title = main.Text;
					DialogDriver.Item(main, leaveItem).PerformClick();
				} else if (main == null) other?.Invoke(forms);
			})) {
				LogIn(login, user, password);
			}
			return title;
		}

		[Fact]
		public void OwnerLogsInToMainThenExitEndsTheProgram()
		{
			var login = new Login();
			login.Show();
			Assert.Equal("Ralmetra Cloud - Test Clinic - Dr Test Owner", LogInAndLeave(login, "Owner", "secret1", "exitToolStripMenuItem"));
			Assert.True(login.IsDisposed);
			// The login is recorded with this machine's disk serial.
			Assert.True(server.Run("owner", "secret1", R.Command.GetLog, "uid", "1"));
			Assert.True(R.Read());
		}

		[Fact]
		public void LogoutReturnsToLogin()
		{
			using (var login = new Login()) {
				login.Show();
				Assert.NotNull(LogInAndLeave(login, "owner", "secret1", "logoutToolStripMenuItem"));
				Assert.True(login.Visible);
				login.Close();
			}
		}

		[Fact]
		public void WrongPasswordShowsTheServersErrorAndStaysOnLogin()
		{
			string shown = null;
			using (var login = new Login())
			using (new DialogDriver(forms => {
				Form box = forms.FirstOrDefault(f => f.Text == "Error");
				if (box != null) {
					shown = box.Text;
					DialogDriver.Click(box, "OK");
				}
			})) {
				login.Show();
				LogIn(login, "owner", "not-it");
				Assert.Equal("", login.tbPassword.Text);
				Assert.True(login.Visible);
				Assert.Equal("Error", shown);
				Assert.Equal("Invalid user name or password.", R.LastError);
				login.Close();
			}
		}

		[Fact]
		public void ForcedResetAsksForANewPasswordAndStoresIt()
		{
			// The new user gets a password and then a reset one, so logging in with temp1 leads to
			// the SetPassword window.
			Assert.True(server.Run("owner", "secret1", R.Command.AddUserLevel, "un", "desk", "pw", "first1", "lev", "20", "dn", "Front Desk"));
			Assert.True(server.Run("owner", "secret1", R.Command.ResetUserPassword, "un", "desk", "pw", "temp1"));
			using (var login = new Login()) {
				login.Show();
				string title = LogInAndLeave(login, "desk", "temp1", "logoutToolStripMenuItem", forms => {
					SetPassword set = forms.OfType<SetPassword>().FirstOrDefault();
					if (set != null) {
						// Every visible text box gets the same value, so the new password and its
						// repetition match.
						foreach (TextBox tb in DialogDriver.All(set).OfType<TextBox>().Where(t => t.Visible)) tb.Text = "newpass9";
						DialogDriver.Click(set, "OK");
					}
				});
				Assert.Equal("Ralmetra Cloud - Test Clinic - Front Desk", title);
				login.Close();
			}
			Assert.True(server.Run("desk", "newpass9", R.Command.GetUser));
			// After the change, the temporary password is refused.
			Assert.False(server.Run("desk", "temp1", R.Command.GetUser));
		}

		[Fact]
		public void ANewerVersionOnTheServerOffersTheUpdate()
		{
			// The third line says whether the update is forced; one that is no boolean word is not.
			foreach (string forced in new[] { "False", "0" }) {
				string asked = null;
				// The manifest lines are the offered version, the setup file, the forced flag and
				// one more flag.
				File.WriteAllText(Path.Combine(server.Www, "Ralmetra.txt"), "99.0.0.0\r\nRalmetraSetup.exe\r\n" + forced + "\r\nFalse\r\n");
				try {
					using (new DialogDriver(forms => {
						Form box = forms.FirstOrDefault(f => f.Text == "Update");
						if (box != null) {
							asked = box.Text;
							DialogDriver.Click(box, "No");
						}
					}))
					using (var login = new Login()) {
						// The Update box is answered while the constructor runs, since Login is
						// never shown here.
						Assert.Equal("Update", asked);
					}
				} finally {
					// Writing back the program's own version keeps later tests from being offered
					// an update.
					File.WriteAllText(Path.Combine(server.Www, "Ralmetra.txt"), Global.GetVersion(false) + "\r\n");
				}
			}
		}
	}
}
