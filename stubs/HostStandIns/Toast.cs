// Stand-in for Windows' toast notification service, as reached through the package
// Microsoft.Toolkit.Uwp.Notifications (which cannot be restored for net48 here). Only the members the
// program calls exist. A toast is shown as a small window near the bottom right of the screen;
// clicking it raises ToastNotificationManagerCompat.OnActivated with the toast's arguments and closes
// it, as a click in the notification centre would.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Toolkit.Uwp.Notifications
{
	public delegate void OnActivated(ToastNotificationActivatedEventArgsCompat e);

	public class ToastNotificationActivatedEventArgsCompat
	{
		/// <summary>
		/// The arguments of the clicked toast, serialised as "key=value;key2=value2".
		/// </summary>
		public string Argument { get; internal set; }
	}

	/// <summary>
	/// Key/value arguments of a toast. In the serialised form pairs are separated by ';' and key and
	/// value by '='; '%', ';' and '=' inside keys and values are escaped as %25, %3B and %3D.
	/// </summary>
	public class ToastArguments
	{
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();

		internal void Add(string key, string value) {
			values[key] = value;
		}

		public bool TryGetValue(string key, out string value) {
			return values.TryGetValue(key, out value);
		}

		public static ToastArguments Parse(string toastArgumentsStr) {
			ToastArguments args = new ToastArguments();
			if (string.IsNullOrWhiteSpace(toastArgumentsStr)) return args;
			foreach (string pair in toastArgumentsStr.Split(';')) {
				int eq = pair.IndexOf('=');
				if (eq < 0) args.Add(Decode(pair), null);
				else args.Add(Decode(pair.Substring(0, eq)), Decode(pair.Substring(eq + 1)));
			}
			return args;
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in values) {
				if (sb.Length > 0) sb.Append(';');
				sb.Append(Encode(kv.Key));
				if (kv.Value != null) sb.Append('=').Append(Encode(kv.Value));
			}
			return sb.ToString();
		}

		private static string Encode(string s) => s.Replace("%", "%25").Replace(";", "%3B").Replace("=", "%3D");

		private static string Decode(string s) => s.Replace("%3B", ";").Replace("%3D", "=").Replace("%25", "%");
	}

	public class ToastContentBuilder
	{
		private readonly ToastArguments arguments = new ToastArguments();
		private readonly List<string> texts = new List<string>();

		public ToastContentBuilder AddArgument(string key, string value) {
			arguments.Add(key, value);
			return this;
		}

		public ToastContentBuilder AddText(string text) {
			texts.Add(text);
			return this;
		}

		/// <summary>
		/// Shows the toast on the calling (UI) thread. The first text is the title, as in a real toast.
		/// </summary>
		public void Show() {
			ToastNotificationManagerCompat.ShowToast(texts, arguments.ToString());
		}
	}

	public static class ToastNotificationManagerCompat
	{
		public static event OnActivated OnActivated;

		private static readonly List<Form> shown = new List<Form>();

		/// <summary>
		/// Removes the program's notifications: every toast still on screen is closed. Toasts are
		/// disposed rather than closed: Mono ignores Close while another form shown with ShowDialog
		/// (the program's Main) is the active form.
		/// </summary>
		public static void Uninstall() {
			foreach (Form f in shown.ToArray()) f.Dispose();
		}

		internal static void ShowToast(List<string> texts, string argument) {
			Form toast = new Form {
				FormBorderStyle = FormBorderStyle.FixedToolWindow,
				Text = Application.ProductName,
				ShowInTaskbar = false,
				TopMost = true,
				StartPosition = FormStartPosition.Manual,
				BackColor = SystemColors.Window,
				ClientSize = new Size(320, 20 + 22 * Math.Max(texts.Count, 1)),
				Cursor = Cursors.Hand
			};
			for (int i = 0; i < texts.Count; i++) {
				Label l = new Label {
					Text = texts[i],
					AutoEllipsis = true,
					Location = new Point(10, 10 + 22 * i),
					Size = new Size(300, 20),
					Font = new Font(toast.Font.FontFamily, 9.75f, i == 0 ? FontStyle.Bold : FontStyle.Regular)
				};
				l.Click += (s, e) => Activate(toast, argument);
				toast.Controls.Add(l);
			}
			toast.Click += (s, e) => Activate(toast, argument);
			toast.Disposed += (s, e) => shown.Remove(toast);
			// Toasts stack upwards from the bottom right corner of the working area.
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			int top = area.Bottom - 10;
			foreach (Form f in shown) top = Math.Min(top, f.Top - 10);
			toast.Location = new Point(area.Right - toast.Width - 10, top - toast.Height);
			shown.Add(toast);
			toast.Show();
		}

		private static void Activate(Form toast, string argument) {
			OnActivated?.Invoke(new ToastNotificationActivatedEventArgsCompat { Argument = argument });
			toast.Dispose();
		}
	}
}
