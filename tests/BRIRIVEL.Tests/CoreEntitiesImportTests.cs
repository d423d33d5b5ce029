/*
 * Tests the importers against fixed samples: XML element parsers (Florbal matches and players, Bpa
 * games), JSON models read by JavaScriptSerializer (the Fotbal game list), and lists fetched over
 * HTTP (the Lakros game list and the SportovniServis start and final lists). Each test checks the
 * mapped fields, including what missing or empty values become. The Lakros test reaches its fixed
 * URL through a proxy on loopback by replacing WebRequest.DefaultWebProxy, a process-wide setting,
 * which is why the class sits in its own non-parallel collection.
 */
using BRIRIVEL.Core.Entities.Import;
using BRIRIVEL.Core.Entities.SportovniServis;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using Xunit;
using FlorbalMatches = BRIRIVEL.Core.Entities.Florbal.MatchRelated.Parser;

namespace BRIRIVEL.Tests
{
    /// <summary>
    /// DisableParallelization keeps this collection from running alongside any other, so the proxy
    /// swap cannot reach other tests' web requests.
    /// </summary>
    [CollectionDefinition("DefaultWebProxy", DisableParallelization = true)]
    public class DefaultWebProxyCollection { }

    [Collection("DefaultWebProxy")]
    public class CoreEntitiesImportTests
    {
        [Fact]
        public void Florbal_MatchReadsScoreStartAndBothTeams()
        {
            // Date and time arrive as separate elements and are combined into Starting. Club and
            // team ids, names and abbreviations go to Home and Away.
            var match = FlorbalMatches.GetMatch(XElement.Parse(@"<match><match_id>4711</match_id><round>12</round><home_score>5</home_score><away_score>3</away_score>
                <date>2021-03-14</date><time>17:00</time><match_status>odehráno</match_status><match_status_id>3</match_status_id>
                <club_home_id>10</club_home_id><team_home_id>100</team_home_id><club_home_logo>h.png</club_home_logo><team_home_name>Tatran Střešovice</team_home_name><team_home_abbr>TAT</team_home_abbr>
                <club_away_id>20</club_away_id><team_away_id>200</team_away_id><club_away_logo>a.png</club_away_logo><team_away_name>Florbal Mladá Boleslav</team_away_name><team_away_abbr>MB</team_away_abbr></match>"));

            Assert.Equal(4711, match.MatchId);
            Assert.Equal(12, match.Round);
            Assert.Equal(5, match.ScoreHome);
            Assert.Equal(3, match.ScoreAway);
            Assert.Equal(new DateTime(2021, 3, 14, 17, 0, 0), match.Starting);
            Assert.Equal(3, match.StatusID);
            Assert.Equal("TAT", match.Home.Abbr);
            Assert.Equal(100, match.Home.TeamId);
            Assert.Equal("Florbal Mladá Boleslav", match.Away.NameImported);
            Assert.Equal(20, match.Away.ClubId);
        }

        [Fact]
        public void Florbal_RosterAndLineupPlayersGetTheirPostAndAMissingNumberStaysEmpty()
        {
            // With true, the surname is read from prijmeni; with false, from surname. Post
            // "brankář" gives SportPlayerTypeID 5 and "forward" gives 1.
            var roster = new Florbal.GamePlayer(XElement.Parse("<player><name>Jan</name><prijmeni>Novák</prijmeni><year>1999</year><post>brankář</post><jersey_number>1</jersey_number><lineup>2</lineup></player>"), true);
            var lineup = new Florbal.GamePlayer(XElement.Parse("<player><name>Petr</name><surname>Dvořák</surname><year>2001</year><status>hraje</status><post>forward</post><number></number><lineup>1</lineup></player>"), false);

            Assert.Equal("Novák", roster.surname);
            Assert.Equal(1999, roster.year);
            Assert.Equal(1, roster.number);
            Assert.Equal(2, roster.lineup);
            Assert.Equal(5, roster.SportPlayerTypeID);
            Assert.Equal("Dvořák", lineup.surname);
            // An empty number element gives null, not 0.
            Assert.Null(lineup.number);
            Assert.Equal(1, lineup.SportPlayerTypeID);
            // Also pins that ToInteger on an empty string throws FormatException.
            Assert.Throws<FormatException>(() => "".ToInteger());
        }

        [Fact]
        public void Fotbal_GameListDeserializesAndGivesTheGameStart()
        {
            // The JSON keys match the model's Czech property names as they stand. GameStart is
            // checked against DatumCasZapasu.
            var list = new JavaScriptSerializer().Deserialize<Fotbal.GameList>(@"{""pocetZaznamu"":1,""polozky"":[{""ZapasPublishId"":""6f1d3c2e-0000-4000-8000-000000000001"",
                ""Domaci"":""SK Slavia Praha"",""Hoste"":""FC Baník Ostrava"",""DatumCasZapasu"":""2021-08-14T17:00:00"",""Kolo"":4,""VysledekDomaciVcetnePenalt"":2}]}");

            var game = Assert.Single(list.polozky);
            Assert.Equal(new Guid("6f1d3c2e-0000-4000-8000-000000000001"), game.ZapasPublishId);
            Assert.Equal("FC Baník Ostrava", game.Hoste);
            Assert.Equal(4, game.Kolo);
            Assert.Equal(new DateTime(2021, 8, 14, 17, 0, 0), game.GameStart);
        }

        [Fact]
        public void Bpa_GameReadsTeamsAndDateAndAMissingRoundStaysZero()
        {
            // The sample has no kolo element, so kolo keeps 0. utime stays text, as the later
            // assertion expects.
            var game = new Bpa.Game(XElement.Parse(@"<zapas><id_zapasu>881</id_zapasu><stav_zapasu>2</stav_zapasu>
                <klub_domaci><id>5</id><nazev>HC Kobra Praha</nazev><zkratka>KOB</zkratka><url_logo>k.png</url_logo></klub_domaci>
                <klub_hoste><id>6</id><nazev>HC Pardubice</nazev><zkratka>PCE</zkratka><url_logo>p.png</url_logo></klub_hoste>
                <cas_zapasu><datum><time>2021-10-02 18:00</time><utime>1633190400</utime></datum></cas_zapasu></zapas>"));

            Assert.Equal(881, game.id_zapasu);
            Assert.Equal(0, game.kolo);
            Assert.Equal(2, game.stav_zapasu);
            Assert.Equal("KOB", game.klub_domaci.zkratka);
            Assert.Equal(6, game.klub_hoste.id);
            Assert.Equal("1633190400", game.datum.utime);
        }

        [Fact]
        public void Lakros_ReadGamesThroughAProxyOnThisMachine()
        {
            // home-id is a JSON number and visiting-id a string. The test expects HomeID as "12"
            // and ImportId as 501, read from the string id.
            var json = @"{""game-list"":[{""id"":""501"",""home-id"":12,""visiting-id"":""13"",""home-name"":""LCC Jihlava"",""visiting-name"":""LC Praha"",
                ""year"":""2021"",""month"":""05"",""day"":""08"",""time-simple"":""14:30""}]}";
            // a proxy on 127.0.0.1 answers the request for the fixed URL
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the proxy.
            listener.Start();
            string requestLine = null;
            // A background thread, so one still blocked in AcceptTcpClient does not keep the test
            // process alive.
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream);
                    // A request sent through a proxy carries the absolute URL in its request line,
                    // so this line shows which address was asked for.
                    requestLine = reader.ReadLine();
                    // The headers are read up to the blank line before answering, so the client
                    // has finished sending its request.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    // Content-Length is the UTF-8 byte count, matching the bytes written, and
                    // Connection: close ends the exchange after this one answer.
                    var answer = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + Encoding.UTF8.GetByteCount(json) + "\r\nConnection: close\r\n\r\n" + json);
                    stream.Write(answer, 0, answer.Length);
                }
            }) { IsBackground = true }.Start();
            var proxy = WebRequest.DefaultWebProxy;
            // DefaultWebProxy is static and process-wide, so it is saved first and restored in
            // finally.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                var game = Assert.Single(new Lakros.GameList().ReadGames(2021));
                Assert.Equal("GET http://api.pointbench.com/nbll/2021/game-list HTTP/1.1", requestLine);
                Assert.Equal(501, game.ImportId);
                Assert.Equal("12", game.HomeID);
                Assert.Equal("LC Praha", game.AwayName);
                Assert.Equal(new DateTime(2021, 5, 8, 14, 30, 0), game.Start);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        [Fact]
        public void SportovniServis_StartListAndFinalListWithItsHeaderRow()
        {
            StartingList start;
            // The server answers with this fixed body: one track holding one racer.
            using (var server = new LocalHttp(@"[{""name"":""Muži 10 km"",""contestants"":[{""jméno"":""Jan"",""příjmení"":""Novák"",""klub"":""SK Praha"",""číslo"":12,""ročník"":1990}]}]"))
                start = Parser.GetRacerStartList(server.Url);
            var racer = Assert.Single(Assert.Single(start.StartingTracks).Racers);
            Assert.Equal("Novák", racer.LastName);
            Assert.Equal(12, racer.Number);
            Assert.Equal(1990, racer.BornYear);

            FinalList final;
            // The first row, with contestantId -1, is the header, and its cell texts name the
            // columns. GetCellIndex("Jméno") is therefore 2, counting Place as 0, and an absent
            // column such as "Čas" gives -1.
            using (var server = new LocalHttp(@"{""trackResults"":[{""resultLists"":[{""name"":""Muži"",""trackId"":3,""results"":{""rows"":[
                {""contestantId"":-1,""cells"":[{""text"":""Place""},{""text"":""No.""},{""text"":""Jméno""},{""text"":""Příjmení""},{""text"":""Ročník""},{""text"":""Klub""}]},
                {""contestantId"":77,""cells"":[{""text"":""1""},{""text"":""12""},{""text"":""Jan""},{""text"":""Novák""},{""text"":""""},{""text"":""SK Praha"",""comment"":""DNF""}]}]}}]}]}"))
                final = Parser.GetRacerFinalList(server.Url);
            var track = Assert.Single(final.FinalTracks);
            Assert.Equal(3, track.TrackId);
            Assert.Equal(2, track.GetCellIndex("Jméno"));
            Assert.Equal(-1, track.GetCellIndex("Čas"));
            var finisher = Assert.Single(track.Racers);
            Assert.Equal(1, finisher.Rank);
            Assert.Equal(12, finisher.Number);
            Assert.Equal("Novák", finisher.LastName);
            // The empty Ročník cell gives a null BornYear. The Klub cell's DNF comment leaves Team
            // as the cell's text.
            Assert.Null(finisher.BornYear);
            Assert.Equal("SK Praha", finisher.Team);
        }
    }
}
