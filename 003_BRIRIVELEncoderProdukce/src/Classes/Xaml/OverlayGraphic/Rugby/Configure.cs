/*
 * Sets rugby graphics on the shared Program settings. Both center-column buttons are shown. League
 * 1338 gets plain XAML templates from its own folder, while every other league gets gtzip
 * templates from the A-Other folder for game start, break and scoreboard.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Rugby
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;


            if (Program.TransmisionSettings.SportLeagueId == 1338)
            {
                string competition = "1338N";

                // For 1338 only the score file is set, so the game start and break paths keep
                // whatever values they already hold.
                Program.IsGtZipTemplate = false;
                string xamlFolder = @"\Graphics\Rugby\" + competition + @"\";

                Program.GraphicSettings.ScoreXamlFile   = xamlFolder + @"Score.xaml";
            }
            else
            {
                string competition = "A-Other";
                Program.IsGtZipTemplate = true;
                string xamlFolder = @"\Graphics\Rugby\" + competition + @"\";

                Program.GraphicSettings.GameStartXamlFile = xamlFolder + @"MatchId.gtzip";
                Program.GraphicSettings.GameBreakXamlFile = xamlFolder + @"Break.gtzip";
                Program.GraphicSettings.ScoreXamlFile = xamlFolder + @"Scoreboard.gtzip";
                
            }

            
        }
    }
}
