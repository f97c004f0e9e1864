using System;
using System.Globalization;
using Microsoft.Win32;

namespace Ralmetra
{
    /// <summary>
    /// The range-of-motion device on a serial port. Its port is kept in HKCU SOFTWARE\Ralmetra\ROM,
    /// value ROMPort (read through Global.ROMCal).
    /// Angle protocol (chosen here; the source does not give it): ReadAngles opens the port at
    /// 115200 baud, sends "A" and waits up to 1 s for one reply line "a,b" ending in "\n": the
    /// angles of the device's two axes (0 and 1, as ROM_T_D.a_Axis and b_Axis name them) in
    /// degrees, written with "." as the decimal point. stubs/ROMDevice stands in for the device.
    /// </summary>
    public static class ROMCalInterface
    {
        public static string SerialPort { get; set; } = "";

        public static void LoadROMCalibrations()
        {
            SerialPort = new Global.ROMCal("").Port ?? "";
        }

        public static void SaveROMCalibrations()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Ralmetra\ROM"))
            {
                key.SetValue("ROMPort", SerialPort ?? "");
            }
        }

        /// <summary>
        /// Reads the current angles from the device. Throws when the port cannot be opened, and a
        /// TimeoutException when no reply line arrives.
        /// </summary>
        public static float[] ReadAngles()
        {
            using (System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort(SerialPort, 115200))
            {
                port.NewLine = "\n";
                port.ReadTimeout = 1000;
                port.Open();
                port.DiscardInBuffer();
                port.Write("A");
                string[] parts = port.ReadLine().Trim().Split(',');
                return Array.ConvertAll(parts, p => float.Parse(p, CultureInfo.InvariantCulture));
            }
        }
    }
}
