// Stand-in for the records server: an HTTP server on 127.0.0.1 that answers the program's commands
// from a SQLite store and serves the ROM media and the version file from a www folder.
//
//   mono RecordsServer.exe --port N --data DIR [--www DIR] [--clinic "Name" --user owner --password pw --display "Owner Name"]
//
// --clinic/--user/--password create a clinic and its owner (level 1) when that user does not exist
// yet; an empty store needs them. --www defaults to the www folder next to the exe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace RecordsServer
{
	static class Program
	{
		const string CommandPath = "/TC/TC25Beta1.php";
		const string MediaPath = "/TC/ROMMedia/";
		const string VersionPath = "/Ralmetra.txt";

		static int Main(string[] args)
		{
			var a = new Dictionary<string, string>();
			for (int i = 0; i + 1 < args.Length; i += 2)
				a[args[i]] = args[i + 1];
			if (args.Length % 2 != 0 || !a.ContainsKey("--port") || !a.ContainsKey("--data") || !int.TryParse(a["--port"], out int port))
			{
				Console.Error.WriteLine("usage: RecordsServer.exe --port N --data DIR [--www DIR] [--clinic NAME --user NAME --password PW --display NAME]");
				return 2;
			}
			string exeDir = AppDomain.CurrentDomain.BaseDirectory;
			string www = a.ContainsKey("--www") ? a["--www"] : Path.Combine(exeDir, "www");
			Directory.CreateDirectory(a["--data"]);
			var store = new Store(Path.Combine(a["--data"], "records.db"), Path.Combine(exeDir, "seed.sql"));

			if (a.ContainsKey("--user"))
			{
				if (!a.ContainsKey("--clinic") || !a.ContainsKey("--password"))
				{
					Console.Error.WriteLine("--user needs --clinic and --password");
					return 2;
				}
				string user = a["--user"].ToLowerInvariant();
				store.AddClinicOwner(a["--clinic"], user, a["--password"], a.ContainsKey("--display") ? a["--display"] : user);
			}
			if (!store.HasUsers)
			{
				Console.Error.WriteLine("The store is empty: give --clinic, --user and --password for the first clinic and its owner.");
				return 2;
			}

			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			var commands = new Commands(store);
			Console.WriteLine("listening on http://127.0.0.1:" + port + "/");

			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try
				{
					Handle(ctx, commands, www);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
					try { ctx.Response.Abort(); } catch (Exception) { }
				}
			}
		}

		static void Handle(HttpListenerContext ctx, Commands commands, string www)
		{
			HttpListenerRequest req = ctx.Request;
			string raw = req.RawUrl;
			int q = raw.IndexOf('?');
			string path = q < 0 ? raw : raw.Substring(0, q);

			if (path == VersionPath)
				SendFile(ctx, Path.Combine(www, "Ralmetra.txt"), "text/plain");
			else if (path.StartsWith(MediaPath))
			{
				if (commands.Authenticate(req.Headers["Authorization"]) == null)
					Send(ctx, 403, Encoding.ASCII.GetBytes("Forbidden"), "text/plain");
				else
					SendFile(ctx, Path.Combine(www, "ROMMedia", Path.GetFileName(Uri.UnescapeDataString(path.Substring(MediaPath.Length)))), "application/octet-stream");
			}
			else if (path == CommandPath)
			{
				byte[] body;
				using (var ms = new MemoryStream())
				{
					req.InputStream.CopyTo(ms);
					body = ms.ToArray();
				}
				Reply reply = commands.Run(Pairs(q < 0 ? "" : raw.Substring(q + 1), true), Encoding.UTF8.GetString(body), req.Headers["Authorization"]);
				Send(ctx, 200, reply.Body, reply.ContentType);
			}
			else
				Send(ctx, 404, Encoding.ASCII.GetBytes("Not Found"), "text/plain");
		}

		/// <summary>
		/// Splits "a=1&b=2" on '&' and each part on its first '='. Query values are percent-decoded
		/// once ('+' stays '+', as the program sends some values raw); POST bodies are taken as
		/// they are, because the program puts JSON in them without URL-encoding.
		/// </summary>
		public static Dictionary<string, string> Pairs(string text, bool decode)
		{
			var d = new Dictionary<string, string>();
			foreach (string part in text.Split('&'))
			{
				if (part == "")
					continue;
				int e = part.IndexOf('=');
				string name = e < 0 ? part : part.Substring(0, e);
				string value = e < 0 ? "" : part.Substring(e + 1);
				if (decode)
				{
					name = Uri.UnescapeDataString(name);
					value = Uri.UnescapeDataString(value);
				}
				if (!d.ContainsKey(name))
					d[name] = value;
			}
			return d;
		}

		static void SendFile(HttpListenerContext ctx, string file, string type)
		{
			if (File.Exists(file))
				Send(ctx, 200, File.ReadAllBytes(file), type);
			else
				Send(ctx, 404, Encoding.ASCII.GetBytes("Not Found"), "text/plain");
		}

		static void Send(HttpListenerContext ctx, int status, byte[] body, string type)
		{
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = type;
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.Close();
		}
	}

	/// <summary>
	/// A reply body: JSON rows or error, bare text (IDs, dates) or raw bytes (images).
	/// </summary>
	class Reply
	{
		public byte[] Body;
		public string ContentType;

		public static Reply Json(string json) => new Reply { Body = Encoding.UTF8.GetBytes(json), ContentType = "application/json" };
		public static Reply Text(string text) => new Reply { Body = Encoding.UTF8.GetBytes(text), ContentType = "text/plain" };
		public static Reply Bytes(byte[] b, string type) => new Reply { Body = b, ContentType = type };
	}
}
