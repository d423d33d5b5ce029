/*
 * Chooses which template files and scoreboard options a basketball broadcast uses by writing them
 * into the shared Program.GraphicSettings and Program.IsGtZipTemplate, based on
 * Program.TransmisionSettings.SportLeagueId. League ids 1377, 1382, 4 and 5 are tested first and
 * take effect whatever Program.IsAnimatedGraphicsAllowed says. Any other id goes to the .gtzip
 * switch when animated graphics are allowed, or to the .xaml switch when they are not. The code
 * only assigns values, so a setting that a branch leaves out keeps the value it had before the
 * call, and code that reads these settings must run after DoIt.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    /// <summary>
    /// Holds no state of its own; everything it decides is stored in Program's shared settings
    /// objects.
    /// </summary>
    public static class Configure
    {
        /// <summary>
        /// Picks exactly one branch of the if/else chain: id 5 stops at the test for 5, id 121 with
        /// animated graphics allowed reaches case 121, and id 121 without them falls to the N-Other
        /// default.
        /// </summary>
        public static void DoIt()
        {
            // Both center-column button flags are set for every league before the branch, so no
            // branch below needs to repeat them.
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            // Because the specific ids are tested before IsAnimatedGraphicsAllowed, these leagues
            // get .gtzip templates even when animated graphics are not allowed.
            if (Program.TransmisionSettings.SportLeagueId == 1377)
            {
                // ENBL
                Program.IsGtZipTemplate = true;
                // The score uses its own file, while break and end below share one big-score file.
                Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\1377A-ENBL\\ENBL_SCORE_BUG.gtzip";
                // Foul entries are patterns with a {0} placeholder, not finished file names;
                // formatted with 3, this one gives ...\\Fouls\\a3.png and the away pattern gives
                // b3.png, so home and away use differently prefixed files in one folder.
                Program.GraphicSettings.FaulHomeImageFile= "\\Graphics\\Basketbal\\1377A-ENBL\\Graphics\\Fouls\\a{0}.png";
                Program.GraphicSettings.FaulAwayImageFile = "\\Graphics\\Basketbal\\1377A-ENBL\\Graphics\\Fouls\\b{0}.png";
                Program.GraphicSettings.AttackTimeBackgroundImageFile = "\\Graphics\\Basketbal\\1377A-ENBL\\Graphics\\AttackTimeBgRed.png";
                // The default hashtag is written only when none is set, so a hashtag already in
                // the transmission settings is kept; this is the only branch that writes to
                // TransmisionSettings rather than GraphicSettings.
                if (string.IsNullOrEmpty(Program.TransmisionSettings.Hashtag)) Program.TransmisionSettings.Hashtag = "ICE IN THE VEINS #ENBLeague";
                Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\1377A-ENBL\\ENBL_BIG_SCORE.gtzip";
                Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\1377A-ENBL\\ENBL_BIG_SCORE.gtzip";

            }
            else if (Program.TransmisionSettings.SportLeagueId == 1382)
            {
                // ODM
                string folder = "\\Graphics\\Basketbal\\1382A-ODM\\";
                Program.IsGtZipTemplate = true;
                // Paths are built from the folder prefix above, which ends with a backslash, so
                // the concatenation gives \\Graphics\\Basketbal\\1382A-ODM\\scoreboard.gtzip.
                Program.GraphicSettings.ScoreXamlFile = folder + "scoreboard.gtzip";
                // The home and away foul patterns are the same string, so both teams draw from
                // identical F{0}.png files and only the value formatted into {0} can tell them
                // apart.
                Program.GraphicSettings.FaulHomeImageFile = folder + "F{0}.png";
                Program.GraphicSettings.FaulAwayImageFile = folder + "F{0}.png";
                // The timeout flag is set alongside both timeout patterns, as in the 4 and 5
                // branches; this branch sets no start, break or end template, so those keep their
                // earlier values.
                Program.GraphicSettings.AllowedTimeoutInBasketbal = true;
                Program.GraphicSettings.BasketbalHomeTimeoutImage = folder + "T{0}.png";
                Program.GraphicSettings.BasketbalAwayTimeoutImage = folder + "T{0}.png";
            }
            else if (Program.TransmisionSettings.SportLeagueId == 4)
            {
                // NBL
                Program.IsGtZipTemplate = true;
                // Every file for this league sits in the 4A-Nbl folder, and the lineup uses
                // separate home and away templates instead of the single OnBoardListXamlFile that
                // other branches set.
                Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\scoreboard.gtzip";
                Program.GraphicSettings.OnBoardListHomeXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\LineupHome.gtzip";
                Program.GraphicSettings.OnBoardListAwayXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\LineupAway.gtzip";
                // Start, break and end all point at the same GameBreak.gtzip, so one template
                // serves all three moments.
                Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\GameBreak.gtzip";
                Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\GameBreak.gtzip";
                Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\GameBreak.gtzip";
                Program.GraphicSettings.RefereeXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\Referee.gtzip";
                Program.GraphicSettings.TimeoutXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\Timeout.gtzip";
                Program.GraphicSettings.CoachXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\Coach.gtzip";
                Program.GraphicSettings.InjectageXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\Injektaz.gtzip";
                Program.GraphicSettings.AllowedTimeoutInBasketbal = true;
                // The two timeout patterns differ only by suffix; formatted with 2, they give
                // TimeoutInScore\\2_domaci.png for home and 2_hoste.png for away.
                Program.GraphicSettings.BasketbalHomeTimeoutImage = "\\Graphics\\Basketbal\\4A-Nbl\\TimeoutInScore\\{0}_domaci.png";
                Program.GraphicSettings.BasketbalAwayTimeoutImage = "\\Graphics\\Basketbal\\4A-Nbl\\TimeoutInScore\\{0}_hoste.png";
                // Only the 4 and 5 branches set this flag; the animated and .xaml branches leave
                // it at its prior value.
                Program.GraphicSettings.BreakBackgroundImageDisabled = true;
            }
            else if (Program.TransmisionSettings.SportLeagueId == 5)
            {
                // ZBL
                Program.IsGtZipTemplate = true;
                // Unlike the 4 branch, this league uses one lineup template for both teams and
                // separate per-team folders for timeout and foul images.
                Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\5A-ZBL\\scoreboard.gtzip";
                Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\Basketbal\\5A-ZBL\\lineup.gtzip";
                Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\Break.gtzip";
                Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\Break.gtzip";
                Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\Break.gtzip";
                // FixedLeagueName supplies the league title as a literal string; the same value
                // also appears in both case 5 blocks below.
                Program.GraphicSettings.FixedLeagueName = "ŽBL";
                Program.GraphicSettings.AllowedTimeoutInBasketbal = true;
                Program.GraphicSettings.BasketbalHomeTimeoutImage = "\\Graphics\\Basketbal\\5A-ZBL\\TimeoutHome\\{0}.png";
                Program.GraphicSettings.BasketbalAwayTimeoutImage = "\\Graphics\\Basketbal\\5A-ZBL\\TimeoutAway\\{0}.png";
                Program.GraphicSettings.FaulHomeImageFile = "\\Graphics\\Basketbal\\5A-ZBL\\faulsHome\\{0}.png";
                Program.GraphicSettings.FaulAwayImageFile = "\\Graphics\\Basketbal\\5A-ZBL\\foulsAway\\{0}.png";
                // The two-line names, scoreboard logos and title template are set only in this
                // branch.
                Program.GraphicSettings.ScoreUseTwoBasketbalNameLines = true;
                Program.GraphicSettings.HasTeamLogosInScoreboard = true;
                Program.GraphicSettings.BreakBackgroundImageDisabled = true;
                Program.GraphicSettings.TitleXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\title.gtzip";

            }
            else if (Program.IsAnimatedGraphicsAllowed)
            {
                // Reached only when the id is none of 1377, 1382, 4 or 5 and animated graphics are
                // allowed; every case here sets IsGtZipTemplate to true.
                switch (Program.TransmisionSettings.SportLeagueId)
                {
                    case 5:
                        Program.IsGtZipTemplate = true;
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\5A-ZBL\\scoreboard.gtzip";
                        Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\Basketbal\\5A-ZBL\\lineup.gtzip";
                        // Start, break and end use a NoStats template while the AltavelStats
                        // properties hold a Stats variant, so break and end each have two files to
                        // choose from.
                        Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\GameBreakNoStats.gtzip";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\GameBreakNoStats.gtzip";
                        Program.GraphicSettings.GameBreakAltavelStatsXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\GameBreakStats.gtzip";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\GameBreakNoStats.gtzip";
                        Program.GraphicSettings.GameEndAltavelStatsXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\GameBreakStats.gtzip";
                        Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\Basketbal\\5A-Zbl\\StartLineUp.gtzip";
                        Program.GraphicSettings.FixedLeagueName = "ŽBL";
                        Program.GraphicSettings.AllowedTimeoutInBasketbal = true;
                        Program.GraphicSettings.BasketbalHomeTimeoutImage = "\\Graphics\\Basketbal\\5A-ZBL\\Timeout\\{0}_domaci.png";
                        Program.GraphicSettings.BasketbalAwayTimeoutImage = "\\Graphics\\Basketbal\\5A-ZBL\\Timeout\\{0}_hoste.png";
                        break;
                    // Three ids share one 3x3 template set through stacked case labels; to give
                    // one of them its own files, first split its label off.
                    case 46:
                    case 127:
                    case 1344:
                        Program.IsGtZipTemplate = true;
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\46A-3x3\\Scoreboard.gtzip";
                        Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\Basketbal\\46A-3x3\\lineup.gtzip";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\46A-3x3\\break.gtzip";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\46A-3x3\\break.gtzip";
                        // The attack-time colors are given as plain color names, white normally
                        // and red for the warning state, and only this case sets them, so other
                        // leagues keep their prior values.
                        Program.GraphicSettings.AttackTimeColorNormal = "white";
                        Program.GraphicSettings.AttackTimeColorWarning = "red";
                        break;
                    case 121:
                        Program.IsGtZipTemplate = true;
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\Scoreboard.gtzip";
                        Program.GraphicSettings.FaulHomeImageFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\Graphics\\FaulHome\\{0}.png";
                        Program.GraphicSettings.FaulAwayImageFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\Graphics\\FaulAway\\{0}.png";
                        // Like the 1377 branch, this case pairs folder-specific foul patterns with
                        // a single attack-time background image.
                        Program.GraphicSettings.AttackTimeBackgroundImageFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\Graphics\\AttackTimeBgRed.png";
                        Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\GameStart.gtzip";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\GameBreak.gtzip";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\GameBreak.gtzip";
                        Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\Basketbal\\121A-EurocupWoman\\StartLineUp.gtzip";
                        break;
                    // Matches case 121 line for line, differing only in the folder name.
                    case 1346:
                        Program.IsGtZipTemplate = true;
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\Scoreboard.gtzip";
                        Program.GraphicSettings.FaulHomeImageFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\Graphics\\FaulHome\\{0}.png";
                        Program.GraphicSettings.FaulAwayImageFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\Graphics\\FaulAway\\{0}.png";
                        Program.GraphicSettings.AttackTimeBackgroundImageFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\Graphics\\AttackTimeBgRed.png";
                        Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\GameStart.gtzip";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\GameBreak.gtzip";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\GameBreak.gtzip";
                        Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\Basketbal\\1346A-EurocupMEN\\StartLineUp.gtzip";
                        break;
                    // Any other id with animated graphics allowed uses the generic A-Other set,
                    // which assigns no foul or timeout images.
                    default:
                        Program.IsGtZipTemplate = true;
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\A-Other\\scoreboard.gtzip";
                        Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\Basketbal\\A-Other\\lineup.gtzip";
                        Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\A-Other\\GameBreakNoStats.gtzip";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\A-Other\\GameBreakNoStats.gtzip";
                        Program.GraphicSettings.GameBreakAltavelStatsXamlFile = "\\Graphics\\Basketbal\\A-Other\\GameBreakStats.gtzip";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\A-Other\\GameBreakNoStats.gtzip";
                        Program.GraphicSettings.GameEndAltavelStatsXamlFile = "\\Graphics\\Basketbal\\A-Other\\GameBreakStats.gtzip";
                        Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\Basketbal\\A-Other\\StartLineUp.gtzip";
                        break;
                }
            }
            else
            {
                // Only this branch sets IsGtZipTemplate to false, and the score, lineup and break
                // files it picks are .xaml rather than .gtzip.
                Program.IsGtZipTemplate = false;
                switch (Program.TransmisionSettings.SportLeagueId)
                {
                    case 4:
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\Score.xaml";
                        Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\LineUp.xaml";
                        Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameBreakAltavelStatsXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\GameBreakStats.xaml";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameEndAltavelStatsXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\GameBreakStats.xaml";
                        Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\Basketbal\\4N-Nbl\\StartLineUp.xaml";
                        // This literal league title is applied only for this id in the .xaml path.
                        Program.GraphicSettings.FixedLeagueName = "KOOPERATIVA NBL";
                        Program.GraphicSettings.BasketbalHomeTimeoutImage = "\\Graphics\\Basketbal\\4N-Nbl\\Timeout\\{0}_domaci.png";
                        Program.GraphicSettings.BasketbalAwayTimeoutImage = "\\Graphics\\Basketbal\\4N-Nbl\\Timeout\\{0}_hoste.png";
                        Program.GraphicSettings.AllowedTimeoutInBasketbal = true;
                        Program.GraphicSettings.InjectageXamlFile = "\\Graphics\\Basketbal\\4A-Nbl\\Injektaz.gtzip";
                        break;
                    case 5:
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\Score.xaml";
                        Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\LineUp.xaml";
                        Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameBreakAltavelStatsXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\GameBreakStats.xaml";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameEndAltavelStatsXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\GameBreakStats.xaml";
                        Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\Basketbal\\5N-ZBL\\StartLineUp.xaml";
                        Program.GraphicSettings.FixedLeagueName = "ŽBL";
                        Program.GraphicSettings.BasketbalHomeTimeoutImage = "\\Graphics\\Basketbal\\5N-ZBL\\Timeout\\{0}_domaci.png";
                        Program.GraphicSettings.BasketbalAwayTimeoutImage = "\\Graphics\\Basketbal\\5N-ZBL\\Timeout\\{0}_hoste.png";
                        Program.GraphicSettings.AllowedTimeoutInBasketbal = true;
                        break;
                    // Any remaining id without animated graphics lands here; this case sets no
                    // league name and no timeout images, unlike the two cases above.
                    default:
                        Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\Basketbal\\N-Other\\Score.xaml";
                        Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\Basketbal\\N-Other\\LineUp.xaml";
                        Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\Basketbal\\N-Other\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\Basketbal\\N-Other\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameBreakAltavelStatsXamlFile = "\\Graphics\\Basketbal\\N-Other\\GameBreakStats.xaml";
                        Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\Basketbal\\N-Other\\GameBreakNoStats.xaml";
                        Program.GraphicSettings.GameEndAltavelStatsXamlFile = "\\Graphics\\Basketbal\\N-Other\\GameBreakStats.xaml";
                        Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\Basketbal\\N-Other\\StartLineUp.xaml";
                        break;
                }
            }  
        }
    }
}
