/*
 * Property holders for a match: Match joins two Team objects with round, start time, scores and a
 * status given as both an ID and a text; Error carries a code and a message.
 */
using System;

namespace BRIRIVEL.Core.Entities.Florbal.MatchRelated
{
    public class Error
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class Match
    {
        public int MatchId { get; set; }

        public int Round { get; set; }

        public DateTime Starting { get; set; }

        public Team Home { get; set; }

        public Team Away { get; set; }

        /// <summary>
        /// Each side's score is a separate int; nothing here checks it against Status.
        /// </summary>
        public int ScoreHome { get; set; }

        public int ScoreAway { get; set; }

        public int StatusID { get; set; }

        public string Status { get; set; }

        public string Phase { get; set; }
    }

    public class Team
    {
        public int TeamId { get; set; }
        public int ClubId { get; set; }
        public string ClubLogo { get; set; }
        public string NameImported { get; set; }
        public string Abbr { get; set; }
        public int SportTeamID { get; set; }
        
        public string Name { get; set; }
        public string Logo { get; set; }


    }
}
