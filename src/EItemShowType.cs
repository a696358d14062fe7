namespace NCharts
{
    /// <summary>
    /// 显示类型
    /// </summary>
    public enum EItemShowType
    {
        /// <summary>
        /// Order sets the numeric values, so new kinds should be added at the end.
        /// </summary>
        ePoint,             //点
        eLine,              //线
        eDashLine,          //虚线
        eCurve,             //曲线
        eDashCurve,         //虚曲线
        eColumn,            //柱状图
        eSymbol,             //标识
        eLabeledLines,      //标签线
        eSplashFill         //带飞溅效果填充
    }
}
