/*
 * Control for the data-graph document. Its constructor creates a graphics canvas, hooks the
 * canvas's point-drag event and installs the canvas as this control's canvas. When the data
 * reports a change, the control clears itself and re-sets the same data object. When synchronised
 * with another graphics control, it copies only that control's X scale/drag setting. A drag event
 * from the canvas writes the new position into the dragged data point, and ResetCanvasScaleOffset
 * resets the scale/drag state of both axes.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 数据图控制对象
    /// </summary>
    public class ItemCtrlGraphics : ItemCtrlBase, ICanvasGraphics
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemCtrlGraphics()
            : base()
        {
            //构造画布对象
            ItemGraphicsCanvas graphicCanvas = new ItemGraphicsCanvas();
            //注册拖动点的处理函数
            graphicCanvas.DraggingDataPtToEvent += new DraggingDataPtTo(graphicCanvas_DraggingDataPtToEvent);
            // 设置画布
            this.SetCanvas(graphicCanvas);
        }
        /// <summary>
        /// 重置伸缩因子
        /// </summary>
        public void ResetCanvasScaleOffset()
        {
            //获取画布对象
            ItemGraphicsCanvas itemCanvas = m_itemCanvas as ItemGraphicsCanvas;
            //判空
            if (null != itemCanvas)
            {
                //置空
                itemCanvas.ResetScaleDragX();
                //置空
                itemCanvas.ResetScaleDragY();
            }
        }
        
        /// <summary>
        /// 设置数据时触发
        /// </summary>
        protected override void OnSetItemData()
        {
            // 判断数据是否有效
            if (null == m_itemData) return;
            // 判断是否是数据文档中标题
            ItemDataGraphics itemData = m_itemData as ItemDataGraphics;
            // Data that is not graph data stops here, and nothing more is done for graph data in
            // this override either.
            if (null == itemData) return;
        }

        /// <summary>
        /// 更新数据时触发
        /// </summary>
        protected override void OnItemDataModified()
        {
            // 记录当前数据
            ItemDataBase itemData = m_itemData;
            // 清除画布数
            ClearItemData();
            // 重新设置数据
            if (null != itemData && null != itemData.SubDataList)
            {
                // The data reference was captured before ClearItemData so that the same object can
                // be handed back here; data with a null SubDataList is left cleared.
                SetItemData(itemData);
            }
        }

        /// <summary>
        /// 同步两个控件之间的数据
        /// </summary>
        /// <param name="src">同步的数据源</param>
        protected override void OnSyncCanvasInfo(ItemCtrlBase src)
        {
            // 判断是否有效
            if (null == src) return;
            // 判断空间类型是否相同
            ItemCtrlGraphics srcCanvas = src as ItemCtrlGraphics;
            if (null == srcCanvas) return;
            // 获取对应的画布信息
            ItemCanvasBase thisCanvasBase = this.ItemCanvas;
            ItemGraphicsCanvas thisGraphicsCanvas = thisCanvasBase as ItemGraphicsCanvas;
            ItemCanvasBase srcCanvasBase = srcCanvas.ItemCanvas;
            ItemGraphicsCanvas srcGraphicsCanvas = srcCanvasBase as ItemGraphicsCanvas;
            // Both canvases must be graphics canvases, otherwise nothing is synchronised.
            if (null == srcGraphicsCanvas || null == thisGraphicsCanvas) return;
            // 同步拖动比例偏移
            thisGraphicsCanvas.SetScaleDragXTo(srcGraphicsCanvas);
        }
        /// <summary>
        /// 拖动坐标点到指定位置
        /// </summary>
        /// <param name="itemData"></param>
        /// <param name="selPtIdx"></param>
        /// <param name="dataPt"></param>
        /// <param name="dstPt"></param>
        void graphicCanvas_DraggingDataPtToEvent(ItemDataSubGraphics itemData, int selPtIdx, ItemDataPt dataPt, PointF dstPt)
        {
            dataPt.pt = dstPt;
            // SetValue stores the point, recomputes the series' value range and raises the series
            // change event, which editing the point object alone would not do.
            itemData.SetValue(selPtIdx, dataPt);
        }
    }
}
