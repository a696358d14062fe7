/*
 * Draws a chart item whose extra info is a SplashFillsInfo, as three ItemGraphicsDrawer overrides.
 * OnDraw fills colored polygons cut out of the item's canvas point array. OnDrawSilk draws a color
 * key down the window's left edge, centered vertically, with a shadowed text label per entry.
 * OnDrawLegend draws two nested ellipses in the item color. When the item's AdditionalInfo is not
 * a SplashFillsInfo, the first two draw nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NCharts
{
    public class ItemGraphicsDrawSplashFill : ItemGraphicsDrawer
    {
        public ItemGraphicsDrawSplashFill()
        {
        }

        /// <summary>
        /// Layout of the color key: each block is 12x12 pixels and sits 2 pixels in from the
        /// window's left edge; labels are white over a dim gray shadow.
        /// </summary>
        int ColorBlockXOffset { get { return 2; } }
        int ColorBlockWidth { get { return 12; } }
        int ColorBlockHeight { get { return 12; } }
        Color SilkTextColor { get { return Color.White; } }
        Color SilkTextShadowColor { get { return Color.DimGray; } }

        protected override void OnDraw(Graphics g, ItemDataSubGraphics curItem, PointF[] canvasPts, int canvasH, int selIdx)
        {
            ItemSubDataInfo subInfo = curItem.AdditionalInfo;
            // The "as" cast gives null both for a missing info object and for any other info type,
            // and either case ends the draw.
            SplashFillsInfo sfInfo = subInfo as SplashFillsInfo;
            if (null == sfInfo)
                return ;

            SplashFill[] sfList = sfInfo.SplashFillsList;
            for (int i = 0; i < sfList.Length; i++)
            {
                SplashFill sf = sfList[i];
                // Runs with fewer than two points are skipped and give no polygon.
                if (sf.count < 2)
                    continue;

                PointF[] pts = new PointF[sf.count];
                // Each SplashFill names a contiguous run of canvasPts starting at idx with count
                // points, so idx 10 with count 4 copies canvasPts[10] through [13]; Array.Copy
                // throws if the run reaches past the array's end.
                Array.Copy(canvasPts, sf.idx, pts, 0, sf.count);
                using (Brush clrBrush = new SolidBrush(sf.color))
                {
                    g.FillPolygon(clrBrush, pts);
                }
            } // for
        }

        protected override void OnDrawSilk(Graphics g, ItemDataSubGraphics curItem, 
            ScaleDragHelper sdHelperX, ScaleDragHelper sdHelperY, int selIdx)
        {
            ItemSubDataInfo subInfo = curItem.AdditionalInfo;
            SplashFillsInfo sfInfo = subInfo as SplashFillsInfo;
            if (null == sfInfo)
                return;

            if (null != sfInfo.ColorInfoList)
            {
                // The key's total height is one block height per entry, so 5 entries give 60
                // pixels.
                int colorBlockTotalHeight = sfInfo.ColorInfoList.Length * ColorBlockHeight;
                int x = (int)sdHelperX.GetWndMinInCanvas() + ColorBlockXOffset;
                // Centers the key in the window: with window min 0, size 300 and total 60, y = 0 +
                // (300 - 60) * 0.5 = 120.
                int y = (int)(sdHelperY.GetWndMinInCanvas() + (sdHelperY.GetWndSize() - colorBlockTotalHeight) * 0.5f);
                Rectangle colorBlock = new Rectangle(x, y, ColorBlockWidth, ColorBlockHeight);
                for (int i = 0; i < sfInfo.ColorInfoList.Length; i++)
                {
                    SplashColorInfo info = sfInfo.ColorInfoList[i];

                    using (Brush curBrush = new SolidBrush(info.color))
                    {
                        // The first entry is an upward triangle, the last a downward triangle, and
                        // the rest are squares; with a single entry only the upward triangle is
                        // drawn, because the first-entry test runs first.
                        if (0 == i)
                        {
                            g.FillPolygon(curBrush, new Point[] { new Point(colorBlock.X + colorBlock.Width / 2, colorBlock.Top),
                        new Point(colorBlock.Left, colorBlock.Bottom),
                        new Point(colorBlock.Right, colorBlock.Bottom), });
                        }
                        else if (i == (sfInfo.ColorInfoList.Length - 1))
                        {
                             g.FillPolygon(curBrush, new Point[] { new Point(colorBlock.Right, colorBlock.Top),
                        new Point(colorBlock.Left, colorBlock.Top),
                        new Point(colorBlock.X + colorBlock.Width / 2, colorBlock.Bottom), });
                        }
                        else
                        {
                    g.FillRectangle(curBrush, colorBlock);
                        }
                    }

                    // The outline repeats the fill's shape choice in the same color.
                    using (Pen curPen = new Pen(info.color))
                    {
                        if (0 == i)
                        {
                            g.DrawPolygon(curPen, new Point[] { new Point(colorBlock.X + colorBlock.Width / 2, colorBlock.Top),
                        new Point(colorBlock.Left, colorBlock.Bottom),
                        new Point(colorBlock.Right, colorBlock.Bottom), });
                        }
                        else if (i == (sfInfo.ColorInfoList.Length - 1))
                        {
                            g.DrawPolygon(curPen, new Point[] { new Point(colorBlock.Right, colorBlock.Top),
                        new Point(colorBlock.Left, colorBlock.Top),
                        new Point(colorBlock.X + colorBlock.Width / 2, colorBlock.Bottom), });
                        }
                        else
                        {
                    g.DrawRectangle(curPen, colorBlock);
                }
                    } // using

                    // The label box starts 2 pixels right of the block and is three block widths
                    // wide (36 pixels) and one block high.
                    Rectangle textRect = new Rectangle(colorBlock.X + ColorBlockWidth + 2, colorBlock.Y, colorBlock.Width * 3, colorBlock.Height);

                    float textHeight = 8.0f;
                    using(StringFormat format = new StringFormat())
                    {
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        using (Font font = new Font("Arial", textHeight, FontStyle.Regular))
                        {
                            using (SolidBrush brush = new SolidBrush(SilkTextShadowColor))
                            {
                                // The shadow is drawn first, and the same text shifted up and left
                                // by one pixel is drawn over it in the text color.
                                g.DrawString(info.desc, font, brush, textRect, format);
                                brush.Color = SilkTextColor;
                                textRect.Offset(-1, -1);
                                g.DrawString(info.desc, font, brush, textRect, format);
                            }
                        }
                    }

                    // The next entry's block goes directly below this one.
                    colorBlock.Y += ColorBlockHeight;
                }
            }
        }

        protected override void OnDrawLegend(Graphics g, ItemDataSubGraphics curItem, Rectangle graphRect, ref Point nextGraphPos)
        {
            // Hidden items are drawn in the shared invisible gray instead of their own color.
            Color itemColor = curItem.Visible ? curItem.Color : PresetColors.InVisibleColor;
            using (Brush brush = new SolidBrush(Color.FromArgb(128, itemColor)))
            {
                Rectangle rcOuter = new Rectangle(graphRect.Location, graphRect.Size);
                // The outer ellipse is inset 10% per side at half alpha, the inner one 30% per
                // side at full alpha; a 20x20 rect gives a 16x16 outer and an 8x8 inner ellipse.
                rcOuter.Inflate(-(int)(graphRect.Width * 0.1f), -(int)(graphRect.Height * 0.1f));
                g.FillEllipse(brush, rcOuter);
            }
            using (Brush brush = new SolidBrush(Color.FromArgb(255, itemColor)))
            {
                Rectangle rcInner = new Rectangle(graphRect.Location, graphRect.Size);
                rcInner.Inflate(-(int)(graphRect.Width * 0.3f), -(int)(graphRect.Height * 0.3f));
                g.FillEllipse(brush, rcInner);
            }

            // The next legend graphic goes directly below this one, at the same X.
            nextGraphPos.X = graphRect.X;
            nextGraphPos.Y = graphRect.Y + graphRect.Height;
        }
    }
}
