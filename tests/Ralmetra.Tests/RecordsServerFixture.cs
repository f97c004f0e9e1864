using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Ralmetra.Tests
{
	/// <summary>
	/// Runs the records server's stand-in on a free local port with a new store, and points the
	/// program's ServerAddress setting at it while the tests run.
	/// </summary>
	public sealed class RecordsServerFixture : IDisposable
	{
		const string Key = "HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra";
		public readonly string Www, Url;
		readonly Process server;
		readonly string data, exe;
		readonly object addressBefore;

		public RecordsServerFixture()
		{
			string here = AppDomain.CurrentDomain.BaseDirectory;
			string root = Root;
			string config = here.Contains("/bin/Debug/") ? "Debug" : "Release";
			string exeDir = Path.Combine(root, "stubs", "RecordsServer", "bin", config, "net48");
			exe = Path.Combine(exeDir, "RecordsServer.exe");
			data = Path.Combine(Path.GetTempPath(), "ralmetra-test-" + Guid.NewGuid().ToString("N"));
			Www = Path.Combine(data, "www");
			Directory.CreateDirectory(Www);
			File.Copy(Path.Combine(exeDir, "www", "Ralmetra.txt"), Path.Combine(Www, "Ralmetra.txt"));
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			Url = "http://127.0.0.1:" + port;
			server = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(exeDir, "RecordsServer.exe")}\" --port {port} --data \"{data}\" --www \"{Www}\" --clinic \"Test Clinic\" --user owner --password secret1 --display \"Dr Test Owner\"") {
				UseShellExecute = false, RedirectStandardOutput = true
			});
			if (!server.StandardOutput.ReadLine().StartsWith("listening")) throw new Exception("The records server did not start");
			addressBefore = Registry.GetValue(Key, "ServerAddress", null);
			Registry.SetValue(Key, "ServerAddress", Url);
		}

		/// <summary>
		/// The repository's folder: the nearest above the tests' output folder that holds Ralmetra.slnx.
		/// </summary>
		internal static string Root {
			get {
				string root = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(root, "Ralmetra.slnx"))) root = Path.GetDirectoryName(root);
				return root;
			}
		}

		/// <summary>
		/// One value read from the program's local SQLite cache.
		/// </summary>
		internal static object Local(string sql)
		{
			DBHelper.DBSQLite.Open();
			DBHelper.SQLite.CommandText = sql;
			object value = DBHelper.SQLite.ExecuteScalar();
			DBHelper.DBSQLite.Close();
			return value;
		}

		/// <summary>
		/// Runs a command as the given user, the way the program does.
		/// </summary>
		internal bool Run(string user, string password, R.Command c, params string[] parameters)
		{
			R.Init(user, password);
			for (int i = 0; i + 1 < parameters.Length; i += 2) R.AddParameter(parameters[i], parameters[i + 1]);
			return R.RunCommand(c);
		}

		/// <summary>
		/// A patient of the owner's clinic, added as the program adds one.
		/// </summary>
		internal static ulong AddPatient(string last, string first, string fileNumber)
		{
			R.Init("owner", "secret1");
			return R.AddPatient(new R.JsonPatientData { LName = last, FName = first, UserID = fileNumber, ReEvalDate = "0001-01-01 00:00:00" });
		}

		/// <summary>
		/// Another clinic with its owner, made by starting the stand-in once more on the same store.
		/// </summary>
		internal void AddClinic(string clinic, string user, string password)
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			using (var p = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --port {port} --data \"{data}\" --www \"{Www}\" --clinic \"{clinic}\" --user {user} --password {password}") {
				UseShellExecute = false, RedirectStandardOutput = true
			})) {
				p.StandardOutput.ReadLine();
				p.Kill();
				p.WaitForExit();
			}
		}

		public void Dispose()
		{
			server.Kill();
			server.WaitForExit();
			Registry.SetValue(Key, "ServerAddress", addressBefore ?? "");
			Directory.Delete(data, true);
		}
	}

	/// <summary>
	/// Answers the dialogs a modal window opens: every 200 ms the given action sees the open forms.
	/// </summary>
	public sealed class DialogDriver : IDisposable
	{
		readonly Timer timer = new Timer { Interval = 200 };

		public DialogDriver(Action<Form[]> act)
		{
			timer.Tick += (s, e) => act(Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray());
			timer.Start();
		}

		public static void Click(Form form, string text) =>
			All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

		public static IEnumerable<Control> All(Control parent) =>
			parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

		public static T Find<T>(Control form, string name) where T : Control =>
			All(form).OfType<T>().First(c => c.Name == name);

		public static void Press(Control form, string name) => Find<Button>(form, name).PerformClick();

		/// <summary>
		/// A menu item of the form's menu strip, at any depth.
		/// </summary>
		public static ToolStripMenuItem Item(Form form, string name) =>
			All(form).OfType<MenuStrip>().SelectMany(m => Items(m.Items)).First(i => i.Name == name);

		static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) =>
			items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));

		/// <summary>
		/// A message box: Yes where it asks, OK otherwise.
		/// </summary>
		public static void Answer(Form box) =>
			Click(box, All(box).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes") ? "Yes" : "OK");

		/// <summary>
		/// Raises a control's protected event method (OnClick, OnKeyPress, ...) as a user's action does.
		/// </summary>
		public static void Raise(Control c, string method, EventArgs e) =>
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

		/// <summary>
		/// Logs in through Login's button and, once Main's sync is idle, runs the job on Main; File >
		/// Exit closes Main after it. Every 200 ms the dialog on top (not Main, Login or a form of the
		/// type passOver) goes to answer with the number of times it was on top; LoadPatient, where a
		/// search is given, gets its text and OK on the first row once. Both run from Main's message
		/// queue, not in the timer's tick: Mono does not run a timer's Tick again while a handler of it
		/// waits in a dialog. A failure closes the open dialogs and is thrown at the end.
		/// </summary>
		public static void InMain(string user, string password, Action<Main> job, Action<Form, int> answer,
			Func<string> search = null, Type passOver = null, string button = "OK")
		{
			var visits = new Dictionary<Form, int>();
			bool started = false;
			Exception failed = null;
			Action<Main, Action> post = (main, act) => main.BeginInvoke(new Action(() => {
				try {
					act();
				} catch (Exception e) {
					failed = failed ?? e;
				}
			}));
			using (var login = new Login())
			using (new DialogDriver(forms => {
				Main main = forms.OfType<Main>().FirstOrDefault();
				Form top = forms.LastOrDefault(f => !(f is Main) && !(f is Login) && f.GetType() != passOver);
				if (main == null || !started && main.workerDBSync.IsBusy) return;
				if (!started) {
					started = true;
					post(main, () => {
						try {
							job(main);
						} finally {
							Item(main, "exitToolStripMenuItem").PerformClick();
						}
					});
				} else if (failed != null) top?.Close();
				else if (top != null) {
					int n = visits[top] = visits.TryGetValue(top, out int seen) ? seen + 1 : 1;
					if (!(top is LoadPatient lp) || search == null) post(main, () => answer?.Invoke(top, n));
					else if (n == 1) post(main, () => {
						Find<TextBox>(lp, "tbSearch").Text = search();
						lp.dgvPatients.Rows[0].Selected = true;
						Click(lp, "OK");
					});
				}
			})) {
				login.Show();
				login.tbUserName.Text = user;
				login.tbPassword.Text = password;
				Click(login, button);
			}
			if (failed != null) throw new Exception("In Main: " + failed.Message, failed);
		}

		public void Dispose() => timer.Dispose();
	}
}
