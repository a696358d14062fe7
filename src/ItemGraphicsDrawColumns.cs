/*
 * Draws a data series as vertical columns. Each point becomes a bar from its canvas position down
 * to the canvas height, filled with the point's colour, or with the selection colours for the
 * selected index, and a gray line is drawn beside it. The legend is a small filled bar over a
 * baseline, and no grid is drawn for this series type.
 */
using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 柱状图
    /// </summary>
    public class ItemGraphicsDrawColumns : ItemGraphicsDrawer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemGraphicsDrawColumns()
            : base()
        { }
        /// <summary>
        /// 绘制指定的数据
        /// </summary>
        /// <param name="g">画布对象</param>
        /// <param name="dataItem">数据对象</param>
        /// <param name="canvasPts">画布点信息</param>
        /// <param name="canvasH">画布高度信息</param>
        /// <param name="selIdx">选择数据信息</param>
        protected override void OnDraw(Graphics g, ItemDataSubGraphics dataItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            // canvasPts is read in step with DataPoints, so it must not be longer than the point
            // array.
            ItemDataPt[] dataPt = dataItem.DataPoints;
            // 遍历点信息
            for (int i = 0; i < canvasPts.Length; i++)
            {
                // 获取原始的数据
                ItemDataPt item = dataPt[i];
                // 尺寸信息
                int size = item.size;
                // 填充颜色
                Color fillColor = item.color;

                // 绘制柱状图
                DrawPtColumn(g, canvasPts[i], (selIdx == i)?this.SelectionFillColor:fillColor, (selIdx == i) ? this.SelectionStrokeColor : Color.White, size, canvasH);
            }
        }

        /// <summary>
        /// 绘制柱状图
        /// </summary>
        /// <param name="g">画布</param>
        /// <param name="canvasPt">点数据</param>
        /// <param name="fillColor">填充颜色</param>
        /// <param name="strokeColor">勾边颜色</param>
        /// <param name="size">尺寸</param>
        /// <param name="canvasH">画布坐标</param>
        private void DrawPtColumn(Graphics g, PointF canvasPt, Color fillColor, Color strokeColor, int size, int canvasH)
        {
            // 获取绘制的矩形
            Rectangle dspRect = new Rectangle();
            {
                // X
                dspRect.X = (int)canvasPt.X-size;
                // Y
                dspRect.Y = (int)canvasPt.Y;
                // Width
                dspRect.Width = size * 2 + 1;
                // Height
                dspRect.Height = canvasH - (int)canvasPt.Y;
            }
            // 填充
            using (SolidBrush sb = new SolidBrush(fillColor))
            {
                // Example: canvas point (100.7, 40), size 3 and canvasH 200 give a rectangle at X
                // 97, Y 40, width 7, height 160. The bar is therefore 2·size+1 pixels wide,
                // centred on the truncated X, and reaches the bottom of the canvas.
                g.FillRectangle(sb, dspRect);
            }
            // 画笔
            using (Pen p = new Pen(strokeColor))
            {
                // The outline is drawn after the fill so it stays on top; unselected columns get a
                // white border.
                g.DrawRectangle(p, dspRect);
            }
            // 绘制底线
            g.DrawLine(Pens.Gray, new PointF(canvasPt.X + size + 2, canvasPt.Y), new PointF(canvasPt.X + size + 2, canvasH));
        }
        /// <summary>
        /// 绘制表格
        /// </summary>
        /// <param name="g">画布对象</param>
        /// <param name="curItem">选择对象</param>
        /// <param name="sdHelperX">X拖动</param>
        /// <param name="sdHelperY">Y拖动</param>
        /// <param name="selIdx">选择对象</param>
        protected override void OnDrawSilk(Graphics g, ItemDataSubGraphics curItem, ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
            // Column series draw no grid.
            return;
        }
        /// <summary>
        /// 绘制图例
        /// </summary>
        /// <param name="g">画布</param>
        /// <param name="curItem">数据</param>
        /// <param name="graphRect">区域</param>
        /// <param name="nextGraphPos">位置</param>
        protected override void OnDrawLegend(Graphics g, ItemDataSubGraphics curItem, Rectangle graphRect, ref Point nextGraphPos)
        {
            // The legend bar is half as wide as the legend cell is high. For example, a cell at
            // (10, 20) sized 40 by 16 gives a bar 8 wide and 12 high at X 26, Y 20.
            int lineWidth = (int)(graphRect.Height * 0.5f);
            int lineHeight = graphRect.Height - 4;
            int onY = graphRect.Top;
            // A baseline 4 pixels above the cell bottom runs across the full cell width, at Y 32
            // in the example.
            int botY = graphRect.Bottom - 4;
            Rectangle clRect = new Rectangle(graphRect.Left + (int)(graphRect.Width * 0.5f - lineWidth * 0.5f), onY, lineWidth, lineHeight);
            // Hidden series are drawn in the preset invisible colour.
            Color lineColor = curItem.Visible ? curItem.Color : PresetColors.InVisibleColor;
            using (SolidBrush sb = new SolidBrush(lineColor))
            {
                g.FillRectangle(sb, clRect);
            }
            // The outline uses the same colour at half alpha (128).
            using (Pen p = new Pen(Color.FromArgb(128, lineColor.R, lineColor.G, lineColor.B), 1.0f))
            {
                g.DrawRectangle(p, clRect);
            }
            using (Pen p = new Pen(lineColor, 1.0f))
            {
                g.DrawLine(p, new Point(graphRect.Left, botY), new Point(graphRect.Right, botY));
            }
            //下一个绘制的X
            nextGraphPos.X = graphRect.X;
            //下一个绘制的Y
            nextGraphPos.Y = graphRect.Y + graphRect.Height;
        }
    }
}
