/*
 * Builds a team from dynamic JSON, turning each listed player and the team's totals row into
 * Player entries.
 */
using System.Collections.Generic;

namespace MelbeVio.BoxScore
{
    public class Team
    {
        public int TeamNumber { get; set; }
        public List<Player> Players { get; set; }
        public Team()
        {
            Players = new List<Player>();
        }

        public Team(dynamic jsonTeam)
        {
            Players = new List<Player>();
            // int.Parse throws if the teamNumber text is not an integer.
            TeamNumber = int.Parse(jsonTeam["teamNumber"].ToString());
            dynamic total = jsonTeam["total"];
            dynamic players = total["players"];
            foreach (dynamic player in players)
            {
                Players.Add(new Player(player));
            }
            // The totals row goes last, so Players holds one more entry than the players array.
            dynamic totals = total["team"];
            Players.Add(new Player(totals));
        }
    }
}
