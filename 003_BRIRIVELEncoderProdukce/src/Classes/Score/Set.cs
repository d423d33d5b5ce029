/*
 * Holds a home and away pair of counts.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    public class Set
    {
        public int Home { get; set; }
        public int Away { get; set; }
    }
}
