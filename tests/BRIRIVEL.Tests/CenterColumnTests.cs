using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Controls.CenterColumn;
using BRIRIVEL.Encoder.Produkce.Forms;
using Xunit;

namespace BRIRIVEL.Tests
{
    /// <summary>The center column of the main window: penalties, substitutions and the penalty shoot-out, clicked as the operator does.</summary>
    [Collection("Program")]
    public class CenterColumnTests
    {
        /// <summary>
        /// Takes the first deep match by name, unlike BottomRowTests, which demands a single one.
        /// Names repeated inside rows or editors resolve to the first control found.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).First();

        private static void Click(Control parent, string name) => Find<Button>(parent, name).PerformClick();

        /// <summary>
        /// Clicks the single ActionPerson tile in the control's FlpPlayers panel whose player has
        /// this last name; zero or several matches fail the test.
        /// </summary>
        private static void ClickPlayer(Control parent, string lastName) =>
            Find<FlowLayoutPanel>(parent, "FlpPlayers").Controls.OfType<ActionPerson>().Single(p => p.Player.LastName == lastName).PerformClick();

        /// <summary>
        /// Folder 1 holds the game file Config/Game/0.xml. GameFile(0) reads the same path under
        /// the first folder, where the substitution test finds the players' IsOnBoard.
        /// </summary>
        private static XElement GameFile(int folder = 1) => XDocument.Load(Path.Combine(TestProgram.Folders[folder], "Config", "Game", "0.xml")).Root;

        private static XElement Input(string title) => VmixStandIn.State().Element("inputs").Elements("input").Last(i => (string)i.Attribute("title") == title);

        [Fact]
        public void EditingAPenalty_UpdatesItsRowTheGameFileAndThePowerPlayOnTheScoreboard()
        {
            // Sport 4 in game phase 2, with two penalties from phase 1: type 2 on away player
            // Doležal (id 21), and type 1 on home player Kolář (id 11) forty seconds later.
            TestProgram.Start(4, 1, @"<GamePhase Id=""2"" />" + TestProgram.Players(
                    TestProgram.Player(11, 3, "Kolář", 2) + TestProgram.Player(12, 14, "Vlček"),
                    TestProgram.Player(21, 12, "Doležal"))
                + @"<Goals /><Penalties>
  <Penalty Id=""1"" GameTime=""00:18:30"" PhaseId=""1"" IsHomeTeam=""false"" Created=""2026-11-21T17:19:30"" Deleted=""false"" PlayerId=""21"" PenaltyTypeId=""2"" CardTypeId=""0"" Canceled=""false"" />
  <Penalty Id=""2"" GameTime=""00:19:10"" PhaseId=""1"" IsHomeTeam=""true"" Created=""2026-11-21T17:20:10"" Deleted=""false"" PlayerId=""11"" PenaltyTypeId=""1"" CardTypeId=""0"" Canceled=""false"" />
</Penalties><Alternations /><Shootouts />");
            Assert.Equal(2, Program.ManualScore.GamePhase.Id);

            using (var form = new SingleForm())
            {
                form.Show();
                var list = Find<PenaltyList>(form, "penaltyList1");
                var rows = Find<FlowLayoutPanel>(list, "FlpActions");
                // The home penalty's row comes first although its Id is higher, so rows are not in
                // Id order.
                Assert.Equal(new[] { "3 Jan Kolář", "12 Jan Doležal" }, rows.Controls.Cast<Control>().Select(r => Find<Label>(r, "LabelPlayer").Text));

                // The first row is edited: its player becomes Vlček (id 12, number 14) and its
                // type Penalty22, which the row shows as "2+2 min".
                Click(rows.Controls[0], "ButtonEdit");
                var editor = Find<UserControl>(list, "editPenalty1");
                Click(editor, "ButtonPlayer");
                ClickPlayer(editor, "Vlček");
                Find<ComboBox>(editor, "ComboBoxPenaltyType").SelectedItem = PenaltyType.Penalty22;
                Click(editor, "ButtonSave");

                var row = rows.Controls[0];
                Assert.Equal("14 Jan Vlček", Find<Label>(row, "LabelPlayer").Text);
                Assert.Equal("2+2 min", Find<Label>(row, "LabelType").Text);
                Assert.Equal("Trvani: 03:10", Find<Label>(row, "LabelState").Text);
            }
            // The file is read after the form is disposed. The edited penalty keeps Id 2 but now
            // has PlayerId 12 and PenaltyTypeId 2.
            var saved = GameFile().Element("Penalties").Elements().Single(p => (string)p.Attribute("Id") == "2");
            Assert.Equal("12", (string)saved.Attribute("PlayerId"));
            Assert.Equal("2", (string)saved.Attribute("PenaltyTypeId"));

            // The scoreboard's first home penalty clock must match the row's "Trvani: 03:10" as
            // "3:10", and the away one must read 2:30. The background must be PowerPlay11 from the
            // Florbal graphics.
            var scoreboard = Input("Score.xaml");
            Assert.Equal("3:10", scoreboard.Elements("text").Single(t => (string)t.Attribute("name") == "Penalty1Home").Value);
            Assert.Equal("2:30", scoreboard.Elements("text").Single(t => (string)t.Attribute("name") == "Penalty1Away").Value);
            Assert.EndsWith(@"\Graphics\Florbal\Graphics\PowerPlay11.png", scoreboard.Elements("image").Single(t => (string)t.Attribute("name") == "PowerPlayBackground").Value);
        }

        [Fact]
        public void DisablingASubstitution_PutsItsPlayersBack()
        {
            // One home substitution with OutgoingId 11 (number 7) and IncomingId 12 (number 14).
            TestProgram.Start(1, 1312, TestProgram.Players(
                    TestProgram.Player(11, 7, "Odcházející", 3, false) + TestProgram.Player(12, 14, "Přicházející"),
                    TestProgram.Player(21, 1, "Brankář", 1))
                + @"<Goals /><Penalties /><Alternations>
  <Alternation Id=""1"" GameTime=""00:30:00"" PhaseId=""1"" IsHomeTeam=""true"" Created=""2026-12-11T18:30:00"" Deleted=""false"" OutgoingId=""11"" IncomingId=""12"" />
</Alternations><Shootouts />");
            Assert.Equal(1, Program.ManualScore.GamePhase.Id);

            using (var form = new SingleForm())
            {
                form.Show();
                var list = Find<AlternationList>(form, "alternationList1");
                var rows = Find<FlowLayoutPanel>(list, "FlpActions");
                // Row edit buttons stay disabled until ButtonEdableEdit unlocks editing for the
                // list.
                Assert.False(Find<Button>(rows.Controls[0], "ButtonEdit").Enabled);
                Click(list, "ButtonEdableEdit");
                Click(rows.Controls[0], "ButtonEdit");
                var editor = Find<UserControl>(list, "editAlternation1");
                // Saving with CheckBoxDisabled checked cancels the substitution. The row reads
                // "Zrušeno", the outgoing player is back on the board and the incoming one is off.
                Find<CheckBox>(editor, "CheckBoxDisabled").Checked = true;
                Click(editor, "ButtonSave");

                Assert.Equal("Zrušeno", Find<Label>(rows.Controls[0], "LabelState").Text);
            }
            var players = Program.TransmisionSettings.HomeTeam.Players;
            Assert.True(players[0].IsOnBoard);
            Assert.False(players[1].IsOnBoard);
            // The cancel is written to two files: Deleted="true" on the alternation in folder 1's
            // game file, and IsOnBoard="true" on the first home player in folder 0's file.
            Assert.Equal("true", (string)GameFile().Element("Alternations").Element("Alternation").Attribute("Deleted"));
            Assert.Equal("true", (string)GameFile(0).Element("Players").Element("Home").Element("Player").Attribute("IsOnBoard"));
        }

        /// <summary>
        /// Game phase 5 with two players per team. Marek and Urban get the same extra arguments, 3
        /// and false, and the shoot-out test expects Urban's tile to be disabled when a shooter is
        /// chosen.
        /// </summary>
        private static string ShootOutGame(string shootouts) => @"<GamePhase Id=""5"" />" + TestProgram.Players(
                TestProgram.Player(11, 9, "Pokorný") + TestProgram.Player(12, 14, "Marek", 3, false),
                TestProgram.Player(21, 5, "Kučera") + TestProgram.Player(22, 17, "Urban", 3, false))
            + "<Goals /><Penalties /><Alternations /><Shootouts>" + shootouts + "</Shootouts>";

        [Fact]
        public void ShootOut_StartingTeamShootersAndResults_CountTheScoreAndShowEachGoalInVmix()
        {
            // No shots are recorded yet, so the panel waits for the starting team to be chosen.
            TestProgram.Start(1, 1312, ShootOutGame(""));

            using (var form = new SingleForm())
            {
                form.Show();
                var panel = Find<PenaltyShootOut>(form, "penaltyShootOut1");
                Assert.True(panel.Visible);
                // Choosing the away team first makes the first executor HOS. After each shot the
                // team switches, here to DOM.
                Click(panel, "ButtonStartingAway");
                var executor = Find<UserControl>(panel, "actualExecutor");
                Assert.Equal("HOS", Find<Label>(executor, "LabelTeam").Text);

                Click(executor, "ButtonExecutor");
                var choose = Find<UserControl>(panel, "chooseExecutor1");
                Assert.True(choose.Visible);
                Assert.False(Find<FlowLayoutPanel>(choose, "FlpPlayers").Controls.OfType<ActionPerson>().Single(p => p.Player.LastName == "Urban").Enabled);
                ClickPlayer(choose, "Kučera");
                Click(executor, "ButtonSuccess");

                // A scored shot puts Goal.xaml on overlay 3 with the shooter's full name and the
                // running score "0:1", home first.
                var goal = Input("Goal.xaml");
                Assert.Equal((string)goal.Attribute("number"), VmixStandIn.State().Element("overlays").Elements().Single(o => (string)o.Attribute("number") == "3").Value);
                Assert.Equal("Jan Kučera", goal.Elements("text").Single(t => (string)t.Attribute("name") == "PlayerName").Value);
                Assert.Equal("0:1", goal.Elements("text").Single(t => (string)t.Attribute("name") == "Score").Value);

                Assert.Equal("DOM", Find<Label>(executor, "LabelTeam").Text);
                Click(executor, "ButtonExecutor");
                ClickPlayer(choose, "Pokorný");
                // Pokorný's miss leaves the boxes at 0 for home and 1 for away.
                Click(executor, "ButtonFail");

                Assert.Equal("0", Find<TextBox>(panel, "TextBoxShootoutHome").Text);
                Assert.Equal("1", Find<TextBox>(panel, "TextBoxShootoutAway").Text);
            }
            // Shots are saved in the order taken: Kučera (21), then Pokorný (11).
            Assert.Equal(new[] { "21", "11" }, GameFile().Element("Shootouts").Elements().Select(s => (string)s.Attribute("ExecutorId")));
        }

        [Fact]
        public void ShootOut_ReopenedGame_GoesOnWithTheTeamThatDidNotShootLast()
        {
            // Builds one saved shot. IsHomeTeam and Success are written with C#'s bool text,
            // "True" or "False".
            string shot(int id, bool home, int executor, bool success) =>
                $@"<Shootout Id=""{id}"" GameTime=""00:00:00"" PhaseId=""5"" IsHomeTeam=""{home}"" Created=""2026-12-11T20:00:00"" Deleted=""false"" ExecutorId=""{executor}"" Success=""{success}"" TwoPoints=""false"" />";
            // Home, away and home shots, all scored: home leads 2 to 1 and shot last.
            TestProgram.Start(1, 1312, ShootOutGame(shot(1, true, 11, true) + shot(2, false, 21, true) + shot(3, true, 11, true)));

            using (var form = new SingleForm())
            {
                form.Show();
                var panel = Find<PenaltyShootOut>(form, "penaltyShootOut1");
                // With shots already saved, the start buttons are hidden. The next executor is
                // HOS, the team that did not shoot last.
                Assert.False(Find<Button>(panel, "ButtonStartingHome").Visible);
                Assert.Equal("HOS", Find<Label>(Find<UserControl>(panel, "actualExecutor"), "LabelTeam").Text);
                Assert.Equal("2", Find<TextBox>(panel, "TextBoxShootoutHome").Text);
                Assert.Equal("1", Find<TextBox>(panel, "TextBoxShootoutAway").Text);
            }
        }
    }
}
