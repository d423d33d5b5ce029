/*
 * Sets tennis graphics on the shared Program settings. These are a gtzip scoreboard template, the
 * team button only in the center column, and the two serve images.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Tenis
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.IsGtZipTemplate = true;

            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = false;
            Program.GraphicSettings.ScoreXamlFile = @"\Graphics\Tenis\Scoreboad.gtzip";

            // The serve image paths are absolute, built from the executable folder, unlike the
            // relative scoreboard path.
            Program.GraphicSettings.FillingHomeImage = Application.StartupPath + @"\Graphics\Tenis\Graphics\ServeHome.png";
            Program.GraphicSettings.FillingAwayImage = Application.StartupPath + @"\Graphics\Tenis\Graphics\ServeAway.png";

        }
    }
}
