namespace NCharts
{
    /// <summary>
    /// 控件基类 - 文档标题
    /// </summary>
    public interface ICtrlBase
    {
        /// <summary>
        /// 同步控件信息
        /// </summary>
        /// <param name="src">同步之间的数据源对象</param>
        void SyncCtrlInfo(ItemCtrlBase src);
    }
}
