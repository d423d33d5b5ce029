/*
 * Holds one team's live-stat totals, built from a dynamic JSON object alongside its names, coaches
 * and player list. The JSON constructor builds the player list first, then copies the header
 * values unconditionally and each statistic only when its key is present. A missing statistic key
 * therefore leaves the property at its default of zero. The parameterless constructor sets
 * nothing, so Players stays null until assigned.
 */
using System.Collections.Generic;

namespace BRIRIVEL.Core.Entities.AltavelLiveStat
{
    public class Team
    {
        public string Name { get; set; }
        public string ShortCut { get; set; }
        public string CoachName { get; set; }
        public string Assistent1Name { get; set; }
        public string Assistent2Name { get; set; }

        /// <summary>
        /// Score and FullScore come from the separate keys "score" and "full_score" and are stored
        /// as given, with no relation enforced between them.
        /// </summary>
        public int Score { get; set; }
        public int FullScore { get; set; }

        public int FieldGoalsMade { get; set; }
        public int FieldGoalsAttempted { get; set; }
        /// <summary>
        /// The percentage is read from the feed, not derived from made and attempted here, so it
        /// can disagree with them if the feed does.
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
        public int Turnovers { get; set; }

        public int PersonalFauls { get; set; }
        public int FaulsOn { get; set; }

        public int PointsInPaint { get; set; }
        public int SecondChancePoints { get; set; }
        public int PointsFromTurnovers { get; set; }
        public int BenchPoints { get; set; }
        public int FastBreakPoints { get; set; }

        /// <summary>
        /// Filled from the "pl" key by the JSON constructor, in the order the feed enumerates it;
        /// null after the parameterless constructor.
        /// </summary>
        public List<Player> Players { get; set; }


        /// <summary>
        /// Builds one Player per element by passing that element's First member to the Player
        /// constructor. An empty collection gives an empty list, and the argument must be
        /// enumerable or the foreach fails at runtime.
        /// </summary>
        private List<Player> ReadPlayers(dynamic oJson)
        {
            var oPlayers = new List<Player>();
            foreach (var oJsonPlayer in oJson)
                oPlayers.Add(new Player(oJsonPlayer.First));
            return oPlayers;
        }

        public Team()
        {

        }
        /// <summary>
        /// The header keys are assigned without the null checks the statistics get, so their
        /// conversion depends on the feed supplying usable values.
        /// </summary>
        public Team(dynamic oJson)
        {
            #region Kopfdaten
            // Reads players before any other field, so a failure while building players stops
            // construction before any team value is set.
            Players = ReadPlayers(oJson["pl"]);
            Name = oJson["name"];
            ShortCut = oJson["code"];
            Score = oJson["score"];
            FullScore = oJson["full_score"];
            CoachName = oJson["coach"];
            Assistent1Name = oJson["assistcoach1"];
            Assistent2Name = oJson["assistcoach2"];
            #endregion
            #region Field Goals
            // Each statistic follows the same guard: for a feed with no "tot_sFieldGoalsMade" key,
            // FieldGoalsMade keeps its initial 0.
            if (oJson["tot_sFieldGoalsMade"] != null)
                FieldGoalsMade = oJson["tot_sFieldGoalsMade"];
            if (oJson["tot_sFieldGoalsAttempted"] != null)
                FieldGoalsAttempted = oJson["tot_sFieldGoalsAttempted"];
            if (oJson["tot_sFieldGoalsPercentage"] != null)
                FieldGoalsPercentage = oJson["tot_sFieldGoalsPercentage"];

            if (oJson["tot_sTwoPointersMade"] != null)
                TwoPointsMade = oJson["tot_sTwoPointersMade"];
            if (oJson["tot_sTwoPointersAttempted"] != null)
                TwoPointsAttempted = oJson["tot_sTwoPointersAttempted"];
            if (oJson["tot_sTwoPointersPercentage"] != null)
                TwoPointsPercentage = oJson["tot_sTwoPointersPercentage"];

            if (oJson["tot_sThreePointersMade"] != null)
                ThreePointsMade = oJson["tot_sThreePointersMade"];
            if (oJson["tot_sThreePointersAttempted"] != null)
                ThreePointsAttempted = oJson["tot_sThreePointersAttempted"];
            if (oJson["tot_sThreePointersPercentage"] != null)
                ThreePointsPercentage = oJson["tot_sThreePointersPercentage"];

            if (oJson["tot_sFreeThrowsMade"] != null)
                FreeThrowsMade = oJson["tot_sFreeThrowsMade"];
            if (oJson["tot_sFreeThrowsAttempted"] != null)
                FreeThrowsAttempted = oJson["tot_sFreeThrowsAttempted"];
            if (oJson["tot_sFreeThrowsPercentage"] != null)
                FreeThrowsPercentage = oJson["tot_sFreeThrowsPercentage"];
            #endregion
            #region Boards
            // The total is taken as sent and not recomputed, so ReboundsTotal need not equal
            // ReboundsDefensive plus ReboundsOffensive.
            if (oJson["tot_sReboundsTotal"] != null)
                ReboundsTotal = oJson["tot_sReboundsTotal"];
            if (oJson["tot_sReboundsDefensive"] != null)
                ReboundsDefensive = oJson["tot_sReboundsDefensive"];
            if (oJson["tot_sReboundsOffensive"] != null)
                ReboundsOffensive = oJson["tot_sReboundsOffensive"];
            #endregion
            #region Additional numbers
            if (oJson["tot_sAssists"] != null)
                Assists = oJson["tot_sAssists"];
            if (oJson["tot_sSteals"] != null)
                Steals = oJson["tot_sSteals"];
            if (oJson["tot_sBlocks"] != null)
                Blocks = oJson["tot_sBlocks"];
            if (oJson["tot_sTurnovers"] != null)
                Turnovers = oJson["tot_sTurnovers"];
            // Key and property names differ here ("tot_sFoulsPersonal" fills PersonalFauls,
            // "tot_sFoulsOn" fills FaulsOn), so renaming a property does not change which key is
            // read.
            if (oJson["tot_sFoulsPersonal"] != null)
                PersonalFauls = oJson["tot_sFoulsPersonal"];
            if (oJson["tot_sFoulsOn"] != null)
                FaulsOn = oJson["tot_sFoulsOn"];
            // The point breakdowns below are stored independently and are not checked against
            // Score.
            if (oJson["tot_sPointsInThePaint"] != null)
                PointsInPaint = oJson["tot_sPointsInThePaint"];
            if (oJson["tot_sPointsSecondChance"] != null)
                SecondChancePoints = oJson["tot_sPointsSecondChance"];
            if (oJson["tot_sPointsFromTurnovers"] != null)
                PointsFromTurnovers = oJson["tot_sPointsFromTurnovers"];
            if (oJson["tot_sBenchPoints"] != null)
                BenchPoints = oJson["tot_sBenchPoints"];
            if (oJson["tot_sPointsFastBreak"] != null)
                FastBreakPoints = oJson["tot_sPointsFastBreak"];

            #endregion
        }
    }
}
