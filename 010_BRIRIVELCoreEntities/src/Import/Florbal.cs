/*
 * Downloads player lists as XML from the fis.ceskyflorbal.cz API and turns them into GamePlayer
 * objects. Each read method builds a URL from an ID and loads it synchronously with
 * XDocument.Load. It then builds one GamePlayer from each player child of the root. The isRoaster
 * flag passed to the constructor picks which element names and post labels to expect: roster
 * responses use Czech surname and post values, lineup responses English ones. Nothing is cached,
 * so every call fetches again.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using System.Xml.Linq;


namespace BRIRIVEL.Core.Entities.Import
{
    public class Florbal
    {
        public Florbal()
        { 

        }
        /// <summary>
        /// XmlSerializer maps each soutez element to one GamePlayer in this list, binding its child
        /// elements to GamePlayer's public properties by name.
        /// </summary>
        public class XmlGamePlayerSource
        {
            [XmlElement("soutez")]
            public List<GamePlayer> soutez { get; set; }
        }

        public class GamePlayerList
        {
            List<GamePlayer> PlayerList = new List<GamePlayer>();

            /// <summary>
            /// For TeamID 42 this loads .../api/roster/42/ with a trailing slash. A root with no
            /// player children yields an empty list.
            /// </summary>
            public List<GamePlayer> ReadRoaster(int TeamID)
            {
                List<GamePlayer> list = new List<GamePlayer>();

                // SecurityProtocol is a process-wide static, so this also changes later
                // ServicePointManager-based connections elsewhere in the process. It has to be set
                // before Load for the HTTPS fetch to use TLS 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                XDocument doc = XDocument.Load("https://fis.ceskyflorbal.cz/api/roster/" + TeamID.ToString() + "/");

                foreach (XElement node in doc.Root.Elements("player"))
                {

                    GamePlayer Player = new GamePlayer(node, true);
                    list.Add(Player);

                }
                return list;

            }

            /// <summary>
            /// Loads .../api/lineup/{GameID}/home with no trailing slash and parses with isRoaster
            /// false.
            /// </summary>
            public List<GamePlayer> ReadGamePlayersHome(int GameID)
            {
                List<GamePlayer> list = new List<GamePlayer>();

                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                XDocument doc = XDocument.Load("https://fis.ceskyflorbal.cz/api/lineup/"+ GameID.ToString() +"/home");

                foreach (XElement node in doc.Root.Elements("player"))
                {

                    GamePlayer Player = new GamePlayer(node, false);                    
                    list.Add(Player);

                }
                return list;

            }
            /// <summary>
            /// Same request as the home read but with the away segment. The two sides are returned
            /// separately, never merged.
            /// </summary>
            public List<GamePlayer> ReadGamePlayersAway(int GameID)
            {
                List<GamePlayer> list = new List<GamePlayer>();

                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                XDocument doc = XDocument.Load("https://fis.ceskyflorbal.cz/api/lineup/" + GameID.ToString() + "/away");

                foreach (XElement node in doc.Root.Elements("player"))
                {

                    GamePlayer Player = new GamePlayer(node, false);
                    list.Add(Player);
                }
                return list;
            }
        }
        

        public class GamePlayer
        {

            public string name { get; set; }
            public string surname { get; set; }
            public int year { get; set; }
            public string status { get; set; }
            public string post { get; set; }
            /// <summary>
            /// Stays null when the number element is missing or its conversion throws, whereas
            /// lineup falls back to 0.
            /// </summary>
            public int? number { get; set; }
            /// <summary>
            /// Remains 0 when post matches none of the listed labels.
            /// </summary>
            public int SportPlayerTypeID { get; set; }
            public int lineup { get; set; }

            public GamePlayer()
            {
            }

            /// <summary>
            /// The first four reads in each branch have no guard, so a missing name, surname, year
            /// or post element throws out of the constructor.
            /// </summary>
            public GamePlayer(XElement player, bool isRoaster)
            {
                if (isRoaster)
                {
                    this.name = player.Element("name").Value.ToString();
                    this.surname = player.Element("prijmeni").Value.ToString();
                    this.year = player.Element("year").Value.ToString().ToInteger();
                    this.post = player.Element("post").Value.ToString();
                    // The empty catch leaves number null if jersey_number is absent or fails to
                    // convert.
                    try { this.number = player.Element("jersey_number").Value.ToString().ToInteger(); } catch { }                    
                    try { this.lineup = player.Element("lineup").Value.ToString().ToInteger(); } catch { }

                    // Matching is exact and case-sensitive, so "Útočník" gets no ID. Both field
                    // positions map to 1.
                    if (this.post == "útočník") SportPlayerTypeID = 1;
                    if (this.post == "obránce") SportPlayerTypeID = 1;
                    if (this.post == "brankář") SportPlayerTypeID = 5;
                    if (this.post == "coach") SportPlayerTypeID = 3;
                    if (this.post == "trenér") SportPlayerTypeID = 3;

                }

                else {
                    // Lineup responses use surname rather than prijmeni and number rather than
                    // jersey_number.
                    this.name = player.Element("name").Value.ToString();
                    this.surname = player.Element("surname").Value.ToString();
                    this.year = player.Element("year").Value.ToString().ToInteger();
                    // Only lineup data carries status; roster players keep it null.
                    this.status = player.Element("status").Value.ToString();
                    this.post = player.Element("post").Value.ToString();
                    try { this.number = player.Element("number").Value.ToString().ToInteger(); }  catch{}
                    try { this.lineup = player.Element("lineup").Value.ToString().ToInteger(); }  catch { }

                    if (this.post == "forward") SportPlayerTypeID = 1;
                    if (this.post == "defenseman") SportPlayerTypeID = 1;
                    if (this.post == "goalie") SportPlayerTypeID = 5;
                    if (this.post == "coach") SportPlayerTypeID = 3;
                }



            }

        }
    }
}
