using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Developer test window for Export.UnAverage. The averages are typed or loaded from a text
    /// file (numbers separated by spaces, commas, semicolons or new lines, '.' as decimal point).
    /// Each row shows the average, the rebuilt byte and the centred 7-point average of the bytes,
    /// which is what UnAverage compares against the input.
    /// </summary>
    public partial class UnAverage : Form
    {
        public UnAverage()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
        }

        private void BtnLoad_Click(object sender, EventArgs e)
        {
            if (ofdAverages.ShowDialog() == DialogResult.OK)
            {
                tbAverages.Text = File.ReadAllText(ofdAverages.FileName);
            }
        }

        private void BtnRun_Click(object sender, EventArgs e)
        {
            dgvResult.Rows.Clear();
            lResult.Text = "";
            List<float> values = new List<float>();
            foreach (string s in tbAverages.Text.Split(new[] { ' ', ',', ';', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!float.TryParse(s, System.Globalization.NumberStyles.Float, R.USStyle, out float v))
                {
                    MessageBox.Show($"'{s}' is not a number.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                values.Add(v);
            }
            float[] average = values.ToArray();
            bool worked;
            byte[] bytes;
            try
            {
                worked = Export.UnAverage(average, out bytes);
            }
            catch (Exception ex)
            {
                lResult.Text = "Exception: " + ex.Message;
                return;
            }
            int L = bytes.Length;
            for (int i = 0; i < L; i++)
            {
                // The first and last three bytes stand for themselves, as in UnAverage's own check.
                float reAverage = bytes[i];
                if (i >= 3 && i < L - 3)
                {
                    reAverage = 0;
                    for (int k = -3; k <= 3; k++)
                    {
                        reAverage += bytes[i + k];
                    }
                    reAverage /= 7;
                }
                dgvResult.Rows.Add(i, average[i].ToString("0.###"), bytes[i], reAverage.ToString("0.###"), (reAverage - average[i]).ToString("0.###"));
            }
            lResult.Text = $"{L} values - UnAverage returned {worked}";
        }

        private void UnAverage_FormClosed(object sender, FormClosedEventArgs e)
        {
            Global.SaveFormLocation(this);
        }
    }
}
