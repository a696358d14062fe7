using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 属性按钮鼠标右键消息处理
    /// </summary>
    /// <param name="propBtn">属性按钮</param>
    /// <param name="scrMousePt">屏幕鼠标位置</param>
    public delegate void BtnNotifyRClickHandler(ItemPropBtn propBtn, Point scrMousePt);
    /// <summary>
    /// 属性按钮通知刷新数据主体
    /// </summary>
    public delegate void BtnNotifyRefreshSubData(ItemSubDataBase subData);
    /// <summary>
    /// 属性按钮菜单点击事件处理
    /// </summary>
    /// <param name="menuBtn">菜单按钮</param>
    /// <param name="ctrl">操作控件</param>
    /// <param name="area">属性区域</param>
    /// <param name="btn">属性按钮</param>
    public delegate void ClickPropBtnMenuHandler(PropBtnMenuItem menuBtn, ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn);
}
