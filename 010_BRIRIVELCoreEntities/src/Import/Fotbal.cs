/*
 * Typed models and loaders for a remote football data API that lists leagues, the teams in a
 * league and the games of a league. Each list class's ReadImport sends one authenticated HTTP GET,
 * decodes the body as UTF-8 and maps the JSON onto a new instance of that same list class. Callers
 * typically read leagues first, then pass a league's soutezID to TeamList or GameList. No state is
 * shared between calls, and each call builds its own client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;
using System.Net;

namespace BRIRIVEL.Core.Entities.Import
{
    public class Fotbal
    {
        public Fotbal()
        {
        }

        /// <summary>
        /// JavaScriptSerializer matches JSON keys to these property names, so renaming a property
        /// stops that field from loading. A missing key leaves its default: 0, null or Guid.Empty.
        /// </summary>
        public class LeagueList
        {
            public int pocetZaznamu { get; set; }
            public List<League> polozky { get; set; }
            public string errMsg { get; set; }

            /// <summary>
            /// Returns a freshly deserialized LeagueList and leaves the instance it is called on
            /// unchanged. The season is fixed in the query string. The request asks only for page 0
            /// with a page size of 2000, so any entries beyond that page are not returned.
            /// </summary>
            public LeagueList ReadImport()
            {
                var credentials = new NetworkCredential("<API_USERNAME>", "<API_PASSWORD>");
                WebClient client = new WebClient { Credentials = credentials };
                client.Encoding = Encoding.UTF8;
                // Network or HTTP errors from DownloadString surface as a WebException to the
                // caller, with no retry.
                var strJson = client.DownloadString("https://is.fotbal.cz/api/bririvel/souteze.aspx?Rocnik=2021&VelikostStranky=2000&StrankaOd=0");
                var json_serializer = new JavaScriptSerializer();
                object routes_list = json_serializer.DeserializeObject(strJson);
                return json_serializer.Deserialize<LeagueList>(strJson);
            }
            /// <summary>
            /// Same request as the parameterless overload, except that startingYear is formatted
            /// with ToString and placed in the Rocnik query value without range checks.
            /// </summary>
            public LeagueList ReadImport(int startingYear)
            {
                var credentials = new NetworkCredential("<API_USERNAME>", "<API_PASSWORD>");
                WebClient client = new WebClient { Credentials = credentials };
                client.Encoding = Encoding.UTF8;
                var strJson = client.DownloadString("https://is.fotbal.cz/api/bririvel/souteze.aspx?Rocnik="+ startingYear.ToString() + "&VelikostStranky=2000&StrankaOd=0");
                var json_serializer = new JavaScriptSerializer();
                object routes_list = json_serializer.DeserializeObject(strJson);
                return json_serializer.Deserialize<LeagueList>(strJson);
            }
        }

        public class League
        {
            public Guid soutezID { get; set; }
            public string nazev { get; set; }
            public string cisloSouteze { get; set; }
            public int soutezniRocnik { get; set; }
            public string organizacniJendotka { get; set; }
        }


        public class TeamList
        {
            public List<Team> polozky { get; set; }
            public string errMsg { get; set; }

            /// <summary>
            /// soutezID is appended to the query exactly as given, typically the text form of a
            /// League.soutezID Guid. A null value yields an empty parameter.
            /// </summary>
            public TeamList ReadImport(string soutezID)
            {
                var credentials = new NetworkCredential("<API_USERNAME>", "<API_PASSWORD>");
                WebClient client = new WebClient { Credentials = credentials };
                client.Encoding = Encoding.UTF8;                
                var strJson = client.DownloadString("https://is.fotbal.cz/api/bririvel/tymy.aspx?soutezID=" + soutezID);
                var json_serializer = new JavaScriptSerializer();
                return json_serializer.Deserialize<TeamList>(strJson);
            }
        }

        public class Team
        {
            public string IdKlubu { get; set; }
            public string NazevTym { get; set; }
            public string NazevKlub { get; set; }
            public string Rocnik { get; set; }
            public int losovaneCislo { get; set; }
            public Guid KlubPublishId { get; set; }
            public Guid TymPublishId { get; set; }
        }

        public class GameList
        {
            public int pocetZaznamu { get; set; }
            public List<Game> polozky { get; set; }
            public string errMsg { get; set; }

            /// <summary>
            /// Fetches page 0 with a page size of 1000. A league with more games than that returns
            /// only the first 1000.
            /// </summary>
            public GameList ReadImport(string soutezID)
            {
                var credentials = new NetworkCredential("<API_USERNAME>", "<API_PASSWORD>");
                WebClient client = new WebClient { Credentials = credentials };
                client.Encoding = Encoding.UTF8;
                var strJson = client.DownloadString("https://is.fotbal.cz/api/bririvel/zapasy.aspx?soutezID="+ soutezID + "&VelikostStranky=1000&StrankaOd=0");
                var json_serializer = new JavaScriptSerializer();                
                return json_serializer.Deserialize<GameList>(strJson);

            }
        }

        public class Game
        {
            public Guid ZapasPublishId { get; set; }
            public Guid SoutezPublishId { get; set; }
            public string NazevSouteze { get; set; }
            public string Domaci { get; set; }
            public string DomaciID { get; set; }
            public Guid DomaciKlubPublishID { get; set; }
            public string Hoste { get; set; }
            public string HosteID { get; set; }
            public Guid DomaciTymPublishID { get; set; }
            public Guid HosteTymPublishID { get; set; }
            public int SoutezniRocnik { get; set; }
            public string CisloZapasu { get; set; }
            public string DatumCasZapasu { get; set; }
            public string Hriste { get; set; }
            public string Obdobi { get; set; }
            public int VysledekDomaciVcetnePenalt { get; set; }
            public int VysledekHosteVcetnePenalt { get; set; }
            public int Kolo { get; set; }
            public int VideoID { get; set; }
            public string VideoName { get; set; }
            
            /// <summary>
            /// Computed from DatumCasZapasu on every read using DateTime.Parse under the current
            /// culture. For example, a DatumCasZapasu of "2020-09-05T10:15:00" parses to that local
            /// time. A null value throws ArgumentNullException, and unparseable text throws
            /// FormatException.
            /// </summary>
            public DateTime GameStart
            {
                get
                {
                    return DateTime.Parse(DatumCasZapasu);
                }
                // Assignments, including any GameStart key the serializer maps during
                // deserialization, are discarded, so the value always comes from DatumCasZapasu.
                set { }
            }

        }
    }
}
