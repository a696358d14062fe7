using System.Drawing;
using System.Windows.Forms;

namespace NCharts
{
    /// <summary>
    /// 标题画布
    /// </summary>
    public class ItemTitleCanvas : ItemCanvasBase
    {
        /// <summary>
        /// 当前的标题数据
        /// </summary>
        private ItemDataTitle m_curTitleData = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemTitleCanvas()
            : base()
        {
        }

        /// <summary>
        /// 清空
        /// </summary>
        protected override void doClearAll()
        {
            m_curTitleData = null;
            Invalidate();
        }

        /// <summary>
        /// 绘制数据，只接受标题数据
        /// </summary>
        /// <param name="data">数据</param>
        protected override void doPaint(ItemDataBase data)
        {
            ItemDataTitle titleData = data as ItemDataTitle;
            if (null == titleData) return;
            m_curTitleData = titleData;
            Invalidate();
        }

        /// <summary>
        /// 绘制标题及时段、模式信息
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            if (null == m_curTitleData) return;

            FontStyle titleStyle = m_curTitleData.TitleBold ? FontStyle.Bold : FontStyle.Regular;
            using (Font titleFont = new Font(m_curTitleData.TitleFont, m_curTitleData.TitleFontSize, titleStyle))
            using (Font infoFont = new Font(m_curTitleData.TitleFont, m_curTitleData.TitleFontSize * 0.75f, FontStyle.Regular))
            using (SolidBrush brush = new SolidBrush(m_curTitleData.TitleColor))
            {
                // 标题在上，时段与模式信息在下一行
                float titleHeight = g.MeasureString(m_curTitleData.Title, titleFont).Height;
                g.DrawString(m_curTitleData.Title, titleFont, brush, 4, 2);
                string info = m_curTitleData.DateSt + " – " + m_curTitleData.DateEnd + "    "
                    + m_curTitleData.Model + "    " + m_curTitleData.ModelRun;
                g.DrawString(info, infoFont, brush, 4, 2 + titleHeight);
            }
        }
    }
}
