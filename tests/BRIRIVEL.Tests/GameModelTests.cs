/*
 * Drives the encoder program's static state through the game clock, periods, goals and penalty
 * rules. Each test first rebuilds that state with TestProgram.Start for a sport and league. The
 * helpers act like the operator: At sets the period and clock, then Goal and Penalty record an
 * event at that moment for a player picked by position in a team's list. Because everything lives
 * on Program, the class belongs to the "Program" collection, so xUnit does not run it in parallel
 * with other tests in that collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.List;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Score;
using Xunit;

namespace BRIRIVEL.Tests
{
    /// <summary>The game clock, its periods, goals and the penalty rules, on the program's state as the start builds it.</summary>
    [Collection("Program")]
    public class GameModelTests
    {
        static void Start(int sport, int league = 1) => TestProgram.Start(sport, league, TestProgram.Players(
            TestProgram.Player(11, 1, "Brankář", 1) + TestProgram.Player(12, 9, "Střelec") + TestProgram.Player(13, 4, "Obránce", 2) + TestProgram.Player(14, 2, "Náhradník", 3, false),
            TestProgram.Player(21, 1, "Hostující", 1) + TestProgram.Player(22, 5, "Útočník")));

        /// <summary>The operator sets the period and the clock, as the game clock's screen does.</summary>
        static void At(int phase, string clock)
        {
            // The period changes only when it differs, because a new period resets the clock
            // (hockey's to 20:00), and the clock is set afterwards. Prefixing "00:" makes
            // TimeSpan.Parse read "mm:ss" as minutes and seconds.
            if (Program.ManualScore.GamePhase?.Id != phase)
                Program.UserInterfaceControler.SetNewPeriodEvent(PhaseList.GetPhases().Single(p => p.Id == phase));
            Program.GameTime.SetInitialTime(TimeSpan.Parse("00:" + clock));
        }

        static Player Player(bool home, int index) => (home ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam).Players[index];

        static Goal Goal(int phase, string clock, bool home)
        {
            At(phase, clock);
            var goal = new Goal { IsHomeTeam = home, Shooter = Player(home, 1) };
            Program.GoalList.AddRecord(goal);
            return goal;
        }

        static Penalty Penalty(int phase, string clock, bool home, PenaltyType type, CardType card = CardType.None, int player = 1)
        {
            At(phase, clock);
            var penalty = new Penalty { IsHomeTeam = home, Player = Player(home, player), PenaltyType = type, CardType = card };
            Program.PenaltyList.AddRecord(penalty);
            return penalty;
        }

        [Fact]
        public void Clock_HockeyCountsDownFromTheNewPeriodWhileStarted()
        {
            Start(6);
            Assert.True(Program.GameTime.ReverseTime);
            Phase raised = null;
            Program.UserInterfaceControler.NewPeriod += (s, e) => raised = e.Phase;

            // Entering period 2 raises NewPeriod with that phase and resets the countdown to the
            // full 20 minutes.
            Program.UserInterfaceControler.SetNewPeriodEvent(PhaseList.GetPhases()[1]);
            Assert.Equal(2, raised.Id);
            Assert.Equal(TimeSpan.FromMinutes(20), Program.GameTime.GetTime());

            Program.GameTime.StartTime();
            Assert.True(Program.GameTime.IsRunning());
            Assert.True(Ui.Pump(() => Program.GameTime.GetTime() <= TimeSpan.Parse("00:19:58"), 5));
            Program.GameTime.StopTime();
            var stopped = Program.GameTime.GetTime();
            // Two seconds of pumping after StopTime must leave the clock unchanged.
            Ui.Pump(() => false, 2);
            Assert.Equal(stopped, Program.GameTime.GetTime());
            // Total time is the play elapsed: two 20-minute periods minus what is left, for
            // example 40:00 − 19:58 = 20:02.
            Assert.Equal(TimeSpan.FromMinutes(40) - stopped, Program.GameTime.GetTimeTotal());
        }

        [Fact]
        public void Clock_FootballCountsUpAcrossHalvesWithAddedTime()
        {
            Start(1);
            Assert.False(Program.GameTime.ReverseTime);
            int added = 0;
            Program.GameTime.AddedTimeChange += (s, e) => added = e.AddedTime;
            // Football counts up, so 10:00 into the second half totals 45 + 10 = 55 minutes. The 3
            // added minutes are reported by the event but are not counted in the total.
            At(2, "10:00");
            Program.GameTime.SetAddedTime(3);
            Assert.Equal(3, added);
            Assert.Equal(3, Program.GameTime.GetAddedTime());
            Assert.Equal(TimeSpan.FromMinutes(55), Program.GameTime.GetTimeTotal());
        }

        [Theory]
        [InlineData(1, 1312, "44:58", 5, "45:03", 20, 24)]   // football plays on past the half; attack clock capped at 24 s
        [InlineData(4, 1, "19:58", 5, "20:00", 0, 2)]        // floorball stops at the end of the period
        [InlineData(6, 1, "00:02", -5, "00:00", 1, 0)]        // hockey counts down to zero, the attack clock too
        [InlineData(49, 1, "05:00", 10, "05:10", 35, 40)]    // American football: 40 s
        [InlineData(20, 1338, "05:00", 10, "05:10", 35, 40)] // league 1338: 40 s
        public void AddGameTime_StopsAtThePeriodsEndAndCapsTheAttackClock(int sport, int league, string from, int seconds, string to, int attack, int attackAfter)
        {
            // The attack clock advances by the time actually added and is capped by sport or
            // league. Football's 20 + 5 = 25 becomes 24. Floorball's 0 becomes 2, because the
            // clock stops after 2 of the 5 seconds. Hockey's 1 drops to 0 as the clock reaches
            // zero. 35 + 10 = 45 becomes 40.
            Start(sport, league);
            At(1, from);
            Program.GameTime.SetAttackTime(attack);
            Program.GameTime.AddGameTime(seconds);
            Assert.Equal(TimeSpan.Parse("00:" + to), Program.GameTime.GetTime());
            Assert.Equal(attackAfter, Program.GameTime.GetAttackTime());
        }

        [Fact]
        public void PhaseList_TennisHasNoPhases()
        {
            TestProgram.Start(7, 1, TestProgram.Players("", ""));
            Assert.Null(PhaseList.GetPhases());
        }

        [Fact]
        public void AddGameTime_WithoutAPhaseRunsOn()
        {
            TestProgram.Start(7, 1, TestProgram.Players("", ""));
            // With no phase there is no period end to stop at, so the clock runs from zero to 5 s.
            Program.GameTime.AddGameTime(5);
            Assert.Equal(TimeSpan.FromSeconds(5), Program.GameTime.GetTime());
        }

        [Fact]
        public void GoalList_NumbersGoalsKeepsTheRunningScoreInGameOrderAndSavesThem()
        {
            Start(6);
            bool? newGoal = null;
            Program.UserInterfaceControler.NewGoal += (s, e) => newGoal = e.IsHomeTeam;
            Program.UserInterfaceControler.SetNewGoalEvent(false);
            Assert.False(newGoal);

            var second = Goal(1, "15:00", true);
            var third = Goal(1, "10:00", false);
            var first = Goal(1, "18:00", false);
            var fourth = Goal(2, "19:00", true);
            // Ids follow the order of adding, while the running score follows game order. Hockey
            // counts down, so 18:00 of period 1 comes first (0:1), then 15:00 home (1:1), 10:00
            // away (1:2) and period 2 home (2:2).
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { second.Id, third.Id, first.Id, fourth.Id });
            Assert.Equal(new[] { "0:1", "1:1", "1:2", "2:2" }, new[] { first, second, third, fourth }.Select(g => g.GetActionScore()));

            // Once a goal is deleted and the update is raised, it loses its score and the later
            // goals are recounted without it, so the fourth becomes 1:2.
            second.Deleted = true;
            Program.GoalList.RaiseListUpdate();
            Assert.Null(second.HomeScore);
            Assert.Equal("1:2", fourth.GetActionScore());

            // Save writes deleted goals too, so all four are in the file. Loading restores game
            // time, phase and the Deleted flag, and resolves the shooter to the same Player object
            // as the team settings.
            Program.GoalList.Save();
            Assert.Equal(4, XDocument.Load(Program.GoalList.GetConfigFile()).Root.Element("Goals").Elements("Goal").Count());
            var loaded = new GoalList();
            loaded.Load();
            var again = loaded.GetData().Single(g => g.Id == 4);
            Assert.Equal(TimeSpan.FromMinutes(19), again.GameTime);
            Assert.Equal(2, again.Phase.Id);
            Assert.Same(Player(true, 1), again.Shooter);
            Assert.True(loaded.GetData().Single(g => g.Id == 1).Deleted);
        }

        [Fact]
        public void Penalty_IsActiveFromItsTimeForItsDurationAcrossPeriods()
        {
            Start(6);
            var minor = Penalty(1, "01:00", true, PenaltyType.Penalty2);
            var doubleMinor = Penalty(1, "00:30", false, PenaltyType.Penalty22);
            At(1, "01:30");
            Assert.Equal("Nenastal", minor.GetPenaltyState());
            // At 19:30 of period 2, the minor from 01:00 of period 1 has run 1:00 + 0:30 = 1:30 of
            // its 2 minutes, leaving 0:30. The double minor has run 0:30 + 0:30 = 1:00 of 4
            // minutes, leaving 3:00. By 18:00 the minor has run 3:00 and is over.
            At(2, "19:30");
            Assert.Equal("Trvani: 00:30", minor.GetPenaltyState());
            Assert.Equal("Trvani: 03:00", doubleMinor.GetPenaltyState());
            At(2, "18:00");
            Assert.Equal("Ukoncen", minor.GetPenaltyState());
        }

        [Fact]
        public void GetPenaltyDisplayTime_ShowsTheTimeLeftOfATimedPenaltyAndNothingForACard()
        {
            Start(6);
            var minor = Penalty(1, "01:00", true, PenaltyType.Penalty2);
            var card = Penalty(1, "01:00", false, PenaltyType.PenaltyNone, CardType.YellowCard);
            // Thirty seconds after its 01:00 start, a 2-minute penalty has 1:30 left. A card alone
            // has no time and shows an empty string.
            At(1, "00:30");
            Assert.Equal("01:30", minor.GetPenaltyDisplayTime());
            Assert.Equal("", card.GetPenaltyDisplayTime());
        }

        [Fact]
        public void Goal_CancelsTheOldestNonMajorPenaltyOfTheShortHandedTeam()
        {
            Start(6);
            var major = Penalty(1, "18:00", true, PenaltyType.Penalty5);
            var oldest = Penalty(1, "17:00", true, PenaltyType.Penalty2);
            var newer = Penalty(1, "16:30", true, PenaltyType.Penalty2, player: 2);
            var misconduct = Penalty(1, "16:20", false, PenaltyType.Penalty10);
            // Home holds a major from 18:00 and minors from 17:00 and 16:30, and away a 10-minute
            // misconduct. The away goal at 16:00 cancels only the oldest home minor, leaving the
            // major and the away misconduct.
            Goal(1, "16:10", true);  // the short-handed team scores: nothing is cancelled
            Goal(1, "16:00", false);
            At(1, "15:30");
            Program.PenaltyController.PrepareActivePelanties();
            Assert.Equal(new[] { false, true, false, false }, new[] { major, oldest, newer, misconduct }.Select(p => p.Canceled));
            // The newer minor, from 16:30, has 1:00 left at 15:30.
            Assert.Equal("Trvani: 01:00", newer.GetPenaltyState());
        }

        [Fact]
        public void Goal_EndsTheFirstPartOfADoubleMinorOrCancelsTheSecond()
        {
            Start(6);
            var doubleMinor = Penalty(1, "10:00", true, PenaltyType.Penalty22);
            // A goal against at 09:00 falls in the first 2 minutes of the double minor and ends
            // that part. The second part runs from 09:00, so at 07:30 it has 0:30 left. A later
            // goal at 08:00 falls in that second part and cancels the penalty.
            Goal(1, "09:00", false);
            At(1, "07:30");
            Program.PenaltyController.PrepareActivePelanties();
            Assert.False(doubleMinor.Canceled);
            Assert.Equal("Trvani: 00:30", doubleMinor.GetPenaltyState());

            Goal(1, "08:00", false);
            Program.PenaltyController.PrepareActivePelanties();
            Assert.True(doubleMinor.Canceled);
        }

        [Fact]
        public void HasRedCard_TheLastCardUpToNowIsRed()
        {
            Start(1);
            Penalty(1, "30:00", true, PenaltyType.PenaltyNone, CardType.YellowCard);
            Penalty(1, "40:00", true, PenaltyType.PenaltyNone, CardType.YellowRedCard);
            Penalty(2, "20:00", true, PenaltyType.PenaltyNone, CardType.RedCard, player: 2);
            // Football counts up. At 10:00 of the second half, the yellow-red card for the player
            // at position 1 has already been given, so that player's last card is red. The red
            // card for position 2, at 20:00, has not happened yet.
            At(2, "10:00");
            Assert.True(Program.PenaltyList.HasRedCard(Player(true, 1)));
            Assert.False(Program.PenaltyList.HasRedCard(Player(true, 2)));
            Assert.Equal(new[] { 1, 4, 2, 9 }, Program.TransmisionSettings.HomeTeam.GetPlayerListForAction().Select(p => p.Number));
        }

        [Fact]
        public void ParseHdt_ReadsTheScoreboardsClockScoreAndPeriod()
        {
            Start(3);
            // The scoreboard sends strings. "07:45" becomes the game time, "14" the attack time in
            // seconds, and "3" the third phase of sport 3. The home team gets the full name and
            // the away team the short name.
            var score = new Imported().ParseHdt(new BRIRIVEL.Encoder2018.HdtReader.Data
            {
                MainTime = "07:45", ActionTime = "14", Period = "3", HomeParticipantScore = "61", GuestParticipantScore = "58",
                HomeParticipantName = "USK Praha", GuestParticipantShortName = "NYM"
            });
            Assert.Equal(new TimeSpan(0, 7, 45), score.GameTime);
            Assert.Equal(TimeSpan.FromSeconds(14), score.AttackTime);
            Assert.Equal("3. čtvrtina", score.GamePhase.Name);
            Assert.Equal(61, score.HomeScore);
            Assert.Equal(58, score.AwayScore);
            Assert.Equal("USK Praha", score.HomeTeam.Name);
            Assert.Equal("NYM", score.AwayTeam.ShortName);
        }
    }
}
