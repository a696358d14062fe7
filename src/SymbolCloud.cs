/*
 * Describes a cloud symbol whose type is fixed to eCloudAmount, with an Id defaulting to 0 and Lb
 * defaulting to 0.15.
 */
namespace NCharts
{
    public class SymbolCloud : SymbolBase
    {
        private int m_id = 0;
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        private float m_lb = 0.15f;
        public float Lb
        {
            get { return m_lb; }
            set { m_lb = value; }
        }

        public SymbolCloud()
        {
            m_type = ESymbolType.eCloudAmount;
        }
    }
}
