/*
 * Wind symbol data holding speed, direction angle and the Lb ratio, which defaults to 1.5; the
 * constructor sets the inherited type field to eWind.
 */
namespace NCharts
{
    public class SymbolWind : SymbolBase
    {
        float m_speed = 0;
        public float Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }
        //风向
        float m_angle = 0;
        public float Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }
        //风杆比例,特大符号中指把圈长度
        float m_lb = 1.5f;
        public float Lb
        {
            get { return m_lb; }
            set { m_lb = value; }
        }
        public SymbolWind()
        {
            m_type = ESymbolType.eWind;
        }
    }
}
