namespace NCharts
{
    /// <summary>
    /// 标识绘制风象样式的定义
    /// </summary>
    public class SymbolWindVane : SymbolBase
    {
        /// <summary>
        /// 风速
        /// </summary>
        private float m_speed = 0;
        /// <summary>
        /// 风速
        /// </summary>
        public float Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }
        /// <summary>
        /// 角度
        /// </summary>
        private float m_angle = 0;
        /// <summary>
        /// 角度
        /// </summary>
        public float Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }
        /// <summary>
        /// 箭的长度
        /// </summary>
        private float m_bl = 2.8f;
        /// <summary>
        /// 箭的长度
        /// </summary>
        public float Bl
        {
            get { return m_bl; }
            set { m_bl = value; }
        }
        /// <summary>
        /// 风向杆
        /// </summary>
        public SymbolWindVane()
            : base()
        {
            // The type tag is what ItemGraphicsDrawSymbols switches on; it must match the class or
            // the cast there yields null and nothing is drawn.
            m_type = ESymbolType.eWindVane;
        }
    }
}
