/*
 * Configures the PlazovaHazena graphics. It shows the center-column buttons, marks the templates
 * as gtzip packages, and points the scoreboard, start, break, end, timeout and shootout overlays
 * at packages in the A-Other folder.
 */
using System.Text;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.PlazovaHazena
{
    public static class Configure
    {
        public static void DoIt() {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;
            
            const string TemplateFolder = "\\Graphics\\PlazovaHazena\\A-Other\\";
            // GameStart, GameBreak and GameEnd in this folder write their fields only while this
            // flag is true.
            Program.IsGtZipTemplate = true;
            Program.GraphicSettings.ScoreXamlFile = TemplateFolder + "ScoreBoard.gtzip";
            Program.GraphicSettings.GameStartXamlFile = TemplateFolder + "MatchID2.gtzip";
            Program.GraphicSettings.GameBreakXamlFile = TemplateFolder + "GameBreak.gtzip";
            Program.GraphicSettings.GameEndXamlFile = TemplateFolder + "GameEnd.gtzip";
            Program.GraphicSettings.TimeoutXamlFile = TemplateFolder + "Timeout.gtzip";
            Program.GraphicSettings.ShootOutXamFile = TemplateFolder + "Shootout.gtzip";
        }
    }
}
