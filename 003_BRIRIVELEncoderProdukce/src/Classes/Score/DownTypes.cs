/*
 * Three down codes, with Number as zero and therefore the default value.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Score
{
    public enum DownTypes
    {
        Number = 0,
        Inches = 1,
        Goal = 2
    }
}
