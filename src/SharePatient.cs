/*
 * Shows a dialog for choosing a clinic to share the current patient with. The constructor first
 * fills lbAlreadyShared, leaving out this clinic (Global.Settings.ClinicID). It then fills
 * lbClinics with every other clinic that is not already in that list, so the first list must be
 * filled before the second. The caller reads the choice from the public lbClinics after the dialog
 * ends with DialogResult.OK. The window position is loaded when the form is built and saved when
 * it closes.
 */
using System.Windows.Forms;

namespace Ralmetra
{
    public class SharePatient : Form
    {
        // Start form Code

        System.ComponentModel.IContainer components;
        Button btnOK;
        Button btnCancel;
        Label lClinicID;
        public ListBox lbClinics;
        ListBox lbAlreadyShared;
        Label lAlreadyShared;
        /// <summary>
        /// ToString gives the text each ListBox shows, e.g. ID 7, name "North", addresses "A" and
        /// "B" give "7-North - A - B".
        /// </summary>
        public class Clinic
        {
            public ulong clinicID;
            public string clinicName;
            public string clinicAddress1;
            public string clinicAddress2;

            public override string ToString()
            {
                return clinicID + "-" + clinicName + " - " + clinicAddress1 + " - " + clinicAddress2;
            }
        }

        /// <summary>
        /// Works like btnOK. Setting DialogResult closes a form that was shown as a dialog.
        /// </summary>
        private void lbClinics_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void SharePatient_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
        }

        public SharePatient()
        {
            InitializeComponent();

            Global.LoadFormLocation(this, true);

            R.AddParameter("l", "l");
            R.RunCommand(R.Command.CheckPatientShared, "i", Global.patient.PatID.ToString(), false);
            R.RemoveParameters();
            // clinics the patient is already shared with
            while (R.Read())
            {
                Clinic c = new Clinic();
                c.clinicID = R.GetUInt64("clinicID");
                c.clinicName = R.GetString("clinicName");
                c.clinicAddress1 = R.GetString("address1");
                c.clinicAddress2 = R.GetString("address2");
                if (c.clinicID != Global.Settings.ClinicID) // not this clinic
                {
                    lbAlreadyShared.Items.Add(c);
                }
            }
            // This must come after lbAlreadyShared is filled, because the loop below checks each
            // clinic against that list.
            R.RunCommand(R.Command.LoadClinics, "", "", false);
            while (R.Read())
            {
                Clinic c = new Clinic();
                c.clinicID = R.GetUInt64("clinicID");
                c.clinicName = R.GetString("clinicName");
                c.clinicAddress1 = R.GetString("address1");
                c.clinicAddress2 = R.GetString("address2");
                if (c.clinicID != Global.Settings.ClinicID) //not this clinic
                {
                    bool found = false;
                    // Scans lbAlreadyShared by clinicID and stops at the first match.
                    for (int i = 0; i < lbAlreadyShared.Items.Count && !found; i++)
                    {
                        found |= ((Clinic)lbAlreadyShared.Items[i]).clinicID == c.clinicID;
                    }
                    if (!found)
                    {
                        lbClinics.Items.Add(c);
                    }
                }
            }
        }

        // End Form Code

        protected override void Dispose(bool disposing)
        {
            // Frees only the designer's component container; the controls are disposed through
            // base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lClinicID = new System.Windows.Forms.Label();
            this.lbClinics = new System.Windows.Forms.ListBox();
            this.lbAlreadyShared = new System.Windows.Forms.ListBox();
            this.lAlreadyShared = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(372, 198);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lClinicID
            // 
            this.lClinicID.AutoSize = true;
            this.lClinicID.Location = new System.Drawing.Point(18, 66);
            this.lClinicID.Name = "lClinicID";
            this.lClinicID.Size = new System.Drawing.Size(88, 13);
            this.lClinicID.TabIndex = 3;
            this.lClinicID.Text = "Share with Clinic:";
            // 
            // lbClinics
            // 
            this.lbClinics.FormattingEnabled = true;
            this.lbClinics.IntegralHeight = false;
            this.lbClinics.Location = new System.Drawing.Point(112, 66);
            this.lbClinics.Name = "lbClinics";
            this.lbClinics.Size = new System.Drawing.Size(416, 126);
            this.lbClinics.TabIndex = 4;
            this.lbClinics.MouseDoubleClick += new MouseEventHandler(this.lbClinics_MouseDoubleClick);
            // 
            // lbAlreadyShared
            // 
            this.lbAlreadyShared.FormattingEnabled = true;
            this.lbAlreadyShared.Location = new System.Drawing.Point(112, 12);
            this.lbAlreadyShared.Name = "lbAlreadyShared";
            this.lbAlreadyShared.Size = new System.Drawing.Size(416, 43);
            this.lbAlreadyShared.TabIndex = 5;
            // 
            // lAlreadyShared
            // 
            this.lAlreadyShared.AutoSize = true;
            this.lAlreadyShared.Location = new System.Drawing.Point(12, 12);
            this.lAlreadyShared.Name = "lAlreadyShared";
            this.lAlreadyShared.Size = new System.Drawing.Size(94, 13);
            this.lAlreadyShared.TabIndex = 6;
            this.lAlreadyShared.Text = "Already Shared to:";
            // 
            // SharePatient
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(540, 233);
            this.Controls.Add(this.lAlreadyShared);
            this.Controls.Add(this.lbAlreadyShared);
            this.Controls.Add(this.lbClinics);
            this.Controls.Add(this.lClinicID);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SharePatient";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Tag = "v2";
            this.Text = "Share Patient";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SharePatient_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
