/*
 * Fills the shared Program.GraphicSettings with the handball overlay templates and images for the
 * league in Program.TransmisionSettings.SportLeagueId, and sets Program.IsGtZipTemplate so later
 * fill code knows which template format is loaded. Card images get a shared default first, and
 * some league branches then overwrite them. Leagues 1383, 1347, 1331 and 49 get .gtzip templates
 * from their own folders. League 49 is chosen only when animated graphics are allowed. Every other
 * case falls back to the .xaml set in N-Other. Template paths stay relative, while image paths are
 * made absolute with Application.StartupPath.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hazena
{
    public static class Configure
    {
        #region Public Methods
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            // Stays empty in the 1383 branch, which builds its paths from a local filePath
            // instead; every other branch assigns its own folder here.
            var graphicFolder = "";

            // Defaults for the card images. The 1347, 1331 and 49 branches replace them, so only
            // 1383 and the N-Other fallback keep these shared images.
            Program.GraphicSettings.YellowCardImage = Application.StartupPath + "\\Graphics\\Hazena\\YellowCard.png";
            Program.GraphicSettings.RedCardImage = Application.StartupPath + "\\Graphics\\Hazena\\RedCard.png";
            Program.GraphicSettings.BlueCardImage = Application.StartupPath + "\\Graphics\\Hazena\\BlueCard.png";

            // League 1383 is tested before the nested chain, so its branch is the only one that
            // leaves most settings untouched.
            if (Program.TransmisionSettings.SportLeagueId == 1383)
            {
                // Relative to the startup folder, unlike the card images above, which already
                // carry Application.StartupPath.
                var filePath = "\\Graphics\\Hazena\\1383A-ODM\\";

                Program.IsGtZipTemplate = true;
                Program.GraphicSettings.ScoreXamlFile = filePath + "Scoreboard.gtzip";
                // {0} stays unformatted here, so whoever reads PowerPlayImageFile must fill the
                // placeholder before loading the image.
                Program.GraphicSettings.PowerPlayImageFile = filePath + "{0}.png";
            }
            else
            {
                if (Program.TransmisionSettings.SportLeagueId == 1347)
                {
                    graphicFolder = "\\Graphics\\Hazena\\1347A-EHF\\";
                    var filePath = graphicFolder;

                    Program.IsGtZipTemplate = true;

                    Program.GraphicSettings.ScoreXamlFile = filePath + "Scoreboard.gtzip";
                    Program.GraphicSettings.PowerPlayImageFile = filePath + "Graphics\\PowerPlay{0}.png";
                    Program.GraphicSettings.OnBoardListXamlFile = filePath + "LineUp.gtzip";
                    Program.GraphicSettings.GameBreakXamlFile = filePath + "Break.gtzip";
                    // Break and end screens share one template. GameStartXamlFile is not set in
                    // this branch, so it keeps whatever value it already had.
                    Program.GraphicSettings.GameEndXamlFile = filePath + "Break.gtzip";
                    // Penalty and goal screens both reuse TitleHome/TitleAway, split by side
                    // rather than by event.
                    Program.GraphicSettings.PenaltyHomeXamlFile = filePath + "TitleHome.gtzip";
                    Program.GraphicSettings.PenaltyAwayXamlFile = filePath + "TitleAway.gtzip";

                    Program.GraphicSettings.YellowCardImage = Application.StartupPath + graphicFolder + "\\Graphics\\YellowCard.png";
                    Program.GraphicSettings.RedCardImage = Application.StartupPath + graphicFolder + "\\Graphics\\RedCard.png";
                    Program.GraphicSettings.BlueCardImage = Application.StartupPath + graphicFolder + "\\Graphics\\BlueCard.png";

                    Program.GraphicSettings.EmptyGoalHomeImage = Application.StartupPath + graphicFolder + "\\Graphics\\EmptyGoalHome.png";
                    Program.GraphicSettings.EmptyGoalAwayImage = Application.StartupPath + graphicFolder + "\\Graphics\\EmptyGoalAway.png";

                    Program.GraphicSettings.GoalHomeXamlFile = filePath + "TitleHome.gtzip";
                    Program.GraphicSettings.GoalAwayXamlFile = filePath + "TitleAway.gtzip";
                }
                else if (Program.TransmisionSettings.SportLeagueId == 1331)
                {
                    // Template and image names here sit directly in the league folder, with no
                    // Graphics subfolder.
                    graphicFolder = "\\Graphics\\Hazena\\1331A-OStitMestaChebu\\";
                    var filePath = graphicFolder;

                    Program.IsGtZipTemplate = true;

                    Program.GraphicSettings.ScoreXamlFile = filePath + "Scoreboard.gtzip";
                    Program.GraphicSettings.PowerPlayImageFile = filePath + "PowerPlay{0}.png";
                    Program.GraphicSettings.OnBoardListXamlFile = filePath + "LineUp.gtzip";
                    // Start, break and end all map to the same Break.gtzip; the home and away
                    // penalty slots likewise share one penalty.gtzip.
                    Program.GraphicSettings.GameStartXamlFile = filePath + "Break.gtzip";
                    Program.GraphicSettings.GameBreakXamlFile = filePath + "Break.gtzip";
                    Program.GraphicSettings.GameEndXamlFile = filePath + "Break.gtzip";
                    Program.GraphicSettings.PenaltyHomeXamlFile = filePath + "penalty.gtzip";
                    Program.GraphicSettings.PenaltyAwayXamlFile = filePath + "penalty.gtzip";

                    Program.GraphicSettings.YellowCardImage = Application.StartupPath + graphicFolder + "\\YellowCard.png";
                    Program.GraphicSettings.RedCardImage = Application.StartupPath + graphicFolder + "\\RedCard.png";
                    Program.GraphicSettings.BlueCardImage = Application.StartupPath + graphicFolder + "\\BlueCard.png";

                    Program.GraphicSettings.EmptyGoalHomeImage = Application.StartupPath + graphicFolder + "\\EmptyGoalHome.png";
                    Program.GraphicSettings.EmptyGoalAwayImage = Application.StartupPath + graphicFolder + "\\EmptyGoalAway.png";

                    // Home and away goals use the same Goal.gtzip. Goal.FillOverlay fills the team
                    // logo for this league so the two sides can be told apart.
                    Program.GraphicSettings.GoalHomeXamlFile = filePath + "Goal.gtzip";
                    Program.GraphicSettings.GoalAwayXamlFile = filePath + "Goal.gtzip";

                    Program.GraphicSettings.TitleXamlFile = filePath + "Title.gtzip";
                }
                else if (Program.IsAnimatedGraphicsAllowed && Program.TransmisionSettings.SportLeagueId == 49) //Extraliga zen
                {
                    graphicFolder = "\\Graphics\\Hazena\\49A-ExtraligaZeny\\";
                    var filePath = graphicFolder;

                    Program.IsGtZipTemplate = true;

                    Program.GraphicSettings.ScoreXamlFile = filePath + "Scoreboard.gtzip";
                    Program.GraphicSettings.PowerPlayImageFile = filePath + "PowerPlay{0}.png";
                    Program.GraphicSettings.OnBoardListXamlFile = filePath + "LineUp.gtzip";
                    Program.GraphicSettings.GameStartXamlFile = filePath + "Break.gtzip";
                    Program.GraphicSettings.GameBreakXamlFile = filePath + "Break.gtzip";
                    Program.GraphicSettings.GameEndXamlFile = filePath + "Break.gtzip";
                    Program.GraphicSettings.PenaltyHomeXamlFile = filePath + "penalty.gtzip";
                    Program.GraphicSettings.PenaltyAwayXamlFile = filePath + "penalty.gtzip";

                    // filePath already ends with a backslash, so the file name is appended
                    // directly.
                    Program.GraphicSettings.YellowCardImage = Application.StartupPath + filePath + "YellowCard.png";
                    Program.GraphicSettings.RedCardImage = Application.StartupPath + filePath + "RedCard.png";
                    Program.GraphicSettings.BlueCardImage = Application.StartupPath + filePath + "BlueCard.png";


                    // Goals reuse Title.gtzip. No EmptyGoal images are set for this league, so
                    // those settings keep any earlier value.
                    Program.GraphicSettings.GoalHomeXamlFile = filePath + "Title.gtzip";
                    Program.GraphicSettings.GoalAwayXamlFile = filePath + "Title.gtzip";

                    Program.GraphicSettings.TitleXamlFile = filePath + "Title.gtzip";
                }
                else
                {
                    // Fallback for any league id not matched above, including 49 when animated
                    // graphics are off.
                    graphicFolder = "\\Graphics\\Hazena\\N-Other\\";
                    var filePath = graphicFolder;

                    // False makes Goal.FillOverlay address elements by bare names such as
                    // "PlayerName" instead of "PlayerName.Text".
                    Program.IsGtZipTemplate = false;
                    Program.GraphicSettings.ScoreXamlFile = filePath + "Scoreboard.xaml";
                    Program.GraphicSettings.OnBoardListXamlFile = filePath + "LineUp.xaml";
                    Program.GraphicSettings.GameStartXamlFile = filePath + "Break.xaml";
                    Program.GraphicSettings.GameBreakXamlFile = filePath + "Break.xaml";
                    Program.GraphicSettings.GameEndXamlFile = filePath + "Break.xaml";
                    // Only this branch sets the single GoalXamlFile and PenaltyXamlFile; the
                    // .gtzip branches set the home/away variants instead.
                    Program.GraphicSettings.GoalXamlFile = filePath + "Goal.xaml";
                    Program.GraphicSettings.PenaltyXamlFile = filePath + "Penalty.xaml";
                    Program.GraphicSettings.TitleXamlFile = filePath + "Title.xaml";
                    Program.GraphicSettings.PowerPlayImageFile = filePath + "Graphics\\PowerPlay{0}.png";
                    // LeagueLogo is assigned only in this fallback.
                    Program.GraphicSettings.LeagueLogo = Application.StartupPath + "\\Graphics\\Hazena\\SportLogo.png";
                }
            }
        }

        #endregion Public Methods
    }
}
