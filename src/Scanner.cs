using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using Microsoft.Win32;

namespace Ralmetra
{
    /// <summary>
    /// Scanner line protocol, as inferred from the callers (C5Scan, Calibrate, Main.ScanEditing, Setup.Scanners):
    /// - The scanner sends ASCII lines ending in "\n"; a "\r" before it is dropped. Readln returns
    ///   the next complete line, or "" when none has arrived yet (never null).
    /// - A line "T" reports that the trigger was pulled. FoundT looks for such a line among the
    ///   received lines and consumes only that line, so one pull is reported once; every other line
    ///   stays for Readln.
    /// - Commands are sent as they are, with no line end: "G" asks for a scan ("Power = hhhh",
    ///   "Reference = hhhh", "Ambient = hhhh" and sample lines ", llll rrrr" follow; C5Scan sends it
    ///   again once after 250 ms of silence); Calibrate sends "F" after a trigger and then reads
    ///   "Dhhhhhhhhhhhhhhhh" lines.
    /// - ReadAll drops everything received so far.
    /// The trigger line "T" and the line end are inferred from FoundT's name and from the parsers
    /// (sample lines must carry no "\r"); the port speed is a choice, as the source does not give it.
    /// Calibration: basesf/baseos are the base values; the source has no way to read the factory
    /// values from a scanner, so they are the neutral ones (sf 1000 = x1, os 0). The permanent
    /// adjustments saved by Setup.Scanners.cs and ViewScans.cs under HKCU Software\Ralmetra\Scanners\{serial}
    /// (SF0adj, SF2adj, OS0adj, OS1adj, OS2adj, adjDateTime) are added on load. A registered serial
    /// scanner keeps its port in the value "Port" of the same key.
    /// </summary>
    public abstract class Scanner
    {
        protected const int BaudRate = 115200;

        public uint Serial;
        public int[] basesf = { 1000, 1000, 1000 }, baseos = { 0, 0, 0 };
        public int[] sf, os;
        /// <summary>
        /// Date of the factory calibration; no source for it is known, so it stays unset.
        /// </summary>
        public DateTime LastCal;
        public DateTime adjTime;
        /// <summary>
        /// "" when there is no error.
        /// </summary>
        public string ErrorState = "";

        /// <summary>
        /// Null for a scanner without a serial connection (HIDScanner).
        /// </summary>
        protected SerialPort port;
        private string received = "";

        protected Scanner()
        {
            sf = (int[])basesf.Clone();
            os = (int[])baseos.Clone();
        }

        protected static string RegPath(uint serial)
        {
            return $"Software\\Ralmetra\\Scanners\\{serial}";
        }

        /// <summary>
        /// Applies the adjustments stored for this serial to the base values.
        /// </summary>
        protected void LoadCalibration()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegPath(Serial)))
            {
                if (key == null)
                    return;
                sf[0] = basesf[0] + (int)key.GetValue("SF0adj", 0);
                sf[2] = basesf[2] + (int)key.GetValue("SF2adj", 0);
                os[0] = baseos[0] + (int)key.GetValue("OS0adj", 0);
                os[1] = baseos[1] + (int)key.GetValue("OS1adj", 0);
                os[2] = baseos[2] + (int)key.GetValue("OS2adj", 0);
                // adjDateTime was stored as the string form of a DateTime.
                DateTime.TryParse(key.GetValue("adjDateTime", "").ToString(), out adjTime);
            }
        }

        public bool AdjustedCal()
        {
            return sf[0] != basesf[0] || sf[2] != basesf[2] || os[0] != baseos[0] || os[1] != baseos[1] || os[2] != baseos[2];
        }

        /// <summary>
        /// Mono never raises DataReceived, so the port is polled here.
        /// </summary>
        private void Receive()
        {
            if (port == null || !port.IsOpen)
                return;
            try
            {
                if (port.BytesToRead > 0)
                    received += port.ReadExisting();
            }
            catch (IOException ex)
            {
                // For example a USB scanner that was unplugged.
                ErrorState = " Error: " + ex.Message;
            }
        }

        public bool FoundT()
        {
            Receive();
            int start = 0, end;
            while ((end = received.IndexOf('\n', start)) >= 0)
            {
                if (received.Substring(start, end - start).Trim() == "T")
                {
                    received = received.Remove(start, end - start + 1);
                    return true;
                }
                start = end + 1;
            }
            return false;
        }

        public string Readln()
        {
            Receive();
            int end = received.IndexOf('\n');
            if (end < 0)
                return "";
            string line = received.Substring(0, end).TrimEnd('\r');
            received = received.Substring(end + 1);
            return line;
        }

        public void ReadAll()
        {
            if (port != null && port.IsOpen)
                port.DiscardInBuffer();
            received = "";
        }

        public void Write(string s)
        {
            if (port != null && port.IsOpen)
                port.Write(s);
        }

        public virtual void Dispose()
        {
            port?.Dispose();
        }

        public static void OpenSerialScanners()
        {
            foreach (Scanner s in Global.Scanners)
                if (s is SerialScanner ss)
                    ss.Open();
        }

        public static void CloseSerialScanners()
        {
            foreach (Scanner s in Global.Scanners)
                if (s is SerialScanner ss)
                    ss.Close();
        }

        /// <summary>
        /// Adds every registered serial scanner to Global.Scanners; they stay closed until
        /// OpenSerialScanners.
        /// </summary>
        public static void LoadSerialScanners()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Ralmetra\\Scanners"))
            {
                if (key == null)
                    return;
                foreach (string name in key.GetSubKeyNames())
                {
                    SerialScanner s = uint.TryParse(name, out uint serial) ? SerialScanner.LoadScanner(serial) : null;
                    if (s != null)
                        Global.Scanners.Add(s);
                }
            }
        }

        public static void AddSerialScanner(uint serial, string port)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegPath(serial)))
            {
                key.SetValue("Port", port);
            }
        }

        /// <summary>
        /// Removes only the registration; the calibration adjustments stay with the serial.
        /// </summary>
        public static void RemoveSerialScanner(uint serial)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegPath(serial), true))
            {
                key?.DeleteValue("Port", false);
            }
        }
    }

    /// <summary>
    /// There is no HID access in this build, so the HID scanner is never attached.
    /// </summary>
    public class HIDScanner : Scanner
    {
        public bool _isAttached = false;
    }

    /// <summary>
    /// A scanner on a serial port registered by the user (Setup > Scanners).
    /// </summary>
    public class SerialScanner : Scanner
    {
        private SerialScanner(uint serial, string portName)
        {
            Serial = serial;
            port = new SerialPort(portName, BaudRate);
            LoadCalibration();
        }

        /// <summary>
        /// Setting the name closes the port; Open it again afterwards.
        /// </summary>
        public string PortName
        {
            get { return port.PortName; }
            set
            {
                port.Close();
                port.PortName = value;
            }
        }

        public bool IsOpen
        {
            get { return port.IsOpen; }
        }

        public void Open()
        {
            if (port.IsOpen)
                return;
            try
            {
                port.Open();
                // A closed port receives nothing, so what waited before it opened is not kept.
                port.DiscardInBuffer();
                ErrorState = "";
            }
            catch (Exception ex)
            {
                ErrorState = " Error: " + ex.Message;
            }
        }

        public void Close()
        {
            port.Close();
        }

        /// <summary>
        /// Reads the registered port of the serial; null when the scanner is not registered.
        /// </summary>
        public static SerialScanner LoadScanner(uint serial)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegPath(serial)))
            {
                string portName = key?.GetValue("Port") as string;
                if (string.IsNullOrEmpty(portName))
                    return null;
                return new SerialScanner(serial, portName);
            }
        }
    }

    /// <summary>
    /// A USB scanner with an FTDI serial chip, seen as a /dev/ttyUSBn port of the ftdi_sio driver.
    /// Its serial is the USB serial string when that is a number, else 0.
    /// </summary>
    public class FTDIScanner : Scanner
    {
        private const string DriverPath = "/sys/bus/usb-serial/drivers/ftdi_sio";

        private FTDIScanner(string portName)
        {
            Serial = UsbSerial(portName);
            LoadCalibration();
            port = new SerialPort(portName, BaudRate);
            try
            {
                port.Open();
            }
            catch (Exception ex)
            {
                ErrorState = " Error: " + ex.Message;
            }
        }

        /// <summary>
        /// In sysfs the USB interface directory (e.g. 1-1:1.0) holds the ttyUSBn directory, and the
        /// device directory (1-1) holds the "serial" file.
        /// </summary>
        private static uint UsbSerial(string portName)
        {
            string tty = Path.GetFileName(portName);
            foreach (string dir in Directory.GetDirectories("/sys/bus/usb/devices"))
            {
                string name = Path.GetFileName(dir);
                if (name.Contains(":") && Directory.Exists(Path.Combine(dir, tty)))
                {
                    string file = Path.Combine("/sys/bus/usb/devices", name.Substring(0, name.IndexOf(':')), "serial");
                    if (File.Exists(file) && uint.TryParse(File.ReadAllText(file).Trim(), out uint serial))
                        return serial;
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds a scanner for every FTDI port present and removes those whose port is gone.
        /// Ports of registered serial scanners, of the ROM device and of the calibration rig are
        /// not scanners. Returns true when Global.Scanners changed.
        /// </summary>
        public static bool UpdateScanners()
        {
            List<string> ports = new List<string>();
            if (Directory.Exists(DriverPath))
            {
                foreach (string entry in Directory.GetFileSystemEntries(DriverPath, "ttyUSB*"))
                {
                    string p = "/dev/" + Path.GetFileName(entry);
                    if (p != ROMCalInterface.SerialPort && p != Global.Settings.CalibratePort &&
                        !Global.Scanners.Exists(s => s is SerialScanner ss && ss.PortName == p))
                        ports.Add(p);
                }
            }

            bool changed = false;
            for (int i = Global.Scanners.Count - 1; i >= 0; i--)
            {
                if (Global.Scanners[i] is FTDIScanner f && !ports.Contains(f.port.PortName))
                {
                    f.Dispose();
                    Global.Scanners.RemoveAt(i);
                    changed = true;
                }
            }
            foreach (string p in ports)
            {
                if (!Global.Scanners.Exists(s => s is FTDIScanner f && f.port.PortName == p))
                {
                    Global.Scanners.Add(new FTDIScanner(p));
                    changed = true;
                }
            }
            return changed;
        }
    }
}
