namespace NCharts
{
    /// <summary>
    /// 扩展的菜单的点击事件
    /// </summary>
    /// <param name="menuBtn">菜单按钮</param>
    /// <param name="ctrl">操作控件</param>
    /// <param name="area">操作属性区域</param>
    /// <param name="btn">操作按钮</param>
    /// <returns>如果菜单已处理，应该返回true</returns>
    public delegate bool ExternClickPropBtnMenuHandler(PropBtnMenuItem menuBtn, ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn);
}
