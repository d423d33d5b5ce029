/*
 * Holds one player's per-game box-score statistics, either left empty by the parameterless
 * constructor or filled from a dynamic JSON object indexed by string keys. The JSON constructor
 * copies each key into its matching property and turns the played-time string into a total number
 * of seconds. Any stat whose key is missing or null keeps its default of zero.
 */
using System;
using Newtonsoft.Json;

namespace BRIRIVEL.Core.Entities.AltavelLiveStat
{
    public partial class Player
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int ShirtNumber { get; set; }
        /// <summary>
        /// Seconds played, built from the "sMinutes" string by the JSON constructor; stays 0 when
        /// that key is null.
        /// </summary>
        public double GameTime { get; set; }
        public int Points { get; set; }
        public int FieldGoalsMade { get; set; }
        public int FieldGoalsAttempted { get; set; }
        /// <summary>
        /// The percentage properties are copied as given from the JSON, not computed from the made
        /// and attempted counts.
        /// </summary>
        public int FieldGoalsPercentage { get; set; }
        public int TwoPointsMade { get; set; }
        public int TwoPointsAttempted { get; set; }
        public int TwoPointsPercentage { get; set; }
        public int ThreePointsMade { get; set; }
        public int ThreePointsAttempted { get; set; }
        public int ThreePointsPercentage { get; set; }
        public int FreeThrowsMade { get; set; }
        public int FreeThrowsAttempted { get; set; }
        public int FreeThrowsPercentage { get; set; }
        public int ReboundsTotal { get; set; }
        public int ReboundsDefensive { get; set; }
        public int ReboundsOffensive { get; set; }
        public int Assists { get; set; }
        public int Steals { get; set; }
        public int Blocks { get; set; }
        public int BlocksReceived { get; set; }
        public int Turnovers { get; set; }
        public int PersonalFauls { get; set; }
        public int FaulsOn { get; set; }
        public int PointsInPaint { get; set; }
        public int SecondChancePoints { get; set; }
        public int FastBreakPoints { get; set; }
        public int PlusMinusPoints { get; set; }
        /// <summary>
        /// Filled from the "eff_7" key.
        /// </summary>
        public int Index { get; set; }
        public int Active { get; set; }
        public int Starter { get; set; }        

        public Player()
        {
        }

        /// <summary>
        /// Name and shirt number are read without a null check; each value after the played time is
        /// assigned only when its key is non-null.
        /// </summary>
        public Player(dynamic oJson)
        {      
            FirstName = (string)oJson["firstName"];
            LastName = (string)oJson["familyName"];
            ShirtNumber = (int)oJson["shirtNumber"];    
            string time = oJson["sMinutes"];
            if (time != null)
            {
                // Prepending "0:" makes a two-part "minutes:seconds" value parse as h:mm:ss.
                // Without it, TimeSpan.Parse would read "12:30" as 12 hours 30 minutes. Example:
                // "24:15" becomes "0:24:15", giving 1455 seconds.
                if (time.Split(':').Length == 2) time = "0:" + time;
                // TimeSpan.Parse rejects a seconds field of 60, so it is replaced with 59 and one
                // second is added back afterwards. Example: "0:9:60" becomes "0:9:59", which is
                // 599 seconds, plus 1 gives 600.
                if (time.EndsWith(":60"))
                {
                    time = time.Substring(0, time.Length - 2) + "59";
                    var timeSpan = System.TimeSpan.Parse(time);
                    timeSpan=timeSpan.Add(System.TimeSpan.FromSeconds(1));
                    GameTime = timeSpan.TotalSeconds;
                }
                else
                {
                    // Ordinary case: the normalised string parses directly, so "0:05:07" gives 307
                    // seconds.
                    var timeSpan = System.TimeSpan.Parse(time);
                    GameTime = timeSpan.TotalSeconds;
                }
            }
            // Each guard leaves the property at 0 when the key is missing or null, so a partial
            // feed still yields a usable Player.
            if (oJson["sPoints"] != null) Points = (int)oJson["sPoints"];
            if (oJson["sFieldGoalsMade"] != null) FieldGoalsMade = (int)oJson["sFieldGoalsMade"];
            if (oJson["sFieldGoalsAttempted"] != null) FieldGoalsAttempted = (int)oJson["sFieldGoalsAttempted"];
            if (oJson["sFieldGoalsPercentage"] != null) FieldGoalsPercentage = (int)oJson["sFieldGoalsPercentage"];            
            if (oJson["sTwoPointersMade"] != null) TwoPointsMade = (int)oJson["sTwoPointersMade"];
            if (oJson["sTwoPointersAttempted"] != null) TwoPointsAttempted = (int)oJson["sTwoPointersAttempted"];
            if (oJson["sTwoPointersPercentage"] != null) TwoPointsPercentage = (int)oJson["sTwoPointersPercentage"]; 
            if (oJson["sThreePointersMade"] != null) ThreePointsMade = (int)oJson["sThreePointersMade"];
            if (oJson["sThreePointersAttempted"] != null) ThreePointsAttempted = (int)oJson["sThreePointersAttempted"];
            if (oJson["sThreePointersPercentage"] != null) ThreePointsPercentage = (int)oJson["sThreePointersPercentage"];
            if (oJson["sFreeThrowsMade"] != null) FreeThrowsMade = (int)oJson["sFreeThrowsMade"];
            if (oJson["sFreeThrowsAttempted"] != null) FreeThrowsAttempted = (int)oJson["sFreeThrowsAttempted"];
            if (oJson["sFreeThrowsPercentage"] != null) FreeThrowsPercentage = (int)oJson["sFreeThrowsPercentage"];
            if (oJson["sReboundsTotal"] != null) ReboundsTotal = (int)oJson["sReboundsTotal"];
            if (oJson["sReboundsDefensive"] != null) ReboundsDefensive = (int)oJson["sReboundsDefensive"];
            if (oJson["sReboundsOffensive"] != null) ReboundsOffensive = (int)oJson["sReboundsOffensive"];
            if (oJson["sAssists"] != null) Assists = (int)oJson["sAssists"];
            if (oJson["sSteals"] != null) Steals = (int)oJson["sSteals"];
            if (oJson["sBlocks"] != null) Blocks = (int)oJson["sBlocks"];
            if (oJson["sBlocksReceived"] != null) BlocksReceived = (int)oJson["sBlocksReceived"];
            if (oJson["sTurnovers"] != null) Turnovers = (int)oJson["sTurnovers"];
            // The JSON uses "Fouls" spelling while the properties use "Fauls"; renaming either
            // side breaks this mapping.
            if (oJson["sFoulsPersonal"] != null) PersonalFauls = (int)oJson["sFoulsPersonal"];
            if (oJson["sFoulsOn"] != null) FaulsOn = (int)oJson["sFoulsOn"];
            if (oJson["sPointsInThePaint"] != null) PointsInPaint = (int)oJson["sPointsInThePaint"];
            if (oJson["sPointsSecondChance"] != null) SecondChancePoints = (int)oJson["sPointsSecondChance"];
            if (oJson["sPointsFastBreak"] != null) FastBreakPoints = (int)oJson["sPointsFastBreak"];
            if (oJson["sPlusMinusPoints"] != null) PlusMinusPoints = (int)oJson["sPlusMinusPoints"];
            if (oJson["eff_7"] != null) Index = (int)oJson["eff_7"];
            // Active and Starter are kept as integers exactly as sent, not converted to booleans.
            if (oJson["active"] != null) Active = (int)oJson["active"];
            if (oJson["starter"] != null) Starter = (int)oJson["starter"];
        }                
    }
}
