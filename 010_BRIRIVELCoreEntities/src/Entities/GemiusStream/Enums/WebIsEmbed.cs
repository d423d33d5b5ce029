/*
 * Two-member embed flag enum with explicit codes 24 and 25.
 */
namespace BRIRIVEL.Core.Entities.Entities.GemiusStream.Enums
{
    public enum WebIsEmbed
    {
        Ano = 24,
        Ne = 25
    }
}
