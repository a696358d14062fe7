namespace NCharts
{
    /// <summary>
    /// 形状类型
    /// </summary>
    public enum EItemPointType
    {
        /// <summary>
        /// Values are the point shapes read from ItemDataPt.shape.
        /// </summary>
        eRect,              //矩形类型
        eCycle,             //椭圆类型
        eTriangle,          //三角形状
        eDiamond            //菱形
    }
}
