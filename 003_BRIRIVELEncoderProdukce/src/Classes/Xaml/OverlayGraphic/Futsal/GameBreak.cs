/*
 * Fills the futsal break overlay and pages the goal list for it. GetGoals takes the sorted goal
 * list, drops deleted goals, and feeds both the page count and the page texts, with pageSize as
 * the shared page length. GetGoalerListPageTexts builds three newline-joined columns, so row n of
 * time, home and away all belong to the same goal. FillOverlay writes team names, logos, score and
 * a phase caption into the layer, using element names that depend on Program.IsGtZipTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class GameBreak
    {
        /// <summary>
        /// A double, so dividing an int count by it keeps the fraction for Math.Ceiling; Skip and
        /// Take cast it back to int.
        /// </summary>
        private static double pageSize = 10;

        public static List<BRIRIVEL.Encoder.Produkce.Classes.Action.Goal> GetGoals()
        {
            return Program.GoalList.GetDataSorted().Where(item => !item.Deleted).ToList();
        }

        /// <summary>
        /// Example: 23 goals / 10 = 2.3, rounded up to 3 pages; no goals gives 0 pages.
        /// </summary>
        public static int GetGoalerListPageCount()
        {
            var goals = GetGoals().Count();
            return Math.Ceiling(goals / pageSize).ToInteger();
        }

        /// <summary>
        /// page is 1-based: page 1 skips 0 goals and page 2 skips 10. A page past the end leaves
        /// all three strings empty.
        /// </summary>
        public static void GetGoalerListPageTexts(int page, out string home, out string away, out string time)
        {
            home = "";
            away = "";
            time = "";

            var goalsToDisplay = GetGoals().Skip((page - 1) * (int)pageSize).Take((int)pageSize);
            foreach (var goal in goalsToDisplay)
            {
                time += FormatGoalGameTime(goal.GetTimeTotal()) + "\r\n";
                // The team that did not score gets an empty line, so the two name columns stay
                // aligned with the time column. A goal with no shooter also gets an empty line.
                home += (goal.IsHomeTeam ? goal.Shooter == null ? "" : goal.Shooter.GetFullName() : "") + "\r\n";
                away += (!goal.IsHomeTeam ? goal.Shooter == null ? "" : goal.Shooter.GetFullName() : "") + "\r\n";
            }
        }

        /// <summary>
        /// Uses floored TotalMinutes rather than Minutes so that minutes past the hour keep
        /// counting. Example: 3 min 7 s gives " 3:07" (minutes space-padded, seconds zero-padded),
        /// and 65 min 12 s gives "65:12".
        /// </summary>
        private static string FormatGoalGameTime(TimeSpan goalTime)
        {
            return Math.Floor(goalTime.TotalMinutes).ToString().PadLeft(2) + ":" + goalTime.Seconds.ToString().PadLeft(2, '0');
        }

        public static void FillOverlay(Guid layer)
        {
            // The GT zip layout addresses elements with a ".Text" or ".Source" property suffix,
            // while the other layout uses bare element names.
            if (Program.IsGtZipTemplate == true)
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoAway.Source");
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");

                // Phase ids 1 to 4 each get their own after-period caption. Any other id clears
                // the caption, so no earlier text is left showing.
                switch (Program.ManualScore.GamePhase.Id)
                {
                    case 1:
                        Display.SetXamlText(layer, "Po 1. POLOČASU", "MiddleTextLow1.Text");
                        break;
                    case 2:
                        Display.SetXamlText(layer, "Po 2. POLOČASU", "MiddleTextLow1.Text");
                        break;
                    case 3:
                        Display.SetXamlText(layer, "Po 1. PRODLOUŽENÍ", "MiddleTextLow1.Text");
                        break;
                    case 4:
                        Display.SetXamlText(layer, "Po 2. PRODLOUŽENÍ", "MiddleTextLow1.Text");
                        break;
                    default:
                        Display.SetXamlText(layer, "", "MiddleTextLow1.Text");
                        break;
                }
            }
            else
            {
                // The background is only replaced when one is configured; otherwise the template
                // keeps its own.
                if (Program.GraphicSettings.BreakBackgroundImage != null)
                    Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, "Background");

                string title = "Break";
                Display.SetXamlText(layer, title, "Title");
                // CountDown is cleared so that no old value stays visible during the break.
                Display.SetXamlText(layer, "", "CountDown");
                // The short date of the transmission start is written into the competition field.
                Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToShortDateString(), "GameBreakComeptition");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "HomeName");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "AwayName");
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "HomeScore");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "AwayScore");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
            }
        }
    }
}
