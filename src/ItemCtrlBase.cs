/*
 * Hosts a chart item as a Windows Forms control: an ItemPropArea on the left and an ItemCanvasBase
 * on the right, laid out side by side or, when furled, as the property area alone. A subclass
 * supplies the canvas through SetCanvas, and SetItemData then hands the sub data to the property
 * area, runs the OnSetItemData hook and has the canvas show the data. Fold state lives in
 * IsFurled, kept in step with the property area's BMinimized, and ReLayout and CurHeight read it.
 * Events from the property area are re-raised upward, with mouse points shifted by this control's
 * Location.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NCharts
{
    public partial class ItemCtrlBase : UserControl, ICanvasBase
    {
		/// <summary>
		/// Raised by Expand and Furl when doRefresh is true, and always by the property area's
		/// minimize and restore; each raiser skips it when nobody subscribes.
		/// </summary>
		public event CtrlNeedUpdate CtrlNeedUpdateEvent;
        public event CtrlNotifyParentMouseHandler CtrlNotifyParentMouseDownEvent;
        public event CtrlNotifyParentMouseHandler CtrlNotifyParentMouseUpEvent;
        public event CtrlNotifyParentMouseHandler CtrlNotifyParentMouseMoveEvent;
        public event CtrlNotifyPropBtnRClickHandler CtrlNotifyPropBtnRClickEvent;

        /// <summary>
        /// Sort key read by ItemCtrlSeqIdcp.
        /// </summary>
        private int m_seqId;
        public int SeqId
        {
            set { m_seqId = value; }
            get { return m_seqId; }
        }

        /// <summary>
        /// Read only by Draw to swap the border colours; the setter does not invalidate, so a
        /// repaint is needed to show a change.
        /// </summary>
        private bool m_bIsDragging = false;
        public bool IsDragging
        {
            set { m_bIsDragging = value; }
            get { return m_bIsDragging; }
        }

        // furled, m_preferredHeight is kept ...
        private bool m_isFurled = false;
        /// <summary>
        /// Read by ReLayout, CurHeight and CurHeightFixed; setting it alone leaves the property
        /// area's BMinimized unchanged, which Expand and Furl also set.
        /// </summary>
        public bool IsFurled
        {
            set { m_isFurled = value; }
            get { return m_isFurled; }
        }
        private int m_preferredHeight = 200;
        public int PreferredHeight
        {
            set { m_preferredHeight = value; }
            get { return m_preferredHeight; }
        }
        /// <summary>
        /// Example: when furled this is ItemPropArea.PropFixedHeight + 2; otherwise it is
        /// PreferredHeight, 200 unless set.
        /// </summary>
        public int CurHeight     // readonly ...
        {
            get { return IsFurled ? ItemPropArea.PropFixedHeight + 2 : PreferredHeight;}
        }
        
        private bool m_preferredHeightFixed = false;
        // current height fixed
        public bool CurHeightFixed      // readonly ...
        {
            // A furled control counts as fixed height whatever PreferredHeightFixed holds.
            get { return IsFurled || PreferredHeightFixed; }
        }
        public bool PreferredHeightFixed
        {
            set { m_preferredHeightFixed = value; }
            get { return m_preferredHeightFixed; }
        }
        
        protected ItemDataBase m_itemData = null;
        public ItemDataBase ItemData { get { return m_itemData; } }

        protected ItemPropArea m_itemPropArea = null;
        public ItemPropArea ItemCtrPropArea { get { return m_itemPropArea; } }

        protected ItemCanvasBase m_itemCanvas = null;
        public ItemCanvasBase ItemCanvas { get { return m_itemCanvas; } }

        /// <summary>
        /// Only SyncCanvasInfo uses it; while it is null, sync requests do nothing.
        /// </summary>
        private ICtrlBase m_ctrlInterface = null; 
        public ICtrlBase CtrlInterface { set { m_ctrlInterface = value; } get { return m_ctrlInterface; } }

        /// <summary>
        /// Builds and wires the property area and adds it as a child; no canvas exists until a
        /// subclass calls SetCanvas, and ReLayout returns early until then.
        /// </summary>
        public ItemCtrlBase()
        {
            InitializeComponent();

            m_itemPropArea = new ItemPropArea();
            m_itemPropArea.PropAreaMinimizeEvent += new PropAreaHandler(this.propArea_Minimize);
            m_itemPropArea.PropAreaRestoreWndEvent += new PropAreaHandler(this.propArea_RestoreWnd);
            m_itemPropArea.PropAreaDeleteEvent += new PropAreaHandler(this.propArea_Delete);
            m_itemPropArea.PropBtnChangedSeqEvent += new PropBtnChangedSeq(this.propArea_PropBtnChangedSeq);
            m_itemPropArea.NotifyParentMouseDownEvent += new PANotifyParentMouseHandler(this.propArea_MouseDown);
            m_itemPropArea.NotifyParentMouseUpEvent += new PANotifyParentMouseHandler(this.propArea_MouseUp);
            m_itemPropArea.NotifyParentMouseMoveEvent += new PANotifyParentMouseHandler(this.propArea_MouseMove);
            m_itemPropArea.NotifyPropBtnRClickEvent += new PANotifyPropBtnRClickHandler(this.propArea_PropBtnRClick);
            m_itemPropArea.NotifyParentRefreshDataEvent += new PANotifyParentRefreshData(this.propArea_RequestRefresh);
            this.Controls.Add(m_itemPropArea);
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// A null canvas is ignored and the current one kept; otherwise the old canvas is removed
        /// from Controls before the new one is linked back through CanvasInterface and added.
        /// </summary>
        protected void SetCanvas(ItemCanvasBase canvasBase)
        {
            if (null == canvasBase) return;         // condition one...
            if (null != m_itemCanvas) this.Controls.Remove(m_itemCanvas);
            canvasBase.CanvasInterface = this;
            m_itemCanvas = canvasBase;
            this.Controls.Add(m_itemCanvas);
        }

        /// <summary>
        /// Clears the canvas, then detaches the data's modified handler before dropping the
        /// reference so later changes no longer reach OnItemDataModified, then clears the property
        /// area's sub data.
        /// </summary>
        public void ClearItemData()
        {
            if (null != m_itemCanvas)
            {
                m_itemCanvas.ClearData();
            }
            if (null != m_itemData)
            {
                m_itemData.ItemDataModifiedEvent -= this.dataBase_ItemDataModifiedEvent;
                m_itemData = null;
            }
            if (null != m_itemPropArea)
            {
                m_itemPropArea.ClearSubData();
            }
        }
        /// <summary>
        /// Null input keeps the current data. It adds a handler without removing an earlier one, so
        /// ClearItemData is the step that detaches previous data. m_itemCanvas is dereferenced, so
        /// SetCanvas must come first.
        /// </summary>
        public void SetItemData(ItemDataBase dataBase)
        {
            if (null == dataBase) return;

            m_itemData = dataBase;
            m_itemData.ItemDataModifiedEvent += this.dataBase_ItemDataModifiedEvent;
            m_itemPropArea.SetItemSubData(m_itemData.SubDataList);
            OnSetItemData();
            m_itemCanvas.ShowData(m_itemData);
        }

        // item-related canvasses ...
        public void DoSyncCanvasInfo(ItemCtrlBase src)
        {
            // Copies canvas info from another control through OnSyncCanvasInfo, skipping itself
            // and null.
            if(this != src && null != src)
            {
                OnSyncCanvasInfo(src);
            }
        }
        protected virtual void OnSyncCanvasInfo(ItemCtrlBase src)
        {
        }

        /// <summary>
        /// Positions the children inside a one-pixel border; Draw relies on the canvas position set
        /// here for its splitter.
        /// </summary>
        public void ReLayout()
        {
			// be careful here !!!
            if (null == m_itemPropArea || null == m_itemCanvas) return;

            this.Invalidate();
            // Leaves one pixel at top and bottom for the border lines Draw paints.
            int height = this.Height - 2;
            if (!IsFurled)      // not minimized ...
            {
                m_itemPropArea.Location = new Point(1, 1);
                m_itemPropArea.Size = new Size(ItemPropArea.PropFixedWidth, height);
                m_itemPropArea.ReLayout();
                if (null != m_itemCanvas)
                {
                    // Leaves a two-pixel gap after the property area; if PropFixedWidth were 100,
                    // the canvas would start at x 103, and Draw would put the splitter lines at
                    // 101 and 102.
                    int cvsItemStartX = m_itemPropArea.Location.X + m_itemPropArea.Size.Width + 2;          // graph region controller floating window ...
                    m_itemCanvas.Visible = true;
                    m_itemCanvas.Location = new Point(cvsItemStartX, 1);
                    // The canvas runs to the right edge of this control.
                    m_itemCanvas.Size = new Size(this.Width - cvsItemStartX, height);
                    m_itemCanvas.ShowData(m_itemData);
                }
            }
            else
            {
                // Furled: the property area takes the full inner width and the canvas is hidden.
                m_itemPropArea.Location = new Point(1, 1);
                m_itemPropArea.Size = new Size(this.Width - 2, height);
                m_itemPropArea.ReLayout();
                if (null != m_itemCanvas)
                {
                    m_itemCanvas.Visible = false;
                }
            }
        }

        public void Expand(bool doRefresh)
        {
            // Sets the same state as propArea_RestoreWnd, but lets the caller suppress the update
            // event, for example when expanding several items before one refresh; neither this nor
            // Furl calls ReLayout itself.
            m_itemPropArea.BMinimized = false;
            IsFurled = false;
            if(doRefresh)
            {
                if (null != CtrlNeedUpdateEvent) CtrlNeedUpdateEvent();
            }
        }
        public void Furl(bool doRefresh)
        {
            m_itemPropArea.BMinimized = true;
            IsFurled = true;
            if (doRefresh)
            {
                if (null != CtrlNeedUpdateEvent) CtrlNeedUpdateEvent();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        /// <summary>
        /// Paints a dark top line, a bright bottom line (both DraggingColor while dragging) and a
        /// two-tone vertical splitter just left of the canvas.
        /// </summary>
        private void Draw(Graphics g)
        {
            Color c1 = PresetColors.BoardDark;
            Color c2 = PresetColors.BoardBright;
            if (IsDragging)
            {
                c1 = PresetColors.DraggingColor;
                c2 = PresetColors.DraggingColor;
            }
            using (Pen p1 = new Pen(c1))
            {
                g.DrawLine(p1, 0, 0, this.Width - 1, 0);
            }
            using (Pen p2 = new Pen(c2))
            {
                g.DrawLine(p2, 0, this.Height - 1, this.Width - 1, this.Height - 1);
            }
            int splitterX = m_itemCanvas.Location.X - 2;
            using (Pen p0 = new Pen(PresetColors.BoardDark))
            {
                g.DrawLine(p0, splitterX, 1, splitterX, this.Height - 2);
            }
            using (Pen p3 = new Pen(PresetColors.BoardBright))
            {
                g.DrawLine(p3, splitterX + 1, 1, splitterX + 1, this.Height - 2);
            }
        }

        /// <summary>
        /// Runs after the property area has the sub data and before the canvas shows it.
        /// </summary>
        protected virtual void OnSetItemData()
        {
        }

        protected virtual void OnItemDataModified()
        {
        }
        /// <summary>
        /// Forwards data changes to the OnItemDataModified hook.
        /// </summary>
        private void dataBase_ItemDataModifiedEvent(ItemDataBase itemData)
        {
            OnItemDataModified();
        }

        /// <summary>
        /// Driven by the property area's minimize button; unlike Furl it always raises
        /// CtrlNeedUpdateEvent.
        /// </summary>
        private void propArea_Minimize(ItemPropArea propArea)
        {
            propArea.BMinimized = true;
            IsFurled = true;
            if (null != CtrlNeedUpdateEvent) CtrlNeedUpdateEvent();
        }
        private void propArea_RestoreWnd(ItemPropArea propArea)
        {
            propArea.BMinimized = false;
            IsFurled = false;
            if (null != CtrlNeedUpdateEvent) CtrlNeedUpdateEvent();
        }
        private void propArea_Delete(ItemPropArea propArea)        // this notified from ItemPorpBtn(in ItemPropArea) and ItemCtrlContainer ...
        {
            // to do nothing ...
        }
        private void propArea_PropBtnChangedSeq(List<ItemSubDataBase> subDataList)
        {
            // Numbers the reordered list in reverse: with three entries, index 0 gets SeqId 2,
            // index 1 gets 1 and index 2 gets 0.
            for (int i = 0; i < subDataList.Count; i++)
            {
                subDataList[i].SeqId = subDataList.Count - 1 - i;
            }

            // only need to refresh canvas, not to get a big refresh (CtrlNeedUpdateEvent();)
            m_itemCanvas.ShowData(m_itemData);
            m_itemPropArea.ReLayout();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void propArea_MouseDown(ItemPropArea propArea, MouseEventArgs e)
        {
            if (null != CtrlNotifyParentMouseDownEvent)
            {
                // Shifts the point by this control's Location before passing it to the parent's
                // handler; up, move and the right click below follow the same pattern.
                CtrlNotifyParentMouseDownEvent(this, new MouseEventArgs(e.Button, e.Clicks, Location.X + e.X, Location.Y + e.Y, e.Delta));
            }
        }
        private void propArea_MouseUp(ItemPropArea propArea, MouseEventArgs e)
        {
            if (null != CtrlNotifyParentMouseUpEvent)
            {
                CtrlNotifyParentMouseUpEvent(this, new MouseEventArgs(e.Button, e.Clicks, Location.X + e.X, Location.Y + e.Y, e.Delta));
            }
        }
        private void propArea_MouseMove(ItemPropArea propArea, MouseEventArgs e)
        {
            if (null != CtrlNotifyParentMouseMoveEvent)
            {
                CtrlNotifyParentMouseMoveEvent(this, new MouseEventArgs(e.Button, e.Clicks, Location.X + e.X, Location.Y + e.Y, e.Delta));
            }
        }
        private void propArea_PropBtnRClick(ItemPropArea propArea, ItemPropBtn propBtn, Point scrMousePt)
        {
            if(null != CtrlNotifyPropBtnRClickEvent)
            {
                CtrlNotifyPropBtnRClickEvent(this, propArea, propBtn, scrMousePt);
            }
        }
        /// <summary>
        /// A refresh request from the property area only relays out this control.
        /// </summary>
        private void propArea_RequestRefresh()
        {
			ReLayout();
        }

        /// <summary>
        /// The canvas argument goes unused; the request goes to CtrlInterface with this control as
        /// its source.
        /// </summary>
        public void SyncCanvasInfo(ItemCanvasBase canvasBase)
        {
            if (null != CtrlInterface)
            {
                CtrlInterface.SyncCtrlInfo(this);
            }
        }
    }

    /// <summary>
    /// Orders controls by ascending SeqId, for use with List.Sort.
    /// </summary>
    public class ItemCtrlSeqIdcp : IComparer<ItemCtrlBase>      // for sort ... (bad name) ...
    {
        public int Compare(ItemCtrlBase x, ItemCtrlBase y)
        {
            return x.SeqId.CompareTo(y.SeqId);
        }
    }
}
