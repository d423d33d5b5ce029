/*
 * Shows a timeout caption and the calling team's logo; the team name keeps its own letter case,
 * unlike the other overlays.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class Timeout
    {
        public static void FillOverlay(System.Guid layer, bool isHomeTeam)
        {
            Display.SetXamlText(layer, "Timeout: " + (isHomeTeam ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name), "OneLine");
            Display.SetXamlImage(layer, isHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo");
        }
    }
}
