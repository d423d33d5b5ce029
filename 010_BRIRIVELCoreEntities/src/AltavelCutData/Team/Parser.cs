namespace BRIRIVEL.Core.Entities.AltavelCutData.Team
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using Newtonsoft.Json;

    /// <summary>
    /// Class to  parse Team.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Converts List of Teams from JSON input(team string with list of players) to TEAM CLASS . 
        /// </summary>
        /// <param name="TeamData">"teams" JSON String with list of players .</param>
        /// <returns>Returns List of Teams with their details and players.</returns>
        public static List<Team> GetTeams(String TeamData)
        {
            List<Team> teams = new List<Team>();
            // The JSON must be an object holding a "teams" array. Each element becomes one Team,
            // in array order.
            dynamic oJson = JsonConvert.DeserializeObject<object>(TeamData);
            foreach (dynamic team in oJson["teams"])
            {
                teams.Add(new Team(team));
            }

            // An empty "teams" array yields an empty list.
            return teams;
        }
    }
}
