// Stand-in for the MicapsSurfaceSymbol library, which no package registry serves. It is written
// from NCharts' calls alone (ItemGraphicsDrawSymbols) and draws each symbol with plain GDI+; it
// holds only the four members that NCharts calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MicapsSurfaceSymbol
{
    public static class surface
    {
        // Size of one weather glyph, in pixels at scale 1.
        const float GlyphSize = 10f;
        // Length of a wind shaft, in pixels at lb 1 and scale 1.
        const float ShaftLength = 20f;

        /// <summary>
        /// Present-weather glyph centred at (x, y): the tens of id choose the glyph, the units digit
        /// repeats it one to three times; any other code is written as its number.
        /// </summary>
        public static void DrawWeather(Graphics g, float x, float y, int id, float lb, Color color, float scale)
        {
            float u = GlyphSize * scale;
            int kind = id / 10;
            if (kind < 4 || kind > 9)
            {
                using (Font font = new Font("Arial", Math.Max(1f, 0.8f * u), GraphicsUnit.Pixel))
                using (SolidBrush brush = new SolidBrush(color))
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(id.ToString(), font, brush, x, y, sf);
                }
                return;
            }
            int count = Math.Min(3, (id % 10) / 3 + 1);
            using (Pen pen = new Pen(color, Math.Max(1f, lb * u)))
            using (SolidBrush brush = new SolidBrush(color))
            {
                for (int i = 0; i < count; i++)
                {
                    float cx = x + (i - (count - 1) * 0.5f) * u * 1.2f;
                    DrawWeatherGlyph(g, pen, brush, kind, cx, y, u * 0.5f);
                }
            }
        }

        static void DrawWeatherGlyph(Graphics g, Pen pen, Brush brush, int kind, float cx, float cy, float h)
        {
            switch (kind)
            {
                case 4: // fog: three bars
                    for (int k = -1; k <= 1; k++)
                        g.DrawLine(pen, cx - h, cy + k * h * 0.6f, cx + h, cy + k * h * 0.6f);
                    break;
                case 5: // drizzle: comma
                    g.FillEllipse(brush, cx - h * 0.4f, cy - h * 0.4f, h * 0.8f, h * 0.8f);
                    g.DrawLine(pen, cx + h * 0.3f, cy, cx - h * 0.2f, cy + h);
                    break;
                case 6: // rain: dot
                    g.FillEllipse(brush, cx - h * 0.6f, cy - h * 0.6f, h * 1.2f, h * 1.2f);
                    break;
                case 7: // snow: asterisk
                    for (int k = 0; k < 3; k++)
                    {
                        double a = Math.PI / 2 + k * Math.PI / 3;
                        float dx = (float)Math.Cos(a) * h, dy = (float)Math.Sin(a) * h;
                        g.DrawLine(pen, cx - dx, cy - dy, cx + dx, cy + dy);
                    }
                    break;
                case 8: // showers: down triangle
                    g.DrawPolygon(pen, new PointF[] { new PointF(cx - h, cy - h), new PointF(cx + h, cy - h), new PointF(cx, cy + h) });
                    break;
                default: // thunderstorm: bolt
                    g.DrawLines(pen, new PointF[] { new PointF(cx + h * 0.4f, cy - h), new PointF(cx - h * 0.4f, cy),
                        new PointF(cx + h * 0.4f, cy), new PointF(cx - h * 0.4f, cy + h) });
                    break;
            }
        }

        /// <summary>
        /// Station circle at (x, y), filled in proportion to the cloud amount id in eighths.
        /// </summary>
        public static void DrawCloudAmount(Graphics g, float x, float y, int id, float lb, Color color, float scale)
        {
            float r = GlyphSize * 0.6f * scale;
            int eighths = Math.Max(0, Math.Min(8, id));
            RectangleF rc = new RectangleF(x - r, y - r, r * 2, r * 2);
            if (eighths > 0)
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillPie(brush, rc.X, rc.Y, rc.Width, rc.Height, -90, 360f * eighths / 8);
                }
            }
            using (Pen pen = new Pen(color, Math.Max(1f, lb * GlyphSize * scale)))
            {
                g.DrawEllipse(pen, rc);
            }
        }

        /// <summary>
        /// Wind barb at pt: the shaft points to where the wind comes from (angle clockwise from
        /// north); a pennant for each 20 m/s, a barb for each 4 m/s, a half barb for 2 m/s.
        /// </summary>
        public static void DrawWindXY(Graphics g, PointF pt, float speed, float angle, float lb, Color color, float scale, int flag)
        {
            using (Pen pen = new Pen(color, 1f))
            using (SolidBrush brush = new SolidBrush(color))
            {
                if (speed < 1f)
                {
                    float rc = 3f * scale;
                    g.DrawEllipse(pen, pt.X - rc, pt.Y - rc, rc * 2, rc * 2);
                    return;
                }
                double a = angle * Math.PI / 180.0;
                // d: along the shaft, away from the station; p: to its clockwise side.
                PointF d = new PointF((float)Math.Sin(a), -(float)Math.Cos(a));
                PointF p = new PointF(-d.Y, d.X);
                float len = ShaftLength * lb * scale;
                float barb = len * 0.4f, step = len * 0.15f;
                PointF end = new PointF(pt.X + d.X * len, pt.Y + d.Y * len);
                g.DrawLine(pen, pt, end);

                int rest = (int)Math.Round(speed / 2f) * 2;
                float pos = 0;
                for (; rest >= 20; rest -= 20, pos += step * 1.5f)
                {
                    PointF q = Along(end, d, -pos);
                    g.FillPolygon(brush, new PointF[] { q, Side(q, d, p, barb), Along(q, d, -step * 1.5f) });
                }
                for (; rest >= 4; rest -= 4, pos += step)
                {
                    PointF q = Along(end, d, -pos);
                    g.DrawLine(pen, q, Side(q, d, p, barb));
                }
                if (rest >= 2)
                {
                    PointF q = Along(end, d, -pos);
                    g.DrawLine(pen, q, Side(q, d, p, barb * 0.5f));
                }
            }
        }

        static PointF Along(PointF q, PointF d, float s)
        {
            return new PointF(q.X + d.X * s, q.Y + d.Y * s);
        }

        // A barb leaves the shaft to the side p and leans outward along d.
        static PointF Side(PointF q, PointF d, PointF p, float s)
        {
            return new PointF(q.X + p.X * s + d.X * s * 0.35f, q.Y + p.Y * s + d.Y * s * 0.35f);
        }

        /// <summary>
        /// Arrow from pt towards where the wind blows, speed × bl pixels long, with a head.
        /// </summary>
        public static void DrawWindArrow(Graphics g, PointF pt, float speed, float angle, float bl, Color color)
        {
            double a = angle * Math.PI / 180.0;
            // The wind blows away from the direction it comes from.
            PointF d = new PointF(-(float)Math.Sin(a), (float)Math.Cos(a));
            float len = speed * bl;
            PointF tip = new PointF(pt.X + d.X * len, pt.Y + d.Y * len);
            using (Pen pen = new Pen(color, 1f))
            {
                g.DrawLine(pen, pt, tip);
                float head = Math.Max(3f, len * 0.25f);
                PointF p = new PointF(-d.Y, d.X);
                g.DrawLine(pen, tip, new PointF(tip.X - d.X * head + p.X * head * 0.5f, tip.Y - d.Y * head + p.Y * head * 0.5f));
                g.DrawLine(pen, tip, new PointF(tip.X - d.X * head - p.X * head * 0.5f, tip.Y - d.Y * head - p.Y * head * 0.5f));
            }
        }
    }
}
