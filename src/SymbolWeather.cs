namespace NCharts
{
    /// <summary>
    /// 绘制天气的参数
    /// </summary>
    public class SymbolWeather : SymbolBase
    {
        /// <summary>
        /// 天气类型，参考ID定义
        /// </summary>
        private int m_id = 0;
        /// <summary>
        /// 天气类型
        /// </summary>
        public int Id
        {
            // Passed as is to DrawWeather as the symbol index.
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// 线宽
        /// </summary>
        private float m_lb = 0.18f;
        /// <summary>
        /// 线宽
        /// </summary>
        public float Lb
        {
            get { return m_lb; }
            set { m_lb = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SymbolWeather()
            : base()
        {
            // The type tag chooses the drawing branch and must match this class.
            m_type = ESymbolType.eWeather;
        }
    }
}
