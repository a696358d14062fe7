/*
 * Provides a menu item that carries the right-clicked control, area and button. PrepareMenuItem
 * stores that context, and a later click passes it to handlers. On a click, the external handler
 * runs first. Only when it is absent or returns false does the normal click handler run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NCharts
{
    public class PropBtnMenuItem : ToolStripMenuItem
    {
        public static int ImageWidth { get { return 24; } }
        public static int ImageHeight { get { return 16; } }

        /// <summary>
        /// This flag stands apart from the inherited ToolStripItem visibility; setting it stores a
        /// value only.
        /// </summary>
        public bool Visible { get; set; }

        public event PrePropBtnMenuHandler PrePropBtnMenuEvent;
        public event ClickPropBtnMenuHandler ClickPropBtnMenuEvent;
        public event ExternClickPropBtnMenuHandler ExternClickPropBtnMenuEvent;

        private int m_idx;
        public int Idx
        {
            get { return m_idx; }
            set { m_idx = value; }
        }

        ItemCtrlBase m_rClickCtrl = null;
        ItemPropArea m_rClickArea = null;
        ItemPropBtn m_rClickBtn = null;

        public PropBtnMenuItem(string text, Image image, int idx, PrePropBtnMenuHandler preHandler, 
            ClickPropBtnMenuHandler clickHandler, ExternClickPropBtnMenuHandler externClickHandler)
        {
            Visible = true;

            this.Text = text;
            this.Image = image;
            m_idx = idx;

            // Null handlers are skipped, so any subset can be supplied.
            if (null != preHandler) this.PrePropBtnMenuEvent += preHandler;
            if (null != clickHandler) this.ClickPropBtnMenuEvent += clickHandler;
            if (null != externClickHandler) this.ExternClickPropBtnMenuEvent += externClickHandler;

            this.Click += new System.EventHandler(this.PropBtnMenuItem_Click);
            this.Margin = new Padding(1);
            this.Padding = new Padding(1);
        }

        /// <summary>
        /// Must run before the item is clicked; otherwise the handlers receive null context. It
        /// raises PrePropBtnMenuEvent with the same context.
        /// </summary>
        public void PrepareMenuItem(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
            m_rClickCtrl = ctrl;
            m_rClickArea = area;
            m_rClickBtn = btn;

            if (null != PrePropBtnMenuEvent)
            {
                PrePropBtnMenuEvent(ctrl, area, btn);
            }
        }

        private bool ClickPropBtnMenuHandler(PropBtnMenuItem menuBtn, ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn)
        {
            // Returns false, which in PropBtnMenuItem_Click means not handled.
            return false;       // do nothing ...
        }
        private void UninstallEventHandler(object sender, System.EventArgs e)
        {
        }

        private void PropBtnMenuItem_Click(object sender, System.EventArgs e)
        {
            bool bExt = false;
            if (null != ExternClickPropBtnMenuEvent)
            {
                // A true result from the external handler suppresses ClickPropBtnMenuEvent.
                bExt = ExternClickPropBtnMenuEvent(this, m_rClickCtrl, m_rClickArea, m_rClickBtn);
                UninstallEvent(sender, e);
            }
            if (!bExt)
            {
                if (null != ClickPropBtnMenuEvent)
                {
                    ClickPropBtnMenuEvent(this, m_rClickCtrl, m_rClickArea, m_rClickBtn);
                }
            }
        }
        private void UninstallEvent(object sender, System.EventArgs e)
        {
            this.ExternClickPropBtnMenuEvent -= new ExternClickPropBtnMenuHandler(ClickPropBtnMenuHandler);
            this.Click -= new System.EventHandler(this.UninstallEventHandler);
        }
    }
}
