/*
 * Downloads one competition's match schedule as XML over HTTPS and turns each match element into a
 * Game object. GameList.ReadGames builds the URL from the competition id, loads the document and
 * walks root/souteze/soutez/zapasy/zapas. It hands each match element to the Game constructor,
 * which builds the home and away Team objects and a Datum from child elements. Parsing is eager,
 * so the returned list is fully built before the caller sees it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using System.Xml.Serialization;
using System.Net;

namespace BRIRIVEL.Core.Entities.Import
{
    public class Bpa
    {
		public class XmlGameListSource
		{
            [XmlElement("souteze")]
			public List<Bpa.Game> soutez { get; set; }
		}

		public class GameList
		{
			private List<Game> Games = new List<Game>();
            


            public List<Bpa.Game> ReadGames(int soutezId)
            {
                List<Game> GameList = new List<Game>();
                // ServicePointManager.SecurityProtocol is static, so this forces TLS 1.2 for every
                // later connection in the process, not just this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                string stream = @"https://www.hockey-export.example/xmlExportBririVel/rozlosovani/s-" + soutezId + @"/?key=YOUR_API_KEY";
                XDocument oDocument;
                // Any load failure, such as a network error or malformed XML, is rethrown as a
                // plain Exception whose message carries the URL and the original message.
                try { oDocument = XDocument.Load(stream); }
                catch(Exception e) { throw new Exception("Chyba importu BPA, url: [" + stream + "] - " + e.Message);  }

                // Only the first souteze and first soutez elements are read. If any element on
                // this path is missing, Element returns null and the chain throws outside the try
                // block.
                foreach (XElement oGame in oDocument.Root.Element("souteze").Element("soutez").Element("zapasy").Elements("zapas"))
                {
                    Game oTmp = new Game(oGame);
                    GameList.Add(oTmp);
                }
                return GameList;
            }
		}

		public class Datum
		{
            public string time { get; set; }
            public string utime { get; set; }
            /// <summary>
            /// Both values are kept as the raw element text; no conversion to a date is done here.
            /// </summary>
            public Datum(XElement datum)
            {
                time = datum.Element("time").Value.ToString();
                utime = datum.Element("utime").Value.ToString();
            }
        }

		public class Game
		{
			public int id_zapasu { get; set; }
            public int kolo { get; set; }
			public int stav_zapasu { get; set; }
			[Obsolete("Nepouzito")]
			public int id_stadionu { get; set; }
			public Team klub_domaci { get; set; }
            public Team klub_hoste { get; set; }
			public Datum datum { get; set; }
            public Game() { }
            public Game(XElement game)
            {
                // id_zapasu, stav_zapasu, klub_domaci, klub_hoste and cas_zapasu/datum must all
                // exist, or the constructor throws. Only kolo is optional: any failure reading it
                // is swallowed and kolo stays 0.
                id_zapasu = game.Element("id_zapasu").Value.ToInteger();
                try { kolo = game.Element("kolo").Value.ToInteger(); }
                catch { }
                stav_zapasu = game.Element("stav_zapasu").Value.ToInteger();
                klub_domaci = new Team(game.Element("klub_domaci"));
                klub_hoste = new Team(game.Element("klub_hoste"));
                datum = new Datum(game.Element("cas_zapasu").Element("datum"));
            }
		}

		public class Team
		{
            public int id { get; set; }
            public string nazev { get; set; }
            public string zkratka { get; set; }
            public string url_logo { get; set; }
            /// <summary>
            /// All four child elements must be present; a missing one makes Element return null and
            /// the constructor throws.
            /// </summary>
            public Team(XElement team)
            {
                id = team.Element("id").Value.ToInteger();
                nazev = team.Element("nazev").Value.ToString();
                zkratka = team.Element("zkratka").Value.ToString();
                url_logo = team.Element("url_logo").Value.ToString();
            }
		}
    }
}
