using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 控制操作通知属性按钮鼠标右键
    /// </summary>
    /// <param name="ctrl">操作控件</param>
    /// <param name="area">操作区域</param>
    /// <param name="btn">属性按钮</param>
    /// <param name="scrMousePt">鼠标屏幕位置</param>
    public delegate void CtrlNotifyPropBtnRClickHandler(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn, Point scrMousePt);    

    /// <summary>
    /// 属性管理响应预菜单
    /// </summary>
    /// <param name="ctrl">操作控件</param>
    /// <param name="area">属性管理</param>
    /// <param name="btn">属性按钮</param>
    public delegate void PrePropBtnMenuHandler(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn);
}
