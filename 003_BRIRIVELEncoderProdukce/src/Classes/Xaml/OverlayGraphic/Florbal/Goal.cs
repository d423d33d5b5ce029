/*
 * Fills the goal overlay with the scoring team's logo, the upper-cased shooter and assistant, the
 * score after the goal, and the goal's game time.
 */
using System;

using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class Goal
    {
        public static void FillOverlay(Guid layer, Action.Goal gameAction)
        {
            var teamLogo = gameAction.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            Display.SetXamlImage(layer, teamLogo, "GoalLogo");
            // A missing shooter or assistant is shown as an empty text rather than causing an
            // error.
            Display.SetXamlText(layer, (gameAction.Shooter == null) ? "" : gameAction.Shooter.GetFullName().ToUpper(), "GoalShooterName");
            Display.SetXamlText(layer, (gameAction.Assistent == null) ? "" : gameAction.Assistent.GetFullName().ToUpper(), "GoalAsistenceName");
            Display.SetXamlText(layer, gameAction.HomeScore.ToString() + ":" + gameAction.AwayScore.ToString(), "GoalScore");
            Display.SetXamlText(layer, FormatGoalGameTime(gameAction.GetTimeTotal()), "GoalTime");
        }

        private static string FormatGoalGameTime(TimeSpan goalTime)
        {
            // Minutes come from TotalMinutes rounded down, so they keep counting past 59. For
            // example, 65 minutes 7 seconds gives "65:07", and seconds are padded to two digits.
            return Math.Floor(goalTime.TotalMinutes).ToString() + ":" + goalTime.Seconds.ToString().PadLeft(2, '0');
        }
    }
}
