using System.Windows.Forms;
using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// Draws tool strips and menus in a flat dark style: a gray background, a dark gray focus-style
    /// border and two-tone separators. Checked items get a frame around their image, and item text
    /// is left-aligned and vertically centred. Initialize forces the strip to 100 by 100.
    /// </summary>
    public class PropBtnMenuRenderer : ToolStripRenderer
    {
        private Color BgColor { get { return Color.Gray; } }
        private Color BorderColor { get { return Color.DarkGray; } } 

        /// <summary>
        /// Write-only; the drawing overrides here never read it.
        /// </summary>
        PropBtnMenuItemColumn[] m_menuItemColumns = null;
        public PropBtnMenuItemColumn[] MenuItemColumns
        {
            set { m_menuItemColumns = value; }
        }

        protected override void Initialize(ToolStrip ts)
        {
            base.Initialize(ts);
            // Keeps the location and sets both bounds and client size to 100 by 100.
            ts.Bounds = new Rectangle(ts.Bounds.X, ts.Bounds.Y, 100, 100);
            ts.ClientSize = new Size(100, 100);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);
            ControlPaint.DrawFocusRectangle(e.Graphics, e.AffectedBounds, BorderColor, BorderColor);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);
            ToolStrip ts = e.ToolStrip;
            Graphics g = e.Graphics;
            Rectangle rect = e.AffectedBounds;
            using (SolidBrush solidBrush = new SolidBrush(BgColor))
            {
                g.FillRectangle(solidBrush, rect);
            }
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderButtonBackground(e);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            base.OnRenderSeparator(e);
            Size size = e.Item.Size;
            // Separator render events carry separator items, so the cast is expected to succeed.
            ToolStripSeparator separator = e.Item as ToolStripSeparator;
            Rectangle separatorRect = separator.Bounds;
            Graphics g = e.Graphics;
            using (Pen p = new Pen(Color.GhostWhite))
            {
                // A GhostWhite line and then a dark gray line one pixel lower and to the right
                // give an embossed edge.
                g.DrawLine(p, separator.ContentRectangle.Left, separator.ContentRectangle.Y,
                    separator.ContentRectangle.Right, separator.ContentRectangle.Y);
                p.Color = Color.FromArgb(255, 64, 64, 64);
                g.DrawLine(p, separator.ContentRectangle.Left + 1, separator.ContentRectangle.Y + 1,
                    separator.ContentRectangle.Right + 1, separator.ContentRectangle.Y + 1);
            }
        }

        /// <summary>
        /// Replaces the base image drawing: checked items get a GhostWhite frame one pixel outside
        /// the image rectangle, then the image is drawn.
        /// </summary>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            ToolStripMenuItem mnuToolItem = e.Item as ToolStripMenuItem;
            if (null != mnuToolItem && mnuToolItem.Checked)            // in focus ...
            {
                Rectangle rect = new Rectangle(e.ImageRectangle.Location, e.ImageRectangle.Size);
                rect.Inflate(1, 1);
                using (Pen pen = new Pen(Color.GhostWhite))
                {
                    g.DrawRectangle(pen, rect);
                }
            }
            g.DrawImage(e.Image, e.ImageRectangle);
        }

        /// <summary>
        /// Draws with the item's own text colour, left-aligned and centred vertically in the text
        /// rectangle.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Brush brush = new SolidBrush(e.TextColor))
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(e.Text, e.TextFont, brush, e.TextRectangle, sf);
                sf.Dispose();
            }
        }
    }
}
