/*
 * Holds the bandwidth rows for one CDN resource and totals them by summing each row's cached plus
 * non-cached value.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIRIVEL.Core.Entities.Cdn77
{
    public class BandwidthResource
    {
        public long CdnResourceId { get; set; }
        public List<BandwidthRow> Data { get; set; }

        public long GetBandwidth()
        {
            // pokud není co sčítat, vrátí 0
            if (Data.Count() == 0) return 0;
            // Data must not be null, because Count() throws on null.
            return Data.Sum(p => p.GetBandwidth());
        }


    }
}
