using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;
using BRIRIVEL.Encoder.Produkce.Classes.vMix;
using Xunit;

namespace BRIRIVEL.Tests
{
    /// <summary>The graphics as the vMix stand-in holds them: inputs with their texts and images, and the overlay channels.</summary>
    public static class Shown
    {
        /// <summary>
        /// Single throws when no input carries the key or when more than one does, so a test fails
        /// on a missing or duplicated input.
        /// </summary>
        public static XElement Input(Guid key) => VmixStandIn.State().Element("inputs").Elements("input").Single(i => (Guid)i.Attribute("key") == key);

        /// <summary>
        /// Reads the text of the one child element whose name attribute matches. A missing field
        /// throws with the whole input's XML in the message, and two fields of the same name make
        /// SingleOrDefault throw.
        /// </summary>
        public static string Field(this XElement input, string name) => (string)input.Elements().SingleOrDefault(e => (string)e.Attribute("name") == name) ?? throw new Exception(name + " not in " + input);

        /// <summary>Loads a template into vMix, fills it and returns the stand-in's input.</summary>
        public static XElement Filled(string file, Action<Guid> fill)
        {
            var key = Display.LoadXaml(file);
            fill(key);
            return Input(key);
        }

        /// <summary>
        /// An overlay element's text is the number of the input shown on that channel; the tests
        /// read an empty string once the channel is cleared.
        /// </summary>
        public static string Overlay(int number) => (string)VmixStandIn.State().Element("overlays").Elements().Single(o => (int)o.Attribute("number") == number);

        /// <summary>
        /// Player takes id, number, last name and type: ids 11, 12 and 13 wear numbers 1, 9 and 0.
        /// Actions refer to players by id, so a shooter of 12 shows number 9.
        /// </summary>
        public static readonly string Home = TestProgram.Player(11, 1, "Brankář", 1) + TestProgram.Player(12, 9, "Střelec") + TestProgram.Player(13, 0, "Trenér", 4);
        /// <summary>
        /// Away players 21 and 22 wear numbers 1 and 5; the alternation test expects incoming
        /// player 21 to show as number 1.
        /// </summary>
        public static readonly string Away = TestProgram.Player(21, 1, "Hostující", 1) + TestProgram.Player(22, 5, "Obránce", 2);

        /// <summary>A game file: home goalkeeper, scorer and trainer, away goalkeeper and defender (or the given players), with the given actions.</summary>
        public static string Game(string goals = "", string penalties = "", string more = "", string home = null, string away = null) =>
            TestProgram.Players(home ?? Home, away ?? Away) + "<Goals>" + goals + "</Goals><Penalties>" + penalties + "</Penalties>" + more;

        /// <summary>
        /// The shooter is a player id, and the default game time of 00:12:30 is asserted to show as
        /// 13' in the goal template.
        /// </summary>
        public static string Goal(int id, bool home, int shooter, string time = "00:12:30") =>
            $@"<Goal Id=""{id}"" GameTime=""{time}"" PhaseId=""1"" IsHomeTeam=""{home}"" Created=""2026-12-11T18:12:30"" Deleted=""false"" ShooterId=""{shooter}"" />";

        /// <summary>
        /// Type and card are passed as raw ids. The tests expect card 1 to give the yellow-card
        /// image, card 3 the red-card image, and type 2 a 2+2 penalty text.
        /// </summary>
        public static string Penalty(bool home, int player, int type, int card, string time = "00:20:00") =>
            $@"<Penalty Id=""1"" GameTime=""{time}"" PhaseId=""1"" IsHomeTeam=""{home}"" Created=""2026-12-11T18:20:00"" Deleted=""false"" PlayerId=""{player}"" PenaltyTypeId=""{type}"" CardTypeId=""{card}"" Canceled=""false"" />";
    }

    /// <summary>OverlayGraphics' goal, penalty and substitution overlays, and vMix's low-level calls (Display, Dal).</summary>
    [Collection("Program")]
    public class GraphicsTests
    {
        [Fact]
        public void ShowGoalOverlay_FillsTheCommonTemplateShowsItOnChannel3AndRaisesTheChange()
        {
            TestProgram.Start(1, 1312, Shown.Game(Shown.Goal(1, true, 12)));
            var changes = new List<OverlayGraphicsEventArgs>();
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => changes.Add(e);

            // Showing the same goal twice must reuse the loaded Goal.xaml input rather than load a
            // second one, which the single-input assertion checks; the second change event is the
            // one inspected.
            Program.OverlayGraphics.ShowGoalOverlay(Program.GoalList.GetData()[0]);
            Program.OverlayGraphics.ShowGoalOverlay(Program.GoalList.GetData()[0]);

            Assert.Single(VmixStandIn.State().Element("inputs").Elements(), i => (string)i.Attribute("title") == "Goal.xaml");
            var change = changes[1];
            Assert.Equal("Goal", change.Name);
            var goal = Shown.Input(change.Key);
            Assert.Equal("Goal.xaml", (string)goal.Attribute("title"));
            Assert.Equal("Jan Střelec", goal.Field("PlayerName"));
            Assert.Equal("DOM", goal.Field("TeamShortcut"));
            // 12:30 of game time falls in the thirteenth minute, hence 13'.
            Assert.Equal("13'", goal.Field("Time"));
            // Channel 3's overlay holds the input's number, which ties the shown graphic to this
            // input.
            Assert.Equal((string)goal.Attribute("number"), Shown.Overlay(3));
            // Hiding by key and channel clears channel 3 to an empty value.
            Display.HideXaml(change.Key, 3);
            Assert.Equal("", Shown.Overlay(3));
        }

        [Fact]
        public void ShowGoalAndPenaltyOverlay_UseTheTeamsOwnTemplateWhereTheLeagueHasOne()
        {
            // Here the goal is by away player 22 and the penalty by home player 12 with type 2 and
            // card 1. Each overlay is expected to use its own team's gtzip title, with field names
            // ending in .Text.
            TestProgram.Start(2, 1347, Shown.Game(Shown.Goal(1, false, 22), Shown.Penalty(true, 12, 2, 1)));
            var keys = new List<Guid>();
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => keys.Add(e.Key);

            Program.OverlayGraphics.ShowGoalOverlay(Program.GoalList.GetData()[0]);
            Program.OverlayGraphics.ShowPenaltyOverlay(Program.PenaltyList.GetData()[0]);

            // keys[0] comes from the goal and keys[1] from the penalty, because the change events
            // arrive in call order.
            var goal = Shown.Input(keys[0]);
            Assert.Equal("TitleAway.gtzip", (string)goal.Attribute("title"));
            Assert.Equal("Jan Obránce", goal.Field("PlayerName.Text"));
            Assert.Equal("GOAL", goal.Field("Info.Text"));
            var penalty = Shown.Input(keys[1]);
            Assert.Equal("TitleHome.gtzip", (string)penalty.Attribute("title"));
            Assert.Equal("9", penalty.Field("PlayerNumber.Text"));
            Assert.Equal("2+2 MIN, YELLOW CARD", penalty.Field("Info.Text"));
            // Card 1 fills the Card.Source field with the configured yellow-card image path.
            Assert.Equal(Program.GraphicSettings.YellowCardImage, penalty.Field("Card.Source"));
        }

        [Fact]
        public void ShowPenaltyOverlay_FillsTheCardAndThePlayer()
        {
            TestProgram.Start(1, 1312, Shown.Game(penalties: Shown.Penalty(false, 22, 0, 3)));
            Guid key = Guid.Empty;
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => key = e.Key;

            Program.OverlayGraphics.ShowPenaltyOverlay(Program.PenaltyList.GetData()[0]);

            var penalty = Shown.Input(key);
            Assert.Equal("Penalty.xaml", (string)penalty.Attribute("title"));
            // Card 3 selects the red-card image; the penalty's 00:20:00 shows as 21', the minute
            // then running.
            Assert.Equal(Program.GraphicSettings.RedCardImage, penalty.Field("CardImage"));
            Assert.Equal("Jan Obránce", penalty.Field("PlayerName"));
            Assert.Equal("HOS", penalty.Field("TeamShortcut"));
            Assert.Equal("21'", penalty.Field("Time"));
            Assert.Equal((string)penalty.Attribute("number"), Shown.Overlay(3));
        }

        [Fact]
        public void ShowPenaltyOverlay_InFutsalTakesTheRedCardTemplateOfTheAwayTeam()
        {
            // With animated graphics allowed, the away red card is expected to load the
            // redcard.gtzip template instead of Penalty.xaml.
            TestProgram.Start(10, 1, Shown.Game(penalties: Shown.Penalty(false, 22, 0, 3)), animated: true);
            Guid key = Guid.Empty;
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => key = e.Key;

            Program.OverlayGraphics.ShowPenaltyOverlay(Program.PenaltyList.GetData()[0]);

            var penalty = Shown.Input(key);
            Assert.Equal("redcard.gtzip", (string)penalty.Attribute("title"));
            Assert.Equal("Jan Obránce", penalty.Field("PlayerName.Text"));
        }

        [Fact]
        public void ShowPenaltyOverlay_InFloorballFillsThePenaltyTextItself()
        {
            // With type 2 and card 0, the penalty text is built from the type, the player's name
            // is upper-cased, and the time keeps minutes and seconds as 20:00.
            TestProgram.Start(4, 1, Shown.Game(penalties: Shown.Penalty(true, 12, 2, 0)));
            Guid key = Guid.Empty;
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => key = e.Key;

            Program.OverlayGraphics.ShowPenaltyOverlay(Program.PenaltyList.GetData()[0]);

            var penalty = Shown.Input(key);
            Assert.Equal("Penalty.xaml", (string)penalty.Attribute("title"));
            Assert.Equal("JAN STŘELEC", penalty.Field("PlayerOutName"));
            Assert.Equal("VYLOUČENÍ - 2 + 2 MINUTY", penalty.Field("PlayerOutPenalty"));
            Assert.Equal("20:00", penalty.Field("PlayerOutTime"));
        }

        [Fact]
        public void ShowAlternationOverlay_FillsBothPlayersAndRaisesTheChange()
        {
            // Player 22 goes out and player 21 comes in at 00:46:30 of phase 1.
            TestProgram.Start(1, 1312, Shown.Game(more: @"<Alternations><Alternation Id=""1"" GameTime=""00:46:30"" PhaseId=""1"" IsHomeTeam=""false"" Created=""2026-12-11T19:00:00"" Deleted=""false"" OutgoingId=""22"" IncomingId=""21"" /></Alternations>"));
            var changes = new List<OverlayGraphicsEventArgs>();
            Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => changes.Add(e);

            Program.OverlayGraphics.ShowAlternationOverlay(Program.AlternationList.GetData()[0]);

            Assert.Equal("Alternation", Assert.Single(changes).Name);
            var alternation = Shown.Input(changes[0].Key);
            Assert.Equal("Jan Obránce", alternation.Field("OutgoingName"));
            Assert.Equal("1", alternation.Field("IncomingNumber"));
            // 46:30 lies in the 47th minute, which phase 1 shows as 45+2'.
            Assert.Equal("45+2'", alternation.Field("Time"));
            Assert.Equal((string)alternation.Attribute("number"), Shown.Overlay(3));
        }

        [Fact]
        public void OnAOneChannelEdition_TheOverlaysGoToChannel1()
        {
            try
            {
                // The Basic HD edition reports one overlay channel, so the overlays must go to
                // channel 1 instead of channel 3.
                VmixStandIn.Restart("Basic HD");
                TestProgram.Start(6, 1, Shown.Game(Shown.Goal(1, true, 12), Shown.Penalty(true, 12, 2, 0)));
                Guid key = Guid.Empty;
                Program.OverlayGraphics.OverlayGraphicsChange += (s, e) => key = e.Key;

                Assert.Equal(1, Dal.ReadApi().GetOverlayChannelCount());
                Program.OverlayGraphics.ShowGoalOverlay(Program.GoalList.GetData()[0]);
                // key is overwritten by each change event, so after the penalty it names the
                // penalty's input.
                Assert.Equal("SCORER", Shown.Input(key).Field("Title"));
                Program.OverlayGraphics.ShowPenaltyOverlay(Program.PenaltyList.GetData()[0]);

                var penalty = Shown.Input(key);
                Assert.Equal("SUSPENSION 2 + 2 min", penalty.Field("Title"));
                Assert.Equal((string)penalty.Attribute("number"), Shown.Overlay(1));
                // Channel 3 stays empty in this edition.
                Assert.Equal("", Shown.Overlay(3));
            }
            finally { VmixStandIn.Restart("Pro"); }
        }

        [Fact]
        public void LoadImage_UnloadsTheScoreWhenTheEditionHasNoFreeInput()
        {
            try
            {
                VmixStandIn.Restart("Basic HD");
                TestProgram.Start(1, 1312, Shown.Game());
                foreach (var file in new[] { "a.png", "b.png" })
                    Display.LoadImage(@"C:\Images\" + file);
                // Two images still leave room, but after the video the API reports that the score
                // must be unloaded to free an input.
                Assert.False(Dal.ReadApi().MustUnloadScore());
                Display.LoadVideo(@"C:\Video\intro.mp4");
                Assert.True(Dal.ReadApi().MustUnloadScore());

                // One more image then removes the score input and clears ScoreTemplateGuid,
                // leaving the two images, the video and the new image in load order.
                var image = Display.LoadImage(@"C:\Images\c.png");

                Assert.Null(Program.GraphicSettings.ScoreTemplateGuid);
                var inputs = VmixStandIn.State().Element("inputs").Elements().ToList();
                Assert.Equal(new[] { "a.png", "b.png", "intro.mp4", "c.png" }, inputs.Select(i => (string)i.Attribute("title")));
                Assert.Equal("Video", (string)inputs[2].Attribute("type"));
                Assert.Equal(image, (Guid)inputs[3].Attribute("key"));
            }
            finally { VmixStandIn.Restart("Pro"); }
        }

        [Fact]
        public void ExternalActiveAndPreviewInputAndReplay_ChangeVmixsState()
        {
            TestProgram.Start(1, 1312, Shown.Game());
            Display.LoadImage(@"C:\Images\a.png");

            Dal.StartExternal();
            // Input numbers are one-based, so active input 2 is Inputs[1] in the parsed API.
            Dal.SetActiveInput(2);
            Dal.SetPreviewInput(1);
            // Marking in and out live adds one replay event.
            Dal.ReplayMarkInOutLive(10);
            // The speed is given in percent, so 50 arrives as 0.5.
            Dal.ReplaySpeed(50);

            var state = VmixStandIn.State();
            Assert.Equal("True", (string)state.Element("external"));
            Assert.Equal("2", (string)state.Element("active"));
            Assert.Equal("1", (string)state.Element("preview"));
            Assert.Equal("0.5", (string)state.Element("replay").Attribute("speed"));
            Assert.Equal("1", (string)state.Element("replay").Attribute("events"));
            var api = Dal.ReadApi();
            Assert.True(api.IsExternalRunning);
            Assert.Equal(api.Inputs[1].Key, api.GetActiveInputGuid());
            // Start loaded Score.xaml and stored its key in ScoreTemplateGuid.
            Assert.Equal(Program.GraphicSettings.ScoreTemplateGuid, api.GetOverlayGuid("Score.xaml"));
        }

        [Fact]
        public void MakeCall_SendsNothingWhenVmixDoesNotRun()
        {
            TestProgram.Start(1, 1312, Shown.Game());
            // The local server answers any URL with vMix's success text, so MakeCall's result
            // depends only on whether it sends the call.
            using (var server = new LocalHttp("Function completed successfully."))
            {
                Assert.True(Dal.MakeCall(server.Url + "API/?Function=StartExternal"));
                try
                {
                    VmixStandIn.Restart(null);
                    Assert.False(Dal.MakeCall(server.Url + "API/?Function=StopRecording"));
                    Assert.EndsWith("StartExternal", server.LastQuery);
                }
                finally { VmixStandIn.Restart("Pro"); }
            }
        }

        [Fact]
        public void SetXamlText_TextsWithAmpersandHashAndPlusArriveWhole()
        {
            TestProgram.Start(1, 1312, Shown.Game());
            var key = Display.LoadXaml(Program.GraphicSettings.GoalXamlFile);

            // Ampersand, hash and plus have a meaning in a URL query, and the assertion expects
            // them to arrive unchanged.
            Display.SetXamlText(key, "Brighton & Hove #1 + 2", "TeamName");
            // An already escaped plus is expected to be decoded once on arrival, so it shows as
            // 45+2'.
            Display.SetXamlText(key, "45%2B2'", "Time");

            Assert.Equal("Brighton & Hove #1 + 2", Shown.Input(key).Field("TeamName"));
            Assert.Equal("45+2'", Shown.Input(key).Field("Time"));
        }
    }
}
