/*
 * Chooses volleyball templates and flags on the shared Program settings by SportLeagueId. Every
 * branch uses gtzip templates and shows both center-column buttons. Leagues 1387 and 1332 show
 * finished sets and disable the league logo, the main partner logo and the break background.
 * League 1332 also adds team logos, a serve image, and start and break templates. Any other league
 * falls back to the A-Other scoreboard with a shared break template and one serve image per side.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Volejbal
{
    public static class Configure
    {
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            if (Program.TransmisionSettings.SportLeagueId == 1387)
            {
                //gtzip
                string xamlFolder = @"\Graphics\Volejbal\1387A-ODM\";
                // Only the scoreboard is set for 1387, so the start, break and on-board list paths
                // keep whatever values they already hold.
                Program.IsGtZipTemplate = true;
                Program.GraphicSettings.ScoreXamlFile = xamlFolder + @"Scoreboard.gtzip";
                Program.GraphicSettings.HasFinishedSetsInScoreboard = true;
                Program.GraphicSettings.LeagueLogoDisabled = true;
                Program.GraphicSettings.MainPartnerLogoDisabled = true;
                Program.GraphicSettings.BreakBackgroundImageDisabled = true;
            }
            else
            {
                Program.IsGtZipTemplate = true;
                string xamlFolder = @"\Graphics\Volejbal\";

                switch (Program.TransmisionSettings.SportLeagueId)
                {
                    case 1332: 
                        Program.GraphicSettings.HasTeamLogosInScoreboard = true;
                        Program.GraphicSettings.HasFinishedSetsInScoreboard = true;
                        Program.GraphicSettings.LeagueLogoDisabled = true;
                        Program.GraphicSettings.MainPartnerLogoDisabled = true;
                        Program.GraphicSettings.BreakBackgroundImageDisabled = true;
                        // The serve image is an absolute path from the executable folder, while
                        // the template paths stay relative.
                        Program.GraphicSettings.ImageServeInScoreboard = Application.StartupPath + @"\Graphics\Volejbal\1332A-CEV-Volleyball-Cup\Graphics\Serve_CUBE_Indoor.png";

                        Program.GraphicSettings.ScoreXamlFile = xamlFolder + @"1332A-CEV-Volleyball-Cup\scoreboard.gtzip";
                        // OnBoardList.xaml sits in the shared volleyball folder, not in the league
                        // subfolder, and the default branch names the same file.
                        Program.GraphicSettings.OnBoardListXamlFile = xamlFolder + @"OnBoardList.xaml";

                        Program.GraphicSettings.GameStartXamlFile = xamlFolder + @"1332A-CEV-Volleyball-Cup\start.gtzip";
                        Program.GraphicSettings.GameBreakXamlFile = xamlFolder + @"1332A-CEV-Volleyball-Cup\break.gtzip";
                        break;
                    default:
                        {
                            //other
                            Program.GraphicSettings.ScoreXamlFile = xamlFolder + @"A-Other\scoreboard.gtzip";
                            Program.GraphicSettings.OnBoardListXamlFile = @"\Graphics\Volejbal\OnBoardList.xaml";

                            // This path keeps a literal {0} placeholder, unlike the other template
                            // paths set in this method.
                            Program.GraphicSettings.GameBreakXamlFile = @"\Graphics\Volejbal\break{0}.gtzip";

                            // Joining StartupPath and xamlFolder works because xamlFolder begins
                            // with a backslash, giving for example
                            // <startup>\Graphics\Volejbal\A-Other\logo_podani_domaci.png.
                            Program.GraphicSettings.FillingHomeImage = Application.StartupPath + xamlFolder + @"A-Other\logo_podani_domaci.png";
                            Program.GraphicSettings.FillingAwayImage = Application.StartupPath + xamlFolder + @"A-Other\logo_podani_hoste.png";
                            break;
                        }
                }
                
            }

        }
    }
}
