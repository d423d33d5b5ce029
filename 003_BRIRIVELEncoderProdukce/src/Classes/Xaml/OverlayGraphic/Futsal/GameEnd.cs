/*
 * Fills the end-of-game overlay on the given layer with a fixed title, both team names, the
 * manually kept score and both logos. It always uses bare element names, whatever
 * Program.IsGtZipTemplate holds.
 */
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class GameEnd
    {
        public static void FillOverlay(Guid layer)
        {
            string title = "End of the game";
            Display.SetXamlText(layer, title, "Title");
            // The countdown is blanked because the shared break template would otherwise show it.
            Display.SetXamlText(layer, "", "CountDown");
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "HomeName");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "AwayName");
            // The score comes from Program.ManualScore, not from any recorded goal actions.
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "HomeScore");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "AwayScore");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
        }
    }
}
