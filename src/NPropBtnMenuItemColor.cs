/*
 * Builds a menu item whose image is a solid swatch of one colour, sized ImageWidth by ImageHeight
 * (24 by 16).
 */
using System.Drawing;

namespace NCharts
{
    public class NPropBtnMenuItemColor : PropBtnMenuItem
    {
        protected Color m_btnColor;
        public Color BtnColor { get { return m_btnColor; } }

        public NPropBtnMenuItemColor(Color color, string text, int idx, PrePropBtnMenuHandler preHandler, 
            ClickPropBtnMenuHandler clickHandler, ExternClickPropBtnMenuHandler externClickHandler)
            :base(text, null, idx, preHandler, clickHandler, externClickHandler)
        {
            m_btnColor = color;

            // The base gets a null image; the swatch drawn here becomes Image.
            Bitmap bmp = new Bitmap(ImageWidth, ImageHeight);
            Graphics g = Graphics.FromImage(bmp);
            using (Brush brush = new SolidBrush(m_btnColor))
            {
                g.FillRectangle(brush, 0, 0, ImageWidth, ImageHeight);
            }
            g.Dispose();
            this.Image = bmp;
        }
    }
}
