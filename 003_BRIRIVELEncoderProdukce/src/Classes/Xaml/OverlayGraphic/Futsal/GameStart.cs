/*
 * Fills the match-start overlay on a layer from the transmission's team data. The element names
 * and the set of fields depend on Program.IsGtZipTemplate, so Configure.DoIt must already have
 * run.
 */
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class GameStart
    {
        public static void FillOverlay(Guid layer)
        {
            // The animated intro package only takes names and logos, addressed through their Text
            // and Source properties.
            if (Program.IsGtZipTemplate == true)
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoAway.Source");
            }
            else
            {
                string title = "Start of the match";
                Display.SetXamlText(layer, title, "Title");
                // The plain start graphic reuses GameBreak.xaml, so the countdown, both scores and
                // the divider are emptied to hide break-time content.
                Display.SetXamlText(layer, "", "CountDown");
                // ToShortDateString follows the current culture, so the date format changes with
                // the machine's regional settings. The element name is used exactly as spelled.
                Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToShortDateString(), "GameBreakComeptition");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "HomeName");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "AwayName");
                Display.SetXamlText(layer, "", "HomeScore");
                Display.SetXamlText(layer, "", "AwayScore");
                Display.SetXamlText(layer, "", "ScoreDivider");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
            }
        }
    }
}
