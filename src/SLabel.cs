using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 标注结构
    /// </summary>
    public struct SLabel
    {
        /// <summary>
        /// 值
        /// </summary>
        public float value;
        /// <summary>
        /// 值描述
        /// </summary>
        public string label;
        /// <summary>
        /// 颜色
        /// </summary>
        public Color color;
        /// <summary>
        /// 是否是粗体
        /// </summary>
        public bool bold;
        /// <summary>
        /// 尺寸的增加量
        /// </summary>
        public int addSize;
        /// <summary>
        /// 标识旋转的角度
        /// </summary>
        public float angle;
        /// <summary>
        /// 构造标注
        /// </summary>
        /// <param name="v">标注值</param>
        /// <param name="l">标注描述</param>
        /// <param name="c">颜色</param>
        public SLabel(float v, string l, Color c)
        {
            // The short form leaves the label regular, unenlarged and unrotated.
            value = v;
            label = l;
            color = c;
            bold = false;
            addSize = 0;
            angle = 0;
        }
        /// <summary>
        /// 构造标注
        /// </summary>
        /// <param name="v">标注值</param>
        /// <param name="l">标注描述</param>
        /// <param name="c">颜色</param>
        /// <param name="isbold">是否是粗体</param>
        /// <param name="adds">尺寸增加量</param>
        /// <param name="ang">旋转角度</param>
        public SLabel(float v, string l, Color c, bool isbold, int adds, float ang)
        {
            value = v;
            label = l;
            color = c;
            bold = isbold;
            addSize = adds;
            angle = ang;
        }
    }
}
