using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 拖动数据点到指定的位置
    /// </summary>
    /// <param name="itemData">子数据源</param>
    /// <param name="selPtIdx">选择点索引</param>
    /// <param name="dataPt">选择点</param>
    /// <param name="dstPt">拖动位置</param>
    public delegate void DraggingDataPtTo(ItemDataSubGraphics itemData, int selPtIdx, ItemDataPt dataPt, PointF dstPt);     
}
