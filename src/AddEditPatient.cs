/*
 * A dialog for adding a patient or editing the one held in Global.patient; the constructor used
 * decides the mode and fills the fields. When it closes with OK, FormClosing checks the entered
 * file number and names against stored patients and sets e.Cancel to keep the dialog open on a
 * conflict. In screening mode it queries SQLite directly, scoped to the clinic; otherwise it goes
 * through R commands. The re-evaluation controls show a warning when a patient is due, and a
 * button moves the base date forward.
 */
using System;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class AddEditPatient : Form
    {
        /// <summary>
        /// True only when the parameterless constructor built the form; it picks the add or edit
        /// validation path in FormClosing.
        /// </summary>
        private readonly bool add;
        /// <summary>
        /// Id of the patient being edited; it stays 0 in add mode.
        /// </summary>
        private readonly ulong editID;
        /// <summary>
        /// Set only by the edit constructor, after the interval is loaded, so the due check never
        /// runs in add mode.
        /// </summary>
        private bool reEvalLoaded;

        public AddEditPatient()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Text = "Add Patient";
            // In screening mode the scan start field is hidden and the file number can't be
            // edited.
            lCSSP.Visible = tbCSSP.Visible = !Global.Screening;
            add = true;
            btnManageImages.Visible = false;
            Icon = Properties.Resources.ralmetraIcon;
            dtpReEval.Value = DateTime.Today;
            tbUserID.Enabled = !Global.Screening;
        }

        public AddEditPatient(ulong EditID)
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            editID = EditID;
            Text = "Edit Patient";
            add = false;
            Icon = Properties.Resources.ralmetraIcon;
            tbFirstName.Text = Global.patient.FName;
            tbLastName.Text = Global.patient.LName;
            tbUserID.Text = Global.patient.UserID;
            tbEmail.Text = Global.patient.Email;
            cbFrequency.Text = Global.patient.Frequency;
            tbListing.Text = Global.patient.Listing;
            tbDiagnosis.Text = Global.patient.Diagnosis;
            tbCSSP.Text = Global.patient.CSSP;
            tbSymptoms.Text = Global.patient.Symptoms;
            // The interval is set before reEvalLoaded becomes true, so any change event it raises
            // is ignored; the date assignment below is what first runs the due check.
            Global.SetNudValue(nudReEval, Global.patient.ReevalFreq);
            reEvalLoaded = true;
            // A zero interval or an unset date falls back to now.
            if (Global.patient.ReevalFreq == 0 || Global.patient.ReevalDate == DateTime.MinValue)
            {
                dtpReEval.Value = DateTime.Now;
            }
            else
            {
                dtpReEval.Value = Global.patient.ReevalDate;
            }

            tbDoctor.Text = Global.patient.Doctor;
            tbTechnician.Text = Global.patient.Tech;
            // In demo mode only Cancel can close the dialog, so the checks below never run.
            btnOK.Enabled = !Global.Demo;
        }

        private void AddEditPatient_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
            // Only an OK result is checked; a cancel or window close just keeps the location.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            object temp = null;
            if (Global.Screening)
            {
                if (tbUserID.Text != "")
                {
                    DBHelper.SQLite.CommandText = "SELECT patID FROM patients WHERE userID=@userID " +
                                                  "AND clinicID=@clinicID";
                    DBHelper.SQLite.ParametersClear();
                    DBHelper.SQLite.ParametersAddWithValue("userID", tbUserID.Text);
                    DBHelper.SQLite.ParametersAddWithValue("clinicID", Global.Settings.ClinicID);
                    temp = DBHelper.SQLite.ExecuteScalar();
                }

                // A file number held by another patient is still accepted if that record also has
                // the same first and last name. The second query reuses the userID and clinicID
                // parameters, because they are not cleared.
                if (temp != null && (add || Convert.ToUInt64(temp) != editID))
                {
                    DBHelper.SQLite.CommandText = "SELECT patID FROM patients WHERE fName=@fName " +
                                                  "AND lName=@lName " +
                                                  "AND userID=@userID AND clinicID=@clinicID";
                    DBHelper.SQLite.ParametersAddWithValue("fName", tbFirstName.Text);
                    DBHelper.SQLite.ParametersAddWithValue("lName", tbLastName.Text);
                    temp = DBHelper.SQLite.ExecuteScalar();
                    // The assignment sets e.Cancel and tests it in one step.
                    if (e.Cancel = (temp == null))
                    {
                        MessageBox.Show("Duplicate File Number", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbUserID.Focus();
                        tbUserID.SelectAll();
                    }
                }
                else if (e.Cancel = ((tbFirstName.Text == "") || (tbLastName.Text == "")))
                {
                    MessageBox.Show("You must enter a first and last name.", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                return;
            }

            if (add)
            {
                if (tbUserID.Text != "")
                {
                    R.RunCommand(R.Command.CheckUserIDExists, "ui", tbUserID.Text, false);
                    if (R.Read())
                    {
                        temp = R.GetUInt64("patID");
                    }
                }

                // Same rule as the screening path: a used file number passes only when the names
                // match the stored record.
                if (temp != null)
                {
                    R.AddParameter("l", tbLastName.Text);
                    R.AddParameter("f", tbFirstName.Text);
                    R.AddParameter("ui", tbUserID.Text);
                    R.RunCommand(R.Command.CheckPatientExists, "", "", false);
                    // The parameters are cleared so they don't carry over into the next R command.
                    R.RemoveParameters();
                    if (e.Cancel = !R.Read())
                    {
                        MessageBox.Show("Duplicate File Number", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbUserID.Focus();
                        tbUserID.SelectAll();
                    }
                }
                else if (e.Cancel = ((tbFirstName.Text == "") || (tbLastName.Text == "")))
                {
                    MessageBox.Show("You must enter a first and last name.", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                return;
            }

            // When editing, the file number must be unused or belong to this patient.
            if (tbUserID.Text != "")
            {
                R.RunCommand(R.Command.CheckUserIDExists, "ui", tbUserID.Text, false);
                if (R.Read())
                {
                    temp = R.GetUInt64("patID");
                }

                if (e.Cancel = ((temp != null) && ((ulong) temp != editID)))
                {
                    MessageBox.Show("Duplicate File Number.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbUserID.Focus();
                    tbUserID.SelectAll();
                }
            }

            if (e.Cancel)
            {
                return;
            }

            // Any other patient with the same last name, first name and file number blocks the
            // save as a duplicate name.
            R.AddParameter("l", tbLastName.Text);
            R.AddParameter("f", tbFirstName.Text);
            R.AddParameter("ui", tbUserID.Text);
            R.RunCommand(R.Command.CheckPatientExists, "", "", false);
            R.RemoveParameters();
            if (e.Cancel = (R.Read() && (R.GetUInt64("patID") != editID)))
            {
                tbLastName.Focus();
                tbLastName.SelectAll();
                MessageBox.Show("Duplicate Name.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void nudReEval_ValueChanged(object sender, EventArgs e)
        {
            if (!reEvalLoaded)
            {
                return;
            }

            // The patient is due from 3 days before the interval ends. For example, 4 weeks gives
            // 25 days, so the warning shows once the base date is 25 or more days ago. An interval
            // of 0 hides it.
            lReEval.Visible = btnReEval.Visible = (DateTime.Now.Date -
                                                   dtpReEval.Value.Date - TimeSpan.FromDays((double) nudReEval.Value * 7.0 -
                                                       3.0) >= TimeSpan.FromDays(0.0) && nudReEval.Value != 0);
        }

        private void btnReEval_Click(object sender, EventArgs e)
        {
            // Whole intervals are added until the next due point is more than 3 days away. For
            // example, with 2 weeks and a date 30 days ago: 30 and then 16 are at least 11, so 14
            // days are added twice, which leaves 2 days. Each change fires the due check again,
            // which hides the warning.
            while (DateTime.Now.Date - dtpReEval.Value.Date - TimeSpan.FromDays((double) nudReEval.Value * 7.0 - 3.0) >=
                   TimeSpan.FromDays(0.0))
            {
                dtpReEval.Value += TimeSpan.FromDays((double) nudReEval.Value * 7.0);
            }
        }

        private void btnManageImages_Click(object sender, EventArgs e)
        {
            // This is only reachable when editing, because the add constructor hides the button.
            Main.ReallyShowAsDialog(new Images());
        }
    }
}
