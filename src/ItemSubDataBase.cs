using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 单组数据的基类
    /// </summary>
    public abstract class ItemSubDataBase
    {
        /// <summary>
        /// 在列表中的序号
        /// </summary>
        private int m_seqId = 0;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name = "";
        /// <summary>
        /// 颜色
        /// </summary>
        private Color m_color = Color.Black;
        /// <summary>
        /// 图标资源名称
        /// </summary>
        private string m_iconName = "";
        /// <summary>
        /// 是否可见
        /// </summary>
        private bool m_visible = true;
        /// <summary>
        /// 单位名称
        /// </summary>
        private string m_unitName = "";
        /// <summary>
        /// 附加信息
        /// </summary>
        private ItemSubDataInfo m_additionalInfo = null;

        /// <summary>
        /// 在列表中的序号
        /// </summary>
        public int SeqId
        {
            get { return m_seqId; }
            set { m_seqId = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }
        /// <summary>
        /// 图标资源名称
        /// </summary>
        public string IconName
        {
            get { return m_iconName; }
            set { m_iconName = value; }
        }
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get { return m_unitName; }
            set { m_unitName = value; }
        }
        /// <summary>
        /// 附加信息
        /// </summary>
        public ItemSubDataInfo AdditionalInfo
        {
            get { return m_additionalInfo; }
            set { m_additionalInfo = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemSubDataBase()
        {
        }
    }
}
