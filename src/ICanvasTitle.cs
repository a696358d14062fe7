namespace NCharts
{
    /// <summary>
    /// 画布接口 - 标题
    /// </summary>
    public interface ICanvasTitle
    {
    }
}
