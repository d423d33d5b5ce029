/*
 * Fills the Hokej end-of-match overlay on the given layer through Display. It writes a fixed
 * title, both team names and logos, and the manual score. Fields that belong to the shared break
 * template but have no content at match end are cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej {
    public static class GameEnd {
        public static void FillOverlay(Guid layer) {
            string endOfTheMatch = "END OF THE\u00A0MATCH";
            Display.SetXamlText(layer, endOfTheMatch, "Title");
            // Empty strings clear the countdown here, and the goal lists further down, so no text
            // is left over from an earlier use of the same break template.
            Display.SetXamlText(layer, "", "CountDown");
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(),
                "TeamLogoHome");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                "TeamLogoAway");
            // Each logo is written a second time under another element name, so both named image
            // elements in the template get the same file.
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(),
                "HomeLogo");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                "AwayLogo");
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway");
            Display.SetXamlText(layer, "", "GoalsHome");
            Display.SetXamlText(layer, "", "GoalsAway");
        }
    }
}
