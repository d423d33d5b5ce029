/*
 * Builds one result row from a dynamic JSON object by reading its contestantId and turning each
 * entry of its cells array into a FinalTrackCell.
 */
using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
    public class FinalTrackRow
    {
        /// <summary>
        /// -1 je radek hlavicky
        /// </summary>
        public int ContestantId { get; set; }
        public List<FinalTrackCell> Cells { get; set; }
        public FinalTrackRow(dynamic oJson)
        {
            ContestantId = oJson[@"contestantId"];
            Cells = new List<FinalTrackCell>();
            // Cells keep the order of the JSON array.
            foreach (dynamic oCell in oJson[@"cells"])
                Cells.Add(new FinalTrackCell(oCell));
        }
    }
}
