/*
 * Checks how R parses reply bodies, using a one-shot HttpListener on a free loopback port with
 * ServerAddress pointed at it for the duration. RunWithReply answers a single request with the
 * given body and returns RunCommand's result, leaving R's rows and LastError for the test to read.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using Ralmetra;
using Xunit;

namespace Ralmetra.Tests
{
	/// <summary>
	/// How R reads a reply body, with a local listener that answers one request with the body given.
	/// </summary>
	public class RReplyTests
	{
		static bool RunWithReply(string body)
		{
			// A free port is found by binding to port 0, reading the port number and releasing it
			// for the listener.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			const string key = "HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra";
			object before = Registry.GetValue(key, "ServerAddress", null);
			Registry.SetValue(key, "ServerAddress", "http://127.0.0.1:" + port);
			using (var listener = new HttpListener()) {
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
				listener.Start();
				// Answers one request in the background; finally waits for it before restoring
				// ServerAddress.
				Task answer = Task.Run(() => {
					HttpListenerContext ctx = listener.GetContext();
					byte[] b = Encoding.UTF8.GetBytes(body);
					ctx.Response.ContentLength64 = b.Length;
					ctx.Response.OutputStream.Write(b, 0, b.Length);
					ctx.Response.Close();
				});
				try {
					R.Init("owner", "secret1");
					return R.RunCommand(R.Command.SearchPatients);
				} finally {
					answer.Wait();
					Registry.SetValue(key, "ServerAddress", before ?? "");
				}
			}
		}

		[Fact]
		public void RowsStopAtTheFirstMissingNumber()
		{
			// Rows are numbered keys read from "1" upward; since "3" is missing, reading stops
			// after two rows and the third patient is never returned.
			Assert.True(RunWithReply("{\"1\":{\"patID\":7,\"pre\":1},\"2\":{\"patID\":8,\"pre\":true},\"4\":{\"patID\":9}}"));
			Assert.True(R.Read());
			Assert.Equal(7UL, R.GetUInt64("patID"));
			Assert.True(R.GetBoolean("pre"));
			Assert.True(R.Read());
			Assert.Equal(8UL, R.GetUInt64("patID"));
			// Only the text 1 is true.
			Assert.False(R.GetBoolean("pre"));
			Assert.False(R.Read());
		}

		[Fact]
		public void AnEmptyBodyIsSuccessWithNoRowsAndAnErrorSetsLastError()
		{
			// An empty body counts as success with an empty LastError and no rows; an error member
			// makes RunCommand fail and sets LastError to its text.
			Assert.True(RunWithReply(""));
			Assert.Equal("", R.LastError);
			Assert.False(R.Read());
			Assert.False(RunWithReply("{\"error\":\"No such patient.\"}"));
			Assert.Equal("No such patient.", R.LastError);
		}
	}
}
