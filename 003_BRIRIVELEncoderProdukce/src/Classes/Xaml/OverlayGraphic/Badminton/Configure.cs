/*
 * Turns on both centre-column buttons for badminton, and only for SportLeagueId 1390 also sets the
 * gtzip flag and the scoreboard path.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Badminton
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            // For other leagues, ScoreXamlFile and IsGtZipTemplate stay unchanged.
            if (Program.TransmisionSettings.SportLeagueId == 1390)
            {
                string graphicFilesRoot = "\\Graphics\\Badminton\\1390A-ODM\\";
                Program.IsGtZipTemplate = true;

                Program.GraphicSettings.ScoreXamlFile = graphicFilesRoot + "scoreboard.gtzip";
            }

            
        }
    }
}
