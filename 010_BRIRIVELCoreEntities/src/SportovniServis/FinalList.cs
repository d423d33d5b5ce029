/*
 * Builds the final results from dynamic JSON by wrapping each entry of the first element's
 * resultLists array in a FinalTrack.
 */
using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
   public class FinalList
    {
        public List<FinalTrack> FinalTracks { get; set; }
        public FinalList() { }
        public FinalList(dynamic oJson)
        {
            FinalTracks = new List<FinalTrack>();
            // Only the first element of the outer array is read, and any later elements are
            // ignored.
            var resultListsJson = oJson[0][@"resultLists"] as dynamic;
            foreach (var trackResultsJson in resultListsJson)
            {
                FinalTracks.Add(new FinalTrack(trackResultsJson));
            }
        }
    }
}
