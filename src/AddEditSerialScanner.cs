using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Serial number and port of a serial scanner. index is the scanner's position in
    /// Global.Scanners when it is edited, or -1 for a new one. The ports are listed by their
    /// names (e.g. /dev/ttyUSB0), which Setup takes as they are.
    /// </summary>
    public partial class AddEditSerialScanner : Form
    {
        public AddEditSerialScanner(string title, int index)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            Text = title;
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            if (index >= 0)
            {
                Global.SetNudValue(nudSerial, Global.Scanners[index].Serial);
                // A port that is not present now (scanner unplugged) is still offered, so the
                // current setting can be kept.
                string current = ((SerialScanner)Global.Scanners[index]).PortName;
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
