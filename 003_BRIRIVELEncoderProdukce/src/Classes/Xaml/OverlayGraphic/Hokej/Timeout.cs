/*
 * Fills a hockey timeout overlay with a Czech title naming the side, plus that team's name and
 * logo, chosen by isHomeTeam.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej
{
    public static class Timeout
    {
        #region Public Methods

        public static void FillOverlay(System.Guid layer, bool isHomeTeam)
        {
            // Element names are bare ("Title", not "Title.Text"), so this expects the .xaml-style
            // template.
            Display.SetXamlText(layer, "Timeout: " + (isHomeTeam ? "domácí" : "hosté"), "Title");
            Display.SetXamlText(layer, isHomeTeam ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name, "TeamName");
            Display.SetXamlImage(layer, isHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo");
        }

        #endregion Public Methods
    }
}
