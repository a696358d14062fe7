/*
 * Shared UI colors as static properties that build a Color on each read; InVisibleColor is the
 * gray used for hidden items.
 */
using System.Drawing;

namespace NCharts
{
	// UI colors
	public class PresetColors
	{
        public static Color BoardDark { get { return Color.FromArgb(255, 212, 208, 200); } } // 浅灰
        public static Color BoardBright { get { return Color.FromArgb(255, 255, 255, 255); } } // 白色
        public static Color DraggingColor { get { return Color.FromArgb(255, 128, 128, 120); } } // 深灰色
        public static Color InVisibleColor { get { return Color.Gray; } }
	}



}
