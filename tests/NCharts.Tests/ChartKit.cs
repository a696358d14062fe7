using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NCharts;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NCharts.Tests
{
    /// <summary>
    /// Builds panels as a caller does and reads what they paint. Under Mono DrawToBitmap paints
    /// nothing, so the canvas's own OnPaint is called on a Bitmap's Graphics, and the mouse goes
    /// through the control's own On* handlers.
    /// </summary>
    static class ChartKit
    {
        /// <summary>
        /// Charts and series both take this fixed start, so nothing a test checks depends on the
        /// clock.
        /// </summary>
        public static readonly DateTime Start = new DateTime(2026, 1, 1, 0, 0, 0);
        public const int PanelWidth = 500, PanelHeight = 300;

        public static ItemDataGraphics Chart(params ItemDataSubGraphics[] series)
        {
            ItemDataGraphics data = new ItemDataGraphics();
            data.StDateTime = Start;
            // X runs 0..24 and Y 0..10, so X 12 lands mid-plot and Y 5 at half the plot height;
            // the tests lean on both.
            data.SetDimension(0, 24, 0, 10);
            foreach (ItemDataSubGraphics s in series) data.AddSubData(s);
            return data;
        }

        public static ItemDataSubGraphics Series(EItemShowType type, Color color, params float[] xy)
        {
            ItemDataSubGraphics s = new ItemDataSubGraphics();
            s.Name = "S" + color.Name;
            s.Color = color;
            s.ShowType = type;
            s.StDateTime = Start;
            // xy holds X,Y pairs, and a trailing odd value is dropped: 5 values give 2 points.
            ItemDataPt[] pts = new ItemDataPt[xy.Length / 2];
            for (int i = 0; i < pts.Length; i++)
                pts[i] = new ItemDataPt(new PointF(xy[2 * i], xy[2 * i + 1]), 4, EItemPointType.eCycle, color, null, null);
            s.SetData(pts);
            return s;
        }

        public static ItemCtrlGraphics Panel(ItemDataGraphics data)
        {
            ItemCtrlGraphics panel = new ItemCtrlGraphics();
            panel.Size = new Size(PanelWidth, PanelHeight);
            panel.SetItemData(data);
            panel.ReLayout();
            return panel;
        }

        public static Bitmap Paint(Control canvas)
        {
            Bitmap bmp = new Bitmap(canvas.Width, canvas.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The clip rectangle is the whole canvas, so every part of it is painted.
                Call(canvas, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, canvas.Width, canvas.Height)));
            }
            return bmp;
        }

        public static void Call(Control c, string handler, EventArgs e)
        {
            // The lookup is on Control, where the protected On* methods are declared; Invoke still
            // dispatches virtually, so the canvas's override runs. An unknown handler name leaves
            // m null, and the call throws.
            MethodInfo m = typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(c, new object[] { e });
        }

        public static void Mouse(Control c, string handler, MouseButtons button, PointF at, int delta = 0, int clicks = 1)
        {
            // Coordinates are rounded to whole pixels. A delta of 120 is one wheel notch.
            Call(c, handler, new MouseEventArgs(button, clicks, (int)Math.Round(at.X), (int)Math.Round(at.Y), delta));
        }

        /// <summary>Window position of a value on an unzoomed canvas with no X axis band.</summary>
        public static PointF Wnd(Control canvas, ItemDataGraphics data, float x, float y)
        {
            ScaleDragHelper hx = HelperX(canvas, data);
            ScaleDragHelper hy = new ScaleDragHelper();
            hy.InitValueRange(data.DataDspRgnLL.Y, data.DataDspRgnUR.Y);
            hy.SetWndSize(-1, canvas.Height);
            // Window Y grows downward, so the value's canvas position is flipped against the
            // canvas size.
            return new PointF(hx.GetValue2Wnd(x), hy.GetCanvas2Wnd(hy.GetCanvasSize() - hy.GetValue2Canvas(y)));
        }

        public static ScaleDragHelper HelperX(Control canvas, ItemDataGraphics data)
        {
            ScaleDragHelper hx = new ScaleDragHelper();
            hx.InitValueRange(data.DataDspRgnLL.X, data.DataDspRgnUR.X);
            // The plotting window spans X from BlankLeft up to the width minus BlankRight.
            hx.SetWndSize(data.BlankLeft, canvas.Width - data.BlankRight);
            return hx;
        }

        public static Color PixelAt(Bitmap bmp, PointF p)
        {
            // Truncates where Mouse rounds, so the two can differ by a pixel.
            return bmp.GetPixel((int)p.X, (int)p.Y);
        }

        public static bool Near(Color a, Color b, int tolerance = 60)
        {
            // Each colour channel must be within tolerance and alpha is ignored; the default 60
            // lets antialiased edge pixels count.
            return Math.Abs(a.R - b.R) <= tolerance && Math.Abs(a.G - b.G) <= tolerance && Math.Abs(a.B - b.B) <= tolerance;
        }

        /// <summary>Pixels near the colour inside the rectangle, clipped to the bitmap.</summary>
        public static int Count(Bitmap bmp, Rectangle r, Color c, int tolerance = 60)
        {
            // Clipping lets callers pass rectangles that hang off the bitmap without GetPixel
            // throwing.
            r.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
            int n = 0;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (Near(bmp.GetPixel(x, y), c, tolerance)) n++;
            return n;
        }

        public static Rectangle Around(PointF p, int radius)
        {
            // A square 2r+1 wide centred on the truncated point: a radius of 2 gives 5x5.
            return new Rectangle((int)p.X - radius, (int)p.Y - radius, radius * 2 + 1, radius * 2 + 1);
        }
    }
}
