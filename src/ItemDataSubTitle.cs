using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 标题数据的子数据，设置一些属性数据
    /// </summary>
    public class ItemDataSubTitle : ItemSubDataBase
    {
        /// <summary>
        /// 构造函数
        /// 根据自身的类型设置相关的属性
        /// </summary>
        public ItemDataSubTitle()
            : base()
        {
            // The name, color and icon are fixed here, so every title sub-item starts with the
            // same button look.
            this.Name = "数据信息";         //属性名称
            this.Color = Color.Snow;        //属性值
            // The icon name is looked up by IconResHelper under the NCharts.Icons. prefix.
            this.IconName = "Text.png";     //配置信息中对应的ICON资源地址
        }
    }

}
