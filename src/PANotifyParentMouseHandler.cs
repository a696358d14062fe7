using System.Collections.Generic;
using System.Windows.Forms;

namespace NCharts
{
    /// <summary>
    /// 属性区域通知父Form鼠标事件处理
    /// </summary>
    /// <param name="propArea">属性区域对象</param>
    /// <param name="e">鼠标参数</param>
    public delegate void PANotifyParentMouseHandler(ItemPropArea propArea, MouseEventArgs e);
    /// <summary>
    /// 通知父节点更新数据
    /// </summary>
    public delegate void PANotifyParentRefreshData();
    /// <summary>
    /// 属性按钮鼠标右键单击
    /// </summary>
    /// <param name="propArea">属性区域</param>
    /// <param name="propBtn">属性按钮</param>
    /// <param name="scrMousePt">鼠标坐标</param>
    public delegate void PANotifyPropBtnRClickHandler(ItemPropArea propArea, ItemPropBtn propBtn, System.Drawing.Point scrMousePt);    
    /// <summary>
    /// 属性区域事件处理
    /// </summary>
    /// <param name="propArea">属性区域对象</param>
    public delegate void PropAreaHandler(ItemPropArea propArea);
    /// <summary>
    /// 属性按钮区域发生变更时触发
    /// </summary>
    /// <param name="subDataList">当前可视的子数据信息</param>
    public delegate void PropBtnChangedSeq(System.Collections.Generic.List<ItemSubDataBase> subDataList);
}
