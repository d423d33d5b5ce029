/*
 * Switches the program's graphic settings to the padel template set. It enables the centre-column
 * team and graphics buttons, marks templates as gtzip, and points the scoreboard and its images at
 * files under Graphics\Padel.
 */
using System.Text;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Padel
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;
            string graphicsFolder = "\\Graphics\\Padel";
            Program.IsGtZipTemplate = true;
            // The scoreboard file path is stored without Application.StartupPath, unlike the image
            // paths below.
            Program.GraphicSettings.ScoreXamlFile = $"{graphicsFolder}\\A-Other\\Scoreboard.gtzip";
            // The doubled braces leave a literal {0} in the stored file name.
            Program.GraphicSettings.ScoreSetsBackgroundImage = Application.StartupPath + $"{graphicsFolder}\\A-Other\\Graphics\\scoreboard{{0}}.png";
            Program.GraphicSettings.FillingHomeImage = Application.StartupPath + $"{graphicsFolder}\\A-Other\\Graphics\\serve_home.png";
            Program.GraphicSettings.FillingAwayImage = Application.StartupPath + $"{graphicsFolder}\\A-Other\\Graphics\\serve_away.png";
        }
    }
}
