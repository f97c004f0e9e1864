// Stand-in for WMI (System.Management), whose Mono version throws NotImplementedException on every
// query. Only what the program asks WMI for exists: the serial number of a physical disk
// (Win32_PhysicalMedia), read from /sys/block, and the search for Plug and Play devices in a
// Configuration Manager error state (Win32_PnPEntity), of which this host has none.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class PropertyData
	{
		public object Value { get; internal set; }
	}

	public class PropertyDataCollection
	{
		private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

		public PropertyData this[string propertyName] => properties[propertyName];

		internal void Set(string propertyName, object value) {
			properties[propertyName] = new PropertyData { Value = value };
		}
	}

	public class ManagementObject : IDisposable
	{
		private readonly string path;

		public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

		public object this[string propertyName] => Properties[propertyName].Value;

		public ManagementObject(string path) {
			this.path = path;
		}

		/// <summary>
		/// Binds to the object named by the path. Only Win32_PhysicalMedia.Tag="\\\\.\\PHYSICALDRIVEn"
		/// is known: drive n is the n-th disk of /sys/block (by name, without loop, RAM and optical
		/// devices), and its SerialNumber is what the kernel exposes for it, or "" when it exposes none.
		/// </summary>
		public void Get() {
			Match m = Regex.Match(path, @"^Win32_PhysicalMedia\.Tag=""\\\\\\\\\.\\\\PHYSICALDRIVE(\d+)""$", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new NotSupportedException("This WMI stand-in knows no object " + path);
			string[] disks = Directory.GetDirectories("/sys/block").Select(Path.GetFileName)
				.Where(d => Directory.Exists($"/sys/block/{d}/device") && !d.StartsWith("sr")).OrderBy(d => d, StringComparer.Ordinal).ToArray();
			int n = int.Parse(m.Groups[1].Value);
			if (n >= disks.Length)
				throw new InvalidOperationException("Not found");
			Properties.Set("Tag", @"\\.\PHYSICALDRIVE" + n);
			Properties.Set("SerialNumber", DiskSerial(disks[n]));
		}

		/// <summary>
		/// NVMe and some SCSI disks have device/serial, virtio disks have serial, and SCSI/SATA disks
		/// give it in VPD page 0x80 (unit serial number: 4 header bytes, the length in bytes 2-3).
		/// </summary>
		private static string DiskSerial(string disk) {
			foreach (string f in new[] { $"/sys/block/{disk}/device/serial", $"/sys/block/{disk}/serial" }) {
				if (File.Exists(f)) {
					string serial = File.ReadAllText(f).Trim();
					if (serial != "") return serial;
				}
			}
			string vpd = $"/sys/block/{disk}/device/vpd_pg80";
			if (File.Exists(vpd)) {
				byte[] page = File.ReadAllBytes(vpd);
				if (page.Length > 4)
					return Encoding.ASCII.GetString(page, 4, Math.Min(page[2] << 8 | page[3], page.Length - 4)).Trim(' ', '\0');
			}
			return "";
		}

		public void Dispose() {
		}
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> objects;

		internal ManagementObjectCollection(List<ManagementObject> objects) {
			this.objects = objects;
		}

		public int Count => objects.Count;

		public IEnumerator GetEnumerator() => objects.GetEnumerator();
	}

	public class ManagementObjectSearcher
	{
		private readonly string queryString;

		public ManagementObjectSearcher(string queryString) {
			this.queryString = queryString;
		}

		/// <summary>
		/// Only queries over Win32_PnPEntity by ConfigManagerErrorCode are known. That code is Windows'
		/// Configuration Manager state of a device; no device on this host is in such a state, so no
		/// entity matches.
		/// </summary>
		public ManagementObjectCollection Get() {
			if (!Regex.IsMatch(queryString, @"\bFROM\s+Win32_PnPEntity\b.*\bConfigManagerErrorCode\b", RegexOptions.IgnoreCase))
				throw new NotSupportedException("This WMI stand-in cannot answer " + queryString);
			return new ManagementObjectCollection(new List<ManagementObject>());
		}
	}
}
