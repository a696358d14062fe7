using System.Windows.Forms;

namespace NCharts
{
    /// <summary>
    /// 控件通知父控件鼠标对象
    /// </summary>
    /// <param name="itemCtrl">控件对象</param>
    /// <param name="e">鼠标事件参数</param>
    public delegate void CtrlNotifyParentMouseHandler(ItemCtrlBase itemCtrl, MouseEventArgs e);    
}
