/*
 * Penalty codes are ordinals, not minutes: Penalty10 is stored as 4.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Action.Type
{
    public enum PenaltyType
    {
        PenaltyNone = 0,
        Penalty2 = 1,
        Penalty22 = 2,
        Penalty5 = 3,
        Penalty10 = 4,
    }
}
