/*
 * Checks, sport by sport, that the overlay fillers put the expected texts, images and states into
 * the templates that the sport's configuration selects. Every test first calls TestProgram.Start
 * with a game built by Shown. It then adjusts the static Program state (manual score, phase,
 * finished sets, settings), runs a filler on a template and reads named fields and attributes back
 * through Shown. Because all tests share that static state, the xUnit collection attribute runs
 * them one at a time with other classes in the same collection. Some tests also catch the last
 * overlay key from OverlayGraphicsChange, or use a sample feed or a local HTTP service to supply
 * statistics.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRIRIVEL.Core.Entities.AltavelLiveStat;
using BRIRIVEL.Encoder.Produkce;
using BRIRIVEL.Encoder.Produkce.ActionController;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration.Settings;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;
using MelbeVio;
using Xunit;
using G = BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic;
using Set = BRIRIVEL.Encoder.Produkce.Classes.Score.Set;
using Team = BRIRIVEL.Core.Entities.AltavelLiveStat.Team;

namespace BRIRIVEL.Tests
{
    /// <summary>Each sport's template fillers (Classes/Xaml/OverlayGraphic/Sport), on the templates that its Configure chose.</summary>
    [Collection("Program")]
    public class GraphicsSportsTests
    {
        /// <summary>
        /// Read from Program each time it is used rather than cached, so after TestProgram.Start it
        /// reflects whatever settings object Program holds at that moment, including template guids
        /// reassigned during a test.
        /// </summary>
        static GraphicSettings Graphics => Program.GraphicSettings;

        /// <summary>
        /// Writes straight into the shared manual score, so it must run after TestProgram.Start and
        /// before the filler that should see it. Fillers run earlier read the previous values.
        /// </summary>
        static void Score(int home, int away)
        {
            Program.ManualScore.Home = home;
            Program.ManualScore.Away = away;
        }

        /// <summary>
        /// Raises a period change through the user interface controller using the phase at this
        /// position in PhaseList. An index past the end of that list throws instead of choosing a
        /// phase.
        /// </summary>
        static void Phase(int index) => Program.UserInterfaceControler.SetNewPeriodEvent(PhaseList.GetPhases()[index]);

        /// <summary>
        /// Rewrites every self-closing tag in the player markup, so the player is marked as part of
        /// the starting grid. For example, `&lt;Player ... /&gt;` becomes `&lt;Player ...
        /// StartingGrid="true" /&gt;`. Markup without " /&gt;" comes back unchanged.
        /// </summary>
        static string StartingGrid(string player) => player.Replace(" />", @" StartingGrid=""true"" />");

        // ---------------------------------------------------------------- football
        [Fact]
        public void Football_StartBreakAndEndNameTheMatchAndTheScore()
        {
            // The extra attribute text is passed to Start next to the game, and the round value 12
            // shows up below as "12. kolo" in the competition line.
            TestProgram.Start(1, 1312, Shown.Game(), @"Round=""12""");
            Score(2, 1);

            // Scoring before any fill lets the break page show 2:1, while the start and end pages
            // are checked only for their titles and competition line.
            var start = Shown.Filled(Graphics.GameStartXamlFile, G.Fotbal.GameStart.FillOverlay);
            var pause = Shown.Filled(Graphics.GameBreakXamlFile, G.Fotbal.GameBreak.FillOverlay);
            var end = Shown.Filled(Graphics.GameEndXamlFile, G.Fotbal.GameEnd.FillOverlay);

            Assert.Equal("ZAČÁTEK PŘENOSU", start.Field("Title"));
            Assert.Equal(Program.TransmisionSettings.Starting.ToShortDateString() + ", Testovací liga, 12. kolo", start.Field("Comeptition"));
            Assert.Equal("PŘESTÁVKA", pause.Field("Title"));
            Assert.Equal("2:1", pause.Field("Score"));
            Assert.Equal("KONEC UTKÁNÍ", end.Field("Title"));
        }

        [Fact]
        public void Football_BreakPagesListTheScorersThenTheRedCards()
        {
            // Two home goals against one away penalty. Those goals get separate times, the second
            // given explicitly, so the list expects two rows for the same scorer.
            TestProgram.Start(1, 1312, Shown.Game(Shown.Goal(1, true, 12) + Shown.Goal(2, true, 12, "00:46:30"), Shown.Penalty(false, 22, 0, 3)));

            // Two pages are expected: page 1 carries the scorers and page 2 the red cards. This
            // matches the test name's order.
            Assert.Equal(2, G.Fotbal.GameBreak.GetFullListPageCount());
            G.Fotbal.GameBreak.GetFullListPageTexts(1, out var homePlayers, out var homeTime, out var awayPlayers, out _);
            Assert.Equal("Jan Střelec\r\nJan Střelec\r\n", homePlayers);
            // The second time is expected as "%2B", the percent-encoded plus sign, so the
            // assertion checks the encoded text, not a literal "+".
            Assert.Equal("13'\r\n45%2B2'\r\n", homeTime);
            Assert.Equal("", awayPlayers);
            // On page 2, only the away outputs are kept. The discards leave the home lists
            // unchecked there, because the penalty belongs to the away side.
            G.Fotbal.GameBreak.GetFullListPageTexts(2, out _, out _, out awayPlayers, out var awayTime);
            Assert.Equal("Jan Obránce\r\n", awayPlayers);
            Assert.Equal("ČK 21'\r\n", awayTime);
        }

        [Fact]
        public void Football_LineUpListsThePlayersOnThePitchAndOnTheBench()
        {
            // A non-starting substitute is added to the default home players, so the lineup has
            // both an on-pitch list and a bench entry to check.
            TestProgram.Start(1, 1312, Shown.Game(home: Shown.Home + TestProgram.Player(14, 17, "Náhradník", 3, false)));

            var lineUp = Shown.Filled(Graphics.OnBoardListXamlFile, G.Fotbal.LineUp.FillOverlayHome);

            Assert.Equal("DOMÁCÍ TÝM", lineUp.Field("TeamTitle"));
            Assert.Equal("JAN BRANKÁŘ (B)", lineUp.Field("PlayerNameLeft1"));
            Assert.Equal("9", lineUp.Field("PlayerNumberLeft2"));
            Assert.Equal("JAN NÁHRADNÍK", lineUp.Field("PlayerNameRight1"));
            // The bench background is an absolute path built from the application folder, the
            // settings' bench folder and a file name taken from the substitute's position. It is
            // compared as a full string.
            Assert.Equal(Application.StartupPath + Graphics.FotbalLineUpBench + "1-nahradnik.png", lineUp.Field("BenchBackground"));
            Assert.Equal("JAN TRENÉR", lineUp.Field("Trainer"));
        }

        [Fact]
        public void Football_1364LineUpsBenchOnlyThePlayers()
        {
            // Both sides mix a coach-like entry with a substitute. The assertions expect only the
            // substitutes in the first bench slot, so entries the 1364 lineup should skip are
            // present on each side.
            TestProgram.Start(1, 1364, Shown.Game(home: TestProgram.Player(13, 0, "Trenér", 4, false) + TestProgram.Player(14, 17, "Náhradník", 3, false),
                away: TestProgram.Player(23, 0, "Kouč", 5, false) + TestProgram.Player(24, 8, "Lavička", 3, false)));

            Assert.Equal("Jan Náhradník", Shown.Filled(Graphics.OnBoardListXamlFile, G.Fotbal.LineUp.FillOverlayHome).Field("SName1.Text"));
            Assert.Equal("Jan Lavička", Shown.Filled(Graphics.OnBoardListXamlFile, G.Fotbal.LineUp.FillOverlayAway).Field("SName1.Text"));
        }

        [Fact]
        public void Football_ScoreboardTakesTheTeamColoursAndTheAddedTimeBackground()
        {
            TestProgram.Start(1, 1312, Shown.Game());
            // The score template guid must already have a value after Start. Otherwise `.Value`
            // throws before any filler runs.
            var score = Graphics.ScoreTemplateGuid.Value;

            // The colour images are checked by file-name suffix, because the leading part of the
            // path depends on the install folder.
            G.Fotbal.Score.FillTeamColors(score);
            G.Fotbal.Score.ChangeAddedTimeOverlay(true);

            Assert.EndsWith("TV_grafika_Ukazatel_skore_CFL_barva_HL_red.png", Shown.Input(score).Field("ColorLeftUp"));
            Assert.EndsWith("TV_grafika_Ukazatel_skore_CFL_barva_HP_blue.png", Shown.Input(score).Field("ColorRightUp"));
            Assert.Equal(Graphics.AddedTimeImage, Shown.Input(score).Field("AddedTimeBgImage"));
            // Switching the added time off swaps the background back to the empty image, so both
            // states are checked against the same template.
            G.Fotbal.Score.ChangeAddedTimeOverlay(false);
            Assert.EndsWith(@"\Graphics\Empty.png", Shown.Input(score).Field("AddedTimeBgImage"));
        }

        // ---------------------------------------------------------------- padel (no sport id: its Configure after a start)
        [Fact]
        public void Padel_ScoreboardTakesTheTeamColoursAndTheAddedTimeBackground()
        {
            TestProgram.Start(1, 1312, Shown.Game());
            // Padel's Configure runs after Start and swaps the template files in the settings. The
            // score template is reloaded next so that the fillers work on the padel template, not
            // on the one loaded at start.
            G.Padel.Configure.DoIt();
            // The new guid is stored back into the settings because the assertions below, and any
            // filler reading the settings, use this key.
            Graphics.ScoreTemplateGuid = Display.LoadXaml(Graphics.ScoreXamlFile);

            G.Padel.Score.FillTeamColors(Graphics.ScoreTemplateGuid.Value);
            G.Padel.Score.ChangeAddedTimeOverlay(false);

            var score = Shown.Input(Graphics.ScoreTemplateGuid.Value);
            Assert.Equal("Scoreboard.gtzip", (string)score.Attribute("title"));
            Assert.EndsWith("_HP_blue.png", score.Field("ColorRightUp"));
            Assert.EndsWith(@"\Graphics\Empty.png", score.Field("OvertimeBcg.Source"));
        }

        // ---------------------------------------------------------------- handball
        [Fact]
        public void Handball_StartBreakAndEndNameTheMatchAndTheScore()
        {
            // Handball's start page expects an empty home score while the break page expects 20.
            // Setting the score before both fills shows which pages ignore it.
            TestProgram.Start(2, 1, Shown.Game());
            Score(20, 18);

            var start = Shown.Filled(Graphics.GameStartXamlFile, G.Hazena.GameStart.FillOverlay);
            Assert.Equal("Začátek přenosu", start.Field("BreakType"));
            Assert.Equal("", start.Field("ScoreHome"));
            Assert.Equal(Graphics.LeagueLogo, start.Field("LeagueLogo"));
            var pause = Shown.Filled(Graphics.GameBreakXamlFile, G.Hazena.GameBreak.FillOverlay);
            Assert.Equal("Přestávka", pause.Field("BreakType"));
            Assert.Equal("20", pause.Field("ScoreHome"));
            var end = Shown.Filled(Graphics.GameEndXamlFile, G.Hazena.GameEnd.FillOverlay);
            Assert.Equal("Konec utkání", end.Field("BreakType"));
        }

        [Fact]
        public void Handball_GoalAndPenaltyTitlesNameThePlayerAndTheTeam()
        {
            TestProgram.Start(2, 1, Shown.Game(Shown.Goal(1, true, 12), Shown.Penalty(false, 22, 1, 4)));
            // Holds the key of the most recent overlay change. It stays Guid.Empty if no change
            // event fires, and Shown.Input would then be asked for an empty key.
            Guid key = Guid.Empty;
            // Subscribed after Start so that only overlays shown below in this test update the
            // key. Each Show call replaces it with the newer overlay's key.
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => key = e.Key;

            Program.OverlayGraphics.ShowGoalOverlay(Program.GoalList.GetData()[0]);
            Assert.Equal("Gól    Domácí tým", Shown.Input(key).Field("TextLine1"));
            // The penalty overlay replaces the goal one in `key`, so the reads below see the
            // penalty template. The expected blue card image comes from the settings, not a
            // literal.
            Program.OverlayGraphics.ShowPenaltyOverlay(Program.PenaltyList.GetData()[0]);

            var penalty = Shown.Input(key);
            Assert.Equal("2 min    Hostující tým", penalty.Field("TextLine1"));
            Assert.Equal("Jan Obránce", penalty.Field("PlayerName"));
            Assert.Equal(Graphics.BlueCardImage, penalty.Field("Card"));
        }

        [Fact]
        public void Handball_LineUpListsThePlayersByNumberAndTheCoach()
        {
            TestProgram.Start(2, 1, Shown.Game());

            var lineUp = Shown.Filled(Graphics.OnBoardListXamlFile, G.Hazena.LineUp.FillOverlayHome);

            Assert.Equal("Domácí tým", lineUp.Field("TeamName"));
            Assert.Equal("Jan Brankář", lineUp.Field("Player1"));
            Assert.Equal("9", lineUp.Field("PlayerNumber2"));
            Assert.Equal("Jan Trenér", lineUp.Field("CoachName1"));
        }

        // ---------------------------------------------------------------- floorball
        [Fact]
        public void Floorball_StartBreakAndEndNameTheArenaTheScoreAndTheTeamColours()
        {
            // Arena name and city come in as extra attributes. They are expected joined with " | "
            // and upper-cased as "O2 ARENA | PRAHA".
            TestProgram.Start(4, 34, Shown.Game(), @"Round=""12"" FlorbalArenaName=""O2 arena"" FlorbalArenaCity=""Praha""");
            Score(3, 2);

            var start = Shown.Filled(Graphics.GameStartXamlFile, G.Florbal.GameStart.FillOverlay);
            Assert.Equal("DOMÁCÍ TÝM", start.Field("HomeName"));
            Assert.Equal("12. KOLO", start.Field("Round"));
            Assert.Equal("O2 ARENA | PRAHA", start.Field("Arena"));
            Assert.Equal(Program.TransmisionSettings.HomeTeam.GetUpperColorImage(), start.Field("HomeColor"));
            Assert.Equal("3", Shown.Filled(Graphics.GameBreakXamlFile, G.Florbal.GameBreak.FillOverlay).Field("HomeScore"));
            // The end page is filled into the break template file. The expected background is a
            // numbered break image, so the assertion checks that the end filler picks the image by
            // the league number 34.
            var end = Shown.Filled(Graphics.GameBreakXamlFile, G.Florbal.GameEnd.FillOverlay);
            Assert.Equal("Konec utkání", end.Field("Title"));
            Assert.EndsWith(@"\Graphics\Florbal\Graphics\GameBreak34.png", end.Field("TemplateBackground"));

            // Loads the colour on the score template for the side chosen by the flag (false here).
            // The expected away upper colour image shows the flag picks the away team.
            G.Florbal.Score.LoadTeamColor(Graphics.ScoreTemplateGuid, false);
            Assert.Equal(Program.TransmisionSettings.AwayTeam.GetUpperColorImage(), Shown.Input(Graphics.ScoreTemplateGuid.Value).Field("ColorAway"));
        }

        [Fact]
        public void Floorball_GoalTitleAndBreakPagesNameTheScorerWithTheScoreAndTime()
        {
            // the goals of the game file carry their running score from the start
            TestProgram.Start(4, 34, Shown.Game(Shown.Goal(1, true, 12, "00:00:00") + Shown.Goal(2, false, 22, "00:05:00")));
            // Phase 0 is set before the goal overlay so that it has a current period when it
            // formats the goal time.
            Phase(0);
            Guid key = Guid.Empty;
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => key = e.Key;

            Program.OverlayGraphics.ShowGoalOverlay(Program.GoalList.GetData()[1]);

            var goal = Shown.Input(key);
            Assert.Equal("JAN OBRÁNCE", goal.Field("GoalShooterName"));
            // The running score is counted goal by goal. One home goal at 0:00 then one away goal
            // at 5:00 gives 1:1 after the second goal, which is the one shown.
            Assert.Equal("1:1", goal.Field("GoalScore"));
            Assert.Equal("5:00", goal.Field("GoalTime"));
            // Each side's list holds one entry, so one page is expected. Each entry carries
            // score-then-time-then-name, e.g. "1-1  5:00 JAN OBRÁNCE" for the away goal.
            Assert.Equal(1, G.Florbal.GameBreak.GetGoalerListPageCount());
            G.Florbal.GameBreak.GetGoalerListPageTexts(1, out var home, out var away);
            Assert.Equal(new[] { "1-0  0:00 JAN STŘELEC" }, home);
            Assert.Equal(new[] { "1-1  5:00 JAN OBRÁNCE" }, away);
        }

        [Fact]
        public void Floorball_LineUpsPutTheStartingGoalkeeperApart()
        {
            // Two starters (a goalkeeper and a field player) plus a coach. The lineup expects the
            // goalkeeper in the last slot, Player20, while the starting lineup puts the goalkeeper
            // first.
            TestProgram.Start(4, 34, Shown.Game(home: StartingGrid(TestProgram.Player(11, 1, "Brankář", 1)) + StartingGrid(TestProgram.Player(12, 9, "Střelec")) + TestProgram.Player(13, 0, "Trenér", 4)));

            var lineUp = Shown.Filled(Graphics.OnBoardListHomeXamlFile, k => G.Florbal.LineUp.FillOverlay(k, true));
            Assert.Equal("9 JAN STŘELEC", lineUp.Field("Player1"));
            // Player1 takes the field starter and the goalkeeper goes to Player20. Slots between
            // them are not checked.
            Assert.Equal("1 JAN BRANKÁŘ", lineUp.Field("Player20"));
            Assert.Equal("JAN TRENÉR", lineUp.Field("Trainer"));
            Assert.Equal("Running", (string)lineUp.Attribute("state"));
            var starting = Shown.Filled(Graphics.StartLineUpHomeXamlFile, G.Florbal.StartLineUp.FillOverlayHome);
            Assert.Equal("1 JAN BRANKÁŘ", starting.Field("Player1"));
            Assert.Equal("9 JAN STŘELEC", starting.Field("Player2"));
        }

        [Fact]
        public void Floorball_RefereesCommentatorsTimeoutAndLowerScore()
        {
            TestProgram.Start(4, 34, Shown.Game(), @"Round=""3"" Referee1=""Petr Novák"" Referee2=""Jan Svoboda"" Commentator1=""Tomáš Černý""");
            // Phase 1 gives the lower score a period to show. The expected period shortcut is read
            // from the same phase list, not written as a literal.
            Phase(1);

            Assert.Equal("JAN SVOBODA", Shown.Filled(Graphics.RefereeXamlFile, G.Florbal.Referee.FillOverlay).Field("Referee2"));
            Assert.Equal("TOMÁŠ ČERNÝ", Shown.Filled(Graphics.CommentatorXamlFile, G.Florbal.Commentators.FillOverlay).Field("Commentator1"));
            Assert.Equal("Timeout: Hostující tým", Shown.Filled(Graphics.TimeoutXamlFile, k => G.Florbal.Timeout.FillOverlay(k, false)).Field("OneLine"));
            var lower = Shown.Filled(Graphics.LowerScoreXamlFile, G.Florbal.LowerScore.FillOverlay);
            Assert.Equal(PhaseList.GetPhases()[1].Shortcut, lower.Field("GamePeriod"));
            // No game time has run, so the clock is expected at "0:00". The round value 3 from the
            // extra attributes becomes "3. KOLO".
            Assert.Equal("0:00", lower.Field("GameTime"));
            Assert.Equal("3. KOLO", lower.Field("Round"));
        }

        // ---------------------------------------------------------------- hockey
        [Fact]
        public void Hockey_StartBreakAndEndNameTheMatchAndTheScore()
        {
            TestProgram.Start(6, 1, Shown.Game());
            Score(3, 1);

            var start = Shown.Filled(Graphics.GameStartXamlFile, G.Hokej.GameStart.FillOverlay);
            // The template state is expected to be "Running", which checks that the start filler
            // also sets the template's state, not only its texts.
            Assert.Equal("START\u00A0OF\u00A0THE\u00A0MATCH", start.Field("Title"));
            Assert.Equal("Running", (string)start.Attribute("state"));
            var pause = Shown.Filled(Graphics.GameBreakXamlFile, G.Hokej.GameBreak.FillOverlay);
            Assert.Equal("INTERMISSION", pause.Field("Title"));
            Assert.Equal("3", pause.Field("ScoreHome"));
            Assert.Equal("END OF THE\u00A0MATCH", Shown.Filled(Graphics.GameEndXamlFile, G.Hokej.GameEnd.FillOverlay).Field("Title"));
        }

        [Fact]
        public void Hockey_BreakPagesListTheScorersWithTheirTimes()
        {
            TestProgram.Start(6, 1, Shown.Game(Shown.Goal(1, true, 12) + Shown.Goal(2, false, 22, "00:05:00")));

            // One home goal and one away goal fit on a single page. Names and times come back as
            // separate CR LF–terminated texts per side, in the order the out parameters are
            // declared.
            Assert.Equal(1, G.Hokej.GameBreak.GetGoalerListPageCount());
            G.Hokej.GameBreak.GetGoalerListPageTexts(1, out var homePlayers, out var awayPlayers, out var homeTime, out var awayTime);
            Assert.Equal("Jan Střelec\r\n", homePlayers);
            Assert.Equal("7:30\r\n", homeTime);
            Assert.Equal("Jan Obránce\r\n", awayPlayers);
            Assert.Equal("15:00\r\n", awayTime);
        }

        [Fact]
        public void Hockey_LineUpByPositionAndTimeout()
        {
            TestProgram.Start(6, 1, Shown.Game());

            // The flag false fills the away side, so the expected team, goalkeeper and defender
            // come from the away players.
            var lineUp = Shown.Filled(Graphics.OnBoardListXamlFile, k => G.Hokej.LineUp.FillOverlay(k, false));
            Assert.Equal("Hostující tým", lineUp.Field("Text2"));
            Assert.Equal("Jan Hostující", lineUp.Field("GoalkeeperName1"));
            Assert.Equal("5", lineUp.Field("DefenderNumber1"));
            var timeout = Shown.Filled(Graphics.TimeoutXamlFile, k => G.Hokej.Timeout.FillOverlay(k, false));
            Assert.Equal("Timeout: hosté", timeout.Field("Title"));
            Assert.Equal("Hostující tým", timeout.Field("TeamName"));
        }

        [Fact]
        public void Hockey_ScoreboardTakesTheTeamColours()
        {
            TestProgram.Start(6, 1, Shown.Game());

            // The colour images are matched by suffix: HT for the home team image and AT for the
            // away team image.
            G.Hokej.Score.FillTeamColors(Graphics.ScoreTemplateGuid.Value);

            Assert.EndsWith("HT_cervena.png", Shown.Input(Graphics.ScoreTemplateGuid.Value).Field("HTimage"));
            Assert.EndsWith("AT_modra.png", Shown.Input(Graphics.ScoreTemplateGuid.Value).Field("ATimage"));
        }

        // ---------------------------------------------------------------- futsal
        [Fact]
        public void Futsal_StartBreakAndEndNameTheMatchAndTheScore()
        {
            // The start page expects an empty home score, while the break and end pages expect the
            // manual 4:2. Only the start ignores the score.
            TestProgram.Start(10, 1, Shown.Game());
            Score(4, 2);

            var start = Shown.Filled(Graphics.GameStartXamlFile, G.Futsal.GameStart.FillOverlay);
            Assert.Equal("Start of the match", start.Field("Title"));
            // Empty rather than "0", so the start page leaves the score field blank instead of
            // writing the current score.
            Assert.Equal("", start.Field("HomeScore"));
            var pause = Shown.Filled(Graphics.GameBreakXamlFile, G.Futsal.GameBreak.FillOverlay);
            Assert.Equal("Break", pause.Field("Title"));
            Assert.Equal("4", pause.Field("HomeScore"));
            var end = Shown.Filled(Graphics.GameEndXamlFile, G.Futsal.GameEnd.FillOverlay);
            Assert.Equal("End of the game", end.Field("Title"));
            Assert.Equal("2", end.Field("AwayScore"));
        }

        [Fact]
        public void Futsal_AnimatedBreakNamesTheHalfAndFoulsCountThem()
        {
            // The animated templates come in through `animated: true`. Phase 0 sets the half that
            // the break text names, and the foul count is set directly on the manual score before
            // the fouls fill.
            TestProgram.Start(10, 1, Shown.Game(), animated: true);
            Phase(0);
            Program.ManualScore.FaulHome = 3;

            var pause = Shown.Filled(Graphics.GameBreakXamlFile, G.Futsal.GameBreak.FillOverlay);
            Assert.Equal("Po 1. POLOČASU", pause.Field("MiddleTextLow1.Text"));
            Assert.Equal("3", Shown.Filled(Graphics.FutsalFoulsXamlFile, G.Futsal.Fouls.FillOverlay).Field("FoulsHome.Text"));
        }

        [Fact]
        public void Futsal_GoalTitleAndBreakPagesNameTheScorer()
        {
            TestProgram.Start(10, 1, Shown.Game(Shown.Goal(1, true, 12)));
            Guid key = Guid.Empty;
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => key = e.Key;

            Program.OverlayGraphics.ShowGoalOverlay(Program.GoalList.GetData()[0]);

            var goal = Shown.Input(key);
            Assert.Equal("Jan Střelec", goal.Field("ShooterName"));
            Assert.Equal("7:30", goal.Field("GameTime"));
            // The futsal break lists use three outputs (home names, away names, times), not
            // separate times per side.
            G.Futsal.GameBreak.GetGoalerListPageTexts(1, out var home, out var away, out var time);
            Assert.Equal("Jan Střelec\r\n", home);
            // A side with no goals still gets one line ending, so the away text stays line-aligned
            // with the home one. Its time is padded with a leading space to " 7:30".
            Assert.Equal("\r\n", away);
            Assert.Equal(" 7:30\r\n", time);
        }

        [Fact]
        public void Futsal_LineUpListsThePlayersOneALine()
        {
            TestProgram.Start(10, 1, Shown.Game());

            var lineUp = Shown.Filled(Graphics.OnBoardListXamlFile, G.Futsal.LineUp.FillOverlayHome);

            Assert.Equal("DOM", lineUp.Field("TeamTitleShort"));
            Assert.Equal(" 1 Jan Brankář\n 9 Jan Střelec\n", lineUp.Field("OnBoardListLeft")); // XML reads CR LF as LF
            Assert.Equal("Coach: Jan Trenér", lineUp.Field("Trainer"));
        }

        // ---------------------------------------------------------------- basketball
        [Fact]
        public void Basketball_StartBreakAndEndNameTheMatchAndTheScore()
        {
            // The round and the competition name are expected in the order "12. kolo Testovací
            // liga", which differs from football's layout.
            TestProgram.Start(3, 1, Shown.Game(), @"Round=""12""");
            Score(80, 78);
            Program.TransmisionSettings.AwayTeam.NameFirstLine = "Hostující"; // as the team's screen splits it
            Program.TransmisionSettings.AwayTeam.NameSecondLine = "tým";

            var start = Shown.Filled(Graphics.GameStartXamlFile, G.Basketbal.GameStart.FillOverlay);
            Assert.Equal("Začátek přenosu", start.Field("BreakType"));
            Assert.Equal("12. kolo Testovací liga", start.Field("Competition"));
            // These overloads take a flag. False is passed here for the break and end pages, while
            // the statistics test below passes true for the end page.
            var pause = Shown.Filled(Graphics.GameBreakXamlFile, k => G.Basketbal.GameBreak.FillOverlay(k, false));
            Assert.Equal("Přestávka", pause.Field("BreakType"));
            Assert.Equal("80", pause.Field("ScoreHome"));
            Assert.Equal("tým", pause.Field("AwayName2"));
            Assert.Equal("Konec utkání", Shown.Filled(Graphics.GameEndXamlFile, k => G.Basketbal.GameEnd.FillOverlay(k, false)).Field("BreakType"));
        }

        [Fact]
        public void Basketball_HashtagsArriveWholeTypedOrAlreadyEncoded()
        {
            // The hashtag comes from the extra attributes and is expected unchanged in the
            // animated start template.
            TestProgram.Start(3, 121, Shown.Game(), @"Hashtag=""#EuroCupWomen""", animated: true);
            Assert.Equal("#EuroCupWomen", Shown.Filled(Graphics.GameStartXamlFile, G.Basketbal.GameStart.FillOverlay).Field("Hashtag.Text"));

            // Starting again replaces the whole program state with league 1377. Its break hashtag
            // and quarter title are expected from the configuration rather than from settings set
            // in the test.
            TestProgram.Start(3, 1377, Shown.Game());
            Phase(1);
            var pause = Shown.Filled(Graphics.GameBreakXamlFile, k => G.Basketbal.GameBreak.FillOverlay(k, false));
            Assert.Equal("ICE IN THE VEINS #ENBLeague", pause.Field("HASHTAG.Text"));
            Assert.Equal("END OF 2ND QUARTER", pause.Field("TITTLE.Text"));
        }

        [Fact]
        public void Basketball_LineUpListsThePlayersAndClearsTheRestOfTheRows()
        {
            TestProgram.Start(3, 1, Shown.Game());

            // The flag true fills the home side, expected as "SESTAVA DOMÁCÍ".
            var lineUp = Shown.Filled(Graphics.OnBoardListXamlFile, k => G.Basketbal.LineUp.FillOverlay(k, true));

            Assert.Equal("SESTAVA DOMÁCÍ", lineUp.Field("LineupLabel.Text"));
            Assert.Equal("Jan Brankář", lineUp.Field("Player1"));
            Assert.Equal("9", lineUp.Field("PlayerNumber2"));
            // The default home team has two players, so the third row is expected to be cleared to
            // an empty string rather than left with template text.
            Assert.Equal("", lineUp.Field("Player3"));
            Assert.Equal("Jan Trenér", lineUp.Field("Trainer"));
        }

        /// <summary>
        /// Flips the deleted flag in a player's markup. The input must contain exactly
        /// `Deleted="false"`, otherwise it comes back unchanged.
        /// </summary>
        static string Deleted(string player) => player.Replace(@"Deleted=""false""", @"Deleted=""true""");

        [Fact]
        public void Basketball_League5LineUpListsNeitherDeletedPlayersNorTrainers()
        {
            // The home list puts a deleted coach before the default players and a deleted player
            // after them. The away list adds a coach, so both filters (deleted and trainer) are
            // checked on both sides.
            TestProgram.Start(3, 5, Shown.Game(home: Deleted(TestProgram.Player(15, 0, "Bývalý", 4)) + Shown.Home + Deleted(TestProgram.Player(14, 4, "Smazaný")),
                away: Shown.Away + TestProgram.Player(23, 0, "Kouč", 4)));

            var lineUp = Shown.Filled(Graphics.OnBoardListXamlFile, k => G.Basketbal.LineUp.FillOverlay(k, true));

            // Only last names are expected, upper-cased. Rows 1 and 2 hold the two remaining
            // players and row 3 is blank, so neither the deleted entries nor the coach took a row.
            Assert.Equal(new[] { "BRANKÁŘ", "STŘELEC", "" }, new[] { 1, 2, 3 }.Select(i => lineUp.Field("PHlastname" + i + ".Text")));
            Assert.Equal("TRENÉR", lineUp.Field("CoachHomeName.Text"));
            Assert.Equal(new[] { "HOSTUJÍCÍ", "OBRÁNCE", "" }, new[] { 1, 2, 3 }.Select(i => lineUp.Field("PAlastname" + i + ".Text")));
            Assert.Equal("KOUČ", lineUp.Field("CoachHomeName1.Text"));
        }

        [Fact]
        public void Basketball_LineUpAndStatisticsWithoutTheImportsDataSaySo()
        {
            TestProgram.Start(3, 1, Shown.Game());
            var key = Display.LoadXaml(Graphics.OnBoardListXamlFile);

            // With the feed import type set, the lineup fill is expected to raise one message,
            // counted and closed by Ui.CloseMessages.
            Program.ImportController.SetNewImportType(ImportSystemType.MelbeVioBasket, false); // the feed has sent no teams yet
            Assert.Equal(1, Ui.CloseMessages(() => G.Basketbal.LineUp.FillOverlay(key, true)));
            Program.ImportController.SetNewImportType(ImportSystemType.None, true); // no web statistics read yet
            // Two fills under the web statistics import, with no data read yet, are expected to
            // raise two messages in total, one for each filler call.
            Assert.Equal(2, Ui.CloseMessages(() => { G.Basketbal.LineUp.FillOverlay(key, false); G.Basketbal.GameEnd.FillOverlay(key, true); }));
        }

        [Fact]
        public void Basketball_StartingLineUpNamesAPlayerWithoutFirstNameByTheLastName()
        {
            // The starter's first name is emptied. The starting lineup is then expected to show
            // only the upper-cased last name, with no leading space or initial.
            TestProgram.Start(3, 1, Shown.Game(home: StartingGrid(TestProgram.Player(12, 9, "Střelec")).Replace(@"FirstName=""Jan""", @"FirstName=""""")));

            Assert.Equal("STŘELEC", Shown.Filled(Graphics.StartLineUpXamlFile, k => G.Basketbal.StartLineUp.FillOverlay(k, true)).Field("Player1"));
        }

        [Fact]
        public void Basketball_StartingLineUpNamesTheStarters()
        {
            // Only the field player is a starter, and the goalkeeper is not. So the second row is
            // expected to be empty, and the starter is shown as last name plus initial, "STŘELEC
            // J.".
            TestProgram.Start(3, 1, Shown.Game(home: StartingGrid(TestProgram.Player(12, 9, "Střelec")) + TestProgram.Player(11, 1, "Brankář", 1)), animated: true);

            var starting = Shown.Filled(Graphics.StartLineUpXamlFile, k => G.Basketbal.StartLineUp.FillOverlay(k, true));

            Assert.Equal(Program.TransmisionSettings.HomeTeam.GetNameFromTwoLines(), starting.Field("TeamName.Text"));
            Assert.Equal("STŘELEC J.", starting.Field("player1.Text"));
            // Empty because the non-starting goalkeeper is not listed.
            Assert.Equal("", starting.Field("player2.Text"));
        }

        [Fact]
        public void Basketball_RefereesTitleNamesAllThree()
        {
            TestProgram.Start(3, 4, Shown.Game(), @"Referee1=""Petr Novák"" Referee2=""Jan Svoboda"" Referee3=""Karel Dvořák""");

            var referees = Shown.Filled(Graphics.RefereeXamlFile, G.Basketbal.Referee.FillOverlay);

            Assert.Equal("PETR NOVÁK", referees.Field("Referee1.Text"));
            Assert.Equal("KAREL DVOŘÁK", referees.Field("Referee3.Text"));
        }

        /// <summary>
        /// Builds a feed, loads the sample messages from a stubs folder five levels above the test
        /// binary's directory, and waits for them. The caller owns the returned feed and disposes
        /// it with `using`.
        /// </summary>
        static MelbeVioTests.Feed SampleFeed()
        {
            var feed = new MelbeVioTests.Feed();
            feed.Connect();
            // The path depends on how deep the build output sits below the repository, and a
            // different depth makes this read fail.
            feed.Send(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/MelbeVioFeed/sample-feed.jsonl")));
            // Waits until five ReceivedMessage events have been recorded, so the statistics below
            // read a feed that has seen all five messages. A false wait fails the test here.
            Assert.True(feed.Wait(() => feed.Of<ReceivedMessageEventArgs>("ReceivedMessage").Count == 5));
            return feed;
        }

        [Fact]
        public void Basketball_MelbeVioStatisticsShowALineInTheScoreboardAndTheTable()
        {
            TestProgram.Start(3, 1, Shown.Game());
            // The feed stays open for the whole block because the statistics read its data while
            // the assertions run.
            using (SampleFeed())
            {
                G.Basketbal.AltavelStatistic.ShowStatsMelbeVio(Reader.TeamData.GetPersonRow(1, 1), 0, true);
                var score = Shown.Input(Graphics.ScoreTemplateGuid.Value);
                Assert.Equal("Novák J.", score.Field("StatisticName"));
                // Each shooting figure is made/attempted with a whole percentage, e.g. 1 of 3 is
                // 33.3%, shown as 33%.
                Assert.Equal("2B 3/6 (50%)     3B 1/3 (33%)", score.Field("StatisticData"));
                Assert.EndsWith(@"\Graphics\Basketbal\StatisticBackground.png", score.Field("StatisticBackground"));

                // A null person with code 6 is expected to show the team table. The returned key
                // opens the GameBreakStats template.
                var table = Shown.Input(G.Basketbal.AltavelStatistic.ShowStatsMelbeVio(null, 6, true).Value);
                Assert.Equal("GameBreakStats.xaml", (string)table.Attribute("title"));
                Assert.Equal("6/11 (55%)", table.Field("Points2H"));
                Assert.Equal("6/9 (67%)", table.Field("Points2A"));
                Assert.Equal("18:15", table.Field("Score"));
                // The table's overlay number is expected to equal Shown.Overlay(3).
                Assert.Equal((string)table.Attribute("number"), Shown.Overlay(3));
            }
        }

        [Fact]
        public void Basketball_AnimatedStatisticsLineTakesTheTitleTemplate()
        {
            TestProgram.Start(3, 5, Shown.Game(), animated: true);
            using (SampleFeed())
            {
                // In the animated league 5 setup, code 7 for a person is expected to go to the
                // title template and read as a personal-foul line.
                var line = Shown.Input(G.Basketbal.AltavelStatistic.ShowStatsMelbeVio(Reader.TeamData.GetPersonRow(1, 1), 7, true).Value);

                Assert.Equal("title.gtzip", (string)line.Attribute("title"));
                Assert.Equal("Novák J.", line.Field("StatisticName.Text"));
                Assert.Equal("2. osobní chyba", line.Field("StatisticData.Text"));
            }
        }

        [Fact]
        public void Basketball_AnimatedStatisticsTableTakesEachKindOfRebound()
        {
            TestProgram.Start(3, 1, Shown.Game(), animated: true);
            using (SampleFeed())
            {
                // 6/11 is 54.5% and 6/9 is 66.7%, and the non-animated test above expects them
                // rounded to 55% and 67%.
                var table = Shown.Input(G.Basketbal.AltavelStatistic.ShowStatsMelbeVio(null, 6, true).Value);

                Assert.Equal("0", table.Field("UdoskokyH.Text")); // offensive
                Assert.Equal("1", table.Field("OdoskokyH.Text")); // defensive
            }
        }

        [Fact]
        public void Basketball_AltavelWebStatisticsFillTheEndOfTheMatch()
        {
            TestProgram.Start(3, 1, Shown.Game());
            Score(80, 78);
            // Selects the web statistics import before the data is read, so
            // GetLastAltavelWebStatsData below has a source to fill.
            Program.ImportController.SetNewImportType(ImportSystemType.None, true);
            // Home shooting of 10 made from 20 with 50% gives the expected "10/20 (50%)". Steals 7
            // and away offensive rebounds 9 map to ZiskH and UdoskokA.
            var row = new DataRow { Home = new Team { TwoPointsMade = 10, TwoPointsAttempted = 20, TwoPointsPercentage = 50, Steals = 7 }, Away = new Team { ReboundsOffensive = 9 } };
            var xml = new StringWriter();
            new XmlSerializer(typeof(DataRow)).Serialize(xml, row);
            using (var service = new LocalHttp(xml.ToString()))
            {
                // The client URL points at the local service, with the {VideoId} placeholder kept
                // for the import to fill in.
                BRIRIVEL.Encoder.Produkce.Classes.Settings.WcfDataService.AltavelLiveStatsWebClient = service.Url + "Altavel?VideoId={VideoId}";
                Program.ImportController.ReadAltavelLiveStatWebAsync();
                // Pumps the UI until the asynchronous read has stored data, and fails if it never
                // does. The service is disposed only after that.
                Assert.True(Ui.Pump(() => Program.ImportController.GetLastAltavelWebStatsData() != null));
            }

            // The flag true uses the imported web statistics, so the fill goes into the dedicated
            // end-statistics template.
            var end = Shown.Filled(Graphics.GameEndAltavelStatsXamlFile, k => G.Basketbal.GameEnd.FillOverlay(k, true));

            Assert.Equal("Konec utkání", end.Field("BreakType"));
            Assert.Equal("10/20 (50%)", end.Field("Points2H"));
            Assert.Equal("7", end.Field("ZiskH"));
            Assert.Equal("9", end.Field("UdoskokA"));
            Assert.Equal("80", end.Field("ScoreHome"));
        }

        [Fact]
        public void Basketball_KnblLogoSwitchesBetweenTheTwoLogosInTheScoreboard()
        {
            TestProgram.Start(3, 4, Shown.Game());
            // Creates empty logo files in the Logo folder under the application folder. This needs
            // that folder to exist, otherwise WriteAllBytes throws.
            foreach (var file in new[] { "knbl1.png", "knbl2.png" })
                File.WriteAllBytes(Path.Combine(Application.StartupPath, "Logo", file), new byte[0]);
            // The logo paths are relative to the application folder. The expected values below are
            // built by prefixing it.
            var logo = new BasketbalKnblAnimatedLogo { FirstLogo = @"\Logo\knbl1.png", SecondLogo = @"\Logo\knbl2.png", TemplateObject = "LeagueLogo.Source" };

            logo.ConfigureUsage();
            // The first switch moves to the second logo and the next one goes back to the first,
            // so two calls check both directions.
            logo.SwitchLogo();
            Assert.Equal(Application.StartupPath + @"\Logo\knbl2.png", Shown.Input(Graphics.ScoreTemplateGuid.Value).Field("LeagueLogo.Source"));
            logo.SwitchLogo();
            Assert.Equal(Application.StartupPath + @"\Logo\knbl1.png", Shown.Input(Graphics.ScoreTemplateGuid.Value).Field("LeagueLogo.Source"));
        }

        // ---------------------------------------------------------------- volleyball
        [Fact]
        public void Volleyball_BreakListsTheSetsWithTheWinnersInYellow()
        {
            TestProgram.Start(5, 1, Shown.Game());
            // Two finished sets give one winner per side: 25:20 for home in set 1 and 18:25 for
            // away in set 2.
            Program.ManualScore.FinishedSets.Add(new Set { Home = 25, Away = 20 });
            Program.ManualScore.FinishedSets.Add(new Set { Home = 18, Away = 25 });

            var pause = Shown.Filled(Graphics.GameBreakXamlFile, G.Volejbal.GameBreak.FillOverlay);

            Assert.Equal("25", pause.Field("H1.Text"));
            Assert.Equal("18", pause.Field("H2.Text"));
            // The set winner's score is coloured yellow, so home's 25 in set 1 and away's 25 in
            // set 2 are yellow.
            Assert.Equal("#ffff00", (string)pause.Elements("text").Single(t => (string)t.Attribute("name") == "H1.Text").Attribute("colour"));
            Assert.Equal("#ffff00", (string)pause.Elements("text").Single(t => (string)t.Attribute("name") == "A2.Text").Attribute("colour"));
            // The loser's text carries no colour attribute at all, rather than another colour.
            Assert.Null(pause.Elements("text").Single(t => (string)t.Attribute("name") == "A1.Text").Attribute("colour"));
        }

        [Fact]
        public void Volleyball_LineUpListsThePlayersOneALine()
        {
            TestProgram.Start(5, 1, Shown.Game());

            var lineUp = Shown.Filled(Graphics.OnBoardListXamlFile, k => G.Volejbal.LineUp.FillOverlay(k, true));

            Assert.Equal("9 Jan Střelec\n", lineUp.Field("OffBoardList")); // XML reads CR LF as LF
            Assert.Equal("Jan Trenér", lineUp.Field("Trainer"));
        }

        // ---------------------------------------------------------------- beach handball
        [Fact]
        public void BeachHandball_StartBreakAndTimeoutNameTheTeams()
        {
            TestProgram.Start(59, 1, Shown.Game());
            Score(12, 10);

            Assert.Equal("Hostující tým", Shown.Filled(Graphics.GameStartXamlFile, G.PlazovaHazena.GameStart.FillOverlay).Field("TeamAway.Text"));
            Assert.Equal("12", Shown.Filled(Graphics.GameBreakXamlFile, G.PlazovaHazena.GameBreak.FillOverlay).Field("ScoreHome.Text"));
            Assert.Equal("Domácí tým", Shown.Filled(Graphics.TimeoutXamlFile, k => G.PlazovaHazena.Timeout.FillOverlay(k, true)).Field("TeamName.Text"));
        }

        [Fact]
        public void BeachHandball_EndShowsTheSetsAndTheShootOutCountingTwoPointGoalsTwice()
        {
            // One successful home shootout marked as two points is the only shootout. The end page
            // is expected to count it as 2 for home and 0 for away.
            TestProgram.Start(59, 1, Shown.Game(more: @"<Shootouts><Shootout Id=""1"" GameTime=""00:00:00"" PhaseId=""3"" IsHomeTeam=""true"" Created=""2026-12-11T19:00:00"" Deleted=""false"" ExecutorId=""12"" Success=""true"" TwoPoints=""true"" /></Shootouts>"));
            Score(16, 14);
            Program.ManualScore.FinishedSets.Add(new Set { Home = 18, Away = 20 });
            // With a running score of 16:14 and one finished set of 18:20, phase index 1 is
            // expected to put the finished away 20 in set 2's column and the running home 16 in
            // set 3's.
            Phase(1);

            var end = Shown.Filled(Graphics.GameEndXamlFile, G.PlazovaHazena.GameEnd.FillOverlay);
            Assert.Equal("20", end.Field("ScoreAwaySet2.Text"));
            Assert.Equal("16", end.Field("ScoreHomeSet3.Text"));

            // Adding the running set as finished and moving to phase index 2 shifts the layout.
            // Set 1 and set 2 then hold the two finished sets and set 3 the shootout.
            Program.ManualScore.FinishedSets.Add(new Set { Home = 16, Away = 14 });
            Phase(2);
            end = Shown.Filled(Graphics.GameEndXamlFile, G.PlazovaHazena.GameEnd.FillOverlay);
            Assert.Equal("18", end.Field("ScoreHomeSet1.Text"));
            Assert.Equal("14", end.Field("ScoreAwaySet2.Text"));
            // The single two-point shootout goal adds 2 for home, and no away attempt gives 0.
            Assert.Equal("2", end.Field("ScoreHomeSet3.Text"));
            Assert.Equal("0", end.Field("ScoreAwaySet3.Text"));
        }

        // ---------------------------------------------------------------- rugby
        [Fact]
        public void Rugby_StartAndBreakNameTheEventAndTheBreak()
        {
            // The event name and break title are set on the settings after Start, so the fillers
            // read these values instead of the configured ones.
            TestProgram.Start(20, 1, Shown.Game());
            Graphics.EventName = "Rugby Europe Trophy";
            Graphics.BreakTitle = "HALF TIME";

            var start = Shown.Filled(Graphics.GameStartXamlFile, G.Rugby.GameStart.FillOverlay);
            Assert.Equal("Rugby Europe Trophy", start.Field("EventName.Text"));
            var pause = Shown.Filled(Graphics.GameBreakXamlFile, G.Rugby.GameBreak.FillOverlay);
            Assert.Equal("DOMÁCÍ TÝM", pause.Field("TeamHome.Text"));
            Assert.Equal("HALF TIME", pause.Field("BreakTitle.Text"));
        }
    }
}
