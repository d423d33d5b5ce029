/*
 * One traffic sample: a Unix-seconds timestamp with cached and non-cached sizes, which GetSize
 * adds together.
 */
using System;

namespace BRIRIVEL.Core.Entities.Cdn77
{
    public class TrafficRow
    {
        public long Timestamp { get; set; }
        public long SizeCached { get; set; }
        public long SizeNonCached { get; set; }
        public long GetSize()
        {
            return this.SizeCached + this.SizeNonCached;
        }
        public DateTime? RowDateTime
        {
            // A zero Timestamp yields null; otherwise the seconds are added to the 1970 epoch, so
            // 3600 gives one hour after it.
            get { return Timestamp != 0 ? new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(Timestamp) : (DateTime?)null; }
            private set { }
        }
    }
}
