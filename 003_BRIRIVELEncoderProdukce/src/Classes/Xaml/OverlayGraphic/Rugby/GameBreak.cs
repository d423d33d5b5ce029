/*
 * Fills a rugby break overlay on the given layer. It writes the upper-cased team names, the manual
 * score, both team logos from local paths and the break title. Each value goes into a named
 * element property such as TeamHome.Text.
 */
using System;

using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;


namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Rugby
{
    public static class GameBreak
    {
        public static void FillOverlay(Guid layer)
        {
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "TeamHome.Text");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "TeamAway.Text");

            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");

            // Both teams must have a Logo here, because a null Logo throws before the break title
            // is written.
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "FlagHome.Source");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "FlagAway.Source");


            Display.SetXamlText(layer, Program.GraphicSettings.BreakTitle, "BreakTitle.Text");
        }
    }
}
