/*
 * Fills the end-of-game overlay. It first picks a league-specific break background image: 74, 34
 * and 66 get their own image, and any other id, including 177, gets the generic one. It then lays
 * an optional custom background over it. Finally it writes the match date, a fixed "Konec utkání"
 * title, an empty countdown, and both team names, the manual score and the team logos.
 */
using System;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class GameEnd
    {
        public static void FillOverlay(Guid layer)
        {
            // Unlike the template paths set for floorball, these image paths are made absolute by
            // prefixing the application's startup folder.
            var imagePath = string.Empty;
            switch (Program.TransmisionSettings.SportLeagueId)
            {
                case 74:
                    imagePath = Application.StartupPath + @"\Graphics\Florbal\Graphics\GameBreak74.png";
                    Display.SetXamlImage(layer, imagePath, "TemplateBackground");
                    break;
                case 34:
                    imagePath = Application.StartupPath + @"\Graphics\Florbal\Graphics\GameBreak34.png";
                    Display.SetXamlImage(layer, imagePath, "TemplateBackground");
                    break;
                case 66:
                    imagePath = Application.StartupPath + @"\Graphics\Florbal\Graphics\GameBreak66.png";
                    Display.SetXamlImage(layer, imagePath, "TemplateBackground");
                    break;
                default:
                    imagePath = Application.StartupPath + @"\Graphics\Florbal\Graphics\GameBreak.png";
                    Display.SetXamlImage(layer, imagePath, "TemplateBackground");
                    break;
            }


            // The optional custom image goes to a separate "Background" element, so it does not
            // replace the league "TemplateBackground" image set above.
            if (Program.GraphicSettings.BreakBackgroundImage != null)
                Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, "Background");
            // ToShortDateString uses the current culture, so the date format shown follows the
            // machine's regional settings.
            Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToShortDateString(), "GameBreakComeptition");
            var title = "Konec utkání";
            Display.SetXamlText(layer, title, "Title");
            // The countdown is cleared to an empty string because no further time is counted once
            // the game has ended.
            Display.SetXamlText(layer, "", "CountDown");
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "HomeName");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "AwayName");
            // The result comes from Program.ManualScore, the manually kept score, and not from the
            // team settings.
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "HomeScore");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "AwayScore");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
        }
    }
}
