/*
 * Represents one team member that is read from and written back to the per-video game
 * configuration XML, and builds the name strings shown on screen. The XElement constructor builds
 * a player from a Player element. The nested DAL.SavePlayers writes the home and away lists from
 * Program.TransmisionSettings back under Players/Home and Players/Away, so the attribute names in
 * both places must match for a save and reload to round-trip. Red-card state and the player-type
 * label are not stored here; each call looks them up in Program.PenaltyList and
 * Program.GameSettings.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    public class Player
    {
        public int Id { get; set; }
        public int Number { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// The type PlayerType contains all kind of players in team (Player, Staff, Coach...)
        /// </summary>
        public PlayerType PlayerType { get; set; }
        public bool Deleted { get; set; }
        public bool IsOnBoard { get; set; }
        public bool Captain { get; set; }
        public bool StartingGrid { get; set; }
        
        /// <summary>
        /// Null parts become empty, but the separating space is always kept, so a null first name
        /// with LastName "Novak" gives " Novak" with a leading space.
        /// </summary>
        public string GetFullName()
        {
            return (FirstName == null ? "" : FirstName.Trim()) + " " + (LastName == null ? "" : LastName.Trim());
        }

        /// <summary>
        /// Takes the first character of the trimmed first name, so "Jan" and "Novak" give "J.
        /// Novak"; a blank first name still leaves the dot and gives ". Novak".
        /// </summary>
        public string GetFirstLeterNameWithLastName()
        {
            return (FirstName == null || FirstName.Trim().Length == 0 ? "" : FirstName.Trim().Substring(0, 1)) + ". " + (LastName == null ? "" : LastName.Trim());
        }

        /// <summary>
        /// Number 0 counts as no number and the outer Trim removes the leftover space, so 7, Jan,
        /// Novak gives "7 Jan Novak" while 0 gives "Jan Novak".
        /// </summary>
        public string GetDisplayName()
        {
            return ((Number == 0 ? "" : Number.ToString()) + " " + GetFullName()).Trim();
        }

        public bool HasRedCard()
        {
            return Program.PenaltyList.HasRedCard(this);
        }

	    public string GetPlayerType()
	    {
			// Single throws if the allowed types hold no entry, or more than one, keyed by this
			// player's PlayerType.
			return Program.GameSettings.GetAllowedPlayerTypes().Where(p => p.Key == PlayerType).Single().Value;
		}

        public Player()
        {
        }

        /// <summary>
        /// Id, Number, Deleted, PlayerType, Captain and IsOnBoard are required, because a missing
        /// attribute is null and reading its Value throws. FirstName and LastName default to empty,
        /// and StartingGrid stays false when absent. Convert.ToBoolean accepts "true" or "false" in
        /// any case and throws FormatException for anything else.
        /// </summary>
        public Player(XElement player)
        {
            Id = player.Attribute("Id").Value.ToInteger();
            Number = player.Attribute("Number").Value.ToInteger();
            FirstName = player.Attribute("FirstName") == null ? "" : player.Attribute("FirstName").Value;
            LastName = player.Attribute("LastName") == null ? "" : player.Attribute("LastName").Value;
            Deleted = Convert.ToBoolean(player.Attribute("Deleted").Value);
            PlayerType = (PlayerType)player.Attribute("PlayerType").Value.ToInteger();
            Captain = Convert.ToBoolean(player.Attribute("Captain").Value);
            IsOnBoard = Convert.ToBoolean(player.Attribute("IsOnBoard").Value);
            if (player.Attribute("StartingGrid") != null)
                StartingGrid = Convert.ToBoolean(player.Attribute("StartingGrid").Value);
        }

        public static class DAL
        {
            public static void SavePlayers()
            {
                // The file must already exist, since XDocument.Load throws otherwise. Only the
                // Players branch is rebuilt; the rest of the document is saved unchanged.
                string configPath = AppDomain.CurrentDomain.BaseDirectory + "\\Config\\Game\\" + Program.VideoId.ToString() + ".xml";
                XDocument configuration = XDocument.Load(configPath);
                XElement config = configuration.Root;

                XElement playersElement = config.Element("Players");
                if (playersElement == null)
                {
                    playersElement = new XElement("Players");
                    config.Add(playersElement);
                }

                XElement playerHomeElement = playersElement.Element("Home");
                if (playerHomeElement == null)
                {
                    playerHomeElement = new XElement("Home");
                    playersElement.Add(playerHomeElement);
                }
                // Existing entries are removed before re-adding, so the element mirrors the
                // current list exactly and holds no duplicates.
                playerHomeElement.Elements().Remove();
                foreach (Player player in Program.TransmisionSettings.HomeTeam.Players)
                {
                    XElement playerElement = new XElement("Player");
                    playerElement.SetAttributeValue("Id", player.Id.ToString());
                    playerElement.SetAttributeValue("Number", player.Number.ToString());
                    // A null name makes SetAttributeValue leave the attribute out, and the
                    // constructor reads a missing name back as an empty string.
                    playerElement.SetAttributeValue("FirstName", player.FirstName);
                    playerElement.SetAttributeValue("LastName", player.LastName);
                    playerElement.SetAttributeValue("PlayerType", ((int)player.PlayerType).ToString());
                    // Booleans are written as "true" or "false", which Convert.ToBoolean in the
                    // constructor parses back.
                    playerElement.SetAttributeValue("Deleted", player.Deleted);
                    playerElement.SetAttributeValue("Captain", player.Captain);
                    playerElement.SetAttributeValue("IsOnBoard", player.IsOnBoard);
                    playerElement.SetAttributeValue("StartingGrid", player.StartingGrid);
                    playerHomeElement.Add(playerElement);
                }

                XElement playerAwayElement = playersElement.Element("Away");
                if (playerAwayElement == null)
                {
                    playerAwayElement = new XElement("Away");
                    playersElement.Add(playerAwayElement);
                }
                playerAwayElement.Elements().Remove();
                foreach (Player player in Program.TransmisionSettings.AwayTeam.Players)
                {
                    XElement playerElement = new XElement("Player");
                    playerElement.SetAttributeValue("Id", player.Id.ToString());
                    playerElement.SetAttributeValue("Number", player.Number.ToString());
                    playerElement.SetAttributeValue("FirstName", player.FirstName);
                    playerElement.SetAttributeValue("LastName", player.LastName);
                    playerElement.SetAttributeValue("PlayerType", ((int)player.PlayerType).ToString());
                    playerElement.SetAttributeValue("Deleted", player.Deleted);
                    playerElement.SetAttributeValue("Captain", player.Captain);
                    playerElement.SetAttributeValue("IsOnBoard", player.IsOnBoard);
                    playerElement.SetAttributeValue("StartingGrid", player.StartingGrid);
                    playerAwayElement.Add(playerElement);
                }

                configuration.Save(configPath);

            }
        }
    }
}
