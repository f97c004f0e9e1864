/*
 * Drives Main's patient features end to end through DialogDriver.InMain, against one records
 * server shared by the whole class. Each test runs a job on Main and answers every dialog that job
 * opens, collecting what the dialogs show into local lists. The results are then checked both
 * through the UI and by querying the server directly with Run, R.Read and R.GetString. The search
 * field is read lazily whenever a LoadPatient dialog appears, so a job can change it between
 * loads. Takes is separate: it shows AddEditPatient on its own timer to check which entries the
 * form refuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralmetra;
using Xunit;
using static Ralmetra.Tests.DialogDriver;
using static Ralmetra.Tests.RecordsServerFixture;

namespace Ralmetra.Tests
{
	/// <summary>
	/// One server instance serves every test in this class, so patients from earlier tests stay in
	/// the store; each test uses its own last name and file number so that its searches match only
	/// its own patients.
	/// </summary>
	public class PatientTests : IClassFixture<RecordsServerFixture>
	{
		readonly RecordsServerFixture server;
		/// <summary>
		/// Read through InMain's lambda at the moment a LoadPatient dialog is on top, not when
		/// InMain is called.
		/// </summary>
		string search;

		public PatientTests(RecordsServerFixture server) => this.server = server;

		/// <summary>
		/// Main's job with the dialogs answered (DialogDriver.InMain), LoadPatient with the search.
		/// </summary>
		void InMain(string user, string password, Action<Main> job, Action<Form, int> answer) =>
			DialogDriver.InMain(user, password, job, answer, () => search);

		/// <summary>
		/// Shows first name, last name and file number as "First Last: number"; it is empty once no
		/// patient is loaded.
		/// </summary>
		static string Header(Main main) => Find<Label>(main, "lPatient").Text;

		[Fact]
		public void NewPatientIsAddedAndEditPatientUpdatesIt()
		{
			string header = null, listing = null;
			// The job presses New and then Edit; each opens its own AddEditPatient dialog, and the
			// answer below tells the two apart by title.
			InMain("owner", "secret1", main => {
				Press(main, "btnNewPatient");
				header = Header(main);
				Press(main, "btnEditPatient");
				listing = Find<Label>(main, "lListing").Text;
			}, (f, n) => {
				// n == 1 acts only on a dialog's first turn on top, so a dialog still open on a
				// later tick is not filled and confirmed twice.
				if (f is AddEditPatient a && n == 1) {
					if (a.Text == "Add Patient") {
						a.tbLastName.Text = "Newman";
						a.tbFirstName.Text = "Nora";
						a.tbUserID.Text = "N1";
					} else a.tbListing.Text = "L4";
					DialogDriver.Click(a, "OK");
				}
			});
			Assert.Equal("Nora Newman: N1", header);
			Assert.Equal("L4", listing);
			// Parameters are name/value pairs; searching by the entered last name must give
			// exactly one row, carrying the entered file number.
			Assert.True(server.Run("owner", "secret1", R.Command.SearchPatients, "l", "Newman"));
			Assert.True(R.Read());
			Assert.Equal("N1", R.GetString("userID"));
			Assert.False(R.Read());
		}

		[Fact]
		public void LoadPatientFindsByFileNumberOrNameAndReloadLoadsTheLastOneAgain()
		{
			// Both share a last name, so the name search matches two rows; InMain's LoadPatient
			// handling picks the first row, which the assert expects to be the FD1 patient
			// although it was added second.
			AddPatient("Finder", "Fred", "FD2");
			AddPatient("Finder", "Fay", "FD1");
			var headers = new List<string>();
			InMain("owner", "secret1", main => {
				search = "FD2";
				Press(main, "btnLaodPatient");
				headers.Add(Header(main));
				search = "Finder";
				Press(main, "btnLaodPatient");
				headers.Add(Header(main));
				// Reload takes no search, so it must bring back the patient loaded last, the
				// second one.
				Item(main, "reloadLastPatientToolStripMenuItem").PerformClick();
				headers.Add(Header(main));
			}, (f, n) => { });
			Assert.Equal(new[] { "Fred Finder: FD2", "Fay Finder: FD1", "Fay Finder: FD1" }, headers);
		}

		[Fact]
		public void ASharedPatientShowsInTheOtherClinicUntilItRemovesTheShare()
		{
			// Starts the server program once more on the same store to create a second clinic and
			// its login.
			server.AddClinic("Other Clinic", "other", "secret2");
			AddPatient("Sharer", "Sam", "SH1");
			var boxes = new List<string>();
			var unshareable = new List<bool>();
			search = "SH1";
			InMain("owner", "secret1", main => {
				Press(main, "btnLaodPatient");
				Press(main, "btnScanUtilities");
			}, (f, n) => {
				// Only a dialog's first turn is handled; later ticks while it stays open are
				// ignored.
				if (n > 1) return;
				if (f is ScanUtilities su) {
					ToolStripMenuItem unshare = Item(su, "unsharePatientToolStripMenuItem");
					// Share, check that Unshare becomes enabled, unshare, check that it is
					// disabled again, then share once more so that the patient is still shared for
					// the second login below; each of the three actions ends in a Success box.
					Item(su, "sharePatientToolStripMenuItem").PerformClick();
					unshareable.Add(unshare.Enabled);
					unshare.PerformClick();
					unshareable.Add(unshare.Enabled);
					Item(su, "sharePatientToolStripMenuItem").PerformClick();
					Item(su, "exitToolStripMenuItem").PerformClick();
				} else if (f is SharePatient sp) {
					// The target clinic is chosen by name among the list's Clinic items.
					sp.lbClinics.SelectedItem = sp.lbClinics.Items.Cast<SharePatient.Clinic>().First(c => c.clinicName == "Other Clinic");
					DialogDriver.Click(sp, "OK");
				} else {
					boxes.Add(f.Text);
					Answer(f);
				}
			});
			Assert.Equal(new[] { "Success", "Success", "Success" }, boxes);
			Assert.Equal(new[] { true, false }, unshareable);

			string sharedFrom = null, after = null;
			// Logged in as the other clinic, loading SH1 finds the shared patient, and its delete
			// item turns into Remove Share; using it unloads the patient, leaves the header empty,
			// and removes the patient from that clinic's search.
			InMain("other", "secret2", main => {
				Press(main, "btnLaodPatient");
				sharedFrom = Find<Label>(main, "lSharedPatient").Text;
				Press(main, "btnScanUtilities");
				after = Header(main);
			}, (f, n) => {
				if (n > 1) return;
				if (f is ScanUtilities su) {
					Assert.Equal("Remove Share", Item(su, "deletePatientToolStripMenuItem").Text);
					Item(su, "deletePatientToolStripMenuItem").PerformClick();
				} else Answer(f);
			});
			Assert.Equal("Shared from Test Clinic", sharedFrom);
			Assert.Equal("", after);
			Assert.True(server.Run("other", "secret2", R.Command.SearchPatients, "l", "Sharer"));
			Assert.False(R.Read());
		}

		[Fact]
		public void DeletedPatientLeavesTheSearchAndUndeleteBringsItAndItsScanBack()
		{
			// The scan is saved and then deleted on the server, so the scan restore dialog below
			// has a deleted row to bring back.
			ulong id = AddPatient("Gone", "Gina", "GO1");
			ulong scan = R.SaveScan(new R.JsonScanData { ScanDateTime = "2026-01-05 10:00:00", Data = "" }, id);
			Assert.True(server.Run("owner", "secret1", R.Command.DeleteScan, "si", scan.ToString()));
			var found = new List<bool>();
			int scans = -1;
			search = "GO1";
			InMain("owner", "secret1", main => {
				Press(main, "btnLaodPatient");
				// Order matters: the scan is restored while the patient still exists, then the
				// patient is deleted (the search misses it), then patients are restored (the
				// search finds it again).
				Item(main, "scansToolStripMenuItem").PerformClick();
				scans = Global.patient.Scans.Count;
				Press(main, "btnScanUtilities");
				found.Add(Global.patient == null);
				// RunCommand uses the session Main logged in with, so no Init is needed.
				found.Add(R.RunCommand(R.Command.SearchPatients, "l", "Gone") && R.Read());
				Item(main, "patientsToolStripMenuItem").PerformClick();
				found.Add(R.RunCommand(R.Command.SearchPatients, "l", "Gone") && R.Read());
			}, (f, n) => {
				if (n > 1) return;
				if (f is RestoreData rd) {
					DataGridView grid = Find<DataGridView>(rd, "dgvDeleted");
					grid.ClearSelection();
					// The scans dialog restores every row; the patients dialog restores only the
					// row whose text1 cell holds the deleted patient's last name.
					foreach (DataGridViewRow row in grid.Rows) row.Selected = rd.Text.StartsWith("Restore Scans") || (string)row.Cells["text1"].Value == "Gone";
					DialogDriver.Click(rd, "Restore");
					DialogDriver.Click(rd, "Close");
				} else if (f is ScanUtilities su) Item(su, "deletePatientToolStripMenuItem").PerformClick();
				else Answer(f);
			});
			Assert.Equal(1, scans);
			Assert.Equal(new[] { true, false, true }, found);
		}

		[Fact]
		public void NotesAreAddedReadChangedAndDeleted()
		{
			AddPatient("Noted", "Nia", "NO1");
			var texts = new List<string>();
			int left = -1;
			search = "NO1";
			InMain("owner", "secret1", main => {
				Press(main, "btnLaodPatient");
				Press(main, "btnNotes");
			}, (f, n) => {
				if (n > 1) return;
				if (f is Notes notes) {
					DataGridView grid = Find<DataGridView>(notes, "dgvNotes");
					Find<TextBox>(notes, "tbTitle").Text = "First visit";
					// The slash, ampersand and percent sign must come back unchanged once the note
					// is reloaded from its row.
					Find<TextBox>(notes, "tbNote").Text = "Pain 6/10 & stiff, 100% better";
					DialogDriver.Click(notes, "Save");
					// Selecting the row loads that note into the title and text boxes.
					grid.Rows[0].Selected = true;
					texts.Add(Find<TextBox>(notes, "tbNote").Text);
					Find<TextBox>(notes, "tbNote").Text = "Pain 2/10";
					DialogDriver.Click(notes, "Save");
					// After the second save the grid still has a single row, now holding the kept
					// title and the changed text.
					grid.Rows[0].Selected = true;
					texts.Add(Find<TextBox>(notes, "tbTitle").Text + ": " + Find<TextBox>(notes, "tbNote").Text);
					DialogDriver.Click(notes, "Delete");
					// Delete empties the grid.
					left = grid.Rows.Count;
					DialogDriver.Click(notes, "Close");
				} else Answer(f);
			});
			Assert.Equal(new[] { "Pain 6/10 & stiff, 100% better", "First visit: Pain 2/10" }, texts);
			Assert.Equal(0, left);
		}

		[Fact]
		public void ManageImagesAddsShowsAndDeletesAPatientImage()
		{
			// A unique 20 by 30 PNG in the temp folder; it is deleted once InMain returns.
			string file = Path.Combine(Path.GetTempPath(), "xray-" + Guid.NewGuid().ToString("N") + ".png");
			using (var bmp = new System.Drawing.Bitmap(20, 30)) bmp.Save(file);
			var seen = new List<string>();
			search = "IM1";
			AddPatient("Imaged", "Ivy", "IM1");
			InMain("owner", "secret1", main => {
				Press(main, "btnLaodPatient");
				Press(main, "btnEditPatient");
			}, (f, n) => {
				if (n > 1) return;
				if (f is AddEditPatient a) {
					// Images opens as a dialog nested inside AddEditPatient; Cancel then closes
					// the patient form without saving its fields.
					DialogDriver.Click(a, "Manage Images");
					DialogDriver.Click(a, "Cancel");
				} else if (f is Images images) {
					DataGridView grid = Find<DataGridView>(images, "dgvImages");
					DialogDriver.Click(images, "Add...");
					// Each entry records the row count, the first row's image name and the picture
					// box's image size, or nothing when there is no image.
					seen.Add(grid.Rows.Count + " " + grid.Rows[0].Cells["imageName"].Value + " " + Find<PictureBox>(images, "pbImage").Image?.Size);
					DialogDriver.Click(images, "Delete");
					seen.Add(grid.Rows.Count.ToString());
					DialogDriver.Click(images, "Close");
				} else if (f.Text == "Open") {
					DialogDriver.All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
					DialogDriver.Click(f, "Open");
				} else Answer(f);
			});
			File.Delete(file);
			// The stored image name is the file name without its extension.
			Assert.Equal(new[] { "1 " + Path.GetFileNameWithoutExtension(file) + " {Width=20, Height=30}", "0" }, seen);
		}

		[Fact]
		public void InvitePatientRegistersItAndAMessageIsSentToIt()
		{
			// The invite comes first so that the patient is registered before Messages opens and
			// sends to it.
			ulong id = AddPatient("Portal", "Pia", "PO1");
			var rows = new List<string>();
			search = "PO1";
			InMain("owner", "secret1", main => {
				Press(main, "btnLaodPatient");
				Item(main, "invitePatientToolStripMenuItem").PerformClick();
				Item(main, "messagesToolStripMenuItem").PerformClick();
			}, (f, n) => {
				if (n > 1) return;
				if (f is TCInvite invite) {
					Find<TextBox>(invite, "tbEmail").Text = "pia@example.org";
					DialogDriver.Click(invite, "Send Invite");
				} else if (f is TCMessaging messaging) {
					Find<TextBox>(messaging, "tbSubject").Text = "Next visit";
					Find<TextBox>(messaging, "tbNew").Text = "Tuesday at 10 & bring the X-ray";
					DialogDriver.Click(messaging, "Send");
					foreach (DataGridViewRow row in Find<DataGridView>(messaging, "dgvMessages").Rows)
						rows.Add(row.Cells["patient"].Value + " " + row.Cells["direction"].Value + " " + row.Cells["subject"].Value);
					DialogDriver.Click(messaging, "Close");
				} else Answer(f);
			});
			Assert.Equal(new[] { "Portal, Pia Clinic Next visit" }, rows);
			// After the invite the server returns a status row for the patient, and the loaded
			// patient carries the email entered in the invite.
			Assert.True(server.Run("owner", "secret1", R.Command.GetGetTCPStatus, "i", id.ToString()));
			Assert.True(R.Read());
			Assert.True(server.Run("owner", "secret1", R.Command.LoadPatient, "i", id.ToString()));
			Assert.True(R.Read());
			Assert.Equal("pia@example.org", R.GetString("email"));
		}

		/// <summary>
		/// OK on the form after fill; a refusal (an Error box) is answered and the form cancelled.
		/// Returns whether the form took the entry. OK runs from the form's message queue, since
		/// the refusal's box would stop the timer if it waited in the tick.
		/// </summary>
		static bool Takes(AddEditPatient form, Action<AddEditPatient> fill)
		{
			// Counts the ticks on which no Error box was open: the first one posts fill and OK,
			// and any later one cancels, so a refused entry ends in Cancel once its box is
			// answered.
			int ticks = 0;
			Exception failed = null;
			using (new DialogDriver(forms => {
				Form box = forms.FirstOrDefault(f => f.Text == "Error");
				if (box != null) Answer(box);
				else if (ticks++ == 0) form.BeginInvoke(new Action(() => {
					try {
						fill(form);
						DialogDriver.Click(form, "OK");
					} catch (Exception e) {
						// Kept and rethrown after ShowDialog returns, so a failure inside the
						// posted action fails the test on its own thread; the form left open is
						// cancelled on the next tick.
						failed = e;
					}
				}));
				else DialogDriver.Click(form, "Cancel");
			})) {
				// The driver's timer ticks inside this modal loop; the driver is disposed as soon
				// as the form closes.
				bool took = form.ShowDialog() == DialogResult.OK;
				if (failed != null) throw failed;
				return took;
			}
		}

		[Fact]
		public void AddEditPatientRefusesAFileNumberOrNameAnotherPatientHas()
		{
			// Two patients have file numbers and two have none; the two without differ only by
			// first name.
			AddPatient("Dupe", "Dan", "D1");
			ulong dora = AddPatient("Dupe", "Dora", "D2");
			AddPatient("Dupe", "Eve", "");
			ulong fay = AddPatient("Dupe", "Fay", "");
			// These dialogs run outside InMain's login, so the local cache is opened here and
			// closed in finally.
			DBHelper.DBSQLite.Open();
			try {
				// A new patient taking an existing file number under another name is refused,
				// while the same name with the same file number is taken.
				Assert.False(Takes(new AddEditPatient(), a => { a.tbLastName.Text = "Other"; a.tbFirstName.Text = "Olga"; a.tbUserID.Text = "D1"; }));
				Assert.True(Takes(new AddEditPatient(), a => { a.tbLastName.Text = "Dupe"; a.tbFirstName.Text = "Dan"; a.tbUserID.Text = "D1"; }));
				// Global.patient is set to the patient being edited, matching the id passed to the
				// form; finally resets it to null so later tests start with no patient loaded.
				Global.patient = new PatientClass(dora);
				Assert.False(Takes(new AddEditPatient(dora), a => a.tbUserID.Text = "D1"));
				// Editing one's own record is taken, but switching to another patient's file
				// number or to another patient's name is refused.
				Assert.True(Takes(new AddEditPatient(dora), a => a.tbListing.Text = "T4"));
				Global.patient = new PatientClass(fay);
				Assert.False(Takes(new AddEditPatient(fay), a => a.tbFirstName.Text = "Eve"));
			} finally {
				Global.patient = null;
				DBHelper.DBSQLite.Close();
			}
		}
	}
}
