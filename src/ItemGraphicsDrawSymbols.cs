/*
 * Draws a data series as weather-style symbols. For each point, the symbol's type selects a
 * drawing call on surface (weather, cloud amount, wind or wind vane) or text output, placed at the
 * point's canvas position in the point's colour. The legend shows one sample glyph of the type
 * used by the first data point, drawn with fixed arguments in the series colour. No grid is drawn
 * for this series type.
 */
using System;
using System.Drawing;
using MicapsSurfaceSymbol;
using System.Drawing.Drawing2D;

namespace NCharts
{
    /// <summary>
    /// 图形绘制符号
    /// </summary>
    public class ItemGraphicsDrawSymbols : ItemGraphicsDrawer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemGraphicsDrawSymbols()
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
            // Points and canvas positions are paired by index, so canvasPts must not be longer
            // than DataPoints.
            ItemDataPt[] dataPt = dataItem.DataPoints;
            // 遍历点信息
            for (int i = 0; i < canvasPts.Length; i++)
            {
                // 获取原始的数据
                ItemDataPt item = dataPt[i];
                // 填充颜色
                Color fillColor = item.color;
                // 获取符号
                SymbolBase sb = item.symbolData;
                // 画布信息
                PointF canvasPt = canvasPts[i];

                
                // Each case casts to the matching symbol class and draws nothing if the object is
                // of another class.
                switch (sb.Type)
                { 
                    // 天气
                    case ESymbolType.eWeather:
                        SymbolWeather sw = sb as SymbolWeather;
                        if (null != sw)
                        {
                        // The symbol's id, line width and stroke are passed through unchanged,
                        // with the point colour as fill.
                        surface.DrawWeather(g, canvasPt.X, canvasPt.Y, sw.Id, sw.Lb, fillColor, sb.Stroke);
                        }
                        break;
                    // 云雨
                        
                    case ESymbolType.eCloudAmount:
                        SymbolCloud sc = sb as SymbolCloud;
                        if (null != sc)
                        {
                        surface.DrawCloudAmount(g, canvasPt.X, canvasPt.Y, sc.Id, sc.Lb, fillColor, sb.Stroke);
                        }
                        break;
                    //风
                        
                    case ESymbolType.eWind:
                        SymbolWind wind = sb as SymbolWind;
                        if (null != wind)
                        {
                        // Wind takes the canvas point itself rather than separate X and Y values,
                        // plus speed and angle.
                        surface.DrawWindXY(g, canvasPt, wind.Speed, wind.Angle, wind.Lb, fillColor, sb.Stroke,0);
                        }
                        break;
                    //风杆
                    case ESymbolType.eWindVane:
                        SymbolWindVane swv = sb as SymbolWindVane;
                        if (null != swv)
                        {
                            // The wind vane takes speed, angle and arrow length but no stroke
                            // argument.
                            surface.DrawWindArrow(g, canvasPt, swv.Speed, swv.Angle, swv.Bl, fillColor);
                        }
                        
                        break;
                    // 标识文字
                case ESymbolType.eText:
                    SymbolText text = sb as SymbolText;
                    if (null != text)
                    {
                        //创建字体样式
                        using (Font f = new Font(text.FontType, text.FontSize, text.FontStyle))
                        //创建画刷
                        using (SolidBrush brush = new SolidBrush(fillColor))
                        {
                            //新建方框
                            int w = 300, halfW = (int)(w * 0.5f);
                            // The text box is a fixed 300 pixels wide and FontSize + 5 high,
                            // centred on the point and then shifted by the symbol's offset. For
                            // example, FontSize 12 at (200, 100) gives a 300 by 17 box at (50, 92)
                            // before the offset.
                            int h = text.FontSize + 5, halfH = (int)(h * 0.5f);
                            //构造文字方框
                            Rectangle rect = new Rectangle((int)canvasPt.X - halfW, (int)canvasPt.Y - halfH, w, h);
                            //设置偏移
                            rect.Offset(text.Offset);
                            //字体对齐方式
                            StringFormat sf = new StringFormat();
                            // Only horizontal centring is set, so the text starts at the top of
                            // the box.
                            sf.Alignment = StringAlignment.Center;
                            //绘制文字
                            g.DrawString(text.Text, f, brush, rect, sf);
                            // The format is disposed by hand after drawing, while the font and
                            // brush are released by their using blocks.
                            sf.Dispose();
                        }
                    }
                    break;
                }
            }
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
            // Symbol series draw no grid.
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

            //符号
            SymbolBase sb;
            // A weather symbol is used for the legend when the series has no points, so a glyph is
            // still drawn.
            SymbolWeather fallback=new SymbolWeather();
            fallback.Id = 8;
           sb=fallback;

            if (null != curItem.DataPoints)
            {
                if (curItem.DataPoints.Length > 0)
                {
                    // Only the first point's symbol decides the legend glyph, even if later points
                    // use other types.
                    sb = curItem.DataPoints[0].symbolData;
                }
            }

            
            //缩放因子
            float wScale =1.0f;
            //中点坐标
            PointF midPt = new PointF(graphRect.X + (int)(graphRect.Width * 0.5f), graphRect.Y + (int)(graphRect.Height * 0.5f)-2);
            //绘制颜色
            Color lineColor = curItem.Visible ? curItem.Color : PresetColors.InVisibleColor;
            //绘制符号
            switch (sb.Type)
            {
                        // 天气
                    case ESymbolType.eWeather:
                        SymbolWeather weather = sb as SymbolWeather;
                        if (null != weather)
                        {
                        // The legend passes fixed arguments instead of the symbol's own values, so
                        // all weather series show the same glyph and differ only in colour.
                        surface.DrawWeather(g, midPt.X, midPt.Y, 25, 0.15f, lineColor, wScale);
                        }
                        break;
                    // 云雨
                        
                    case ESymbolType.eCloudAmount:
                        SymbolCloud sc = sb as SymbolCloud;
                        if (null != sc)
                        {
                        // Cloud amount likewise uses fixed arguments and the midpoint.
                        surface.DrawCloudAmount(g, midPt.X, midPt.Y, 3, 0.15f, lineColor, wScale);
                        }
                        break;
                    //风
                        
                    case ESymbolType.eWind:
                        SymbolWind wind = sb as SymbolWind;
                        if (null != wind)
                        {
                        // Wind glyphs are anchored 3 pixels above the bottom of the legend cell
                        // instead of at the midpoint, which sits 2 pixels above the cell centre.
                        surface.DrawWindXY(g, new PointF(midPt.X, graphRect.Y + graphRect.Height - 3), 28.0f, 180, 1.0f, lineColor, wScale,0);
                        }
                        break;
                    //风杆
                    case ESymbolType.eWindVane:
                        SymbolWindVane swv = sb as SymbolWindVane;
                        if (null != swv)
                        {
                            // The wind vane uses the same bottom anchor as the wind glyph.
                            surface.DrawWindArrow(g, new PointF(midPt.X, graphRect.Y + graphRect.Height - 3), 12.0f, 0.0f, 1.0f, lineColor);
                        }
                        break;
                    //文字
                case ESymbolType.eText:
                    SymbolText text = sb as SymbolText;
                    if (null != text)
                    {
                        using (Font f = new Font("Arial",8.0f,FontStyle.Regular))
                        using (SolidBrush brush = new SolidBrush(lineColor))
                        {
                            StringFormat sf = new StringFormat();
                            sf.Alignment = StringAlignment.Center;
                            // Text series are represented by the letter T in 8-point Arial,
                            // horizontally centred in the cell.
                            g.DrawString("T", f, brush, graphRect, sf);
                            sf.Dispose();
                        }
                    }
                    break;
            }

            //下一个绘制的X
            nextGraphPos.X = graphRect.X;
            //下一个绘制的Y
            nextGraphPos.Y = graphRect.Y + graphRect.Height;
        }
    }
}
