using System;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace BRIRIVEL.Core.Entities.AltavelLiveStat
{
    /// <summary>
    /// Parser dat
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Na základě url surových dat provede načtení, deserializaci a parsování
        /// </summary>
        /// <param name="dataUrl"></param>
        /// <returns></returns>
        public static DataRow TryParse(String dataUrl)
        {
            // This setting is process-wide and applies to every later connection, not just this
            // download.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            var wc = new WebClient { Encoding = Encoding.UTF8 };
            String content;
            try
            {
                content = wc.DownloadString(dataUrl);
            }
            catch (Exception ex)
            {
                throw new Exception("Chyba cteni url: " + dataUrl + ":" + ex.Message);
            }

            dynamic oJson = JsonConvert.DeserializeObject<dynamic>(content);
            return new DataRow(oJson);
        }

        /// <summary>
        /// V případě, že je zadáno url ID zápasu na AltavelLive, tak je toto url přetransformováno na URL obsahující data
        /// </summary>
        /// <param name="dataUrl"></param>
        public static string GetDataUrl(string dataUrl)
        {
            String src = dataUrl;
            if (!src.EndsWith("/")) src = src.Substring(0, src.LastIndexOf('/') + 1);
            var uri = new Uri(src);
            return "https://www.fibalivestats.com/data/" + uri.Segments.Last() + "data.json";
        }
    }
}
