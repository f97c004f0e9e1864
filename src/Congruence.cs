/*
 * Compares two scans by sliding scan B against scan A and measuring, around each sample, the
 * correlation of a window of 2n+1 samples, then draws the result. MaxR tries every shift from -20
 * to 20 and keeps the one with the largest share of windows above 0.95. Redraw uses that shift to
 * fill Rvals and congruentAreas, then paints traces, correlation bars and highlighted runs into
 * dataImage through g. The bitmap and g must exist before Redraw runs, so Load creates them and
 * ResizeEnd rebuilds them when the size changes. Mouse drags only add a highlight line over a copy
 * of the cached bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralmetra
{
	public partial class Congruence : Form
	{
		private Graphics? g;
		/// <summary>
		/// Static, so every instance and the static R and MaxR share it. SettingChanged overwrites
		/// it from nudN. The window is 2n+1 samples, for example 9 for the default of 4.
		/// </summary>
		private static int n = 4;
		private const int dataWidth = 100;
		/// <summary>
		/// Exponent used by Pow. For example, 0.95 maps to about 0.358, which spreads high
		/// correlations across the bar width.
		/// </summary>
		private const double powValue = 20.0;
		private int length = 0;
		private int offset = 0;
		private double maxR;
		private ViewType view;
		/// <summary>
		/// Correlation for each row from start to end-1, stored at index i-start.
		/// </summary>
		private double[]? Rvals;
		private readonly Pen[] pens = new Pen[] { Pens.Red, Pens.Lime, };
		/// <summary>
		/// Flat list of inclusive start and end row pairs for runs whose correlation is at least
		/// 0.95.
		/// </summary>
		private readonly List<int> congruentAreas = new();
		private readonly Brush congruentBrush = new SolidBrush(Color.FromArgb(64, 255, 255, 0));
		private int end;
		private int start;
		/// <summary>
		/// Holds the full cached plot, which g draws into. The picture box only ever shows a clone
		/// of it.
		/// </summary>
		private Bitmap? dataImage;
		private readonly ScanClass? scanA;
		private readonly ScanClass? scanB;

		public Congruence()
		{
			InitializeComponent();
			Global.LoadFormLocation(this, true);
			Icon = Properties.Resources.ralmetraIcon;
		}

		public Congruence(ScanClass? ScanA, ScanClass? ScanB)
		{
			this.scanA = ScanA;
			this.scanB = ScanB;
			InitializeComponent();
			Global.LoadFormLocation(this, true);
			Icon = Properties.Resources.ralmetraIcon;

			lScan1.Font = Global.Settings.DetailFont;
			lScan2.Font = Global.Settings.DetailFont;
			lDetails.Font = Global.Settings.DetailFont;
			if (scanA != null)
				lScan1.Text = scanA.GetDetailString();
			if (scanB != null)
				lScan2.Text = scanB.GetDetailString();
			// Leaves one label height of empty space below the details label.
			pLabels.Height = lDetails.Bottom + lDetails.Height;
		}

		/// <summary>
		/// Returns 0 for a null scan. Delta is the second data row minus the first.
		/// </summary>
		private float Value(ViewType type, ScanClass? scan, int idx)
		{
			if (scan != null)
			{
				switch (type)
				{
					case ViewType.Left:
						return scan.Data[0, idx];
					case ViewType.Right:
						return scan.Data[1, idx];
					case ViewType.Delta:
						return scan.Data[1, idx] - scan.Data[0, idx];
				}
			}
			return 0;
		}

		/// <summary>
		/// The shift and scale do not change a Pearson correlation, apart from rounding, because
		/// the scale is positive. They only keep the summed products small.
		/// </summary>
		private static float ValueNormalized(ViewType type, ScanClass scan, int idx)
		{
			switch (type)
			{
				case ViewType.Left:
					return (scan.Data[0, idx] - 34) / 4;
				case ViewType.Right:
					return (scan.Data[1, idx] - 34) / 4;
				case ViewType.Delta:
					return (scan.Data[1, idx] - scan.Data[0, idx]) / 2;
			}
			return 0;
		}

		private float X(ViewType type, ScanClass? scan, int idx)
		{
			switch (type)
			{
				case ViewType.Delta:
					// Maps values from -2 to 2 across the area right of dataWidth. For example, 0
					// lands at the midpoint, on the gray center line drawn in Redraw.
					return (Value(type, scan, idx) + 2) / (4) * (pbDisplay.Width - dataWidth) + dataWidth;
				case ViewType.Left:
				case ViewType.Right:
					// Maps values from 30 to 38 across the same area.
					return (Value(type, scan, idx) - 30) / (8) * (pbDisplay.Width - dataWidth) + dataWidth;
			}
			return 0;
		}

		private float Y(float val)
		{
			// Pads 20 rows above and below the data. For example, with length 300, a value of -20
			// gives 0 and a value of 320 gives the full height.
			return pbDisplay.Height * (val + 20) / (length + 40);
		}

		/// <summary>
		/// Pearson correlation of scan A rows i-n to i+n against scan B rows shifted by off.
		/// Returns -1 when either window has no variance.
		/// </summary>
		private static double R(ViewType type, int idx, int off, ScanClass ScanA, ScanClass ScanB)
		{
			double top = 0, AVg = 0, BVg = 0, AVar = 0, BVar = 0;
			for (int i = idx - n; i < idx + n + 1; i++)
			{
				top += ValueNormalized(type, ScanA, i) * ValueNormalized(type, ScanB, i - off);
				AVg += ValueNormalized(type, ScanA, i);
				BVg += ValueNormalized(type, ScanB, i - off);
				AVar += ValueNormalized(type, ScanA, i) * ValueNormalized(type, ScanA, i);
				BVar += ValueNormalized(type, ScanB, i - off) * ValueNormalized(type, ScanB, i - off);
			}
			return (((n * 2) + 1) * AVar - (AVg * AVg)) * (((n * 2) + 1) * BVar - (BVg * BVg)) > 0
				? (((n * 2) + 1) * top - (AVg * BVg)) / Math.Sqrt((((n * 2) + 1) * AVar - (AVg * AVg)) * (((n * 2) + 1) * BVar - (BVg * BVg)))
				: -1;
		}

		public static double MaxR(ViewType type, out int maxIdx, ScanClass ScanA, ScanClass ScanB)
		{
			maxIdx = 0;
			double maxR = -1;
			// For each shift, min and max keep both windows inside both scans.
			for (int off = -20; off < 21; off++)
			{
				double r = 0;
				int min = Math.Max(n, off + n);
				int max = Math.Min(ScanA.Length / 2 - n - 1, (ScanB.Length / 2) + off - n - 1);
				double count = 0;
				for (int i = min; i < max; i++) //using decimal 0.95 as cutoff, everything above is considered a match
				{
					double rValue = R(type, i, off, ScanA, ScanB);
					if (rValue > 0.95)
						count++;
					r += rValue;
				}
				// The score is the share of windows above 0.95, replacing the running sum. For
				// example, 30 of 120 gives 0.25.
				r = count / (max - min);
				// The strict comparison keeps the first, most negative, shift when scores tie.
				if (r > maxR)
				{
					maxR = r;
					maxIdx = off;
				}
			}
			return maxR;
		}

		private double Pow(double X)
		{
			// Math.Pow with an exponent of 20 gives a positive result for a negative base, so
			// Math.Sign restores the sign. For example, Pow(-0.9) is about -0.122.
			return Math.Sign(X) * Math.Pow(X, powValue);
		}

		/// <summary>
		/// A value of -1 recomputes and repaints the cached plot. Any other value reuses the cached
		/// image and adds a blue line at that y.
		/// </summary>
		private void Redraw(int lineLocation)
		{
			length = 0;
			if (scanA != null)
				length = scanA.Length / 2;
			if (scanB != null && scanB.Length / 2 > length)
				length = scanB.Length / 2;
			if (length > 0)
			{
				if (cbScatter.Checked)
				{
					if (scanA != null && scanB != null)
						g!.Clear(Color.Black);
					// Each point takes x from scan A's channel difference and y from scan B's.
					// Both are halved and scaled around the center.
					for (int i = 0; i < Math.Min(scanA!.Length, scanB!.Length) / 2; i++)
					{
						if (i > 0)
							g!.DrawLine(Pens.LightBlue,
								(pbDisplay.Width / 2f) + ((scanA.Data[0, i - 1] - scanA.Data[1, i - 1]) / 2 * pbDisplay.Width / 2f),
								(pbDisplay.Height / 2f) + ((scanB.Data[0, i - 1] - scanB.Data[1, i - 1]) / 2 * pbDisplay.Height / 2f),
								(pbDisplay.Width / 2f) + ((scanA.Data[0, i] - scanA.Data[1, i]) / 2 * pbDisplay.Width / 2f),
								(pbDisplay.Height / 2f) + ((scanB.Data[0, i] - scanB.Data[1, i]) / 2 * pbDisplay.Height / 2f));
						g!.DrawEllipse(Pens.White, (pbDisplay.Width / 2f) + ((scanA.Data[0, i] - scanA.Data[1, i]) / 2 * pbDisplay.Width / 2f) - 1, (pbDisplay.Height / 2f) + ((scanB.Data[0, i] - scanB.Data[1, i]) / 2 * pbDisplay.Height / 2f) - 1, 2, 2);
					}
				}
				else
				{
					if (lineLocation == -1)
					{
						if (scanA != null && scanB != null)
						{
							g!.Clear(Color.Black);
							maxR = MaxR(view, out offset, scanA, scanB);
							start = Math.Max(n, offset + n);
							end = Math.Min(scanA.Length / 2 - n - 1, scanB.Length / 2 + offset - n - 1);
							// Uses the same bounds as MaxR, here for the chosen offset.
							Rvals = new double[end - start];
							bool b = false;
							congruentAreas.Clear();
							int num = 0;
							for (int i = start; i < end; i++)
							{
								Rvals[i - start] = R(view, i, offset, scanA, scanB);
								if (Rvals[i - start] >= 0.95)
								{
									num++;
									if (!b)
									{
										congruentAreas.Add(i);
										b = true;
									}
								}
								else if (b)
								{
									// A run ends on the row before the first failing row.
									congruentAreas.Add(i - 1);
									b = false;
								}
							}
							// The label divides the sample offset by 6.4. For example, -13 shows
							// as 2.03.
							lDetails.Text = $"Offset: {Math.Abs(offset / 6.4):0.00}cm" + Environment.NewLine + $"Congruence: {num} of {(end - start)} data points. {num * 100.0 / (end - start):0.00}%";
							// An odd count means a run was still open at the last row, so it is
							// closed at end-1.
							if (congruentAreas.Count % 2 == 1)
								congruentAreas.Add(end - 1);
							for (int i = 0; i < congruentAreas.Count - 1;)
							{
								//if congruence found is too small (less than nudFilter)
								//remove that congruence from the list of found areas
								if (congruentAreas[i + 1] - congruentAreas[i] < nudFilter.Value)
								{
									// Removing at the same index twice drops both entries.
									congruentAreas.RemoveAt(i);
									congruentAreas.RemoveAt(i);
								}
								else
									i++;
							}
							//Draw dotted lines showing max offset of calculations (two each Top and Bottom)
							g!.DrawLine(Pens.LightGray, 0, Y(start), pbDisplay.Width, Y(start));
							g!.DrawLine(Pens.LightGray, 0, Y(end - 1), pbDisplay.Width, Y(end - 1));
							//Draw center vertical bar gray
							g!.DrawLine(Pens.LightGray, dataWidth, 0, dataWidth, pbDisplay.Height);
							//Draw yellow vertical line for voltage differential cut off
							g!.DrawLine(Pens.Yellow, (float)Pow(.95) * 50 + 50, 0, (float)Pow(.95) * 50 + 50, pbDisplay.Height);
							//Draw white and black bars from center line showing pos/neg correlation strength
							for (int i = start; i < end; i++)
							{
								// Bars start at x=50 and end at Pow(r)*50+50, so r=1 reaches 100,
								// which equals dataWidth.
								if (Pow(Rvals[i - start]) >= 0)
									g!.FillRectangle(Brushes.White, RectangleF.FromLTRB(50, Y(i - 0.5f), (float)Pow(Rvals[i - start]) * 50 + 50, Y(i + 0.5f)));
								else
									g!.FillRectangle(Brushes.White, RectangleF.FromLTRB((float)Pow(Rvals[i - start]) * 50 + 50, Y(i - 0.5f), 50, Y(i + 0.5f)));
							}
							//Draw yellow bars through full screen in congruent regions
							for (int i = 0; i < congruentAreas.Count / 2; i++)
								g!.FillRectangle(congruentBrush, RectangleF.FromLTRB(0, Y(congruentAreas[i * 2] - 0.5f), pbDisplay.Width, Y(congruentAreas[i * 2 + 1] + 0.5f)));
						}
						g!.DrawLine(Pens.Gray, (pbDisplay.Width - dataWidth) / 2f + dataWidth, 0, (pbDisplay.Width - dataWidth) / 2f + dataWidth, pbDisplay.Height);
						if (scanA != null)
						{
							for (int i = 1; i < scanA.Length / 2; i++)
								g!.DrawLine(pens[0], X(view, scanA, i - 1), Y(i - 1), X(view, scanA, i), Y(i));
						}
						if (scanB != null)
						{
							for (int i = 1; i < scanB.Length / 2; i++)
								g!.DrawLine(pens[1], X(view, scanB, i - 1), Y(i - 1 + offset), X(view, scanB, i), Y(i + offset));
						}
					}
				}
				pbDisplay.Image?.Dispose();
				// Drawing on a clone keeps the blue line off dataImage. The previous clone is
				// disposed first.
				pbDisplay.Image = (Image?)dataImage!.Clone();
				//Draw blue hilight line where the mouse is
				if (lineLocation > 0 && lineLocation < pbDisplay.Height && !cbScatter.Checked)
					using (var g = Graphics.FromImage(pbDisplay.Image))
						g.DrawLine(Pens.Blue, 0, lineLocation, pbDisplay.Width, lineLocation);
			}
			pbDisplay.Invalidate();
		}

		/// <summary>
		/// Resize event only triggered on release of maximization button.  Must also call when the maximize button is pressed
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == Main.WM_SYSCOMMAND)
			{
				// The low four bits of wParam are used by the system, so they are masked before
				// the comparison.
				if ((m.WParam.ToInt64() & 0xFFF0) == Main.SC_MAXIMIZE || (m.WParam.ToInt64() & 0xFFF0) == Main.SC_RESTORE) //maximize or restore from maximization
					OnResizeEnd(EventArgs.Empty);
			}
		}

		private void Congruence_ResizeEnd(object? sender, EventArgs e)
		{
			// The bitmap and g are rebuilt only when the size has changed. Toggling cbScatter also
			// routes here.
			if (pbDisplay.Image?.Size != pbDisplay.Size)
			{
				dataImage?.Dispose();
				dataImage = new Bitmap(pbDisplay.Width, pbDisplay.Height);
				g?.Dispose();
				g = Graphics.FromImage(dataImage);
			}
			Redraw(-1);
		}

		private void Congruence_Load(object? sender, EventArgs e)
		{
			// Creates the bitmap at the initial picture box size before the first draw.
			dataImage = new Bitmap(pbDisplay.Width, pbDisplay.Height);
			g = Graphics.FromImage(dataImage);
			Redraw(-1);
		}

		private void Congruence_FormClosed(object? sender, FormClosedEventArgs e)
		{
			pbDisplay?.Image?.Dispose();
			dataImage?.Dispose();
			g?.Dispose();
			congruentBrush?.Dispose();
		}

		private void PbDisplay_MouseMove(object? sender, MouseEventArgs e)
		{
			// MouseDown and MouseUp are wired to this handler too. Only a held left button
			// redraws.
			if (e.Button == MouseButtons.Left)
				Redraw(e.Y);
		}

		private void SettingChanged(object? sender, EventArgs e)
		{
			if (rbL.Checked)
				view = ViewType.Left;
			if (rbR.Checked)
				view = ViewType.Right;
			if (rbD.Checked)
				view = ViewType.Delta;
			// Changes the shared window half-width used for every later correlation.
			n = (int)nudN.Value;
			Redraw(-1);
		}

		private void Congruence_KeyPress(object? sender, KeyPressEventArgs e)
		{
			// KeyPreview lets the form see keys first. ToUpper makes 'z' work as well as 'Z', and
			// Escape closes the form.
			switch (char.ToUpper(e.KeyChar))
			{
				case '\u001B':
					e.Handled = true;
					Close();
					break;
				case 'Z':
					Main.ReallyShowAsDialog(new Notes());
					break;
			}
		}

		private void NudPower_ValueChanged(object? sender, EventArgs e) => Redraw(-1);

		private void Congruence_FormClosing(object? sender, FormClosingEventArgs e)
		{
			Global.SaveFormLocation(this);
		}
	}
}
