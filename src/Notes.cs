using System;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// The notes of Global.patient on the server. GetNotes (i = patient) lists them with noteID,
    /// noteDate and title; GetNoteText (ni = noteID) gives a note's text in note; AddNote and
    /// UpdateNote go through R.AddUpdateNote; DeleteNote (ni = noteID) removes one. The list is
    /// read again after every change. Nothing is read or written in Screening, and nothing is
    /// written in Demo.
    /// </summary>
    public partial class Notes : Form
    {
        /// <summary>
        /// The note being edited, or "" for a new one.
        /// </summary>
        private string noteID = "";
        /// <summary>
        /// Set while the list is refilled, so the selection changes it causes fetch no text.
        /// </summary>
        private bool loading;

        public Notes()
        {
            InitializeComponent();
            Global.LoadFormLocation(this, true);
            Icon = Properties.Resources.ralmetraIcon;

            Text = "Notes - " + Global.patient.LName + ", " + Global.patient.FName;
            btnNew.Enabled = btnSave.Enabled = btnDelete.Enabled = !Global.Demo && !Global.Screening;
            if (!Global.Screening)
            {
                GetNotes();
            }
        }

        private void GetNotes()
        {
            loading = true;
            dgvNotes.Rows.Clear();
            if (R.RunCommand(R.Command.GetNotes, "i", Global.patient.PatID.ToString()))
            {
                while (R.Read())
                {
                    dgvNotes.Rows.Add(R.GetString("noteID"), R.GetDateTime("noteDate"), R.GetString("title"));
                }
            }
            dgvNotes.ClearSelection();
            loading = false;
            NewNote();
        }

        private void NewNote()
        {
            noteID = "";
            tbTitle.Text = tbNote.Text = "";
            btnDelete.Enabled = false;
        }

        private void DgvNotes_SelectionChanged(object sender, EventArgs e)
        {
            if (loading || dgvNotes.SelectedRows.Count == 0)
            {
                return;
            }
            noteID = (string)dgvNotes.SelectedRows[0].Cells["noteID"].Value;
            tbTitle.Text = (string)dgvNotes.SelectedRows[0].Cells["title"].Value;
            tbNote.Text = "";
            if (R.RunCommand(R.Command.GetNoteText, "ni", noteID) && R.Read())
            {
                tbNote.Text = R.GetString("note");
            }
            btnDelete.Enabled = !Global.Demo;
        }

        private void BtnNew_Click(object sender, EventArgs e)
        {
            dgvNotes.ClearSelection();
            NewNote();
            tbTitle.Select();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (R.AddUpdateNote(noteID == "" ? R.Command.AddNote : R.Command.UpdateNote, noteID, tbNote.Text, tbTitle.Text) == DateTime.MinValue)
            {
                MessageBox.Show("The note could not be saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            GetNotes();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete this note?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                R.RunCommand(R.Command.DeleteNote, "ni", noteID);
                GetNotes();
            }
        }

        private void Notes_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.SaveFormLocation(this);
        }
    }
}
