namespace NCharts
{
    /// <summary>
    /// 数据曲线图的单组数据变更的消息处理
    /// </summary>
    public delegate void DataGraphSubGroupModified();
}
