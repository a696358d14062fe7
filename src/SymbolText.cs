/*
 * Describes a text symbol whose type is fixed to eText. The text starts empty, the font is Arial,
 * size 9, Regular. The offset is a Point starting at zero, and every value except the type can be
 * changed after construction.
 */
using System.Drawing;

namespace NCharts
{
    public class SymbolText : SymbolBase
    {
        private string m_text = "";
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        // font
        private string m_fontType = "Arial";
        public string FontType
        {
            get { return m_fontType; }
            set { m_fontType = value; }
        }
        private int m_fontSize = 9;
        public int FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }
        private FontStyle m_fontStyle = FontStyle.Regular;
        public FontStyle FontStyle
        {
            get { return m_fontStyle; }
            set { m_fontStyle = value; }
        }

        // offset
        private Point m_offset = new Point(0, 0);
        public Point Offset
        {
            get { return m_offset; }
            set { m_offset = value; }
        }

        public SymbolText()
        {
            m_type = ESymbolType.eText;
        }
    }
}
