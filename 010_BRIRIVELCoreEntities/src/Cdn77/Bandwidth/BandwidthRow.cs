namespace BRIRIVEL.Core.Entities.Cdn77.Bandwidth
{
    /// <summary>
    /// BandwidthRow
    /// </summary>
    public class BandwidthRow
    {
        /// <summary>
        /// Timestamp
        /// </summary>
        public long Timestamp { get; set; }

        /// <summary>
        /// Cached
        /// </summary>
        public long BandwidthCached { get; set; }

        /// <summary>
        /// NonCached
        /// </summary>
        public long BandwidthNonCached { get; set; }
    }
}
