/*
 * Holds one period's score, fouls and phase number for both teams.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    public class PeriodStatisticMondo
    {
        public int HomeScore { get; set; }
        public int AwayScore { get; set; }
        public int HomeFaul { get; set; }
        public int AwayFaul { get; set; }
        public int GamePhase { get; set; }
    }
}
