/*
 * Writes both team names, the manual score, team color images, the game clock, the period
 * shortcut, the round and the arena into a lower score layer, reading everything from Program's
 * shared state.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class LowerScore
    {
        public static void FillOverlay(System.Guid layer)
        {
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "HomeName");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "AwayName");
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "HomeScore");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "AwayScore");

            var colorPath = Program.TransmisionSettings.HomeTeam.GetUpperColorImage();
            if (!colorPath.Contains("Color0.png")) Display.SetXamlImage(layer, colorPath, "HomeColor");
            colorPath = Program.TransmisionSettings.AwayTeam.GetUpperColorImage();
            if (!colorPath.Contains("Color0.png")) Display.SetXamlImage(layer, colorPath, "AwayColor");

            // The m\\:ss format prints minutes without padding and seconds as two digits, so 5
            // minutes 7 seconds becomes 5:07.
            Display.SetXamlText(layer, Program.GameTime.GetTime().ToString("m\\:ss"), "GameTime");
            Display.SetXamlText(layer, Program.ManualScore.GamePhase.Shortcut, "GamePeriod");
            // A round of 7 becomes "7. KOLO".
            Display.SetXamlText(layer, Program.TransmisionSettings.Round.ToString() + ". KOLO", "Round");
            // A null arena name becomes an empty string instead of failing on ToUpper.
            Display.SetXamlText(layer, Program.TransmisionSettings.FlorbalArenaName == null ? "" : Program.TransmisionSettings.FlorbalArenaName.ToUpper(), "Arena");
        }
    }
}
