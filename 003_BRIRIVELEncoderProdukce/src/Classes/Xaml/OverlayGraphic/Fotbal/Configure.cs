/*
 * Sets the football template paths, image paths and the Program.IsGtZipTemplate flag in
 * Program.GraphicSettings, chosen by Program.TransmisionSettings.SportLeagueId. Id 1384 only
 * switches on gtzip and sets its scoreboard. Every other id first gets the xaml set from a league
 * folder picked by the switch; for ids 1313, 1352, 1357, 1353 and 1364, one of the later blocks
 * then overwrites most entries with gtzip files from its own folder. Template paths stay relative
 * with a leading backslash, while card and added-time images are made absolute with the
 * application startup path. The overlay fillers read IsGtZipTemplate to pick element names, so
 * DoIt has to run before them.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    public static class Configure
    {
        public static void DoIt()
        {
            // Both center-column buttons are switched on for every league id, before the branch.
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            // fotbalLeague and common are assigned only in the else branch; the 1384 branch builds
            // its path from its own local.
            string fotbalLeague;
            string common;


            if (Program.TransmisionSettings.SportLeagueId == 1384) // 1384A
            {
                // IsGtZipTemplate is only ever set to true in this method, never to false, so for
                // ids that reach no gtzip block it keeps whatever value it had before DoIt.
                Program.IsGtZipTemplate = true;

                string common1384Template = @"\Graphics\Fotbal\1384A-ODM\";

                // Only the scoreboard is set for 1384; the other template paths, the card images
                // and the break flags are not assigned in this branch.
                Program.GraphicSettings.ScoreXamlFile = common1384Template + "Scoreboard.gtzip";
            }
            else
            {

                // N-Other is the folder for any id the switch below does not list, including ids
                // that a later gtzip block overrides, such as 1313.
                fotbalLeague = "N-Other";

                // The lineup bench prefix is set for the default folder first and replaced inside
                // the matching switch case. None of the gtzip blocks below change it, so they keep
                // the prefix of their switch folder.
                Program.GraphicSettings.FotbalLineUpBench = @"\Graphics\Fotbal\" + fotbalLeague + @"\Graphics\LineUpBench\TV_grafika_Sestavy_KP_";
                switch (Program.TransmisionSettings.SportLeagueId)
                {
                    case 124:
                    case 1310:
                    case 1311:
                        fotbalLeague = "N-Fortuna"; //Fortuna liga
                        Program.GraphicSettings.FotbalLineUpBench = @"\Graphics\Fotbal\" + fotbalLeague + @"\Graphics\LineUpBench\TV_grafika_Sestavy_CFL_";
                        break;
                    case 95:
                    case 96:
                    case 97:
                    case 125:
                    case 126:
                    case 1312:
                        fotbalLeague = "N-Divize";
                        Program.GraphicSettings.FotbalLineUpBench = @"\Graphics\Fotbal\" + fotbalLeague + @"\Graphics\LineUpBench\TV_grafika_Sestavy_DIVIZE_";
                        break;
                }
                // Example: id 96 gives fotbalLeague N-Divize and common
                // \Graphics\Fotbal\N-Divize\, so GoalXamlFile becomes
                // \Graphics\Fotbal\N-Divize\Goal.xaml.
                common = @"\Graphics\Fotbal\" + fotbalLeague + @"\";


                Program.GraphicSettings.GameStartXamlFile = common + "GameStart.xaml";
                Program.GraphicSettings.GameBreakXamlFile = common + "GameBreak.xaml";
                Program.GraphicSettings.GameEndXamlFile = common + "GameEnd.xaml";
                Program.GraphicSettings.GoalXamlFile = common + "Goal.xaml";
                Program.GraphicSettings.OnBoardListXamlFile = common + "LineUp.xaml";
                Program.GraphicSettings.PenaltyXamlFile = common + "Penalty.xaml";
                Program.GraphicSettings.ScoreXamlFile = common + "Score.xaml";
                Program.GraphicSettings.ShootOutXamFile = common + "ShootOut.xaml";
                Program.GraphicSettings.AlternationXamlFile = common + "Alternation.xaml";

                // Images are absolute: the startup path followed by the relative folder, with the
                // files in a Graphics subfolder of the league folder. For id 96 the red card is
                // the startup path followed by \Graphics\Fotbal\N-Divize\Graphics\RedCard.png.
                Program.GraphicSettings.RedCardImage = System.Windows.Forms.Application.StartupPath + common + @"Graphics\RedCard.png";
                Program.GraphicSettings.YellowCardImage = System.Windows.Forms.Application.StartupPath + common + @"Graphics\YellowCard.png";
                Program.GraphicSettings.YellowRedCardImage = System.Windows.Forms.Application.StartupPath + common + @"Graphics\YellowRedCard.png";
                Program.GraphicSettings.AddedTimeImage = System.Windows.Forms.Application.StartupPath + common + @"Graphics\AddedTime.png";

                // The gtzip blocks below are separate if statements but test different ids, so at
                // most one of them runs. Each one first replaces common and then overwrites
                // entries. Entries a block does not assign keep the xaml values set above; for
                // 1313 these are ShootOutXamFile and AlternationXamlFile from the N-Other folder.
                if (Program.TransmisionSettings.SportLeagueId == 1313) // 1313 -Liha
                {
                    common = @"\Graphics\Fotbal\1313-LetniLiga\"; // zatim use jeden graficky balicek cesta
                    Program.GraphicSettings.ScoreXamlFile = common + "Scoreboard.gtzip";
                    Program.GraphicSettings.GoalXamlFile = common + "Goal.gtzip";
                    Program.GraphicSettings.PenaltyXamlFile = common + "Penalty.gtzip";
                    Program.GraphicSettings.GameStartXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.GameBreakXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.GameEndXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.OnBoardListXamlFile = common + "lineup.gtzip";

                    Program.GraphicSettings.RedCardImage = System.Windows.Forms.Application.StartupPath + common + @"RedCard.png";
                    Program.GraphicSettings.YellowCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowCard.png";
                    Program.GraphicSettings.YellowRedCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowRedCard.png";
                    Program.GraphicSettings.AddedTimeImage = System.Windows.Forms.Application.StartupPath + common + @"OvertimeBackground.png";

                    Program.IsGtZipTemplate = true;

                }

                // Ids 1352 and 1357 share one folder. Title.gtzip serves both goal and penalty,
                // and ShootOutXamFile keeps its N-Other xaml path.
                if (Program.TransmisionSettings.SportLeagueId == 1352 || Program.TransmisionSettings.SportLeagueId == 1357) // 1352A, 1357A Men&Women - Repre
                {
                    // pro typ graficky 1352A repre
                    common = @"\Graphics\Fotbal\1352A-Repre\";
                    Program.GraphicSettings.ScoreXamlFile = common + "Scoreboard.gtzip";
                    Program.GraphicSettings.GoalXamlFile = common + "Title.gtzip";
                    Program.GraphicSettings.PenaltyXamlFile = common + "Title.gtzip";
                    Program.GraphicSettings.GameStartXamlFile = common + "Intro.gtzip";
                    Program.GraphicSettings.GameBreakXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.GameEndXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.OnBoardListXamlFile = common + "lineup.gtzip";
                    Program.GraphicSettings.RedCardImage = System.Windows.Forms.Application.StartupPath + common + @"RedCard.png";
                    Program.GraphicSettings.YellowCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowCard.png";
                    Program.GraphicSettings.YellowRedCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowRedCard.png";
                    Program.GraphicSettings.AddedTimeImage = System.Windows.Forms.Application.StartupPath + common + @"OvertimeBackground.png";

                    Program.GraphicSettings.AlternationXamlFile = null; // alternation link zrusen , uzivatel ho nevidi ("Zalozka typ grafiky 1352A repre")
                    Program.IsGtZipTemplate = true;

                }

                // Blocks 1353 and 1364 differ only in their folder and lineup file name
                // (lineups.gtzip against lineup.gtzip). Penalties use redcard.gtzip, and
                // substitutions get a gtzip file of their own.
                if (Program.TransmisionSettings.SportLeagueId == 1353) // v1353
                {
                    common = @"\Graphics\Fotbal\1353A\";
                    Program.GraphicSettings.ScoreXamlFile = common + "Scoreboard.gtzip";
                    Program.GraphicSettings.GoalXamlFile = common + "goal.gtzip";
                    Program.GraphicSettings.PenaltyXamlFile = common + "redcard.gtzip";
                    Program.GraphicSettings.GameStartXamlFile = common + "Intro.gtzip";
                    Program.GraphicSettings.GameBreakXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.GameEndXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.OnBoardListXamlFile = common + "lineups.gtzip";
                    Program.GraphicSettings.AlternationXamlFile = common + "substitution.gtzip";

                    Program.GraphicSettings.RedCardImage = System.Windows.Forms.Application.StartupPath + common + @"RedCard.png";
                    Program.GraphicSettings.YellowCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowCard.png";
                    Program.GraphicSettings.YellowRedCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowRedCard.png";
                    Program.GraphicSettings.AddedTimeImage = System.Windows.Forms.Application.StartupPath + common + @"OvertimeBackground.png";

                    Program.IsGtZipTemplate = true;

                }

                // v1364 gofball
                if (Program.TransmisionSettings.SportLeagueId == 1364)
                {
                    common = @"\Graphics\Fotbal\1364A\";
                    Program.GraphicSettings.ScoreXamlFile = common + "Scoreboard.gtzip";
                    Program.GraphicSettings.GoalXamlFile = common + "goal.gtzip";
                    Program.GraphicSettings.PenaltyXamlFile = common + "redcard.gtzip";
                    Program.GraphicSettings.GameStartXamlFile = common + "Intro.gtzip";
                    Program.GraphicSettings.GameBreakXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.GameEndXamlFile = common + "Break.gtzip";
                    Program.GraphicSettings.OnBoardListXamlFile = common + "lineup.gtzip";
                    Program.GraphicSettings.AlternationXamlFile = common + "substitution.gtzip";
                    Program.GraphicSettings.RedCardImage = System.Windows.Forms.Application.StartupPath + common + @"RedCard.png";
                    Program.GraphicSettings.YellowCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowCard.png";
                    Program.GraphicSettings.YellowRedCardImage = System.Windows.Forms.Application.StartupPath + common + @"YellowRedCard.png";
                    Program.GraphicSettings.AddedTimeImage = System.Windows.Forms.Application.StartupPath + common + @"OvertimeBackground.png";

                    Program.IsGtZipTemplate = true;
                }



                // Both break flags are set for every id except 1384, including the gtzip leagues.
                Program.GraphicSettings.HasGoalersInBreak = true;


                Program.GraphicSettings.HasCardsInBreak = true;



            }
        }

    }
}
