/*
 * Loads icon images embedded in the executing assembly. Each name is looked up under the
 * "NCharts.Icons." prefix, and the unknown icon is returned when the requested resource is absent.
 */
using System.Drawing;
using System.IO.Compression;
using System.Reflection;
using System.IO;

namespace NCharts
{
    /// <summary>
    /// 图标资源
    /// </summary>
    public class IconResHelper
    {
        /// <summary>
        /// Name of the fallback image that GetResIcon loads when a requested icon resource cannot
        /// be found.
        /// </summary>
        public static string UnknownIconName
        {
            get
            {
                // Combined with the prefix, this becomes "NCharts.Icons.Unknown.png".
                return "Unknown.png";
            }
        }

        /// <summary>
        /// 返回对应图标资源文件
        /// </summary>
        /// <param name="iconName">图标的名称</param>
        /// <returns>返回资源对象</returns>
        public static Image GetResIcon(string iconName)
        {
            // 构造文件起始路径
            string preName = "NCharts.Icons.";
            // 构造完整的路径名称
            string resName = preName + iconName;
            // 加载数据文件
            Stream resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resName);
            // 加载失败
            if (null == resStream)
            {
                // 使用未知类型
                return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(preName+UnknownIconName));
            }
            else
                return new Bitmap(resStream);
        }
    }
}
