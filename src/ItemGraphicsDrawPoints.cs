/*
 * Draws a series as separate point markers, each canvas point using its data point's own shape,
 * size and color, with the selected index filled in the selection color and stroked. The silk pass
 * draws nothing. The legend draws one half-transparent marker shaped like the series' first data
 * point, then moves the next legend position below its rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NCharts
{
    //Point decorator
    public class ItemGraphicsDrawPoints : ItemGraphicsDrawer
    {
        #region ================ Constructors
        public ItemGraphicsDrawPoints()
            : base()
        { }
        #endregion
        #region Implementions
        //绘制
        protected override void OnDraw(Graphics g, ItemDataSubGraphics curItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            // canvasPts and DataPoints are indexed together, and the loop runs over canvasPts, so
            // DataPoints must hold at least as many entries.
            ItemDataPt[] dataPts = curItem.DataPoints;
            for (int i = 0; i < canvasPts.Length; ++i)
            {
                ItemDataPt ptD = dataPts[i];
                EItemPointType shapeType = ptD.shape;
                int size = ptD.size;
                Color color = ptD.color;
                // Only the point at selIdx gets the selection fill and a stroke; a selIdx outside
                // the array, such as -1, leaves every point in its own color with no stroke.
                Color fillColor = (selIdx == i ? SelectionFillColor : color);
                bool bStroke = (selIdx == i);
                DrawingFuncs.DrawPt(g, shapeType, canvasPts[i], size, fillColor, bStroke, SelectionStrokeColor, StrokeWidth);

            }
        }
        protected override void OnDrawSilk(Graphics g, ItemDataSubGraphics curItem
            , ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
            //do nothing
        }
        //绘制注释
        protected override void OnDrawLegend(Graphics g, ItemDataSubGraphics curItem,
            Rectangle graphRect, ref Point nextGraphPos)
        {

            // Fallback marker for a series with no data points: a size-5 circle in the series
            // color.
            ItemDataPt pt = new ItemDataPt(new PointF(0, 0), 5, EItemPointType.eCycle, curItem.Color, "", null);
            if (null != curItem.DataPoints)
            {
                if (curItem.DataPoints.Length > 0)
                {
                    pt = curItem.DataPoints[0];
                }
            }
            // Center of graphRect, raised by 2 pixels; e.g. a 40x20 rect at (10,100) gives center
            // (30,108) and size 20*0.5-4 = 6.
            PointF centerPt = new PointF(graphRect.X + (int)(graphRect.Width * 0.5f),
                graphRect.Y + (int)(graphRect.Height * 0.5f) - 2);
            int size = (int)(graphRect.Height * 0.5f) - 4;

            Color showColor = curItem.Visible ? curItem.Color : PresetColors.InVisibleColor;
            // Alpha 128 makes the fill half transparent while the outline keeps the opaque
            // showColor.
            Color fillColor = System.Drawing.Color.FromArgb(128, showColor.R, showColor.G, showColor.B);
            int strokeWidth = 1;

            // Shapes other than these four draw nothing, but the legend position below still
            // advances.
            switch (pt.shape)
            {
                case EItemPointType.eRect:
                    DrawingFuncs.DrawPtFilledRect(g, centerPt, size, showColor, true, fillColor, strokeWidth);
                    break;
                case EItemPointType.eCycle:
                    DrawingFuncs.DrawPtFilledCycle(g, centerPt, size, showColor, true, fillColor, strokeWidth);
                    break;
                case EItemPointType.eTriangle:
                    DrawingFuncs.DrawPtFilledTriangle(g, centerPt, size, showColor, true, fillColor, strokeWidth);
                    break;
                case EItemPointType.eDiamond:
                    DrawingFuncs.DrawPtFilledDiamond(g, centerPt, size, showColor, true, fillColor, strokeWidth);
                    break;
            }
            // The next legend entry starts at the left edge directly under this one.
            nextGraphPos.X = graphRect.X;
            nextGraphPos.Y = graphRect.Y + graphRect.Height;
        }
        #endregion
    }

}
