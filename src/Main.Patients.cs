using System;
using System.Windows.Forms;

namespace Ralmetra
{
	public partial class Main : Form
	{
		/// <summary>
		/// New Patient: AddEditPatient checks the entry, then the patient goes to the server
		/// (AddPatient), or in Screening into the local store as a local row that the sync uploads
		/// later. The form lets a taken file number through only when the same names hold it; that
		/// patient is opened instead of being added twice. The new patient is then loaded. After a
		/// NOPIC/PIC start (Main_Shown) the form comes filled with the names and file number.
		/// </summary>
		private void NewPatientToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LeaveMain(true);
			AddEditPatient aep = new AddEditPatient();
			if (Global.Settings.cmdLine.newData)
			{
				aep.tbFirstName.Text = Global.Settings.cmdLine.firstName;
				aep.tbLastName.Text = Global.Settings.cmdLine.lastName;
				aep.tbUserID.Text = Global.Settings.cmdLine.idNumber;
			}
			if (ReallyShowAsDialog(aep) == DialogResult.OK)
			{
				ulong patID = 0;
				if (Global.Screening)
				{
					DBHelper.SQLite.CommandText = "INSERT INTO patients (clinicID, lName, fName, userID, email, listing, frequency, diagnosis, symptoms, reevalFrequency, reevalDate, doctor, technician, local, cervicalScanStart, lastUpdate) VALUES (@clinicID, @lName, @fName, @userID, @email, @listing, @frequency, @diagnosis, @symptoms, @reevalFrequency, @reevalDate, @doctor, @technician, 1, @CSSP, @lastUpdate)";
					DBHelper.SQLite.ParametersClear();
					DBHelper.SQLite.ParametersAddWithValue("clinicID", Global.Settings.ClinicID);
					DBHelper.SQLite.ParametersAddWithValue("lName", aep.tbLastName.Text);
					DBHelper.SQLite.ParametersAddWithValue("fName", aep.tbFirstName.Text);
					DBHelper.SQLite.ParametersAddWithValue("userID", aep.tbUserID.Text);
					DBHelper.SQLite.ParametersAddWithValue("email", aep.tbEmail.Text);
					DBHelper.SQLite.ParametersAddWithValue("listing", aep.tbListing.Text);
					DBHelper.SQLite.ParametersAddWithValue("frequency", aep.cbFrequency.Text);
					DBHelper.SQLite.ParametersAddWithValue("diagnosis", aep.tbDiagnosis.Text);
					DBHelper.SQLite.ParametersAddWithValue("symptoms", aep.tbSymptoms.Text);
					DBHelper.SQLite.ParametersAddWithValue("reevalFrequency", (int)aep.nudReEval.Value);
					DBHelper.SQLite.ParametersAddWithValue("reevalDate", aep.dtpReEval.Value);
					DBHelper.SQLite.ParametersAddWithValue("doctor", aep.tbDoctor.Text);
					DBHelper.SQLite.ParametersAddWithValue("technician", aep.tbTechnician.Text);
					DBHelper.SQLite.ParametersAddWithValue("CSSP", aep.tbCSSP.Text);
					DBHelper.SQLite.ParametersAddWithValue("lastUpdate", DateTime.Now);
					DBHelper.SQLite.ExecuteNonQuery();
					patID = (ulong)(long)DBHelper.SQLite.GetLastInsert();
				}
				else
				{
					if (aep.tbUserID.Text != "")
					{
						R.AddParameter("l", aep.tbLastName.Text);
						R.AddParameter("f", aep.tbFirstName.Text);
						R.AddParameter("ui", aep.tbUserID.Text);
						R.RunCommand(R.Command.CheckPatientExists);
						R.RemoveParameters();
						if (R.Read())
						{
							patID = R.GetUInt64("patID");
						}
					}
					if (patID == 0)
					{
						patID = R.AddPatient(PatientData(aep));
					}
				}
				if (patID != 0)
				{
					LoadPatient(patID, DateTime.MaxValue);
				}
			}
			ReturnToMain();
		}

		/// <summary>
		/// Edit Patient: the changes go to the server (UpdatePatient) and the patient is loaded
		/// again from there; the recoup list's copy of its update time is dropped so a later open
		/// from the list does not take the older cached copy.
		/// </summary>
		private void EditPatientToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LeaveMain(true);
			AddEditPatient aep = new AddEditPatient(Global.patient.PatID);
			if (ReallyShowAsDialog(aep) == DialogResult.OK)
			{
				R.UpdatePatient(PatientData(aep));
				InvalidateRecoupLastUpdate();
				LoadPatient(Global.patient.PatID, DateTime.MaxValue);
			}
			ReturnToMain();
		}

		private static R.JsonPatientData PatientData(AddEditPatient aep)
		{
			return new R.JsonPatientData
			{
				LName = aep.tbLastName.Text,
				FName = aep.tbFirstName.Text,
				UserID = aep.tbUserID.Text,
				Email = aep.tbEmail.Text,
				Listing = aep.tbListing.Text,
				Frequency = aep.cbFrequency.Text,
				Diagnosis = aep.tbDiagnosis.Text,
				Symptoms = aep.tbSymptoms.Text,
				ReEvalFreq = (int)aep.nudReEval.Value,
				ReEvalDate = aep.dtpReEval.Value.ToString("yyyy-MM-dd HH:mm:ss"),
				Doctor = aep.tbDoctor.Text,
				Technician = aep.tbTechnician.Text,
				CSSP = aep.tbCSSP.Text
			};
		}

		/// <summary>
		/// Puts the number of unread patient messages (GetUnreadMessages) on the Cloud Portal menu
		/// and its Messages item. Nothing is asked in Screening and Demo.
		/// </summary>
		private void UpdateUnreadMessages()
		{
			int unread = 0;
			if (!Global.Screening && !Global.Demo && R.RunCommand(R.Command.GetUnreadMessages) && R.Read())
			{
				unread = R.GetInt32("unread");
			}
			cloudPortalToolStripMenuItem.Text = "&Cloud Portal" + (unread > 0 ? " (" + unread + ")" : "");
			messagesToolStripMenuItem.Text = "&Messages" + (unread > 0 ? " (" + unread + " unread)" : "");
		}
	}
}
