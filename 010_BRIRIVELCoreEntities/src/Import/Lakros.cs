/*
 * Downloads a year's game list as JSON from a web API and maps each entry into a flat Game record
 * holding team ids, names, import id and start time. ReadGames does the fetch and the mapping in
 * one pass, and the nested Game only holds data.
 */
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

                // The year goes into the URL path, so each call fetches the list for one year.
                string urlGames = "http://api.pointbench.com/nbll/" + yearParam.ToString() + "/game-list";

                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;
                string json = client.DownloadString(urlGames);
                // Deserialized without a schema, so the field names and type conversions below are
                // only checked at runtime.
                dynamic dObject = JsonConvert.DeserializeObject(json);



                foreach (dynamic gameJson in dObject["game-list"])
                {
             
                    Game g = new Game() 
                    {

                        HomeID = gameJson["home-id"],
                        AwayID = gameJson["visiting-id"],
                        HomeName = gameJson["home-name"],
                        AwayName = gameJson["visiting-name"],
                        ImportId = gameJson["id"]

                    };

                    string year = gameJson["year"];
                    string month = gameJson["month"];
                    string day = gameJson["day"];

                    // Failures here are swallowed and the game is still added: Start stays
                    // DateTime.MinValue if the date cannot be built, or keeps the date at midnight
                    // if only the time fails.
                    try
                    {
                        g.Start = new DateTime(year.ToInteger(), month.ToInteger(), day.ToInteger());

                        // The time-simple value is converted to a TimeSpan by the dynamic binder,
                        // then added to the midnight date.
                        TimeSpan ts = gameJson["time-simple"];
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
