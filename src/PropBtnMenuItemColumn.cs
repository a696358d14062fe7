/*
 * Holds one column of the property button menu: its index, a title and the menu items shown under
 * it, passed in at construction and replaceable afterwards.
 */
namespace NCharts
{
    public class PropBtnMenuItemColumn
    {
        private int m_idx;
        public int Idx
        {
            get { return m_idx; }
            set { m_idx = value; }
        }

        private string m_title = null;
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        private PropBtnMenuItem[] m_menuItems;
        public PropBtnMenuItem[] MenuItems
        {
            get { return m_menuItems; }
            set { m_menuItems = value; }
        }

        public PropBtnMenuItemColumn(int idx, string title, PropBtnMenuItem[] menuItems)
        {
            m_idx = idx;
            m_title = title;
            m_menuItems = menuItems;
        }
    }
}
