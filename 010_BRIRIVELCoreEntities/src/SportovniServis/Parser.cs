/*
 * Downloads JSON text from a URL and turns it into a starting list or a final list, both public
 * methods sharing the same download-and-parse path.
 */
using System;
using System.Text;
using System.Net;
using Newtonsoft.Json;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
    public static class Parser
    {
        private static string LoadStringData(string url)
        {
            WebClient webClient = new WebClient();
            // UTF-8 is the encoding DownloadString uses to decode the response bytes.
            webClient.Encoding = Encoding.UTF8;
            return webClient.DownloadString(url);
        }
        public static StartingList GetRacerStartList(string url)
        {
            var sJson = LoadStringData(url);

            dynamic Json = JsonConvert.DeserializeObject(sJson);
            return new StartingList(Json);
        }
        public static FinalList GetRacerFinalList(string url)
        {
            var sJson = LoadStringData(url);

            dynamic Json = JsonConvert.DeserializeObject(sJson);
            // Only the "trackResults" member is handed on, whereas the starting list receives the
            // whole parsed document.
            return new FinalList(Json["trackResults"]);
        }

       
    }
}
