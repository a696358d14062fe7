/*
 * Static lookup from symbol type to display name, filled once in the static constructor; GetName
 * returns an empty string for any type not added there.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace NCharts
{
    public class SymbolInfo
    {
        static Dictionary<ESymbolType, string> m_dictSymbolInfo;
        public static string GetName(ESymbolType e)
        {
            // ContainsKey guards the indexer, which would throw for a missing key.
            if (m_dictSymbolInfo.ContainsKey(e))
                return m_dictSymbolInfo[e];
            else return "";
        }
        static SymbolInfo()
        {
            m_dictSymbolInfo = new Dictionary<ESymbolType, string>();
            m_dictSymbolInfo.Add(ESymbolType.eWeather, "天气现象");
            m_dictSymbolInfo.Add(ESymbolType.eWind, "风");
            m_dictSymbolInfo.Add(ESymbolType.eWindVane, "风矢量");
            m_dictSymbolInfo.Add(ESymbolType.eCloudAmount, "云量");
            m_dictSymbolInfo.Add(ESymbolType.eText, "文字");
        }
    }
}
