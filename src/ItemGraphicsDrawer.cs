/*
 * Provides the base for item drawers: shared selection, fill, stroke and shadow settings, plus
 * three public entry points (Draw, DrawSilk, DrawLegend). Each entry point checks its arguments
 * and, when they pass, calls the matching abstract hook. Subclasses implement only the hooks and
 * can rely on non-null arguments there. Defaults are Gold and White for selection, LightSlateGray
 * fill, AliceBlue stroke, LightGray shadow, width 2 and a shadow offset of 1.5 on each axis.
 */
using System.Drawing;

namespace NCharts
{
    public abstract class ItemGraphicsDrawer
    {
        private Color m_selectionFillColor = Color.Gold;
        public Color SelectionFillColor { get { return m_selectionFillColor; } set { m_selectionFillColor = value; } }

        private Color m_selectionStrokeColor = Color.White;
        public Color SelectionStrokeColor { get { return m_selectionStrokeColor; } set { m_selectionStrokeColor = value; } }

        private Color m_fillColor = Color.LightSlateGray;
        public Color FillColor { get { return m_fillColor; } set { m_fillColor = value; } }

        private Color m_strokeColor = Color.AliceBlue;
        public Color StrokeColor { get { return m_strokeColor; } set { m_strokeColor = value; } }

        private Color m_shadowColor = Color.LightGray;
        public Color ShadowColor { get { return m_shadowColor; } set { m_shadowColor = value; } }

        private int m_strokeWidth = 2;
        public int StrokeWidth { get { return m_strokeWidth; } set { m_strokeWidth = value; } }

        private PointF m_shadowOffset = new PointF(1.5f, 1.5f);
        public PointF ShadowOffset {  get { return m_shadowOffset; } set { m_shadowOffset = value; } }

        /// <summary>
        /// Sets every style value except ShadowOffset, which keeps its own value.
        /// </summary>
        public void Init(Color selFill, Color selStroke, Color fill, Color stroke, Color shadowColor, int strokeWidth)
        {
            SelectionFillColor = selFill;
            SelectionStrokeColor = selStroke;
            FillColor = fill;
            StrokeColor = stroke;
            ShadowColor = shadowColor;
            StrokeWidth = strokeWidth;
        }

        /// <summary>
        /// Returns without drawing when the graphics, data or point array is null, or when there
        /// are no points, so OnDraw always gets at least one point.
        /// </summary>
        public void Draw(Graphics g, ItemDataSubGraphics dataItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            if (null == g || null == canvasPts || null == dataItem) return;
            if (0 == canvasPts.Length) return;

            OnDraw(g, dataItem, canvasPts, canvasH, selIdx);
        }
        protected abstract void OnDraw(Graphics g, ItemDataSubGraphics curItem, PointF[] canvasPts, int canvasH, int selIdx);

        /// <summary>
        /// Unlike Draw, this has no point array; both scale helpers must be non-null.
        /// </summary>
        public void DrawSilk(Graphics g, ItemDataSubGraphics dataItem, ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
            if (null == g || null == dataItem || null == sdHelperX || null == sdHelperY) return;
            OnDrawSilk(g, dataItem, sdHelperX, sdHelperY, selIdx);
        }
        protected abstract void OnDrawSilk(Graphics g, ItemDataSubGraphics curItem, ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx);

        /// <summary>
        /// nextGraphPos is passed by reference so the hook can advance it for the next legend
        /// entry; when g or curItem is null it stays unchanged.
        /// </summary>
        public void DrawLegend(Graphics g, ItemDataSubGraphics curItem, Rectangle graphRect, ref Point nextGraphPos)
        {
            if (null == g || null == curItem) return;
            OnDrawLegend(g, curItem, graphRect, ref nextGraphPos);
        }
        protected abstract void OnDrawLegend(Graphics g, ItemDataSubGraphics curItem, Rectangle graphRect, ref Point nextGraphPos);
    }
}
