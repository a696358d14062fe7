/*
 * A small control that shows one button per sub-data entry, stacked vertically when expanded, or
 * in a row with a title label and a restore button when minimized. Button mouse events come back
 * through private handlers that track one dragged button. Moving that button past a neighbour's
 * midpoint builds a reordered sub-data list and raises PropBtnChangedSeqEvent, leaving any rebuild
 * to the event's handler. Mouse events on the area itself are re-raised in the parent's
 * coordinates, and the system buttons and left double-clicks are turned into area-level events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace NCharts
{
    public class ItemPropArea : UserControl
    {
        //属性区域的内置按钮
        private enum ESysBtn
        {
            eToTop = 0,
            eToOrigin = 1,
            eWindow = 2,
            eDelete = 3,

            eSysBtnCount = 4,
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Buttons for the current sub-data, owned by this control: ClearBtns detaches, removes and
        /// disposes them.
        /// </summary>
        List<ItemPropBtn> m_propBtns = new List<ItemPropBtn>();
        /// <summary>
        /// System buttons indexed by ESysBtn; they are built once in the constructor and kept for
        /// the control's lifetime.
        /// </summary>
        List<Button> m_sysBtns = new List<Button>();
        //该属性区域的标签
        Label m_TitleLabel = new Label();
        ToolTip m_propBtnsToolTip = new ToolTip();
        ToolTip m_toolTipPA = new ToolTip();

        /// <summary>
        /// Chooses between the vertical and single-row layouts in ReLayout, and between X and Y
        /// midpoint tests while dragging.
        /// </summary>
        bool m_bMinimized = false;
        //记录被拖动的按钮
        ItemPropBtn m_draggingBtn = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Name = "ItemPropArea";
            this.Size = new Size(36, 40);
            this.ResumeLayout(false);
        }

        //构造函数
        public ItemPropArea()
        {
            // InitializeComponent runs first so BackColor is already set when it is copied onto
            // each system button below.
            InitializeComponent();

            m_TitleLabel.Text = "Item Title";
            m_TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_TitleLabel.Visible = false;
            m_TitleLabel.MouseDoubleClick += new MouseEventHandler(TitleLabelDClick);
            Controls.Add(m_TitleLabel);
            //创建内建按钮
            for (int i = 0; i < (int)ESysBtn.eSysBtnCount; ++i)
            {
                Button btn = new Button();
                // System buttons are 6 pixels wider and 4 taller than a property button.
                btn.Size = new Size(ItemPropBtn.PropBtnFixedWidth + 6, ItemPropBtn.PropBtnFixedHeight + 4);
                btn.Visible = false;
                btn.BackColor = BackColor;
                m_sysBtns.Add(btn);
                Controls.Add(btn);
            }
            m_sysBtns[(int)ESysBtn.eToTop].Image = IconResHelper.GetResIcon("PA_TopPos.png");
            m_sysBtns[(int)ESysBtn.eToTop].Click += new EventHandler(toTop_Click);
            m_sysBtns[(int)ESysBtn.eToOrigin].Image = IconResHelper.GetResIcon("PA_RestorePos.png");
            m_sysBtns[(int)ESysBtn.eToOrigin].Click += new EventHandler(toOrigin_Click);
            m_sysBtns[(int)ESysBtn.eWindow].Image = IconResHelper.GetResIcon("PA_WndMode.png");
            m_sysBtns[(int)ESysBtn.eWindow].Click += new EventHandler(window_Click);
            m_sysBtns[(int)ESysBtn.eDelete].Image = IconResHelper.GetResIcon("PA_Delete.png");
            m_sysBtns[(int)ESysBtn.eDelete].Click += new EventHandler(delete_Click);

            m_toolTipPA.SetToolTip(m_sysBtns[(int)ESysBtn.eToTop], "置顶");
            m_toolTipPA.SetToolTip(m_sysBtns[(int)ESysBtn.eToOrigin], "回到原位置");
            m_toolTipPA.SetToolTip(m_sysBtns[(int)ESysBtn.eWindow], "恢复窗口");
            m_toolTipPA.SetToolTip(m_sysBtns[(int)ESysBtn.eDelete], "删除");
            // Property-button tooltips appear after one second, stay for ten seconds, and show
            // even when the form is not active.
            m_propBtnsToolTip.AutoPopDelay = 10000;
            m_propBtnsToolTip.InitialDelay = 1000;
            m_propBtnsToolTip.ReshowDelay = 50;
            m_propBtnsToolTip.ShowAlways = true;
        }

        #region 方法实现
        void toTop_Click(object sender, EventArgs e)
        {
            // Each system button only forwards its click to the matching event with this area as
            // the argument; with no subscriber nothing happens.
            if (null != PropAreaToTopEvent)
                PropAreaToTopEvent(this);
        }
        void toOrigin_Click(object sender, EventArgs e)
        {
            if (null != PropAreaToOriginEvent)
                PropAreaToOriginEvent(this);
        }
        void window_Click(object sender, EventArgs e)
        {
            if (null != PropAreaRestoreWndEvent)
                PropAreaRestoreWndEvent(this);
        }
        void delete_Click(object sender, EventArgs e)
        {
            if (null != PropAreaDeleteEvent)
                PropAreaDeleteEvent(this);
        }
        private void SwitchWndState()
        {
        }
        #endregion

        #region 事件定义
        #region 1.属性区域对主控件的接口
        public event PropAreaHandler PropAreaMinimizeEvent;
        public event PropAreaHandler PropAreaToTopEvent;
        public event PropAreaHandler PropAreaToOriginEvent;
        public event PropAreaHandler PropAreaRestoreWndEvent;
        public event PropAreaHandler PropAreaDeleteEvent;
        #endregion
        #region 2.属性区域对按钮列表的接口
        public event PropBtnChangedSeq PropBtnChangedSeqEvent;
        #endregion
        #region 3.按钮对属性区域的接口
        public event PANotifyParentMouseHandler NotifyParentMouseDownEvent;
        public event PANotifyParentMouseHandler NotifyParentMouseUpEvent;
        public event PANotifyParentMouseHandler NotifyParentMouseMoveEvent;
        public event PANotifyPropBtnRClickHandler NotifyPropBtnRClickEvent;
        public event PANotifyParentRefreshData NotifyParentRefreshDataEvent;
        #endregion
        #endregion

        public static int PropFixedWidth            //属性区域的固定大小
        {
            // Fixed size is one property button plus a 2-pixel margin on each side, matching the
            // 2-pixel offsets used in ReLayout.
            get { return ItemPropBtn.PropBtnFixedWidth + 4; }
        }
        public static int PropFixedHeight           //属性区域的固定大小
        {
            get { return ItemPropBtn.PropBtnFixedHeight + 4; }
        }
        public bool BMinimized                      //属性区域是否化状态
        {
            get
            {
                return m_bMinimized;
            }
            set
            {
                m_bMinimized = value;
            }
        }
        //设置子数据列表
        public void SetItemSubData(List<ItemSubDataBase> subDataList)
        {
            // A null list leaves the existing buttons and title unchanged, while an empty list
            // clears the buttons and leaves an empty title.
            if (null == subDataList)
                return;
            string strTitle = "";   //标题
            ClearBtns();
            for (int i = 0; i <= subDataList.Count - 1; ++i)
            {
                ItemSubDataBase itemSubData = subDataList[i];
                // Each button is wired to the five handlers that ClearBtns later detaches, so the
                // two sets of subscriptions must stay in step.
                ItemPropBtn propBtn = new ItemPropBtn(itemSubData);
                propBtn.NotifyParentMouseDownEvent += new BtnNotifyParentMouseHandler(OnBtnMouseDown);
                propBtn.NotifyParentMouseUpEvent += new BtnNotifyParentMouseHandler(OnBtnMouseUp);
                propBtn.NotifyParentMouseMoveEvent += new BtnNotifyParentMouseHandler(OnBtnMouseMove);
                propBtn.NotifyParentRClickEvent += new BtnNotifyRClickHandler(OnBtnRClick);
                propBtn.NotifyParentRefreshSubData += new BtnNotifyRefreshSubData(OnNotifyToRefreshSubData);
                propBtn.Size = new Size(ItemPropBtn.PropBtnFixedWidth, ItemPropBtn.PropBtnFixedHeight);
                Controls.Add(propBtn);
                m_propBtns.Add(propBtn);
                //标题=标题+子数据名称
                strTitle = strTitle + itemSubData.Name + " ";
                m_propBtnsToolTip.SetToolTip(propBtn, itemSubData.Name);
            }
            //标题栏
            m_TitleLabel.Text = strTitle;
        }
        //删除所有按钮
        private void ClearBtns()
        {
            {
                foreach (ItemPropBtn btn in m_propBtns)
                {
                    // Detaching with a new delegate works because delegates for the same method on
                    // the same instance compare equal.
                    btn.NotifyParentMouseDownEvent -= new BtnNotifyParentMouseHandler(OnBtnMouseDown);
                    btn.NotifyParentMouseUpEvent -= new BtnNotifyParentMouseHandler(OnBtnMouseUp);
                    btn.NotifyParentMouseMoveEvent -= new BtnNotifyParentMouseHandler(OnBtnMouseMove);
                    btn.NotifyParentRefreshSubData -= new BtnNotifyRefreshSubData(OnNotifyToRefreshSubData);
                    btn.NotifyParentRClickEvent -= new BtnNotifyRClickHandler(OnBtnRClick);
                    m_propBtnsToolTip.RemoveAll();
                    Controls.Remove(btn);
                    btn.Dispose();
                }
                // The list is cleared only after the loop, because removing from m_propBtns inside
                // the foreach would throw.
                m_propBtns.Clear();
                m_propBtnsToolTip.RemoveAll();
            }
        }
        //清除数据
        public void ClearSubData()
        {
            // Buttons are removed but nothing is re-laid out here; the caller decides when to call
            // ReLayout.
            ClearBtns();
            m_TitleLabel.Text = "Empty";
        }
        //对属性区域进行布局
        public void ReLayout()
        {
            if (null == m_propBtns)
                return;
            //标题标签置于底层
            m_TitleLabel.SendToBack();

            //按名称排序，为了：左边高序号 右边低序号
            m_propBtns.Sort(new PropBtnSeqIdFromMaxCp());
            //属性区域未被化
            if (!m_bMinimized)
            {
                m_TitleLabel.Visible = false;
                // Expanded: buttons stack from y=2 with 2-pixel gaps, so the button at list index
                // n sits at y = 2 + n*(PropBtnFixedHeight+2), and every system button is hidden.
                int offsetY = 2;
                foreach (ItemPropBtn propBtn in m_propBtns)
                {
                    propBtn.Location = new Point(2, offsetY);
                    propBtn.Invalidate();
                    offsetY = offsetY + 2 + ItemPropBtn.PropBtnFixedHeight;
                }
                foreach (Button btn in m_sysBtns)
                {
                    btn.Visible = false;
                }
            }
            else//属性区域被最化
            {
                // Minimized: the title fills the control, buttons run left to right from x=2, and
                // only the restore-window button is shown at the right edge.
                m_TitleLabel.Size = Size;
                float x = 0;
                // The label was just sized to the whole control, so this comes to 0 or 0.5; e.g.
                // Height 41 gives 20.5 - 20.
                float y = Height * 0.5f - (int)(m_TitleLabel.Height * 0.5f);
                m_TitleLabel.Visible = true;
                m_TitleLabel.Location = new Point((int)x, (int)y);
                int offsetX = 2;
                foreach (ItemPropBtn propBtn in m_propBtns)
                {
                    propBtn.Location = new Point(offsetX, 2);
                    propBtn.Invalidate();
                    offsetX = offsetX + 2 + ItemPropBtn.PropBtnFixedWidth;
                }
                if (null != m_sysBtns[0])
                {
                    // Right-aligned with a 4-pixel margin and vertically centered; all system
                    // buttons share one size, so button 0 supplies the measurements.
                    int rX = Width - 4 - m_sysBtns[0].Width;
                    int rY = (Height - m_sysBtns[0].Height) / 2;
                    Button btn = m_sysBtns[(int)ESysBtn.eWindow];
                    btn.Visible = true;
                    btn.Location = new Point(rX, rY);
                }
            }
        }
        //找鼠标所在位置的属性按钮
        private ItemPropBtn GetMouseOnPropBtn(Point mousePt)
        {
            // Returns the first button whose bounds contain the point, or null; bounds come from
            // Location, so mousePt must be in this control's client coordinates.
            foreach (ItemPropBtn btn in m_propBtns)
            {
                Rectangle rectBtn = new Rectangle(btn.Location, btn.Size);
                if (rectBtn.Contains(mousePt))
                {
                    return btn;
                }
            }
            return null;
        }
        //返回下一个序号的属性按钮
        private ItemPropBtn GetPropBtnByNextSeqId(int seqId)
        {
            // Looks at list order, which ReLayout sorts, and returns the entry after the one with
            // seqId, or null if seqId is missing or last.
            for (int i = 0; i <= m_propBtns.Count - 1; ++i)
            {
                ItemPropBtn propBtn = m_propBtns[i];
                if (propBtn.SeqId == seqId)
                {
                 if (i + 1 < m_propBtns.Count)
                    {
                        return m_propBtns[i + 1];
                    }
                }
            }
            return null;
        }
        //返回前一个序号的属性按钮
        private ItemPropBtn GetPropBtnByPreSeqId(int seqId)
        {
            // Mirror of the search above: returns the entry before the one with seqId, or null if
            // it is missing or first.
            for (int i = 0; i < m_propBtns.Count; ++i)
            {
                ItemPropBtn propBtn = m_propBtns[i];
                if (propBtn.SeqId == seqId)
                {
                    if (i - 1 >= 0)
                    {
                        return m_propBtns[i - 1];
                    }
                }
            }
            return null;
        }
        //按序号返回属性按钮
        private ItemPropBtn GetPropBtnBySeqId(int seqId)
        {
            // Returns the first button with a matching SeqId, or null; OnBtnMouseMove uses it to
            // find the neighbours at SeqId plus and minus one.
            foreach (ItemPropBtn propBtn in m_propBtns)
            {
                if (propBtn.SeqId == seqId)
                {
                    return propBtn;
                }
            }
            return null;
        }
        //鼠标事件
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Coordinates are shifted by this control's Location into the parent's space; e.g. a
            // press at (5,5) in an area at (100,20) is reported as (105,25).
            if (null != NotifyParentMouseDownEvent)
                NotifyParentMouseDownEvent(this, new MouseEventArgs(e.Button, e.Clicks, this.Location.X + e.X, this.Location.Y + e.Y, e.Delta));
        }
        //鼠标事件
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (null != NotifyParentMouseMoveEvent)
                NotifyParentMouseMoveEvent(this, new MouseEventArgs(e.Button, e.Clicks, this.Location.X + e.X, this.Location.Y + e.Y, e.Delta));
        }
        //鼠标事件
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (null != NotifyParentMouseUpEvent)
                NotifyParentMouseUpEvent(this, new MouseEventArgs(e.Button, e.Clicks, this.Location.X + e.X, this.Location.Y + e.Y, e.Delta));
        }
        //鼠标事件
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }
        //鼠标事件
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A left double-click toggles the state: when minimized it raises the restore event,
            // otherwise the minimize event. m_bMinimized itself is not changed here.
            if (MouseButtons.Left == e.Button && m_bMinimized)
            {
                if (null != PropAreaRestoreWndEvent)
                    PropAreaRestoreWndEvent(this);
            }
            else if (MouseButtons.Left == e.Button && !m_bMinimized)
            {
                if (null != PropAreaMinimizeEvent)
                    PropAreaMinimizeEvent(this);
            }
        }

        //属性按钮鼠标按下事件
        private void OnBtnMouseDown(ItemPropBtn propBtn, MouseEventArgs e)
        {
        }
        //属性按钮鼠标抬起事件
        private void OnBtnMouseUp(ItemPropBtn propBtn, MouseEventArgs e)
        {
            // Ends any drag whichever button was released, clearing the drag flag and repainting
            // the dragged button.
            if (null != m_draggingBtn)
            {
                m_draggingBtn.IsDragging = false;
                m_draggingBtn.Invalidate();
                m_draggingBtn = null;
            }
        }
        //属性按钮鼠标移动事件
        private void OnBtnMouseMove(ItemPropBtn propBtn, MouseEventArgs e)
        {
            // Dragging needs at least two buttons. The dragged button is picked on the first
            // left-button move that lands on a button and kept until mouse up.
            if (MouseButtons.Left == e.Button)
            {
                if (m_propBtns.Count > 1)
                {
                    if (null == m_draggingBtn)
                    {
                        // Button locations are in this control's client space, so e is hit-tested
                        // as if it were in that space too.
                        m_draggingBtn = GetMouseOnPropBtn(new Point(e.X, e.Y));
                        if (null == m_draggingBtn)
                            return;
                        m_draggingBtn.IsDragging = true;
                    }
                    // Snapshot of the sub-data in current button order; the index formula below
                    // assumes a button's list index equals Count-1-SeqId.
                    List<ItemSubDataBase> subDataLst = new List<ItemSubDataBase>();
                    foreach (ItemPropBtn btn in m_propBtns)
                    {
                        subDataLst.Add(btn.SubData);
                    }
                    {
                        ItemPropBtn preBtn = GetPropBtnBySeqId(m_draggingBtn.SeqId + 1);            //我处于下一个序号的按钮的前面
                        ItemPropBtn nextBtn = GetPropBtnBySeqId(m_draggingBtn.SeqId - 1);           //我处于前一个序号的按钮的后面
                        // dir becomes -1 when the pointer passes the midpoint of the SeqId+1
                        // neighbour and +1 when it passes the midpoint of the SeqId-1 neighbour;
                        // if both hold, +1 wins because it is tested last.
                        int dir = 0;
                        if (BMinimized)
                        {
                            if (null != preBtn)
                            {
                                int preBtnPt = preBtn.Location.X + (int)(ItemPropBtn.PropBtnFixedWidth * 0.5f);
                                if (e.X < preBtnPt)
                                    dir = -1;
                            }
                            if (null != nextBtn)
                            {
                                int nextBtnPt = nextBtn.Location.X + (int)(ItemPropBtn.PropBtnFixedWidth * 0.5f);
                                if (e.X > nextBtnPt)
                                    dir = 1;
                            }
                        }
                        else
                        {
                            if (null != preBtn)
                            {
                                int preBtnPt = preBtn.Location.Y + (int)(ItemPropBtn.PropBtnFixedHeight * 0.5f);
                                if (e.Y < preBtnPt)
                                    dir = -1;
                            }
                            if (null != nextBtn)
                            {
                                int nextBtnPt = nextBtn.Location.Y + (int)(ItemPropBtn.PropBtnFixedHeight * 0.5f);
                                if (e.Y > nextBtnPt)
                                    dir = 1;
                            }
                        }

                        if (0 != dir)
                        {
                            // Example with 4 buttons, dragging SeqId 1 (list index 2) past SeqId
                            // 2: dir = -1, so idx = 3-(1+1) = 1 and the entry moves from index 2
                            // to index 1.
                            int idx = subDataLst.Count - 1 - (m_draggingBtn.SeqId - dir);       //目标序号
                            ItemSubDataBase itemSubData = m_draggingBtn.SubData;
                            subDataLst.Remove(itemSubData);
                            subDataLst.Insert(idx, itemSubData);

                            // Only the new order is announced; m_propBtns and the SeqIds stay as
                            // they are, so the neighbours found on later moves are unchanged until
                            // the buttons are rebuilt.
                            if (null != PropBtnChangedSeqEvent)
                            {
                                PropBtnChangedSeqEvent(subDataLst);
                            }
                        }
                    }
                    m_draggingBtn.Invalidate();
                }
            }
            // Moves go to the parent only when no drag is active, shifted into the parent's
            // coordinates like OnMouseMove, so the parent sees no moves during a drag.
            if (null == m_draggingBtn && null != NotifyParentMouseMoveEvent)
                NotifyParentMouseMoveEvent(this, new MouseEventArgs(e.Button, e.Clicks, this.Location.X + e.X, this.Location.Y + e.Y, e.Delta));
        }
        //属性按钮鼠标右键点击事件
        private void OnBtnRClick(ItemPropBtn propBtn, Point scrMousePt)
        {
            // Adds this area and the button to the right click; scrMousePt is passed on unchanged.
            if (null != NotifyPropBtnRClickEvent)
                NotifyPropBtnRClickEvent(this, propBtn, scrMousePt);
        }
        //要求某属性按钮刷新其子数据
        private void OnNotifyToRefreshSubData(ItemSubDataBase subData)
        {
            // The sub-data argument is dropped, and the parent is only told to refresh.
            if (null != NotifyParentRefreshDataEvent)
                NotifyParentRefreshDataEvent();
        }
        //双击标签 ==> 切换控件状态
        private void TitleLabelDClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the title, which is visible only when minimized, is handled like a
            // double-click on the area and so raises the restore event.
            OnMouseDoubleClick(e);
        }
    }
}
