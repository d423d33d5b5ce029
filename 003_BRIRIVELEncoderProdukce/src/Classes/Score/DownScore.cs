namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    public class DownScore
    {
        public bool ScoreDownHidden { get; set; } //zda se zobrazuji downs

        public int DownPhase { get; set; } //faze: 1=1stdown,2=2downs,3=galtolose(poslední)
        public int DownNumber { get; set; } //cislo downa: 1nthstDown=1,2nthstDown=2,3nthstDown=3 atd
        public DownTypes DownType { get; set; } //typ: to goal, to Gain, NextSeries, Turnover
    }
}
