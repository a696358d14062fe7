namespace NCharts
{
    /// <summary>
    /// 标识类型
    /// </summary>
    public enum ESymbolType
    {
        /// <summary>
        /// Each value must match the SymbolBase subclass that sets it, or the drawers skip the
        /// point.
        /// </summary>
        eWeather,           //天气样式
        eWind,              //风样式
        eWindVane,          //风杆
        eCloudAmount,       //云量
        eText               //文字
    }
}
