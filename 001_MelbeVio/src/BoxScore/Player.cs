/*
 * Holds one player's box-score row: points, two-point, three-point and free-throw shooting,
 * rebounds, steals, turnovers and fouls. The constructor fills it once from a JSON-like object
 * whose keys match the property names exactly. Any key that is absent or null leaves its property
 * at 0.
 */
namespace MelbeVio.BoxScore
{
    public class Player
    {
        public int pno { get; set; }
        public int sPoints { get; set; }
        public int sTwoPointersMade { get; set; }
        public int sTwoPointersAttempted { get; set; }
        /// <summary>
        /// The percentage is copied as given and never worked out from made and attempted. For
        /// example, 3 made of 4 attempted does not set this to 75 unless the input holds that
        /// value.
        /// </summary>
        public double sTwoPointersPercentage { get; set; }
        public int sThreePointersMade { get; set; }
        public int sThreePointersAttempted { get; set; }
        public double sThreePointersPercentage { get; set; }
        public int sFreeThrowsMade { get; set; }
        public int sFreeThrowsAttempted { get; set; }
        public double sFreeThrowsPercentage { get; set; }
        /// <summary>
        /// Defensive and offensive rebounds are stored separately, and no total is kept.
        /// </summary>
        public int sReboundsDefensive { get; set; }
        public int sReboundsOffensive { get; set; }
        public int sSteals { get; set; }
        public int sTurnovers { get; set; }
        public int sFoulsPersonal { get; set; }
        public int sFoulsTechnical { get; set; }
        /// <summary>
        /// Because json is dynamic, each key lookup and cast is resolved at run time. A value whose
        /// runtime type cannot convert to int or double throws there, and no Player is returned.
        /// </summary>
        public Player(dynamic json)
        {
            // the team's totals row has no pno: it stays 0
            if (json["pno"] != null) pno = (int)json["pno"];
            // Each check tests only for null, so a key present with value 0 and a missing key give
            // the same result.
            if (json["sPoints"] != null) sPoints = (int)json["sPoints"];
            if (json["sTwoPointersMade"] != null) sTwoPointersMade = (int)json["sTwoPointersMade"];
            if (json["sTwoPointersAttempted"] != null) sTwoPointersAttempted = (int)json["sTwoPointersAttempted"];
            if (json["sTwoPointersPercentage"] != null) sTwoPointersPercentage = (double)json["sTwoPointersPercentage"];
            if (json["sThreePointersMade"] != null) sThreePointersMade = (int)json["sThreePointersMade"];
            if (json["sThreePointersAttempted"] != null) sThreePointersAttempted = (int)json["sThreePointersAttempted"];
            if (json["sThreePointersPercentage"] != null) sThreePointersPercentage = (double)json["sThreePointersPercentage"];
            if (json["sFreeThrowsMade"] != null) sFreeThrowsMade = (int)json["sFreeThrowsMade"];
            if (json["sFreeThrowsAttempted"] != null) sFreeThrowsAttempted = (int)json["sFreeThrowsAttempted"];
            if (json["sFreeThrowsPercentage"] != null) sFreeThrowsPercentage = (double)json["sFreeThrowsPercentage"];
            if (json["sReboundsDefensive"] != null) sReboundsDefensive = (int)json["sReboundsDefensive"];
            if (json["sReboundsOffensive"] != null) sReboundsOffensive = (int)json["sReboundsOffensive"];
            if (json["sSteals"] != null) sSteals = (int)json["sSteals"];
            if (json["sTurnovers"] != null) sTurnovers = (int)json["sTurnovers"];
            if (json["sFoulsPersonal"] != null) sFoulsPersonal = (int)json["sFoulsPersonal"];
            if (json["sFoulsTechnical"] != null) sFoulsTechnical = (int)json["sFoulsTechnical"];
        }
    }
}
