using System.Drawing;
using System.Windows.Forms;

namespace MainPage.GridStrip
{
    /// <summary>
    /// Draws the tray menus flat: the strip keeps its BackColor, a hovered item gets a light grey
    /// band and the menu a thin grey border.
    /// </summary>
    class GridStripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            Color Back = e.Item.Selected ? Color.Gainsboro : e.ToolStrip.BackColor;
            using (SolidBrush Brush = new SolidBrush(Back))
            {
                e.Graphics.FillRectangle(Brush, new Rectangle(Point.Empty, e.Item.Size));
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1);
        }
    }
}
