namespace NCharts
{
    /// <summary>
    /// 控件需要更新
    /// </summary>
    public delegate void CtrlNeedUpdate();
}
