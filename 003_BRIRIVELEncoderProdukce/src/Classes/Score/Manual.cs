using System.Collections.Generic;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    public class Manual
    {
        //pro vsechny sporty
        public int Home { get; set; } //skóre domácí
        public int Away { get; set; } //skóre hosté
        public DownScore Downs { get; set; }
        public Phase GamePhase { get; set; } //aktualni pollcas

        //volitelne parametry
        public int FaulHome { get; set; } //fauly pro basket
        public int FaulAway { get; set; } //fauldy pro basket
        public List<Set> FinishedSets { get; set; } //zehraný a uzavřený set
        public Set GemInActualSet { get; set; } //gem v aktualnim setu
        public Set SetInGame { get; set; } //rozehraný a neuzavřený set

        public Manual()
        {
            FinishedSets = new List<Set>();
            Downs = new DownScore();
            GemInActualSet = new Set();
            SetInGame = new Set();
        }
    }
}
