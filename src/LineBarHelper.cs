/*
 * Plain data holders for splash fills. SplashFill stores an idx, a count, a label and a color,
 * SplashColorInfo stores one color-card entry, and SplashFillsInfo carries arrays of both as
 * sub-data info.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NCharts
{
    //色斑填充信息
    public class SplashFill
    {
        public int idx = 0;
        public int count = 0;
        public string label = "";
        public Color color = Color.Orange;
    }
    //色卡条数据信息
    public class SplashColorInfo
    {
        public int idx = 0;
        public Color color = Color.Gray;
        public string desc = "";
        public SplashColorInfo(int idx, Color color, string desc)
        {
            this.idx = idx;
            this.color = color;
            this.desc = desc;
        }
    }
    //色斑属性信息
    public class SplashFillsInfo : ItemSubDataInfo
    {
        /// <summary>
        /// Both arrays start as null, so readers must handle null as well as empty arrays.
        /// </summary>
        private SplashColorInfo[] m_colorInfoList = null;
        public SplashColorInfo[] ColorInfoList
        {
            get { return m_colorInfoList; }
            set { m_colorInfoList = value; }
        }
        SplashFill[] m_splashFillList = null;
        public SplashFill[] SplashFillsList
        {
            get { return m_splashFillList; }
            set { m_splashFillList = value; }
        }
    }
}
