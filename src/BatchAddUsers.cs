/*
 * Lets a user stage new user accounts in a grid and submit them as one batch. Rows come from hand
 * edits or from a CSV file read by btnLoadCSV_Click, which checks each name's characters, looks
 * for duplicates already in the grid, and asks R.RunCommand with CheckUserExists before listing
 * the row. dgvUsers_CellValueChanged checks edited cells and, on failure, puts back the value that
 * dgvUsers_CellBeginEdit saved in oldData and sets cancelAdd. btnAdd_Click clears cancelAdd and
 * commits any open edit so that this check runs first, then revalidates every row, submits each
 * one through R and offers to save the submitted rows as CSV text.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralmetra
{
	public class BatchAddUsers : Form
	{
		/// <summary>
		/// Shared between the cell-validation handler and btnAdd_Click: a failed cell check during
		/// the EndEdit call in btnAdd_Click leaves this true, and that stops the batch.
		/// </summary>
		private bool cancelAdd;

		/// <summary>
		/// Cell text captured when editing starts, so a rejected edit can be put back.
		/// </summary>
		private string oldData = "";

		private IContainer components;

		private DataGridView dgvUsers;

		private Button btnAdd;

		private Button btnClose;

		private Button btnLoadCSV;

		private OpenFileDialog ofdCSV;

		private NumericUpDown nudDefaultLevel;

		private DataGridViewTextBoxColumn UserName;

		private DataGridViewTextBoxColumn DisplayName;

		private DataGridViewTextBoxColumn Password;

		private DataGridViewTextBoxColumn Level;

		private Label lDefaultLevel;

		private TextBox tbDefaultPassword;

		private Label lDefaultPassword;

		private Button btnClear;

		private SaveFileDialog sfdAddedUsers;

		public BatchAddUsers()
		{
            InitializeComponent();
            Icon = Ralmetra.Properties.Resources.ralmetraIcon;
			// Runs after InitializeComponent, so the form and its controls already exist when
			// Global.LoadFormLocation receives them.
			Global.LoadFormLocation(this, true);
		}

		/// <summary>
		/// Accepts only characters 0-9, a-z, '_' and '-'. Callers lowercase the name first, so
		/// "Bob_1" passes as "bob_1". An empty string passes, because the loop never runs and ok
		/// stays true.
		/// </summary>
		private bool NameOK(string name)
		{
			bool ok = true;

			for (int i = 0; i < name.Length; i++)
			{
				ok &= (name[i] >= '0' && name[i] <= '9') || (name[i] >= 'a' && name[i] <= 'z') || name[i] == '_' || name[i] == '-';
			}
			return ok;
		}

		/// <summary>
		/// Exact, case-sensitive match against every grid row's user name, stopping at the first
		/// hit. CSV rows are stored lowercased, so a lowercased lookup finds them.
		/// </summary>
		private bool NameUsed(string name)
		{
			bool res = false;
            for (int i = 0; i < dgvUsers.Rows.Count && !res; i++)
            {
                res |= ((string)dgvUsers.Rows[i].Cells[UserName.Index].Value == name);
            }
			return res;
		}

		private void btnLoadCSV_Click(object sender, EventArgs e)
        {
            if (ofdCSV.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Each CSV line is name, display name, password, level. Only the name is required,
                // and lines starting with '#' are skipped as comments.
                Microsoft.VisualBasic.FileIO.TextFieldParser csvParser = new Microsoft.VisualBasic.FileIO.TextFieldParser(ofdCSV.FileName);
                csvParser.CommentTokens = new string[] { "#" };
                csvParser.SetDelimiters(new string[] { "," });
                while (!csvParser.EndOfData)
                {
                    try
                    {
						// Read before ReadFields, which moves LineNumber past the line it
						// consumes, so the error message names the line that was actually parsed.
						long line = csvParser.LineNumber;
                        string[] parsed = csvParser.ReadFields();

                        // One to four fields are allowed. For a five-field line "a,b,c,d,e" the
                        // message rebuilds the text as 'a,b,c,d,e' from the parsed fields.
                        if (parsed.Length < 1 || parsed.Length > 4)
                        {
                            string error = string.Format("Line #{0}", line);
                            if (parsed.Length > 0)
                            {
                                error += " - '";
                                for (int i = 0; i < parsed.Length - 1; i++)
                                {
                                    error += parsed[i] + ",";
                                }
                                error += parsed[parsed.Length - 1] + "'";
                            }
                            MessageBox.Show(error + " is invalid. Skipping.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
						// Duplicates are checked against the grid before the character check.
						// Either failure skips the line, and the loop goes on to the next one.
						if (NameUsed(parsed[0].ToLower()))
						{
							MessageBox.Show("The user name '" + parsed[0] + "' is already used. Skipping.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							continue;
						}
						if (!NameOK(parsed[0].ToLower()))
						{
							MessageBox.Show("The name '" + parsed[0] + "' is invalid. Names must only contain letters, numbers, underscores, and dashes. Skipping.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							continue;
						}
						bool inserted = false;
						string backup = "";
						// Defaults come from the form. A field that is present replaces them, but
						// an empty password field keeps the default password.
						int level = (int)nudDefaultLevel.Value;
						string pw = tbDefaultPassword.Text;

                        if (parsed.Length > 1)
						{
							backup = parsed[1];
						}
						if (parsed.Length > 2 && !string.IsNullOrEmpty(parsed[2]))
                        {
                            pw = parsed[2];
                        }
                        if (parsed.Length > 3)
                        {
                            // Levels must parse and be at least 2, the same floor as
                            // nudDefaultLevel's Minimum. "1" or "x" falls back to the default
                            // value with a warning instead of skipping the line.
                            if (!int.TryParse(parsed[3], out level) || level <= 1)
                            {
                                MessageBox.Show("The level '" + parsed[3] + "' for name '" + parsed[0] + "' is invalid. Level must be a number greater than 1. Using Default.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                level = (int)nudDefaultLevel.Value;
                            }
                        }

                        // The row is added only when R.Read returns true and userExists is false.
                        // If no result row is read, inserted stays false and the name is rejected
                        // as unverifiable.
                        R.RunCommand(R.Command.CheckUserExists, "un", parsed[0].ToLower(), false);
                        if (R.Read())
                        {
                            inserted = !R.GetBoolean("userExists");
                        }
         
						if (inserted)
						{
							dgvUsers.Rows.Add(parsed[0].ToLower(), backup, pw, level.ToString());
						}
						else
						{
							MessageBox.Show("The user name '" + parsed[0] + "' is already used or cannot be verified. Skipping.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
                    }
                    catch (Exception ex)
                    {
                        // Any exception from ReadFields, such as a malformed quoted field, is
                        // reported together with the parser's ErrorLine, and reading continues
                        // with the next line.
                        MessageBox.Show("Error '" + ex.Message + "' parsing line '" + csvParser.ErrorLine + "'. Skipping.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }            
                csvParser.Close();    
            }
        }

        private void BatchAddUsers_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
        }

        /// <summary>
        /// Also handles programmatic writes, such as the reverts below. Row index -1 is the header,
        /// so it is ignored.
        /// </summary>
        private void dgvUsers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // A cell whose value is not a string, such as an empty new cell, skips the name
                // checks.
                if (e.ColumnIndex == UserName.Index && dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value is string)
                {
					if (!NameOK(((string)dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).ToLower()))
                    {
						MessageBox.Show("Invalid Name. Reverting.");
						// Putting back oldData raises this event again for the restored value.
						// Setting cancelAdd makes a pending btnAdd_Click stop.
						dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldData;
						cancelAdd = true;
                    }
					else
					{
						bool inserted = false;
						R.RunCommand(R.Command.CheckUserExists, "un", ((string)dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).ToLower(), false);
						if (R.Read())
						{
							inserted = !R.GetBoolean("userExists");
						}
						if (!inserted)
						{
							MessageBox.Show("The user name '" + (string)dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "' is already used or cannot be verified. Reverting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldData;
                            cancelAdd = true;
                        }
					}
                }
                // The same level rule as the CSV loader: it must be an integer greater than 1.
                if (e.ColumnIndex == Level.Index)
                {
                    int level;
                    if (!int.TryParse((string)dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, out level) || level <= 1)
                    {
                        MessageBox.Show("Invalid Level - reverting.");
                        dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldData;
                        cancelAdd = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the user types, so oldData holds the cell's value from before the edit. The
        /// cast assumes every column holds text.
        /// </summary>
        private void dgvUsers_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				oldData = (string)dgvUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			}
		}

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Must be reset before EndEdit, because committing the current edit may call
            // dgvUsers_CellValueChanged, which sets it again.
            cancelAdd = false;

            dgvUsers.EndEdit();
            int i = 0;

            if (!cancelAdd)
            {
                // Count - 1 leaves out the grid's blank new-row line. The loop stops after the
                // first bad row, with i one past it. For example, a bad row 2 leaves i = 3.
                for (i = 0; i < dgvUsers.Rows.Count - 1 && !cancelAdd; i++)
                {
                    string rowName = dgvUsers.Rows[i].Cells[UserName.Index].Value as string;
                    cancelAdd |= rowName == null || !NameOK(rowName);
                    int level;
                    cancelAdd |= !int.TryParse((string)dgvUsers.Rows[i].Cells[Level.Index].Value, out level) || level < 2;
                }
                if (!cancelAdd)
                {
                    string addedUsers = "";
                    // A successful row is removed, so the next row moves down into index i. Only a
                    // failed row advances i. With rows A, B and C where only B fails, A is
                    // removed, B is kept with i = 1, and C is removed, so only B remains.
                    for (i = 0; i < dgvUsers.Rows.Count - 1; /*DO NOT USE i++*/)
                    {
                        R.RemoveParameters();
                        R.AddParameter("un", (string)dgvUsers.Rows[i].Cells[UserName.Index].Value);
                        R.AddParameter("pw", (string)dgvUsers.Rows[i].Cells[Password.Index].Value);
                        R.AddParameter("lev", (string)dgvUsers.Rows[i].Cells[Level.Index].Value);
                        R.AddParameter("dn", (string)dgvUsers.Rows[i].Cells[DisplayName.Index].Value);
                        if (R.RunCommand(R.Command.AddUserLevel, "", "", false))
                        {
                            // Lines use the same field order as the CSV loader, so the saved file
                            // can be loaded again.
                            addedUsers += (string)dgvUsers.Rows[i].Cells[UserName.Index].Value
                                + "," + (string)dgvUsers.Rows[i].Cells[DisplayName.Index].Value
                                + "," + (string)dgvUsers.Rows[i].Cells[Password.Index].Value
                                + "," + (string)dgvUsers.Rows[i].Cells[Level.Index].Value + Environment.NewLine;
                            dgvUsers.Rows.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                        R.RemoveParameters();
                    }
                    // The save dialog appears only if at least one row was submitted successfully.
                    if (!string.IsNullOrEmpty(addedUsers))
                    {
                        if (sfdAddedUsers.ShowDialog() == DialogResult.OK)
                        {
                            System.IO.File.WriteAllText(sfdAddedUsers.FileName, addedUsers);
                        }
                    }
                }
                else
                {
                    // i - 1 is the zero-based index of the first row that failed the revalidation
                    // loop. It is selected so the user can find it.
                    dgvUsers.Rows[i - 1].Cells[0].Selected = true;
                    MessageBox.Show(string.Format("Error in row {0}.", (i - 1)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Also clears any rows still waiting to be submitted after a partial batch.
            dgvUsers.Rows.Clear();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components that need disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvUsers = new System.Windows.Forms.DataGridView();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnLoadCSV = new System.Windows.Forms.Button();
            this.ofdCSV = new System.Windows.Forms.OpenFileDialog();
            this.nudDefaultLevel = new System.Windows.Forms.NumericUpDown();
            this.lDefaultLevel = new System.Windows.Forms.Label();
            this.tbDefaultPassword = new System.Windows.Forms.TextBox();
            this.lDefaultPassword = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.sfdAddedUsers = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDefaultLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvUsers
            // 
            this.dgvUsers.AllowUserToResizeColumns = false;
            this.dgvUsers.AllowUserToResizeRows = false;
            this.dgvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UserName,
            this.DisplayName,
            this.Password,
            this.Level});
            this.dgvUsers.Location = new System.Drawing.Point(12, 12);
            this.dgvUsers.MultiSelect = false;
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvUsers.Size = new System.Drawing.Size(643, 337);
            this.dgvUsers.TabIndex = 0;
            this.dgvUsers.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvUsers_CellBeginEdit);
            this.dgvUsers.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUsers_CellValueChanged);
            // 
            // UserName
            // 
            this.UserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.UserName.HeaderText = "User Name";
            this.UserName.Name = "UserName";
            this.UserName.Width = 85;
            // 
            // DisplayName
            // 
            this.DisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DisplayName.HeaderText = "Display Name";
            this.DisplayName.Name = "DisplayName";
            // 
            // Password
            // 
            this.Password.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Password.HeaderText = "Password";
            this.Password.Name = "Password";
            this.Password.Width = 78;
            // 
            // Level
            // 
            this.Level.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Level.HeaderText = "Level";
            this.Level.Name = "Level";
            this.Level.Width = 58;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(499, 355);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add List";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(580, 355);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnLoadCSV
            // 
            this.btnLoadCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLoadCSV.Location = new System.Drawing.Point(12, 355);
            this.btnLoadCSV.Name = "btnLoadCSV";
            this.btnLoadCSV.Size = new System.Drawing.Size(75, 23);
            this.btnLoadCSV.TabIndex = 3;
            this.btnLoadCSV.Text = "Load";
            this.btnLoadCSV.UseVisualStyleBackColor = true;
            this.btnLoadCSV.Click += new System.EventHandler(this.btnLoadCSV_Click);
            // 
            // ofdCSV
            // 
            this.ofdCSV.DefaultExt = "csv";
            this.ofdCSV.Filter = "CSV Files (*.csv; *.txt)|*.csv;*.txt";
            this.ofdCSV.RestoreDirectory = true;
            this.ofdCSV.Title = "Select File";
            // 
            // nudDefaultLevel
            // 
            this.nudDefaultLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nudDefaultLevel.Location = new System.Drawing.Point(458, 358);
            this.nudDefaultLevel.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudDefaultLevel.Name = "nudDefaultLevel";
            this.nudDefaultLevel.Size = new System.Drawing.Size(35, 20);
            this.nudDefaultLevel.TabIndex = 4;
            this.nudDefaultLevel.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lDefaultLevel
            // 
            this.lDefaultLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lDefaultLevel.AutoSize = true;
            this.lDefaultLevel.Location = new System.Drawing.Point(379, 361);
            this.lDefaultLevel.Name = "lDefaultLevel";
            this.lDefaultLevel.Size = new System.Drawing.Size(73, 13);
            this.lDefaultLevel.TabIndex = 5;
            this.lDefaultLevel.Text = "Default Level:";
            // 
            // tbDefaultPassword
            // 
            this.tbDefaultPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDefaultPassword.Location = new System.Drawing.Point(273, 358);
            this.tbDefaultPassword.Name = "tbDefaultPassword";
            this.tbDefaultPassword.Size = new System.Drawing.Size(100, 20);
            this.tbDefaultPassword.TabIndex = 6;
            this.tbDefaultPassword.Text = "1234";
            // 
            // lDefaultPassword
            // 
            this.lDefaultPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lDefaultPassword.AutoSize = true;
            this.lDefaultPassword.Location = new System.Drawing.Point(174, 361);
            this.lDefaultPassword.Name = "lDefaultPassword";
            this.lDefaultPassword.Size = new System.Drawing.Size(93, 13);
            this.lDefaultPassword.TabIndex = 7;
            this.lDefaultPassword.Text = "Default Password:";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(93, 356);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // sfdAddedUsers
            // 
            this.sfdAddedUsers.Filter = "CSV Files (*.csv; *.txt)|*.csv;*.txt";
            this.sfdAddedUsers.RestoreDirectory = true;
            this.sfdAddedUsers.Title = "Save Added User List As";
            // 
            // BatchAddUsers
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(667, 390);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lDefaultPassword);
            this.Controls.Add(this.tbDefaultPassword);
            this.Controls.Add(this.lDefaultLevel);
            this.Controls.Add(this.nudDefaultLevel);
            this.Controls.Add(this.btnLoadCSV);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgvUsers);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(683, 429);
            this.Name = "BatchAddUsers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Batch Add Users";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchAddUsers_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDefaultLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
	}
}
