/*
 * Draws a WinForms chart of time-based data series and lets the user inspect, drag, pan and zoom
 * it with the mouse. doPaint hands over an ItemDataGraphics, and InitWithData seeds the two
 * ScaleDragHelper objects with its value range. Each OnPaint first sizes the helpers' window spans
 * from the control size, then Draw renders everything into an off-screen bitmap and copies it to
 * the window. Each point goes from data values to canvas pixels to window pixels through those
 * helpers, and the Y axis is flipped on the way. Mouse handlers change the selected point indexes
 * and the helpers' offset and scale, and then request a repaint. Dragging a point only raises
 * DraggingDataPtToEvent and leaves any change to the data to its handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NCharts
{
	/// <summary>
	/// Chart canvas that keeps the current graphics data, the per-show-type drawers and the mouse
	/// and selection state between paints.
	/// </summary>
	public class ItemGraphicsCanvas : ItemCanvasBase
	{
		#region 用于绘制,及绘制时使用的常量
		/// <summary>
		/// Current chart data, or null after doClearAll or before any graphics data arrives;
		/// OnPaint only clears the background while it is null.
		/// </summary>
		ItemDataGraphics m_curGraphicData = null;
		/// <summary>
		/// Left and Top offset the first legend entry from the canvas corner, Width and Height size
		/// each legend swatch, and Right (27) is where the series name starts.
		/// </summary>
		private readonly Rectangle LegendStRect = new Rectangle(2, 5, 25, 16);
		/// <summary>
		/// Dispatches drawing by EItemShowType; the constructor registers one drawer for each
		/// supported show type, and InitWithData sets its colours.
		/// </summary>
		private ItemGraphicsDrawerMgr m_gDrawerMgr = new ItemGraphicsDrawerMgr();
		#endregion

		#region 鼠标选择,拖拽缩放事件处理使用的数据
		/// <summary>
		/// Button-down flags read by OnMouseMove: left drags the selected point, right pans, and
		/// middle is tracked but does nothing in a move.
		/// </summary>
		private bool m_bLBtnDown = false;
		private bool m_bMBtnDown = false;
		private bool m_bRBtnDown = false;

		/// <summary>
		/// Raised during a left drag with the series, point index, current point and the snapped,
		/// clamped target value; the canvas never writes the value itself.
		/// </summary>
		public event DraggingDataPtTo DraggingDataPtToEvent;
		/// <summary>
		/// Index into the filtered list from GetSubDataGraphics, not into SubDataList; -1 means no
		/// selection. selectedDataIdx indexes that series' points.
		/// </summary>
		private int selectedItemIdx = -1;
		private int selectedDataIdx = -1;

		/// <summary>
		/// Mouse position at the last button press, used as the origin of a right-button pan.
		/// </summary>
		private Point m_clickPt;
		private Point m_StPt;

		/// <summary>
		/// X and Y mapping state (offset, scale, value range, window span) shared by painting,
		/// hit-testing and the mouse handlers.
		/// </summary>
		private ScaleDragHelper m_sdHelperX = new ScaleDragHelper();
		private ScaleDragHelper m_sdHelperY = new ScaleDragHelper();
		/// <summary>
		/// X and Y pan offsets captured at button press, so a right drag sets an absolute offset
		/// from its start point and does not add up per move.
		/// </summary>
		private float sdXClickOffset = 0.0f;
		private float sdYClickOffset = 0.0f;
		private float sdYClickScale = 1.0f;
		#endregion

		private bool m_bShowTitle = false;
		private bool m_bShowXLabels = false;
		private float m_ScaleDelta = 1.3f; // 用来控制放大缩小的速度

		#region 用于绘制时的参数设定
		/// <summary>
		/// Registers one drawer per show type; the boolean chooses the dashed form of lines and
		/// curves. An item whose show type has no drawer here is not drawn by DrawItems.
		/// </summary>
		public ItemGraphicsCanvas()
			: base()
		{
			m_gDrawerMgr.Reg(EItemShowType.ePoint, new ItemGraphicsDrawPoints());
			m_gDrawerMgr.Reg(EItemShowType.eLine, new ItemGraphicsDrawLines(false));
			m_gDrawerMgr.Reg(EItemShowType.eDashLine, new ItemGraphicsDrawLines(true));
			m_gDrawerMgr.Reg(EItemShowType.eCurve, new ItemGraphicsDrawCurves(false));
			m_gDrawerMgr.Reg(EItemShowType.eDashCurve, new ItemGraphicsDrawCurves(true));
			m_gDrawerMgr.Reg(EItemShowType.eColumn, new ItemGraphicsDrawColumns());
			m_gDrawerMgr.Reg(EItemShowType.eSymbol, new ItemGraphicsDrawSymbols());
			m_gDrawerMgr.Reg(EItemShowType.eLabeledLines, new ItemGraphicsDrawLabeledLines());
			m_gDrawerMgr.Reg(EItemShowType.eSplashFill, new ItemGraphicsDrawSplashFill());
		}
		/// <summary>
		/// Translucent black (alpha 32) passed to the drawer manager in InitWithData.
		/// </summary>
		private Color ShadowColor
		{
			get
			{
				return Color.FromArgb(32, 0, 0, 0);
			}
		}
		private float XLabelYOffset
		{
			get
			{
				return 2;
			}
		}
		private float YLabelXOffset
		{
			get
			{
				return 2;
			}
		}
		/// <summary>
		/// Text boxes are 400 px wide (TextRectW) and centred on their anchor by subtracting this
		/// half-width, which leaves room for long labels.
		/// </summary>
		private float TextRectHalfW
		{
			get
			{
				return 200;
			}
		}
		private float TextRectW
		{
			get
			{
				return TextRectHalfW * 2;
			}
		}
		public bool ShowTitle
		{
			get
			{
				return m_bShowTitle;
			}
			set
			{
				m_bShowTitle = value;
			}
		}
		public bool ShowXLabels
		{
			get
			{
				return m_bShowXLabels;
			}
			set
			{
				m_bShowXLabels = value;
			}
		}
		#endregion

		/// <summary>
		/// Zoom factor for one wheel notch: scrolling up scales by this value and scrolling down by
		/// its reciprocal, so at 1.3 the steps are ×1.3 and ×0.769. It must stay positive and above
		/// 1 for scrolling up to zoom in.
		/// </summary>
		public float ScaleDelta
		{
			get
			{
				return m_ScaleDelta;
			}
			set
			{
				m_ScaleDelta = value;
			}
		}
#region 公共方法
		/// <summary>
		/// Copies another canvas's X pan offset and zoom onto this one and repaints, so both show
		/// the same X window; the Y mapping is left alone.
		/// </summary>
		public void SetScaleDragXTo(ItemGraphicsCanvas src)
		{
			m_sdHelperX.Offset = src.m_sdHelperX.Offset;
			m_sdHelperX.CurScale = src.m_sdHelperX.CurScale;
            this.InvalidateMe();
		}
		/// <summary>
		/// Resets the X mapping to its identity offset and scale, with no repaint of its own, so
		/// the caller must invalidate to see the change.
		/// </summary>
		public void ResetScaleDragX()
		{
			m_sdHelperX.LoadIdentity();
		}
		public void ResetScaleDragY()
		{
			m_sdHelperY.LoadIdentity();
		}
#endregion
#region 用于绘制
		/// <summary>
		/// Drops the data reference; the next OnPaint finds it null and only clears to BackColor.
		/// </summary>
		protected override void doClearAll()
		{
			this.m_curGraphicData = null;
			Invalidate();
		}
		/// <summary>
		/// Data that is not ItemDataGraphics is ignored, and the previous chart stays on screen
		/// with no repaint.
		/// </summary>
		protected override void doPaint(ItemDataBase data)
		{
			if (InitWithData(data))
				Invalidate();
		}
		/// <summary>
		/// Stores the data, pushes the selection and drawing colours into the drawers, and loads
		/// each axis's value range from the lower-left and upper-right corners of DataDspRgn.
		/// Returns false, changing nothing, when the cast fails.
		/// </summary>
		private bool InitWithData(ItemDataBase data)
		{
			ItemDataGraphics graphicData = data as ItemDataGraphics;
			if(null == graphicData)
				return false;

			this.m_curGraphicData = graphicData;
			m_gDrawerMgr.SetParams(graphicData.SelectionFillColor, graphicData.SelectionStrokeColor, Color.LightSlateGray, Color.AliceBlue, ShadowColor, 2);
			this.m_sdHelperX.InitValueRange(graphicData.DataDspRgnLL.X, graphicData.DataDspRgnUR.X);
			this.m_sdHelperY.InitValueRange(graphicData.DataDspRgnLL.Y, graphicData.DataDspRgnUR.Y);

			return true;
		}
		/// <summary>
		/// Builds a fresh list of only the ItemDataSubGraphics entries of SubDataList, in their
		/// order; selection indexes, drawing and the legend all index this filtered list. Returns
		/// null when there is no data or no sub-data list, and an empty list when none match.
		/// </summary>
		private List<ItemDataSubGraphics> GetSubDataGraphics()
		{
			if(null == this.m_curGraphicData)
				return null;
			if(null == this.m_curGraphicData.SubDataList)
				return null;

			List<ItemDataSubGraphics> lstResult = new List<ItemDataSubGraphics>();
			foreach(ItemSubDataBase subData in this.m_curGraphicData.SubDataList)
			{
				ItemDataSubGraphics subGraphics = subData as ItemDataSubGraphics;
				if (null != subGraphics)
					lstResult.Add(subGraphics);
			}
			return lstResult;
		}
#endregion

#region 事件处理
		/// <summary>
		/// Every button press records the click point and the current X and Y offsets; only the
		/// left button also hit-tests and stores the point under the cursor as the selection.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.m_clickPt.X = e.X;
			this.m_clickPt.Y = e.Y;
			this.sdXClickOffset = this.m_sdHelperX.Offset;
			this.sdYClickOffset = this.m_sdHelperY.Offset;
			this.sdYClickScale = this.m_sdHelperY.CurScale;
			if (MouseButtons.Left == e.Button)
			{
				this.m_StPt.X = e.X;
				this.m_StPt.Y = e.Y;
				this.m_bLBtnDown = true;
				Point ptWnd = new Point(e.X, e.Y);
				// This resets both indexes to -1 first, so a left click on empty space clears the
				// selection and a later drag moves nothing.
				this.SelectPoint(ptWnd, ref this.selectedItemIdx, ref this.selectedDataIdx);
			}
			else if(MouseButtons.Middle == e.Button)
			{
				this.m_bMBtnDown = true;
			}
			else if(MouseButtons.Right == e.Button)
			{
				this.m_bRBtnDown = true;
			}

			base.OnMouseDown(e);
		}
		/// <summary>
		/// Releasing a button only clears its flag; the selection stays as it is after a left drag.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (MouseButtons.Left == e.Button)
			{
				this.m_bLBtnDown = false;

				List<ItemDataSubGraphics> lstGdata = GetSubDataGraphics();
				if (null != lstGdata)
				{
					if (selectedItemIdx >= 0 && selectedItemIdx < lstGdata.Count)
					{
						ItemDataSubGraphics curSubData = lstGdata[selectedItemIdx];
						if(selectedDataIdx >= 0 && selectedDataIdx < curSubData.GetDataCount())
						{
						}
					}
				}

			}
			else if(MouseButtons.Middle == e.Button)
			{
				this.m_bMBtnDown = false;
			}
			else if(MouseButtons.Right == e.Button)
			{
				this.m_bRBtnDown = false;
			}

			base.OnMouseUp(e);
		}
		/// <summary>
		/// Handles the four modes in priority order: left drag moves a point, middle does nothing,
		/// right drag pans, and with no button held it is a hover that updates the selection.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Takes focus on each move so later mouse-wheel events go to this control.
			this.Focus();
			bool bInvalidate = false;

			if(m_bLBtnDown)
			{
				List<ItemDataSubGraphics> lstGdata = GetSubDataGraphics();
				if(null != lstGdata)
				{
					if (selectedItemIdx >= 0 && selectedItemIdx < lstGdata.Count)
					{
						ItemDataSubGraphics curSubData = lstGdata[selectedItemIdx];
						if (!curSubData.LockData)
						{
							if (selectedDataIdx >= 0 && selectedDataIdx < curSubData.GetDataCount())
							{
								// A series can start later than the chart; its X values are hours
								// from its own start, so the difference in hours is removed from
								// the window-based X.
								TimeSpan tsDValue = curSubData.StDateTime - m_curGraphicData.StDateTime;
								// X comes from the window-to-value map; Y undoes the flip used
								// when drawing by taking canvas size minus the canvas position
								// before mapping back to a value.
								PointF pfTemp = new PointF(m_sdHelperX.GetWnd2Value(e.X) - (float)tsDValue.TotalHours, m_sdHelperY.GetCanvas2Value(m_sdHelperY.GetCanvasSize() - m_sdHelperY.GetWnd2Canvas(e.Y)));

								// Snaps X to the nearest of XSegCount equal steps across the value
								// range. Example: range 48 and 24 segments give steps of 2; a raw
								// X of 7.3 from min 0 gives (int)(3.65 + 0.5) = 4, so X becomes 8.
								// Steps of 0.001 or less are skipped to avoid a runaway count.
								if (m_curGraphicData.XSegCount > 0)
								{
									float fXSegValue = m_sdHelperX.GetValueRange() / m_curGraphicData.XSegCount;
									if (fXSegValue > 0.001f)
									{
										int iSegCount = (int)((pfTemp.X - m_sdHelperX.GetValueMin()) / fXSegValue + 0.5f);
										pfTemp.X = iSegCount * fXSegValue + m_sdHelperX.GetValueMin();
									}
								}
								// Clamps the target to the helpers' value range on both axes, so
								// the event never proposes a value outside the chart.
								if (pfTemp.X < m_sdHelperX.GetValueMin())
								{
									pfTemp.X = m_sdHelperX.GetValueMin();
								}
								else if (pfTemp.X > m_sdHelperX.GetValueMax())
								{
									pfTemp.X = m_sdHelperX.GetValueMax();
								}
								if (pfTemp.Y < m_sdHelperY.GetValueMin())
								{
									pfTemp.Y = m_sdHelperY.GetValueMin();
								}
								else if (pfTemp.Y > m_sdHelperY.GetValueMax())
								{
									pfTemp.Y = m_sdHelperY.GetValueMax();
								}

								// Raised on every move while dragging, with the point's current
								// value and the proposed one; a handler must update the data for
								// the point to move on screen.
								if (null != this.DraggingDataPtToEvent)
								{
									this.DraggingDataPtToEvent(curSubData, selectedDataIdx, curSubData.GetValue(selectedDataIdx), pfTemp);
								}
							}
							// Repaints on any move of an unlocked selected series, even when the
							// point index is out of range.
							bInvalidate = true;
						}
					}
				}
			}
			else if(m_bMBtnDown)
			{
				//...NOTHING
			}
			else if(m_bRBtnDown)
			{
				// The pan offset is the offset at press plus the pixel distance moved; for
				// example, an offset of 10 and a drag of 25 px right give MoveTo(35).
				int iDeltaX = e.X - this.m_clickPt.X;
				int iDeltaY = e.Y - this.m_clickPt.Y;
				float fOffsetX = this.sdXClickOffset + iDeltaX;
				float fOffsetY = this.sdYClickOffset + iDeltaY;

				this.m_sdHelperX.MoveTo(fOffsetX);
				this.m_sdHelperY.MoveTo(fOffsetY);
				// Moves always go to the helpers, but repaint and sync with other canvases happen
				// only while either axis is zoomed in beyond 1.0001.
				float fMinSc = 0.0001f;
				if (this.m_sdHelperX.CurScale > 1.0f + fMinSc
					|| this.m_sdHelperY.CurScale > 1.0f + fMinSc)
				{
					bInvalidate = true;
					if(null != this.CanvasInterface)
					{
						this.CanvasInterface.SyncCanvasInfo(this);
					}
				}
			}
			else
			{
				// Hover hit-test: repaint only when the highlighted point changes, which keeps
				// plain mouse movement from redrawing the bitmap each time.
				int itemIdxO = this.selectedItemIdx;
				int ptIdxO = this.selectedDataIdx;
				Point ptWnd = new Point(e.X, e.Y);
				this.SelectPoint(ptWnd, ref this.selectedItemIdx, ref this.selectedDataIdx);
				if (this.selectedItemIdx != itemIdxO || this.selectedDataIdx != ptIdxO)
					bInvalidate = true;
			}

			// base.OnMouseMove, and so any MouseMove subscribers, runs only when something changed
			// enough to need a repaint.
			if (bInvalidate)
			{
				base.OnMouseMove(e);
                this.InvalidateMe();
			}
		}
		/// <summary>
		/// Zooms around the cursor position on one axis: Y by default, or X while the right button
		/// is held, which also syncs with other canvases.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Any negative wheel delta zooms by the reciprocal; the size of the delta is ignored,
			// so one event is one step whatever the notch count.
			float fScale = (e.Delta < 0) ? (1 / this.m_ScaleDelta) : this.m_ScaleDelta;
			if (this.m_bRBtnDown)
			{
				this.m_sdHelperX.Scale(fScale, e.X);
				if(null != this.CanvasInterface)
				{
					this.CanvasInterface.SyncCanvasInfo(this);
				}
			}
			else
			{
				this.m_sdHelperY.Scale(fScale, e.Y);
			}
			base.OnMouseWheel(e);
            this.InvalidateMe();
		}
		/// <summary>
		/// Clears the selection when the cursor leaves, so no highlight or tip stays behind.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.selectedItemIdx = -1;
			this.selectedDataIdx = -1;
			this.InvalidateMe();
		}
		/// <summary>
		/// Window spans must be set here, before Draw, because every conversion in Draw and later
		/// hit-tests use them; they follow the current control size and margins.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (null == m_curGraphicData)
			{
				e.Graphics.Clear(this.BackColor);
				return;
			}
			ItemDataGraphics.EAxisXDspPos axisPos = m_curGraphicData.AxisXPos;
			// X window runs from the left blank to the width minus the right blank.
			this.m_sdHelperX.SetWndSize(m_curGraphicData.BlankLeft, this.Width - m_curGraphicData.BlankRight);
			// The Y window leaves room for the X axis band at the top or bottom; with no axis it
			// starts at -1 and runs to the full height.
			switch (axisPos)
			{
				case ItemDataGraphics.EAxisXDspPos.eNone:
					this.m_sdHelperY.SetWndSize(-1.0f, this.Height);
					break;
				case ItemDataGraphics.EAxisXDspPos.eTop:
					this.m_sdHelperY.SetWndSize(m_curGraphicData.AxisXHeight, this.Height);
					break;
				case ItemDataGraphics.EAxisXDspPos.eBottom:
					this.m_sdHelperY.SetWndSize(0, this.Height - m_curGraphicData.AxisXHeight);
					break;
			}
			this.Draw(e.Graphics);
		}
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			InvalidateMe();
		}
		/// <summary>
		/// The paint handler covers the whole client area with the bitmap or Clear, so skipping the
		/// background erase avoids flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)//防止背景重绘
		{
		}
		#endregion

		#region 用于绘制函数(缩放鼠标选择/转GDI值(Value2Wnd/Wnd2Value等)
		private void InvalidateMe()
		{
			this.Invalidate();
		}
		#region 选择点,找出点击的数据
		/// <summary>
		/// Hit-tests a window point against visible series and returns the first point found, so a
		/// lower series index wins on overlap. It fails fast when the cursor is outside the plot
		/// window or outside a series' bounds grown by its largest point size.
		/// </summary>
		bool SelectPoint(Point mousePt, ref int itemIdx, ref int ptIdx)
		{
			// Both outputs are reset first, so every false return also means no selection.
			itemIdx = ptIdx = -1;
			List<ItemDataSubGraphics> lstGdata = GetSubDataGraphics();
			if (null == lstGdata)
				return false;

			RectangleF rDraw = GetDrawingWndRect(m_sdHelperX, m_sdHelperY);
			if (rDraw.Contains(mousePt.X, mousePt.Y) == false)
				return false;
			
			for (int iItemIdx = 0; iItemIdx < lstGdata.Count; iItemIdx++)
			{
				ItemDataSubGraphics curItem = lstGdata[iItemIdx];
				if (curItem.Visible == false)
					continue;
				if (null == curItem.DataPoints)
					continue;
				int iMaxPointSize = curItem.GetMaxPtSize();
				// Window-space bounds of the series, grown by the largest point size so that
				// points on the edge can still be hit.
				RectangleF rItemValue = GetValueWndRect(curItem, m_curGraphicData.StDateTime, m_sdHelperX, m_sdHelperY);
				rItemValue.Inflate(iMaxPointSize, iMaxPointSize);
				if (rItemValue.Contains(mousePt.X, mousePt.Y) == false)
					continue;

				// 现在只查一遍数值窗口坐标在选择位置附近的点，如果有精度需要调整）可以查第二遍。
				ItemDataPt[] ptArray = GetValueWndPts(curItem, m_curGraphicData.StDateTime, m_sdHelperX, m_sdHelperY);
				// A point matches when the cursor lies strictly inside a square of half-side size
				// + 1 around it; for example, size 4 at (100, 50) accepts X from 96 to 104.
				for (int iPtIdx = 0; iPtIdx < ptArray.Length; iPtIdx++)
				{
					ItemDataPt pi = ptArray[iPtIdx];
					int r = pi.size + 1; // +1 是为了好选择
					Point p = new Point((int)pi.pt.X, (int)pi.pt.Y);

					if (p.X - r < mousePt.X
						&& p.X + r > mousePt.X
						&& p.Y - r < mousePt.Y
						&& p.Y + r > mousePt.Y)
					{
						itemIdx = iItemIdx;
						ptIdx = iPtIdx;
						return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region 将数据转化为GDI 坐标或GDI 转化为数据
		/// <summary>
		/// Maps a series' value rectangle, shifted by its start-time offset in hours, into window
		/// coordinates. Because Y is flipped, the value Bottom gives the window top and Top gives
		/// the window bottom.
		/// </summary>
		RectangleF GetValueWndRect(ItemDataSubGraphics curItem, DateTime canvasStDT, ScaleDragHelper sdX, ScaleDragHelper sdY)
		{
			RectangleF rItemValue = new RectangleF(curItem.ValueRect.Location, curItem.ValueRect.Size);
			TimeSpan ts = curItem.StDateTime - canvasStDT;
			rItemValue.Offset((float)ts.TotalHours, 0);
			float fCSY = sdY.GetCanvasSize();
			RectangleF rItemWnd = new RectangleF();
			rItemWnd.X = sdX.GetValue2Wnd(rItemValue.Left);
			rItemWnd.Width = sdX.GetValue2Wnd(rItemValue.Right) - rItemWnd.X;

			rItemWnd.Y = sdY.GetCanvas2Wnd(fCSY - sdY.GetValue2Canvas(rItemValue.Bottom));
			rItemWnd.Height = sdY.GetCanvas2Wnd(fCSY - sdY.GetValue2Canvas(rItemValue.Top)) - rItemWnd.Y;
			return rItemWnd;
		}
		/// <summary>
		/// The plot area in window coordinates, as the helpers' current window spans that OnPaint
		/// last set.
		/// </summary>
		RectangleF GetDrawingWndRect(ScaleDragHelper sdX, ScaleDragHelper sdY)
		{
			float wXMin = sdX.GetWndMin();
			float wXMax = sdX.GetWndMax();
			float wYMin = sdY.GetWndMin();
			float wYMax = sdY.GetWndMax();
			RectangleF rCoor = new RectangleF(wXMin, wYMin, wXMax - wXMin, wYMax - wYMin);
			return rCoor;
		}
		/// <summary>
		/// Returns points in canvas coordinates (bitmap space before the blank translation) with
		/// every other point attribute copied. X includes the series' start offset in hours and Y
		/// is flipped against the canvas height; null for missing or empty points.
		/// </summary>
		ItemDataPt[] GetCanvasPts(ItemDataSubGraphics curItem, DateTime canvasStDT, ScaleDragHelper sdX, ScaleDragHelper sdY)	// 把点的信息转化为Canvas信息
		{
			ItemDataPt[] ptArray = curItem.DataPoints;
			if(null == ptArray)
				return null;
			if (0 == ptArray.Length)
				return null;
			TimeSpan tsDValue = curItem.StDateTime - canvasStDT;
			float fdValueX = (float)tsDValue.TotalHours;
			float fCSY = sdY.GetCanvasSize();
			List<ItemDataPt> lstPtsCan = new List<ItemDataPt>();
			foreach (ItemDataPt pt in ptArray)
			{
				float valuex = sdX.GetValue2Canvas(pt.pt.X + fdValueX);
				float valuey = fCSY - sdY.GetValue2Canvas(pt.pt.Y);

				PointF ptOnCanvas = new PointF(valuex, valuey);
				ItemDataPt ptCan = new ItemDataPt(ptOnCanvas, pt.size, pt.shape, pt.color, pt.tipTitle, pt.symbolData);
				lstPtsCan.Add(ptCan);
			}
			return lstPtsCan.ToArray();
		}
		//从值到窗口坐标的转换
		ItemDataPt[] GetValueWndPts(ItemDataSubGraphics curItem, DateTime canvasStDT, ScaleDragHelper sdX, ScaleDragHelper sdY)
		{
			// Same transform as GetCanvasPts, plus the canvas-to-window step, giving the window
			// positions that hit-testing needs.
			ItemDataPt[] ptArray = curItem.DataPoints;
			if(null == ptArray)
				return null;
			if (0 == ptArray.Length)
				return null;
			TimeSpan tsDValue = curItem.StDateTime - canvasStDT;
			float fdValueX = (float)tsDValue.TotalHours;
			float fCSY = sdY.GetCanvasSize();
			List<ItemDataPt> lstValuePts = new List<ItemDataPt>();
			foreach (ItemDataPt pt in ptArray)
			{
				float valuex = sdX.GetValue2Wnd(pt.pt.X + fdValueX);
				float valuey = sdY.GetCanvas2Wnd(fCSY - sdY.GetValue2Canvas(pt.pt.Y));

				PointF ptOnCanvas = new PointF(valuex, valuey);
				ItemDataPt ptWnd = new ItemDataPt(ptOnCanvas, pt.size, pt.shape, pt.color, pt.tipTitle, pt.symbolData);
				lstValuePts.Add(ptWnd);
			}
			return lstValuePts.ToArray();
		}

		/// <summary>
		/// Canvas X position of each X label value, one entry per label in the same order; null
		/// when there are no labels.
		/// </summary>
		float[] GetCanvasLabelX()
		{
			SLabel[] pLabel = this.m_curGraphicData.LabelX;
			if(null == pLabel)
				return null;
			if(0 == pLabel.Length)
				return null;

			float[] pOut = new float[pLabel.Length];
			for (int i = 0; i < pLabel.Length; i++ )
			{
				float fPosOnCanvas = this.m_sdHelperX.GetValue2Canvas(pLabel[i].value);
				pOut[i] = fPosOnCanvas;
			}
			return pOut;
		}
		/// <summary>
		/// Canvas Y position of each Y label, flipped so larger values sit higher; one entry per
		/// label.
		/// </summary>
		float[] GetCanvasLabelY()
		{
			SLabel[] pLabel = this.m_curGraphicData.LabelY;
			if(null == pLabel)
				return null;
			if(0 == pLabel.Length)
				return null;

			float fH = this.m_sdHelperY.GetCanvasSize();
			float[] pOut = new float[pLabel.Length];
			for (int i = 0; i < pLabel.Length; i++)
			{
				float fPosOnCanvas = fH - this.m_sdHelperY.GetValue2Canvas(pLabel[i].value);
				pOut[i] = fPosOnCanvas;
			}
			return pOut;
		}
		
		/// <summary>
		/// Canvas positions of the highlight lines; DrawHighLightLines and DrawTexts rely on the
		/// indexes matching the source array.
		/// </summary>
		float[] GetCanvasHighLightX()
		{
			SHighLightLine[] pLabel = this.m_curGraphicData.HighLightLabelX;
			if(null == pLabel)
				return null;
			if(0 == pLabel.Length)
				return null;

			float[] pOut = new float[pLabel.Length];
			for (int i = 0; i < pLabel.Length; i++)
			{
				float fPosOnCanvas = this.m_sdHelperX.GetValue2Canvas(pLabel[i].value);
				pOut[i] = fPosOnCanvas;
			}
			return pOut;
		}
		float[] GetCanvasHighLightY()
		{
			SHighLightLine[] pLabel = this.m_curGraphicData.HighLightLabelY;
			if(null == pLabel)
				return null;
			if(0 == pLabel.Length)
				return null;

			float fH = this.m_sdHelperY.GetCanvasSize();
			float[] pOut = new float[pLabel.Length];
			for (int i = 0; i < pLabel.Length; i++)
			{
				float fPosOnCanvas = fH - this.m_sdHelperY.GetValue2Canvas(pLabel[i].value);
				pOut[i] = fPosOnCanvas;
			}
			return pOut;
		}
        /// <summary>
        /// Turns each X label value (hours from the chart start) into the hour of day it lands on,
        /// with no zero padding. Example: start 22:00 and value 5 give 03:00 the next day, shown as
        /// "3".
        /// </summary>
        string[] GetLabelXString()
        {
            SLabel[] pLabel = this.m_curGraphicData.LabelX;
            if (null == pLabel)
                return null;
            if (0 == pLabel.Length)
                return null;

            string[] pOut = new string[pLabel.Length];
            DateTime stDt = new DateTime();
            for (int i = 0; i < pLabel.Length; i++)
            {
                stDt = m_curGraphicData.StDateTime.AddHours(pLabel[i].value);
                int t = stDt.Hour;
                pOut[i] = t.ToString();   // 直接显示小时
            }
            return pOut;
        }
		#endregion

		#region 绘制函数
		/// <summary>
		/// Builds the frame in a bitmap the size of the canvas plus margins and then copies it to
		/// the window. The order matters: texts fill the margins with BackColor over any item drawn
		/// outside the plot, and the legend and tip come after that so they stay visible.
		/// </summary>
		void Draw(Graphics g)
		{
			int iBlankL = m_curGraphicData.BlankLeft;
			int iBlankT = (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eTop) ? m_curGraphicData.AxisXHeight : 0;

			// Bitmap width is the scaled canvas width plus both side blanks; height is the canvas
			// height plus the axis band, or 1 px when no axis is shown.
			float fW = m_sdHelperX.GetCanvasSize() + m_curGraphicData.BlankLeft + m_curGraphicData.BlankRight;
			float fH = m_sdHelperY.GetCanvasSize() + ((m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eNone) ? 1 : m_curGraphicData.AxisXHeight);
			// Sizes of 2 px or less skip drawing entirely and leave the window as it was.
			if (fW > 2 && fH > 2)
			{
				using (Bitmap pBmp = new Bitmap((int)fW, (int)fH))
				using (Graphics gX = Graphics.FromImage(pBmp))
				{
					gX.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

					gX.Clear(this.BackColor);
					// Shifts the origin so canvas (0, 0) lands after the left blank and below a
					// top axis band.
					gX.TranslateTransform(iBlankL, iBlankT);

					// Sorting happens on each paint before drawing, so the draw and legend order
					// follows the sorted list.
					m_curGraphicData.SortSubData();

					DrawItems(gX);
					DrawGrid(gX, Color.FromArgb(96, 128, 128, 128));
					DrawHighLightLines(gX);
					DrawTexts(gX);
					DrawLegend(gX);
                    DrawSelectedInfo(gX);

					// Places the bitmap where canvas 0 falls in the window, minus the margins,
					// which is how pan and zoom offsets show on screen.
					g.DrawImage(pBmp, (int)m_sdHelperX.GetCanvas2Wnd(0) - iBlankL, (int)m_sdHelperY.GetCanvas2Wnd(0) - iBlankT);
				}
			}
		}
		/// <summary>
		/// Draws vertical lines at X labels and horizontal lines at Y labels across the full
		/// canvas; when either axis has no labels, no grid is drawn at all.
		/// </summary>
		void DrawGrid(Graphics g, Color gridColor)
		{
			float[] pCanvasLabelX = GetCanvasLabelX();
			float[] pCanvasLabelY = GetCanvasLabelY();

			if (null == pCanvasLabelX || null == pCanvasLabelY)
				return;
			if (0 == pCanvasLabelX.Length || 0 == pCanvasLabelY.Length)
				return;

			float fW = m_sdHelperX.GetCanvasSize();
			float fH = m_sdHelperY.GetCanvasSize();
			using (Pen pen = new Pen(gridColor))
			{
				PointF pt1 = new PointF();
				PointF pt2 = new PointF();
				for (int i = 0; i < pCanvasLabelX.Length; i++)
				{
					pt1.X = pCanvasLabelX[i];
					pt1.Y = 0;
					pt2.X = pt1.X;
					pt2.Y = fH;
					g.DrawLine(pen, pt1, pt2);
				}
				PointF pt3 = new PointF();
				PointF pt4 = new PointF();
				for (int i = 0; i < pCanvasLabelY.Length; i++)
				{
					pt3.X = 0;
					pt3.Y = pCanvasLabelY[i];
					pt4.X = fW;
					pt4.Y = pCanvasLabelY[i];
					g.DrawLine(pen, pt3, pt4);
				}
			}
		}
		/// <summary>
		/// Draws each highlight line with its own colour, width and dash style across the full
		/// canvas height (X) or width (Y).
		/// </summary>
		void DrawHighLightLines(Graphics g)
		{
			float fW = m_sdHelperX.GetCanvasSize();
			float fH = m_sdHelperY.GetCanvasSize();

			SHighLightLine[] pLabelsX = this.m_curGraphicData.HighLightLabelX;
			if (null != pLabelsX )
			{
				// pXs has one entry per element of pLabelsX, so the indexes line up.
				float[] pXs = GetCanvasHighLightX();
				// For an empty array the helper returns null, but the loop body never runs, so the
				// null is never read.
				for (int i = 0; i < pLabelsX.Length; i++)
				{
					SHighLightLine valueX = pLabelsX[i];
					using (Pen pen = new Pen(valueX.color, valueX.width))
					{
						pen.DashStyle = valueX.dashStyle;
						PointF ptX1 = new PointF(pXs[i], 0);
						PointF ptX2 = new PointF(pXs[i], fH);
						g.DrawLine(pen, ptX1, ptX2);
					}
				}
			}

			SHighLightLine[] pLabelsY = this.m_curGraphicData.HighLightLabelY;
			if (null != pLabelsY)
			{
				float[] pYs = GetCanvasHighLightY();
				for (int i = 0; i < pLabelsY.Length; i++)
				{
					SHighLightLine valueY = pLabelsY[i];
					using (Pen pen = new Pen(valueY.color, valueY.width))
					{
						pen.DashStyle = valueY.dashStyle;
						PointF ptY1 = new PointF(0, pYs[i]);
						PointF ptY2 = new PointF(fW, pYs[i]);
						g.DrawLine(pen, ptY1, ptY2);
					}
				}
			}
		}
		/// <summary>
		/// For each visible series, draws its selection band first and then its shape and extra
		/// detail, so the band stays behind the data.
		/// </summary>
		void DrawItems(Graphics g)
		{
			List<ItemDataSubGraphics> lstGdata = GetSubDataGraphics();
			if((null == lstGdata)||(0 == lstGdata.Count))
				return ;

			for (int i = 0; i < lstGdata.Count; i++)
			{
				ItemDataSubGraphics curItem = lstGdata[i];
				if (curItem.Visible == false)
					continue;
				ItemDataPt[] pCanvasPts = GetCanvasPts(curItem, m_curGraphicData.StDateTime, m_sdHelperX, m_sdHelperY);
				if(null == pCanvasPts)
					continue;
				PointF[] pPtOnly = ItemDataSubGraphics.GetPtsOnly(pCanvasPts);

				// Only the selected series gets the selected point index; every other series gets
				// -1.
				int iSelPtIdx = (this.selectedItemIdx == i) ? this.selectedDataIdx : -1;
				this.DrawAffectiveArea(g, curItem, iSelPtIdx);
				m_gDrawerMgr.Draw(curItem.ShowType, g, curItem, pPtOnly, (int)m_sdHelperY.GetCanvasSize(), iSelPtIdx);
				m_gDrawerMgr.DrawSilk(curItem.ShowType, g, curItem, m_sdHelperX, m_sdHelperY, iSelPtIdx);
			}
		}
		/// <summary>
		/// Draws a series' inflated hit-test bounds, mapped back from window to canvas coordinates
		/// to match the bitmap.
		/// </summary>
		void DrawItemBounds(Graphics g, ItemDataSubGraphics curItem)
		{
			using (Pen pen = new Pen(curItem.Color, 2))
			{
				int iMaxPointSize = curItem.GetMaxPtSize();
				RectangleF rItemValue = GetValueWndRect(curItem, m_curGraphicData.StDateTime, m_sdHelperX, m_sdHelperY);
				rItemValue.Inflate(iMaxPointSize, iMaxPointSize);
				g.DrawRectangle(pen, m_sdHelperX.GetWnd2Canvas(rItemValue.X),
					m_sdHelperY.GetWnd2Canvas(rItemValue.Y),
					m_sdHelperX.GetWnd2Canvas(rItemValue.Right) - m_sdHelperX.GetWnd2Canvas(rItemValue.Left),
					m_sdHelperY.GetWnd2Canvas(rItemValue.Bottom) - m_sdHelperY.GetWnd2Canvas(rItemValue.Top));
			}
		}
        /// <summary>
        /// Shades a full-height band centred on the selected point, AffectWidth value units wide,
        /// in the point's colour at alpha 32.
        /// </summary>
        void DrawAffectiveArea(Graphics g, ItemDataSubGraphics selItem, int selIdx)
        {
            if( selIdx >= 0 && selIdx < selItem.GetDataCount())
            {
                // Turns the value width into pixels by the difference of two mapped positions,
                // which also takes in the current zoom; bands of 0.5 px or less are skipped.
                float wW = this.m_sdHelperX.GetValue2Canvas(selItem.AffectWidth) - m_sdHelperX.GetValue2Canvas(0);
                if (wW > 0.5f)
                {
                    ItemDataPt ptSel = selItem.GetValue(selIdx);
                    TimeSpan tsDValue = selItem.StDateTime - m_curGraphicData.StDateTime;
                    float ptx = this.m_sdHelperX.GetValue2Canvas(ptSel.pt.X + (float)tsDValue.TotalHours);
                    Rectangle rtSpace = new Rectangle((int)(ptx - wW / 2), 0, (int)(wW), (int)this.m_sdHelperY.GetCanvasSize());
                    Color clrSpace = Color.FromArgb (32, ptSel.color.R, ptSel.color.G, ptSel.color.B);
                    using (SolidBrush pBrush = new SolidBrush(clrSpace))
                    {
                        g.FillRectangle(pBrush, rtSpace);
                    }
                }
            }
        }
		/// <summary>
		/// Draws everything outside the data area: margin masks, plot frame, axis titles, X and Y
		/// labels with optional rotation and day markers, and highlight-line captions. All
		/// positions are canvas coordinates found from the window spans.
		/// </summary>
		private void DrawTexts(Graphics g)
		{
			// Full width and height used to centre the X and Y titles.
			float wWidth = m_sdHelperX.GetWndSize() + m_sdHelperX.GetWndMin() + m_curGraphicData.BlankLeft;
			float wHeight = m_sdHelperY.GetWndSize() + m_sdHelperY.GetWndMin();

			float fTextRectHeight = 0;
			float fFontSize = 0;
			Color clrFont = new Color();
			Rectangle rect = new Rectangle();
			StringFormat sfXTitle = new StringFormat();

			sfXTitle.Alignment = StringAlignment.Center;
			sfXTitle.LineAlignment = StringAlignment.Center;

			//--
			Rectangle[] pBlanks = new Rectangle[4];
			// Four rectangles cover the left, top, right and bottom margins with BackColor, hiding
			// any part of the series that was drawn outside the window area.
			pBlanks[0] = new Rectangle((int)m_sdHelperX.GetWndMinInCanvas() - this.m_curGraphicData.BlankLeft - 1, (int)m_sdHelperY.GetWnd2Canvas(0) - 1, (int)m_sdHelperX.GetWndMin() + 1, this.Height + 1);
			pBlanks[1] = new Rectangle((int)m_sdHelperX.GetWnd2Canvas(0), (int)m_sdHelperY.GetWnd2Canvas(0), this.Width, (int)m_sdHelperY.GetWndMin());
			pBlanks[2] = new Rectangle((int)m_sdHelperX.GetWndMaxInCanvas(), (int)m_sdHelperY.GetWnd2Canvas(0) - 1, this.Width - (int)m_sdHelperX.GetWndMax(), this.Height + 1);
			pBlanks[3] = new Rectangle((int)m_sdHelperX.GetWnd2Canvas(0), (int)m_sdHelperY.GetWndMaxInCanvas(), this.Width, this.Height - (int)m_sdHelperY.GetWndMax() + 1);
			using (SolidBrush whiteBrush = new SolidBrush(this.BackColor))
			{
				g.FillRectangles(whiteBrush, pBlanks);
			}

			//--
			Rectangle actualWndRect = new Rectangle((int)m_sdHelperX.GetWndMinInCanvas(),(int)m_sdHelperY.GetWndMinInCanvas(),(int)(m_sdHelperX.GetWndMaxInCanvas() - m_sdHelperX.GetWndMinInCanvas()),(int)(m_sdHelperY.GetWndMaxInCanvas() - m_sdHelperY.GetWndMinInCanvas()));
			// Frames the current plot window in translucent blue.
			using (Pen pen = new Pen(Color.FromArgb(200, 0, 0, 200)))
			{
				g.DrawRectangle(pen, actualWndRect);
			}
			//-- title /xtitle
			fFontSize = 8;
			// Title text boxes are the font size plus 5 px tall, 13 px for size 8.
			fTextRectHeight = fFontSize + 5;
			clrFont = Color.FromArgb(128, 20, 64, 128);
			sfXTitle.Alignment = StringAlignment.Center;
			sfXTitle.LineAlignment = StringAlignment.Center;

			// The X title is drawn only when the X axis is shown, just outside the top or bottom
			// window edge plus XTitleOffset, and aligned towards the plot.
			if (m_curGraphicData.AxisXPos != ItemDataGraphics.EAxisXDspPos.eNone)
			{
				using (Font fontXTitle = new Font("Arial", fFontSize, FontStyle.Bold))
				using (SolidBrush blackBrush = new SolidBrush(clrFont))
				{

					rect.X = (int)(m_sdHelperX.GetWnd2Canvas(wWidth * 0.5f) - this.TextRectHalfW);
					if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eTop)
					{
						sfXTitle.LineAlignment = StringAlignment.Far;
						rect.Y = (int)(m_sdHelperY.GetWndMinInCanvas() - m_curGraphicData.XTitleOffset - fTextRectHeight);
					}
					else if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eBottom)
					{
						sfXTitle.LineAlignment = StringAlignment.Near;
						rect.Y = (int)(m_sdHelperY.GetWndMaxInCanvas() + m_curGraphicData.XTitleOffset);
					}
					rect.Width = (int)this.TextRectW;
					rect.Height = (int)fTextRectHeight;
					g.DrawString(m_curGraphicData.XTitle, fontXTitle, blackBrush, rect, sfXTitle);
				}
			}

			//-- title /YTitle
			fFontSize = 8;
			// Vertical text flow for the Y title, placed XTitleOffset-style by YTitleOffset left
			// of the window's left edge and centred on its height.
			sfXTitle.FormatFlags = StringFormatFlags.DirectionVertical;
			using (Font fontYTitle = new Font("Arial", fFontSize, FontStyle.Bold))
			using (SolidBrush blackBrush = new SolidBrush(clrFont))
			{
				rect.X = (int)(m_sdHelperX.GetWndMinInCanvas() - m_curGraphicData.YTitleOffset);
				rect.Y = (int)(m_sdHelperY.GetWnd2Canvas(wHeight * 0.5f) - this.TextRectHalfW);
				rect.Width = (int)fTextRectHeight;
				rect.Height = (int)this.TextRectW;
				g.DrawString(m_curGraphicData.YTitle, fontYTitle, blackBrush, rect, sfXTitle);
			}
			sfXTitle.Dispose();

			//-- Label/X
			if ((m_curGraphicData.AxisXPos != ItemDataGraphics.EAxisXDspPos.eNone) && m_curGraphicData.ShowLabelX)
			{
				// Both arrays come from LabelX and so normally have equal length; the length check
				// keeps the indexing below in step.
				float[] pTextCanvasPosX = GetCanvasLabelX();
                string[] pLabelXStr = GetLabelXString();
				if (null != pTextCanvasPosX && null != pLabelXStr)
				{
                    if (pTextCanvasPosX.Length != 0 && pLabelXStr.Length != 0 && pLabelXStr.Length == pTextCanvasPosX.Length) 
					{
						fFontSize = 8;
						fTextRectHeight = fFontSize + 5;
						clrFont = Color.FromArgb(200, 20, 20, 20);

						StringFormat stringFormat = new StringFormat();
						stringFormat.Alignment = StringAlignment.Center;

                        // Hour of day of the chart start, added to each label value below to find
                        // midnight crossings.
                        int stTime =m_curGraphicData.StDateTime.Hour;
                        SLabel[] xLabelStrs = m_curGraphicData.LabelX;
						for (int i = 0; i < pTextCanvasPosX.Length; i++)
						{
                            //---增加字符串大小的处理
                            SLabel labelStr = xLabelStrs[i];
                            // Each label can enlarge its font by addSize and choose bold; the text
                            // box grows by the same addSize.
                            using (Font font = new Font("Arial", fFontSize + labelStr.addSize, (labelStr.bold?FontStyle.Bold:FontStyle.Regular)))
							using (SolidBrush blackBrush = new SolidBrush(labelStr.color))
							{
                                // Labels whose value lies outside the visible canvas range are
                                // skipped.
                                if (this.m_sdHelperX.IsValueInCanvas(labelStr.value))
								{
									rect.X = (int)(pTextCanvasPosX[i] - this.TextRectHalfW);
									if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eTop)
									{
                                        // Above a top axis the box is shifted up by its own height
                                        // plus the offset; below a bottom axis it starts just
                                        // under the window edge.
                                        rect.Y = (int)(m_sdHelperY.GetWndMinInCanvas() - ((int)fTextRectHeight + labelStr.addSize + this.XLabelYOffset));
									}
									else if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eBottom)
									{
										rect.Y = (int)(m_sdHelperY.GetWndMaxInCanvas() + this.XLabelYOffset);
									}
									rect.Width = (int)this.TextRectW;
                                    rect.Height = (int)fTextRectHeight + labelStr.addSize;

                                    // A label's own text replaces the hour string and turns off
                                    // the day marker.
                                    bool bShowDate = true;
                                    string strShow = pLabelXStr[i];
                                    if(null != labelStr.label)
                                    {
                                        strShow = labelStr.label;
                                        bShowDate = false;
                                    }

                                    // Rotated labels (beyond ±0.01 degrees) are drawn by moving
                                    // the origin to the label anchor, rotating, drawing
                                    // near-aligned at (0, 0) and then restoring the saved
                                    // transform so later drawing is not rotated.
                                    if (labelStr.angle > 0.01f || labelStr.angle < -0.01f )
                                    {
                                        System.Drawing.Drawing2D.Matrix matOld = g.Transform;
                                        // The anchor is shifted right by half the text height so
                                        // the rotated text pivots near the tick.
                                        float trPosX = pTextCanvasPosX[i] + fTextRectHeight / 2;
                                        float trPosY = 0;

                                        if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eTop)
                                        {
                                            trPosY = m_sdHelperY.GetWndMinInCanvas() - this.XLabelYOffset;
                                        }
                                        else if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eBottom)
                                        {
                                            trPosY = m_sdHelperY.GetWndMaxInCanvas() + this.XLabelYOffset;
                                        }
                                        g.TranslateTransform(trPosX, trPosY);
                                        g.RotateTransform(labelStr.angle);
                                        stringFormat.Alignment = StringAlignment.Near;
                                        g.DrawString(strShow, font, blackBrush, new RectangleF (0,0,rect.Width,rect.Height), stringFormat);        
                                        stringFormat.Alignment = StringAlignment.Center;
                                        g.Transform = matOld;
                                    }else
                                    {
                                        g.DrawString(strShow, font, blackBrush, rect, stringFormat);
                                    }

                                    // 添加对日期的显示
                                    if (bShowDate)
                                    {
                                        // A day marker is drawn on the first label and where the
                                        // start hour plus the whole-hour value is a multiple of
                                        // 24. Example: start hour 20 and value 4 give 24, so the
                                        // day is shown.
                                        int vTime = stTime + (int)xLabelStrs[i].value;
                                        if (vTime % 24 == 0 || i == 0)
                                        {
                                            using (Font fontDay = new Font(font, FontStyle.Bold))
                                            {
                                                if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eTop)
                                                {
                                                    // The day marker sits one text row further from the
                                                    // plot than the hour label.
                                                    rect.Offset(0, -(int)fTextRectHeight);
                                                }
                                                else if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eBottom)
                                                {
                                                    rect.Offset(0, (int)fTextRectHeight);
                                                }

                                                DateTime vDT = m_curGraphicData.StDateTime;
                                                vDT = vDT.AddHours((int)xLabelStrs[i].value);
                                                // Day of month of the label's time, followed by the
                                                // "日" (day) suffix.
                                                string strDay = vDT.Day.ToString() + "日";
                                
                                                g.DrawString(strDay, fontDay, blackBrush, rect, stringFormat);
                                            }
                                        }
                                    }
								}
							}
						}
						stringFormat.Dispose();
					}
				}
			}

			//--Canvas Hight Line x
			SHighLightLine[] pHighLightLinesX = m_curGraphicData.HighLightLabelX;
			// Highlight X lines get a caption only when they have label text and their value is in
			// the visible canvas range.
			if ( null != pHighLightLinesX)
			{
				float[] pTextCanvasPosHighLightX = GetCanvasHighLightX();
				for (int i = 0; i < pHighLightLinesX.Length; i++)
				{
					SHighLightLine hilight = pHighLightLinesX[i];
					if (null == hilight.label)
						continue;
					if (m_sdHelperX.IsValueInCanvas(hilight.value))
					{
						float fTextYPos = 0;
						fFontSize = 8;
						fTextRectHeight = fFontSize + 5;
						using (Font font = new Font("Arial", fFontSize, FontStyle.Bold))
						using (SolidBrush blackBrush = new SolidBrush(hilight.color))
						{
							if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eTop)
							{
								fTextYPos = ((int)(m_sdHelperY.GetWndMinInCanvas() - ((int)fTextRectHeight + this.XLabelYOffset)));
							}
							else if (m_curGraphicData.AxisXPos == ItemDataGraphics.EAxisXDspPos.eBottom)
							{
								fTextYPos = ((int)(m_sdHelperY.GetWndMaxInCanvas() + this.XLabelYOffset));
							}
							rect.X = (int)(pTextCanvasPosHighLightX[i] - this.TextRectHalfW);
							rect.Y = (int)fTextYPos;
							rect.Width = (int)this.TextRectW;
							rect.Height = (int)fTextRectHeight;
							StringFormat stringFormat = new StringFormat();
							stringFormat.Alignment = StringAlignment.Center;
							stringFormat.LineAlignment = StringAlignment.Center;
							g.DrawString(hilight.label, font, blackBrush, rect, stringFormat);
							stringFormat.Dispose();
						}
					}
				}
			}

			// Label/ Y 
			float[] pTextPosY = GetCanvasLabelY();
			// Y labels need ShowLabelY but, unlike X labels, do not depend on the axis position.
			if (m_curGraphicData.ShowLabelY && null != pTextPosY)
			{
				if (0 != pTextPosY.Length)
				{
					fFontSize = 8;
					fTextRectHeight = fFontSize + 5;
					clrFont = Color.FromArgb(200, 20, 20, 20);

					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Far;
					SLabel[] yLabelStrs = m_curGraphicData.LabelY;
					for (int i = 0; i < pTextPosY.Length; i++)
					{
                        //---增加字符串大小的处理
                        SLabel labelStr = yLabelStrs[i];
                        // Like X labels, each Y label can enlarge and embolden its font.
                        using (Font font = new Font("Arial", fFontSize + labelStr.addSize, (labelStr.bold ? FontStyle.Bold : FontStyle.Regular)))
                        using (SolidBrush blackBrush = new SolidBrush(labelStr.color))
						{
							float h = m_sdHelperY.GetCanvasSize();
							// Visibility is tested on the flipped canvas position, since
							// IsCanvasInWnd works in canvas terms.
							float yCanPos = h - m_sdHelperY.GetValue2Canvas(labelStr.value);
							if (m_sdHelperY.IsCanvasInWnd(yCanPos))
							{
								// Right-aligned in a box that ends YLabelXOffset px left of the
								// plot, centred on the label's height.
								rect.X = (int)(m_sdHelperX.GetWndMinInCanvas() - this.YLabelXOffset - this.TextRectW);
								rect.Y = (int)(pTextPosY[i] - fTextRectHeight / 2);
								rect.Width = (int)this.TextRectW;
                                rect.Height = (int)fTextRectHeight + labelStr.addSize;
                                // Without its own text a label shows its value to one decimal, so
                                // 12.34 shows as "12.3".
                                string strShow = labelStr.value.ToString("F1");
                                if(null != labelStr.label)
                                {
                                    strShow = labelStr.label;
                                }
                                g.DrawString(strShow, font, blackBrush, rect, stringFormat);
							}
						}
					}
					stringFormat.Dispose();
				}
			}
			//-- Y
			SHighLightLine[] pHighLightLinesY = m_curGraphicData.HighLightLabelY;
			// Captions for Y highlight lines use the same placement as Y labels but use the line's
			// colour and centre vertically.
			if (null != pHighLightLinesY)
			{
				float[] pTextPosHighLightY = GetCanvasHighLightY();
				for (int i = 0; i < pHighLightLinesY.Length; i++)
				{
					SHighLightLine hilight = pHighLightLinesY[i];
					if (null == hilight.label)
						continue;
					float yCanPos = m_sdHelperY.GetCanvasSize() - m_sdHelperY.GetValue2Canvas(hilight.value);
					if (m_sdHelperY.IsCanvasInWnd(yCanPos))
					{
						fFontSize = 8;
						fTextRectHeight = fFontSize + 5;
						using (Font font = new Font("Arial", fFontSize, FontStyle.Bold))
						using (SolidBrush blackBrush = new SolidBrush(hilight.color))
						{

							rect.X = (int)(m_sdHelperX.GetWndMinInCanvas() - this.YLabelXOffset - this.TextRectW);
							rect.Y = (int)(pTextPosHighLightY[i] - fTextRectHeight / 2);
							rect.Width = (int)this.TextRectW;
							rect.Height = (int)fTextRectHeight;
							StringFormat stringFormat = new StringFormat();
							stringFormat.Alignment = StringAlignment.Far;
							stringFormat.LineAlignment = StringAlignment.Center;
							g.DrawString(hilight.label, font, blackBrush, rect, stringFormat);
							stringFormat.Dispose();
						}
					}
				}
			}
		}
		//--绘制图例
		void DrawLegend(Graphics g)
		{
			// Stacks legend entries from the last series to the first, starting near the top-left
			// of the plot; hidden series are still listed but in the preset invisible colour.
			List<ItemDataSubGraphics> lstGdata = GetSubDataGraphics();
			if((null == lstGdata)||(0 == lstGdata.Count))
				return ;

			Rectangle rect = new Rectangle();
			rect.X = 0;
			rect.Y = 0;
			rect.Width = LegendStRect.Width;
			rect.Height = LegendStRect.Height;
			// The start is the left window edge less the left blank, plus LegendStRect's offset,
			// at the canvas point matching window Y 0.
			int curPosX = (int)(m_sdHelperX.GetWndMinInCanvas() - this.m_curGraphicData.BlankLeft) + LegendStRect.Left;
			int curPosY = (int)m_sdHelperY.GetWnd2Canvas(0) + LegendStRect.Top;

			Point ptSt = new Point(curPosX, curPosY);
			for (int idx = (lstGdata.Count - 1); idx >= 0; idx--)
			{
				ItemDataSubGraphics curItem = lstGdata[idx];
			
				rect.X = ptSt.X;
				rect.Y = ptSt.Y;
				// The drawer paints the swatch and moves ptSt by ref, which sets where the next
				// entry goes.
				m_gDrawerMgr.DrawLegend(curItem.ShowType, g, curItem, rect, ref ptSt);

				float fFontSize = 8;
				Color clrName = (curItem.Visible ? curItem.Color : PresetColors.InVisibleColor);
				string strName = curItem.Name;
				Rectangle namerect = new Rectangle();
				// The name starts at LegendStRect.Right past the swatch in a 300 px box,
				// vertically centred to the swatch height.
				namerect.X = rect.X + LegendStRect.Right;
				namerect.Y = rect.Y;
				namerect.Width = 300;
				namerect.Height = rect.Height;
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				using (Font fName = new Font("Arial", fFontSize))
				using (SolidBrush namebrush = new SolidBrush(clrName))
				{
					g.DrawString(strName, fName, namebrush, namerect, sf);
				}
				sf.Dispose();
			}
        }
        //--绘制当前数据
        void DrawSelectedInfo(Graphics g)
        {
            // Shows a tooltip for the selected point only when its series has ShowTip set and both
            // indexes are in range.
            List<ItemDataSubGraphics> lstGdata = GetSubDataGraphics();
            if (null == lstGdata)
                return;

            if (this.selectedItemIdx >= 0 && this.selectedItemIdx < lstGdata.Count)
            {
                ItemDataSubGraphics curSubData = lstGdata[this.selectedItemIdx];
				
                if (curSubData.ShowTip == false)
                    return;

                if (this.selectedDataIdx >= 0 && this.selectedDataIdx < curSubData.GetDataCount())
                {
                    ItemDataPt ptSel = curSubData.GetValue(this.selectedDataIdx);
                    PointF ptValue = ptSel.pt;
                    // The tooltip anchor uses the same start offset and Y flip as the drawn
                    // points, so it sits on the highlighted marker.
                    TimeSpan tsDValue = curSubData.StDateTime - m_curGraphicData.StDateTime;
                    PointF ptOnCanvasValue = new PointF(ptValue.X + (float)tsDValue.TotalHours, ptValue.Y);
                    PointF ptOnCanvas = new PointF(m_sdHelperX.GetValue2Canvas(ptOnCanvasValue.X),
                        m_sdHelperY.GetCanvasSize() - m_sdHelperY.GetValue2Canvas(ptOnCanvasValue.Y));
                    // The shown time is the series' own start plus the point's X in hours; for
                    // example, X = 1.5 with TipShowMins shows ":30", and without it only the hour.
                    DateTime pDT = curSubData.StDateTime.AddHours(ptValue.X);
					// 有的数据要求精确到分，故加一个开关
					string timeFormat = (m_curGraphicData.TipShowMins) ? "yyyy-MM-dd HH:mm " : "yyyy-MM-dd HH时 ";
                    // Content reads as time then "[ value unit ]", with the value to one decimal.
                    string valueStr = ptValue.Y.ToString("F1");
                    string strShow = pDT.ToString(timeFormat) + "[ " + valueStr + curSubData.UnitName + " ]";
                    // The point's tipTitle, when set, takes the place of the series name as the
                    // title.
                    DrawTip(g, ptSel.tipTitle == null ? curSubData.Name : ptSel.tipTitle, strShow, ptSel.color, Color.Black, ptOnCanvas);
                }
            }
        }
        #endregion
        /// <summary>
        /// Draws a rounded tooltip box holding a bold title line and a regular content line,
        /// centred 10 px above pos and pushed back inside the plot window edges.
        /// </summary>
        private void DrawTip(Graphics g, string title, string content, Color itemColor, Color textColor, PointF pos)
        {
            using (SolidBrush brush = new SolidBrush(textColor))
            {
                using (Font font = new Font("Arial", 8, FontStyle.Bold))
                {
                    SizeF titleSize = g.MeasureString(title, font);

                    SizeF contentSize = g.MeasureString(content, font);

                    float tipSpace = 10f;
                    float tipBorder = 3f;
                    RectangleF tipRect = new RectangleF();
                    // The box is as wide as the wider line plus a 3 px border on each side, and as
                    // tall as both lines plus three borders: top, between the lines and bottom.
                    tipRect.Width = (titleSize.Width > contentSize.Width ? titleSize.Width : contentSize.Width) + tipBorder * 2;
                    tipRect.Height = titleSize.Height + contentSize.Height + tipBorder * 3;

                    // Centred horizontally on the point with the box's bottom 10 px above it.
                    tipRect.X = pos.X - tipRect.Width / 2;
                    tipRect.Y = pos.Y - tipRect.Height - tipSpace;

                    // Horizontal clamp: an overflow on the right shifts the box left to the window
                    // edge, otherwise an overflow on the left shifts it right.
                    if (tipRect.X + tipRect.Width > m_sdHelperX.GetWndMaxInCanvas())
                    {
                        tipRect.X = m_sdHelperX.GetWndMaxInCanvas() - tipRect.Width;
                    }
                    else if (tipRect.X < m_sdHelperX.GetWndMinInCanvas())
                    {
                        tipRect.X = m_sdHelperX.GetWndMinInCanvas();
                    }


                    // Vertical clamp: a box too high is moved down to the window top, and one past
                    // the bottom is lifted to end a border above it.
                    if (tipRect.Y < m_sdHelperY.GetWndMinInCanvas())
                    {
                        tipRect.Y = m_sdHelperY.GetWndMinInCanvas();
                    }
                    else if (tipRect.Y + tipRect.Height > m_sdHelperY.GetWndMaxInCanvas())
                    {
                        tipRect.Y = m_sdHelperY.GetWndMaxInCanvas() - tipRect.Height - tipBorder;
                    }


                    DrawingFuncs.DrawRoundedRect(g, tipRect, 3, Color.FromArgb(128, 255, 255, 255), itemColor, 2, true);

                    // The title sits one border (plus 2 px) inside the top-left corner.
                    RectangleF titleRect = new RectangleF(tipRect.Left + tipBorder, tipRect.Top + tipBorder + 2, titleSize.Width, titleSize.Height);
                    g.DrawString(title, font, brush, titleRect);

                    using (Font contentFont = new Font("Arial", 8))
                    {
                        // Content is aligned to the bottom border of the box, in the regular
                        // version of the font.
                        RectangleF contentRect = new RectangleF(tipRect.Left + tipBorder,
                        tipRect.Bottom - contentSize.Height - tipBorder,
                        contentSize.Width, contentSize.Height);
                        g.DrawString(content, contentFont, brush, contentRect);
                    }
                }
            }
        }
#endregion
    }
}
