using System;

namespace BRIRIVEL.Core.Entities.AltavelLiveStat
{
    public partial class Player
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int ShirtNumber { get; set; }
        public double GameTime { get; set; }
        public int Points { get; set; }
        public int FieldGoalsMade { get; set; }
        public int FieldGoalsAttempted { get; set; }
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
        public int Index { get; set; }
        public int Active { get; set; }
        public int Starter { get; set; }        
    }
}
