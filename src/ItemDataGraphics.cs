using System;
using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 数据图文档的数据
    /// </summary>
    public class ItemDataGraphics : ItemDataBase
    {
        /// <summary>
        /// 数据图标题
        /// </summary>
        private string m_title;
        /// <summary>
        /// 标题描述
        /// </summary>
        private string m_titleDesc;
        /// <summary>
        /// 时间起始信息
        /// </summary>
        private DateTime m_stDateTime;
        /// <summary>
        /// 选中区域绘制的填充颜色
        /// </summary>
        private Color m_SelectionFillColor = Color.Gold;
        /// <summary>
        /// 选中区域绘制的勾边颜色
        /// </summary>
        private Color m_SelectionStrokeColor = Color.White;

        /// <summary>
        /// 标题信息
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set 
            { 
                m_title = value;
                // Each setter raises a modification, which makes ItemCtrlGraphics clear and reload
                // its canvas, so batch changes cost one rebuild each.
                NotifyDataModified();
            }
        }
        /// <summary>
        /// 标题描述
        /// </summary>
        public string TitleDesc
        {
            get { return m_titleDesc; }
            set { m_titleDesc = value;
            NotifyDataModified();
            }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StDateTime
        {
            get { return m_stDateTime; }
            set { m_stDateTime = value;
            NotifyDataModified();
            }
        }
        /// <summary>
        /// 选中区域绘制的填充颜色
        /// </summary>
        public Color SelectionFillColor
        {
            get { return m_SelectionFillColor; }
            set { m_SelectionFillColor = value;
            NotifyDataModified();
            }
        }
        /// <summary>
        /// 选中区域绘制的勾边颜色
        /// </summary>
        public Color SelectionStrokeColor
        {
            get { return m_SelectionStrokeColor; }
            set { m_SelectionStrokeColor = value;
            NotifyDataModified();
            }
        }
        /// <summary>
        /// 左下角
        /// </summary>
        private PointF m_dataDspRgnLL = new PointF(0, 0);
        /// <summary>
        /// 左下角
        /// </summary>
        public PointF DataDspRgnLL
        {
            // Only SetDimension writes this corner, keeping both corners and the notification in
            // step.
            get { return m_dataDspRgnLL;}
        }
        /// <summary>
        /// 顶角的数据
        /// </summary>
        private PointF m_dataDspRgnUR = new PointF(0, 0);
        /// <summary>
        /// 顶角的数据信息
        /// </summary>
        public PointF DataDspRgnUR
        {
            get { return m_dataDspRgnUR; }
        }
        /// <summary>
        /// X轴描述
        /// </summary>
        private string m_xTitle;
        /// <summary>
        /// X轴描述
        /// </summary>
        public string XTitle
        {
            get { return m_xTitle; }
            set
            {
                m_xTitle = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// X的标注数据
        /// </summary>
        private SLabel[] m_LabelX = null;
        /// <summary>
        /// X的标注数据
        /// </summary>
        public SLabel[] LabelX
        {
            get { return m_LabelX; }
            set
            {
                m_LabelX = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// 是否显示X的标注
        /// </summary>
        private bool m_showLabelX = true;
        /// <summary>
        /// 是否显示X的标注
        /// </summary>
        public bool ShowLabelX
        {
            get { return m_showLabelX; }
            set
            {
                m_showLabelX = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// Y轴描述
        /// </summary>
        private string m_yTitle;
        /// <summary>
        /// Y轴描述
        /// </summary>
        public string YTitle
        {
            get { return m_yTitle; }
            set
            {
                m_yTitle = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// Y的标注数据
        /// </summary>
        private SLabel[] m_LabelY = null;
        /// <summary>
        /// Y的标注数据
        /// </summary>
        public SLabel[] LabelY
        {
            get { return m_LabelY; }
            set
            {
                m_LabelY = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// 是否显示Y的标注
        /// </summary>
        private bool m_showLabelY = true;
        /// <summary>
        /// 是否显示Y的标注
        /// </summary>
        public bool ShowLabelY
        {
            get { return m_showLabelY; }
            set
            {
                m_showLabelY = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// X轴的段数
        /// </summary>
        private int m_XSegCount = 0;
        /// <summary>
        /// X轴的段数
        /// </summary>
        public int XSegCount
        {
            get { return m_XSegCount; }
            set
            {
                m_XSegCount = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// x轴高亮线条
        /// </summary>
        private SHighLightLine[] m_highLightLabelX = null;
        /// <summary>
        /// x轴高亮线条
        /// </summary>
        public SHighLightLine[] HighLightLabelX
        {
            get { return m_highLightLabelX; }
            set
            {
                m_highLightLabelX = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// y轴高亮线条
        /// </summary>
        private SHighLightLine[] m_highLightLabelY = null;
        /// <summary>
        /// y轴高亮线条
        /// </summary>
        public SHighLightLine[] HighLightLabelY
        {
            get { return m_highLightLabelY; }
            set
            {
                m_highLightLabelY = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// x轴描述的位置
        /// </summary>
        private EAxisXDspPos m_axisXPos = EAxisXDspPos.eNone;
        /// <summary>
        /// x轴描述的位置
        /// </summary>
        public EAxisXDspPos AxisXPos
        {
            get { return m_axisXPos; }
            set
            {
                m_axisXPos = value;
                NotifyDataModified();
            }
        }
        /// <summary>
        /// 左侧最小的空间
        /// </summary>
        private int m_blankLeft = 150;
        /// <summary>
        /// 左侧最小的空间
        /// </summary>
        public int BlankLeft
        {
            get { return m_blankLeft; }
            // The layout values below do not notify, so changing them does not trigger a redraw.
            set { m_blankLeft = value; }
        }
        /// <summary>
        /// 右侧最小的空间
        /// </summary>
        private int m_blankRight = 20;
        /// <summary>
        /// 右侧最小的空间
        /// </summary>
        public int BlankRight
        {
            get { return m_blankRight; }
            set { m_blankRight = value; }
        }
        /// <summary>
        /// X轴描述的高度
        /// </summary>
        private int m_axisXHeight = 50;
        /// <summary>
        /// X轴描述的高度
        /// </summary>
        public int AxisXHeight
        {
            get { return m_axisXHeight; }
            set { m_axisXHeight = value; }
        }
        /// <summary>
        /// X轴的偏移
        /// </summary>
        private int m_xTitleOffset = 15;
        /// <summary>
        /// X轴的偏移
        /// </summary>
        public int XTitleOffset
        {
            get { return m_xTitleOffset; }
            set { m_xTitleOffset = value; }
        }
        /// <summary>
        /// Y轴的偏移
        /// </summary>
        private int m_yTitleOffset = 60;
        /// <summary>
        /// Y轴的偏移
        /// </summary>
        public int YTitleOffset
        {
            get { return m_yTitleOffset; }
            set { m_yTitleOffset = value; }
        }
        /// <summary>
        /// 提示信息是否要显示分钟数据
        /// </summary>
        private bool m_tipShowMins = false;
        /// <summary>
        /// 提示信息是否要显示分钟数据
        /// </summary>
        public bool TipShowMins
        {
            get { return m_tipShowMins; }
            set { m_tipShowMins = value; }
        }
        /// <summary>
        /// 设置数据可见区域
        /// </summary>
        /// <param name="minX">最小的X</param>
        /// <param name="maxX">最大的X</param>
        /// <param name="minY">最小的Y</param>
        /// <param name="maxY">最大的Y</param>
        public void SetDimension(float minX, float maxX, float minY, float maxY)
        {
            // No ordering is enforced; callers must pass minX below maxX and minY below maxY.
            m_dataDspRgnLL.X = minX;
            m_dataDspRgnLL.Y = minY;
            m_dataDspRgnUR.X = maxX;
            m_dataDspRgnUR.Y = maxY;
            NotifyDataModified();
        }   
        /// <summary>
        /// X轴描述的位置描述
        /// </summary>
        public enum EAxisXDspPos
        { 
            eNone,      //没有数据结构
            eTop,       //数据结构放置到顶部
            eBottom     //数据结构放置到底部
        }
 
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemDataGraphics()
            : base()
        {

        }
        /// <summary>
        /// 数据文档数据变更子项处理
        /// </summary>
        /// <param name="dataItem">添加数据</param>
        protected override void OnSubDataAdded(ItemSubDataBase dataItem)
        {
        }
        /// <summary>
        /// 子类操作插入值时触发
        /// </summary>
        /// <param name="idx">插入位置</param>
        /// <param name="dataItem">插入的对象</param>
        protected override void OnSubDataInserted(int idx, ItemSubDataBase dataItem)
        {
        }
        /// <summary>
        /// 子类操作移除时触发
        /// </summary>
        /// <param name="dataItem">移除的对象</param>
        protected override void OnSubDataRemoved(ItemSubDataBase dataItem)
        {
        }
    }
}
