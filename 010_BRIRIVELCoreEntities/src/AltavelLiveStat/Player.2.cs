using Newtonsoft.Json;

namespace BRIRIVEL.Core.Entities.AltavelLiveStat
{
    public partial class Player
    {
        public Player(dynamic oJson)
        {      
            FirstName = (string)oJson["firstName"];
            LastName = (string)oJson["familyName"];
            ShirtNumber = (int)oJson["shirtNumber"];    
            string time = oJson["sMinutes"];
            if (time != null)
            {
                if (time.Split(':').Length == 2) time = "0:" + time;
                if (time.EndsWith(":60"))
                {
                    time = time.Substring(0, time.Length - 2) + "59";
                    var timeSpan = System.TimeSpan.Parse(time);
                    timeSpan=timeSpan.Add(System.TimeSpan.FromSeconds(1));
                    GameTime = timeSpan.TotalSeconds;
                }
                else
                {
                    var timeSpan = System.TimeSpan.Parse(time);
                    GameTime = timeSpan.TotalSeconds;
                }
            }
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
            if (oJson["sFoulsPersonal"] != null) PersonalFauls = (int)oJson["sFoulsPersonal"];
            if (oJson["sFoulsOn"] != null) FaulsOn = (int)oJson["sFoulsOn"];
            if (oJson["sPointsInThePaint"] != null) PointsInPaint = (int)oJson["sPointsInThePaint"];
            if (oJson["sPointsSecondChance"] != null) SecondChancePoints = (int)oJson["sPointsSecondChance"];
            if (oJson["sPointsFastBreak"] != null) FastBreakPoints = (int)oJson["sPointsFastBreak"];
            if (oJson["sPlusMinusPoints"] != null) PlusMinusPoints = (int)oJson["sPlusMinusPoints"];
            if (oJson["eff_7"] != null) Index = (int)oJson["eff_7"];
            if (oJson["active"] != null) Active = (int)oJson["active"];
            if (oJson["starter"] != null) Starter = (int)oJson["starter"];
        }                
    }
}
