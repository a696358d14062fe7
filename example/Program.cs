using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NCharts;

namespace NCharts.Example
{
    /// <summary>
    /// 示例：标题面板和两个共享时间轴的数据图面板
    /// </summary>
    public class ExampleForm : Form, ICtrlBase
    {
        private static readonly DateTime StartTime = new DateTime(2026, 12, 14, 8, 0, 0);
        private ItemCtrlBase[] m_panels;
        private ContextMenuStrip m_seriesMenu = null;

        public ExampleForm()
        {
            Text = "NCharts";
            ClientSize = new Size(900, 640);

            ItemDataTitle title = new ItemDataTitle();
            title.SetTitle("北京 逐时预报", "2026-12-14 08时", "2026-12-16 08时", "ECMWF", "2026121400");
            ItemCtrlTitle titlePanel = new ItemCtrlTitle();
            titlePanel.PreferredHeight = 60;
            titlePanel.SetItemData(title);

            m_panels = new ItemCtrlBase[] { titlePanel, CreateTemperaturePanel(), CreatePrecipitationPanel() };
            foreach (ItemCtrlBase panel in m_panels)
            {
                panel.Height = panel.CurHeight;
                panel.CtrlNeedUpdateEvent += StackPanels;
                panel.CtrlNotifyPropBtnRClickEvent += ShowSeriesMenu;
                Controls.Add(panel);
            }
            StackPanels();
            Shown += delegate { StackPanels(); };
            Resize += delegate { StackPanels(); };
        }

        private ItemCtrlGraphics CreateTemperaturePanel()
        {
            ItemDataGraphics data = NewChartData(-10, 20, "气温(℃)");
            data.XSegCount = 48;
            data.HighLightLabelY = new SHighLightLine[] { new SHighLightLine(0, "0℃", DashStyle.Dash, Color.Blue, 1) };

            ItemDataSubGraphics temp = NewSeries("气温", Color.OrangeRed, EItemShowType.eLine);
            temp.UnitName = "℃";
            temp.LockData = false;
            temp.AffectWidth = 3;
            ItemDataSubGraphics dew = NewSeries("露点", Color.SeaGreen, EItemShowType.eDashCurve);
            dew.UnitName = "℃";
            ItemDataPt[] tempPts = new ItemDataPt[17], dewPts = new ItemDataPt[17];
            for (int i = 0; i < 17; i++)
            {
                float t = 5 + 8 * (float)Math.Sin((i * 3 - 6) * Math.PI / 12);
                tempPts[i] = new ItemDataPt(new PointF(i * 3, t), 4, EItemPointType.eCycle, Color.OrangeRed, null, null);
                dewPts[i] = new ItemDataPt(new PointF(i * 3, t - 6), 3, EItemPointType.eDiamond, Color.SeaGreen, null, null);
            }
            temp.SetData(tempPts);
            dew.SetData(dewPts);
            data.AddSubData(temp);
            data.AddSubData(dew);
            return NewPanel(data);
        }

        private ItemCtrlGraphics CreatePrecipitationPanel()
        {
            ItemDataGraphics data = NewChartData(0, 20, "降水(mm)");
            ItemDataSubGraphics rain = NewSeries("降水", Color.SteelBlue, EItemShowType.eColumn);
            rain.UnitName = "mm";
            ItemDataPt[] rainPts = new ItemDataPt[16];
            for (int i = 0; i < 16; i++)
            {
                rainPts[i] = new ItemDataPt(new PointF(i * 3 + 1.5f, (i * 7) % 11), 5, EItemPointType.eRect, Color.SteelBlue, null, null);
            }
            rain.SetData(rainPts);

            ItemDataSubGraphics weather = NewSeries("天气", Color.DarkSlateGray, EItemShowType.eSymbol);
            SymbolWeather sw = new SymbolWeather();
            sw.Id = 63;
            SymbolCloud sc = new SymbolCloud();
            sc.Id = 5;
            SymbolWind wind = new SymbolWind();
            wind.Speed = 26;
            wind.Angle = 225;
            SymbolWindVane vane = new SymbolWindVane();
            vane.Speed = 8;
            vane.Angle = 90;
            SymbolText text = new SymbolText();
            text.Text = "晴转多云";
            SymbolBase[] symbols = new SymbolBase[] { sw, sc, wind, vane, text };
            ItemDataPt[] symbolPts = new ItemDataPt[symbols.Length];
            for (int i = 0; i < symbols.Length; i++)
            {
                symbolPts[i] = new ItemDataPt(new PointF(6 + i * 9, 16), 6, EItemPointType.eCycle, Color.DarkSlateGray, null, symbols[i]);
            }
            weather.SetData(symbolPts);
            data.AddSubData(rain);
            data.AddSubData(weather);
            return NewPanel(data);
        }

        private static ItemDataGraphics NewChartData(float minY, float maxY, string yTitle)
        {
            ItemDataGraphics data = new ItemDataGraphics();
            data.StDateTime = StartTime;
            data.SetDimension(0, 48, minY, maxY);
            data.AxisXPos = ItemDataGraphics.EAxisXDspPos.eBottom;
            data.XTitle = "时间(北京时)";
            data.YTitle = yTitle;
            SLabel[] labelX = new SLabel[13];
            for (int i = 0; i < labelX.Length; i++) labelX[i] = new SLabel(i * 4, null, Color.Black);
            data.LabelX = labelX;
            SLabel[] labelY = new SLabel[7];
            for (int i = 0; i < labelY.Length; i++) labelY[i] = new SLabel(minY + (maxY - minY) * i / 6, null, Color.Black);
            data.LabelY = labelY;
            return data;
        }

        private static ItemDataSubGraphics NewSeries(string name, Color color, EItemShowType showType)
        {
            ItemDataSubGraphics series = new ItemDataSubGraphics();
            series.Name = name;
            series.Color = color;
            series.ShowType = showType;
            series.StDateTime = StartTime;
            return series;
        }

        private ItemCtrlGraphics NewPanel(ItemDataGraphics data)
        {
            ItemCtrlGraphics panel = new ItemCtrlGraphics();
            panel.PreferredHeight = 280;
            panel.CtrlInterface = this;
            panel.SetItemData(data);
            return panel;
        }

        /// <summary>
        /// 按当前高度自上而下排列面板
        /// </summary>
        private void StackPanels()
        {
            int y = 0;
            foreach (ItemCtrlBase panel in m_panels)
            {
                panel.Bounds = new Rectangle(0, y, ClientSize.Width, panel.CurHeight);
                panel.ReLayout();
                y += panel.Height;
            }
        }

        /// <summary>
        /// 一个面板的X缩放或平移后，同步到其他面板
        /// </summary>
        public void SyncCtrlInfo(ItemCtrlBase src)
        {
            foreach (ItemCtrlBase panel in m_panels)
            {
                panel.DoSyncCanvasInfo(src);
            }
        }

        /// <summary>
        /// 系列按钮右键菜单：取色、隐藏、删除和两个预设颜色
        /// </summary>
        private void ShowSeriesMenu(ItemCtrlBase ctrl, ItemPropArea area, ItemPropBtn btn, Point scrMousePt)
        {
            if (null == m_seriesMenu)
            {
                m_seriesMenu = new ContextMenuStrip();
                m_seriesMenu.Renderer = new PropBtnMenuRenderer();
                m_seriesMenu.Items.AddRange(new PropBtnMenuItem[] {
                    NPropBtnMenuItemProvider.GetPickColorMenuItem(0, null),
                    NPropBtnMenuItemProvider.GetHideMenuItem(1, null),
                    NPropBtnMenuItemProvider.GetDeleteMenuItem(2, null),
                    NPropBtnMenuItemProvider.GenColorMenuItem(Color.Crimson, "红色", 3, null),
                    NPropBtnMenuItemProvider.GenColorMenuItem(Color.RoyalBlue, "蓝色", 4, null) });
            }
            foreach (PropBtnMenuItem item in m_seriesMenu.Items)
            {
                item.PrepareMenuItem(ctrl, area, btn);
            }
            m_seriesMenu.Show(scrMousePt);
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}
