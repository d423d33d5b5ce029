/*
 * Holds the traffic rows for one CDN resource and totals the transferred size across them.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIRIVEL.Core.Entities.Cdn77
{
    public class TrafficResource
    {
        public long CdnResourceId { get; set; }
        public List<TrafficRow> Data { get; set; }

        public long GetSize()
        {
            // pokud není co sčítat, vrátí 0
            if (Data.Count() == 0) return 0;
            // Sums the cached and non-cached columns separately, so rows (2,3) and (4,1) give
            // 6+4=10.
            return Data.Sum(p => p.SizeCached) + Data.Sum(p => p.SizeNonCached);
        }


    }
}
