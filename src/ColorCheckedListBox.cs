/*
 * Paints each checked row of a scan list in a colour that shows the scan's kind. The row index is
 * used directly in Global.patient.Scans, so both lists must keep the same order.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralmetra
{
    public class ColorCheckedListBox : CheckedListBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            {
                if (e.Index == this.SelectedIndex)
                {
                    // Draw the background of the ListBox control for each item.
                    e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), e.Bounds);
                }

                // Draw the current item text
                base.OnDrawItem(e);

                if (this.Items.Count > 0)
                {
                    if (this.CheckedIndices.Contains(e.Index))
                    {
                        Brush brush;
                        // This is the position among checked items, not the row index. With rows
                        // 2, 5 and 7 checked, row 7 gets 2 and so uses ColorOverlay[2].
                        int overlayindex = this.CheckedIndices.IndexOf(e.Index);
                        // Composite and pattern scans take their own colours first. Other scans
                        // get a palette colour for the first ten checked positions and light gray
                        // after that.
                        if (Global.patient.Scans[e.Index].Composite)
                        {
                            brush = new SolidBrush(Global.Settings.ColorComposite);
                        }
                        else if (Global.patient.Scans[e.Index].Pat)
                        {
                            brush = new SolidBrush(Global.Settings.ColorPattern);
                        }
                        else if ((overlayindex) < 10)
                        {
                            brush = new SolidBrush(Global.Settings.ColorOverlay[overlayindex]);
                        }
                        else
                        {
                            brush = new SolidBrush(Color.LightGray);
                        }
                        var rect = e.Bounds;
                        // The fill starts at x 15, leaving the left strip unpainted. The text is
                        // drawn again over the fill.
                        rect.X = 15;
                        e.Graphics.FillRectangle(brush, rect);
                        e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, Brushes.Black, rect);
                    }
                }
            }

        }
    }
}
