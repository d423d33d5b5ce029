/*
 * Switches the shared Program settings to the beach volleyball overlay: both center-column
 * buttons, a gtzip template, and a scoreboard and filling image from one folder.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.BeachVolejbal
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;
            Program.IsGtZipTemplate = true;
            // The backslashes at both ends let it sit between the startup path and a file name.
            string folder = "\\Graphics\\BeachVolejbal\\";
            // Left relative, unlike the filling image below.
            Program.GraphicSettings.ScoreXamlFile = folder + "scoreboard.gtzip";
            Program.GraphicSettings.FillingImage = Application.StartupPath + folder + "serve_CUBE_2Star.png";
        }
    }
}
