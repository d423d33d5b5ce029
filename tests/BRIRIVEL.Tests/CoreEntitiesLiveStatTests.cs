/*
 * Checks the readers of live game statistics. One reader fetches a live data JSON over HTTP from a
 * local server and returns a DataRow, which must also round-trip through XmlSerializer. Static
 * parsers turn play-by-play and team JSON texts into rows and teams. Each test feeds literal JSON
 * and checks the converted fields, including clock strings turned into seconds or TimeSpans and
 * missing numbers turned into nulls.
 */
using BRIRIVEL.Core.Entities.AltavelLiveStat;
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;
using PlayByPlay = BRIRIVEL.Core.Entities.AltavelCutData.PlayByPlay;
using CutTeam = BRIRIVEL.Core.Entities.AltavelCutData.Team;

namespace BRIRIVEL.Tests
{
    public class CoreEntitiesLiveStatTests
    {
        /// <summary>
        /// Team "1" is read as Home and team "2" as Away. The player times test unusual clock
        /// strings: "12:60" has 60 in the seconds field and "1:05:30" has three parts.
        /// </summary>
        private const string DataJson = @"{""clock"":""08:12"",""period"":2,""periodType"":""REGULAR"",""tm"":{
            ""1"":{""name"":""BK Opava"",""code"":""OPA"",""score"":40,""full_score"":40,""coach"":""Petr Czudek"",""tot_sFieldGoalsMade"":15,
                 ""pl"":{""1"":{""firstName"":""Jan"",""familyName"":""Novák"",""shirtNumber"":7,""sMinutes"":""12:60"",""sPoints"":9,""starter"":1}}},
            ""2"":{""name"":""USK Praha"",""code"":""USK"",""score"":38,""full_score"":38,
                 ""pl"":{""4"":{""firstName"":""Eva"",""familyName"":""Malá"",""shirtNumber"":11,""sMinutes"":""1:05:30""}}}}}";

        [Fact]
        public void AltavelLiveStat_TryParseReadsTheDataAndTheRowSurvivesXmlSerializer()
        {
            DataRow row;
            // The server is disposed right after TryParse, so the whole response must be read
            // inside that call.
            using (var server = new LocalHttp(DataJson))
                row = Parser.TryParse(server.Url);

            Assert.Equal(2, row.Period);
            // "08:12" becomes 492 seconds, the clock being minutes and seconds.
            Assert.Equal(8 * 60 + 12, row.Clock);
            Assert.Equal("BK Opava", row.Home.Name);
            Assert.Equal(15, row.Home.FieldGoalsMade);
            Assert.Equal(38, row.Away.Score);
            var jan = Assert.Single(row.Home.Players);
            // "12:60" gives 12 × 60 + 60 = 780 seconds, so the 60 seconds roll over into a
            // thirteenth minute.
            Assert.Equal(13 * 60, jan.GameTime);
            Assert.Equal(1, jan.Starter);
            // "1:05:30" is read as hours, minutes and seconds: 3600 + 300 + 30 = 3930, which
            // equals 65 × 60 + 30.
            Assert.Equal(65 * 60 + 30, row.Away.Players[0].GameTime);

            // Serializing and reading back checks that DataRow, its teams and its players keep the
            // parsed values in members XmlSerializer can write and read.
            var serializer = new XmlSerializer(typeof(DataRow));
            var xml = new StringWriter();
            serializer.Serialize(xml, row);
            var back = (DataRow)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal(row.Clock, back.Clock);
            Assert.Equal("Petr Czudek", back.Home.CoachName);
            Assert.Equal("Novák", back.Home.Players[0].LastName);
            Assert.Equal(9, back.Home.Players[0].Points);
            Assert.Equal(11, back.Away.Players[0].ShirtNumber);
        }

        [Fact]
        public void AltavelLiveStat_UnreadableUrlIsReportedAndAMatchUrlBecomesItsDataUrl()
        {
            // FreePort gives a port with nothing listening, so the request fails and TryParse
            // raises an Exception whose message starts with the URL.
            var refused = "http://127.0.0.1:" + LocalHttp.FreePort() + "/data.json";
            Assert.StartsWith("Chyba cteni url: " + refused, Assert.Throws<Exception>(() => Parser.TryParse(refused)).Message);
            // The match page path /u/<code>/<id>/bs.html maps to /data/<id>/data.json on the same
            // host, keeping only the numeric match id.
            Assert.Equal("https://www.fibalivestats.com/data/123456/data.json", Parser.GetDataUrl("https://www.fibalivestats.com/u/BRIRIVEL/123456/bs.html"));
        }

        [Fact]
        public void AltavelCutData_PlayByPlayRowsCarryClockScoreAndPlayer()
        {
            // The second action has no teamNumber or pno.
            var rows = PlayByPlay.Parser.GetRows(@"{""actions"":[
                {""actionNumber"":51,""clock"":""00:05:09"",""timeActual"":""2020-07-15T18:02:01.764Z"",""period"":1,""periodType"":""REGULAR"",
                 ""actionType"":""2pt"",""success"":1,""subType"":""Dunk"",""scoreHome"":""2"",""scoreAway"":""0"",""teamNumber"":1,""pno"":13},
                {""actionNumber"":52,""clock"":""10:00:00"",""timeActual"":""2020-07-15T18:03:00Z"",""period"":2,""periodType"":""REGULAR"",
                 ""actionType"":""period"",""success"":1,""subType"":""start"",""scoreHome"":""2"",""scoreAway"":""0""}]}");

            Assert.Equal(2, rows.Count);
            Assert.Equal(2, rows[0].Score1);
            Assert.Equal(0, rows[0].Score2);
            Assert.Equal(13, rows[0].Pno);
            Assert.Equal("Dunk", rows[0].SubType);
            // An absent teamNumber stays null rather than zero.
            Assert.Null(rows[1].TeamNumber);
            // The three-part clock "10:00:00" comes out as 10 minutes, so its first field is
            // minutes. The score strings "2" and "0" become the numbers Score1 and Score2.
            Assert.Equal(TimeSpan.FromMinutes(10), rows[1].Clock);
        }

        [Fact]
        public void AltavelCutData_TeamsCarryDetailAndPlayers()
        {
            var teams = CutTeam.Parser.GetTeams(@"{""teams"":[
                {""teamNumber"":1,""detail"":{""teamName"":""BK Opava"",""teamCode"":""OPA""},
                 ""players"":[{""pno"":1,""familyName"":""Novák"",""firstName"":""Jan"",""shirtNumber"":7},{""pno"":2,""familyName"":""Dvořák"",""firstName"":""Petr""}]}]}");

            var team = Assert.Single(teams);
            Assert.Equal("BK Opava", team.Name);
            Assert.Equal("OPA", team.Code);
            Assert.Equal(7, team.Players[0].ShirtNumber);
            // A player without shirtNumber gets null, and a Team built with no data gives "N/K" as
            // its Name.
            Assert.Null(team.Players[1].ShirtNumber);
            Assert.Equal("N/K", new CutTeam.Team().Name);
        }
    }
}
