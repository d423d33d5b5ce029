/*
 * Fills the PlazovaHazena end overlay with names and logos, then three pairs of score columns.
 * After a shootout, columns 1 and 2 show the finished sets that exist and column 3 shows a total
 * computed from ShootoutList. Otherwise, column 1 is cleared, column 2 shows the first finished
 * set and column 3 shows the current manual score. Nothing is written unless IsGtZipTemplate is
 * set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using System.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.PlazovaHazena {
    public static class GameEnd {
        //Vyplnim hodnoty na grafice
        public static void FillOverlay(Guid layer) {
            if (Program.IsGtZipTemplate) {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name,
                    "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name,
                    "TeamAway.Text");

                Display.SetXamlImage(layer,
                    Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "FlagHome.Source");
                Display.SetXamlImage(layer,
                    Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "FlagAway.Source");

                // The game phase decides which meaning the three score columns take.
                if (Program.ManualScore.GamePhase.IsPenaltyShootOut) {
                    //penalty shootout
                    if (Program.ManualScore.FinishedSets.Count > 0) {
                        // A set column is filled only if that set has finished, so a missing set
                        // leaves its column unchanged.
                        Display.SetXamlText(layer, Program.ManualScore.FinishedSets[0].Home.ToString(),
                            "ScoreHomeSet1.Text");
                        Display.SetXamlText(layer, Program.ManualScore.FinishedSets[0].Away.ToString(),
                            "ScoreAwaySet1.Text");
                    }
                    if (Program.ManualScore.FinishedSets.Count > 1) {
                        Display.SetXamlText(layer, Program.ManualScore.FinishedSets[1].Home.ToString(),
                            "ScoreHomeSet2.Text");
                        Display.SetXamlText(layer, Program.ManualScore.FinishedSets[1].Away.ToString(),
                            "ScoreAwaySet2.Text");
                    }

                    // Only successful attempts count. Two-point attempts are counted separately so
                    // that they can be doubled below, and each of the four queries reads
                    // ShootoutList.GetData() again.
                    int homeRegularGoals = (from p in Program.ShootoutList.GetData()
                                     where p.IsHomeTeam && p.Success && !p.TwoPoints
                                     select p).Count();
                    int homePenaltyGoals = (from p in Program.ShootoutList.GetData()
                                     where p.IsHomeTeam && p.Success && p.TwoPoints
                                     select p).Count();
                    int awayRegularGoals = (from p in Program.ShootoutList.GetData()
                                     where !p.IsHomeTeam && p.Success && !p.TwoPoints
                                     select p).Count();
                    int awayPenaltyGoals = (from p in Program.ShootoutList.GetData()
                                     where !p.IsHomeTeam && p.Success && p.TwoPoints
                                     select p).Count();
                    // For example, 3 successful regular attempts and 1 successful two-point
                    // attempt give 3 + 1 * 2 = 5 for home.
                    Display.SetXamlText(layer, (homeRegularGoals + homePenaltyGoals * 2).ToString(),
                        "ScoreHomeSet3.Text");
                    Display.SetXamlText(layer, (awayRegularGoals + awayPenaltyGoals * 2).ToString(),
                        "ScoreAwaySet3.Text");
                } else {
                    //normal time
                    Display.SetXamlText(layer, "",
                        "ScoreHomeSet1.Text");
                    Display.SetXamlText(layer, "",
                        "ScoreAwaySet1.Text");

                    // In normal time, FinishedSets[0] is read without a count check, so at least
                    // one finished set must exist here.
                    Display.SetXamlText(layer, Program.ManualScore.FinishedSets[0].Home.ToString(),
                        "ScoreHomeSet2.Text");
                    Display.SetXamlText(layer, Program.ManualScore.FinishedSets[0].Away.ToString(),
                        "ScoreAwaySet2.Text");

                    // Column 3 shows the running manual score rather than a finished set.
                    Display.SetXamlText(layer, Program.ManualScore.Home.ToString(),
                        "ScoreHomeSet3.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Away.ToString(),
                        "ScoreAwaySet3.Text");
                }
            }
        }
    }
}
