/*
 * Holds the teams from one received message and answers lookups on them. The message-taking
 * constructor deserializes the message Text as JSON and builds one Team per entry under teams.
 * Lookups then pick a team by its number, or a player by team number and pno.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeVio.Team
{

    public class TeamData
    {
        

        public ReceivedMessage ReceivedMessage { get; set; }
        private List<Team> teamList = new List<Team>();
        public TeamData()
        {
           
        }
        public TeamData(ReceivedMessage receivedMessage)
        {
            this.ReceivedMessage = receivedMessage;
            Parse();
        }
        private void Parse()
        {
            string message = this.ReceivedMessage.Text;
            dynamic jsonReceivedTeamMsg = JsonConvert.DeserializeObject(message);
            dynamic jsonTeams = jsonReceivedTeamMsg["teams"];
            foreach (dynamic jsonTeam in jsonTeams)
            {
                teamList.Add(new Team(jsonTeam));
            }
        }
        public Person GetPersonRow(int teamId, int pno)
        {
                // Single throws if no team, or more than one, has this number; that exception is
                // not wrapped.
                Team t = teamList.Where(p => p.TeamNumber == teamId).Single();
            try
            {
                return t.Players.Where(p => p.pno == pno).Single();
            }
            catch (Exception e) 
            {
                // The new message starts with the team number and pno, e.g. "1,7," before the
                // original text.
                throw new Exception(teamId.ToString() + "," + pno.ToString() + "," + e.Message);

            }
        }
        public List<Team> GetTeams()
        {
            // Returns the internal list itself, so a caller's changes affect this object.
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
        public Team GetTeam(bool homeTeam)
        {
            // true selects team number 2 and false selects team number 1.
            return teamList.Where(p => p.TeamNumber == (homeTeam ? 2 : 1)).Single();


        }
    }
}
