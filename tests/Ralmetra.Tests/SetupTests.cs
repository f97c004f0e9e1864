/*
 * Drives the Setup, user-management and batch-add dialogs through DialogDriver by answering each
 * form as it comes to the top, then checks what the records server, the registry and a second Main
 * show. The answer callback gets the top form and a count n, used here to tell a dialog's first
 * showing from the ones after a child dialog closes. All tests share one RecordsServerFixture, so
 * users and settings they add stay on that server. The Setup test snapshots the program's registry
 * values first and puts them back in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralmetra;
using Xunit;
using static Ralmetra.Tests.DialogDriver;

namespace Ralmetra.Tests
{
	public class SetupTests : IClassFixture<RecordsServerFixture>
	{
		/// <summary>
		/// Written in the full-hive form that Registry.GetValue takes; it names the same key that
		/// CreateSubKey opens by its subkey path below.
		/// </summary>
		const string Key = "HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra";
		readonly RecordsServerFixture server;

		public SetupTests(RecordsServerFixture server) => this.server = server;

		/// <summary>
		/// Each entry reads as "name - Lev n - display name", which is the text the assertions
		/// match.
		/// </summary>
		static string[] Users(AdminSettings admin) =>
			Find<ListBox>(admin, "lbUsers").Items.Cast<object>().Select(u => u.ToString()).ToArray();

		/// <summary>
		/// The file dialogs are forms under Mono: the path goes into the file name box.
		/// </summary>
		static void ChooseFile(Form dialog, string path, string button)
		{
			// The first visible drop-down combo is taken as the file name box; a full path typed
			// there and then Open or Save makes the dialog take that file.
			DialogDriver.All(dialog).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			DialogDriver.Click(dialog, button);
		}

		/// <summary>
		/// Main's job with the dialogs answered (DialogDriver.InMain).
		/// </summary>
		static void InMain(string user, string password, Action<Main> job, Action<Form, int> answer) =>
			DialogDriver.InMain(user, password, job, answer);

		[Fact]
		public void SetupSavesToTheServerAndTheRegistryAndMainFollows()
		{
			// Setup writes the program's registry values, which later tests (Screening mode reads
			// only those) must find as they were.
			Dictionary<string, (object, RegistryValueKind)> before;
			// Each value is kept with its kind so that the finally block can write it back with
			// the same type.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra"))
				before = key.GetValueNames().ToDictionary(v => v, v => (key.GetValue(v), key.GetValueKind(v)));
			// These are filled inside the job, while Main is still open.
			string titleAfter = null;
			bool locationsGone = false;
			try {
				InMain("owner", "secret1", main => {
					Press(main, "btnSetup");
					titleAfter = main.Text;
					// Reset Locations is expected to remove the whole Locations subkey.
					locationsGone = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Ralmetra\Locations") == null;
				}, (top, n) => {
					// Setup shows three times: first to change settings and open the e-mail server
					// dialog, then (n == 2) after that dialog closes to reset locations, and last
					// after the confirmation is answered, to click OK.
					if (top is Setup setup && n == 1) {
						// The combo's items follow ViewType's order, so the enum value doubles as
						// the index, as the server check below confirms.
						Find<ComboBox>(setup, "cbHomeScreen").SelectedIndex = (int)ViewType.BarDelta;
						// What choosing a colour in the colour dialog does.
						Find<PictureBox>(setup, "pbPreColor").BackColor = Color.Blue;
						Find<CheckBox>(setup, "cbEnglishUnits").Checked = true;
						Find<NumericUpDown>(setup, "nudDTMin").Value = 95;
						Find<CheckBox>(setup, "cbShowRecoup").Checked = false;
						Find<TextBox>(setup, "tbDisplayName").Text = "Dr Set Up";
						// The e-mail group is enabled only where the PDF printer is installed.
						Find<GroupBox>(setup, "gbEmail").Enabled = true;
						Find<RadioButton>(setup, "rbEmailDefault").Checked = true;
						Find<TabControl>(setup, "tcSetup").SelectedIndex = 1;
						Press(setup, "btnEmailServerSettings");
					} else if (top is EmailSettings mail) {
						Find<TextBox>(mail, "tbEmailServer").Text = "smtp.clinic.example";
						Find<NumericUpDown>(mail, "nudEmailPort").Value = 2525;
						Find<TextBox>(mail, "tbEmailUserName").Text = "front@clinic.example";
						DialogDriver.Click(mail, "OK");
					} else if (top is Setup again && n == 2) {
						Find<TabControl>(again, "tcSetup").SelectedIndex = 0;
						Press(again, "btnResetLocations");
					} else if (top.Text == "Confirmation") {
						DialogDriver.Click(top, "Yes");
					} else if (top is Setup last) {
						DialogDriver.Click(last, "OK");
					}
				});
				// The title is built from the program name, the clinic and the display name just
				// saved.
				Assert.Equal("Ralmetra Cloud - Test Clinic - Dr Set Up", titleAfter);
				Assert.True(locationsGone);

				// Run returns true on success and leaves the reply in R for Read and the typed
				// getters.
				Assert.True(server.Run("owner", "secret1", R.Command.GetSettings));
				Assert.True(R.Read());
				Assert.Equal((int)ViewType.BarDelta, R.GetInt16("homeScreenView"));
				// Color.Blue is ARGB 0xFF0000FF; the server keeps it without its alpha byte, so
				// 0x0000FF.
				Assert.Equal(0x0000FF, R.GetInt32("colorPre"));
				Assert.True(R.GetBoolean("englishUnits"));
				// Entered in Fahrenheit, kept in Celsius: 95 °F is 35 °C.
				Assert.Equal(35f, R.GetFloat("dtMin", 0f), 3);
				Assert.Equal(3, R.GetByte("emailDefault"));
				Assert.Equal("smtp.clinic.example", R.GetString("emailServer"));
				Assert.Equal(2525, R.GetUInt16("emailPort", 0));
				// showRecoup is checked in the registry, where it is kept as the text "False".
				Assert.Equal("False", Registry.GetValue(Key, "showRecoup", null));

				// Starting from a different view means the check can only pass if Main loads
				// BarDelta itself.
				ViewType view = ViewType.Delta;
				string title = null;
				// A second login makes a new Main read the saved settings back.
				InMain("owner", "secret1", main => {
					view = main.View;
					title = main.Text;
				}, (top, n) => { });
				Assert.Equal(ViewType.BarDelta, view);
				Assert.Equal("Ralmetra Cloud - Test Clinic - Dr Set Up", title);
				Assert.Equal(Color.Blue.ToArgb(), Global.Settings.ColorPre.ToArgb());
				// SI is false because English units were chosen.
				Assert.False(Global.Settings.SI);
				Assert.False(Global.Settings.ShowRecoup);
				Assert.Equal("front@clinic.example", Global.Settings.EmailUserName);
			} finally {
				// Values the test added are deleted and every saved value is rewritten, but
				// subkeys such as Locations are not brought back.
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra")) {
					foreach (string v in key.GetValueNames().Where(v => !before.ContainsKey(v)))
						key.DeleteValue(v);
					foreach (var v in before)
						key.SetValue(v.Key, v.Value.Item1, v.Value.Item2);
				}
			}
		}

		[Fact]
		public void AUserAddedInManageUsersLogsInAndIsResetAndDeleted()
		{
			string[] listed = null;
			// Admin Settings shows first to start Add User and again after NewUser closes, when
			// the list is read.
			InMain("owner", "secret1", main => Item(main, "manageUsersToolStripMenuItem").PerformClick(), (top, n) => {
				if (top is AdminSettings admin) {
					if (n == 1) {
						DialogDriver.Click(admin, "Add User");
					} else {
						listed = Users(admin);
						DialogDriver.Click(admin, "OK");
					}
				} else if (top is NewUser add) {
					add.tbUserName.Text = "Nurse";
					add.tbPassword.Text = "joy123";
					add.tbDisplayName.Text = "Nurse Joy";
					add.nudLevel.Value = 20;
					DialogDriver.Click(add, "OK");
				}
			});
			// The name typed as "Nurse" is listed in lower case.
			Assert.Contains("nurse - Lev 20 - Nurse Joy", listed);

			string title = null;
			InMain("nurse", "joy123", main => title = main.Text, (top, n) => { });
			Assert.Equal("Ralmetra Cloud - Test Clinic - Nurse Joy", title);

			// Reset Password, then Delete User, each from Admin Settings with the user selected.
			foreach (string button in new[] { "Reset Password", "Delete User" }) {
				InMain("owner", "secret1", main => Item(main, "adminSettingsToolStripMenuItem").PerformClick(), (top, n) => {
					if (top is AdminSettings admin) {
						if (n == 1) {
							ListBox users = Find<ListBox>(admin, "lbUsers");
							// The trailing space keeps a longer name that only starts with "nurse"
							// from matching.
							users.SelectedIndex = Users(admin).ToList().FindIndex(u => u.StartsWith("nurse "));
							DialogDriver.Click(admin, button);
						} else {
							listed = Users(admin);
							DialogDriver.Click(admin, "OK");
						}
					} else if (top is SetPassword set) {
						// Every visible box, the password and its repeat alike, gets the same
						// text.
						foreach (TextBox tb in DialogDriver.All(set).OfType<TextBox>().Where(t => t.Visible)) tb.Text = "fresh77";
						DialogDriver.Click(set, "OK");
					} else if (top.Text == "Confirmation") {
						DialogDriver.Click(top, "Yes");
					}
				});
				// The login with the new password fails in both rounds, but for different reasons,
				// told apart by LastError.
				Assert.False(server.Run("nurse", "fresh77", R.Command.GetUser));
				if (button == "Reset Password") {
					// The new password is taken, and the server asks for a new one at login.
					Assert.Equal("You need to reset your password.", R.LastError);
					// After the reset the old password no longer works either.
					Assert.False(server.Run("nurse", "joy123", R.Command.GetUser));
				} else {
					Assert.Equal("Invalid user name or password.", R.LastError);
					Assert.DoesNotContain(listed, u => u.Contains("nurse"));
				}
			}
		}

		[Fact]
		public void BatchAddReportsTheBadRowAndAddsAndSavesTheGoodOnes()
		{
			// A fresh folder per run keeps files from earlier runs out of the test.
			string dir = Path.Combine(Path.GetTempPath(), "batch-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string csv = Path.Combine(dir, "users.csv"), added = Path.Combine(dir, "added.csv");
			// A comment line, a good row, a row whose name holds a space and '!', and a mixed-case
			// row with an empty password.
			File.WriteAllText(csv, "# name, display name, password, level\nclerk1,Clerk One,pass11,20\nclerk two!,Bad Row,pass22,20\nClerk2,Clerk Two,,30\n");
			int errors = 0;
			int loaded = 0;
			string[] listed = null;
			try {
				InMain("owner", "secret1", main => Item(main, "adminSettingsToolStripMenuItem").PerformClick(), (top, n) => {
					if (top is AdminSettings admin) {
						if (n == 1) {
							DialogDriver.Click(admin, "Batch Add");
						} else {
							listed = Users(admin);
							DialogDriver.Click(admin, "OK");
						}
					} else if (top is BatchAddUsers batch) {
						// The first showing loads the file, the second adds the list once the file
						// is chosen and the error answered, and the third closes after the save
						// dialog.
						if (n == 1) {
							DialogDriver.Click(batch, "Load");
						} else if (n == 2) {
							// The grid keeps one empty row for new entries, so three rows mean two
							// loaded users and the bad row was left out.
							loaded = DialogDriver.All(batch).OfType<DataGridView>().First().Rows.Count - 1;
							DialogDriver.Click(batch, "Add List");
						} else {
							DialogDriver.Click(batch, "Close");
						}
					} else if (top.Text == "Select File") {
						ChooseFile(top, csv, "Open");
					} else if (top.Text == "Save Added User List As") {
						ChooseFile(top, added, "Save");
					} else if (top.Text == "Error") {
						errors++;
						DialogDriver.Click(top, "OK");
					}
				});
				Assert.Equal(1, errors);
				Assert.Equal(2, loaded);
				Assert.Contains("clerk1 - Lev 20 - Clerk One", listed);
				Assert.Contains("clerk2 - Lev 30 - Clerk Two", listed);
				// The saved list holds lower-cased names, the default password in place of the
				// empty one, and Environment.NewLine line ends.
				Assert.Equal("clerk1,Clerk One,pass11,20" + Environment.NewLine + "clerk2,Clerk Two,1234,30" + Environment.NewLine, File.ReadAllText(added));
				// An empty password takes the default one.
				Assert.True(server.Run("clerk2", "1234", R.Command.GetUser));
				// The bad row's name is unknown to the server, so it was never added.
				Assert.True(server.Run("owner", "secret1", R.Command.CheckUserExists, "un", "clerk two!"));
				Assert.True(R.Read());
				Assert.False(R.GetBoolean("userExists"));
			} finally {
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void SetupAndUserAdministrationFollowTheUsersLevel()
		{
			// The level-60 user is made straight on the server, with no dialog.
			Assert.True(server.Run("owner", "secret1", R.Command.AddUserLevel, "un", "viewer", "pw", "look60", "lev", "60", "dn", "Viewer"));
			// The menu flags start true so that only Main's own setting can make them false.
			bool setupItem = true, manageUsers = true, adminSettings = true, opened = false;
			InMain("viewer", "look60", main => {
				setupItem = Item(main, "setupToolStripMenuItem").Enabled;
				manageUsers = Item(main, "manageUsersToolStripMenuItem").Enabled;
				// The admin item is hidden rather than disabled, so Available is read.
				adminSettings = Item(main, "adminSettingsToolStripMenuItem").Available;
				// The Setup button is not disabled; its handler checks the level.
				Press(main, "btnSetup");
			}, (top, n) => {
				if (top is Setup setup) {
					opened = true;
					DialogDriver.Click(setup, "Cancel");
				}
			});
			Assert.False(setupItem);
			Assert.False(manageUsers);
			Assert.False(adminSettings);
			Assert.False(opened);
		}

		[Fact]
		public void UserNamesTakeOnlyLettersDigitsUnderscoresAndDashes()
		{
			// '&' marks a deleted user and ':' ends the name in the server's credentials.
			Assert.All("aZ09_-\b", c => Assert.True(ChangeUserName.LegalChar(c)));
			Assert.All(" !&:.@", c => Assert.False(ChangeUserName.LegalChar(c)));
		}
	}
}
