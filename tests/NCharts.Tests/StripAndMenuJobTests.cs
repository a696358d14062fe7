/*
 * Exercises a chart panel's strip of series buttons and the menu items that act on a series. A
 * three-series panel supplies buttons found by SeqId. Tests then drag a button, double-click the
 * strip and listen to the events the strip raises. Menu items run as a context menu would use
 * them: PrepareMenuItem with the panel, strip and button, then PerformClick. The last two tests
 * check how a caller's click handler is ordered against the item's own action, and how often it
 * runs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NCharts;
using Xunit;
using static NCharts.Tests.ChartKit;

namespace NCharts.Tests
{
    /// <summary>
    /// Jobs 11 to 13: the series strip, its events, and the series menu.
    /// </summary>
    public class StripAndMenuJobTests
    {
        /// <summary>
        /// Red, green and blue one-point line series, given SeqIds 0, 1 and 2 in that order.
        /// </summary>
        static ItemCtrlGraphics ThreeSeriesPanel()
        {
            return Panel(Chart(Series(EItemShowType.eLine, Color.Red, 1, 1),
                Series(EItemShowType.eLine, Color.Green, 2, 2), Series(EItemShowType.eLine, Color.Blue, 3, 3)));
        }

        /// <summary>
        /// Single fails the test if no button, or more than one, carries the SeqId.
        /// </summary>
        static ItemPropBtn Button(ItemCtrlBase panel, int seqId)
        {
            return panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>().Single(b => b.SeqId == seqId);
        }

        [Fact]
        public void StripHasAButtonPerSeriesAndDraggingOneUpRaisesItsSeqId()
        {
            ItemCtrlGraphics panel = ThreeSeriesPanel();
            List<ItemSubDataBase> list = panel.ItemData.SubDataList;
            ItemSubDataBase red = list[0], green = list[1], blue = list[2];
            Assert.Equal(3, panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>().Count());

            // the highest SeqId stands on top; drag the bottom button above the middle one
            ItemPropBtn bottom = Button(panel, 0);
            Assert.True(bottom.Location.Y > Button(panel, 1).Location.Y);
            // Pressed at y 12, moved up 2 and then to -20 in the button's own coordinates, which
            // puts it over the middle button.
            Mouse(bottom, "OnMouseDown", MouseButtons.Left, new PointF(12, 12));
            Mouse(bottom, "OnMouseMove", MouseButtons.Left, new PointF(12, 10));
            Mouse(bottom, "OnMouseMove", MouseButtons.Left, new PointF(12, -20));
            Mouse(bottom, "OnMouseUp", MouseButtons.Left, new PointF(12, -20));

            // Red and green trade SeqIds and blue keeps 2; the buttons are laid out again, so
            // SeqId 1, now red, sits below SeqId 2.
            Assert.Equal(new[] { 1, 0, 2 }, new[] { red.SeqId, green.SeqId, blue.SeqId });
            Assert.True(Button(panel, 1).Location.Y > Button(panel, 2).Location.Y);
            Assert.Same(red, Button(panel, 1).SubData);
        }

        [Fact]
        public void DoubleClickOnTheStripFoldsAndUnfoldsThePanel()
        {
            ItemCtrlGraphics panel = ThreeSeriesPanel();
            int updates = 0;
            panel.CtrlNeedUpdateEvent += delegate { updates++; };

            // A double-click folds the panel to the strip's fixed height plus 2, but the canvas
            // hides only once the caller applies that height and lays out again.
            Mouse(panel.ItemCtrPropArea, "OnMouseDoubleClick", MouseButtons.Left, new PointF(5, 100), 0, 2);
            Assert.True(panel.IsFurled);
            Assert.Equal(ItemPropArea.PropFixedHeight + 2, panel.CurHeight);
            panel.Height = panel.CurHeight;
            panel.ReLayout();
            Assert.False(panel.ItemCanvas.Visible);

            // The folded strip is short, so the second double-click lands near its top; it unfolds
            // to PreferredHeight, and each change raised one update.
            Mouse(panel.ItemCtrPropArea, "OnMouseDoubleClick", MouseButtons.Left, new PointF(5, 5), 0, 2);
            Assert.False(panel.IsFurled);
            Assert.Equal(panel.PreferredHeight, panel.CurHeight);
            Assert.Equal(2, updates);

            // Furl and Expand also set and clear the strip's minimised flag; together they add
            // only one update.
            panel.Furl(true);
            Assert.True(panel.IsFurled && panel.ItemCtrPropArea.BMinimized);
            panel.Expand(false);
            Assert.False(panel.IsFurled || panel.ItemCtrPropArea.BMinimized);
            Assert.Equal(3, updates);
        }

        [Fact]
        public void StripMouseEventsAndAButtonsRightClickReachTheCaller()
        {
            ItemCtrlGraphics panel = ThreeSeriesPanel();
            panel.Location = new Point(10, 100);
            List<string> heard = new List<string>();
            // Strip events reach the parent with positions moved into its space: with the panel at
            // (10, 100), strip point (5, 150) arrives as (16, 251).
            panel.CtrlNotifyParentMouseDownEvent += (c, e) => heard.Add("down " + e.X + "," + e.Y);
            panel.CtrlNotifyParentMouseUpEvent += (c, e) => heard.Add("up");
            panel.CtrlNotifyParentMouseMoveEvent += (c, e) => heard.Add("move");
            object[] rclick = null;
            panel.CtrlNotifyPropBtnRClickEvent += (c, a, b, pt) => rclick = new object[] { c, a, b };

            Mouse(panel.ItemCtrPropArea, "OnMouseDown", MouseButtons.Left, new PointF(5, 150));
            Mouse(panel.ItemCtrPropArea, "OnMouseMove", MouseButtons.Left, new PointF(5, 160));
            Mouse(panel.ItemCtrPropArea, "OnMouseUp", MouseButtons.Left, new PointF(5, 160));
            Assert.Equal(new[] { "down 16,251", "move", "up" }, heard);

            ItemPropBtn btn = Button(panel, 1);
            // A right press on a button reports the panel, the strip and the button.
            Mouse(btn, "OnMouseDown", MouseButtons.Right, new PointF(5, 5));
            Assert.Equal(new object[] { panel, panel.ItemCtrPropArea, btn }, rclick);
        }

        [Fact]
        public void MenuItemsHideShowRecolourAndDeleteTheSeries()
        {
            ItemCtrlGraphics panel = ThreeSeriesPanel();
            ItemPropBtn btn = Button(panel, 1);
            ItemSubDataBase green = btn.SubData;

            // The hide item is checked while the series is visible; each click flips visibility,
            // and the next prepare shows the new state.
            PropBtnMenuItem hide = NPropBtnMenuItemProvider.GetHideMenuItem(1, null);
            hide.PrepareMenuItem(panel, panel.ItemCtrPropArea, btn);
            Assert.True(hide.Checked);
            hide.PerformClick();
            Assert.False(green.Visible);
            hide.PrepareMenuItem(panel, panel.ItemCtrPropArea, btn);
            Assert.False(hide.Checked);
            hide.PerformClick();
            Assert.True(green.Visible);

            PropBtnMenuItem colour = NPropBtnMenuItemProvider.GenColorMenuItem(Color.Crimson, "crimson", 3, null);
            colour.PrepareMenuItem(panel, panel.ItemCtrPropArea, btn);
            colour.PerformClick();
            Assert.Equal(Color.Crimson, green.Color);

            // Deleting renumbers the remaining series to 0 and 1 and rebuilds the strip with two
            // buttons.
            PropBtnMenuItem delete = NPropBtnMenuItemProvider.GetDeleteMenuItem(2, null);
            delete.PrepareMenuItem(panel, panel.ItemCtrPropArea, btn);
            delete.PerformClick();
            Assert.DoesNotContain(green, panel.ItemData.SubDataList);
            Assert.Equal(new[] { 0, 1 }, panel.ItemData.SubDataList.Select(s => s.SeqId));
            Assert.Equal(2, panel.ItemCtrPropArea.Controls.OfType<ItemPropBtn>().Count());
        }

        [Fact]
        public void TheCallersHandlerRunsOnceAndFirstAndCanTakeTheClick()
        {
            ItemCtrlGraphics panel = ThreeSeriesPanel();
            ItemPropBtn btn = Button(panel, 1);
            int calls = 0;
            bool handled = true;
            // The handler asserts it runs before the recolour; returning true takes the click, so
            // green stays, and false lets the item apply crimson.
            PropBtnMenuItem colour = NPropBtnMenuItemProvider.GenColorMenuItem(Color.Crimson, "crimson", 3,
                (item, ctrl, area, b) => { calls++; Assert.Same(btn, b); Assert.NotEqual(Color.Crimson, b.SubData.Color); return handled; });
            colour.PrepareMenuItem(panel, panel.ItemCtrPropArea, btn);

            colour.PerformClick();
            Assert.Equal(1, calls);
            Assert.Equal(Color.Green, btn.SubData.Color);

            handled = false;
            colour.PerformClick();
            Assert.Equal(2, calls);
            Assert.Equal(Color.Crimson, btn.SubData.Color);
        }

        [Fact]
        public void AskingForAMenuItemAgainWithTheSameHandlerRunsItOncePerClick()
        {
            ItemCtrlGraphics panel = ThreeSeriesPanel();
            ItemPropBtn btn = Button(panel, 1);
            int calls = 0;
            ExternClickPropBtnMenuHandler handler = (item, ctrl, area, b) => { calls++; return true; };
            foreach (var get in new System.Func<int, ExternClickPropBtnMenuHandler, PropBtnMenuItem>[] {
                NPropBtnMenuItemProvider.GetPickColorMenuItem, NPropBtnMenuItemProvider.GetHideMenuItem, NPropBtnMenuItemProvider.GetDeleteMenuItem })
            {
                get(0, handler);
                // The item is requested twice with the same handler, yet one click must still call
                // it only once.
                PropBtnMenuItem menuItem = get(0, handler);
                try
                {
                    calls = 0;
                    menuItem.PrepareMenuItem(panel, panel.ItemCtrPropArea, btn);
                    menuItem.PerformClick();
                    Assert.Equal(1, calls);
                }
                finally
                {
                    // Detaches the handler even after a failed assert, so it does not stay on the
                    // item for later tests.
                    menuItem.ExternClickPropBtnMenuEvent -= handler;
                }
            }
        }
    }
}
