namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    // "tridy" jednotlivych setu
    //zde je vse vypocteno
    public class Tenis
    {
        public Tenis()
        {
            ActualSet = new Set();
            Game = new Set();
            Tiebreak = new Set();
            IsFillingHome = true;
        }

        public bool IsFillingHome { get; set; } // slouzi jen pro manualni OVERLAY
        public Set ActualSet { get; set; } //predavam do textboxu v Inscore
        public Set Game { get; set; } //reprezentujeskore v aktualnim gamu //musi byt vždy Set,aby prisel Reset
        public Set Tiebreak { get; set; } //tento a game nakonec prevadime na ActualSet
    }
    }
