using System;
using System.Collections.Generic;

namespace NCharts
{
    /// <summary>
    /// 排序数据
    /// </summary>
    public class ItemSubDataSeqIdcp : IComparer<ItemSubDataBase>
    {
        /// <summary>
        /// 比较两个子项的ID
        /// </summary>
        /// <param name="x">第一个子项</param>
        /// <param name="y">第二个子项</param>
        /// <returns>返回比较的结果</returns>
        public int Compare(ItemSubDataBase x, ItemSubDataBase y)
        {
            // Sorts by SeqId ascending; x and y must not be null.
            return x.SeqId.CompareTo(y.SeqId);
        }
    }
}
