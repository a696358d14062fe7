/*
 * Checks the chart data model: the ordered series list and its SeqId numbering, a series' points
 * and value rectangle, the ScaleDragHelper mapping between values, zoomed canvas and window,
 * symbol names, and icon loading. The series tests build data with the helpers here and ChartKit's
 * Series, Chart and Panel. They read the order back as name:SeqId pairs. Only the last test
 * changes process state: it moves the working folder and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using NCharts;
using Xunit;
using static NCharts.Tests.ChartKit;

namespace NCharts.Tests
{
    /// <summary>
    /// Jobs 14 to 19: the series list, series data, value mapping, symbol names and images.
    /// </summary>
    public class DataJobTests
    {
        /// <summary>
        /// Records the index the data object passes to its OnSubDataInserted hook, so a test can
        /// check which position an insert reports; -1 means no insert has been seen yet.
        /// </summary>
        class InsertRecorder : ItemDataGraphics
        {
            public int InsertedAt = -1;
            protected override void OnSubDataInserted(int idx, ItemSubDataBase dataItem)
            {
                InsertedAt = idx;
            }
        }

        /// <summary>
        /// Joins the list in order as space-separated name:SeqId pairs, e.g. "a:0 x:1 b:2", so one
        /// string compare checks both the order and the numbering.
        /// </summary>
        static string Order(ItemDataBase data)
        {
            return string.Join(" ", data.SubDataList.Select(s => s.Name + ":" + s.SeqId));
        }

        /// <summary>
        /// A one-point line series at (1,1) with a name, so series can be told apart in Order
        /// output.
        /// </summary>
        static ItemDataSubGraphics Named(string name)
        {
            ItemDataSubGraphics s = Series(EItemShowType.eLine, Color.Red, 1, 1);
            s.Name = name;
            return s;
        }

        [Fact]
        public void SeriesListKeepsSequenceIdsAndAChangeReloadsThePanel()
        {
            // The panel is built once and kept while the list changes, so each button count shows
            // the strip following changes made on the data object itself.
            InsertRecorder data = new InsertRecorder();
            data.AddSubData(Named("a"));
            data.AddSubData(Named("b"));
            ItemCtrlGraphics panel = Panel(data);
            Assert.Equal(2, panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>().Count());

            data.AddSubData(Named("c"));
            Assert.Equal(3, panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>().Count());

            // Inserting at 1 pushes b and c down, and every later SeqId rises by one, giving a:0
            // x:1 b:2 c:3; the hook sees index 1.
            data.InsertSubData(1, Named("x"));
            Assert.Equal("a:0 x:1 b:2 c:3", Order(data));
            Assert.Equal(1, data.InsertedAt);
            Assert.Equal(4, panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>().Count());

            // Clearing keeps the same data object attached and empties the strip; the add that
            // follows shows the panel is still listening.
            data.ClearSubData();
            Assert.Same(data, panel.ItemData);
            Assert.Empty(panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>());
            data.AddSubData(Named("d"));
            Assert.Single(panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>());
        }

        [Fact]
        public void InsertAtTheEndsAppendsOrComesFirst()
        {
            // Out-of-range positions are not rejected: 0 and -5 both put the series at the front,
            // and 9 on a four-item list appends it.
            ItemDataGraphics data = Chart(Named("a"), Named("b"));
            data.InsertSubData(0, Named("first"));
            data.InsertSubData(-5, Named("neg"));
            data.InsertSubData(9, Named("last"));
            Assert.Equal("neg:0 first:1 a:2 b:3 last:4", Order(data));
        }

        [Fact]
        public void RemoveRenumbersTheRestAndSortOrdersBySeqId()
        {
            ItemDataGraphics data = Chart(Named("a"), Named("b"), Named("c"), Named("d"));
            // Removing the second series closes the gap, so the remaining three are renumbered 0
            // to 2.
            data.RemoveSubData(data.SubDataList[1]);
            Assert.Equal("a:0 c:1 d:2", Order(data));

            // Swapping a's and d's SeqIds by hand leaves the list out of order; SortSubData
            // reorders it by SeqId, giving d, c, a.
            data.SubDataList[0].SeqId = 2;
            data.SubDataList[2].SeqId = 0;
            data.SortSubData();
            Assert.Equal("d:0 c:1 a:2", Order(data));
        }

        [Fact]
        public void SeriesDataSetsReadsAndWritesPointsAndTracksTheRange()
        {
            ItemDataSubGraphics s = new ItemDataSubGraphics();
            int modified = 0;
            s.DataGraphSubGroupModifiedEvent += () => modified++;
            ItemDataPt[] pts = {
                new ItemDataPt(new PointF(1, 5), 3, EItemPointType.eRect, Color.Red, null, null),
                new ItemDataPt(new PointF(4, 2), 7, EItemPointType.eRect, Color.Red, null, null),
                new ItemDataPt(new PointF(3, 9), 5, EItemPointType.eRect, Color.Red, null, null) };

            // ValueRect spans the points' extremes: X 1 to 4 and Y 2 to 9 give RectangleF(1, 2, 3,
            // 7); the largest point size is 7.
            s.SetData(pts);
            Assert.Equal(new RectangleF(1, 2, 3, 7), s.ValueRect);
            Assert.Equal(3, s.GetDataCount());
            Assert.Equal(7, s.GetMaxPtSize());
            Assert.Same(pts[2], s.GetValue(2));

            // Replacing the size-7 point with (6,-1) size 2 gives X 1..6 and Y -1..9, i.e. (1, -1,
            // 5, 10), and the max size drops to 5, so both are recomputed rather than only grown.
            // SetData and SetValue each raised the event once.
            s.SetValue(1, new ItemDataPt(new PointF(6, -1), 2, EItemPointType.eRect, Color.Red, null, null));
            Assert.Equal(new RectangleF(1, -1, 5, 10), s.ValueRect);
            Assert.Equal(5, s.GetMaxPtSize());
            Assert.Equal(2, modified);

            s.Clear();
            Assert.Equal(0, s.GetDataCount());
            Assert.Equal(RectangleF.Empty, s.ValueRect);
            Assert.Equal(3, modified);
        }

        [Fact]
        public void SeriesDataIgnoresEmptyInputAndBadIndexes()
        {
            // Two points, (1,1) and (2,4), whose rect is (1, 1, 1, 3).
            ItemDataSubGraphics s = Series(EItemShowType.eLine, Color.Red, 1, 1, 2, 4);
            int modified = 0;
            s.DataGraphSubGroupModifiedEvent += () => modified++;

            // An empty array, null, index 2 (one past the end) and -1 are all expected to change
            // nothing and raise no modified event.
            s.SetData(new ItemDataPt[0]);
            s.SetData(null);
            s.SetValue(2, s.GetValue(0));
            s.SetValue(-1, s.GetValue(0));

            Assert.Equal(2, s.GetDataCount());
            Assert.Equal(new RectangleF(1, 1, 1, 3), s.ValueRect);
            Assert.Null(s.GetValue(2));
            Assert.Null(s.GetValue(-1));
            Assert.Equal(0, modified);
        }

        static ScaleDragHelper Helper()
        {
            ScaleDragHelper h = new ScaleDragHelper();
            // The asserts below show value range 0..10 over window positions 100 to 200, so at
            // scale 1 value v lands at 100 + 10v.
            h.InitValueRange(0, 10);
            h.SetWndSize(100, 200);
            return h;
        }

        [Fact]
        public void ScaleDragHelperMapsValuesCanvasAndWindow()
        {
            ScaleDragHelper h = Helper();
            // 3 maps to 100 + 3 × 10 = 130 and back; the range end 10 counts as inside the canvas,
            // 10.5 does not.
            Assert.Equal(130f, h.GetValue2Wnd(3));
            Assert.Equal(3f, h.GetWnd2Value(130), 4);
            Assert.True(h.IsValueInCanvas(10));
            Assert.False(h.IsValueInCanvas(10.5f));

            // Zooming ×2 about window 150 keeps value 5 under it: the canvas doubles and shifts by
            // -50. Value 3 is then at canvas 60, window 100 + 60 - 50 = 110, and canvas 151 falls
            // past the window's width of 100.
            h.Scale(2, 150);
            Assert.Equal(2f, h.CurScale);
            Assert.Equal(5f, h.GetWnd2Value(150), 4);
            Assert.Equal(-50f, h.Offset);
            Assert.Equal(50f, h.GetWndMinInCanvas());
            Assert.Equal(110f, h.GetValue2Wnd(3));
            Assert.True(h.IsCanvasInWnd(100));
            Assert.False(h.IsCanvasInWnd(151));

            h.LoadIdentity();
            Assert.Equal(130f, h.GetValue2Wnd(3));
        }

        [Fact]
        public void ScaleDragHelperKeepsScaleAndOffsetWithinLimits()
        {
            ScaleDragHelper h = Helper();
            // A ×10 request stops at the default upper limit of 5, and anchored at the window's
            // right edge the 500-wide canvas is offset -400; a tiny factor stops at 1 with offset
            // 0.
            h.Scale(10, 200);
            Assert.Equal(5f, h.CurScale);
            Assert.Equal(-400f, h.Offset);
            h.Scale(0.01f, 100);
            Assert.Equal(1f, h.CurScale);
            Assert.Equal(0f, h.Offset);

            // With limits 1..3 the canvas is 300 wide, so MoveTo is held between -200 (canvas end
            // at window end) and 0.
            h.SetScaleLimit(1, 3);
            h.Scale(4, 100);
            Assert.Equal(3f, h.CurScale);
            h.MoveTo(-500);
            Assert.Equal(-200f, h.Offset);
            h.MoveTo(20);
            Assert.Equal(0f, h.Offset);

            // A zero-size window or an empty value range must not divide by zero: both conversions
            // return 0.
            h.SetWndSize(0, 0);
            Assert.Equal(0f, h.GetCanvas2Value(5));
            h.InitValueRange(1, 1);
            Assert.Equal(0f, h.GetValue2Canvas(5));
        }

        [Fact]
        public void SymbolKindsHaveNames()
        {
            // Every enum value needs a non-empty name and no two may share one; an undefined value
            // gives an empty string.
            ESymbolType[] kinds = (ESymbolType[])Enum.GetValues(typeof(ESymbolType));
            Assert.Equal("风", SymbolInfo.GetName(ESymbolType.eWind));
            Assert.Equal(kinds.Length, kinds.Select(SymbolInfo.GetName).Where(n => n.Length > 0).Distinct().Count());
            Assert.Equal("", SymbolInfo.GetName((ESymbolType)99));
        }

        [Fact]
        public void AnIconThatIsNotEmbeddedFallsBackToTheUnknownIcon()
        {
            // A missing resource still yields a 24×24 image with a light grey centre, within a
            // tolerance of 10.
            Bitmap icon = (Bitmap)IconResHelper.GetResIcon("NoSuchIcon.png");
            Assert.Equal(new Size(24, 24), icon.Size);
            Assert.True(Near(icon.GetPixel(12, 12), Color.LightGray, 10));
        }

        [Fact]
        public void DataIconIsReadFromDataBesideTheWorkingFolder()
        {
            // Climbs from the test binaries' folder until one holds data/image.png and treats that
            // as the root.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "data", "image.png")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The working folder is process-wide, so it is restored in finally even when an assert
            // fails; from root/tests, GetDataIcon(1) is expected to find the file in the sibling
            // data folder.
            string saved = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = Path.Combine(root, "tests");
                using (Bitmap expected = new Bitmap(Path.Combine(root, "data", "image.png")))
                using (Bitmap icon = new ItemDataMgr().GetDataIcon(1))
                {
                    Assert.Equal(expected.Size, icon.Size);
                }
            }
            finally
            {
                Environment.CurrentDirectory = saved;
            }
        }
    }
}
