/*
 * Keeps one ItemGraphicsDrawer for each EItemShowType and forwards styling and drawing calls to
 * the drawer registered for the requested show type. SetParams reaches only drawers registered at
 * the time it is called, so a drawer added afterwards keeps its own settings until SetParams runs
 * again. Draw, DrawSilk and DrawLegend do nothing when the show type has no entry or its entry is
 * null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NCharts
{
    public class ItemGraphicsDrawerMgr
    {
        /// <summary>
        /// Registering a second drawer for the same show type replaces the first. A null drawer is
        /// stored as well, and every later call for that type is then skipped.
        /// </summary>
        public void Reg(EItemShowType e, ItemGraphicsDrawer drawer)
        {
            this.m_dictDrawer[e] = drawer;
        }
        /// <summary>
        /// The same six values are passed to every non-null drawer, so all show types share one
        /// selection style, shadow colour and stroke width.
        /// </summary>
        public void SetParams(Color selFill, Color selStroke, Color fill, Color stroke, Color shadowColor, int strokeWidth)
        {
            foreach (var kvp in m_dictDrawer)
            {
                if (null != kvp.Value)
                    kvp.Value.Init(selFill, selStroke, fill, stroke, shadowColor, strokeWidth);
            }
        }
        public void Draw(EItemShowType e, Graphics g, ItemDataSubGraphics dataItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            if (m_dictDrawer.ContainsKey(e))
            {
                ItemGraphicsDrawer drawer = m_dictDrawer[e];
                if (null != drawer)
                    drawer.Draw(g, dataItem, canvasPts, canvasH, selIdx);
            }
        }
        public void DrawSilk(EItemShowType e, Graphics g, ItemDataSubGraphics dataItem,
            ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
            if (m_dictDrawer.ContainsKey(e))
            {
                ItemGraphicsDrawer drawer = m_dictDrawer[e];
                if (null != drawer)
                    drawer.DrawSilk(g, dataItem, sdHelperX, sdHelperY, selIdx);
            }
        }
        public void DrawLegend(EItemShowType e, Graphics g, ItemDataSubGraphics curItem, Rectangle graphRect, ref Point nextGraphPos)
        {
            if (m_dictDrawer.ContainsKey(e))
            {
                ItemGraphicsDrawer drawer = m_dictDrawer[e];
                if (null != drawer)
                    drawer.DrawLegend(g, curItem, graphRect, ref nextGraphPos);
            }
        }

        /// <summary>
        /// Keyed by show type, so each type maps to at most one drawer.
        /// </summary>
        private System.Collections.Generic.Dictionary<EItemShowType, ItemGraphicsDrawer> m_dictDrawer
            = new System.Collections.Generic.Dictionary<EItemShowType, ItemGraphicsDrawer>();
    }
}
