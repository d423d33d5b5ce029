/*
 * Video type enum; the explicit codes 5, 4 and 22 are not sequential.
 */
namespace BRIRIVEL.Core.Entities.Entities.GemiusStream.Enums
{
    public enum VideoType
    {
        HlavniVideo = 5,
        Preroll = 4,
        Cut = 22
    }
}
