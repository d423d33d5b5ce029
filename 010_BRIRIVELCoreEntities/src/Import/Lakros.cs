using System;
using System.Collections.Generic;
using System.Web;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace BRIRIVEL.Core.Entities.Import
{
    public class Lakros
    {
        public class GameList
        {
            public List<Game> ReadGames(int yearParam)
            {

                List<Game> games = new List<Game>();

                string urlGames = "http://api.pointbench.com/nbll/" + yearParam.ToString() + "/game-list";

                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;
                string json = client.DownloadString(urlGames);
                dynamic dObject = JsonConvert.DeserializeObject(json);



                foreach (dynamic obj in dObject["game-list"])
                {
             
                    Game g = new Game() 
                    {

                        HomeID = obj["home-id"],
                        AwayID = obj["visiting-id"],
                        HomeName = obj["home-name"],
                        AwayName = obj["visiting-name"],
                        ImportId = obj["id"]

                    };

                    string year = obj["year"];
                    string month = obj["month"];
                    string day = obj["day"];

                    try
                    {
                        g.Start = new DateTime(year.ToInteger(), month.ToInteger(), day.ToInteger());

                        TimeSpan ts = obj["time-simple"];
                        g.Start = g.Start.Add(ts);
                    }
                    catch (Exception)
                    {
                        
                    }

           
                 games.Add(g);

                }
                return games;
            }

            public class Game
            {
                public int ImportId { get; set; }
                public DateTime Start { get; set; }
                public string HomeID { get; set; }
                public string AwayID { get; set; }
                public string HomeName { get; set; }
                public string AwayName { get; set; }
            }
        }
    }
}
