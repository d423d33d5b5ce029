/*
 * Player type enum whose members carry explicit codes 20 and 21.
 */
namespace BRIRIVEL.Core.Entities.Entities.GemiusStream.Enums
{
    public enum PlayerType
    {
        CdnHls = 20,
        CdnDash = 21
    }
}
