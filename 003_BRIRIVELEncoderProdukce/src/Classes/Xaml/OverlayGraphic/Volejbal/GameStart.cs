/*
 * Fills the volleyball game start overlay on a layer with both team names, the league logo and
 * each team logo. It uses the same element names as the break overlay.
 */
using System;
using System.Windows.Forms;

using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;


namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Volejbal
{
    public static class GameStart
    {
        public static void FillOverlay(Guid layer)
        {
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome.Text");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway.Text");

            Display.SetXamlImage(layer, Program.GraphicSettings.LeagueLogo, "LeagueLogo.Source");
            // A team without a Logo is skipped, leaving that image element as the template has it.
            if (Program.TransmisionSettings.HomeTeam.Logo != null)
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoHome.Source");
            if (Program.TransmisionSettings.AwayTeam.Logo != null)
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoAway.Source");
        }
    }
}
