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
            webClient.Encoding = Encoding.UTF8;
            String sJson = webClient.DownloadString(url);
            return sJson;
        }
        public static StartingList GetRacerStartList(string url)
        {
            var sJson = LoadStringData(url);

            dynamic Json = JsonConvert.DeserializeObject(sJson);
            StartingList startingListData = new StartingList(Json);
            return startingListData;
        }
        public static FinalList GetRacerFinalList(string url)
        {
            var sJson = LoadStringData(url);

            dynamic Json = JsonConvert.DeserializeObject(sJson);
            FinalList finalListData= new FinalList(Json["trackResults"]);
            return finalListData;
        }

       
    }
}
