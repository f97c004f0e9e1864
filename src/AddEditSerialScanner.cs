using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Serial number and port of a serial scanner. index is the scanner's position in
    /// Global.Scanners when it is edited, or -1 for a new one. Each port is listed as
    /// "Serial Port (COM3)", because Setup takes the port name from between the last "COM" and
    /// the last ")".
    /// </summary>
    public partial class AddEditSerialScanner : Form
    {
        public AddEditSerialScanner(string title, int index)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            Text = title;
            foreach (string port in SerialPort.GetPortNames())
            {
                cbPort.Items.Add(PortText(port));
            }
            if (index >= 0)
            {
                Global.SetNudValue(nudSerial, Global.Scanners[index].Serial);
                // A port that is not present now (scanner unplugged) is still offered, so the
                // current setting can be kept.
                string current = PortText(((SerialScanner)Global.Scanners[index]).PortName);
                if (!cbPort.Items.Contains(current))
                {
                    cbPort.Items.Insert(0, current);
                }
                cbPort.SelectedItem = current;
            }
            else if (cbPort.Items.Count > 0)
            {
                cbPort.SelectedIndex = 0;
            }
        }

        private static string PortText(string port)
        {
            return "Serial Port (" + port + ")";
        }

        private void CbPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = cbPort.SelectedIndex >= 0;
        }

        private void AddEditSerialScanner_FormClosed(object sender, FormClosedEventArgs e)
        {
            Global.SaveFormLocation(this);
        }
    }
}
