/*
 * Fills the hockey match-start overlay on a layer. It sets the title, team names and logos, and
 * clears the countdown, score divider, scores and goal lists. All updates sit between PauseRender
 * and ResumeRender on the same layer, so those two calls must stay paired.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej {
    public static class GameStart {
        public static void FillOverlay(Guid layer) {
            // Non-breaking spaces keep the title from being split across lines at those points.
            string startOfTheMatch = "START\u00A0OF\u00A0THE\u00A0MATCH";

            Display.PauseRender(layer);
            Display.SetXamlText(layer, startOfTheMatch, "Title");
            Display.SetXamlText(layer, "", "CountDown");
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(),
                "TeamLogoHome");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                "TeamLogoAway");
            Display.SetXamlText(layer, "", "ScoreDivider");
            Display.SetXamlText(layer, "", "ScoreHome");
            Display.SetXamlText(layer, "", "ScoreAway");
            Display.SetXamlText(layer, "", "GoalsHome");
            Display.SetXamlText(layer, "", "GoalsAway");
            Display.ResumeRender(layer);
        }

    }
}
