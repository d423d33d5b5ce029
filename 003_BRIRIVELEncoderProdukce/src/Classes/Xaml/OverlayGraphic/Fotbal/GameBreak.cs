/*
 * Fills a match-break overlay on one display layer and builds paged text for a per-team list of
 * goals and red cards. FillOverlay reads team names, logos and the manual score from shared
 * Program state and writes them through Display into one of three layouts, chosen by
 * SportLeagueId. The list methods share one paging rule: goals and cards are each split per team
 * into pages of five rows. Goal pages come first and card pages follow. GetFullListPageCount tells
 * the caller how many 1-based pages GetFullListPageTexts can fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    public static class GameBreak
    {
        /// <summary>
        /// Leagues 1352 and 1357 get names, logos and two score fields but no title. League 1313
        /// adds the title and an empty countdown, using ".Text" targets. Every other league gets
        /// the title, a competition line, a colon-joined score and an optional background. Program
        /// values are read on each call, so calling again picks up a changed score.
        /// </summary>
        public static void FillOverlay(Guid layer)
        {
            string title;
            if (Program.TransmisionSettings.SportLeagueId == 1352 || Program.TransmisionSettings.SportLeagueId == 1357)
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "TeamAway.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "FlagHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "FlagAway.Source");

                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");
            }
            else
            {
                title = "Přestávka";
                if (Program.TransmisionSettings.SportLeagueId == 1313)
                {
                    Display.SetXamlText(layer, title.ToUpper(), "BreakType.Text");
                    Display.SetXamlText(layer, "", "CountDown.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "TeamHome.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "TeamAway.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoTeamHome.Source");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoTeamAway.Source");
                }
                else
                {
                    Display.SetXamlText(layer, title.ToUpper(), "Title");
                    Display.SetXamlText(layer, "", "CountDown");
                    // The line starts with the short date of Starting and grows only by parts that
                    // are set. An empty LeagueName or a Round of 0 is skipped, so round 3 with no
                    // league name gives "<date>, 3. kolo".
                    string competition = Program.TransmisionSettings.Starting.ToShortDateString();
                    if (!string.IsNullOrEmpty(Program.TransmisionSettings.LeagueName))
                        competition = competition + ", " + Program.TransmisionSettings.LeagueName;
                    if (Program.TransmisionSettings.Round != 0)
                        competition = competition + ", " + Program.TransmisionSettings.Round.ToString() + ". kolo";
                    Display.SetXamlText(layer, competition, "Comeptition");
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "HomeName");
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "AwayName");
                    // This layout has one score field, so home 2 and away 1 become "2:1".
                    Display.SetXamlText(layer, Program.ManualScore.Home.ToString() + ":" + Program.ManualScore.Away.ToString(), "Score");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
                    // Without a configured image, no Background call is made.
                    if (Program.GraphicSettings.BreakBackgroundImage != null)
                        Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, "Background");
                }
            }
        }

        /// <summary>
        /// Rows per team per page. It is a double so that maxCount / pageSize divides without
        /// integer truncation before Math.Ceiling. The row methods cast it to int for Skip and
        /// Take.
        /// </summary>
        private static double pageSize = 5;

        /// <summary>
        /// Both counts are recomputed from the live lists, so the total can change between calls.
        /// </summary>
        public static int GetFullListPageCount()
        {
            return GetGoalPagesCount() + GetCardPagesCount();
        }
        private static List<BRIRIVEL.Encoder.Produkce.Classes.Action.Goal> GetGoals()
        {
            return Program.GoalList.GetData().Where(item => !item.Deleted).ToList();
        }

        /// <summary>
        /// Both teams share each page, so the team with more goals sets the count. For example, 7
        /// home and 3 away goals give 7 / 5 = 1.4, rounded up to 2 pages. No goals gives 0.
        /// </summary>
        private static int GetGoalPagesCount()
        {
            var goals = GetGoals();
            var homeGoalsCount = goals.Where(p => p.IsHomeTeam).Count();
            var awayGoalsCount = goals.Where(p => !p.IsHomeTeam).Count();
            var maxCount = homeGoalsCount > awayGoalsCount ? homeGoalsCount : awayGoalsCount;
            return Math.Ceiling(maxCount / pageSize).ToInteger();
        }

        private static int GetCardPagesCount()
        {
            // Only non-deleted red and yellow-red cards count; other card types never reach the
            // list.
            var cards = Program.PenaltyList.GetData().Where(p => !p.Deleted && (p.CardType == Action.Type.CardType.RedCard || p.CardType == Action.Type.CardType.YellowRedCard));
            var homeCardsCount = cards.Where(p => p.IsHomeTeam).Count();
            var awayCardsCount = cards.Where(p => !p.IsHomeTeam).Count();
            var maxCount = homeCardsCount > awayCardsCount ? homeCardsCount : awayCardsCount;
            return Math.Ceiling(maxCount / pageSize).ToInteger();
        }

        /// <summary>
        /// Pages up to the goal page count show goals. Later pages are renumbered for the card
        /// list, so with 2 goal pages, page 3 becomes card page 1. A page past the total yields
        /// four empty strings.
        /// </summary>
        public static void GetFullListPageTexts(int page, out string homePlayers, out string homeTime, out string awayPlayers, out string awayTime)
        {
            homePlayers = "";
            homeTime = "";
            awayPlayers = "";
            awayTime = "";
            if (page <= GetGoalPagesCount())
            {
                GetGoalerPage(page, out homePlayers, out homeTime, out awayPlayers, out awayTime);
            }
            else
            {
                GetCardPage(page - GetGoalPagesCount(), out homePlayers, out homeTime, out awayPlayers, out awayTime);
            }
        }


        private static void GetCardPage(int page, out string homePlayers, out string homeTime, out string awayPlayers, out string awayTime)
        {
            //fixne osazeno na 5 hracu na každý tým

            homePlayers = "";
            homeTime = "";
            awayPlayers = "";
            awayTime = "";


            var cards = Program.PenaltyList.GetData().Where(p => !p.Deleted && (p.CardType == Action.Type.CardType.RedCard || p.CardType == Action.Type.CardType.YellowRedCard));
            // Skip((page - 1) * 5).Take(5) selects the page's window, so page 2 holds each team's
            // cards 6 to 10. A team with fewer cards simply gets fewer lines.
            var homeCards = cards.Where(p => p.IsHomeTeam).Skip((page - 1) * (int)pageSize).Take((int)pageSize);
            var awayCards = cards.Where(p => !p.IsHomeTeam).Skip((page - 1) * (int)pageSize).Take((int)pageSize);


            //pro karty
            foreach (var homeCard in homeCards)
            {
                var cardType = "ČK";
                // Every entry ends with \r\n so times and names line up row by row. Any "+" in the
                // time text is replaced by "%2B".
                homeTime += cardType + " " + homeCard.GetTimeDisplayValue().Replace("+", "%2B") + "\r\n";
                // A card without a player still adds an empty line, keeping names aligned with
                // their times.
                homePlayers += (homeCard.Player == null ? "" : homeCard.Player.GetFullName()) + "\r\n";
            }
            foreach (var awayCard in awayCards)
            {
                var cardType = "ČK";
                awayTime += cardType + " " + awayCard.GetTimeDisplayValue().Replace("+", "%2B") + "\r\n";
                awayPlayers += (awayCard.Player == null ? "" : awayCard.Player.GetFullName()) + "\r\n";
            }
        }

        private static void GetGoalerPage(int page, out string homePlayers, out string homeTime, out string awayPlayers, out string awayTime)
        {
            homePlayers = "";
            homeTime = "";
            awayPlayers = "";
            awayTime = "";


            var goals = GetGoals();
            var homeGoals = goals.Where(p => p.IsHomeTeam).Skip((page - 1) * (int)pageSize).Take((int)pageSize);
            var awayGoals = goals.Where(p => !p.IsHomeTeam).Skip((page - 1) * (int)pageSize).Take((int)pageSize);


            //pro goly
            foreach (var homeGoal in homeGoals)
            {
                homeTime += homeGoal.GetTimeDisplayValue().Replace("+", "%2B") + "\r\n";
                // A goal without Shooter writes an empty line so the name column stays in step
                // with the time column.
                homePlayers += (homeGoal.Shooter == null ? "" : homeGoal.Shooter.GetFullName()) + "\r\n";
            }
            foreach (var awayGoal in awayGoals)
            {
                awayTime += awayGoal.GetTimeDisplayValue().Replace("+", "%2B") + "\r\n";
                awayPlayers += (awayGoal.Shooter == null ? "" : awayGoal.Shooter.GetFullName()) + "\r\n";

            }
        }
    }
}
