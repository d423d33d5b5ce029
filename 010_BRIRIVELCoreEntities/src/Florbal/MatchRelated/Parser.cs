/*
 * Downloads the XML list of matches related to a game import ID from a remote API and turns each
 * `match` element into a `Match` holding home and away `Team` objects. `GetMatches` fetches and
 * parses the document, `GetMatch` maps one element, and `GetTeam` fills one side. A root named
 * `error` gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace BRIRIVEL.Core.Entities.Florbal.MatchRelated
{
    public static class Parser
    {

        public static List<Match> GetMatches(int GameImportID)
        {
            // kvuli security protokolu
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            List<Match> matches = new List<Match>();
            string response;
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                response = wc.DownloadString("https://fis.ceskyflorbal.cz/api/match-related/" + GameImportID.ToString());
            }

            XDocument xml = XDocument.Parse(response);

            // The API reports failure as an `error` root, which returns the empty list rather than
            // throwing.
            if (xml.Root.Name == "error") return matches;


            foreach (XElement element in xml.Root.Elements("match"))
            {
                matches.Add(GetMatch(element));
            }
            return matches;
        }

        public static Match GetMatch(XElement element)
        {
            Match match = new Match();

            // `Element` returns null for a missing child, so each of these reads throws unless the
            // element is present.
            match.MatchId = element.Element("match_id").Value.ToInteger();
            match.Round = element.Element("round").Value.ToInteger();
            match.ScoreHome = element.Element("home_score").Value.ToInteger();
            match.ScoreAway = element.Element("away_score").Value.ToInteger();

            string matchDate = element.Element("date").Value + " " + element.Element("time").Value;
            // The date and time are joined with a space and parsed with the current culture, so an
            // unexpected format throws `FormatException`.
            match.Starting = DateTime.Parse(matchDate);
            match.Status = element.Element("match_status").Value;
            match.StatusID = element.Element("match_status_id").Value.ToInteger();

            GetTeam(match, element, true);
            GetTeam(match, element, false);
            return match;
        }

        private static void GetTeam(Match match, XElement element, bool homeTeam)
        {
            Team team = new Team();
            // The prefix picks the element names, for example `club_home_id` for home and
            // `team_away_name` for away.
            string teamname = homeTeam ? "home" : "away";
            team.ClubId = element.Element("club_" + teamname + "_id").Value.ToInteger();
            team.TeamId = element.Element("team_" + teamname + "_id").Value.ToInteger();
            team.ClubLogo = element.Element("club_" + teamname + "_logo").Value;
            team.NameImported = element.Element("team_" + teamname + "_name").Value;
            team.Abbr = element.Element("team_" + teamname + "_abbr").Value;
            if (homeTeam)
                match.Home = team;
            else
                match.Away = team;
        }
    
    }
}
