/*
 * A Windows Forms dialog for user administration: it lists users and lets an admin add, batch-add
 * or delete users, reset a password, and view one user's activity log in a grid. The users list is
 * the shared state. GetUsers refills it from R and UpdateUsers copies it into lbUsers, hiding
 * deleted users unless the checkbox is ticked, so each change calls the two in that order.
 * activityCodes is filled once in the constructor and is then used to turn numeric codes into text
 * when a log is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralmetra;
namespace Ralmetra
{
    public class AdminSettings : Form
    {
        /// <summary>
        /// One user row. ToString gives the list box text, for example "abc - Lev 2 - Admin", and
        /// GetUsers sets deleted from the name.
        /// </summary>
        public class UserDetails
        {
            public ulong userID;

            public string name;

            public ulong level;

            public string displayName;

            public bool deleted;

            public override string ToString()
            {
                return $"{name} - Lev {level} - {displayName}";
            }
        }

        public class PatientDetails
        {
            public ulong patID;

            public string lName;

            public string fName;

            public string userID;

            /// <summary>
            /// With an empty or null userID the suffix is dropped: "Doe, Jan" versus "Doe, Jan -
            /// 7".
            /// </summary>
            public override string ToString()
            {
                if (string.IsNullOrEmpty(userID))
                {
                    return lName + ", " + fName;
                }
                return lName + ", " + fName + " - " + userID;
            }
        }

        private IContainer components = null;

        private Button btnOK;

        private ListBox lbPatients;

        private Label lPatients;

        public DataGridView dgvLog;

        private Button btnGetActivity;

        private Label lActivityLog;

        private ListBox lbUsers;

        private Label lUsers;

        private Button bnAddUser;

        private Button btnDeleteUser;

        private Button btnResetPassword;

        private Button btnBatchAddUsers;

        /// <summary>
        /// Holds every user, including deleted ones. lbUsers may hide some of them, so the handlers
        /// cast the selected list box item instead of indexing this list.
        /// </summary>
        private List<UserDetails> users = new List<UserDetails>();

        private List<PatientDetails> patients = new List<PatientDetails>();

        /// <summary>
        /// Maps an activity code to its description. It is filled only in the constructor, before
        /// any log can be requested.
        /// </summary>
        private Dictionary<short, string> activityCodes = new Dictionary<short, string>();

        private CheckBox cbShowDeleted;

        public AdminSettings()
        {
            // InitializeComponent must run first because the following lines use dgvLog, lbUsers
            // and cbShowDeleted.
            InitializeComponent();
            base.Icon = global::Ralmetra.Properties.Resources.ralmetraIcon;
            Global.LoadFormLocation(this, true);
            GetUsers();
            UpdateUsers();
            R.RunCommand(R.Command.GetActivityCodes);
            while (R.Read())
            {
                // Dictionary.Add throws if the same activity_codeID appears twice.
                activityCodes.Add(R.GetInt16("activity_codeID"), R.GetString("description"));
            }
            // Columns are added in the same order as the values array in btnGetActivity_Click, so
            // index 1 goes to "Activity" and index 6 to "Details". Reordering either one misplaces
            // the data.
            dgvLog.Columns.Clear();
            dgvLog.Columns.Add("activityLogID", "activityLogID");
            dgvLog.Columns.Add("activityCode", "Activity");
            dgvLog.Columns.Add("activityDateTime", "Date / Time");
            dgvLog.Columns.Add("userID", "userID");
            dgvLog.Columns.Add("patientID", "patientID");
            dgvLog.Columns.Add("scanID", "scanID");
            dgvLog.Columns.Add("extraData", "Details");
            dgvLog.Columns.Add("lName", "Patient Last Name");
            dgvLog.Columns.Add("fName", "Patient First Name");
            dgvLog.Columns.Add("patuserID", "Patient User ID");
            dgvLog.Columns.Add("scanDateTime", "Scan Date / Time");
            dgvLog.Columns.Add("comment", "Scan Comment");
            dgvLog.Columns["activityLogID"].Visible = false;
            dgvLog.Columns["userID"].Visible = false;
            dgvLog.Columns["patientID"].Visible = false;
            dgvLog.Columns["scanID"].Visible = false;
            // Every column first sizes to its content, then Details is set to Fill so it takes the
            // remaining width.
            for (int i = 0; i < dgvLog.Columns.Count; i++)
            {
                dgvLog.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            dgvLog.Columns["extraData"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void GetUsers()
        {
            // Clearing first lets the same method reload the list after a delete or a batch add
            // without duplicating entries.
            users.Clear();
            R.RunCommand(R.Command.GetUsers);
            while (R.Read())
            {
                UserDetails d = new UserDetails
                {
                    userID = R.GetUInt64("userID"),
                    name = R.GetString("userName"),
                    level = R.GetUInt64("level"),
                    displayName = R.GetString("displayName")
                };
                // A name containing "&" marks the user as deleted and keeps only the text before
                // the first "&". For example, "abc&x" is shown as "!-deleted-abc".
                d.deleted = d.name.Contains("&");
                if (d.deleted)
                {
                    d.name = "!-deleted-" + d.name.Split('&')[0];
                }
                users.Add(d);
            }
        }

        private void GetPatients()
        {
            R.RunCommand(R.Command.SearchPatients);
            R.RemoveParameters();
            while (R.Read())
            {
                PatientDetails d = new PatientDetails
                {
                    patID = R.GetUInt64("patID"),
                    lName = R.GetString("lName"),
                    fName = R.GetString("fName"),
                    userID = R.GetString("userID")
                };
                patients.Add(d);
            }
        }

        private void UpdatePatients()
        {
            lbPatients.Items.Clear();
            for (int i = 0; i < patients.Count; i++)
            {
                lbPatients.Items.Add(patients[i]);
            }
        }

        private void UpdateUsers()
        {
            lbUsers.Items.Clear();
            for (int i = 0; i < users.Count; i++)
            {
                // Deleted users appear only while "Show deleted users" is ticked.
                if (!users[i].deleted || cbShowDeleted.Checked)
                {
                    lbUsers.Items.Add(users[i]);
                }
            }
        }

        private void AdminSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
        }

        private void bnAddUser_Click(object sender, EventArgs e)
        {
            NewUser newUser = new NewUser();
            if (Main.ReallyShowAsDialog(newUser) == DialogResult.OK)
            {
                R.AddParameter("un", newUser.tbUserName.Text.ToLower());
                R.AddParameter("pw", newUser.tbPassword.Text);
                R.AddParameter("lev", newUser.nudLevel.Value.ToString());
                R.AddParameter("dn", newUser.tbDisplayName.Text);
                R.RunCommand(R.Command.AddUserLevel);
                R.RemoveParameters();
                // A false Read means no row came back with the new userID, and the user gets the
                // error box.
                if (R.Read())
                {
                    int i;
                    // Scans for the first name that is not less than the new lowercased name and
                    // inserts before it. With "amy", "carl" and new "bob", i stops at 1. This
                    // keeps ascending order only if the list was already in that order.
                    for (i = 0; i < users.Count && users[i].name.CompareTo(newUser.tbUserName.Text.ToLower()) < 0; i++)
                    {
                    }
                    users.Insert(i, new UserDetails
                    {
                        name = newUser.tbUserName.Text.ToLower(),
                        level = (ulong)newUser.nudLevel.Value,
                        userID = R.GetUInt64("userID"),
                        displayName = newUser.tbDisplayName.Text
                    });
                    // The new entry keeps deleted at its default false, so it is always shown.
                    UpdateUsers();
                }
                else
                {
                    MessageBox.Show("Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            // The deleted check matters because a deleted user's name has already been rewritten
            // with the "!-deleted-" prefix and would not match the stored user name.
            if (lbUsers.SelectedIndex < 0)
            {
                MessageBox.Show("No user selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (((UserDetails)lbUsers.Items[lbUsers.SelectedIndex]).deleted)
            {
                MessageBox.Show("You can't delete a deleted user.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (MessageBox.Show("Are you sure you want to delete this user?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                R.RunCommand(R.Command.DeleteUser, "un", ((UserDetails)lbUsers.Items[lbUsers.SelectedIndex]).name);
                // The list is reloaded instead of edited locally so the deleted user's name and
                // flag come from the fresh rows.
                GetUsers();
                UpdateUsers();
            }
        }

        private void btnResetPassword_Click(object sender, EventArgs e)
        {
            if (lbUsers.SelectedIndex >= 0)
            {
                // The dialog is created with askForOldPassword set to true. Nothing happens when
                // no user is selected or the dialog is cancelled.
                SetPassword setPassword = new SetPassword(askForOldPassword: true);
                if (Main.ReallyShowAsDialog(setPassword) == DialogResult.OK)
                {
                    R.AddParameter("un", ((UserDetails)lbUsers.Items[lbUsers.SelectedIndex]).name);
                    R.AddParameter("pw", setPassword.tbPassword.Text);
                    R.RunCommand(R.Command.ResetUserPassword);
                    R.RemoveParameters();
                }
            }
        }

        private void btnBatchAddUsers_Click(object sender, EventArgs e)
        {
            // The users are reloaded whatever the dialog returns, because any number of users may
            // have been added before it closed.
            Main.ReallyShowAsDialog(new BatchAddUsers());
            GetUsers();
            UpdateUsers();
        }

        private void btnGetActivity_Click(object sender, EventArgs e)
        {
            if (lbUsers.SelectedIndex >= 0)
            {
                lActivityLog.Text = "Activity for user: " + ((UserDetails)lbUsers.Items[lbUsers.SelectedIndex]).name;
                dgvLog.Rows.Clear();
                // The log is requested by the numeric userID, not by name, so deleted users with
                // rewritten names still resolve.
                R.RunCommand(R.Command.GetLog, "uid", ((UserDetails)lbUsers.Items[lbUsers.SelectedIndex]).userID.ToString());
                while (R.Read())
                {
                    // Twelve slots, one for each grid column added in the constructor.
                    object[] values = new object[12];
                    values[0] = R.GetUInt64("activityLogID");
                    // The indexer throws if a logged activityCode was not among the codes loaded
                    // at startup.
                    values[1] = activityCodes[R.GetInt16("activityCode")];
                    values[2] = R.GetDateTime("activityDateTime").ToLocalTime();
                    values[3] = R.GetUInt64("userID");
                    // Without a patient, the four patient slots show "N/A" instead of being left
                    // empty.
                    if (R.IsNull("patientID"))
                    {
                        values[4] = "N/A";
                        values[7] = "N/A";
                        values[8] = "N/A";
                        values[9] = "N/A";
                    }
                    else
                    {
                        values[4] = R.GetUInt64("patientID");
                        values[7] = R.GetString("lName");
                        values[8] = R.GetString("fName");
                        values[9] = R.GetString("patuserID");
                    }
                    // Scan fields follow the same rule as the patient fields, but here the check
                    // is on scanID.
                    if (R.IsNull("scanID"))
                    {
                        values[5] = "N/A";
                        values[10] = "N/A";
                        values[11] = "N/A";
                    }
                    else
                    {
                        values[5] = R.GetUInt64("scanID");
                        values[10] = R.GetDateTime("scanDateTime");
                        values[11] = R.GetString("comment");
                    }
                    if (R.IsNull("extraData"))
                    {
                        // A null extraData shows as an empty Details cell instead of "N/A".
                        values[6] = "";
                    }
                    else
                    {
                        values[6] = R.GetString("extraData");
                    }
                    dgvLog.Rows.Add(values);
                }
            }
        }

        private void cbShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUsers();
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed if the designer created it. The controls added to
            // Controls are disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and their layout. BeginInit and SuspendLayout are matched by EndInit
        /// and ResumeLayout at the end, so the property changes are applied together. btnOK closes
        /// a modal dialog with OK, and the patient label and list start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            btnOK = new Button();
            lbPatients = new ListBox();
            lPatients = new Label();
            dgvLog = new DataGridView();
            btnGetActivity = new Button();
            lActivityLog = new Label();
            lbUsers = new ListBox();
            lUsers = new Label();
            bnAddUser = new Button();
            btnDeleteUser = new Button();
            btnResetPassword = new Button();
            btnBatchAddUsers = new Button();
            cbShowDeleted = new CheckBox();
            ((ISupportInitialize)dgvLog).BeginInit();
            SuspendLayout();
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(848, 436);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            lbPatients.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            lbPatients.FormattingEnabled = true;
            lbPatients.IntegralHeight = false;
            lbPatients.Location = new Point(803, 25);
            lbPatients.Name = "lbPatients";
            lbPatients.Size = new Size(120, 405);
            lbPatients.TabIndex = 6;
            lbPatients.Visible = false;
            lPatients.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lPatients.AutoSize = true;
            lPatients.Location = new Point(800, 9);
            lPatients.Name = "lPatients";
            lPatients.Size = new Size(48, 13);
            lPatients.TabIndex = 7;
            lPatients.Text = "Patients:";
            lPatients.Visible = false;
            dgvLog.AllowUserToAddRows = false;
            dgvLog.AllowUserToDeleteRows = false;
            dgvLog.AllowUserToOrderColumns = true;
            dgvLog.AllowUserToResizeRows = false;
            dgvLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLog.Location = new Point(275, 25);
            dgvLog.MultiSelect = false;
            dgvLog.Name = "dgvLog";
            dgvLog.ReadOnly = true;
            dgvLog.RowHeadersVisible = false;
            dgvLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLog.Size = new Size(522, 405);
            dgvLog.StandardTab = true;
            dgvLog.TabIndex = 10;
            btnGetActivity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnGetActivity.Location = new Point(275, 436);
            btnGetActivity.Name = "btnGetActivity";
            btnGetActivity.Size = new Size(75, 23);
            btnGetActivity.TabIndex = 11;
            btnGetActivity.Text = "Get Activity";
            btnGetActivity.UseVisualStyleBackColor = true;
            btnGetActivity.Click += new EventHandler(btnGetActivity_Click);
            lActivityLog.AutoSize = true;
            lActivityLog.Location = new Point(272, 9);
            lActivityLog.Name = "lActivityLog";
            lActivityLog.Size = new Size(82, 13);
            lActivityLog.TabIndex = 12;
            lActivityLog.Text = "Activity for user:";
            lbUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lbUsers.FormattingEnabled = true;
            lbUsers.IntegralHeight = false;
            lbUsers.Location = new Point(12, 25);
            lbUsers.Name = "lbUsers";
            lbUsers.Size = new Size(257, 376);
            lbUsers.TabIndex = 2;
            lUsers.AutoSize = true;
            lUsers.Location = new Point(12, 9);
            lUsers.Name = "lUsers";
            lUsers.Size = new Size(37, 13);
            lUsers.TabIndex = 3;
            lUsers.Text = "Users:";
            bnAddUser.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            bnAddUser.Location = new Point(12, 407);
            bnAddUser.Name = "bnAddUser";
            bnAddUser.Size = new Size(75, 23);
            bnAddUser.TabIndex = 4;
            bnAddUser.Text = "Add User";
            bnAddUser.UseVisualStyleBackColor = true;
            bnAddUser.Click += new EventHandler(bnAddUser_Click);
            btnDeleteUser.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDeleteUser.Location = new Point(93, 407);
            btnDeleteUser.Name = "btnDeleteUser";
            btnDeleteUser.Size = new Size(75, 23);
            btnDeleteUser.TabIndex = 5;
            btnDeleteUser.Text = "Delete User";
            btnDeleteUser.UseVisualStyleBackColor = true;
            btnDeleteUser.Click += new EventHandler(btnDeleteUser_Click);
            btnResetPassword.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnResetPassword.Location = new Point(93, 436);
            btnResetPassword.Name = "btnResetPassword";
            btnResetPassword.Size = new Size(92, 23);
            btnResetPassword.TabIndex = 8;
            btnResetPassword.Text = "Reset Password";
            btnResetPassword.UseVisualStyleBackColor = true;
            btnResetPassword.Click += new EventHandler(btnResetPassword_Click);
            btnBatchAddUsers.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnBatchAddUsers.Location = new Point(12, 436);
            btnBatchAddUsers.Name = "btnBatchAddUsers";
            btnBatchAddUsers.Size = new Size(75, 23);
            btnBatchAddUsers.TabIndex = 9;
            btnBatchAddUsers.Text = "Batch Add";
            btnBatchAddUsers.UseVisualStyleBackColor = true;
            btnBatchAddUsers.Click += new EventHandler(btnBatchAddUsers_Click);
            cbShowDeleted.AutoSize = true;
            cbShowDeleted.Location = new Point(147, 8);
            cbShowDeleted.Name = "cbShowDeleted";
            cbShowDeleted.Size = new Size(119, 17);
            cbShowDeleted.TabIndex = 13;
            cbShowDeleted.Text = "Show deleted users";
            cbShowDeleted.UseVisualStyleBackColor = true;
            cbShowDeleted.CheckedChanged += new EventHandler(cbShowDeleted_CheckedChanged);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(935, 471);
            Controls.Add(cbShowDeleted);
            Controls.Add(lActivityLog);
            Controls.Add(btnGetActivity);
            Controls.Add(dgvLog);
            Controls.Add(btnBatchAddUsers);
            Controls.Add(btnResetPassword);
            Controls.Add(lPatients);
            Controls.Add(lbPatients);
            Controls.Add(btnDeleteUser);
            Controls.Add(bnAddUser);
            Controls.Add(lUsers);
            Controls.Add(lbUsers);
            Controls.Add(btnOK);
            DoubleBuffered = true;
            MinimizeBox = false;
            Name = "AdminSettings";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Admin Settings";
            FormClosing += new FormClosingEventHandler(AdminSettings_FormClosing);
            ((ISupportInitialize)dgvLog).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
