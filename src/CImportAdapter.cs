/*
 * Reads binary records from a stream one field at a time. Each field is copied into the shared Buf
 * and converted to a number, string or date. Every getter moves the stream forward, so callers
 * must ask for fields in the order they are stored.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Ralmetra
{
	public class CImportAdapter
	{

		/// <summary>
		/// The stream's position is the only read cursor. Length reports the whole stream, not the
		/// bytes that remain.
		/// </summary>
		readonly Stream fs;
		public byte[] Buf { get; set; }
		public long Length
		{
			get
			{
				return fs.Length;
			}
		}
		/// <summary>
		/// fixed size 8 bytes
		/// </summary>
		public double GetDouble()
		{
			int i;
			i = fs.Read(Buf, 0, 8);
			return BitConverter.ToDouble(Buf, 0);
		}
		/// <summary>
		/// fixed size 4 bytes
		/// </summary>
		public int GetInt()
		{
			int i;
			i = fs.Read(Buf, 0, 4);
			return BitConverter.ToInt32(Buf, 0);
		}
		/// <summary>
		/// Buf[0] holds the text length and each following byte becomes one char. For example,
		/// bytes 3,'A','B','C' with len 10 give "ABC".
		/// </summary>
		public string GetString(int len)
		{
			int i;
			i = fs.Read(Buf, 0, len);
			string s = "";
			for (int j = 1; j < Buf[0] + 1 && j < len + 1; j++)
			{
				s += ((char)Buf[j]).ToString();
			}
			return s;
		}
		public DateTime GetDateTime(int len)
		{
			DateTime dt = DateTime.MinValue;
			int i;
			i = fs.Read(Buf, 0, len);
			string s = "";
			for (int j = 1; j < Buf[0] + 1 && j < len + 1; j++)
			{
				s += ((char)Buf[j]).ToString();
			}

			// Empty text returns DateTime.MinValue with no message. Dots are removed and a
			// trailing A or P gets an M, so "10:30 p." becomes "10:30 pM". US and then Australian
			// formats are tried.
			if (s != "")
			{
				while (s.IndexOf('.') >= 0) s = s.Remove(s.IndexOf('.'), 1);
				if (s.ToUpper()[s.Length - 1] == 'A' || s.ToUpper()[s.Length - 1] == 'P') s += 'M';
				if (!DateTime.TryParse(s, CultureInfo.CreateSpecificCulture("en-US"), System.Globalization.DateTimeStyles.None, out dt))
				{
					if (!DateTime.TryParse(s, CultureInfo.CreateSpecificCulture("en-AU"), System.Globalization.DateTimeStyles.None, out dt))
					{
						dt = DateTime.MinValue;
						MessageBox.Show(s + " is not a valid Date/Time.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			return dt;
		}
		public DateTime GetDate(int len)
		{
			DateTime dt = DateTime.MinValue;
			int i;
			i = fs.Read(Buf, 0, len);
			string s = "";
			for (int j = 1; j < Buf[0] + 1 && j < len + 1; j++)
			{
				s += ((char)Buf[j]).ToString();
			}
			if (s != "")
			{
				if (!DateTime.TryParse(s, CultureInfo.CreateSpecificCulture("en-US"), System.Globalization.DateTimeStyles.None, out dt))
				{
					if (!DateTime.TryParse(s, CultureInfo.CreateSpecificCulture("en-AU"), System.Globalization.DateTimeStyles.None, out dt))
					{
						dt = DateTime.MinValue;
						MessageBox.Show(s + " is not a valid Date/Time.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			return dt;
		}
		public int ReadByte()
		{
			return fs.ReadByte();
		}
		public int Read(byte[] buf, int offset, int count)
		{
			return fs.Read(buf, offset, count);
		}
		public CImportAdapter(System.IO.Stream FS)
		{
			this.fs = FS;
			// 256 bytes fit the largest prefix value, 255, plus the prefix byte itself.
			this.Buf = new byte[256];
		}
		public CImportAdapter(int length, System.IO.Stream FS)
		{
			this.fs = FS;
			this.Buf = new byte[length];
		}

	}
}
