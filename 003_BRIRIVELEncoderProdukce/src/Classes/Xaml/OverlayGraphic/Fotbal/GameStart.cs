/*
 * Fills the start-of-transmission overlay on a display layer from the shared Program settings,
 * picking one of three layouts by SportLeagueId.
 */
using System;
using System.Text;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    public static class GameStart
    {
        /// <summary>
        /// Compared with the break and end overlays, the 1352/1357 layout shows a venue line
        /// instead of scores. The default layout shows no score at all, so only league 1313 writes
        /// the manual score here.
        /// </summary>
        public static void FillOverlay(Guid layer)
        {
            // Assigned up front because two branches use it; the 1352/1357 branch does not.
            string title = "Začátek přenosu";

            if (Program.TransmisionSettings.SportLeagueId == 1352 || Program.TransmisionSettings.SportLeagueId == 1357)
            {
                // The venue line is the start time in a fixed custom pattern: two-digit day,
                // unpadded month, four-digit year and 24-hour time. It is followed by " - " and
                // CityVenue.
                Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToString("dd.M.yyyy HH:mm") + " - " + Program.TransmisionSettings.CityVenue, "Venue.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "TeamAway.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "FlagHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "FlagAway.Source");
            }
            else if (Program.TransmisionSettings.SportLeagueId == 1313)
            {
                Display.SetXamlText(layer, title.ToUpper(), "BreakType.Text");
                Display.SetXamlText(layer, "", "CountDown.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "TeamAway.Text");
                // Only this layout shows the current manual score at start.
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoTeamHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoTeamAway.Source");
            }
            else
            {
                Display.SetXamlText(layer, title.ToUpper(), "Title");
                Display.SetXamlText(layer, "", "CountDown");
                // The competition line is the short date, then LeagueName and "<Round>. kolo",
                // each added only when set.
                string competition = Program.TransmisionSettings.Starting.ToShortDateString();
                if (!string.IsNullOrEmpty(Program.TransmisionSettings.LeagueName))
                    competition = competition + ", " + Program.TransmisionSettings.LeagueName;
                if (Program.TransmisionSettings.Round != 0)
                    competition = competition + ", " + Program.TransmisionSettings.Round.ToString() + ". kolo";
                Display.SetXamlText(layer, competition, "Comeptition");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "HomeName");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "AwayName");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
                // Background is written only when an image is configured.
                if (Program.GraphicSettings.BreakBackgroundImage != null)
                    Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, "Background");
            }
        }
    }
}
