/*
 * A flat 24x24 button stands for one ItemSubDataBase layer. It paints the layer's icon inside a
 * rounded border in the layer's color, or gray when hidden, adds a hover image and inner frame
 * while the pointer is over it, and shrinks the icon by a pixel while pressed. Mouse down, up and
 * move are passed to the parent through events, with coordinates shifted by the button's Location
 * into the parent's space. A right press also raises NotifyParentRClickEvent with screen
 * coordinates. PropBtnSeqIdFromMaxCp orders buttons by descending SeqId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NCharts
{
    public class ItemPropBtn : Button
    {
        static public int PropBtnFixedWidth { get { return 24; } }
        static public int PropBtnFixedHeight { get { return 24; } }

        public event BtnNotifyParentMouseHandler NotifyParentMouseDownEvent;
        public event BtnNotifyParentMouseHandler NotifyParentMouseUpEvent;
        public event BtnNotifyParentMouseHandler NotifyParentMouseMoveEvent;
        public event BtnNotifyRClickHandler NotifyParentRClickEvent;
        public event BtnNotifyRefreshSubData NotifyParentRefreshSubData;

        public int SeqId { get { return m_subData.SeqId; } }
        /// <summary>
        /// Set from outside; OnPaint reads it only as the last argument when drawing the hover
        /// frame.
        /// </summary>
        public bool IsDragging { get { return m_bIsDragging; } set { m_bIsDragging = value; } }
        public ItemSubDataBase SubData { get { return m_subData; } }

        bool m_bIsHovering = false;
        bool m_bIsDragging = false; // current button is dragging

        ItemSubDataBase m_subData = null; // this button refer to only one layer
        /// <summary>
        /// subData must not be null, since its Name, SeqId and IconName are read here. The fixed
        /// Location of (2,2) is left for the owner to change.
        /// </summary>
        public ItemPropBtn(ItemSubDataBase subData)
        {
            // attention: don't forget add Btn handler in owner if you've changed
            // ItemSubDataChild_MouseDown
            // ItemSubDataChild_MouseUp
            // ItemSubDataChild_MouseMove

            m_subData = subData;  
            this.Name = subData.Name;
            this.Text = subData.SeqId.ToString();
            this.FlatStyle = FlatStyle.Flat;
            this.Location = new Point(2, 2);
            this.Size = new System.Drawing.Size(PropBtnFixedWidth, PropBtnFixedHeight);
            this.TabIndex = 1;
            this.UseVisualStyleBackColor = true;
            Image = IconResHelper.GetResIcon(m_subData.IconName);
            // The hover image is loaded once per button and reused on every paint.
            m_hoverImg = IconResHelper.GetResIcon(HoverIconName);
        }
        public Color ItemColor { get { return m_subData.Color; } } // 当前关联段落的颜色

        string HoverIconName { get { return @"BtnHoverLayer.png"; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The base OnPaint is not called, so the button's whole look, with no caption text,
            // comes from this method.
            g.Clear(this.BackColor);

            RectangleF wnd = new RectangleF(0, 0, this.Width, this.Height);
            if (m_isLBtnDown || m_isRBtnDown)
            {
                // While either mouse button is held, the icon shrinks by 1 pixel per side, to
                // 22x22 at (1,1) on a 24x24 button, which gives a pressed look.
                wnd.Inflate(new Size(-1, -1));
            }
            g.DrawImage(this.Image, wnd);
            // The border rect is 21x21 at (1,1) on a 24x24 button.
            RectangleF rect = new RectangleF(1, 1, Width - 3, Height - 3);
            Color clrCur = m_subData.Visible ? ItemColor : PresetColors.InVisibleColor;
            DrawingFuncs.DrawRoundedRect(g, rect, 4, clrCur, clrCur, 2.0f, false);

            if(m_bIsHovering)
            {
                // The hover overlay is always drawn at the fixed 24x24 size, not the control's
                // current size.
                g.DrawImage(m_hoverImg, new Rectangle(0, 0, PropBtnFixedWidth, PropBtnFixedHeight));
                RectangleF rectInner = new RectangleF(3, 3, this.Width -7, this.Height - 7);
                DrawingFuncs.DrawRoundedRect(g, rectInner, 3, Color.FromArgb(96, clrCur), 
                    Color.FromArgb(196, 255, 255, 000), 2.0f, IsDragging);
            }
        }

        bool m_isLBtnDown = false;
        bool m_isRBtnDown = false;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                m_isLBtnDown = true;
            }
            else if (e.Button == MouseButtons.Right)
            {
                m_isRBtnDown = true;
                if(null != NotifyParentRClickEvent)
                {
                    // The right-click event fires on the press, not the release, and before the
                    // mouse-down event is forwarded.
                    NotifyParentRClickEvent(this, this.PointToScreen(new Point(e.X, e.Y)));
                }
            }
            if (null != NotifyParentMouseDownEvent)
            {
                // The point is moved into the parent's coordinates: a press at (5,5) on a button
                // located at (2,2) is reported as (7,7).
                MouseEventArgs me = new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta);
                NotifyParentMouseDownEvent(this, me);
            }
            // Repaints so the pressed-state icon shrink shows at once.
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                m_isLBtnDown = false;
            }
            else if (e.Button == MouseButtons.Right)
            {
                m_isRBtnDown = false;
            }
            if (null != NotifyParentMouseUpEvent)
            {
                MouseEventArgs me = new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta);
                NotifyParentMouseUpEvent(this, me);
            }
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Moves are only forwarded, with no repaint, since no visual state changes here.
            if (null != NotifyParentMouseMoveEvent)
            {
                MouseEventArgs me = new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta);
                NotifyParentMouseMoveEvent(this, me);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_bIsHovering = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_bIsHovering = false;
            this.Invalidate();
        }

        Image m_hoverImg = null;
    }

    public class PropBtnSeqIdFromMaxCp : IComparer<ItemPropBtn>
    {
        public int Compare(ItemPropBtn x, ItemPropBtn y)
        {
            // y is compared to x, so larger SeqIds sort first; 3, 1, 2 become 3, 2, 1.
            return (y.SeqId.CompareTo(x.SeqId));
        }
    } // class PropBtnSeqIdFromMaxCp

}
