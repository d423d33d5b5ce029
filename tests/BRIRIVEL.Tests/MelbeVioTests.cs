/*
 * Tests the static MelbeVio.Reader against a scorer feed played by a TCP listener on the loopback
 * address. Each test opens a Feed, which subscribes to every Reader event and records it by name.
 * Feed.Connect makes the Reader connect and returns its request line, and Send then writes JSON
 * messages ending in CR LF. The tests check the data the Reader keeps in TeamData, BoxScoreData,
 * SetupData and StatusData, and the arguments of the events it raises. Because the Reader and its
 * connection are shared, each Feed's Dispose closes the connection, waits for Disconnected,
 * disconnects and unsubscribes before the next test starts.
 */
using MelbeVio;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace BRIRIVEL.Tests
{
    public class MelbeVioTests
    {
        /// <summary>
        /// Two teams. Team 1 has a coach and player pno 5 in shirt 7; team 2 has no coach and
        /// player pno 3 in shirt 12. Single quotes stand for double quotes, which Feed.Send swaps
        /// in.
        /// </summary>
        internal const string Teams = "{'type':'teams','teams':[{'teamNumber':1,'detail':{'teamCode':'USK','teamName':'USK Praha'},'coach':{'firstName':'Petr','familyName':'Dvorak'},"
            + "'players':[{'pno':5,'firstName':'Jan','familyName':'Novak','shirtNumber':7,'starter':1,'captain':1,'active':1}]},"
            + "{'teamNumber':2,'detail':{'teamCode':'NYM','teamName':'Nymburk'},'players':[{'pno':3,'firstName':'Ota','familyName':'Kral','shirtNumber':12}]}]}";
        /// <summary>
        /// Player rows by pno plus each team's totals under 'team'. Player 5 has 1 steal and team
        /// 1's total has 2, which the GetTeamData check adds up to 3.
        /// </summary>
        const string BoxScore = "{'type':'boxscore','teams':[{'teamNumber':1,'total':{'players':[{'pno':5,'sPoints':14,'sTwoPointersMade':4,'sTwoPointersAttempted':8,'sTwoPointersPercentage':0.5,"
            + "'sThreePointersMade':1,'sThreePointersAttempted':4,'sThreePointersPercentage':0.25,'sFreeThrowsMade':3,'sFreeThrowsAttempted':4,'sFreeThrowsPercentage':0.75,"
            + "'sReboundsDefensive':6,'sReboundsOffensive':2,'sSteals':1,'sTurnovers':3,'sFoulsPersonal':2,'sFoulsTechnical':1}],'team':{'sPoints':80,'sSteals':2}}},"
            + "{'teamNumber':2,'total':{'players':[{'pno':3,'sPoints':20,'sSteals':4}],'team':{'sPoints':78}}}]}";
        /// <summary>
        /// The end of regulation: period 4, a stopped clock at zero, and team 2 ahead 72 to 70.
        /// </summary>
        const string StatusPeriod4 = "{'type':'status','clock':'00:00:00','clockRunning':0,'period':{'current':4,'periodType':'REGULAR'},'possession':1,'possessionArrow':2,"
            + "'scores':[{'teamNumber':1,'score':70,'timeoutsRemaining':1,'fouls':2,'teamFouls':2},{'teamNumber':2,'score':72,'timeoutsRemaining':3,'fouls':3,'teamFouls':3}]}";
        // ends in an object inside it: "}}"
        const string Setup = "{'type':'setup','timeouts':{'timeoutsStyle':'HALF','timeoutsPeriod1':2,'timeoutsPeriod4':3,'timeoutsHalf2':3}}";
        /// <summary>
        /// The first overtime, with a running clock and the away team at -1 timeouts remaining. The
        /// clock's last part counts hundredths, so 04:59:50 is 4 minutes 59.5 seconds.
        /// </summary>
        const string StatusOvertime1 = "{'type':'status','clock':'04:59:50','clockRunning':1,'period':{'current':1,'periodType':'OVERTIME'},'possession':2,'possessionArrow':1,"
            + "'scores':[{'teamNumber':1,'score':80,'timeoutsRemaining':1,'fouls':4,'teamFouls':4},{'teamNumber':2,'score':78,'timeoutsRemaining':-1,'fouls':5,'teamFouls':5}]}";

        [Fact]
        public void Connect_RequestsTheFeedAndKeepsItsTeamsBoxScoreAndStatus()
        {
            using (var feed = new Feed())
            {
                // The first line the Reader writes after connecting is its parameters request.
                Assert.Contains("\"type\": \"parameters\"", feed.Connect());
                // Connected has already been raised when Connect returns, so it is checked without
                // waiting.
                Assert.Single(feed.Of<EventArgs>("Connected"));
                feed.Send(Teams, BoxScore, Setup, StatusPeriod4);
                // One ReceivedMessage for each message ended by CR LF, four in all.
                Assert.True(feed.Wait(() => feed.Of<ReceivedMessageEventArgs>("ReceivedMessage").Count == 4));

                Assert.Equal("USK Praha", Reader.TeamData.GetTeam1().Name);
                Assert.Equal("NYM", Reader.TeamData.GetTeam2().Shortcut);
                Assert.Equal("Petr Dvorak", Reader.TeamData.GetTeam1().Coach.GetFullName());
                // GetPersonRow takes the team number, then the pno: team 2's pno 3 wears shirt 12.
                Assert.Equal(12, Reader.TeamData.GetPersonRow(2, 3).shirtNumber);
                var player = Reader.BoxScoreData.GetPlayerRow(1, 5);
                Assert.Equal(14, player.sPoints);
                Assert.Equal(0.25, player.sThreePointersPercentage);
                // The team totals sit among the players as a row with pno 0, here with 80 points.
                Assert.Equal(80, Reader.BoxScoreData.GetTeam1().Players.Single(p => p.pno == 0).sPoints);
                // 3 is player 5's 1 steal plus the team row's 2.
                Assert.Equal(3, Reader.BoxScoreData.GetTeamData("sSteals", 1));
                Assert.Equal(3, Reader.SetupData.DataRow.timeouts.timeoutsHalf2);
                Assert.Equal("2 3", Reader.SetupData.DataRow.timeouts.timeoutsPeriod1 + " " + Reader.SetupData.DataRow.timeouts.timeoutsPeriod4);
                Assert.Equal(72, Reader.StatusData.Scores.Single(s => s.teamNumber == 2).score);
            }
        }

        [Fact]
        public void Status_RaisesScorePeriodTimeoutFoulClockAndPossessionChanges()
        {
            using (var feed = new Feed())
            {
                feed.Connect();
                // Both status messages go in one write, and the later one sets the last value of
                // each event.
                feed.Send(StatusPeriod4, StatusOvertime1);
                Assert.True(feed.Wait(() => feed.Of<ReceivedMessageEventArgs>("ReceivedMessage").Count == 2));

                var scores = feed.Of<ScoreChangeEventArgs>("ScoreChange");
                Assert.Equal(80, scores.Last(e => e.HomeTeam).Score);
                Assert.Equal(78, scores.Last(e => !e.HomeTeam).Score);
                // OVERTIME period 1 after four regular periods is reported as period 5.
                Assert.Equal(5, feed.Of<PeriodChangeEventArgs>("PeriodChange").Last().Period);
                // one timeout in overtime: home has 1 left (0 taken), away has none (1 taken)
                var timeouts = feed.Of<TimeoutChangeEventArgs>("TimeoutChange");
                Assert.Equal(0, timeouts.Last(e => e.HomeTeam).Timeout);
                Assert.Equal(1, timeouts.Last(e => !e.HomeTeam).Timeout);
                var fouls = feed.Of<FaulChangeEventArgs>("FaulChange");
                Assert.Equal(4, fouls.Last(e => e.HomeTeam).Foul);
                Assert.Equal(5, fouls.Last(e => !e.HomeTeam).Foul);
                var clock = feed.Of<ClockChangeEventArgs>("ClockChange");
                // One ClockChange per status message, following clockRunning 0 and then 1.
                Assert.Equal(new[] { false, true }, clock.Select(e => e.IsRunning));
                Assert.Equal(new TimeSpan(0, 0, 4, 59, 500), clock.Last().GameTime);
                Assert.Equal(new TimeSpan(0, 0, 4, 59, 500), feed.Of<GameTimeChangeEventArgs>("GameTimeChange").Last().GameTime);
                // Possession 2 and arrow 1 come from the second message.
                Assert.Equal(2, feed.Of<PossessionEventArgs>("PossessionChange").Last().Team);
                Assert.Equal(1, feed.Of<PossessionEventArgs>("PossessionArrowChange").Last().Team);
            }
        }

        [Fact]
        public void Action_RaisesThePlayerEventsWithTheirStatsAndPerson()
        {
            using (var feed = new Feed())
            {
                feed.Connect();
                // Prefix for actions by team 1's pno 5; each message below appends its own fields
                // and the closing brace.
                const string action = "{'type':'action','teamNumber':1,'pno':5,";
                const string edited = "'edited':'2024-03-01 18:01:00'";
                // Action 4 is deleted, two messages share actionNumber 10 (one unedited, one
                // edited), and action 12 is a clock adjustment with no team.
                feed.Send(Teams, BoxScore,
                    "{'type':'action','actionNumber':1,'period':1,'periodType':'REGULAR','actionType':'jumpball','subType':'startperiod','timeActual':'2024-03-01 18:00:05'}",
                    action + "'actionNumber':2,'actionType':'2pt','subType':'jumpshot','success':1}",
                    action + "'actionNumber':3,'actionType':'2pt','subType':'jumpshot','success':1," + edited + "}",
                    action + "'actionNumber':4,'actionType':'3pt','subType':'jumpshot','success':1," + edited + ",'deleted':'2024-03-01 18:02:00'}",
                    "{'type':'action','teamNumber':2,'pno':3,'actionNumber':5,'actionType':'3pt','subType':'jumpshot','success':1," + edited + "}",
                    action + "'actionNumber':6,'actionType':'freethrow','subType':'2of3','success':0}",
                    action + "'actionNumber':7,'actionType':'foul','subType':'personal','success':1," + edited + "}",
                    action + "'actionNumber':8,'actionType':'rebound','subType':'defensive','success':1}",
                    "{'type':'action','teamNumber':2,'pno':3,'actionNumber':9,'actionType':'steal','success':1}",
                    action + "'actionNumber':10,'actionType':'turnover','subType':'badpass','success':1}",
                    action + "'actionNumber':10,'actionType':'turnover','subType':'badpass','success':1," + edited + "}",
                    action + "'actionNumber':11,'actionType':'block','success':1}",
                    "{'type':'action','actionNumber':12,'actionType':'clock','subType':'adjustment','clock':'05:00:00','value':'2'}");
                // Teams, BoxScore and 13 actions make 15 messages.
                Assert.True(feed.Wait(() => feed.Of<ReceivedMessageEventArgs>("ReceivedMessage").Count == 15));

                Assert.Equal(new DateTime(2024, 3, 1, 18, 0, 5), Assert.Single(feed.Of<JumpBallStartingGameEventArgs>("JumpBallStartingGame")).TimeAltavelStats);
                // only the edited, not deleted, field goals score
                var scoring = feed.Of<PlayerScoringEventArgs>("PlayerScoring");
                // points is the shot's value, 2 or 3. playerStats carries the box score totals of
                // 14 and 20, and personInfo carries the Teams entry.
                Assert.Equal(new[] { "5:2:14:Novak", "3:3:20:Kral" }, scoring.Select(e => e.pno + ":" + e.points + ":" + e.playerStats.sPoints + ":" + e.personInfo.familyName));
                var freeThrow = Assert.Single(feed.Of<PlayerFreeThrowEventArgs>("PlayerFreeThrow"));
                // subType '2of3' splits into number 2 and count 3, and success 0 gives false.
                Assert.Equal("2/3 False", freeThrow.number + "/" + freeThrow.count + " " + freeThrow.success);
                // The stats come from the box score: 3 of 4 free throws is 0.75.
                Assert.Equal(0.75, freeThrow.playerStats.sFreeThrowsPercentage);
                var foul = Assert.Single(feed.Of<PlayerFoulEventArgs>("PlayerFaul"));
                Assert.Equal("foul personal 2 Jan Novak", foul.type + " " + foul.subtype + " " + foul.playerStats.sFoulsPersonal + " " + foul.personInfo.GetFullName());
                Assert.Equal(6, Assert.Single(feed.Of<PlayerReboundEventArgs>("PlayerRebound")).playerStats.sReboundsDefensive);
                var steal = Assert.Single(feed.Of<PlayerStealEventArgs>("PlayerSteal"));
                Assert.Equal("2 4 Kral", steal.teamNumber + " " + steal.playerStats.sSteals + " " + steal.personInfo.familyName);
                // The two messages numbered 10 give a single PlayerTurnOver.
                Assert.Equal("badpass", Assert.Single(feed.Of<PlayerTurnOverEventArgs>("PlayerTurnOver")).subtype);
                // Shirt 7 is found in Teams through pno 5.
                Assert.Equal(7, Assert.Single(feed.Of<PlayerBlockEventArgs>("PlayerBlock")).personInfo.shirtNumber);
                var adjustment = Assert.Single(feed.Of<TimeAdjustmentEventArgs>("TimeAdjustment"));
                // The clock 05:00:00 gives 5 minutes, and the value '2' gives 2.
                Assert.Equal(TimeSpan.FromMinutes(5), adjustment.GameTime);
                Assert.Equal(2, adjustment.Value);
            }
        }

        [Theory]
        [InlineData("en-US")]
        [InlineData("cs-CZ")]
        public void Action_ClockAdjustmentReadsTheFeedsDecimalDotInAnyCulture(string culture)
        {
            // DefaultThreadCurrentCulture is process-wide, so it also reaches threads the test
            // does not start itself. It is restored in finally so other tests keep the original.
            var before = CultureInfo.DefaultThreadCurrentCulture;
            // cs-CZ writes decimals with a comma, so reading '2.5' in the current culture would
            // not give 2.5.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(culture);
            try
            {
                using (var feed = new Feed())
                {
                    feed.Connect();
                    const string adjustment = "{'type':'action','actionType':'clock','subType':'adjustment','clock':'05:00:00',";
                    // One value comes as a string and the other as a negative JSON number.
                    feed.Send(adjustment + "'actionNumber':1,'value':'2.5'}", adjustment + "'actionNumber':2,'value':-1.5}");
                    Assert.True(feed.Wait(() => feed.Of<TimeAdjustmentEventArgs>("TimeAdjustment").Count == 2));
                    Assert.Equal(new[] { 2.5, -1.5 }, feed.Of<TimeAdjustmentEventArgs>("TimeAdjustment").Select(e => e.Value));
                }
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = before;
            }
        }

        [Fact]
        public void ReceivedMessage_SplitAcrossTwoReadsIsJoined()
        {
            using (var feed = new Feed())
            {
                feed.Connect();
                // SendRaw bypasses Send, so the quotes are swapped here and CR LF is added by
                // hand.
                var text = Teams.Replace('\'', '"');
                // 40 characters without CR LF: one packet is received, but no message completes.
                feed.SendRaw(text.Substring(0, 40));
                Assert.True(feed.Wait(() => feed.Of<ReceivedPacketEventArgs>("ReceivedPacket").Count == 1));
                // The rest with CR LF completes the message, joined with the first part.
                feed.SendRaw(text.Substring(40) + "\r\n");

                Assert.True(feed.Wait(() => feed.Of<ReceivedMessageEventArgs>("ReceivedMessage").Count == 1));
                Assert.Equal("teams", feed.Of<ReceivedMessageEventArgs>("ReceivedMessage")[0].ReceivedMessage.GetMessageType());
                Assert.Equal("Nymburk", Reader.TeamData.GetTeam2().Name);

                // a read that ends right after a brace inside the message
                var afterBrace = text.IndexOf("},") + 1;
                // afterBrace is just past the brace closing team 1's detail object, so this part
                // ends in a brace as a whole object would.
                feed.SendRaw(text.Substring(0, afterBrace));
                // Three packets: two from the first message and one from this part, with still
                // only one message.
                Assert.True(feed.Wait(() => feed.Of<ReceivedPacketEventArgs>("ReceivedPacket").Count == 3));
                feed.SendRaw(text.Substring(afterBrace) + "\r\n");
                Assert.True(feed.Wait(() => feed.Of<ReceivedMessageEventArgs>("ReceivedMessage").Count == 2));
            }
        }

        [Fact]
        public void ReceivedMessage_CutByALostConnectionIsNotJoinedToTheNextConnections()
        {
            var text = Teams.Replace('\'', '"');
            using (var feed = new Feed())
            {
                feed.Connect();
                feed.SendRaw(text.Substring(0, 40));
                Assert.True(feed.Wait(() => feed.Of<ReceivedPacketEventArgs>("ReceivedPacket").Count == 1));
            }
            // The first feed's Dispose closed its connection with 40 characters pending. Exactly
            // one message on the second feed shows that fragment was not put in front of the new
            // text.
            using (var feed = new Feed())
            {
                feed.Connect();
                feed.SendRaw(text.Substring(0, 40));
                Assert.True(feed.Wait(() => feed.Of<ReceivedPacketEventArgs>("ReceivedPacket").Count == 1));
                feed.SendRaw(text.Substring(40) + "\r\n");
                Assert.True(feed.Wait(() => feed.Of<ReceivedMessageEventArgs>("ReceivedMessage").Count == 1));
            }
        }

        [Fact]
        public void Connect_RefusedRaisesConnectionError()
        {
            using (var feed = new Feed())
            {
                // Connects straight to a port with no listener, bypassing Feed.Connect, so no
                // client is accepted and Dispose skips its wait.
                Reader.Connect("127.0.0.1", LocalHttp.FreePort());
                // The error has been raised by the time Connect returns.
                Assert.Single(feed.Of<ConnectionErrorEventArgs>("ConnectionError"));
                Assert.Empty(feed.Of<EventArgs>("Connected"));
            }
        }

        [Fact]
        public void Disconnect_RaisesDisconnectedAndClearsTeamsAndBoxScore()
        {
            using (var feed = new Feed())
            {
                feed.Connect();
                feed.Send(Teams, BoxScore);
                // Waits until the box score message has been handled.
                Assert.True(feed.Wait(() => Reader.BoxScoreData != null));

                Reader.Disconnect();
                Assert.NotEmpty(feed.Of<EventArgs>("Disconnected"));
                Assert.Null(Reader.TeamData);
                Assert.Null(Reader.BoxScoreData);
                // the aborted receive calls back later and reads the static socket: let it pass before another test connects
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void ReceivedMessage_ThatFailsRaisesReceivedMessageErrorAndDisconnects()
        {
            using (var feed = new Feed())
            {
                feed.Connect();
                // a player the box score doesn't hold
                feed.Send(Teams, BoxScore, "{'type':'action','actionNumber':1,'teamNumber':1,'pno':99,'actionType':'rebound','subType':'defensive','success':1}");

                // A failure while handling a message raises ReceivedMessageError, ends the
                // connection and clears BoxScoreData.
                Assert.True(feed.Wait(() => feed.Of<EventArgs>("Disconnected").Count > 0));
                // Exactly one error is raised, and its exception is an InvalidOperationException,
                // for the pno 99 that the box score lacks.
                Assert.IsType<InvalidOperationException>(Assert.Single(feed.Of<ReceiveMessageErrorEventArgs>("ReceivedMessageError")).Exception);
                Assert.Null(Reader.BoxScoreData);
            }
        }

        /// <summary>The scorer's feed for one test: a TcpListener on 127.0.0.1 that sends the messages it is given.
        /// It records every event of the static MelbeVio.Reader while it lives, and leaves the Reader disconnected and unsubscribed.</summary>
        internal sealed class Feed : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free loopback port, which Port reads back once the
            /// listener has started.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Set by Accept; it stays null when the Reader never connected, which Dispose checks.
            /// </summary>
            private TcpClient client;
            /// <summary>
            /// Events may be raised on threads other than the test's while the test reads them,
            /// hence a concurrent queue of name and argument pairs in the order raised.
            /// </summary>
            private readonly ConcurrentQueue<KeyValuePair<string, EventArgs>> raised = new ConcurrentQueue<KeyValuePair<string, EventArgs>>();
            /// <summary>
            /// The delegates added, kept so Dispose removes exactly these from the static events.
            /// </summary>
            private readonly List<KeyValuePair<EventInfo, Delegate>> handlers = new List<KeyValuePair<EventInfo, Delegate>>();

            public Feed()
            {
                listener.Start();
                foreach (var ev in typeof(Reader).GetEvents())
                {
                    var name = ev.Name;
                    // name is a fresh local for each event, so each handler records its own
                    // event's name.
                    EventHandler<EventArgs> record = (s, e) => raised.Enqueue(new KeyValuePair<string, EventArgs>(name, e));
                    // A method taking EventArgs can be bound to a delegate whose parameter is any
                    // class derived from it, so one method serves every event's handler type.
                    var handler = Delegate.CreateDelegate(ev.EventHandlerType, record.Target, record.Method);
                    // The target is null because the events are static.
                    ev.AddEventHandler(null, handler);
                    handlers.Add(new KeyValuePair<EventInfo, Delegate>(ev, handler));
                }
            }

            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            /// <summary>Connects the Reader to this feed and returns the client's first line, its request.</summary>
            public string Connect()
            {
                Reader.Connect("127.0.0.1", Port);
                return Accept();
            }

            /// <summary>Takes the Reader's connection and returns its first line, its request.</summary>
            public string Accept()
            {
                // Pending turns true once the Reader's connection is waiting; after ten seconds
                // without it, this throws.
                if (!Wait(listener.Pending)) throw new TimeoutException("the Reader did not connect");
                client = listener.AcceptTcpClient();
                // The StreamReader is not disposed, because that would close the network stream
                // that SendRaw writes to.
                return new StreamReader(client.GetStream()).ReadLine();
            }

            /// <summary>
            /// All messages go in one write, so the Reader may receive several in one read.
            /// </summary>
            public void Send(params string[] messages) => SendRaw(string.Concat(messages.Select(m => m.Replace('\'', '"') + "\r\n")));

            public void SendRaw(string text)
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// The cast through object lets any T compile; events of that name must carry T, or the
            /// cast throws. The list is a copy, so events raised later do not change it.
            /// </summary>
            public List<T> Of<T>(string name) => raised.Where(r => r.Key == name).Select(r => (T)(object)r.Value).ToList();

            /// <summary>
            /// Returns false if done is still false after ten seconds, which the tests assert
            /// against.
            /// </summary>
            public bool Wait(Func<bool> done) => SpinWait.SpinUntil(done, TimeSpan.FromSeconds(10));

            public void Dispose()
            {
                // the feed ends first: the Reader's pending receive then disconnects it, and no late one meets the next test's socket
                if (client != null)
                {
                    client.Close();
                    Wait(() => Of<EventArgs>("Disconnected").Count > 0);
                }
                // Called even when no client ever connected, so the Reader always ends
                // disconnected.
                Reader.Disconnect();
                listener.Stop();
                // Without removal, the handlers of earlier feeds would stay on the static events.
                foreach (var h in handlers) h.Key.RemoveEventHandler(null, h.Value);
            }
        }
    }
}
