/*
 * Control for the title document. It builds a title canvas that refers back to this control. When
 * title data is set, it passes the sub-data list to the property area and shows the data on the
 * canvas.
 */
using System.Windows.Forms;

namespace NCharts
{
    /// <summary>
    /// 标题控制对象
    /// </summary>
    public class ItemCtrlTitle : ItemCtrlBase, ICanvasTitle
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemCtrlTitle()
        {
            // 创建画布对象
            ItemTitleCanvas titleCanvas = new ItemTitleCanvas();
            // Back-reference so the canvas can reach this control through its title interface.
            titleCanvas.CanvasInterface = this;
            // 设置画布
            this.SetCanvas(titleCanvas);
        }

        /// <summary>
        /// 设置数据时触发
        /// </summary>
        protected override void OnSetItemData()
        {
            // 判断数据是否有效
            if (null == m_itemData) return;
            // 判断是否是数据文档中标题
            ItemDataTitle itemTitle = m_itemData as ItemDataTitle;
            if (null == itemTitle) return;
            // 设置子信息
            m_itemPropArea.SetItemSubData(m_itemData.SubDataList);
            // 设置画布
            m_itemCanvas.ShowData(m_itemData);
        }
        
        /// <summary>
        /// 更新数据时触发
        /// </summary>
        protected override void OnItemDataModified()
        {
        }
    }
}
