/*
 * Builds a named start list from dynamic JSON, with one Racer per entry in contestants, kept in
 * input order.
 */
using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
    public class StartingTrack
    {
        public string Name { get; set; }

        public List<Racer> Racers { get; set; }

        /// <summary>
        /// Leaves Racers null; only the JSON constructor creates the list.
        /// </summary>
        public StartingTrack() { }

        public StartingTrack(dynamic oJson)
        {
            Racers = new List<Racer>();
            Name = oJson["name"];
            foreach (dynamic contestant in oJson["contestants"])
                Racers.Add(new Racer(contestant));
        }
    }
}
