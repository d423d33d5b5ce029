/*
 * Fills the pre-game overlay with upper-cased team names, logos, the round, an arena line and,
 * where set, each team's upper colour image.
 */
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class GameStart
    {
        public static void FillOverlay(Guid layer)
        {
            if (Program.GraphicSettings.BreakBackgroundImage != null)
                Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, "Background");
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "HomeName");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "AwayName");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "HomeLogo");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "AwayLogo");
            // The round number is appended to a fixed suffix; for example, round 5 becomes "5.
            // KOLO".
            Display.SetXamlText(layer, Program.TransmisionSettings.Round + ". KOLO", "Round");
            // Null arena name or city is turned into "" so that ToUpper and the comparisons below
            // do not fail.
            var arenaName = Program.TransmisionSettings.FlorbalArenaName == null ? "" : Program.TransmisionSettings.FlorbalArenaName;
            var arenaCity = Program.TransmisionSettings.FlorbalArenaCity == null ? "" : Program.TransmisionSettings.FlorbalArenaCity;
            // The " | " separator appears only when both parts are non-empty. "Arena" and "City"
            // give "ARENA | CITY". Only a city gives "CITY", and neither gives "".
            var arentString = arenaName.ToUpper() + ((arenaName == "" || arenaCity == "") ? "" : " | ") + arenaCity.ToUpper();
            Display.SetXamlText(layer, arentString, "Arena");
            // update colors
            var homeColor = Program.TransmisionSettings.HomeTeam.GetUpperColorImage();
            // A colour path containing "Color0.png" is skipped, so the template keeps its own
            // colour element for that team.
            if (!homeColor.Contains("Color0.png"))
                Display.SetXamlImage(layer, homeColor, "HomeColor");
            var awayColor = Program.TransmisionSettings.AwayTeam.GetUpperColorImage();
            if (!awayColor.Contains("Color0.png"))
                Display.SetXamlImage(layer, awayColor, "AwayColor");
        }
    }
}
