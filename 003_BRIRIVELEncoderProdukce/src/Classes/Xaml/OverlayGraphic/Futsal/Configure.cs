/*
 * Sets the futsal overlay configuration in the shared Program settings, choosing animated .gtzip
 * packages when Program.IsAnimatedGraphicsAllowed is true and plain .xaml templates otherwise. The
 * branch also sets Program.IsGtZipTemplate, which the GameStart, Goal and Penalty fillers read to
 * pick between "Name.Text"/"Name.Source" and bare element names. So DoIt has to run before any of
 * those fill methods, or they will address elements that the loaded template lacks. Both branches
 * turn on the team and graphics buttons in the center column.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            // The animated set keeps separate Home and Away packages for goal and lineup, and one
            // shared package for the other graphics.
            if (Program.IsAnimatedGraphicsAllowed == true)
            {
                string overlayFolder = @"\Graphics\Futsal\A-Other\";

                Program.GraphicSettings.ScoreXamlFile = overlayFolder + @"scoreboard.gtzip";
                Program.GraphicSettings.GoalHomeXamlFile = overlayFolder + @"Home\goal.gtzip";
                Program.GraphicSettings.GoalAwayXamlFile = overlayFolder + @"Away\goal.gtzip";
                // The penalty graphic is the Home folder's yellowcard package, and no Away
                // counterpart is set.
                Program.GraphicSettings.PenaltyXamlFile = overlayFolder + @"Home\yellowcard.gtzip";
                Program.GraphicSettings.GameStartXamlFile = overlayFolder + @"intro.gtzip";
                Program.GraphicSettings.GameBreakXamlFile = overlayFolder + @"break.gtzip";
                Program.GraphicSettings.FutsalFoulsXamlFile = overlayFolder + @"fouls.gtzip";
                Program.GraphicSettings.ShootOutXamFile = overlayFolder + @"penalty.gtzip";

                Program.GraphicSettings.OnBoardListHomeXamlFile = overlayFolder + @"Home\lineup.gtzip";
                Program.GraphicSettings.OnBoardListAwayXamlFile = overlayFolder + @"Away\lineup.gtzip";

                // True makes the fillers use property-qualified element names such as
                // "PlayerName.Text".
                Program.IsGtZipTemplate = true;
                Program.GraphicSettings.HasTeamLogosInScoreboard = true;
                // Shoot-outs and team logos in the scoreboard are switched on only in the animated
                // branch.
                Program.GameSettings.HasShootOuts = true;
            }
            else
            {
                string basePath = @"\Graphics\Futsal\";

                Program.GraphicSettings.ScoreXamlFile = basePath + @"Score.xaml";
                Program.GraphicSettings.OnBoardListXamlFile = basePath + @"OnBoardList.xaml";

                // Start, break and end all load the same GameBreak.xaml. GameStart and GameEnd
                // tell them apart by the title text and by which fields they clear.
                Program.GraphicSettings.GameStartXamlFile = basePath + @"GameBreak.xaml";
                Program.GraphicSettings.GameBreakXamlFile = basePath + @"GameBreak.xaml";
                Program.GraphicSettings.GameEndXamlFile = basePath + @"GameBreak.xaml";

                // This path contains a {0} slot, so it must be formatted with a value before it
                // names a real file.
                Program.GraphicSettings.FaulImageFile = basePath + @"Graphics\fauly{0}.png";
                Program.GraphicSettings.GoalXamlFile = basePath + @"Goal.xaml";
                Program.GraphicSettings.PenaltyXamlFile = basePath + @"Penalty.xaml";
                // Only this path is prefixed with Application.StartupPath, which makes it
                // absolute. The other paths stay relative and start with a backslash.
                Program.GraphicSettings.RedCardImage = Application.StartupPath + basePath + @"Graphics\RedCard.png";

                Program.IsGtZipTemplate = false;
            }
        }
    }
}
