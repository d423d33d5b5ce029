/*
 * Fills a goal overlay from a Goal action. The scoring side is chosen by IsHomeTeam, which picks
 * that team's logo and short name. An animated template gets only the game time and the shooter's
 * name. A plain template also gets the team shortcut, shirt number, running score and logo.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class Goal
    {
        public static void FillOverlay(Guid layer, BRIRIVEL.Encoder.Produkce.Classes.Action.Goal gameAction)
        {
            Player player = gameAction.Shooter;
            Player assistor = gameAction.Assistent;

            bool isHomeTeam = gameAction.IsHomeTeam;

            // Each team value is picked by the same IsHomeTeam flag, so all of them describe the
            // scoring side.
            string teamLogo = isHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            string teamName = isHomeTeam ? Program.TransmisionSettings.HomeTeam.Name :  Program.TransmisionSettings.AwayTeam.Name;
            string teamShortName = isHomeTeam ? Program.TransmisionSettings.HomeTeam.ShortName : Program.TransmisionSettings.AwayTeam.ShortName;

            if (Program.IsGtZipTemplate == true)
            {
                Display.SetXamlText(layer, FormatGameTime(gameAction.GetTimeTotal()), "GameTime.Text");
                Display.SetXamlText(layer, player.GetFullName(), "PlayerName.Text");
            }
            else
            {
                Display.SetXamlText(layer, teamShortName, "TeamShortCut");
                Display.SetXamlText(layer, player.GetFullName(), "ShooterName");
                // A shirt number of 0 is treated as "no number" and shown as an empty string.
                Display.SetXamlText(layer, player.Number == 0 ? "" : player.Number.ToString(), "ShooterNumber");
                // Minutes come from Math.Floor of TotalMinutes, so matches past an hour keep
                // counting up. For example, 1 h 5 min 7 s gives "65:07".
                Display.SetXamlText(layer, Math.Floor(gameAction.GetTimeTotal().TotalMinutes).ToString() + ":" + gameAction.GetTimeTotal().Seconds.ToString().PadLeft(2, '0'), "GameTime");
                // The score is read from Program.ManualScore with home first, so it shows whatever
                // has been entered manually at the moment of display.
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString() + "-" + Program.ManualScore.Away.ToString(), "Score");
                Display.SetXamlImage(layer, teamLogo, "TeamLogo");
            }
        }

        /// <summary>
        /// Folds hours into minutes and pads seconds to two digits, for example 1 h 5 min 7 s
        /// becomes "65:07". The Days component is not included.
        /// </summary>
        private static string FormatGameTime(TimeSpan time)
        {
            return (time.Hours * 60 + time.Minutes).ToString() + ":" + time.Seconds.ToString().PadLeft(2, '0');
        }
    }
}
