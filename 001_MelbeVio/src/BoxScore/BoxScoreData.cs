/*
 * Parses a received message's JSON text into a list of teams, then answers team totals, player
 * rows and team lookups from that list. Only the constructor that takes a message fills the list;
 * after the parameterless one, every lookup using Single throws.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeVio.BoxScore
{
    public class BoxScoreData
    {
        private List<Team> teamList = new List<Team>();

        public ReceivedMessage ReceivedMessage { get; set; }


        public BoxScoreData() { }

        public BoxScoreData(ReceivedMessage receivedMessage)
        {
            ReceivedMessage = receivedMessage;
            Parse();
        }
        public int GetTeamData(string value, int teamId)
        {


            // Single throws unless exactly one team has this number.
            var team = teamList.Where(p => p.TeamNumber == teamId).Single();
            int sum = 0;
            // Only these four stat names are accepted; for "sSteals" on team 1, the result is the
            // sum of every player's sSteals on that team.
            switch (value)
            {
                case "sReboundsDefensive":
                    sum = team.Players.Sum(p => p.sReboundsDefensive);
                    break;
                case "sReboundsOffensive":
                    sum = team.Players.Sum(p => p.sReboundsOffensive);
                    break;
                case "sSteals":
                    sum = team.Players.Sum(p => p.sSteals);
                    break;
                case "sTurnovers":
                    sum = team.Players.Sum(p => p.sTurnovers);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
            return sum;
        }
        public Player GetPlayerRow(int teamId, int pno)
        {

            var team = teamList.Where(p => p.TeamNumber == teamId).Single();


            // The player number must match exactly one player on the chosen team.
            return team.Players.Where(p => p.pno == pno).Single();

        }
        private void Parse()
        {
            var text = ReceivedMessage.Text;

            dynamic json = JsonConvert.DeserializeObject(text);

            var teams = json["teams"];



            // Each entry of the JSON "teams" array becomes a Team, in array order.
            foreach (var item in teams)
            {
                teamList.Add(new Team(item));
            }

        }

        public List<Team> GetTeams()
        {
            // Returns the internal list itself, so changes a caller makes to it affect later
            // lookups.
            return teamList;
        }

        public Team GetTeam1()
        {
            return teamList.Where(p => p.TeamNumber == 1).Single();
        }
        public Team GetTeam2()
        {
            return teamList.Where(p => p.TeamNumber == 2).Single();
        }
    }
}
