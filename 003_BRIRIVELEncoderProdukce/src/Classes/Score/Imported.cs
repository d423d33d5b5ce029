/*
 * Turns one HDT reader data record into a score snapshot, holding the game clock, attack clock,
 * both scores, the current period and both team names. The constructor creates both Team objects
 * so that parsing can fill in their names directly.
 */
using System;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder2018.HdtReader;

namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    public class Imported
    {
        public TimeSpan GameTime { get; set; }
        public int HomeScore { get; set; }
        public int AwayScore { get; set; }
        public int HomeFaul { get; set; }
        public int AwayFaul { get; set; }
        public Phase GamePhase { get; set; }
        public Team HomeTeam { get; set; }
        public Team AwayTeam { get; set; }
        public TimeSpan AttackTime { get; set; }

        public Imported()
        {
            HomeTeam = new Team();
            AwayTeam = new Team();
        }
        #region parsovani z Data HDT
        /// <summary>
        /// Reads nothing from the instance it is called on and returns a new Imported. HomeFaul and
        /// AwayFaul are never set here, so they stay 0.
        /// </summary>
        public Imported ParseHdt(BRIRIVEL.Encoder2018.HdtReader.Data data)
        {
            Imported Score = new Imported();
            Score.AttackTime = TimeSpan.FromSeconds(data.ActionTime.ToInteger());
            var mainTime = data.MainTime.Split(':');
            // MainTime is read as minutes:seconds. For example, "12:05" becomes 12 min + 5 s = 725
            // s.
            Score.GameTime = TimeSpan.FromMinutes(mainTime[0].ToInteger()) + TimeSpan.FromSeconds(mainTime[1].ToInteger());
            Score.HomeScore = data.HomeParticipantScore.ToInteger();
            Score.AwayScore = data.GuestParticipantScore.ToInteger();
            // List.Find returns null when no phase has this period id, so GamePhase can be null.
            Score.GamePhase = PhaseList.GetPhases().Find(p => p.Id == data.Period.ToInteger());
            Score.HomeTeam.Name = data.HomeParticipantName;
            Score.HomeTeam.ShortName = data.HomeParticipantShortName;
            Score.AwayTeam.Name = data.GuestParticipantName;
            Score.AwayTeam.ShortName = data.GuestParticipantShortName;
            return Score;
        }
        #endregion
    }
}
