using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// Patient search. All patients are read once when the form loads, from the server's
    /// SearchPatients or, in Screening, from the local SQLite store; the search box then filters
    /// them by last name, and also by first name when FirstNameSearch is set. The hidden grid
    /// columns "patID" and "lastUpdate" hold a ulong and a DateTime for server rows, and a long
    /// and the stored text for SQLite rows, as Main's LoadPatient handler expects. When the search
    /// text equals the file number of exactly one patient, only that patient is listed and OK
    /// returns it through exactSearch and lastUpdate; otherwise OK returns the selected row.
    /// excludeCurrent, set before showing, leaves Global.patient out of the list.
    /// </summary>
    public partial class LoadPatient : Form
    {
        public ulong exactSearch;
        public DateTime lastUpdate;
        public bool excludeCurrent;

        /// <summary>
        /// Each entry is the row's values in grid column order: patID, lastUpdate, lName, fName,
        /// userID.
        /// </summary>
        private readonly List<object[]> patients = new List<object[]>();
        private object[] exactMatch;

        public LoadPatient()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;
        }

        private void LoadPatient_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (Global.Screening)
            {
                DBHelper.SQLite.CommandText = "SELECT patID, lastUpdate, lName, fName, userID FROM patients ORDER BY lName, fName";
                DBHelper.SQLite.ParametersClear();
                DBHelper.SQLite.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(DBHelper.ReaderSQLite.GetReader);
                DBHelper.ReaderSQLite.Close();
                foreach (DataRow row in dt.Rows)
                {
                    if (!(excludeCurrent && Global.patient != null && (ulong)(long)row["patID"] == Global.patient.PatID))
                    {
                        patients.Add(new object[] { row["patID"], row["lastUpdate"], row["lName"], row["fName"], row["userID"] });
                    }
                }
            }
            else if (R.RunCommand(R.Command.SearchPatients))
            {
                while (R.Read())
                {
                    ulong patID = R.GetUInt64("patID");
                    if (!(excludeCurrent && Global.patient != null && patID == Global.patient.PatID))
                    {
                        patients.Add(new object[] { patID, R.GetDateTime("lastUpdate"), R.GetString("lName"), R.GetString("fName"), R.GetString("userID") });
                    }
                }
            }
            FillGrid();
            Cursor = Cursors.Default;
        }

        private void FillGrid()
        {
            string search = tbSearch.Text.Trim();
            List<object[]> exact = patients.FindAll(p => search != "" && string.Equals((string)p[4], search, StringComparison.OrdinalIgnoreCase));
            exactMatch = exact.Count == 1 ? exact[0] : null;

            dgvPatients.Rows.Clear();
            if (exactMatch != null)
            {
                dgvPatients.Rows.Add(exactMatch);
            }
            else
            {
                foreach (object[] p in patients)
                {
                    if (((string)p[2]).StartsWith(search, StringComparison.OrdinalIgnoreCase) ||
                        (Global.Settings.FirstNameSearch && ((string)p[3]).StartsWith(search, StringComparison.OrdinalIgnoreCase)))
                    {
                        dgvPatients.Rows.Add(p);
                    }
                }
            }
        }

        private void TbSearch_TextChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (exactMatch != null)
            {
                exactSearch = Convert.ToUInt64(exactMatch[0]);
                lastUpdate = exactMatch[1] is DateTime d ? d : DateTime.Parse((string)exactMatch[1]);
                DialogResult = DialogResult.OK;
            }
            else if (dgvPatients.SelectedRows.Count > 0)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void DgvPatients_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                BtnOK_Click(sender, e);
            }
        }

        private void LoadPatient_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
        }
    }
}
