using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Settings
{
    /// <summary>
    /// Adresy datové služby BRIRIVEL; {VideoId} se nahradí číslem přenosu.
    /// Načítají se z elementu WcfDataService v Config\Settings.xml.
    /// </summary>
    public static class WcfDataService
    {
        public static string AltavelLiveStatsWebClient { get; set; }
        public static string EndGame { get; set; }
        public static string ActionReport { get; set; }

        public static void Load(XElement service)
        {
            AltavelLiveStatsWebClient = (string)service.Attribute("AltavelLiveStatsWebClient");
            EndGame = (string)service.Attribute("EndGame");
            ActionReport = (string)service.Attribute("ActionReport");
        }
    }
}
