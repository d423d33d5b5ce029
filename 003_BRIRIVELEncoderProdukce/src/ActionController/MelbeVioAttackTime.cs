/*
 * Two attack-time sources with explicit codes, where zero means none.
 */
namespace BRIRIVEL.Encoder.Produkce.ActionController
{
    public enum MelbeVioAttackTime
    {
        None = 0,
        Altavel = 1,
        ScoreOcr = 2
    }
}
