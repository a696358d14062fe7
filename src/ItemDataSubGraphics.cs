/*
 * Holds one series of chart points together with its display settings and a cached bounding
 * rectangle of the point coordinates. SetData, SetValue and Clear change the points, and each of
 * them refreshes the cached rectangle through UpdateDataRect and then raises
 * DataGraphSubGroupModifiedEvent if it has subscribers. Readers get the array itself, a count,
 * single points by index, the largest point size or a plain coordinate array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NCharts
{
    /// <summary>
    /// 数据图的单组数据
    /// </summary>
    public class ItemDataSubGraphics : ItemSubDataBase
    {
        /// <summary>
        /// 单组数据变更的消息
        /// </summary>
        public event DataGraphSubGroupModified DataGraphSubGroupModifiedEvent;
        /// <summary>
        /// 数据点
        /// </summary>
        private ItemDataPt[] m_dataPoints = null;
        /// <summary>
        /// 数据值的范围
        /// </summary>
        private RectangleF m_valueRect = new RectangleF(0, 0, 0, 0);
        /// <summary>
        /// 是否锁定数据
        /// </summary>
        private bool m_lockData = true;
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime m_stDateTime;
        /// <summary>
        /// 影响宽度
        /// </summary>
        private float m_affectWidth = 0;
        /// <summary>
        /// 显示类型
        /// </summary>
        private EItemShowType m_showType = EItemShowType.eLine;
        /// <summary>
        /// 是否显示提示
        /// </summary>
        private bool m_showTip = true;

        /// <summary>
        /// 数据点
        /// </summary>
        public ItemDataPt[] DataPoints
        {
            get { return m_dataPoints; }
        }
        /// <summary>
        /// 数据值的范围
        /// </summary>
        public RectangleF ValueRect
        {
            // Bounds of all point coordinates as cached by UpdateDataRect; it is not recomputed
            // when points are edited through the DataPoints array directly.
            get { return m_valueRect; }
        }
        /// <summary>
        /// 是否锁定数据
        /// </summary>
        public bool LockData
        {
            get { return m_lockData; }
            set { m_lockData = value; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StDateTime
        {
            get { return m_stDateTime; }
            set { m_stDateTime = value; }
        }
        /// <summary>
        /// 影响宽度
        /// </summary>
        public float AffectWidth
        {
            get { return m_affectWidth; }
            set { m_affectWidth = value; }
        }
        /// <summary>
        /// 显示类型
        /// </summary>
        public EItemShowType ShowType
        {
            get { return m_showType; }
            set { m_showType = value; }
        }
        /// <summary>
        /// 是否显示提示
        /// </summary>
        public bool ShowTip
        {
            get { return m_showTip; }
            set { m_showTip = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemDataSubGraphics()
            : base()
        {
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="pts">数据点</param>
        public void SetData(ItemDataPt[] pts)
        {
            // 判断数据是否有效
            if (null == pts) return;
            // A null or empty array is ignored: the previous points stay and no event is raised.
            if (pts.Length == 0) return;
            // 复制数据
            m_dataPoints = new ItemDataPt[pts.Length];
            // The array is copied, so later changes to the caller's array slots do not affect this
            // series, but the point objects themselves are shared.
            pts.CopyTo(m_dataPoints, 0);
            // 更新范围
            UpdateDataRect(m_dataPoints);
            // 通知变更
            if (null != DataGraphSubGroupModifiedEvent)
                DataGraphSubGroupModifiedEvent();
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void Clear()
        {
            m_dataPoints = null;
            // With no points, the value range becomes an empty rectangle at the origin.
            UpdateDataRect(m_dataPoints);
            if (null != DataGraphSubGroupModifiedEvent)
                DataGraphSubGroupModifiedEvent();
        }

        /// <summary>
        /// 获取数据个数
        /// </summary>
        /// <returns>数据个数</returns>
        public int GetDataCount()
        {
            // Zero when no points have been set or after Clear.
            if (null == m_dataPoints) return 0;
            else return m_dataPoints.Length;
        }

        /// <summary>
        /// 获取指定位置的数据
        /// </summary>
        /// <param name="i">索引</param>
        /// <returns>数据点，无效时返回null</returns>
        public ItemDataPt GetValue(int i)
        {
            // Out-of-range indexes and an empty series give null rather than an exception.
            if (null != m_dataPoints && i >= 0 && i < m_dataPoints.Length)
                return m_dataPoints[i];
            return null;
        }

        /// <summary>
        /// 设置指定位置的数据
        /// </summary>
        /// <param name="i">索引</param>
        /// <param name="pt">数据点</param>
        public void SetValue(int i, ItemDataPt pt)
        {
            if (null == m_dataPoints) return;
            // An invalid index or an empty series is ignored silently, with no range update and no
            // event.
            if (i < 0 || i >= m_dataPoints.Length) return;
            m_dataPoints[i] = pt;
            // The whole range is rescanned even though only one point changed.
            UpdateDataRect(m_dataPoints);
            if (null != DataGraphSubGroupModifiedEvent)
                DataGraphSubGroupModifiedEvent();
        }

        /// <summary>
        /// 更新数据的范围
        /// </summary>
        /// <param name="pts">数据点</param>
        private void UpdateDataRect(ItemDataPt[] pts)
        {
            if (null == pts)
            {
                m_valueRect = new RectangleF(0, 0, 0, 0);
                return;
            }
            // 最小值与最大值
            PointF minPt = new PointF(pts[0].pt.X, pts[0].pt.Y);
            // Both extremes start at the first point. A non-null array is never empty here,
            // because SetData rejects empty input and Clear sets null.
            PointF maxPt = new PointF(pts[0].pt.X, pts[0].pt.Y);
            // Example: points (1,5), (4,2) and (3,9) give min (1,2) and max (4,9), so the
            // rectangle is X 1, Y 2, width 3, height 7.
            foreach (ItemDataPt item in pts)
            {
                if (item.pt.X < minPt.X) minPt.X = item.pt.X;
                else if (item.pt.X > maxPt.X) maxPt.X = item.pt.X;

                if (item.pt.Y < minPt.Y) minPt.Y = item.pt.Y;
                else if (item.pt.Y > maxPt.Y) maxPt.Y = item.pt.Y;
            }
            m_valueRect = new RectangleF(minPt.X, minPt.Y, maxPt.X - minPt.X, maxPt.Y - minPt.Y);
        }

        /// <summary>
        /// 获取最大的点尺寸
        /// </summary>
        /// <returns>最大尺寸</returns>
        public int GetMaxPtSize()
        {
            if (null == m_dataPoints) return 0;
            // Starting from 0 means the result is never negative; sizes 3, 7 and 5 give 7.
            int maxSize = 0;
            foreach (ItemDataPt item in m_dataPoints)
            {
                maxSize = item.size > maxSize ? item.size : maxSize;
            }
            return maxSize;
        }

        /// <summary>
        /// 仅获取点坐标
        /// </summary>
        /// <param name="dataPt">数据点</param>
        /// <returns>坐标数组</returns>
        public static PointF[] GetPtsOnly(ItemDataPt[] dataPt)
        {
            // Returns the coordinates in the same order and length as the input, dropping size,
            // colour and symbol data.
            PointF[] pts = new PointF[dataPt.Length];
            for (int i = 0; i < dataPt.Length; i++)
            {
                pts[i] = dataPt[i].pt;
            }
            return pts;
        }
    }
}
