namespace NCharts
{
    /// <summary>
    /// 控制管理器在设置属性菜单时的消息处理
    /// </summary>
    /// <param name="ctrl">操作控件</param>
    /// <param name="area">属性区域</param>
    /// <param name="btn">属性按钮</param>
    public delegate void CtrlMgrPrepareMenuHandler(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn);
}
