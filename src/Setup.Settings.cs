/*
 * Copies the shared Global.Settings object into the Setup form's controls and back again.
 * LoadSettings fills each checkbox, numeric box, text box and colour swatch from the settings; a
 * swatch is a PictureBox whose BackColor holds the colour. SaveSettings reads those same controls
 * back into Global.Settings, converting units, rebuilding brushes and ordering ranges as it goes.
 * It runs from the FormClosing handler, and only when the form closes with DialogResult OK.
 * Swatches are edited through a colour-dialog click handler, the Delta DT checkbox turns its level
 * and colour controls on and off, and closing disposes the scanner boxes and stops the scanner
 * timer.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Ralmetra
{
	public partial class Setup : Form
	{
		#region Load and Save settings
		/// <summary>
		/// Pushes every stored setting into its control, so the form opens showing the current
		/// values; SaveSettings reads the same controls back, so a control filled here and not
		/// saved there, or the reverse, would lose or ignore edits.
		/// </summary>
		private void LoadSettings()
		{
			cbFirstNameSearch.Checked = Global.Settings.FirstNameSearch;

			// Screen colours come first, then their print counterparts, each held only in a
			// swatch's BackColor until SaveSettings copies it back.
			pbPatternColor.BackColor = Global.Settings.ColorPattern;
			pbPreColor.BackColor = Global.Settings.ColorPre;
			pbPostColor.BackColor = Global.Settings.ColorPost;
			pbPreWhenPostColor.BackColor = Global.Settings.ColorPreWhenPost;
			pbCompositeColor.BackColor = Global.Settings.ColorComposite;
			pbNormalColor.BackColor = Global.Settings.ColorNormal;

			pbPatternColorPrint.BackColor = Global.Settings.ColorPatternPrint;
			pbPreColorPrint.BackColor = Global.Settings.ColorPrePrint;
			pbPostColorPrint.BackColor = Global.Settings.ColorPostPrint;
			pbPreWhenPostColorPrint.BackColor = Global.Settings.ColorPreWhenPostPrint;
			pbCompositeColorPrint.BackColor = Global.Settings.ColorCompositePrint;
			pbNormalColorPrint.BackColor = Global.Settings.ColorNormalPrint;

			Global.SetNudValue(nudScanWidth, (decimal)Global.Settings.LineGraphWidth);
			Global.SetNudValue(nudScanWidthPrint, (decimal)Global.Settings.LineGraphWidthPrint);

			// The ten overlay swatches map one-to-one onto ColorOverlay indexes 0 to 9;
			// ColorOverlayPrint below follows the same order.
			pbOverlay0.BackColor = Global.Settings.ColorOverlay[0];
			pbOverlay1.BackColor = Global.Settings.ColorOverlay[1];
			pbOverlay2.BackColor = Global.Settings.ColorOverlay[2];
			pbOverlay3.BackColor = Global.Settings.ColorOverlay[3];
			pbOverlay4.BackColor = Global.Settings.ColorOverlay[4];
			pbOverlay5.BackColor = Global.Settings.ColorOverlay[5];
			pbOverlay6.BackColor = Global.Settings.ColorOverlay[6];
			pbOverlay7.BackColor = Global.Settings.ColorOverlay[7];
			pbOverlay8.BackColor = Global.Settings.ColorOverlay[8];
			pbOverlay9.BackColor = Global.Settings.ColorOverlay[9];

			pbOverlay0Print.BackColor = Global.Settings.ColorOverlayPrint[0];
			pbOverlay1Print.BackColor = Global.Settings.ColorOverlayPrint[1];
			pbOverlay2Print.BackColor = Global.Settings.ColorOverlayPrint[2];
			pbOverlay3Print.BackColor = Global.Settings.ColorOverlayPrint[3];
			pbOverlay4Print.BackColor = Global.Settings.ColorOverlayPrint[4];
			pbOverlay5Print.BackColor = Global.Settings.ColorOverlayPrint[5];
			pbOverlay6Print.BackColor = Global.Settings.ColorOverlayPrint[6];
			pbOverlay7Print.BackColor = Global.Settings.ColorOverlayPrint[7];
			pbOverlay8Print.BackColor = Global.Settings.ColorOverlayPrint[8];
			pbOverlay9Print.BackColor = Global.Settings.ColorOverlayPrint[9];

			tbClinicName.Text = Global.Settings.ClinicName;
			tbAddress1.Text = Global.Settings.ClinicAddress1;
			tbAddress2.Text = Global.Settings.ClinicAddress2;
			tbDisplayName.Text = Global.Settings.DisplayName;

			// ColorDeltaDT holds brushes, with row 0 for the cold swatches and row 1 for the hot
			// ones; the cast needs every entry to be a SolidBrush, which SaveSettings keeps true
			// by always storing SolidBrush objects.
			pbColorDeltaDTCold0.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[0, 0]).Color;
			pbColorDeltaDTCold1.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[0, 1]).Color;
			pbColorDeltaDTCold2.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[0, 2]).Color;
			pbColorDeltaDTCold3.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[0, 3]).Color;
			pbColorDeltaDTCold4.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[0, 4]).Color;
			pbColorDeltaDTHot0.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[1, 0]).Color;
			pbColorDeltaDTHot1.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[1, 1]).Color;
			pbColorDeltaDTHot2.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[1, 2]).Color;
			pbColorDeltaDTHot3.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[1, 3]).Color;
			pbColorDeltaDTHot4.BackColor = ((SolidBrush)Global.Settings.ColorDeltaDT[1, 4]).Color;

			Global.SetNudValue(nudLevelDeltaDTCold0, (decimal)Global.Settings.LevelDeltaDT[0, 0]);
			Global.SetNudValue(nudLevelDeltaDTCold1, (decimal)Global.Settings.LevelDeltaDT[0, 1]);
			Global.SetNudValue(nudLevelDeltaDTCold2, (decimal)Global.Settings.LevelDeltaDT[0, 2]);
			Global.SetNudValue(nudLevelDeltaDTCold3, (decimal)Global.Settings.LevelDeltaDT[0, 3]);
			Global.SetNudValue(nudLevelDeltaDTCold4, (decimal)Global.Settings.LevelDeltaDT[0, 4]);
			Global.SetNudValue(nudLevelDeltaDTHot0, (decimal)Global.Settings.LevelDeltaDT[1, 0]);
			Global.SetNudValue(nudLevelDeltaDTHot1, (decimal)Global.Settings.LevelDeltaDT[1, 1]);
			Global.SetNudValue(nudLevelDeltaDTHot2, (decimal)Global.Settings.LevelDeltaDT[1, 2]);
			Global.SetNudValue(nudLevelDeltaDTHot3, (decimal)Global.Settings.LevelDeltaDT[1, 3]);
			Global.SetNudValue(nudLevelDeltaDTHot4, (decimal)Global.Settings.LevelDeltaDT[1, 4]);

			cbDeltaDTLines.Checked = Global.Settings.DeltaDTLines;
			cbDeltaDT.Checked = Global.Settings.PermDeltaDT;
			// Called directly because CheckedChanged fires only when the value actually changes;
			// if the stored value equals the checkbox's current state, the level and colour
			// controls would otherwise keep an enabled state that does not match.
			CbDeltaDT_CheckedChanged(new object(), EventArgs.Empty);

			// The recoup group is hidden whenever Global.Screening is true.
			gbRecoup.Visible = !Global.Screening;

			// If SaveMode matches none of the three values, no radio button is checked here, and
			// SaveSettings then falls back to AutoSave.
			if (Global.Settings.SaveMode == Global.SaveModes.AutoSave) rbAutoSave.Checked = true;
			if (Global.Settings.SaveMode == Global.SaveModes.SaveAndAskForComment) rbSaveAndAskForComment.Checked = true;
			if (Global.Settings.SaveMode == Global.SaveModes.SaveOnlyIfComment) rbSaveOnlyIfComment.Checked = true;

			Global.SetNudValue(nudRecoupSuites, Global.Settings.RecoupSuites);
			cbRecoupInitials.Checked = Global.Settings.RecoupInitials;
			Global.SetNudValue(nudRecoupTime1, Global.Settings.RecoupTimes[0]);
			Global.SetNudValue(nudRecoupTime2, Global.Settings.RecoupTimes[1]);
			Global.SetNudValue(nudRecoupTime3, Global.Settings.RecoupTimes[2]);
			Global.SetNudValue(nudRecoupTime4, Global.Settings.RecoupTimes[3]);
			cbRescoupIDs.Checked = Global.Settings.RecoupIDs;

			// The combo's item order must follow the ViewType values, because the enum is used
			// directly as the item index and read back the same way.
			cbHomeScreen.SelectedIndex = (int)Global.Settings.HomeScreenView;
			// Unlike the SetNudValue calls, these assign Value directly, so the stored numbers
			// must lie within each control's Minimum and Maximum, or NumericUpDown throws
			// ArgumentOutOfRangeException.
			nudHomeScreenColumns.Value = Global.Settings.HomeScreenColumns;
			nudHomeScreenRows.Value = Global.Settings.HomeScreenRows;
			nudPrintHistoryColumns.Value = Global.Settings.PrintHistoryColumns;
			nudPrintHistoryRows.Value = Global.Settings.PrintHistoryRows;
			cbSound.Checked = Global.Settings.Sound;
			cb00Bars.Checked = Global.Settings.Show00Bars;
			cbMultiPat.Checked = Global.Settings.PiercePattern;
			cbCenterBarGraph.Checked = Global.Settings.CenterBarGraph;
			cbDTLines.Checked = Global.Settings.DTLines;
			cbScanSidebySide.Checked = Global.Settings.ScanSideBySide;
			cbScanNCM.Checked = Global.Settings.ScanNCM;
			cbScanChart.Checked = Global.Settings.ScanChart;
			cbScanSidebySide.Checked = Global.Settings.ScanSideBySide;
			cbDoubleEscape.Checked = Global.Settings.DoubleEscape;
			cbDistanceOnScan.Checked = Global.Settings.DistanceOnScan;
			// The beep option can only be changed while distance-on-scan is checked; SaveSettings
			// stores the beep as true only if the box is also enabled.
			cbScanDistanceBeep.Enabled = cbDistanceOnScan.Checked;
			cbScanDistanceBeep.Checked = Global.Settings.ScanDistanceBeep;
			cbClipOnOverlay.Checked = Global.Settings.ClipOnOverlay;
			cbYoungblood.Checked = Global.Settings.PermYoungbloodArea;
			cbScanStats.Checked = Global.Settings.ScanStats;
			cbLogging.Checked = Global.Settings.Logging;
			cbShowStats.Checked = Global.Settings.ShowStats;

			// PearsonColors is laid out P1 to P4 at indexes 0 to 3, then N4 down to N1 at indexes
			// 4 to 7, so N1 sits at 7 and N4 at 4; the same reversed mapping is used when saving.
			pbColorPearsonP1.BackColor = Global.Settings.PearsonColors[0];
			pbColorPearsonP2.BackColor = Global.Settings.PearsonColors[1];
			pbColorPearsonP3.BackColor = Global.Settings.PearsonColors[2];
			pbColorPearsonP4.BackColor = Global.Settings.PearsonColors[3];
			pbColorPearsonN1.BackColor = Global.Settings.PearsonColors[7];
			pbColorPearsonN2.BackColor = Global.Settings.PearsonColors[6];
			pbColorPearsonN3.BackColor = Global.Settings.PearsonColors[5];
			pbColorPearsonN4.BackColor = Global.Settings.PearsonColors[4];

			// Levels follow the colour layout with one fewer entry per side: P1 to P3 use indexes
			// 0 to 2 and N1 to N3 use 6 down to 4, so indexes 3 and 7 of PearsonLevels are never
			// touched by this form.
			Global.SetNudValue(nudPearsonP1, (decimal)Global.Settings.PearsonLevels[0]);
			Global.SetNudValue(nudPearsonP2, (decimal)Global.Settings.PearsonLevels[1]);
			Global.SetNudValue(nudPearsonP3, (decimal)Global.Settings.PearsonLevels[2]);
			Global.SetNudValue(nudPearsonN1, (decimal)Global.Settings.PearsonLevels[6]);
			Global.SetNudValue(nudPearsonN2, (decimal)Global.Settings.PearsonLevels[5]);
			Global.SetNudValue(nudPearsonN3, (decimal)Global.Settings.PearsonLevels[4]);
			Global.SetNudValue(nudPearsonAlpha, (decimal)Global.Settings.PearsonAlpha);

			cbNCMPeakHold.Checked = Global.Settings.NCMPeakHold;
			cbNCMTones.Checked = Global.Settings.NCMTones;

			cbShowRecoup.Checked = Global.Settings.ShowRecoup;
			Global.SetNudValue(nudRecoupIdx, Global.Settings.RecoupIdx);
			tbCustomRecoupSound.Text = Global.Settings.CustomRecoupSound;

			//determine whether the PDF printer (Printing.PdfPrinter) is installed
			var foundPDF = false;
			// Printer names are compared by exact string equality, and the loop stops at the first
			// match.
			for (var i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count && !foundPDF; i++)
				if (System.Drawing.Printing.PrinterSettings.InstalledPrinters[i] == Printing.PdfPrinter) foundPDF = true;

			// E-mail options are offered only when the PDF printer exists; without it the choice
			// is forced to Disabled, which SaveSettings then stores as 0.
			gbEmail.Enabled = foundPDF;
			if (gbEmail.Enabled)
			{
				// A stored EmailDefault outside 0 to 3 leaves every radio button unchecked, and
				// SaveSettings then keeps the old value because none of its branches matches.
				if (Global.Settings.EmailDefault == 0) rbEmailDisabled.Checked = true;
				else if (Global.Settings.EmailDefault == 1) rbEmailPrintDefault.Checked = true;
				else if (Global.Settings.EmailDefault == 2) rbEmailifSaved.Checked = true;
				else if (Global.Settings.EmailDefault == 3) rbEmailDefault.Checked = true;
			}
			else rbEmailDisabled.Checked = true;

			// The example label carries the chosen font, and SaveSettings reads it back from the
			// label, so changing the font only means changing this label's Font.
			lDetailFontExample.Font = Global.Settings.DetailFont;

			//ROM comparison
			cbROMPort.Items.Add(ROMCalInterface.SerialPort);
			// The current port is added as the combo's only item and shown as its text, and
			// SaveSettings takes whatever text the combo holds.
			cbROMPort.Text = ROMCalInterface.SerialPort;

			//Special Options
			cbAutoFossa.Checked = Global.Settings.AutoFossa;
			// Highlight and DT limits are loaded as stored, and the English-units checkbox is the
			// inverse of the SI flag.
			tbImageSaveLocation.Text = Global.Settings.ImageSaveLocation;
			Global.SetNudValue(nudHilightLow, (decimal)Global.Settings.HighlightLow);
			Global.SetNudValue(nudHilightHigh, (decimal)Global.Settings.HighlightHigh);
			Global.SetNudValue(nudDTMin, (decimal)Global.Settings.DTMinSet);
			Global.SetNudValue(nudDTMax, (decimal)Global.Settings.DTMaxSet);
			cbEnglishUnits.Checked = !Global.Settings.SI;
		}

		/// <summary>
		/// Writes the controls back into Global.Settings; it is called only from Setup_FormClosing
		/// when the dialog result is OK, so cancelling leaves the settings untouched.
		/// </summary>
		private void SaveSettings()
		{
			Global.Settings.FirstNameSearch = cbFirstNameSearch.Checked;

			Global.Settings.ColorPattern = pbPatternColor.BackColor;
			Global.Settings.ColorPre = pbPreColor.BackColor;
			Global.Settings.ColorPost = pbPostColor.BackColor;
			Global.Settings.ColorPreWhenPost = pbPreWhenPostColor.BackColor;
			Global.Settings.ColorComposite = pbCompositeColor.BackColor;
			Global.Settings.ColorNormal = pbNormalColor.BackColor;

			Global.Settings.ColorPatternPrint = pbPatternColorPrint.BackColor;
			Global.Settings.ColorPrePrint = pbPreColorPrint.BackColor;
			Global.Settings.ColorPostPrint = pbPostColorPrint.BackColor;
			Global.Settings.ColorPreWhenPostPrint = pbPreWhenPostColorPrint.BackColor;
			Global.Settings.ColorCompositePrint = pbCompositeColorPrint.BackColor;
			Global.Settings.ColorNormalPrint = pbNormalColorPrint.BackColor;

			Global.Settings.LineGraphWidth = (float)nudScanWidth.Value;
			Global.Settings.LineGraphWidthPrint = (float)nudScanWidthPrint.Value;

			Global.Settings.ColorOverlay[0] = pbOverlay0.BackColor;
			Global.Settings.ColorOverlay[1] = pbOverlay1.BackColor;
			Global.Settings.ColorOverlay[2] = pbOverlay2.BackColor;
			Global.Settings.ColorOverlay[3] = pbOverlay3.BackColor;
			Global.Settings.ColorOverlay[4] = pbOverlay4.BackColor;
			Global.Settings.ColorOverlay[5] = pbOverlay5.BackColor;
			Global.Settings.ColorOverlay[6] = pbOverlay6.BackColor;
			Global.Settings.ColorOverlay[7] = pbOverlay7.BackColor;
			Global.Settings.ColorOverlay[8] = pbOverlay8.BackColor;
			Global.Settings.ColorOverlay[9] = pbOverlay9.BackColor;

			Global.Settings.ColorOverlayPrint[0] = pbOverlay0Print.BackColor;
			Global.Settings.ColorOverlayPrint[1] = pbOverlay1Print.BackColor;
			Global.Settings.ColorOverlayPrint[2] = pbOverlay2Print.BackColor;
			Global.Settings.ColorOverlayPrint[3] = pbOverlay3Print.BackColor;
			Global.Settings.ColorOverlayPrint[4] = pbOverlay4Print.BackColor;
			Global.Settings.ColorOverlayPrint[5] = pbOverlay5Print.BackColor;
			Global.Settings.ColorOverlayPrint[6] = pbOverlay6Print.BackColor;
			Global.Settings.ColorOverlayPrint[7] = pbOverlay7Print.BackColor;
			Global.Settings.ColorOverlayPrint[8] = pbOverlay8Print.BackColor;
			Global.Settings.ColorOverlayPrint[9] = pbOverlay9Print.BackColor;

			Global.Settings.ClinicName = tbClinicName.Text;
			Global.Settings.ClinicAddress1 = tbAddress1.Text;
			Global.Settings.ClinicAddress2 = tbAddress2.Text;
			Global.Settings.DisplayName = tbDisplayName.Text;

			//Delta DT
			for (var p = 0; p < 2; p++)
				for (var i = 0; i < 5; i++)
					Global.Settings.ColorDeltaDT[p, i].Dispose();

			// The old brushes are disposed just above before these are created, so any reference
			// to a previous ColorDeltaDT brush taken before a save is no longer usable afterwards.
			Global.Settings.ColorDeltaDT[0, 0] = new SolidBrush(pbColorDeltaDTCold0.BackColor);
			Global.Settings.ColorDeltaDT[0, 1] = new SolidBrush(pbColorDeltaDTCold1.BackColor);
			Global.Settings.ColorDeltaDT[0, 2] = new SolidBrush(pbColorDeltaDTCold2.BackColor);
			Global.Settings.ColorDeltaDT[0, 3] = new SolidBrush(pbColorDeltaDTCold3.BackColor);
			Global.Settings.ColorDeltaDT[0, 4] = new SolidBrush(pbColorDeltaDTCold4.BackColor);
			Global.Settings.ColorDeltaDT[1, 0] = new SolidBrush(pbColorDeltaDTHot0.BackColor);
			Global.Settings.ColorDeltaDT[1, 1] = new SolidBrush(pbColorDeltaDTHot1.BackColor);
			Global.Settings.ColorDeltaDT[1, 2] = new SolidBrush(pbColorDeltaDTHot2.BackColor);
			Global.Settings.ColorDeltaDT[1, 3] = new SolidBrush(pbColorDeltaDTHot3.BackColor);
			Global.Settings.ColorDeltaDT[1, 4] = new SolidBrush(pbColorDeltaDTHot4.BackColor);

			Global.Settings.LevelDeltaDT[0, 0] = (float)nudLevelDeltaDTCold0.Value;
			Global.Settings.LevelDeltaDT[0, 1] = (float)nudLevelDeltaDTCold1.Value;
			Global.Settings.LevelDeltaDT[0, 2] = (float)nudLevelDeltaDTCold2.Value;
			Global.Settings.LevelDeltaDT[0, 3] = (float)nudLevelDeltaDTCold3.Value;
			Global.Settings.LevelDeltaDT[0, 4] = (float)nudLevelDeltaDTCold4.Value;
			Global.Settings.LevelDeltaDT[1, 0] = (float)nudLevelDeltaDTHot0.Value;
			Global.Settings.LevelDeltaDT[1, 1] = (float)nudLevelDeltaDTHot1.Value;
			Global.Settings.LevelDeltaDT[1, 2] = (float)nudLevelDeltaDTHot2.Value;
			Global.Settings.LevelDeltaDT[1, 3] = (float)nudLevelDeltaDTHot3.Value;
			Global.Settings.LevelDeltaDT[1, 4] = (float)nudLevelDeltaDTHot4.Value;

			// One checkbox sets both the persistent PermDeltaDT flag and the current DeltaDT flag,
			// so saving also switches the live state.
			Global.Settings.PermDeltaDT = cbDeltaDT.Checked;
			Global.Settings.DeltaDT = cbDeltaDT.Checked;
			Global.Settings.DeltaDTLines = cbDeltaDTLines.Checked;

			// The radio buttons are checked in priority order, and the final else also covers the
			// case where none is checked, making AutoSave the default.
			if (rbSaveOnlyIfComment.Checked)
				Global.Settings.SaveMode = Global.SaveModes.SaveOnlyIfComment;
			else if (rbSaveAndAskForComment.Checked)
				Global.Settings.SaveMode = Global.SaveModes.SaveAndAskForComment;
			else
				Global.Settings.SaveMode = Global.SaveModes.AutoSave;

			// The explicit decimal-to-ushort conversions drop any fraction and throw
			// OverflowException outside 0 to 65535, so these controls' ranges must stay inside
			// that span.
			Global.Settings.RecoupSuites = (ushort)nudRecoupSuites.Value;
			Global.Settings.RecoupInitials = cbRecoupInitials.Checked;
			Global.Settings.RecoupIDs = cbRescoupIDs.Checked;
			Global.Settings.RecoupTimes[0] = (ushort)nudRecoupTime1.Value;
			Global.Settings.RecoupTimes[1] = (ushort)nudRecoupTime2.Value;
			Global.Settings.RecoupTimes[2] = (ushort)nudRecoupTime3.Value;
			Global.Settings.RecoupTimes[3] = (ushort)nudRecoupTime4.Value;

			Global.Settings.Sound = cbSound.Checked;
			Global.Settings.Show00Bars = cb00Bars.Checked;
			Global.Settings.PiercePattern = cbMultiPat.Checked;
			Global.Settings.CenterBarGraph = cbCenterBarGraph.Checked;
			Global.Settings.DTLines = cbDTLines.Checked;
			Global.Settings.SI = !cbEnglishUnits.Checked;
			Global.Settings.ScanNCM = cbScanNCM.Checked;
			Global.Settings.ScanChart = cbScanChart.Checked;
			Global.Settings.ScanSideBySide = cbScanSidebySide.Checked;
			Global.Settings.DoubleEscape = cbDoubleEscape.Checked;
			Global.Settings.DistanceOnScan = cbDistanceOnScan.Checked;
			// The beep is stored only if the box is both checked and enabled, so it is saved as
			// false whenever distance-on-scan is off, even if it was left ticked.
			Global.Settings.ScanDistanceBeep = cbScanDistanceBeep.Checked && cbScanDistanceBeep.Enabled;
			Global.Settings.ClipOnOverlay = cbClipOnOverlay.Checked;
			Global.Settings.PermYoungbloodArea = cbYoungblood.Checked;
			Global.Settings.ScanStats = cbScanStats.Checked;
			Global.Settings.Logging = cbLogging.Checked;
			Global.Settings.ShowStats = cbShowStats.Checked;

			Global.Settings.PearsonColors[0] = pbColorPearsonP1.BackColor;
			Global.Settings.PearsonColors[1] = pbColorPearsonP2.BackColor;
			Global.Settings.PearsonColors[2] = pbColorPearsonP3.BackColor;
			Global.Settings.PearsonColors[3] = pbColorPearsonP4.BackColor;
			Global.Settings.PearsonColors[7] = pbColorPearsonN1.BackColor;
			Global.Settings.PearsonColors[6] = pbColorPearsonN2.BackColor;
			Global.Settings.PearsonColors[5] = pbColorPearsonN3.BackColor;
			Global.Settings.PearsonColors[4] = pbColorPearsonN4.BackColor;

			Global.Settings.PearsonLevels[0] = (double)nudPearsonP1.Value;
			Global.Settings.PearsonLevels[1] = (double)nudPearsonP2.Value;
			Global.Settings.PearsonLevels[2] = (double)nudPearsonP3.Value;
			Global.Settings.PearsonLevels[6] = (double)nudPearsonN1.Value;
			Global.Settings.PearsonLevels[5] = (double)nudPearsonN2.Value;
			Global.Settings.PearsonLevels[4] = (double)nudPearsonN3.Value;
			// The alpha value is truncated to an int.
			Global.Settings.PearsonAlpha = (int)nudPearsonAlpha.Value;

			Global.Settings.NCMPeakHold = cbNCMPeakHold.Checked;
			Global.Settings.NCMTones = cbNCMTones.Checked;

			Global.Settings.ShowRecoup = cbShowRecoup.Checked;
			Global.Settings.RecoupIdx = (int)nudRecoupIdx.Value;
			Global.Settings.CustomRecoupSound = tbCustomRecoupSound.Text;

			Global.Settings.DetailFont = lDetailFontExample.Font;

			// If no e-mail radio button is checked, none of these branches runs and EmailDefault
			// keeps its previous value.
			if (rbEmailDisabled.Checked) Global.Settings.EmailDefault = 0;
			else if (rbEmailPrintDefault.Checked) Global.Settings.EmailDefault = 1;
			else if (rbEmailifSaved.Checked) Global.Settings.EmailDefault = 2;
			else if (rbEmailDefault.Checked) Global.Settings.EmailDefault = 3;

			// The port and the ROM calibrations are written out here, separately from the rest of
			// Global.Settings.
			ROMCalInterface.SerialPort = cbROMPort.Text;
			ROMCalInterface.SaveROMCalibrations();

			// The procedure list is rebuilt only when ROM_Procedures_Changed is set: it is cleared
			// and refilled in list-box order, so every item must be a ROM_C_P or the cast throws
			// InvalidCastException.
			if (ROM_Procedures_Changed)
			{
				Global.Settings.ROM_C_Ps.Clear();
				for (var i = 0; i < lbROMSelectedProcedures.Items.Count; i++)
					Global.Settings.ROM_C_Ps.Add((ROM_C_P)lbROMSelectedProcedures.Items[i]);

				R.SaveROM_Procedures();
			}

			Global.Settings.AutoFossa = cbAutoFossa.Checked;
			Global.Settings.ImageSaveLocation = tbImageSaveLocation.Text;
			// With English units checked, the entered values are Fahrenheit and are stored as
			// Celsius using (F - 32) * 5 / 9; for example, 98.6 gives 66.6 * 5 / 9 = 37. Otherwise
			// they are stored as entered.
			if (cbEnglishUnits.Checked)
			{
				Global.Settings.HighlightLow = (float)(((double)nudHilightLow.Value - 32) * 5 / 9);
				Global.Settings.HighlightHigh = (float)(((double)nudHilightHigh.Value - 32) * 5 / 9);
				Global.Settings.DTMinSet = (float)(((double)nudDTMin.Value - 32) * 5 / 9);
				Global.Settings.DTMaxSet = (float)(((double)nudDTMax.Value - 32) * 5 / 9);
			}
			else
			{
				Global.Settings.HighlightLow = (float)nudHilightLow.Value;
				Global.Settings.HighlightHigh = (float)nudHilightHigh.Value;
				Global.Settings.DTMinSet = (float)nudDTMin.Value;
				Global.Settings.DTMaxSet = (float)nudDTMax.Value;
			}
			// Reversed bounds are swapped rather than rejected, so an entered low of 40 and high
			// of 30 are stored as 30 and 40.
			if (Global.Settings.HighlightLow > Global.Settings.HighlightHigh)
			{
				var tempSet = Global.Settings.HighlightLow;
				Global.Settings.HighlightLow = Global.Settings.HighlightHigh;
				Global.Settings.HighlightHigh = tempSet;
			}
			if (Global.Settings.DTMinSet > Global.Settings.DTMaxSet)
			{
				var tempSet = Global.Settings.DTMinSet;
				Global.Settings.DTMinSet = Global.Settings.DTMaxSet;
				Global.Settings.DTMaxSet = tempSet;
			}
			// The working DT range is reset to the newly saved limits, which replaces any range in
			// effect before the save.
			Global.Settings.DTMin = Global.Settings.DTMinSet;
			Global.Settings.DTMax = Global.Settings.DTMaxSet;

			// The combo index is cast straight back to ViewType, matching the mapping used in
			// LoadSettings.
			Global.Settings.HomeScreenView = (ViewType)cbHomeScreen.SelectedIndex;
			Global.Settings.HomeScreenColumns = (int)nudHomeScreenColumns.Value;
			Global.Settings.HomeScreenRows = (int)nudHomeScreenRows.Value;

			Global.Settings.PrintHistoryColumns = (int)nudPrintHistoryColumns.Value;
			Global.Settings.PrintHistoryRows = (int)nudPrintHistoryRows.Value;
		}
		#endregion

		#region Events
		/// <summary>
		/// Shared by colour swatches: the dialog opens on the swatch's current colour, and the
		/// swatch changes only on OK. The sender must be a PictureBox, or the cast throws
		/// InvalidCastException.
		/// </summary>
		private void PbColor_Click(object sender, EventArgs e)
		{
			colorDialog1.Color = ((PictureBox)sender).BackColor;
			if (colorDialog1.ShowDialog() == DialogResult.OK)
				((PictureBox)sender).BackColor = colorDialog1.Color;
		}

		/// <summary>
		/// Settings are saved only on OK, but the scanner cleanup below runs however the form
		/// closes; saving first means the controls are still readable when SaveSettings runs.
		/// </summary>
		private void Setup_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				SaveSettings();

			DisposeScannerBoxes();
			tScanners.Stop();
		}

		/// <summary>
		/// Makes all ten level boxes and ten colour swatches follow the Delta DT checkbox. Sender
		/// and e are not used, which lets LoadSettings call it directly to sync the initial state.
		/// </summary>
		private void CbDeltaDT_CheckedChanged(object sender, EventArgs e)
		{
			nudLevelDeltaDTCold0.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTCold1.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTCold2.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTCold3.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTCold4.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTHot0.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTHot1.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTHot2.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTHot3.Enabled = cbDeltaDT.Checked;
			nudLevelDeltaDTHot4.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTCold0.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTCold1.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTCold2.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTCold3.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTCold4.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTHot0.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTHot1.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTHot2.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTHot3.Enabled = cbDeltaDT.Checked;
			pbColorDeltaDTHot4.Enabled = cbDeltaDT.Checked;
		}
		#endregion

		/// <summary>
		/// Works from the front of ScannerBoxes until the list is empty. Child controls reached
		/// through a box's Controls are disposed before the box itself, and the box is then
		/// removed, so the list never keeps a disposed entry.
		/// </summary>
		private void DisposeScannerBoxes()
		{
			while (ScannerBoxes.Count > 0)
			{
				foreach (System.Windows.Forms.Control C in ScannerBoxes[0].Controls)
					C.Dispose();

				ScannerBoxes[0].Dispose();
				ScannerBoxes.RemoveAt(0);
			}
		}
	}
}
