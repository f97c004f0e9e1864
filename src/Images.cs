using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// The current patient's stored images (the alternative spine backgrounds ViewScans offers):
    /// list them, show one, add one from a file and delete the selected one.
    /// </summary>
    public partial class Images : Form
    {
        public Images()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
            Text = "Images - " + Global.patient.FullName;
            LoadList();
        }

        private void LoadList()
        {
            // The selection handler is detached while the rows are read, so no image is fetched
            // in the middle of reading the list.
            dgvImages.SelectionChanged -= DgvImages_SelectionChanged;
            dgvImages.Rows.Clear();
            R.RunCommand(R.Command.ListImages, "i", Global.patient.PatID.ToString(), false);
            while (R.Read())
            {
                dgvImages.Rows.Add(R.GetUInt64("imagesID"), R.GetDateTime("imageDateTime").ToString("g"), R.GetString("name"));
            }
            dgvImages.SelectionChanged += DgvImages_SelectionChanged;
            DgvImages_SelectionChanged(dgvImages, EventArgs.Empty);
        }

        private void DgvImages_SelectionChanged(object sender, EventArgs e)
        {
            pbImage.Image?.Dispose();
            pbImage.Image = null;
            if (dgvImages.SelectedRows.Count > 0)
            {
                Cursor = Cursors.WaitCursor;
                // R.GetImage lets network and format errors through.
                try
                {
                    pbImage.Image = R.GetImage((ulong)dgvImages.SelectedRows[0].Cells["imagesID"].Value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Cursor = Cursors.Default;
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (ofdImage.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                // The file name without extension becomes the image's name in the lists.
                using (Image img = Image.FromFile(ofdImage.FileName))
                {
                    try
                    {
                        R.SaveImage(img, Global.patient.PatID, Path.GetFileNameWithoutExtension(ofdImage.FileName));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                LoadList();
                Cursor = Cursors.Default;
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (dgvImages.SelectedRows.Count > 0 && MessageBox.Show("Are you sure you want to delete this image?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                R.RunCommand(R.Command.DeleteImage, "imgID", dgvImages.SelectedRows[0].Cells["imagesID"].Value.ToString(), false);
                LoadList();
            }
        }

        private void Images_FormClosed(object sender, FormClosedEventArgs e)
        {
            pbImage.Image?.Dispose();
            Global.SaveFormLocation(this);
        }
    }
}
