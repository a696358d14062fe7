/*
 * Abstract user control that leaves clearing and drawing to subclasses, with ClearData and
 * ShowData forwarding to doClearAll and doPaint and an ICanvasBase reference kept for them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NCharts
{
    // 图元基础画布（用于绘制图元）
    public abstract class ItemCanvasBase : System.Windows.Forms.UserControl
    {
        // ICanvasBase接口
        private ICanvasBase m_iCanvas = null;
        /// <summary>
        /// Starts null and is stored without checks.
        /// </summary>
        public ICanvasBase CanvasInterface
        {
            get { return m_iCanvas; }
            set { m_iCanvas = value; }
        }

        // 清空
        protected abstract void doClearAll();
        public void ClearData()
        {
            doClearAll();                        
        }
        
        // 绘制数据
        protected abstract void doPaint(ItemDataBase data);
        /// <summary>
        /// Passes data unchanged to doPaint, so the subclass handles null.
        /// </summary>
        public void ShowData(ItemDataBase data)
        {
            doPaint(data);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ItemCanvasBase
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "ItemCanvasBase";
            this.ResumeLayout(false);

        }

    }
}
