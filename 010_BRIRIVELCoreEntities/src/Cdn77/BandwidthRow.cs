/*
 * One bandwidth sample: a Unix-seconds timestamp with cached and non-cached values, which
 * GetBandwidth adds together.
 */
using System;

namespace BRIRIVEL.Core.Entities.Cdn77
{
    public class BandwidthRow
    {
        public long Timestamp { get; set; }
        public long BandwidthCached { get; set; }
        public long BandwidthNonCached { get; set; }
        public long GetBandwidth()
        {
            return this.BandwidthCached + this.BandwidthNonCached;
        }
        public DateTime? RowDateTime
        {
            // A zero Timestamp yields null; otherwise the seconds are added to the 1970 epoch, so
            // 86400 gives exactly one day after it.
            get { return Timestamp != 0 ? new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(Timestamp) : (DateTime?)null; }
            private set { }
        }
    }
}
