namespace NCharts
{
    /// <summary>
    /// 画布接口 - 数据图
    /// </summary>
    public interface ICanvasGraphics
    {
    }
}
