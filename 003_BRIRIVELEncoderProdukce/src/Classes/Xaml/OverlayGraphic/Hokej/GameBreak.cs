/*
 * Builds the hockey intermission overlay. Goals are read from Program.GoalList with deleted ones
 * dropped, then split into home and away lists that are paged four at a time for the scorer list.
 * GetGoalerListPageCount and GetGoalerListPageTexts use the same page size and the same filter, so
 * any page number from 1 up to the returned count selects matching slices on both sides.
 * FillOverlay writes team names, logos and the manual score to named elements of the given layer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using System.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej {
    public static class GameBreak {
        /// <summary>
        /// Kept as double so the division in GetGoalerListPageCount is not integer division; the
        /// paging code casts it back to 4.
        /// </summary>
        const double pageSize = 4;

        /// <summary>
        /// Returns non-deleted goals in the order GetData yields them. Both paging methods call it
        /// anew, so each works on the current data.
        /// </summary>
        public static List<Action.Goal> GetGoals() {
            return (from item in Program.GoalList.GetData()
                    where !item.Deleted
                    select item).ToList();
        }

        public static int GetGoalerListPageCount() {
            List<Action.Goal> goalList = GetGoals();
            int homeGoals = (from p in goalList where p.IsHomeTeam select p).Count();
            int awayGoals = (from p in goalList where p.IsHomeTeam == false select p).Count();
            // The side with more goals sets the page count: 5 home and 3 away give 5, then 5 / 4 =
            // 1.25, which rounds up to 2 pages. No goals at all gives 0 pages.
            int count = homeGoals > awayGoals ? homeGoals : awayGoals;
            return Math.Ceiling(count / pageSize).ToInteger();
        }

        /// <summary>
        /// page is 1-based: page 2 skips 4 goals per side and takes up to 4. A page past the end
        /// yields empty strings. A page of 0 or less gives a negative Skip count, which LINQ treats
        /// as zero, so it returns the first page.
        /// </summary>
        public static void GetGoalerListPageTexts(int page, out string homePlayers, out string awayPlayers, out string homeTime, out string awayTime) {
            homePlayers = "";
            homeTime = "";
            awayPlayers = "";
            awayTime = "";
            List<Action.Goal> goalList = GetGoals();
            IEnumerable<Action.Goal> homeGoals = (from p in goalList
                                           where p.IsHomeTeam
                                           select p).Skip((page - 1) * (int)pageSize).Take((int)pageSize);
            IEnumerable<Action.Goal> awayGoals = (from p in goalList
                                           where p.IsHomeTeam == false
                                           select p).Skip((page - 1) * (int)pageSize).Take((int)pageSize);
            foreach (Action.Goal g in homeGoals) {
                // Every goal adds exactly one CRLF-terminated line to both its time string and its
                // name string, so rows stay aligned. Each '+' in the time text is replaced with
                // %2B.
                homeTime += g.GetTimeDisplayValue().Replace("+","%2B") + "\r\n";
                // A goal without a shooter still adds an empty line, which keeps names level with
                // their times.
                homePlayers += (g.Shooter == null ? "" : g.Shooter.GetFullName()) + "\r\n";
            }
            foreach (Action.Goal g in awayGoals) {
                awayTime += g.GetTimeDisplayValue().Replace("+", "%2B") + "\r\n";
                awayPlayers += (g.Shooter == null ? "" : g.Shooter.GetFullName()) + "\r\n";
            }
        }

        private static string FormatGoalGameTime(TimeSpan goalTime) {
            return Math.Floor(goalTime.TotalMinutes).ToString().PadLeft(2) + ":" + goalTime.Seconds.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Vyplni hodnoty na grafice
        /// </summary>
        /// <param name="layer"></param>
        public static void FillOverlay(Guid layer) {
            string intermission = "INTERMISSION";
            Display.SetXamlText(layer, intermission, "Title");
            Display.SetXamlText(layer, "", "CountDown");
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway");
            // Each logo is set on two element names: TeamLogoHome/TeamLogoAway and
            // HomeLogo/AwayLogo.
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(),
                "TeamLogoHome");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                "TeamLogoAway");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(),
                "HomeLogo");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                "AwayLogo");
            // The scores come from Program.ManualScore, not from counting GoalList.
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway");
            Display.SetXamlText(layer, "", "GoalsHome");
            Display.SetXamlText(layer, "", "GoalsAway");
        }

    }
}
