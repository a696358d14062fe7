using System.Windows.Forms;

namespace NCharts
{
    /// <summary>
    /// 属性按钮通知父控件鼠标事件
    /// </summary>
    /// <param name="propBtn">属性按钮</param>
    /// <param name="e">鼠标参数</param>
    public delegate void BtnNotifyParentMouseHandler(ItemPropBtn propBtn, MouseEventArgs e);
}
