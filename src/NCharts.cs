/*
 * Draws chart series and their legend symbols, and holds the data and menu-item types around them.
 * The line and curve drawers first draw a copy of the points shifted by ShadowOffset in
 * ShadowColor, then the series in the item colour, then a marker for each point. The selected
 * index gets SelectionFillColor. The labeled-line drawer cuts the canvas points into runs
 * described by LabeledLine entries and writes a rotated caption on each run. ItemDataBase
 * renumbers SeqId on add, insert and remove so it follows list order, and raises
 * ItemDataModifiedEvent after each change. NPropBtnMenuItemProvider hands out shared static menu
 * items whose clicks edit the clicked button's sub data and then call ReLayout on the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NCharts
{
    /// <summary>
    /// Draws a series as a straight polyline, solid or dashed, with a marker on every point.
    /// </summary>
    public class ItemGraphicsDrawLines : ItemGraphicsDrawer
    {
        public bool IsDash
        {
            get { return m_isDash; }
            set { m_isDash = value; }
        }
        private bool m_isDash = false;

        public ItemGraphicsDrawLines(bool isDash)
        {
            IsDash = isDash;
        }

        /// <summary>
        /// The polyline needs at least two points; a single point still gets its marker. DataPoints
        /// is read at the same index as canvasPts, so it must hold at least canvasPts.Length
        /// entries.
        /// </summary>
        protected override void OnDraw(Graphics g, ItemDataSubGraphics curItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            //阴影
            PointF[] ptsShadow = new PointF[canvasPts.Length];
            for (int i = 0; i < ptsShadow.Length; ++i)
            {
                // Each shadow point is its canvas point moved by ShadowOffset: with an offset of
                // (2,2), a point at (10,20) has its shadow at (12,22).
                ptsShadow[i].X = canvasPts[i].X + ShadowOffset.X;
                ptsShadow[i].Y = canvasPts[i].Y + ShadowOffset.Y;
            }
            if (2 <= canvasPts.Length)
            {
                // A single pen serves both passes. The dash style is set before the shadow so both
                // passes match, and the shadow goes first so the series is drawn over it.
                using (Pen penStroke = new Pen(ShadowColor, StrokeWidth))
                {
                    if (IsDash) penStroke.DashStyle = DashStyle.Dash;
                    g.DrawLines(penStroke, ptsShadow);
                    penStroke.Color = curItem.Color;
                    g.DrawLines(penStroke, canvasPts);
                }
            }

            ItemDataPt[] dta = curItem.DataPoints;
            // Markers are drawn after the lines so they sit on top of them.
            for (int i = 0; i < canvasPts.Length; ++i)
            {
                ItemDataPt curDt = dta[i];
                EItemPointType shapeType = curDt.shape;
                int size = curDt.size;
                Color ptLightedColor = curDt.color;

                // A selIdx matching no index, such as -1, leaves every point in its own colour.
                Color fill = (selIdx == i ? SelectionFillColor : ptLightedColor);
                bool bSelected = (selIdx == i);
                DrawingFuncs.DrawPt(g, shapeType, canvasPts[i], size, fill, bSelected, SelectionStrokeColor, StrokeWidth);
            }
        }

        protected override void OnDrawSilk(Graphics g, ItemDataSubGraphics curItem, ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
        }

        protected override void OnDrawLegend(Graphics g, ItemDataSubGraphics curItem,
            Rectangle graphRect, ref Point nextGraphPos)
        {
            // A hidden item's legend uses PresetColors.InVisibleColor instead of its own colour.
            Color clr = (curItem.Visible ? curItem.Color : PresetColors.InVisibleColor);
            PointF[] canvasPts = GetLegendLinePts(graphRect);
            using (Pen pen = new Pen(clr, 1))
            {
                if (IsDash) pen.DashStyle = DashStyle.Dash;
                g.DrawLines(pen, canvasPts);
            }
            // The next legend symbol is placed directly below this one, at the same left edge.
            nextGraphPos.X = graphRect.X;
            nextGraphPos.Y = graphRect.Y + graphRect.Height;
        }
        /// <summary>
        /// Builds a seven-point zigzag for the legend. For a 60x16 rect at (0,0), the rect shrinks
        /// to y 3 and height 10, so yAxis is 8 and xSpan is 10. That gives x = 0,10,...,60 and y =
        /// 8,8,3,8,13,8,8.
        /// </summary>
        private PointF[] GetLegendLinePts(Rectangle rect)
        {
            rect.Inflate(new Size(0, -3));
            int yAxis = rect.Y + (int)(rect.Height * 0.5);
            // Adding 0.5 before the int cast rounds the sixth of the width to the nearest pixel.
            int xSpan = (int)(rect.Width / 6.0 + 0.5);

            PointF[] pts = new PointF[7];
            pts[0].X = rect.Left; pts[0].Y = yAxis;
            pts[1].X = pts[0].X + xSpan; pts[1].Y = yAxis;
            pts[2].X = pts[1].X + xSpan; pts[2].Y = rect.Top;
            pts[3].X = pts[2].X + xSpan; pts[3].Y = yAxis;
            pts[4].X = pts[3].X + xSpan; pts[4].Y = rect.Bottom;
            pts[5].X = pts[4].X + xSpan; pts[5].Y = yAxis;
            pts[6].X = pts[5].X + xSpan; pts[6].Y = yAxis;

            return pts;
        }
    }

    /// <summary>
    /// Describes one run inside an item's canvas point array, covering count points from index idx,
    /// with its own colour, width, dash, curve and caption settings.
    /// </summary>
    public class LabeledLine
    {
        /// <summary>
        /// idx + count must not exceed the canvas point count, since Array.Copy throws past the end
        /// of the source.
        /// </summary>
        public int idx = 0;
        public int count = 0;
        public string label = "";
        public Color color = Color.Orange;
        public Color labelColor = Color.White;
        public float lineWidth = 1;
        public bool labelShadowed = false;
        public bool IsDash = false;
        public bool IsCurved = false;
    }
    /// <summary>
    /// Empty base type, so an item's AdditionalInfo can carry drawer-specific data such as
    /// LabeledLinesInfo.
    /// </summary>
    public abstract class ItemSubDataInfo
    {
    }
    public class LabeledLinesInfo : ItemSubDataInfo
    {
        private LabeledLine[] m_lineInfoList;

        public LabeledLine[] LineInfoList
        {
            get { return m_lineInfoList; }
            set { m_lineInfoList = value; }
        }
    }
    /// <summary>
    /// A caption collected during the line pass and written afterwards, so later lines do not cover
    /// it.
    /// </summary>
    class LabelToBeDraw
    {
        public string text;
        public PointF pos;
        public float rot;
        public Color color;
        public bool bShadowed = false;
        public LabelToBeDraw(string t, PointF p, float r, Color c, bool bShad)
        {
            text = t; pos = p; rot = r; color = c; bShadowed = bShad;
        }
    }
    /// <summary>
    /// Draws several styled runs out of one item's points, each with a caption. The item colour and
    /// point markers are not used here.
    /// </summary>
    public class ItemGraphicsDrawLabeledLines : ItemGraphicsDrawer
    {
        protected override void OnDraw(Graphics g, ItemDataSubGraphics curItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            ItemSubDataInfo info = curItem.AdditionalInfo;
            LabeledLinesInfo linesInfo = info as LabeledLinesInfo;
            // An item without LabeledLinesInfo draws nothing.
            if (null == linesInfo) return;

            //阴影
            PointF[] ptsShadow = new PointF[canvasPts.Length];
            // The shadow is computed once for all points, and each run takes its slice at the same
            // indices.
            for (int i = 0; i < ptsShadow.Length; ++i)
            {
                ptsShadow[i].X = canvasPts[i].X + ShadowOffset.X;
                ptsShadow[i].Y = canvasPts[i].Y + ShadowOffset.Y;
            }

            List<LabelToBeDraw> lsLabel = new List<LabelToBeDraw>();
            foreach (LabeledLine line in linesInfo.LineInfoList)
            {
                // A run of fewer than two points is skipped entirely, caption included.
                if (2 <= line.count)
                {
                    PointF[] tmpPts = new PointF[line.count];
                    Array.Copy(canvasPts, line.idx, tmpPts, 0, line.count);

                    PointF[] tmpPtsShadow = new PointF[line.count];
                    Array.Copy(ptsShadow, line.idx, tmpPtsShadow, 0, line.count);

                    // The shadow copy is drawn first in the shadow colour, then the pen is
                    // recoloured for the line itself.
                    using (Pen penStroke = new Pen(ShadowColor, StrokeWidth))
                    {
                        if (line.IsDash) penStroke.DashStyle = DashStyle.Dash;
                        // Curved runs use DrawCurve, a cardinal spline through the points; others
                        // use straight segments.
                        if (line.IsCurved)
                        {
                            g.DrawCurve(penStroke, tmpPtsShadow);
                            penStroke.Color = line.color;
                            // The shadow uses the shared StrokeWidth, while the line itself uses
                            // the run's own width.
                            penStroke.Width = line.lineWidth;
                            g.DrawCurve(penStroke, tmpPts);
                        }
                        else
                        {
                            g.DrawLines(penStroke, tmpPtsShadow);
                            penStroke.Color = line.color;
                            penStroke.Width = line.lineWidth;
                            g.DrawLines(penStroke, tmpPts);
                        }
                    }

                    //label
                    int mid = (line.count / 2) - 1;
                    PointF a = tmpPts[mid], b = tmpPts[mid + 1];
                    PointF labelPos = new PointF((a.X + b.X) * 0.5F, (a.Y + b.Y) * 0.5F);
                    Color clrLabel = line.labelColor;
                    // The caption lies along its segment; a segment running right to left is
                    // taken the other way round, so the angle stays within -90 to 90 degrees and
                    // the caption upright.
                    float dx = b.X - a.X, dy = b.Y - a.Y;
                    if (dx < 0) { dx = -dx; dy = -dy; }
                    // Example: a segment with dx = -10 and dy = 5 is flipped to dx 10, dy -5, so
                    // Atan2 gives about -26.6 degrees. A vertical segment gives plus or minus 90.
                    float rot = (float)(Math.Atan2(dy, dx) * 180 / Math.PI);

                    lsLabel.Add(new LabelToBeDraw(line.label, labelPos, rot, clrLabel, line.labelShadowed));
                }
            }

            foreach (var label in lsLabel)
            {
                float height = 10;
                // A 200x15 box offset by (-100,-7) so that, after the translation, the centred
                // text straddles the caption point horizontally.
                Rectangle rect = new Rectangle(0, 0, 200, (int)height + 5);
                rect.Offset(-rect.Width / 2, -rect.Height / 2);

                StringFormat strFmt = new StringFormat();
                strFmt.Alignment = StringAlignment.Center;
                using (Font fnt = new Font("Arial", height))
                using (SolidBrush brush = new SolidBrush(Color.DimGray))
                {
                    GraphicsState state = null;
                    // The shadow copy is written in DimGray one pixel right and down. Its
                    // transform is restored before the real caption is drawn.
                    if (label.bShadowed)
                    {
                        state = g.Save();
                        g.TranslateTransform(label.pos.X + 1, label.pos.Y + 1);
                        g.RotateTransform(label.rot);
                        g.DrawString(label.text, fnt, brush, rect, strFmt);
                        g.Restore(state);
                    }

                    brush.Color = label.color;
                    state = g.Save();
                    // Translating first and rotating second turns the text about the caption
                    // point, not about the canvas origin.
                    g.TranslateTransform(label.pos.X, label.pos.Y);
                    g.RotateTransform(label.rot);
                    g.DrawString(label.text, fnt, brush, rect, strFmt);
                    g.Restore(state);
                }
                strFmt.Dispose();
            }
        }

        protected override void OnDrawSilk(Graphics g, ItemDataSubGraphics curItem, ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
        }

        /// <summary>
        /// The legend is two concentric ellipses: a solid inner one inset 30% per side, and a
        /// dashed outer one inset 10%. For a 40x20 rect these come to 16x8 and 32x16.
        /// </summary>
        protected override void OnDrawLegend(Graphics g, ItemDataSubGraphics curItem,
            Rectangle graphRect, ref Point nextGraphPos)
        {
            Color clr = (curItem.Visible ? curItem.Color : PresetColors.InVisibleColor);
            using (Pen pen = new Pen(clr, 1))
            {
                Rectangle rect = new Rectangle(graphRect.Location, graphRect.Size);
                rect.Inflate(-(int)(graphRect.Width * 0.3f), -(int)(graphRect.Height * 0.3f));
                g.DrawEllipse(pen, rect);

                pen.DashStyle = DashStyle.Dash;
                Rectangle rect2 = new Rectangle(graphRect.Location, graphRect.Size);
                rect2.Inflate(-(int)(graphRect.Width * 0.1f), -(int)(graphRect.Height * 0.1f));
                g.DrawEllipse(pen, rect2);
            }
            nextGraphPos.X = graphRect.X;
            nextGraphPos.Y = graphRect.Y + graphRect.Height;
        }
    }

    /// <summary>
    /// Draws a series as a smooth cardinal spline through its points, solid or dashed, with a
    /// marker on every point.
    /// </summary>
    public class ItemGraphicsDrawCurves : ItemGraphicsDrawer
    {
        private bool m_isDash;

        public bool IsDash
        {
            get { return m_isDash; }
            set { m_isDash = value; }
        }

        public ItemGraphicsDrawCurves(bool isDash)
        {
            IsDash = isDash;
        }

        protected override void OnDraw(Graphics g, ItemDataSubGraphics curItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            //阴影
            PointF[] ptsShadow = new PointF[canvasPts.Length];
            for (int i = 0; i < ptsShadow.Length; ++i)
            {
                ptsShadow[i].X = canvasPts[i].X + ShadowOffset.X;
                ptsShadow[i].Y = canvasPts[i].Y + ShadowOffset.Y;
            }
            // DrawCurve also needs at least two points; a single point still gets its marker.
            if (2 <= canvasPts.Length)
            {
                using (Pen penStroke = new Pen(ShadowColor, StrokeWidth))
                {
                    if (IsDash) penStroke.DashStyle = DashStyle.Dash;
                    g.DrawCurve(penStroke, ptsShadow);
                    penStroke.Color = curItem.Color;
                    g.DrawCurve(penStroke, canvasPts);
                }
            }

            // DataPoints is read by the canvas index, so it needs at least as many entries as
            // canvasPts.
            ItemDataPt[] dta = curItem.DataPoints;
            for (int i = 0; i < canvasPts.Length; ++i)
            {
                ItemDataPt curDt = dta[i];
                EItemPointType shapeType = curDt.shape;
                int size = curDt.size;
                Color ptLightedColor = curDt.color;

                Color fill = (selIdx == i ? SelectionFillColor : ptLightedColor);
                bool bSelected = (selIdx == i);
                DrawingFuncs.DrawPt(g, shapeType, canvasPts[i], size, fill, bSelected, SelectionStrokeColor, StrokeWidth);
            }
        }

        protected override void OnDrawSilk(Graphics g, ItemDataSubGraphics curItem, ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
        }

        /// <summary>
        /// The legend is an S shape made from two half ellipses, each half the rect wide and 3
        /// pixels shorter than it. The left arc sweeps 180 to 360 degrees (its top half) and the
        /// right arc sweeps 0 to 180 degrees (its bottom half).
        /// </summary>
        protected override void OnDrawLegend(Graphics g, ItemDataSubGraphics curItem,
            Rectangle graphRect, ref Point nextGraphPos)
        {
            Color clr = (curItem.Visible ? curItem.Color : PresetColors.InVisibleColor);
            using (Pen pen = new Pen(clr, 1))
            {
                if (IsDash) pen.DashStyle = DashStyle.Dash;
                int width = (int)(graphRect.Width * 0.5);
                g.DrawArc(pen, graphRect.Left, graphRect.Top, width, graphRect.Height - 3, 180, 180);
                g.DrawArc(pen, graphRect.Left + width, graphRect.Top, width, graphRect.Height - 3, 0, 180);
            }
            nextGraphPos.X = graphRect.X;
            nextGraphPos.Y = graphRect.Y + graphRect.Height;
        }
        /// <summary>
        /// Five points alternating middle, top, middle, bottom, middle, a quarter of the width
        /// apart. For a 40x16 rect: x = 0,10,20,30,40 and y = 8,3,8,13,8.
        /// </summary>
        private PointF[] GetLegendCurvePts(Rectangle rect)
        {
            rect.Inflate(new Size(0, -3));
            int yAxis = rect.Y + (int)(rect.Height * 0.5);
            int xSpan = (int)(rect.Width / 4.0 + 0.5);

            PointF[] pts = new PointF[5];
            pts[0].X = rect.Left; pts[0].Y = yAxis;
            pts[1].X = pts[0].X + xSpan; pts[1].Y = rect.Top;
            pts[2].X = pts[1].X + xSpan; pts[2].Y = yAxis;
            pts[3].X = pts[2].X + xSpan; pts[3].Y = rect.Bottom;
            pts[4].X = pts[3].X + xSpan; pts[4].Y = yAxis;

            return pts;
        }
    }

    public abstract class ItemDataBase
    {
        /// <summary>
        /// Raised with the item as argument after add, insert, remove and clear. SortSubData and
        /// direct list edits do not raise it.
        /// </summary>
        public event ItemDataModified ItemDataModifiedEvent;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public List<ItemSubDataBase> SubDataList
        {
            get { return m_subDataList; }
        }

        private string m_Name = "Item Name";
        /// <summary>
        /// Protected so subclasses can fill the list directly. Entries added that way get no SeqId,
        /// hook or event.
        /// </summary>
        protected List<ItemSubDataBase> m_subDataList = new List<ItemSubDataBase>();

        public ItemDataBase()
        {
        }

        /// <summary>
        /// The new entry takes the current count as its SeqId, so with three entries it gets 3. The
        /// subclass hook runs before the event.
        /// </summary>
        public void AddSubData(ItemSubDataBase dataItem)
        {
            if (null == dataItem) return;

            dataItem.SeqId = m_subDataList.Count;
            m_subDataList.Add(dataItem);
            OnSubDataAdded(dataItem);
            NotifyDataModified();
        }
        /// <summary>
        /// A seqId at or past the end appends; a negative one is clamped to 0. Example: with SeqIds
        /// 0,1,2, inserting at 1 raises the old 1 and 2 to 2 and 3, and the new entry takes 1 at
        /// position 1.
        /// </summary>
        public void InsertSubData(int seqId, ItemSubDataBase dataItem)
        {
            if (null == dataItem) return;

            if (seqId >= m_subDataList.Count)
            {
                AddSubData(dataItem);
            }
            else
            {
                if (seqId < 0) seqId = 0;
                // The list is kept in ascending SeqId order: the new entry goes at position seqId
                // and every entry from there on is raised by one to make room.
                int idx = seqId;
                for (int i = idx; i < m_subDataList.Count; ++i)
                {
                    m_subDataList[i].SeqId += 1;
                }

                dataItem.SeqId = seqId;
                m_subDataList.Insert(idx, dataItem);
                OnSubDataInserted(idx, dataItem);
                NotifyDataModified();
            }
        }
        public void RemoveSubData(ItemSubDataBase dataItem)
        {
            if (null == dataItem) return;

            int seqId = dataItem.SeqId;
            m_subDataList.Remove(dataItem);
            // Every entry numbered above the removed one moves down by one: removing SeqId 1 from
            // 0,1,2,3 leaves 0,1,2.
            for (int i = 0; i < m_subDataList.Count; ++i)   // reorder
            {
                if (m_subDataList[i].SeqId > seqId)
                    m_subDataList[i].SeqId -= 1;
            }
            OnSubDataRemoved(dataItem);
            NotifyDataModified();
        }
        public void ClearSubData()
        {
            // OnSubDataRemoved is not called for the cleared entries; only the modified event is
            // raised.
            m_subDataList.Clear();
            NotifyDataModified();
        }
        public void SortSubData()
        {
            // Orders the list with the ItemSubDataSeqIdcp comparer. Nothing is renumbered and no
            // event is raised.
            m_subDataList.Sort(new ItemSubDataSeqIdcp());
        }

        /// <summary>
        /// Hooks run after the list has changed and before ItemDataModifiedEvent is raised.
        /// </summary>
        protected virtual void OnSubDataAdded(ItemSubDataBase dataItem)
        {
        }
        protected virtual void OnSubDataInserted(int idx, ItemSubDataBase dataItem)
        {
        }
        protected virtual void OnSubDataRemoved(ItemSubDataBase dataItem)
        {
        }
        protected void NotifyDataModified()
        {
            if (null != ItemDataModifiedEvent)
            {
                ItemDataModifiedEvent(this);
            }
        }
    }

    /// <summary>
    /// Holds a chart title with read-only text fields and editable font settings.
    /// </summary>
    public class ItemDataTitle : ItemDataBase
    {
        #region external info
        private string m_title;
        public string Title { get { return m_title; } }
        private string m_dateSt;
        public string DateSt { get { return m_dateSt; } }
        private string m_dateEnd;
        public string DateEnd { get { return m_dateEnd; } }
        private string m_model;
        public string Model { get { return m_model; } }
        private string m_modelRun;
        public string ModelRun { get { return m_modelRun; } }
        #endregion

        #region internal properties
        public int TitleFontSize
        {
            get { return m_titleFontSize; }
            set { m_titleFontSize = value; }
        }
        public string TitleFont
        {
            get { return m_titleFont; }
            set { m_titleFont = value; }
        }
        public bool TitleBold
        {
            get { return m_titleBold; }
            set { m_titleBold = value; }
        }
        public Color TitleColor
        {
            get { return m_titleColor; }
            set { m_titleColor = value; }
        }
        private int m_titleFontSize = 12;
        private string m_titleFont = "Arial";
        private bool m_titleBold = true;
        /// <summary>
        /// Opaque dark grey.
        /// </summary>
        private Color m_titleColor = Color.FromArgb(0xFF, 0x14, 0x14, 0x14);
        #endregion

        public ItemDataTitle()
        {
            // The single title sub-entry is added straight to the list, bypassing AddSubData, so
            // no SeqId is assigned and no event is raised.
            m_subDataList.Add(new ItemDataSubTitle());
        }
        /// <summary>
        /// All five text fields are replaced together. No modified event is raised.
        /// </summary>
        public void SetTitle(string title, string dateSt, string dateEnd, string model, string modelRun)
        {
            m_title = title;
            m_dateSt = dateSt;
            m_dateEnd = dateEnd;
            m_model = model;
            m_modelRun = modelRun;
        }
    }

    // static, used to provide menu items for items.
    public class NPropBtnMenuItemProvider
    {
        #region PickColor
        /// <summary>
        /// One shared instance created with the type, so every caller receives the same object and
        /// handler list.
        /// </summary>
        private static PropBtnMenuItem propBtnPickColor = new PropBtnMenuItem(
            "选择颜色", IconResHelper.GetResIcon(PropBtnPickColorImgStr), 0,
            PropBtnMenuItemPre_PickColor, PropBtnMenuItemClick_PickColor, null);
        private static string PropBtnPickColorImgStr
        {
            get { return "MenuItem_PickColor.png"; }
        }
        public static PropBtnMenuItem GetPickColorMenuItem(int idx, ExternClickPropBtnMenuHandler externMenuHandler)
        {
            // The handler is taken off before it is added, so asking again with the same handler
            // leaves it subscribed once; Idx keeps only the last value.
            propBtnPickColor.ExternClickPropBtnMenuEvent -= externMenuHandler;
            propBtnPickColor.ExternClickPropBtnMenuEvent += externMenuHandler;
            // Idx keeps only the value from the last call.
            propBtnPickColor.Idx = idx;
            return propBtnPickColor;
        }
        private static void PropBtnMenuItemPre_PickColor(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
        }
        private static void PropBtnMenuItemClick_PickColor(PropBtnMenuItem menuBtn, ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
            // The dialog opens at the sub data's current colour; the colour read back is written
            // to the sub data before the control is relaid out.
            if (null != ctrl && null != area && null != btn)
            {
                ColorDialog dlg = new ColorDialog();
                dlg.AllowFullOpen = true;
                dlg.Color = btn.SubData.Color;
                dlg.ShowDialog();
                btn.SubData.Color = dlg.Color;
                dlg.Dispose();
                ctrl.ReLayout();
            }
        }
        #endregion
        #region Hide
        private static PropBtnMenuItem propBtnHide = new PropBtnMenuItem(
            "隐藏", IconResHelper.GetResIcon(PropBtnHideImgStr), 0,
            PropBtnMenuItemPre_Hide, PropBtnMenuItemClick_Hide, null);
        private static string PropBtnHideImgStr
        {
            get { return "MenuItem_Visible.png"; }
        }
        /// <summary>
        /// Like the colour item, every caller shares one instance, and only the last idx is kept.
        /// </summary>
        public static PropBtnMenuItem GetHideMenuItem(int idx, ExternClickPropBtnMenuHandler externMenuHandler)
        {
            propBtnHide.ExternClickPropBtnMenuEvent -= externMenuHandler;
            propBtnHide.ExternClickPropBtnMenuEvent += externMenuHandler;
            propBtnHide.Idx = idx;
            return propBtnHide;
        }
        private static void PropBtnMenuItemPre_Hide(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
            // The shared item's caption and check mark follow the current sub data: a visible
            // entry shows 隐藏 (hide), checked, and a hidden one shows 显示 (show), unchecked.
            if (btn.SubData.Visible)
            {
                propBtnHide.Text = "隐藏";
                propBtnHide.Checked = true;
            }
            else
            {
                propBtnHide.Text = "显示";
                propBtnHide.Checked = false;
            }
        }
        private static void PropBtnMenuItemClick_Hide(PropBtnMenuItem menuBtn, ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
            if (null != menuBtn && null != ctrl && null != area && null != btn)
            {
                // Flips visibility, then relays out the control so the change is drawn.
                btn.SubData.Visible = !btn.SubData.Visible;
                ctrl.ReLayout();
            }
        }
        #endregion
        #region Delete
        private static PropBtnMenuItem propBtnDelete = new PropBtnMenuItem(
            "删除", IconResHelper.GetResIcon(PropBtnDeleteImgStr), 0,
            PropBtnMenuItemPre_Delete, PropBtnMenuItemClick_Delete, null);
        private static string PropBtnDeleteImgStr
        {
            get { return "MenuItem_Delete.png"; }
        }
        public static PropBtnMenuItem GetDeleteMenuItem(int idx, ExternClickPropBtnMenuHandler externMenuHandler)
        {
            propBtnDelete.ExternClickPropBtnMenuEvent -= externMenuHandler;
            propBtnDelete.ExternClickPropBtnMenuEvent += externMenuHandler;
            propBtnDelete.Idx = idx;
            return propBtnDelete;
        }
        private static void PropBtnMenuItemPre_Delete(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
        }
        private static void PropBtnMenuItemClick_Delete(PropBtnMenuItem menuBtn, ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
            if (null != menuBtn && null != ctrl && null != area && null != btn)
            {
                // Removal goes through ItemDataBase.RemoveSubData, so the remaining SeqIds close
                // the gap and the modified event fires before the relayout.
                ctrl.ItemData.RemoveSubData(btn.SubData);
                ctrl.ReLayout();
            }
        }
        #endregion
        #region NPropBtnMenuItemColor
        /// <summary>
        /// Unlike the other items, a new colour item is built on every call, with the handler
        /// passed to its constructor.
        /// </summary>
        public static PropBtnMenuItem GenColorMenuItem(Color color, string text, int idx, ExternClickPropBtnMenuHandler externMenuHandler)
        {
            return new NPropBtnMenuItemColor(color, text, idx,
                PropBtnMenuItemPre_Color, PropBtnMenuItemClick_Color, externMenuHandler);
        }
        private static void PropBtnMenuItemPre_Color(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
        }
        private static void PropBtnMenuItemClick_Color(PropBtnMenuItem menuBtn, ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
            // The colour comes from the clicked item itself, so a menu item of any other type
            // changes nothing.
            NPropBtnMenuItemColor item = menuBtn as NPropBtnMenuItemColor;
            if (null != ctrl && null != area && null != btn && null != item)
            {
                btn.SubData.Color = item.BtnColor;
                ctrl.ReLayout();
            }
        }
        #endregion

    }
}
