/*
 * Turns a JSON object whose keys are numeric resource ids, each holding an object keyed by numeric
 * timestamps with sizeCached and sizeNonCached values, into a list of TrafficResource objects.
 * Parse walks the outer keys and passes each inner object to ParseRows.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

using System.Web;
using System.Dynamic;

namespace BRIRIVEL.Core.Entities.Cdn77.Traffic
{
    public class Parser
    {
        public List<TrafficResource> Parse(string jsonStr)
        {
            List<TrafficResource> list = new List<TrafficResource>();
            // With no target type, Json.NET returns tokens, so looping over an object yields
            // properties whose Name is the key and whose Value is the nested token.
            dynamic dynJson = JsonConvert.DeserializeObject(jsonStr);
            foreach (var result in dynJson)
            {
                TrafficResource tcr = new TrafficResource()
                {
                    CdnResourceId = long.Parse(result.Name),
                    Data = ParseRows(result.Value)
                };
                list.Add(tcr);
            }
            return list;
        }

        public List<TrafficRow> ParseRows(dynamic dynJson)
        {
            List<TrafficRow> list = new List<TrafficRow>();
            foreach (var item in dynJson)
            {
                TrafficRow row = new TrafficRow()
                {
                    Timestamp = long.Parse(item.Name),
                    SizeCached = item.Value["sizeCached"].Value,
                    SizeNonCached = item.Value["sizeNonCached"].Value
                };
                list.Add(row);
            }
            return list;
        }
    }
}
