/*
 * Fills the end-of-match overlay on a layer with the final manual score, team names and logos from
 * Program's shared settings. The method follows the same three-way layout choice as the break
 * overlay: GT zip with league 1347, GT zip with other leagues, and non-GT. Only the label text
 * differs. GT zip layouts use property paths such as "ScoreHome.Text", and the non-GT layout uses
 * bare names such as "ScoreHome". The score shown is whatever ManualScore holds at call time.
 */
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hazena
{
    public static class GameEnd
    {
        #region Public Methods
        /// <summary>
        /// All settings and ManualScore are read at call time, and Home/Away team and logo objects
        /// are dereferenced unchecked.
        /// </summary>
        public static void FillOverlay(Guid layer)
        {
            // The default label is replaced for league 1331. For example, league 1331 on the
            // non-GT template shows "END OF THE MATCH" in BreakType.
            string breakType = "Konec utkání";
            if (Program.TransmisionSettings.SportLeagueId == 1331) breakType = "END OF THE MATCH";

            if (Program.IsGtZipTemplate)
            {
                // The league 1347 GT layout writes the label to PERIOD and the logos to
                // FlagHome/FlagAway, and sets no background or league logo. The override below
                // repeats the 1331 text, so it takes effect even when the league is 1347 rather
                // than 1331.
                if (Program.TransmisionSettings.SportLeagueId == 1347)
                {
                    breakType = "END OF THE MATCH";

                    Display.SetXamlText(layer, breakType, $"PERIOD.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, $"TeamHome.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, $"TeamAway.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), $"ScoreHome.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), $"ScoreAway.Text");

                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), $"FlagHome.Source");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), $"FlagAway.Source");
                }
                else
                {
                    // The background image is applied only when one is configured.
                    if (Program.GraphicSettings.BreakBackgroundImage != null) Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, $"Background.Source");
                    Display.SetXamlText(layer, breakType, $"BreakType.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, $"TeamHome.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, $"TeamAway.Text");
                    // The countdown is blanked because no time applies at match end.
                    Display.SetXamlText(layer, "", $"Countdown.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), $"ScoreHome.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), $"ScoreAway.Text");

                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), $"LogoTeamHome.Source");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), $"LogoTeamAway.Source");
                    // In this branch the league logo is passed without a null check, unlike the
                    // non-GT branch.
                    Display.SetXamlImage(layer, Program.GraphicSettings.LeagueLogo, $"LeagueLogo.Source");
                }
            }
            else
            {
                // The non-GT layout addresses elements by bare name.
                if (Program.GraphicSettings.BreakBackgroundImage != null) Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, $"Background");
                Display.SetXamlText(layer, breakType, $"BreakType");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, $"TeamHome");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, $"TeamAway");
                // GameBreakTime is emptied, mirroring Countdown in the GT layout.
                Display.SetXamlText(layer, "", $"GameBreakTime");
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), $"ScoreHome");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), $"ScoreAway");

                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), $"LogoTeamHome");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), $"LogoTeamAway");
                // The league logo is written only when set.
                if (Program.GraphicSettings.LeagueLogo != null) Display.SetXamlImage(layer, Program.GraphicSettings.LeagueLogo, $"LeagueLogo");
            }
        }
        #endregion Public Methods
    }
}
