/*
 * Sets up the shared Program.GraphicSettings for the Hokej graphics. It turns on the team and
 * graphics buttons in the center column and the goalie handling in breaks. It marks the templates
 * as plain XAML files, not gtzip packages, and points each overlay type at a file in the Hokej
 * template folder.
 */
using System.Text;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;
            Program.GraphicSettings.HasGoalersInBreak = true;

            Program.IsGtZipTemplate = false;
            const string TemplateFolder = "\\Graphics\\Hokej\\";

            Program.GraphicSettings.ScoreXamlFile = TemplateFolder + "Scoreboard.xaml";
            // Game start, break and end all use the same Break.xaml, and goal and penalty both use
            // Title.xaml, so one template file serves several overlay types.
            Program.GraphicSettings.GameStartXamlFile = TemplateFolder + "Break.xaml";
            Program.GraphicSettings.GameBreakXamlFile = TemplateFolder + "Break.xaml";
            Program.GraphicSettings.GameEndXamlFile = TemplateFolder + "Break.xaml";
            // The {0} stays in the path as a composite-format slot, so this value is a pattern
            // that has to be formatted before it is a real file name.
            Program.GraphicSettings.PowerPlayImageFile = TemplateFolder + "Graphics\\PowerPlay{0}.png";
            Program.GraphicSettings.GoalXamlFile = TemplateFolder + "Title.xaml";
            Program.GraphicSettings.OnBoardListXamlFile = TemplateFolder + "LineUp.xaml";
            Program.GraphicSettings.TimeoutXamlFile = TemplateFolder + "Timeout.xaml";
            Program.GraphicSettings.PenaltyXamlFile = TemplateFolder + "Title.xaml"; 
        }
    }
}
