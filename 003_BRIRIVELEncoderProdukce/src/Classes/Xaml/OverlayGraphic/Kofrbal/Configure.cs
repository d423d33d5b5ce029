/*
 * Configures the Kofrbal graphics: it shows the center-column buttons, marks the templates as
 * gtzip packages and sets only the scoreboard package, so every other overlay path keeps its
 * current value.
 */
using System.Text;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Kofrbal
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;
            Program.IsGtZipTemplate = true;
            Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Korfbal\\Scoreboard.gtzip";
        }
    }
}
