/*
 * Reads one transmission's match data from an XML element: sport and league ids, league name,
 * round, start time, both teams, venue, referees, commentators and a few flags. Required values
 * are cast directly from attributes and throw when missing, while optional ones fall back to null
 * strings, zero, false or the current time.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using BRIRIVEL.Core.Entities.Models.Sport;

namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    /// <summary>
    /// Nastavení přenosu (utkání): sport, soutěž, týmy, místo, rozhodčí a komentátoři.
    /// Načítá se z elementu TransmisionSettings v Config\Settings.xml.
    /// </summary>
    public class TransmisionSettings
    {
        /// <summary>
        /// Each member takes its numeric value from the matching SportTypeEnum member, so it can be
        /// cast to and from the sport type ids.
        /// </summary>
        public enum Sports
        {
            Football = SportTypeEnum.Fotbal,
            Handball = SportTypeEnum.Hazena,
            Hockey = SportTypeEnum.Hokej,
            Volleyball = SportTypeEnum.Volejbal
        }

        public int SportTypeId { get; set; }
        public int SportLeagueId { get; set; }
        public string LeagueName { get; set; }
        public int Round { get; set; }
        public DateTime Starting { get; set; }
        public Team HomeTeam { get; set; }
        public Team AwayTeam { get; set; }
        public string CityVenue { get; set; }
        public string FlorbalArenaName { get; set; }
        public string FlorbalArenaCity { get; set; }
        public string Referee1 { get; set; }
        public string Referee2 { get; set; }
        public string Referee3 { get; set; }
        public string Commentator1 { get; set; }
        public string Commentator2 { get; set; }
        public string Hashtag { get; set; }
        public string UserName { get; set; }
        public bool HasStreamToNordeVia { get; set; }

        public bool IsBasketbal3x3()
        {
            // True only for SportTypeId 3 combined with one of the three listed league ids; for
            // example, 3 with league 127 is true, and 3 with league 128 is false.
            return SportTypeId == 3 && (SportLeagueId == 46 || SportLeagueId == 127 || SportLeagueId == 1344);
        }

        public TransmisionSettings(XElement transmision)
        {
            SportTypeId = (int)transmision.Attribute("SportTypeId");
            SportLeagueId = (int)transmision.Attribute("SportLeagueId");
            LeagueName = (string)transmision.Attribute("LeagueName");
            Round = (int?)transmision.Attribute("Round") ?? 0;
            // A missing Starting attribute falls back to the moment the settings are read, not to
            // the match time.
            Starting = (DateTime?)transmision.Attribute("Starting") ?? DateTime.Now;
            HomeTeam = ParseTeam(transmision.Element("HomeTeam"));
            AwayTeam = ParseTeam(transmision.Element("AwayTeam"));
            CityVenue = (string)transmision.Attribute("CityVenue");
            FlorbalArenaName = (string)transmision.Attribute("FlorbalArenaName");
            FlorbalArenaCity = (string)transmision.Attribute("FlorbalArenaCity");
            Referee1 = (string)transmision.Attribute("Referee1");
            Referee2 = (string)transmision.Attribute("Referee2");
            Referee3 = (string)transmision.Attribute("Referee3");
            Commentator1 = (string)transmision.Attribute("Commentator1");
            Commentator2 = (string)transmision.Attribute("Commentator2");
            Hashtag = (string)transmision.Attribute("Hashtag");
            UserName = (string)transmision.Attribute("UserName");
            HasStreamToNordeVia = (bool?)transmision.Attribute("HasStreamToNordeVia") ?? false;
        }

        /// <summary>
        /// The team element and its Id attribute are required; ParseTeam throws when the element is
        /// absent.
        /// </summary>
        private static Team ParseTeam(XElement team)
        {
            return new Team
            {
                Id = (int)team.Attribute("Id"),
                Name = (string)team.Attribute("Name"),
                ShortName = (string)team.Attribute("ShortName"),
                UpperColor = team.Attribute("UpperColor") == null ? Color.Empty : ColorTranslator.FromHtml(team.Attribute("UpperColor").Value)
            };
        }
    }
}
