namespace NCharts
{
    /// <summary>
    /// 画布基类 - 标题画布
    /// </summary>
    public interface ICanvasBase
    {
        /// <summary>
        /// 同步控制画布信息
        /// </summary>
        /// <param name="canvasBase">同步之间的数据源对象</param>
        void SyncCanvasInfo(ItemCanvasBase canvasBase);
    }
}
