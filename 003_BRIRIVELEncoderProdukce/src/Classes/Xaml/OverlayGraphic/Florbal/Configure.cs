/*
 * Sets the shared Program.GraphicSettings and Program.IsGtZipTemplate for floorball broadcasts,
 * based on the league id in Program.TransmisionSettings. League 1385 uses one gtzip scoreboard
 * package from its own folder. Every other league uses loose XAML templates from the floorball
 * graphics folder. Ids 34, 74, 66 and 177 get a full set of templates whose file names carry the
 * id as a suffix. Any other id gets only generic score, goal, timeout and penalty templates. All
 * paths begin with a backslash and are relative; they are not combined with any base folder here.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class Configure
    {
        /// <summary>
        /// Only assigns values and never clears them. A field that a branch does not set keeps
        /// whatever an earlier call or other code left in it. For example, calling with league 34
        /// and then with an unknown league leaves GoalXamlFile set to "Goal34.xaml" while
        /// ScoreXamlFile becomes "Score.xaml".
        /// </summary>
        public static void DoIt()
        {
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            // The 1385 branch sets only the gtzip flag, the scoreboard and the power-play image.
            // It does not touch HasGoalersInBreak or HasCardsInBreak, so their previous values
            // stay.
            if (Program.TransmisionSettings.SportLeagueId == 1385)
            {
                string florbalBasePath = "\\Graphics\\Florbal\\1385A-ODM\\";
                Program.IsGtZipTemplate = true;
                Program.GraphicSettings.ScoreXamlFile = florbalBasePath + "scoreboard.gtzip";
                // The "{0}" is a composite-format item left in the stored path. Whatever formats
                // this value supplies the file name. For example, formatting with 2 gives
                // "\Graphics\Florbal\1385A-ODM\2.png".
                Program.GraphicSettings.PowerPlayImageFile = florbalBasePath + "{0}.png";
            }
            else
            {
                var xamlFolderPath = @"\Graphics\Florbal\";
                // This single power-play pattern, with its "{0}" format item, is shared by every
                // non-1385 league, including those that fall to the default case.
                Program.GraphicSettings.PowerPlayImageFile = @"\Graphics\Florbal\Graphics\PowerPlay{0}.png";
                switch (Program.TransmisionSettings.SportLeagueId)
                {
                    // Each numbered league case sets the same fifteen template fields, so the
                    // cases differ only in the numeric suffix. The commentator files are spelled
                    // "Comentator" and "TwoComentators", and those exact names must exist on disk.
                    case 34:
                        Program.IsGtZipTemplate = false;
                        Program.GraphicSettings.ScoreXamlFile = xamlFolderPath + "Score34.xaml";
                        Program.GraphicSettings.GoalXamlFile = xamlFolderPath + "Goal34.xaml";
                        Program.GraphicSettings.OnBoardListHomeXamlFile = xamlFolderPath + "LineUpHome34.xaml";
                        Program.GraphicSettings.OnBoardListAwayXamlFile = xamlFolderPath + "LineUpAway34.xaml";
                        Program.GraphicSettings.TimeoutXamlFile = xamlFolderPath + "Timeout34.xaml";
                        Program.GraphicSettings.PenaltyXamlFile = xamlFolderPath + "Penalty34.xaml";
                        Program.GraphicSettings.GameStartXamlFile = xamlFolderPath + "GameStart34.xaml";
                        Program.GraphicSettings.StartLineUpHomeXamlFile = xamlFolderPath + "StartLineUpHome34.xaml";
                        Program.GraphicSettings.StartLineUpAwayXamlFile = xamlFolderPath + "StartLineUpAway34.xaml";
                        Program.GraphicSettings.RefereeXamlFile = xamlFolderPath + "Referee34.xaml";
                        Program.GraphicSettings.CommentatorXamlFile = xamlFolderPath + "Comentator34.xaml";
                        Program.GraphicSettings.TwoCommentatorsXamlFile = xamlFolderPath + "TwoComentators34.xaml";
                        Program.GraphicSettings.GameBreakXamlFile = xamlFolderPath + "GameBreak34.xaml";
                        Program.GraphicSettings.TitleXamlFile = xamlFolderPath + "Title34.xaml";
                        Program.GraphicSettings.LowerScoreXamlFile = xamlFolderPath + "LowerScore34.xaml";
                        break;
                    case 74:
                        Program.IsGtZipTemplate = false;
                        Program.GraphicSettings.ScoreXamlFile = xamlFolderPath + "Score74.xaml";
                        Program.GraphicSettings.GoalXamlFile = xamlFolderPath + "Goal74.xaml";
                        Program.GraphicSettings.OnBoardListHomeXamlFile = xamlFolderPath + "LineUpHome74.xaml";
                        Program.GraphicSettings.OnBoardListAwayXamlFile = xamlFolderPath + "LineUpAway74.xaml";
                        Program.GraphicSettings.TimeoutXamlFile = xamlFolderPath + "Timeout74.xaml";
                        Program.GraphicSettings.PenaltyXamlFile = xamlFolderPath + "Penalty74.xaml";
                        Program.GraphicSettings.GameStartXamlFile = xamlFolderPath + "GameStart74.xaml";
                        Program.GraphicSettings.StartLineUpHomeXamlFile = xamlFolderPath + "StartLineUpHome74.xaml";
                        Program.GraphicSettings.StartLineUpAwayXamlFile = xamlFolderPath + "StartLineUpAway74.xaml";
                        Program.GraphicSettings.RefereeXamlFile = xamlFolderPath + "Referee74.xaml";
                        Program.GraphicSettings.CommentatorXamlFile = xamlFolderPath + "Comentator74.xaml";
                        Program.GraphicSettings.TwoCommentatorsXamlFile = xamlFolderPath + "TwoComentators74.xaml";
                        Program.GraphicSettings.GameBreakXamlFile = xamlFolderPath + "GameBreak74.xaml";
                        Program.GraphicSettings.TitleXamlFile = xamlFolderPath + "Title74.xaml";
                        Program.GraphicSettings.LowerScoreXamlFile = xamlFolderPath + "LowerScore74.xaml";
                        break;
                    case 66:
                        Program.IsGtZipTemplate = false;
                        Program.GraphicSettings.ScoreXamlFile = xamlFolderPath + "Score66.xaml";
                        Program.GraphicSettings.GoalXamlFile = xamlFolderPath + "Goal66.xaml";
                        Program.GraphicSettings.OnBoardListHomeXamlFile = xamlFolderPath + "LineUpHome66.xaml";
                        Program.GraphicSettings.OnBoardListAwayXamlFile = xamlFolderPath + "LineUpAway66.xaml";
                        Program.GraphicSettings.TimeoutXamlFile = xamlFolderPath + "Timeout66.xaml";
                        Program.GraphicSettings.PenaltyXamlFile = xamlFolderPath + "Penalty66.xaml";
                        Program.GraphicSettings.GameStartXamlFile = xamlFolderPath + "GameStart66.xaml";
                        Program.GraphicSettings.StartLineUpHomeXamlFile = xamlFolderPath + "StartLineUpHome66.xaml";
                        Program.GraphicSettings.StartLineUpAwayXamlFile = xamlFolderPath + "StartLineUpAway66.xaml";
                        Program.GraphicSettings.RefereeXamlFile = xamlFolderPath + "Referee66.xaml";
                        Program.GraphicSettings.CommentatorXamlFile = xamlFolderPath + "Comentator66.xaml";
                        Program.GraphicSettings.TwoCommentatorsXamlFile = xamlFolderPath + "TwoComentators66.xaml";
                        Program.GraphicSettings.GameBreakXamlFile = xamlFolderPath + "GameBreak66.xaml";
                        Program.GraphicSettings.TitleXamlFile = xamlFolderPath + "Title66.xaml";
                        Program.GraphicSettings.LowerScoreXamlFile = xamlFolderPath + "LowerScore66.xaml";
                        break;
                    case 177:
                        Program.IsGtZipTemplate = false;
                        Program.GraphicSettings.ScoreXamlFile = xamlFolderPath + "Score177.xaml";
                        Program.GraphicSettings.GoalXamlFile = xamlFolderPath + "Goal177.xaml";
                        Program.GraphicSettings.OnBoardListHomeXamlFile = xamlFolderPath + "LineUpHome177.xaml";
                        Program.GraphicSettings.OnBoardListAwayXamlFile = xamlFolderPath + "LineUpAway177.xaml";
                        Program.GraphicSettings.TimeoutXamlFile = xamlFolderPath + "Timeout177.xaml";
                        Program.GraphicSettings.PenaltyXamlFile = xamlFolderPath + "Penalty177.xaml";
                        Program.GraphicSettings.GameStartXamlFile = xamlFolderPath + "GameStart177.xaml";
                        Program.GraphicSettings.StartLineUpHomeXamlFile = xamlFolderPath + "StartLineUpHome177.xaml";
                        Program.GraphicSettings.StartLineUpAwayXamlFile = xamlFolderPath + "StartLineUpAway177.xaml";
                        Program.GraphicSettings.RefereeXamlFile = xamlFolderPath + "Referee177.xaml";
                        Program.GraphicSettings.CommentatorXamlFile = xamlFolderPath + "Comentator177.xaml";
                        Program.GraphicSettings.TwoCommentatorsXamlFile = xamlFolderPath + "TwoComentators177.xaml";
                        Program.GraphicSettings.GameBreakXamlFile = xamlFolderPath + "GameBreak177.xaml";
                        Program.GraphicSettings.TitleXamlFile = xamlFolderPath + "Title177.xaml";
                        Program.GraphicSettings.LowerScoreXamlFile = xamlFolderPath + "LowerScore177.xaml";
                        break;
                    // Unknown leagues get only four generic templates. Line-ups, start, referee,
                    // commentator, break, title and lower-score paths are left untouched.
                    default:
                        Program.IsGtZipTemplate = false;
                        Program.GraphicSettings.ScoreXamlFile = xamlFolderPath + "Score.xaml";
                        Program.GraphicSettings.GoalXamlFile = xamlFolderPath + "Goal.xaml";
                        Program.GraphicSettings.TimeoutXamlFile = xamlFolderPath + "Timeout.xaml";
                        Program.GraphicSettings.PenaltyXamlFile = xamlFolderPath + "Penalty.xaml";
                        break;
                }
                // These two break flags are set for every non-1385 league, including the default
                // case.
                Program.GraphicSettings.HasGoalersInBreak = true;
                Program.GraphicSettings.HasCardsInBreak = false;
            }
        }
    }
}
