/*
 * Paints the title panel, chart panels and the point drawer into bitmaps and checks them by
 * counting pixels of known colours inside chosen rectangles. Each assert thus states where
 * something must appear rather than matching a whole image. Charts are built with ChartKit's
 * Series and Chart and laid out with Panel. Value positions become pixels through ChartKit's Wnd,
 * which ties the checks to the panel's own mapping instead of fixed coordinates. Thresholds such
 * as "more than 5 pixels" leave room for antialiased text and strokes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using NCharts;
using Xunit;
using static NCharts.Tests.ChartKit;

namespace NCharts.Tests
{
    /// <summary>
    /// Jobs 1 to 6: what the title panel and the chart panels draw.
    /// </summary>
    public class DrawingJobTests
    {
        /// <summary>
        /// Fixes the panel at 500×70 and lays it out before painting; the row rectangles in the
        /// title tests rely on that width.
        /// </summary>
        static ItemCtrlTitle TitlePanel(ItemDataTitle title)
        {
            ItemCtrlTitle ctrl = new ItemCtrlTitle();
            ctrl.Size = new Size(500, 70);
            ctrl.SetItemData(title);
            ctrl.ReLayout();
            return ctrl;
        }

        [Fact]
        public void TitlePanelPaintsTitleAndInfoLineInTitleColour()
        {
            ItemDataTitle title = new ItemDataTitle();
            // The title fills the first 22 pixel rows, and the line built from the other values
            // fills the band from 24 to 44; both must be inked in TitleColor.
            title.SetTitle("TITLE TITLE", "2026-01-01", "2026-01-03", "MODEL", "2026010100");
            title.TitleColor = Color.Red;
            ItemCtrlTitle ctrl = TitlePanel(title);

            Bitmap bmp = Paint(ctrl.ItemCanvas);
            Rectangle titleRow = new Rectangle(0, 0, bmp.Width, 22), infoRow = new Rectangle(0, 24, bmp.Width, 20);
            Assert.True(Count(bmp, titleRow, Color.Red) > 30);
            Assert.True(Count(bmp, infoRow, Color.Red) > 30);

            // Changing TitleColor on the data is enough for the next paint without setting the
            // data again, and no red may remain in the title row.
            title.TitleColor = Color.Blue;
            bmp = Paint(ctrl.ItemCanvas);
            Assert.True(Count(bmp, titleRow, Color.Blue) > 30);
            Assert.Equal(0, Count(bmp, titleRow, Color.Red));
        }

        [Fact]
        public void TitleFontSizeAndBoldnessChangeTheInk()
        {
            ItemDataTitle title = new ItemDataTitle();
            title.SetTitle("TITLE TITLE", "", "", "", "");
            title.TitleColor = Color.Black;
            ItemCtrlTitle ctrl = TitlePanel(title);
            Rectangle titleRow = new Rectangle(0, 0, 500, 22);

            // The first paint uses the default weight, which the compare shows to be bold:
            // unbolding lowers the black count. A size-20 font, measured over a taller 40-row
            // band, raises it again.
            int bold = Count(Paint(ctrl.ItemCanvas), titleRow, Color.Black);
            title.TitleBold = false;
            int regular = Count(Paint(ctrl.ItemCanvas), titleRow, Color.Black);
            title.TitleFontSize = 20;
            int large = Count(Paint(ctrl.ItemCanvas), new Rectangle(0, 0, 500, 40), Color.Black);

            Assert.True(bold > regular);
            Assert.True(large > regular);
        }

        [Fact]
        public void ChartFrameDrawsLabelsDayMarksGridHighlightAndLegend()
        {
            ItemDataSubGraphics s = Series(EItemShowType.eLine, Color.DarkOrange, 2, 1, 22, 1);
            ItemDataGraphics data = Chart(s);
            data.AxisXPos = ItemDataGraphics.EAxisXDspPos.eBottom;
            data.LabelX = new SLabel[] { new SLabel(0, null, Color.Green), new SLabel(12, null, Color.Green), new SLabel(24, null, Color.Green) };
            data.LabelY = new SLabel[] { new SLabel(0, null, Color.Blue), new SLabel(10, null, Color.Blue) };
            data.HighLightLabelY = new SHighLightLine[] { new SHighLightLine(5, "HL", DashStyle.Solid, Color.Magenta, 2) };
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            // The plot window ends AxisXHeight above the canvas bottom and runs from BlankLeft to
            // the width minus BlankRight; the X labels sit in the strip below wndBottom.
            int wndBottom = panel.ItemCanvas.Height - data.AxisXHeight;
            int plotLeft = data.BlankLeft, plotRight = panel.ItemCanvas.Width - data.BlankRight;
            // Y labels run 0 to 10 over the plot height, so the highlight at 5 lies at half of
            // wndBottom measured up from the bottom.
            float yHighLight = wndBottom - wndBottom * 0.5f;
            // highlight line across the plot, its label left of it
            Assert.True(Count(bmp, new Rectangle(plotLeft + 50, (int)yHighLight - 2, 5, 5), Color.Magenta) > 0);
            Assert.True(Count(bmp, new Rectangle(0, (int)yHighLight - 8, plotLeft, 16), Color.Magenta) > 5);
            // hour labels under the plot and the day mark under the first and the last
            Assert.True(Count(bmp, new Rectangle(plotLeft - 20, wndBottom, 40, 14), Color.Green) > 5);
            Assert.True(Count(bmp, new Rectangle(plotLeft - 20, wndBottom + 14, 40, 14), Color.Green) > 5);
            Assert.True(Count(bmp, new Rectangle(plotRight - 20, wndBottom + 14, 40, 14), Color.Green) > 5);
            // Y labels left of the plot
            Assert.True(Count(bmp, new Rectangle(0, wndBottom - 10, plotLeft, 12), Color.Blue) > 5);
            // a grid line at X label 12 and not beside it
            float x12 = (plotLeft + plotRight) * 0.5f;
            // Label 12 is halfway along 0..24, so its grid line is at the plot's middle; the pixel
            // 10 to its right, a quarter of the way down, stands for plain background.
            Color bg = bmp.GetPixel((int)x12 + 10, wndBottom / 4);
            Assert.NotEqual(bg, bmp.GetPixel((int)x12, wndBottom / 4));
            // legend: marker and name in the series colour at the top left
            Assert.True(Count(bmp, new Rectangle(0, 0, plotLeft, 25), Color.DarkOrange) > 10);
            // a rotated label leaves the later ones centred on their tick
            data.LabelX = new SLabel[] { new SLabel(0, "R", Color.Green, false, 0, 45), new SLabel(12, null, Color.Green) };
            // The first label now carries rotated text; label 12 must still be centred under its
            // own tick.
            bmp = Paint(panel.ItemCanvas);
            Assert.True(Count(bmp, new Rectangle((int)x12 - 20, wndBottom, 40, 14), Color.Green) > 5);
        }

        [Fact]
        public void PointDrawerFillsEachShapeAndStrokesTheSelectedOne()
        {
            // Four red size-6 points of different shapes at x 20, 60, 100 and 140 on y 20; the
            // same positions go to Draw as window coordinates, so no panel mapping is involved.
            ItemDataSubGraphics s = new ItemDataSubGraphics();
            EItemPointType[] shapes = { EItemPointType.eRect, EItemPointType.eCycle, EItemPointType.eTriangle, EItemPointType.eDiamond };
            ItemDataPt[] pts = new ItemDataPt[4];
            PointF[] at = new PointF[4];
            for (int i = 0; i < 4; i++)
            {
                at[i] = new PointF(20 + 40 * i, 20);
                pts[i] = new ItemDataPt(at[i], 6, shapes[i], Color.Red, null, null);
            }
            s.SetData(pts);

            Bitmap bmp = new Bitmap(180, 40);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                // The asserts show the point at index 2 drawn as selected, gold with a white
                // outline, while the others stay red on the black background.
                new ItemGraphicsDrawPoints().Draw(g, s, at, 40, 2);
            }

            Assert.True(Near(bmp.GetPixel(20, 20), Color.Red));
            Assert.True(Near(bmp.GetPixel(60, 20), Color.Red));
            Assert.True(Near(bmp.GetPixel(100, 21), Color.Gold));
            Assert.True(Near(bmp.GetPixel(140, 20), Color.Red));
            // the selected triangle's base is stroked white
            Assert.True(Near(bmp.GetPixel(100, 26), Color.White));
            // only the square fills its corner; the others are round or pointed there
            Assert.True(Near(bmp.GetPixel(15, 15), Color.Red));
            // Five pixels up and left of each centre lies inside the square but outside a circle,
            // triangle or diamond of that size.
            Assert.True(Near(bmp.GetPixel(55, 15), Color.Black));
            Assert.True(Near(bmp.GetPixel(95, 15), Color.Black));
            Assert.True(Near(bmp.GetPixel(135, 15), Color.Black));
        }

        [Theory]
        [InlineData(EItemShowType.eLine, false)]
        [InlineData(EItemShowType.eDashLine, true)]
        [InlineData(EItemShowType.eCurve, false)]
        [InlineData(EItemShowType.eDashCurve, true)]
        public void LinesAndCurvesJoinThePointsSolidOrDashed(EItemShowType type, bool dashed)
        {
            // Three points at y 5 on x 2, 12 and 22; the scan covers x 3 to 11, inside the first
            // segment and clear of its ends.
            ItemDataGraphics data = Chart(Series(type, Color.Blue, 2, 5, 12, 5, 22, 5));
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            PointF a = Wnd(panel.ItemCanvas, data, 3, 5), b = Wnd(panel.ItemCanvas, data, 11, 5);
            int inked = 0, span = (int)(b.X - a.X);
            // A column counts as inked if any of the five rows around the line is blue; a solid
            // line inks every column, a dashed one between a quarter and nine tenths.
            for (int x = (int)a.X; x < (int)a.X + span; x++)
                if (Count(bmp, new Rectangle(x, (int)a.Y - 2, 1, 5), Color.Blue) > 0) inked++;
            if (dashed)
                Assert.InRange(inked, span / 4, span * 9 / 10);
            else
                Assert.Equal(span, inked);
        }

        [Fact]
        public void ColumnsFillFromEachPointDownToTheAxis()
        {
            // Points (6,8) and (18,4): each column fills from its value down, so value 1 under the
            // first and 3 under the second are blue, but 6, above the second's top, is not.
            ItemDataGraphics data = Chart(Series(EItemShowType.eColumn, Color.Blue, 6, 8, 18, 4));
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            Assert.True(Near(PixelAt(bmp, Wnd(panel.ItemCanvas, data, 6, 1)), Color.Blue));
            Assert.True(Near(PixelAt(bmp, Wnd(panel.ItemCanvas, data, 18, 3)), Color.Blue));
            Assert.False(Near(PixelAt(bmp, Wnd(panel.ItemCanvas, data, 18, 6)), Color.Blue));
        }

        [Fact]
        public void SymbolSeriesDrawsEveryKindOfSymbol()
        {
            SymbolWeather weather = new SymbolWeather();
            weather.Id = 61;
            SymbolCloud cloud = new SymbolCloud();
            cloud.Id = 8;
            SymbolWind wind = new SymbolWind();
            wind.Speed = 24;
            wind.Angle = 270;
            SymbolWindVane vane = new SymbolWindVane();
            vane.Speed = 6;
            vane.Angle = 90;
            SymbolText text = new SymbolText();
            text.Text = "WW";
            SymbolBase[] symbols = { weather, cloud, wind, vane, text };
            // Five points on y 5 at x 2, 7, 12, 17 and 22, one per symbol kind, each symbol hung
            // on its point's symbolData.
            ItemDataSubGraphics s = Series(EItemShowType.eSymbol, Color.Purple, 2, 5, 7, 5, 12, 5, 17, 5, 22, 5);
            for (int i = 0; i < symbols.Length; i++) s.DataPoints[i].symbolData = symbols[i];
            ItemDataGraphics data = Chart(s);
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            for (int i = 0; i < symbols.Length; i++)
            {
                PointF p = Wnd(panel.ItemCanvas, data, 2 + 5 * i, 5);
                // Symbols are expected in the series colour; the symbol type in the message names
                // the kind that failed.
                Assert.True(Count(bmp, Around(p, 30), Color.Purple) > 4, symbols[i].Type.ToString());
            }
        }

        [Fact]
        public void LabeledLinesDrawEachLineWithItsCaption()
        {
            // Points 0-2 lie on y 2 and 3-5 on y 8; each LabeledLine takes its run by idx and
            // count and is drawn in its own colour, not the grey series colour.
            ItemDataSubGraphics s = Series(EItemShowType.eLabeledLines, Color.Gray, 2, 2, 12, 2, 22, 2, 2, 8, 12, 8, 22, 8);
            LabeledLine low = new LabeledLine();
            low.idx = 0; low.count = 3; low.label = "LOW"; low.color = Color.Blue; low.labelColor = Color.Red; low.lineWidth = 2;
            LabeledLine high = new LabeledLine();
            high.idx = 3; high.count = 3; high.label = "HIGH"; high.color = Color.Green; high.labelColor = Color.Red; high.lineWidth = 2;
            LabeledLinesInfo info = new LabeledLinesInfo();
            info.LineInfoList = new LabeledLine[] { low, high };
            s.AdditionalInfo = info;
            ItemDataGraphics data = Chart(s);
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            Assert.True(Count(bmp, Around(Wnd(panel.ItemCanvas, data, 17, 2), 2), Color.Blue) > 0);
            Assert.True(Count(bmp, Around(Wnd(panel.ItemCanvas, data, 17, 8), 2), Color.Green) > 0);
            // each caption sits at the middle of its line's first half
            Assert.True(Count(bmp, Around(Wnd(panel.ItemCanvas, data, 7, 2), 14), Color.Red) > 5);
            Assert.True(Count(bmp, Around(Wnd(panel.ItemCanvas, data, 7, 8), 14), Color.Red) > 5);
        }

        /// <summary>
        /// Builds a line over points idx to idx + count - 1 with a red caption, so caption ink can
        /// be told apart from the line's colour.
        /// </summary>
        static LabeledLine Line(int idx, int count, Color color, bool curved)
        {
            LabeledLine line = new LabeledLine();
            line.idx = idx; line.count = count; line.label = "CAPTION"; line.color = color; line.labelColor = Color.Red;
            line.IsCurved = curved;
            return line;
        }

        /// <summary>
        /// Hangs the lines on the series through LabeledLinesInfo and wraps the series in a chart.
        /// </summary>
        static ItemDataGraphics LabeledLinesChart(ItemDataSubGraphics s, params LabeledLine[] lines)
        {
            LabeledLinesInfo info = new LabeledLinesInfo();
            info.LineInfoList = lines;
            s.AdditionalInfo = info;
            return Chart(s);
        }

        [Fact]
        public void LabeledLinesDrawTheirShadowBelowAndRightOfTheLine()
        {
            ItemDataSubGraphics s = Series(EItemShowType.eLabeledLines, Color.Gray, 2, 3, 12, 3, 22, 3, 2, 7, 12, 7, 22, 7);
            // One straight and one curved line, so the shadow check covers both ways of drawing.
            ItemDataGraphics data = LabeledLinesChart(s, Line(0, 3, Color.Blue, false), Line(3, 3, Color.Green, true));
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            foreach (float y in new float[] { 3, 7 })
            {
                PointF p = Wnd(panel.ItemCanvas, data, 17, y);
                // Two pixels below the line, in the shadow, must be darker than six pixels below,
                // which is plain background.
                Color shadow = PixelAt(bmp, new PointF(p.X, p.Y + 2)), clear = PixelAt(bmp, new PointF(p.X, p.Y + 6));
                Assert.True(shadow.GetBrightness() < clear.GetBrightness(), y.ToString());
            }
        }

        [Fact]
        public void LabeledLineCaptionsRiseAndFallWithTheirSegment()
        {
            // each line's middle segment, from x 8 to 16, carries the caption at x 12
            ItemDataSubGraphics s = Series(EItemShowType.eLabeledLines, Color.Gray, 2, 1, 8, 1, 16, 4, 22, 4, 2, 9, 8, 9, 16, 6, 22, 6);
            // The first line rises from 1 to 4 between x 8 and 16, the second falls from 9 to 6,
            // so at x 12 they stand at 2.5 and 7.5.
            ItemDataGraphics data = LabeledLinesChart(s, Line(0, 4, Color.Blue, false), Line(4, 4, Color.Green, false));
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            foreach (float y in new float[] { 2.5f, 7.5f })
            {
                Point c = Point.Round(Wnd(panel.ItemCanvas, data, 12, y));
                // Screen Y grows downward, so a caption laid along a rising segment puts most of
                // its red above and to the right of its centre, and a falling one below; the
                // factor of 2 asks for a clear lean.
                int upRight = Count(bmp, new Rectangle(c.X + 8, c.Y - 30, 30, 26), Color.Red);
                int downRight = Count(bmp, new Rectangle(c.X + 8, c.Y + 4, 30, 26), Color.Red);
                if (y < 5)
                    Assert.True(upRight > 2 * downRight, "rising: " + upRight + " up, " + downRight + " down");
                else
                    Assert.True(downRight > 2 * upRight, "falling: " + upRight + " up, " + downRight + " down");
            }
        }

        [Fact]
        public void SplashFillFillsItsRegionAndDrawsTheColourScale()
        {
            // The four points outline x 4..20, y 2..8 and are filled orange as one region, so its
            // centre (12, 5) must be orange within tolerance.
            ItemDataSubGraphics s = Series(EItemShowType.eSplashFill, Color.Gray, 4, 2, 20, 2, 20, 8, 4, 8);
            SplashFill fill = new SplashFill();
            fill.idx = 0; fill.count = 4; fill.color = Color.Orange;
            SplashFillsInfo info = new SplashFillsInfo();
            info.SplashFillsList = new SplashFill[] { fill };
            info.ColorInfoList = new SplashColorInfo[] {
                new SplashColorInfo(0, Color.Red, "1"), new SplashColorInfo(1, Color.Lime, "2"), new SplashColorInfo(2, Color.Blue, "3") };
            s.AdditionalInfo = info;
            ItemDataGraphics data = Chart(s);
            ItemCtrlGraphics panel = Panel(data);

            Bitmap bmp = Paint(panel.ItemCanvas);
            PointF mid = Wnd(panel.ItemCanvas, data, 12, 5);
            Assert.True(Near(PixelAt(bmp, mid), Color.Orange, 10));
            // the scale stands at the plot's left edge, centred in height, first entry on top
            Rectangle scale = new Rectangle(data.BlankLeft, (int)mid.Y - 20, 16, 40);
            // The scale is a 16-pixel column 40 tall, centred on the middle height; green spans
            // it, red lies in the top half and blue in the bottom, following the list order from
            // the top down.
            Assert.True(Count(bmp, scale, Color.Lime, 10) > 20);
            Assert.True(Count(bmp, new Rectangle(scale.X, scale.Y, 16, 20), Color.Red, 10) > 5);
            Assert.True(Count(bmp, new Rectangle(scale.X, scale.Y + 20, 16, 20), Color.Blue, 10) > 5);
        }
    }
}
