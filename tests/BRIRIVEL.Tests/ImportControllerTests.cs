/*
 * Tests ImportController against the settings file and two live sources: a MelbeVio feed over TCP
 * and the Altavel statistics service over HTTP. Each test writes its import settings into the
 * settings file through TestProgram.Start's extra XML, subscribes to the controller's events and
 * then drives it. The Altavel tests point the static service URL at a LocalHttp server after Start
 * and before any read.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BRIRIVEL.Core.Entities.AltavelLiveStat;
using BRIRIVEL.Encoder.Produkce;
using BRIRIVEL.Encoder.Produkce.ActionController;
using Xunit;

namespace BRIRIVEL.Tests
{
    [Collection("Program")]
    public class ImportControllerTests
    {
        /// <summary>
        /// One player per team; these tests only need a game file that loads.
        /// </summary>
        private static readonly string Players = TestProgram.Players(TestProgram.Player(11, 7, "Novák"), TestProgram.Player(21, 12, "Král"));

        /// <summary>
        /// Placed ahead of the other settings, this becomes the ImportController element the
        /// program reads. The port defaults to 7677 and the Mondo port is left closed.
        /// </summary>
        private static string Import(int type, bool altavelWeb, int port = 7677) =>
            $@"<ImportController ActualImportType=""{type}""><AltavelWeb ImportAltavelWebStatistics=""{altavelWeb}"" />
                 <MelbeVio IpAddress=""127.0.0.1"" Port=""{port}"" GameTime=""1"" AttackTime=""2"" /><Mondo PortName=""/dev/ttyS9"" PortOpen=""false"" /></ImportController>";

        [Fact]
        public void LoadAndSave_KeepTheImportSettingsInTheSettingsFile()
        {
            // The settings start with no import type. Switching to MondoBasket with Altavel web
            // statistics raises SettingsChange carrying the old type and the new flag.
            TestProgram.Start(3, 4, Players, more: Import(0, false));
            ImportSystemTypeEventsArgs change = null;
            Program.ImportController.SettingsChange += (s, e) => change = e;

            Program.ImportController.SetNewImportType(ImportSystemType.MondoBasket, true);
            Program.ImportController.ImportSetting.MelbeVio.Port = 7700;
            Program.ImportController.Save();

            Assert.Equal(ImportSystemType.None, change.OldImportSystemType);
            Assert.True(change.NewImportAltavelWebStatistics);
            // A fresh controller loading the saved file must see the new type, the changed port
            // and the untouched values; AttackTime 2 reads back as ScoreOcr.
            var loaded = new ImportController();
            Assert.True(loaded.Load());
            Assert.Equal(ImportSystemType.MondoBasket, loaded.GetImportType());
            Assert.True(loaded.IsImportBasketbalMondo());
            Assert.Equal(7700, loaded.ImportSetting.MelbeVio.Port);
            Assert.Equal(MelbeVioAttackTime.ScoreOcr, loaded.ImportSetting.MelbeVio.AttackTime);
            Assert.Equal("/dev/ttyS9", loaded.ImportSetting.Mondo.PortName);
        }

        [Fact]
        public void MelbeVioTeams_TheStartConnectsTheFeedAndTheFirstTeamsMessageNamesTheTeams()
        {
            using (var feed = new MelbeVioTests.Feed())
            {
                // Import type 3 makes Start connect to the feed, and the first message the feed
                // receives is expected to contain parameters.
                TestProgram.Start(3, 4, Players, more: Import(3, false, feed.Port));
                var shortcuts = new List<TeamsShortcutChangeEventsArgs>();
                var names = new List<TeamsNameChangeEventsArgs>();
                int received = 0;
                Program.ImportController.TeamsShortcutChange += (s, e) => shortcuts.Add(e);
                Program.ImportController.TeamsNameChange += (s, e) => names.Add(e);
                Program.ImportController.MelbeVioStatisticsReceived += (s, e) => received++;

                Assert.Contains("parameters", feed.Accept());
                // The same teams message is sent twice: both are received, but the shortcut and
                // name changes are each raised once.
                feed.Send(MelbeVioTests.Teams, MelbeVioTests.Teams);

                Assert.True(feed.Wait(() => received == 2));
                Assert.Equal("NYM", Assert.Single(shortcuts).AwayShortcut);
                Assert.Equal("USK Praha", Assert.Single(names).HomeName);
            }
        }

        /// <summary>
        /// The server returns the given answer for every path, so the tests check the requested
        /// path through LastQuery.
        /// </summary>
        private static LocalHttp AltavelService(string answer) => new LocalHttp(answer);

        /// <summary>
        /// XML-serializes a DataRow into the body the Altavel service answers with.
        /// </summary>
        private static string Serialized(DataRow row)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(DataRow)).Serialize(writer, row);
            return writer.ToString();
        }

        [Fact]
        public void AltavelWeb_TheFirstAsyncReadNamesTheTeamsAndTheReadReturnsTheServicesDataRow()
        {
            var row = new DataRow { Period = 2, Home = new Team { Name = "USK Praha", ShortCut = "USK", Score = 40 }, Away = new Team { Name = "ERA Nymburk", ShortCut = "NYM", Score = 38 } };
            using (var service = AltavelService(Serialized(row)))
            {
                TestProgram.Start(3, 4, Players, more: Import(0, true));
                // Set after Start, which loads the URL from the settings. The {VideoId}
                // placeholder is replaced by the settings' VideoId 0, as LastQuery shows.
                BRIRIVEL.Encoder.Produkce.Classes.Settings.WcfDataService.AltavelLiveStatsWebClient = service.Url + "stats?VideoId={VideoId}";

                var names = new List<TeamsNameChangeEventsArgs>();
                int received = 0;
                Program.ImportController.TeamsNameChange += (s, e) => names.Add(e);
                Program.ImportController.AltavelWebStatisticsReceived += (s, e) => received++;

                // Each async read raises AltavelWebStatisticsReceived, but only the first names
                // the teams, so two reads give one TeamsNameChange.
                Program.ImportController.ReadAltavelLiveStatWebAsync();
                Assert.True(System.Threading.SpinWait.SpinUntil(() => received == 1, 10000));
                Program.ImportController.ReadAltavelLiveStatWebAsync();
                Assert.True(System.Threading.SpinWait.SpinUntil(() => received == 2, 10000));
                Assert.Equal("ERA Nymburk", Assert.Single(names).AwayName);
                // The last async result is kept and returned by GetLastAltavelWebStatsData.
                Assert.Equal(40, Program.ImportController.GetLastAltavelWebStatsData().Home.Score);

                // The synchronous read returns the deserialized row directly.
                Assert.Equal(38, Program.ImportController.ReadAltavelLiveStatWeb().Away.Score);
                Assert.Equal("/stats?VideoId=0", service.LastQuery);
            }
        }

        /// <summary>
        /// Neither answer is a serialized DataRow.
        /// </summary>
        [Theory]
        [InlineData("Error")]
        [InlineData("<html><body>Not Found</body></html>")]
        public void AltavelWeb_AnErrorAnswerRaisesTheErrorEvent(string answer)
        {
            using (var service = AltavelService(answer))
            {
                TestProgram.Start(3, 4, Players, more: Import(0, true));
                BRIRIVEL.Encoder.Produkce.Classes.Settings.WcfDataService.AltavelLiveStatsWebClient = service.Url + "stats?VideoId={VideoId}";
                int errors = 0;
                Program.ImportController.AltavelWebStatisticsError += (s, e) => errors++;

                // The synchronous read returns null and the async read fails as well. Each raises
                // the error event, so the test waits for two errors.
                Assert.Null(Program.ImportController.ReadAltavelLiveStatWeb());
                Program.ImportController.ReadAltavelLiveStatWebAsync();

                Assert.True(System.Threading.SpinWait.SpinUntil(() => errors == 2, 10000));
            }
        }
    }
}
