using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 数据点
    /// </summary>
    public class ItemDataPt
    {
        /// <summary>
        /// 坐标
        /// </summary>
        public PointF pt;
        /// <summary>
        /// 尺寸
        /// </summary>
        public int size;
        /// <summary>
        /// 形状
        /// </summary>
        public EItemPointType shape;
        /// <summary>
        /// 颜色
        /// </summary>
        public Color color;
        /// <summary>
        /// 提示标题
        /// </summary>
        public string tipTitle;
        /// <summary>
        /// 符号数据
        /// </summary>
        public SymbolBase symbolData;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pt">坐标</param>
        /// <param name="size">尺寸</param>
        /// <param name="shape">形状</param>
        /// <param name="color">颜色</param>
        /// <param name="tipTitle">提示标题</param>
        /// <param name="symbolData">符号数据</param>
        public ItemDataPt(PointF pt, int size, EItemPointType shape, Color color, string tipTitle, SymbolBase symbolData)
        {
            this.pt = pt;
            this.size = size;
            this.shape = shape;
            this.color = color;
            this.tipTitle = tipTitle;
            this.symbolData = symbolData;
        }
    }
}
