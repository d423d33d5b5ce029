/*
 * Holds two mutable static endpoint URLs for the CDN77 bandwidth and traffic statistics.
 */
namespace BRIRIVEL.Core.Entities.Cdn77
{
    public static class Settings
    {
        public static string BandwidthUrl = "https://v3.api.cdn77.com/stats/resource/bandwidth";
        public static string TrafficUrl = "https://v3.api.cdn77.com/stats/resource/traffic";
    }
}
