/*
 * Shows a borderless, draggable sign-in window. Before it appears, the constructor does three
 * things: it reads a local SQLite row to decide whether offline screening mode is offered,
 * compares the running version with a downloaded version list to offer or force an updater, and
 * fills the user name from the current-user registry. OK signs in online through R, loops through
 * a password reset when the server asks for one, and then opens Main modally. Screening Mode opens
 * Main from clinic details stored locally. Once the window is shown, a WMI query looks for a
 * scanner device in an error state and may launch elevated installers.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Ralmetra
{
	public class Login : Form
	{
		/// <summary>
		/// WebClient whose requests time out after 2000 ms, so the startup version check cannot
		/// stall the window for long. A timeout throws, and the constructor's catch then treats the
		/// running version as current.
		/// </summary>
		private class MyWebClient : WebClient
		{
			protected override WebRequest GetWebRequest(Uri uri)
			{
				WebRequest lWebRequest = base.GetWebRequest(uri);
				lWebRequest.Timeout = 2000;
				return lWebRequest;
			}
		}

		/// <summary>
		/// Cursor screen position and window location captured on mouse down. MouseMove moves the
		/// window by how far the cursor has travelled since then, which is needed because the form
		/// has no border to drag by.
		/// </summary>
		private Point startDrag;
		private Point winStartDrag;
		/// <summary>
		/// Set just before Close() is called from a handler, so that the rest of that handler skips
		/// hiding the loading label and moving focus on a form that is closing.
		/// </summary>
		private bool closing;
		private IContainer components;
		private Button btnCancel;
		private Button btnOK;
		public TextBox tbUserName;
		public TextBox tbPassword;
		private Label lUserName;
		private Label lPassword;
		private Label lLoading;
		private Label lX;
		private CheckBox cbRememberUserName;
		private Label lVersion;
		private Button btnScreeningMode;
		private Button btnListCommands;
		private Button btnUnAverage;
		private Button btnTest;
		/// <summary>
		/// Screening mode is allowed only while the stored lastRun is less than 14 days old. For
		/// example, 10 days ago passes and 15 days ago hides the button.
		/// </summary>
		private readonly TimeSpan ScreeningTimeout = TimeSpan.FromDays(14);

		public Login()
		{
			this.InitializeComponent();

			Global.LoadFormLocation(this, onScreen: true);

			// With no local database file, the button stays hidden and ROMSchemaVersion keeps
			// whatever value it already had.
			if (System.IO.File.Exists(Global.localDBPath))
			{
				DBHelper.DBSQLite.Open();
				DBHelper.SQLite.CommandText = "SELECT lastRun, code, ROMSchemaVersion FROM localDetails";
				DBHelper.SQLite.ExecuteReader();
				if (DBHelper.ReaderSQLite.Read())
				{
					DateTime lastRun = DBHelper.ReaderSQLite.GetDateTime("lastRun");
					string code = DBHelper.ReaderSQLite.GetString("code");
					// Both tests must hold: the stored code must equal Main.HashTime of the stored
					// lastRun, and lastRun must be inside ScreeningTimeout. Changing lastRun alone
					// fails the first test.
					if (code == Main.HashTime(lastRun) && (DateTime.Now - lastRun) < ScreeningTimeout)
						btnScreeningMode.Visible = true;
					Global.Settings.ROMSchemaVersion = DBHelper.ReaderSQLite.GetString("ROMSchemaVersion");
				}
				DBHelper.DBSQLite.Close();
			}

			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), inherit: false);
			string text = "";
			if (customAttributes.Length != 0)
			{
				text = ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
			}
			lVersion.Text = Application.ProductName + " ";
			btnTest.Visible = false;
			lVersion.Text += $"v{Global.GetVersion(expanded: true)} Beta1\r\n {text}";
			Icon = Properties.Resources.ralmetraIcon;

			MyWebClient lWebClient = new MyWebClient();
			string[] news;
			char[] delimiters = new[] { '\r', '\n' };
			try
			{
				news = lWebClient.DownloadString(Global.ServerUrl("https://updates.example/Ralmetra.txt")).Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
			}
			catch (Exception)
			{
				news = new string[] { Global.GetVersion(expanded: false) };
			}
			Application.DoEvents();
			lWebClient.Dispose();
			// The check is plain string inequality, so any difference triggers a prompt, not only
			// a newer version.
			if (news[0] != Global.GetVersion(expanded: false))
			{
				Boolean update;
				if (news.Length > 2)
				{
					if (update = bool.TryParse(news[2], out bool force) && force)
					{
						MessageBox.Show("An update is available. You must update.", "Update", MessageBoxButtons.OK,
							MessageBoxIcon.Information);
					}
					else update = (MessageBox.Show("An update is available. Do you want to update?", "Update", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.Yes);
				}
				else update = (MessageBox.Show("An update is available. Do you want to update?", "Update", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes);
				if (update)
				{
					Process lProcess = new Process
					{
						StartInfo =
						{
							FileName = "RalmetraUpdater.exe",
							Arguments = "\"" + news[1].Replace("\"", "") + "\"",
							UseShellExecute = true,
							Verb = "runas"
						}
					};
					lProcess.Start();
					// Close() is hooked to Load so the window closes as soon as it loads, leaving
					// the updater running.
					this.Load += (s, e) => Close();
				}
			}

#pragma warning disable CA1416 // This call site is reachable on all platforms
			// CreateSubKey opens the key or creates it. A saved non-empty user name pre-checks the
			// remember box, and Login_Load then puts focus in the password box.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Ralmetra"))
			{
				if (key != null)
				{
					this.tbUserName.Text = key.GetValue("UserName", "").ToString();
					this.cbRememberUserName.Checked = (this.tbUserName.Text != "");
				}
			}
#pragma warning restore CA1416 // Validate platform compatibility
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			closing = true;
			Close();
		}

		/// <summary>
		/// Swaps the input fields for the Loading label while work runs. The buttons remain
		/// visible.
		/// </summary>
		private void ShowLoading(bool show)
		{
			lLoading.Visible = show;
			lPassword.Visible = !show;
			lUserName.Visible = !show;
			tbPassword.Visible = !show;
			tbUserName.Visible = !show;
			cbRememberUserName.Visible = !show;
		}

		private void Login_MouseDown(object sender, MouseEventArgs e)
		{
			this.startDrag = this.PointToScreen(e.Location);
			this.winStartDrag = this.Location;
		}

		private void Login_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point screenPos = this.PointToScreen(e.Location);
				// Example: mouse down at screen (500,300) with the window at (400,250), then the
				// cursor moves to (520,310); the window moves to (420,260).
				this.Left = screenPos.X - startDrag.X + this.winStartDrag.X;
				this.Top = screenPos.Y - startDrag.Y + this.winStartDrag.Y;
			}
		}

		private void Login_Load(object sender, EventArgs e)
		{
			if (this.tbUserName.Text != "")
				this.ActiveControl = this.tbPassword;
		}

		/// <summary>
		/// Stores the user name only when the box is checked and the name is non-empty; otherwise
		/// the value is deleted, and a missing value is not an error.
		/// </summary>
		private void Login_FormClosed(object sender, FormClosedEventArgs e)
		{
#pragma warning disable CA1416 // This call site is reachable on all platforms
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Ralmetra", writable: true))
			{
				if (key != null)
				{
					if (cbRememberUserName.Checked && this.tbUserName.Text != "")
						key.SetValue("UserName", (object)this.tbUserName.Text);
					else key.DeleteValue("UserName", throwOnMissingValue: false);
				}
			}
#pragma warning restore CA1416 // Validate platform compatibility
		}

		private void LVersion_Click(object sender, EventArgs e)
		{
			AboutBox myAbout = new AboutBox();
			myAbout.ShowDialog();
		}

		private void BtnScreeningMode_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			ShowLoading(true);
			// DoEvents lets the Loading label paint before the blocking database work starts.
			System.Windows.Forms.Application.DoEvents();

			DBHelper.DBSQLite.Open();
			DBHelper.SQLite.CommandText = "SELECT * FROM localDetails";
			DBHelper.SQLite.ExecuteReader();
			// No row means local settings were never initialized, which is handled by the else
			// branch.
			if (DBHelper.ReaderSQLite.Read())
			{
				Global.Screening = true;
				Global.Settings.ClinicID = DBHelper.ReaderSQLite.GetUInt64("clinicID");
				Global.Settings.ClinicName = DBHelper.ReaderSQLite.GetString("clinicName");
				Global.Settings.ClinicAddress1 = DBHelper.ReaderSQLite.GetString("address1");
				Global.Settings.ClinicAddress2 = DBHelper.ReaderSQLite.GetString("address2");
				Global.Settings.UserID = DBHelper.ReaderSQLite.GetUInt64("userID");
				Global.Settings.DisplayName = DBHelper.ReaderSQLite.GetString("displayName");
				DateTime lastRun = DBHelper.ReaderSQLite.GetDateTime("lastRun");
				string code = DBHelper.ReaderSQLite.GetString("code");
				// The reader is closed before Main opens, but the connection stays open until
				// after Main returns.
				DBHelper.ReaderSQLite.Close();
				// Rechecked here because time may have passed, or the row may have changed, since
				// the constructor ran.
				if (code == Main.HashTime(lastRun) && (DateTime.Now - lastRun) < ScreeningTimeout)
				{
					Main main = new Main(this);
#pragma warning disable CA1416 // This call site is reachable on all platforms
					// A Cancel result from Main closes the login window. Any other result shows it
					// again with focus in the password box.
					if (main.ShowDialog() == DialogResult.Cancel)
					{
						closing = true;
						Close();
					}
#pragma warning restore CA1416
					else
						Show();
					if (!closing)
						this.ActiveControl = this.tbPassword;
				}
				else
				{
					MessageBox.Show("You must reconnect to the internet to enter Screening mode.");
				}
			}
			else
			{
				btnScreeningMode.Visible = false;
				MessageBox.Show("You must log in to initialize the local settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			DBHelper.DBSQLite.Close();
			if (!closing)
				ShowLoading(false);
			Cursor = Cursors.Default;
		}

		private void BtnOK_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			Global.Screening = false;
			ShowLoading(true);
			bool needMain = false;
			try
			{
				// The user name is lower-cased for every Init call. "demo" in any case sets
				// Global.Demo.
				Global.Demo = tbUserName.Text.ToLower() == "demo";
				R.Init(tbUserName.Text.ToLower(), tbPassword.Text);
				// Only that exact error text starts the reset loop. SetPassword is shown again
				// until GetUser with "np" and the new password succeeds; the new password then
				// replaces the typed one and R is initialized again.
				if (!R.RunCommand(R.Command.GetUser, "", "", false) && R.LastError == "You need to reset your password.")
				{
					SetPassword setPassword;
					do
					{
						setPassword = new SetPassword(false, true);
						setPassword.ShowDialog();
					} while (!R.RunCommand(R.Command.GetUser, "np", setPassword.tbPassword.Text, false));
					tbPassword.Text = setPassword.tbPassword.Text;
					R.Init(tbUserName.Text.ToLower(), tbPassword.Text);
				}
				S.Init(tbUserName.Text.ToLower(), tbPassword.Text);
				// Success needs an empty LastError and a readable row. Otherwise the error is
				// shown and the password box is cleared for a retry.
				if (R.LastError == "" && R.Read())
				{
					Global.Settings.UserID = R.GetUInt64("userID");
					Global.Settings.Level = R.GetUInt64("level");
					Global.Settings.ClinicID = R.GetUInt64("clinicID");
					Global.Settings.DisplayName = R.GetString("displayName");
					needMain = true;
				}
				else
				{
					MessageBox.Show(R.LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					tbPassword.Text = "";
					tbPassword.Focus();
				}
			}
			catch (Exception ex)
			{
				// Shows the message, stack trace and source together, then selects the password so
				// it can be retyped.
				MessageBox.Show($"{ex.Message}{Environment.NewLine}{ex.StackTrace}{Environment.NewLine}{ex.Source}");
				tbPassword.SelectAll();
			}
			if (needMain)
			{
				tbUserName.Focus();
				tbUserName.SelectAll();
				tbPassword.Text = "";
#pragma warning disable CA1416 // This call site is reachable on all platforms
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Ralmetra", writable: true))
				{
					if (key != null)
					{
						// Here only the checkbox decides whether the name is kept, and it is saved
						// right after a successful sign-in.
						if (cbRememberUserName.Checked)
							key.SetValue("UserName", (object)this.tbUserName.Text);
						else key.DeleteValue("UserName", throwOnMissingValue: false);
					}
				}
#pragma warning restore CA1416 // Validate platform compatibility
				try
				{
					// Reads the serial number of the first physical drive through WMI and passes
					// it to R.LogUser. Any failure, such as a missing drive, a WMI error or a null
					// property, is swallowed so sign-in still continues.
					using (ManagementObject disk = new ManagementObject(@"Win32_PhysicalMedia.Tag=""\\\\.\\PHYSICALDRIVE0"""))
					{
						disk.Get();
						R.LogUser(disk["SerialNumber"].ToString());
					}
				}
				catch (Exception) { }
				// The local database connection stays open for as long as the Main dialog is open.
				DBHelper.DBSQLite.Open();
				Main main = new Main(this);
#pragma warning disable CA1416 // This call site is reachable on all platforms
				DialogResult dialogResult = main.ShowDialog();
				// The result is captured first, and Main is disposed here because a form shown
				// with ShowDialog is not disposed on close.
				main.Dispose();
#pragma warning restore CA1416
				DBHelper.DBSQLite.Close();
				if (dialogResult == DialogResult.Cancel)
				{
					closing = true;
					Close();
				}
				else
					Show();
			}
			if(!closing)
			{
				ShowLoading(false);
				ActiveControl = tbPassword;
			}
			Cursor = Cursors.Default;
		}

		private void TbPassword_TextChanged(object sender, EventArgs e)
		{
			// The OK button is enabled only while the password box is non-empty.
			btnOK.Enabled = this.tbPassword.Text != "";
		}

		private void Login_FormClosing(object sender, FormClosingEventArgs e)
		{
			Global.SaveFormLocation(this);
		}

		private void BtnListCommands_Click(object sender, EventArgs e)
		{
			string list = "";
			// Writes one line per index from 0 to the number of names minus 1, casting each index
			// to R.Command. An index with no defined member prints as a number instead of a name.
			for (int i = 0; i < Enum.GetNames(typeof(R.Command)).Length; i++)
				list += $"{i}\t{(R.Command)i}{Environment.NewLine}";
			File.WriteAllText(@"C:\Cloud\Commands.txt", list);
			MessageBox.Show(list);
		}

		private void BtnUnAverage_Click(object sender, EventArgs e)
		{
			UnAverage unAvg = new UnAverage();
			unAvg.ShowDialog();
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			Global.Settings.ScanNCM = true;
			Global.Settings.SI = true;
			C5Scan C5Scan = new C5Scan(C5Scan.ScanTypes.Normal, 0, true);
			C5Scan.ShowDialog();
		}

		private void tbUserName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Typed characters that ChangeUserName.LegalChar rejects are marked handled, so they
			// never reach the box.
			e.Handled = !ChangeUserName.LegalChar(e.KeyChar);
		}

		/// <summary>
		/// Looks for devices whose name matches the pattern and that report Windows error code 28
		/// (drivers not installed) or 39 (driver could not be loaded). The install path takes
		/// precedence over the code 39 path.
		/// </summary>
		private void CheckDriver()
		{
			// Test if the driver is installed correctly
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(
				"SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%C-5000' AND (ConfigManagerErrorCode = 28 OR ConfigManagerErrorCode = 39)");
			ManagementObjectCollection collection = searcher.Get();
			if (collection.Count > 0)
			{
				Boolean doInstall = false;
				Boolean doCode39 = false;
				foreach (ManagementObject device in collection)
				{
					object errorCode = device.Properties["ConfigManagerErrorCode"].Value;
					// The code is unboxed as uint. Any device reporting 28 sets doInstall, and any
					// reporting 39 sets doCode39.
					doInstall |= ((uint)errorCode) == 28;
					doCode39 |= ((uint)errorCode) == 39;
				}
				if (doInstall && File.Exists(@"C:\Drivers\Tytron\FTDIBus.inf") &&
					MessageBox.Show("Click OK to install the driver for your Tytron C-5000", "Driver Needed", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
					// pnputil is run through sysnative from an elevated cmd, so that a 32-bit
					// process reaches the 64-bit tool instead of being redirected by WOW64.
					Process lProcess = Process.Start(new ProcessStartInfo
					{
						FileName = @"C:\Windows\System32\cmd.exe",
						Verb = @"runas",
						Arguments = $@"/Q /C {Environment.GetFolderPath(Environment.SpecialFolder.Windows)}\sysnative\pnputil -i -a ""C:\drivers\tytron\ftdibus.inf"" /reboot",
					});
					// Polls every 500 ms on the UI thread, then recurses to check again. The
					// prompt repeats for as long as a device still reports 28 and the user keeps
					// clicking OK.
					while (!lProcess.HasExited)
						Thread.Sleep(500);
					CheckDriver();
				}
				else if (doCode39)
					using (RegistryKey code39Hyper = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\DeviceGuard\Scenarios\HypervisorEnforcedCodeIntegrity", false))
						if (code39Hyper != null && code39Hyper.GetValue("Enabled") is int enabled && enabled == 1 &&
							MessageBox.Show("A settings change is required to use your Scanner. Click OK to make the change.", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
						{
							try
							{
								// Runs only when the hypervisor-enforced code integrity Enabled
								// value is the integer 1 and the user confirms. Declining the
								// elevation prompt throws, and the exception message is then
								// shown.
								Process lProcess = Process.Start(new ProcessStartInfo("FixCode39.exe") { Verb = "runas" });
								while (!lProcess.HasExited)
									Thread.Sleep(500);
								return;
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message);
							}
						}
			}
		}

		private void Login_Shown(object sender, EventArgs e)
		{
			// Runs after the first display, so any prompt appears over a visible window.
			CheckDriver();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout for the form. OK starts disabled, Esc maps to Exit, and the X label is also wired
		/// to BtnCancel_Click because the form has no border or control box. Three of the utility
		/// buttons start hidden, and btnTest is hidden by the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.tbUserName = new TextBox();
			this.tbPassword = new TextBox();
			this.lUserName = new Label();
			this.lPassword = new Label();
			this.lLoading = new Label();
			this.lX = new Label();
			this.cbRememberUserName = new CheckBox();
			this.lVersion = new Label();
			this.btnScreeningMode = new Button();
			this.btnListCommands = new Button();
			this.btnUnAverage = new Button();
			this.btnTest = new Button();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(417, 369);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "E&xit";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new Point(336, 369);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.BtnOK_Click);
			// 
			// tbUserName
			// 
			this.tbUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbUserName.Location = new Point(202, 179);
			this.tbUserName.Name = "tbUserName";
			this.tbUserName.Size = new Size(169, 20);
			this.tbUserName.TabIndex = 0;
			this.tbUserName.KeyPress += new KeyPressEventHandler(this.tbUserName_KeyPress);
			// 
			// tbPassword
			// 
			this.tbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbPassword.Location = new Point(202, 205);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new Size(169, 20);
			this.tbPassword.TabIndex = 1;
			this.tbPassword.TextChanged += new EventHandler(this.TbPassword_TextChanged);
			// 
			// lUserName
			// 
			this.lUserName.AutoSize = true;
			this.lUserName.BackColor = Color.Transparent;
			this.lUserName.Location = new Point(133, 182);
			this.lUserName.Name = "lUserName";
			this.lUserName.Size = new Size(63, 13);
			this.lUserName.TabIndex = 5;
			this.lUserName.Text = "User Name:";
			// 
			// lPassword
			// 
			this.lPassword.AutoSize = true;
			this.lPassword.BackColor = Color.Transparent;
			this.lPassword.Location = new Point(140, 208);
			this.lPassword.Name = "lPassword";
			this.lPassword.Size = new Size(56, 13);
			this.lPassword.TabIndex = 6;
			this.lPassword.Text = "Password:";
			// 
			// lLoading
			// 
			this.lLoading.BackColor = Color.Transparent;
			this.lLoading.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lLoading.Location = new Point(0, 152);
			this.lLoading.Name = "lLoading";
			this.lLoading.Size = new Size(504, 100);
			this.lLoading.TabIndex = 7;
			this.lLoading.Text = "Loading...";
			this.lLoading.TextAlign = ContentAlignment.MiddleCenter;
			this.lLoading.Visible = false;
			// 
			// lX
			// 
			this.lX.AutoSize = true;
			this.lX.BackColor = Color.Transparent;
			this.lX.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lX.ForeColor = Color.FromArgb(2, 57, 168);
			this.lX.Location = new Point(467, 1);
			this.lX.Name = "lX";
			this.lX.Size = new Size(25, 24);
			this.lX.TabIndex = 8;
			this.lX.Text = "X";
			this.lX.Click += new EventHandler(this.BtnCancel_Click);
			// 
			// cbRememberUserName
			// 
			this.cbRememberUserName.AutoSize = true;
			this.cbRememberUserName.BackColor = Color.Transparent;
			this.cbRememberUserName.Location = new Point(202, 231);
			this.cbRememberUserName.Name = "cbRememberUserName";
			this.cbRememberUserName.Size = new Size(149, 17);
			this.cbRememberUserName.TabIndex = 2;
			this.cbRememberUserName.Text = "Remember my User Name";
			this.cbRememberUserName.UseVisualStyleBackColor = false;
			// 
			// lVersion
			// 
			this.lVersion.AutoSize = true;
			this.lVersion.BackColor = Color.Transparent;
			this.lVersion.Location = new Point(12, 369);
			this.lVersion.Name = "lVersion";
			this.lVersion.Size = new Size(0, 13);
			this.lVersion.TabIndex = 9;
			this.lVersion.UseMnemonic = false;
			this.lVersion.Click += new EventHandler(this.LVersion_Click);
			// 
			// btnScreeningMode
			// 
			this.btnScreeningMode.Location = new Point(12, 343);
			this.btnScreeningMode.Name = "btnScreeningMode";
			this.btnScreeningMode.Size = new Size(93, 23);
			this.btnScreeningMode.TabIndex = 10;
			this.btnScreeningMode.Text = "Screening Mode";
			this.btnScreeningMode.UseVisualStyleBackColor = true;
			this.btnScreeningMode.Visible = false;
			this.btnScreeningMode.Click += new EventHandler(this.BtnScreeningMode_Click);
			// 
			// btnListCommands
			// 
			this.btnListCommands.Location = new Point(358, 12);
			this.btnListCommands.Name = "btnListCommands";
			this.btnListCommands.Size = new Size(103, 23);
			this.btnListCommands.TabIndex = 11;
			this.btnListCommands.Text = "List Commands";
			this.btnListCommands.UseVisualStyleBackColor = true;
			this.btnListCommands.Visible = false;
			this.btnListCommands.Click += new EventHandler(this.BtnListCommands_Click);
			// 
			// btnUnAverage
			// 
			this.btnUnAverage.Location = new Point(393, 340);
			this.btnUnAverage.Name = "btnUnAverage";
			this.btnUnAverage.Size = new Size(99, 23);
			this.btnUnAverage.TabIndex = 12;
			this.btnUnAverage.Text = "UnAverage Test";
			this.btnUnAverage.UseVisualStyleBackColor = true;
			this.btnUnAverage.Visible = false;
			this.btnUnAverage.Click += new EventHandler(this.BtnUnAverage_Click);
			// 
			// btnTest
			// 
			this.btnTest.Location = new Point(417, 311);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new Size(75, 23);
			this.btnTest.TabIndex = 13;
			this.btnTest.Text = "Test Images";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new EventHandler(this.btnTest_Click);
			// 
			// Login
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.login;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(504, 404);
			this.ControlBox = false;
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnUnAverage);
			this.Controls.Add(this.btnListCommands);
			this.Controls.Add(this.btnScreeningMode);
			this.Controls.Add(this.cbRememberUserName);
			this.Controls.Add(this.lX);
			this.Controls.Add(this.lPassword);
			this.Controls.Add(this.lUserName);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.tbUserName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lLoading);
			this.Controls.Add(this.lVersion);
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Login";
			this.StartPosition = FormStartPosition.Manual;
			this.FormClosing += new FormClosingEventHandler(this.Login_FormClosing);
			this.FormClosed += new FormClosedEventHandler(this.Login_FormClosed);
			this.Load += new EventHandler(this.Login_Load);
			this.Shown += new EventHandler(this.Login_Shown);
			this.MouseDown += new MouseEventHandler(this.Login_MouseDown);
			this.MouseMove += new MouseEventHandler(this.Login_MouseMove);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
