using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.Cdn77.Bandwidth
{
    /// <summary>
    /// BandwidthResource
    /// </summary>
    public class BandwidthResource
    {
        /// <summary>
        /// Resource id
        /// </summary>
        public long CdnResourceId { get; set; }

        /// <summary>
        /// Data
        /// </summary>
        public List<BandwidthRow> Data { get; set; }
    }
}
