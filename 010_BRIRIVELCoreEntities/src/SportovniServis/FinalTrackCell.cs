/*
 * Holds one cell of a final-results track, with its text and comment copied from the JSON keys of
 * the same names.
 */
using System;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
    public class FinalTrackCell
    {
        public String Text { get; set; }
        public String Comment { get; set; }
        public FinalTrackCell()
        {

        }
        public FinalTrackCell(dynamic oJson)
        {
            Text = oJson[@"text"];
            Comment = oJson[@"comment"];
        }
    }
}
