/*
 * Drives chart panels through their protected mouse handlers, called by name through ChartKit's
 * Mouse and Call at window positions from Wnd. The effect is checked by repainting or by reading
 * the series data. Covers hover highlighting and tips, hit-testing, dragging a point with snapping
 * and clamping, wheel zoom and right-button pan, and two panels linked through an ICtrlBase that
 * forwards sync requests. Each test paints once before its first mouse event, so the panel has a
 * laid-out view to act on.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NCharts;
using Xunit;
using static NCharts.Tests.ChartKit;

namespace NCharts.Tests
{
    /// <summary>
    /// Jobs 7 to 10: hover, drag, zoom and pan, linked panels; and hit-testing.
    /// </summary>
    public class MouseJobTests
    {
        /// <summary>The caller's part of job 10: each sync request is handed to every panel.</summary>
        class Linker : ICtrlBase
        {
            /// <summary>
            /// Every panel in the list, the source included, receives each sync request.
            /// </summary>
            public List<ItemCtrlBase> Panels = new List<ItemCtrlBase>();
            public void SyncCtrlInfo(ItemCtrlBase src)
            {
                foreach (ItemCtrlBase panel in Panels) panel.DoSyncCanvasInfo(src);
            }
        }

        [Fact]
        public void HoverShowsTipAffectBandAndSelectionColour()
        {
            ItemDataSubGraphics s = Series(EItemShowType.ePoint, Color.Blue, 4, 5, 12, 5, 20, 5);
            // AffectWidth 2 gives the hovered point a band around it; SelectionFillColor is the
            // fill the hovered point is expected to take.
            s.AffectWidth = 2;
            ItemDataGraphics data = Chart(s);
            data.SelectionFillColor = Color.Red;
            ItemCtrlGraphics panel = Panel(data);
            Control canvas = panel.ItemCanvas;
            PointF p = Wnd(canvas, data, 12, 5);
            Bitmap before = Paint(canvas);

            // A move with no button held only hovers, so it highlights without changing data.
            Mouse(canvas, "OnMouseMove", MouseButtons.None, p);
            Bitmap after = Paint(canvas);

            Assert.True(Near(PixelAt(after, p), Color.Red));
            // the band is a light wash of the point's colour, a value unit either side
            PointF inBand = Wnd(canvas, data, 12.7f, 1), outBand = Wnd(canvas, data, 13.5f, 1);
            Assert.NotEqual(PixelAt(before, inBand), PixelAt(after, inBand));
            Assert.Equal(PixelAt(before, outBand), PixelAt(after, outBand));
            // the tip box stands above the point, framed in the point's colour
            Rectangle above = new Rectangle((int)p.X - 80, (int)p.Y - 60, 160, 48);
            Assert.Equal(0, Count(before, above, Color.Blue));
            Assert.True(Count(after, above, Color.Blue) > 40);

            // Leaving the canvas removes the tip box from the next paint.
            Call(canvas, "OnMouseLeave", System.EventArgs.Empty);
            Assert.Equal(0, Count(Paint(canvas), above, Color.Blue));
        }

        [Fact]
        public void HitTestingSkipsHiddenSeriesAndPointsOutsideTheWindow()
        {
            ItemDataSubGraphics hidden = Series(EItemShowType.ePoint, Color.Blue, 12, 5);
            hidden.Visible = false;
            ItemDataSubGraphics outside = Series(EItemShowType.ePoint, Color.Blue, 30, 5);
            // Neither series may be picked: one is hidden, the other sits at x 30, beyond the plot
            // window.
            ItemDataGraphics data = Chart(hidden, outside);
            data.SelectionFillColor = Color.Red;
            ItemCtrlGraphics panel = Panel(data);
            Control canvas = panel.ItemCanvas;
            Paint(canvas);

            Mouse(canvas, "OnMouseMove", MouseButtons.None, Wnd(canvas, data, 12, 5));
            Assert.Equal(0, Count(Paint(canvas), new Rectangle(0, 0, canvas.Width, canvas.Height), Color.Red, 10));
            // drawn in the right margin, but outside the plotting window
            Mouse(canvas, "OnMouseMove", MouseButtons.None, Wnd(canvas, data, 25, 5));
            Mouse(canvas, "OnMouseMove", MouseButtons.None, Wnd(canvas, data, 30, 5));
            Assert.Equal(0, Count(Paint(canvas), new Rectangle(0, 0, canvas.Width, canvas.Height), Color.Red, 10));
        }

        /// <summary>
        /// Drags the middle of three points from (12, 5) to the given value position with the left
        /// button and returns the series; XSegCount 12 sets the X steps a dragged point snaps to.
        /// </summary>
        static ItemDataSubGraphics Drag(bool locked, float toX, float toY)
        {
            ItemDataSubGraphics s = Series(EItemShowType.eLine, Color.Blue, 4, 5, 12, 5, 20, 5);
            s.LockData = locked;
            ItemDataGraphics data = Chart(s);
            data.XSegCount = 12;
            ItemCtrlGraphics panel = Panel(data);
            Control canvas = panel.ItemCanvas;
            Paint(canvas);

            Mouse(canvas, "OnMouseDown", MouseButtons.Left, Wnd(canvas, data, 12, 5));
            Mouse(canvas, "OnMouseMove", MouseButtons.Left, Wnd(canvas, data, toX, toY));
            Mouse(canvas, "OnMouseUp", MouseButtons.Left, Wnd(canvas, data, toX, toY));
            return s;
        }

        [Fact]
        public void DraggingAPointSnapsItToTheXStepsAndKeepsItInRange()
        {
            // The asserts show steps of 2: 14.7 goes to 14 and 15.2 to 16, while Y follows the
            // mouse; ValueRect.Bottom becomes 7 because the dragged point is now the highest.
            ItemDataSubGraphics s = Drag(false, 14.7f, 7);
            Assert.Equal(14f, s.GetValue(1).pt.X);
            Assert.InRange(s.GetValue(1).pt.Y, 6.9f, 7.1f);
            Assert.InRange(s.ValueRect.Bottom, 6.9f, 7.1f);

            // Y 12 is clamped to 10 and (-3, -2) to (0, 0), keeping the point inside the value
            // range.
            s = Drag(false, 15.2f, 12);
            Assert.Equal(16f, s.GetValue(1).pt.X);
            Assert.Equal(10f, s.GetValue(1).pt.Y);

            s = Drag(false, -3, -2);
            Assert.Equal(new PointF(0, 0), s.GetValue(1).pt);
        }

        [Fact]
        public void ALockedSeriesCannotBeDragged()
        {
            // With LockData set, the same drag leaves the point at (12, 5).
            ItemDataSubGraphics s = Drag(true, 14, 7);
            Assert.Equal(new PointF(12, 5), s.GetValue(1).pt);
        }

        /// <summary>
        /// True when any blue pixel lies within 2 pixels of the position; used to find a point
        /// after zoom or pan.
        /// </summary>
        static bool BlueAt(Bitmap bmp, float x, float y)
        {
            return Count(bmp, Around(new PointF(x, y), 2), Color.Blue) > 0;
        }

        [Fact]
        public void WheelZoomsYRightButtonWheelZoomsXRightDragPansAndResetRestores()
        {
            ItemDataGraphics data = Chart(Series(EItemShowType.ePoint, Color.Blue, 12, 5, 18, 8));
            ItemCtrlGraphics panel = Panel(data);
            Control canvas = panel.ItemCanvas;
            PointF centre = Wnd(canvas, data, 12, 5), far = Wnd(canvas, data, 18, 8);
            Paint(canvas);

            // wheel alone: Y zooms about the mouse, X stays
            Mouse(canvas, "OnMouseWheel", MouseButtons.None, centre, 120);
            // A wheel step of 120 scales Y by 1.3 about the mouse, so the far point moves to 1.3
            // times its distance from the centre in Y only, and the centre point stays where it
            // was.
            float farY = centre.Y + (far.Y - centre.Y) * 1.3f;
            Bitmap bmp = Paint(canvas);
            Assert.True(BlueAt(bmp, centre.X, centre.Y));
            Assert.True(BlueAt(bmp, far.X, farY));
            Assert.False(BlueAt(bmp, far.X, far.Y));

            // wheel with the right button held: X zooms about the mouse
            Mouse(canvas, "OnMouseDown", MouseButtons.Right, centre);
            Mouse(canvas, "OnMouseWheel", MouseButtons.Right, centre, 120);
            Mouse(canvas, "OnMouseUp", MouseButtons.Right, centre);
            // With the right button held, the wheel zooms X instead, by the same 1.3 factor about
            // the mouse.
            float farX = centre.X + (far.X - centre.X) * 1.3f;
            bmp = Paint(canvas);
            Assert.True(BlueAt(bmp, farX, farY));
            Assert.False(BlueAt(bmp, far.X, farY));

            // right drag pans both axes
            Mouse(canvas, "OnMouseDown", MouseButtons.Right, centre);
            // A right drag of (-10, +6) moves the whole view by that amount.
            Mouse(canvas, "OnMouseMove", MouseButtons.Right, new PointF(centre.X - 10, centre.Y + 6));
            Mouse(canvas, "OnMouseUp", MouseButtons.Right, centre);
            bmp = Paint(canvas);
            Assert.True(BlueAt(bmp, farX - 10, farY + 6));
            Assert.False(BlueAt(bmp, farX, farY));

            // Reset clears both zooms and the pan.
            panel.ResetCanvasScaleOffset();
            bmp = Paint(canvas);
            Assert.True(BlueAt(bmp, far.X, far.Y));
            Assert.True(BlueAt(bmp, centre.X, centre.Y));
        }

        [Fact]
        public void LinkedPanelsShareTheXZoomAndPanButNotY()
        {
            Linker linker = new Linker();
            ItemDataGraphics dataA = Chart(Series(EItemShowType.ePoint, Color.Blue, 12, 5, 18, 8));
            ItemDataGraphics dataB = Chart(Series(EItemShowType.ePoint, Color.Blue, 12, 5, 18, 8));
            ItemCtrlGraphics a = Panel(dataA), b = Panel(dataB);
            foreach (ItemCtrlGraphics panel in new[] { a, b })
            {
                panel.CtrlInterface = linker;
                linker.Panels.Add(panel);
                Paint(panel.ItemCanvas);
            }
            PointF centre = Wnd(a.ItemCanvas, dataA, 12, 5), far = Wnd(a.ItemCanvas, dataA, 18, 8);

            // Y zoom, X zoom and a 10-pixel pan to the left, all on panel A.
            Mouse(a.ItemCanvas, "OnMouseWheel", MouseButtons.None, centre, 120);
            Mouse(a.ItemCanvas, "OnMouseDown", MouseButtons.Right, centre);
            Mouse(a.ItemCanvas, "OnMouseWheel", MouseButtons.Right, centre, 120);
            Mouse(a.ItemCanvas, "OnMouseUp", MouseButtons.Right, centre);
            Mouse(a.ItemCanvas, "OnMouseDown", MouseButtons.Right, centre);
            Mouse(a.ItemCanvas, "OnMouseMove", MouseButtons.Right, new PointF(centre.X - 10, centre.Y));
            Mouse(a.ItemCanvas, "OnMouseUp", MouseButtons.Right, centre);

            // B follows A's X zoom and pan through the linker but keeps its own Y, so its far
            // point sits at A's X with the original Y; only A carries the Y zoom.
            float farX = centre.X + (far.X - centre.X) * 1.3f - 10;
            Bitmap bmpB = Paint(b.ItemCanvas);
            Assert.True(BlueAt(bmpB, farX, far.Y));
            Assert.True(BlueAt(Paint(a.ItemCanvas), farX, centre.Y + (far.Y - centre.Y) * 1.3f));
        }
    }
}
