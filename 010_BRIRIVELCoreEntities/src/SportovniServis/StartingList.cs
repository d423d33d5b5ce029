/*
 * Turns a dynamic JSON array into starting tracks, adding one StartingTrack per element in array
 * order.
 */
using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
  public  class StartingList
    {
        public List<StartingTrack> StartingTracks { get; set; }
        public StartingList() { }

        public StartingList(dynamic oJson) {

            // An empty array gives an empty list, while the parameterless constructor leaves the
            // list null.
            StartingTracks = new List<StartingTrack>();
          foreach(var track in oJson)
            {
                StartingTracks.Add(new StartingTrack(track));
            }
        }
    }
}
