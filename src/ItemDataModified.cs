namespace NCharts
{
    /// <summary>
    /// 数据发生变换的消息处理
    /// </summary>
    /// <param name="itemData">数据对象</param>
    public delegate void ItemDataModified(ItemDataBase itemData);
}
