/*
 * Describes one racer, filled from a dynamic JSON object whose Czech-named keys supply the names,
 * club, start number and birth year.
 */
using System;
using System.Runtime.CompilerServices;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
    public class Racer 
    {
        public int? Number { get; set; }
        public int? BornYear { get; set; }
        public int? Rank { get; set; }       
        public TimeSpan? Time { get; set; }
        public String FirstName { get; set; }
        public String LastName { get; set; }        
        public String Team { get; set; }
        public Racer() { }
        /// <summary>
        /// Rank and Time are not read from JSON and stay null after this constructor.
        /// </summary>
        public Racer(dynamic oJson)
        {
            FirstName = oJson[@"jméno"];
            LastName = oJson[@"příjmení"];
            Team = oJson[@"klub"];
            Number = oJson[@"číslo"];
            BornYear = oJson[@"ročník"];
        }
    }
}
