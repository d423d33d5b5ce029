/*
 * Uses the same codes as the attack-time enum, but as a separate type.
 */
namespace BRIRIVEL.Encoder.Produkce.ActionController
{
    public enum MelbeVioGameTime
    {
        None = 0,
        Altavel = 1,
        ScoreOcr = 2
    }
}
