/*
 * Deserializes a JSON play-by-play payload and wraps each element of its "actions" array in a
 * DataRow, keeping the array's order.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.AltavelCutData.PlayByPlay
{
    public static class Parser
    {
        public static List<DataRow> GetRows(string PlayByPlayData)
        {
            var list = new List<DataRow>();
            // The result is dynamic, so "actions" is looked up by key only at run time.
            var data = JsonConvert.DeserializeObject<dynamic>(PlayByPlayData);
            foreach (dynamic singleRow in data["actions"])
            {
                list.Add(new DataRow(singleRow));
            }
            return list;
        }

    }

}
