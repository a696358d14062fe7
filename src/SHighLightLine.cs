using System.Drawing;
using System.Drawing.Drawing2D;

namespace NCharts
{
    /// <summary>
    /// 高亮线
    /// </summary>
    public struct SHighLightLine
    {
        /// <summary>
        /// 值
        /// </summary>
        public float value;
        /// <summary>
        /// 描述
        /// </summary>
        public string label;
        /// <summary>
        /// 线类型
        /// </summary>
        public DashStyle dashStyle;
        /// <summary>
        /// 颜色
        /// </summary>
        public Color color;
        /// <summary>
        /// 线宽
        /// </summary>
        public float width;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="v">值</param>
        /// <param name="l">描述</param>
        /// <param name="ds">线类型</param>
        /// <param name="c">颜色</param>
        /// <param name="w">线宽</param>
        public SHighLightLine(float v, string l, System.Drawing.Drawing2D.DashStyle ds, Color c, float w)
        {
            // All fields must be set before a struct constructor returns; unset ones would not
            // compile.
            value = v;
            label = l;
            dashStyle = ds;
            color = c;
            width = w;
        }
    }
}
