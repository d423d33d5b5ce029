/*
 * Starts the program for sport 1 with a game file that holds two rosters, one goal and one
 * penalty. It then checks the static Program settings, the team rosters and the event lists it
 * filled, and that the scoreboard input reached vMix. The goal and the penalty refer to players by
 * Id, so the test also checks that these resolve to the very Player objects held in the rosters.
 */
using System.Linq;
using BRIRIVEL.Encoder.Produkce;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIRIVEL.Tests
{
    /// <summary>
    /// Tests that touch Program's static state share one xUnit collection, and xUnit runs a
    /// collection one test at a time.
    /// </summary>
    [Collection("Program")]
    public class ProgramStartTests
    {
        [Fact]
        public void Start_ConfiguresTheSportLoadsTheGameFileAndTheScoreboardIntoVmix()
        {
            // ShooterId 12 and PlayerId 22 are the second players of the home and away rosters,
            // which the Assert.Same checks below rely on.
            var game = TestProgram.Players(
                    TestProgram.Player(11, 1, "Brankář", 1) + TestProgram.Player(12, 9, "Střelec"),
                    TestProgram.Player(21, 1, "Hostující", 1) + TestProgram.Player(22, 5, "Obránce"))
                + @"<Goals><Goal Id=""1"" GameTime=""00:12:30"" PhaseId=""1"" IsHomeTeam=""true"" Created=""2026-12-11T18:12:30"" Deleted=""false"" ShooterId=""12"" /></Goals>"
                + @"<Penalties><Penalty Id=""1"" GameTime=""00:20:00"" PhaseId=""1"" IsHomeTeam=""false"" Created=""2026-12-11T18:20:00"" Deleted=""false"" PlayerId=""22"" PenaltyTypeId=""0"" CardTypeId=""1"" Canceled=""false"" /></Penalties>"
                + "<Alternations /><Shootouts />";

            TestProgram.Start(1, 1312, game, @"Starting=""2026-12-11T18:00:00"" CityVenue=""Děčín""");

            Assert.True(Program.GameSettings.HasShootOuts);
            Assert.Equal(@"\Graphics\Fotbal\N-Divize\Score.xaml", Program.GraphicSettings.ScoreXamlFile);
            Assert.False(Program.IsGtZipTemplate);
            Assert.Equal(new[] { "Brankář", "Střelec" }, Program.TransmisionSettings.HomeTeam.Players.Select(p => p.LastName));
            // The game file gives no team name, and the home team's first line is expected to be
            // "Domácí tým".
            Assert.Equal("Domácí tým", Program.TransmisionSettings.HomeTeam.NameFirstLine);
            Assert.Same(Program.TransmisionSettings.HomeTeam.Players[1], Assert.Single(Program.GoalList.GetData()).Shooter);
            Assert.Same(Program.TransmisionSettings.AwayTeam.Players[1], Assert.Single(Program.PenaltyList.GetData()).Player);
            Assert.Empty(Program.AlternationList.GetData());

            // The scoreboard input is picked out of vMix's XML state by its title, and its key
            // must equal the template GUID from the graphic settings.
            var scoreboard = VmixStandIn.State().Element("inputs").Elements("input").Single(i => (string)i.Attribute("title") == "Score.xaml");
            Assert.Equal(Program.GraphicSettings.ScoreTemplateGuid.ToString(), (string)scoreboard.Attribute("key"));
        }
    }
}
