/*
 * Checks that a shown Login fills in the user name saved in the registry and shows the expanded
 * version with the Beta1 suffix in one of its top-level controls.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralmetra;
using Xunit;

namespace Ralmetra.Tests
{
	public class LoginTests
	{
		[Fact]
		public void LoginOpensWithVersionAndRememberedUserName()
		{
			// Saved so that finally can restore it; a value that did not exist comes back as empty
			// text.
			object before = Registry.GetValue("HKEY_CURRENT_USER\\Software\\Ralmetra", "UserName", null);
			Registry.SetValue("HKEY_CURRENT_USER\\Software\\Ralmetra", "UserName", "frontdesk");
			try {
				using (var login = new Login()) {
					login.Show();
					Assert.Equal("frontdesk", login.tbUserName.Text);
					Assert.Contains(login.Controls.Cast<Control>(), c => c.Text.Contains(" v" + Global.GetVersion(expanded: true) + " Beta1"));
					login.Close();
				}
			} finally {
				Registry.SetValue("HKEY_CURRENT_USER\\Software\\Ralmetra", "UserName", before ?? "");
			}
		}
	}
}
