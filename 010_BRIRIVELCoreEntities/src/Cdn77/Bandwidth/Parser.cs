/*
 * Turns a bandwidth JSON object into resources: each top-level property name becomes a resource
 * id, and its value, an object keyed by timestamp, becomes rows of cached and non-cached bandwidth
 * values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.Cdn77.Bandwidth
{
    /// <summary>
    /// Bandwidth parser
    /// </summary>
    public class Parser
    {
        /// <summary>
        /// Parse bandwidth
        /// </summary>
        /// <param name="jsonStr">Json string</param>
        public List<BandwidthResource> Parse(string jsonStr)
        {
            var resources = new List<BandwidthResource>();
            // Looping over the dynamic result walks its properties, so each item exposes a Name
            // and a Value.
            dynamic dynJsonResources = JsonConvert.DeserializeObject(jsonStr);

            foreach (var dynJsonResource in dynJsonResources)
            {
                // long.Parse throws when a property name is not an integer, so one bad key aborts
                // the whole parse.
                var resource = new BandwidthResource
                {
                    CdnResourceId = long.Parse(dynJsonResource.Name),
                    Data = ParseRows(dynJsonResource.Value)
                };
                resources.Add(resource);
            }
            return resources;
        }

        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="dynJson">Data in dynamic type format</param>
        public List<BandwidthRow> ParseRows(dynamic dynJson)
        {
            var rows = new List<BandwidthRow>();
            // Rows follow the JSON property order, and each timestamp is the parsed property name,
            // so a property named "1500" gives 1500.
            foreach (dynamic dynRow in dynJson)
            {
                var row = new BandwidthRow
                {
                    Timestamp = long.Parse(dynRow.Name),
                    BandwidthCached = dynRow.Value["bandwidthCached"].Value,
                    BandwidthNonCached = dynRow.Value["bandwidthNonCached"].Value
                };
                rows.Add(row);
            }
            return rows;
        }
    }
}
