/*
 * Exposes one mutable static token string, shared across the whole process.
 */
namespace BRIRIVEL.Core.Entities.Cdn77
{
    public static class Bearer
    {
        public static string Token = "<CDN77_API_TOKEN>";
    }
}
