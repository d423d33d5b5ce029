/*
 * Builds the content of a florbal game-break overlay. It reads the program's goal list, keeps
 * goals not marked deleted, splits them into home and away, and pages both sides six rows at a
 * time into text lines. FillOverlay writes team names, scores, logos and colour images into named
 * elements of a XAML layer. Every query rereads the goal list, so results follow its current
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class GameBreak
    {
        /// <summary>
        /// Kept as double so the page-count division is not integer division; the paging code casts
        /// it to int for Skip and Take.
        /// </summary>
        private static double MaxRows = 6;
        public static List<Action.Goal> GetGoals()
        {
            return Program.GoalList
                .GetData()
                .Where(p => !p.Deleted)
                .ToList();
        }

        public static List<Action.Goal> GetHomeGoals()
        {
            return GetGoals()
                .Where(p => p.IsHomeTeam)
                .ToList();
        }

        public static List<Action.Goal> GetAwayGoals()
        {
            return GetGoals()
                .Where(p => !p.IsHomeTeam)
                .ToList();
        }

        public static int GetGoalerListPageCount()
        {
            // The longer side sets the page count: 7 home goals and 3 away goals give ceiling(7 /
            // 6.0) = 2 pages, and no goals give 0.
            var maxShooters = GetHomeGoals().Count > GetAwayGoals().Count ? GetHomeGoals().Count : GetAwayGoals().Count;
            return Math.Ceiling(maxShooters / MaxRows).ToInteger();
        }

        /// <summary>
        /// Pages start at 1, so page 2 skips the first 6 goals of each side; a page past the end
        /// yields empty lists.
        /// </summary>
        public static void GetGoalerListPageTexts(int page, out List<string> homeShooters, out List<string> awayShooters)
        {
            homeShooters = new List<string>();
            awayShooters = new List<string>();

            foreach (var homeGoal in GetHomeGoals().Skip((page - 1) * (int)MaxRows).Take((int)MaxRows))
            {
                // A line reads "home-away time NAME"; without a shooter it ends after the time and
                // a space.
                var result = homeGoal.HomeScore.ToString() + "-" + homeGoal.AwayScore.ToString() + " " + FormatGoalGameTime(homeGoal.GetTimeTotal()) + " "
                   + (homeGoal.Shooter == null ? "" : homeGoal.Shooter.GetFullName().ToUpper());
                homeShooters.Add(result);
            }

            foreach (var awayGoal in GetAwayGoals().Skip((page - 1) * (int)MaxRows).Take((int)MaxRows))
            {
                var result = awayGoal.HomeScore.ToString() + "-" + awayGoal.AwayScore.ToString() + " " + FormatGoalGameTime(awayGoal.GetTimeTotal()) + " "
                  + (awayGoal.Shooter == null ? "" : awayGoal.Shooter.GetFullName().ToUpper());
                awayShooters.Add(result);
            }
        }

        private static string FormatGoalGameTime(TimeSpan goalTime)
        {
            // Uses TotalMinutes so that times past an hour still show all minutes. Minutes are
            // space-padded and seconds zero-padded, so 5 min 7 s gives " 5:07".
            return Math.Floor(goalTime.TotalMinutes).ToString().PadLeft(2) + ":" + goalTime.Seconds.ToString().PadLeft(2, '0');
        }

        public static void FillOverlay(Guid layer)
        {
            // Without a configured image, the layer's current background is left as it is.
            if (Program.GraphicSettings.BreakBackgroundImage != null)
                Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, "Background");
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "HomeName");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "AwayName");
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "HomeScore");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "AwayScore");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
            // update colors
            var homeColor = Program.TransmisionSettings.HomeTeam.GetUpperColorImage();
            // A path containing "Color0.png" is not written, so the element keeps its current
            // image.
            if (!homeColor.Contains("Color0.png"))
                Display.SetXamlImage(layer, homeColor, "HomeColor");
            var awayColor = Program.TransmisionSettings.AwayTeam.GetUpperColorImage();
            if (!awayColor.Contains("Color0.png"))
                Display.SetXamlImage(layer, awayColor, "AwayColor");
        }
    }
}
