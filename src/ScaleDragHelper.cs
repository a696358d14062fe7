/*
 * Maps one axis between three spaces: data values, a canvas whose length is the window length
 * times the scale, and window coordinates in which the canvas is shifted by an offset. Value
 * range, window bounds and scale limits are set first. Scale and MoveTo then change the scale and
 * offset, clamping the scale to its limits and the offset to between window size minus canvas size
 * and 0. Conversions chain value to canvas to window and back.
 */
namespace NCharts
{
    //数值<-->画布<-->窗口
    public class ScaleDragHelper
    {
        //参数配置
        float fScaleMin = 1;
        float fScaleMax = 5;
        //数值范围
        float fValueMin = 0;
        float fValueMax = 0;
        //观察窗口范围
        float fWndMin = 0;
        float fWndMax = 0;
        //动态数据
        float fScale = 1;
        /// <summary>
        /// Canvas start relative to the window start; a negative value scrolls the canvas toward
        /// lower window positions.
        /// </summary>
        float fOffset = 0;
        #region 设定参数
        public void InitValueRange(float fMin, float fMax)
        {
            fValueMin = fMin;
            fValueMax = fMax;
        }
        public void SetWndSize(float fMin, float fMax)
        {
            fWndMin = fMin;
            fWndMax = fMax;
        }
        public void SetScaleLimit(float fMin, float fMax)
        {
            fScaleMin = fMin;
            fScaleMax = fMax;
        }
        #endregion
        #region 操作
        public void LoadIdentity()
        {
            // The property setters skip LimitScale and LimitOffset, so this resets without
            // clamping.
            Offset = 0;
            CurScale = 1;
        }
        public void Scale(float f, float fCenter)
        {
            // Zooms about fCenter: keeps the value under fCenter, scales and clamps, then picks
            // the offset that puts that value back at fCenter. E.g. window 0..100, values 0..10,
            // scale 1, Scale(2, 50): v=5, canvas 200, offset 50-100 = -50.
            float v = GetWnd2Value(fCenter);
            // Offset is zeroed first so GetValue2Wnd below measures the new scale from an
            // unshifted canvas.
            fOffset = 0;
            fScale *= f;
            LimitScale();
            fOffset = fCenter - GetValue2Wnd(v);
            LimitOffset();
        }
        void LimitScale()
        {
            if (fScale < fScaleMin)
                fScale = fScaleMin;
            else if (fScale > fScaleMax)
                fScale = fScaleMax;
        }
        public void MoveTo(float f)     //可简化，但这么写易理解
        {
            fOffset = f;
            LimitOffset();
        }
        void LimitOffset()
        {
            // Allowed range is window size minus canvas size up to 0; e.g. window 100 and canvas
            // 200 allow offsets from -100 to 0.
            float xMaxLimit = GetWndSize() - GetCanvasSize();
            if (fOffset < xMaxLimit)
                fOffset = xMaxLimit;
            else if (fOffset > 0)
                fOffset = 0;
        }
        #endregion
        #region 取动态参数
        public float CurScale
        {
            get { return fScale; }
            set { fScale = value; }
        }
        public float Offset
        {
            get { return fOffset; }
            set { fOffset = value; }
        }
        #endregion
        #region 边界值
        //窗口大小
        public float GetWndSize()
        {
            return fWndMax - fWndMin;
        }
        public float GetWndMin()
        {
            return fWndMin;
        }
        public float GetWndMax()
        {
            return fWndMax;
        }
        //画布在窗口
        public float GetWndMinInCanvas()
        {
            return -fOffset;
        }
        public float GetWndMaxInCanvas()
        {
            return GetWndSize() - fOffset;
        }
        public bool IsCanvasInWnd(float f)
        {
            // Both bounds are inclusive, so points exactly on the window edges count as inside.
            float rt = GetCanvas2Wnd(f);
            if ((rt >= fWndMin && rt <= fWndMax))
                return true;
            else return false;
        }
        //数值在画布
        public bool IsValueInCanvas(float f)
        {
            // Compares in canvas space against the visible span, which runs from -offset to window
            // size minus offset.
            float valueToCanvasLeft = GetValue2Canvas(f);
            if ((valueToCanvasLeft >= GetWndMinInCanvas() && valueToCanvasLeft <= GetWndMaxInCanvas()))
                return true;
            else return false;
        }
        //画布大小
        public float GetCanvasSize()
        {
            return (fWndMax - fWndMin) * fScale;
        }
        //数值范围
        public float GetValueRange()
        {
            return fValueMax - fValueMin;
        }
        public float GetValueMin()
        {
            return fValueMin;
        }
        public float GetValueMax()
        {
            return fValueMax;
        }
        #endregion
        #region 数值转换
        //数值转到画布
        public float GetValue2Canvas(float f)
        {
            //比例
            if (GetValueRange() < 0.0001f)  //保护
                return 0;
            // E.g. values 0..10 on a 200-long canvas give a ratio of 20, so value 5 maps to canvas
            // 100.
            float fRatio = GetCanvasSize() / GetValueRange();
            return (f - fValueMin) * fRatio;
        }
        //数值转到窗口
        public float GetValue2Wnd(float f)
        {
            return GetCanvas2Wnd(GetValue2Canvas(f));
        }
        //画布转到窗口
        public float GetCanvas2Wnd(float f)
        {
            // Window position = canvas position + offset + window start; GetWnd2Canvas is its
            // exact inverse.
            return f + fOffset + fWndMin;
        }
        //窗口转到画布
        public float GetWnd2Canvas(float f)
        {
            return f - fWndMin - fOffset;
        }
        //窗口转到数值
        public float GetWnd2Value(float f)
        {
            return GetCanvas2Value(GetWnd2Canvas(f));
        }
        //画布转到数值
        public float GetCanvas2Value(float f)
        {
            // Guards against dividing by a zero or tiny canvas, returning 0 instead.
            if (GetCanvasSize() < 0.0001f)
                return 0;
            float fRatio = GetValueRange() / GetCanvasSize();
            return f * fRatio + fValueMin;
        }
        #endregion
    }
}
