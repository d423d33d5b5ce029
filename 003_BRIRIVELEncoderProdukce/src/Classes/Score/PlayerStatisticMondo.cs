/*
 * Holds the points and fouls of the player with this number.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    public class PlayerStatisticMondo
    {
        public int Points { get; set; }
        public int Fauls { get; set; }
        public int Number { get; set; }
    }
}
