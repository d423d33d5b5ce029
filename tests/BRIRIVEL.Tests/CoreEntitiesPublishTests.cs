/*
 * Exercises the entities behind publishing and cutting streamed videos. These are CDN statistics
 * parsers, the checks that decide whether a finished video may be published, the cut timeline, the
 * form data for the cut machine, a DASH manifest reader, web settings, the restream checker's
 * record list, and shootout names and images. Each test builds its objects in memory, calls one
 * method and compares the text or numbers it returns. Only the restream tests touch shared static
 * state; they use their own video ids and remove them afterwards.
 */
using BRIRIVEL.Core.Entities.AutomaticPublish;
using BRIRIVEL.Core.Entities.CutInfo;
using BRIRIVEL.Core.Entities.CutMachine;
using BRIRIVEL.Core.Entities.Dash.Live;
using BRIRIVEL.Core.Entities.Encoder;
using BRIRIVEL.Core.Entities.RestreamChecker;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Xml.Serialization;
using Xunit;
using BandwidthParser = BRIRIVEL.Core.Entities.Cdn77.Bandwidth.Parser;
using TrafficParser = BRIRIVEL.Core.Entities.Cdn77.Traffic.Parser;
using ShootoutPlayer = BRIRIVEL.Core.Entities.Shootout.Player;
using ShootoutTeam = BRIRIVEL.Core.Entities.Shootout.Team;

namespace BRIRIVEL.Tests
{
    public class CoreEntitiesPublishTests
    {
        [Fact]
        public void Cdn77_BandwidthAndTrafficRowsPerResource()
        {
            // The JSON maps a resource id to Unix timestamps and then to values. One resource
            // gives one row, whose Data keeps the two timestamps in the order written.
            var bandwidth = Assert.Single(new BandwidthParser().Parse(@"{""1234"":{""1600000000"":{""bandwidthCached"":100,""bandwidthNonCached"":50},""1600000300"":{""bandwidthCached"":7,""bandwidthNonCached"":3}}}"));
            Assert.Equal(1234, bandwidth.CdnResourceId);
            Assert.Equal(2, bandwidth.Data.Count);
            Assert.Equal(1600000300, bandwidth.Data[1].Timestamp);
            Assert.Equal(100, bandwidth.Data[0].BandwidthCached);
            Assert.Equal(50, bandwidth.Data[0].BandwidthNonCached);

            var traffic = new TrafficParser().Parse(@"{""11"":{""1600000000"":{""sizeCached"":1000,""sizeNonCached"":24}},""12"":{}}");
            Assert.Equal(new long[] { 11, 12 }, traffic.Select(t => t.CdnResourceId));
            // GetSize adds the cached and non-cached sizes: 1000 + 24 = 1024. Resource "12" has no
            // timestamps, so its size is 0.
            Assert.Equal(1024, traffic[0].GetSize());
            // The expected value is 1600000000 read as seconds after the Unix epoch in UTC.
            Assert.Equal(new DateTime(2020, 9, 13, 12, 26, 40), traffic[0].Data[0].RowDateTime);
            Assert.Equal(0, traffic[1].GetSize());
        }

        /// <summary>
        /// Builds a video that began two hours ago. Its newest encoder report (action 15) and its
        /// single Wowza closing time lie minutesSinceLastReport back, and an action 2 report one
        /// minute older is listed after it. The checks below change one thing in this video to
        /// reach each error code.
        /// </summary>
        private static TodayVideo Finished(int minutesSinceLastReport)
        {
            var starting = DateTime.Now.AddHours(-2);
            var video = new TodayVideo { Starting = starting, WowzaApp = "LorneVio", WowzaStream = "zapas" };
            video.EncoderReports.Add(new EncoderReport { ActionID = 15, Created = DateTime.Now.AddMinutes(-minutesSinceLastReport) });
            video.EncoderReports.Add(new EncoderReport { ActionID = 2, Created = DateTime.Now.AddMinutes(-minutesSinceLastReport - 1) });
            video.AutomaticPublishFiles.Add(new AutomaticPublishFile { WowzaClosingTime = DateTime.Now.AddMinutes(-minutesSinceLastReport) });
            return video;
        }

        [Fact]
        public void AutomaticPublish_AFinishedVideoIsPublishedOnlyAfterTenMinutes()
        {
            // With 20 minutes since the end there is no error. The manifest path lower-cases the
            // app and appends 1 to the stream name, while the video below, which has no publish
            // file, keeps the bare name.
            var ready = Finished(20);
            ready.AnalyzeForPublish();
            Assert.Equal(0, ready.ErrorCode);
            Assert.True(ready.IsSafeTimeToPublish);
            Assert.Equal("https://live-cdn.example/lornevio/zapas1/manifest.mpd", ready.GetLiveStreamManifest());

            // Only 5 minutes after the end, the wait before publishing is not over, giving -11 and
            // its message.
            var early = Finished(5);
            early.AnalyzeForPublish();
            Assert.Equal(-11, early.ErrorCode);
            Assert.Equal("Neuplnula casove prodleva pred zverejnenim", early.GetError());

            // A second publish file that closes now gives -7, even though the first file is old
            // enough.
            var twoFiles = Finished(20);
            twoFiles.AutomaticPublishFiles.Add(new AutomaticPublishFile { WowzaClosingTime = DateTime.Now });
            twoFiles.AnalyzeForPublish();
            Assert.Equal(-7, twoFiles.ErrorCode);

            // A newer report with action 1, put at the front of the list, gives -8.
            var running = Finished(20);
            running.EncoderReports.Insert(0, new EncoderReport { ActionID = 1, Created = DateTime.Now });
            running.AnalyzeForPublish();
            Assert.Equal(-8, running.ErrorCode);

            // A video that starts tomorrow and has no reports or files gives -12.
            var single = new TodayVideo { Starting = DateTime.Now.AddDays(1), WowzaApp = "bririvel", WowzaStream = "zapas" };
            single.AnalyzeForPublish();
            Assert.Equal(-12, single.ErrorCode);
            Assert.Equal("https://live-cdn.example/bririvel/zapas/manifest.mpd", single.GetLiveStreamManifest());
        }

        [Fact]
        public void PrepareCut_TimeLineKeepsTheLastStartBeforeTheVideoAndCountsOffsetsAcrossAStop()
        {
            var at = new DateTime(2021, 5, 8, 17, 0, 0);
            var cut = new PrepareCut();
            // Adds a start or stop report at the given minute and second after 17:00.
            void Streaming(int minute, int second, bool started) => cut.Streamings.Add(new Streaming { Reported = at.AddMinutes(minute).AddSeconds(second), Started = started });
            Streaming(40, 0, true);
            Streaming(45, 0, false);
            Streaming(50, 0, true);
            Streaming(55, 0, false);
            Streaming(55, 1, true);
            Streaming(57, 0, true);
            cut.AddBreak(at.AddMinutes(46), "Prestavka", 1);
            cut.AddGoal(at.AddMinutes(52).AddMilliseconds(400), 2, "1:0");
            cut.AddGameAction(at.AddMinutes(58), 3);

            // The video starts at 17:51. Entries before the last start preceding it (17:50) are
            // invalid, along with the 17:46 break. One entry stands for the starts at 17:55:01 and
            // 17:57, giving 8 entries for 9 events. Offsets count streaming time only: the goal is
            // at 2, the stop at 5, the restart keeps 5, and the action at 17:58 gets 5 + 1 = 6.
            cut.MakeTimeLine(at.AddMinutes(51));
            cut.CountTimeLineOfset();

            Assert.Equal(8, cut.TimeLines.Count);
            Assert.Equal(new[] { false, false, false, true, true, true, true, true }, cut.TimeLines.Select(t => t.Valid));
            var valid = cut.TimeLines.Where(t => t.Valid).ToList();
            Assert.Equal(new[] { TimeLineType.StreamingStarted, TimeLineType.Goal, TimeLineType.StreamingStoped, TimeLineType.StreamingStarted, TimeLineType.GameAction }, valid.Select(t => t.Type).ToArray());
            // TotalMinutes is compared exactly, so the goal's offset must be a whole 2 minutes,
            // with its 400 ms dropped.
            Assert.Equal(new[] { 0.0, 2, 5, 5, 6 }, valid.Select(t => t.Offset.TotalMinutes));
            Assert.Equal("1:0", valid[1].Description);
        }

        [Fact]
        public void CutMachine_PostDataListsVideosAndIntervals()
        {
            // A 2-minute cut video at 25 fps, a league round image and a 15 s pre-roll at 50 fps
            // make three intervals. PrepareAdvertLerisVideo turns the pre-roll into video 2.
            var data = new DataObject { CutID = 9 };
            var id = data.AddCutVideo("http://127.0.0.1/1.mp4", "c:\\1.mp4", "ok");
            data.LerisVideo[0].Fps = 25;
            data.LerisVideo[0].Duration = TimeSpan.FromMinutes(2);
            data.AddCutVideoInterval(id);
            data.AddLeagueRoundImage(33);
            data.PreRoll.Add(new Advert { Url = "http://127.0.0.1/pre.mp4", Duration = TimeSpan.FromSeconds(15), Fps = 50 });
            data.PrepareAdvertLerisVideo();

            var post = data.GetCutMachinePostData();

            // target_fps comes from the 25 fps video, count=3 matches the three intervals, and
            // video URLs are URL-encoded with lower-case hex.
            Assert.StartsWith("cut=9&one_video=0&same_fps=0&target_fps=25&count=3&videos[1]=http%3a%2f%2f127.0.0.1%2f1.mp4&videos[2]=http%3a%2f%2f127.0.0.1%2fpre.mp4", post);
            Assert.Contains("&intervals[1][video]=1&intervals[1][start]=00:00:00&intervals[1][end]=00:02:00&", post);
            // The image interval has no video and lasts 5 s. The pre-roll becomes interval 3 and,
            // at 50 fps, is not marked as target fps.
            Assert.Contains("&intervals[1][is_target_fps]=1&intervals[2][image]=http%3a%2f%2fws.media-portal.example%2fCutImages%2fLeagueRoundImage.ashx%3fCutLeagueRoundID%3d33&intervals[2][duration]=00:00:05&intervals[3][video]=2&", post);
            Assert.EndsWith("&intervals[3][end]=00:00:15&intervals[3][has_alpha_start]=0&intervals[3][has_alpha_end]=0&intervals[3][is_alpha]=0&intervals[3][is_target_fps]=0", post);
        }

        [Fact]
        public void DashPlaylist_StreamInfoOfVideoAndAudio()
        {
            var playlist = (Playlist)new XmlSerializer(typeof(Playlist)).Deserialize(new StringReader(
                @"<MPD xmlns=""urn:mpeg:dash:schema:mpd:2011"" publishTime=""2021-05-08T15:30:00Z"" availabilityStartTime=""2021-05-08T14:30:00Z"">
                    <Period id=""0"" start=""PT0S"">
                      <AdaptationSet id=""0"" mimeType=""video/mp4"" width=""1280"" height=""720"" frameRate=""25"">
                        <Representation id=""0"" codecs=""avc1.4d0028"" bandwidth=""2048000"" width=""1280"" height=""720""/></AdaptationSet>
                      <AdaptationSet id=""1"" mimeType=""audio/mp4"">
                        <Representation id=""1"" codecs=""mp4a.40.2"" bandwidth=""131072"" audioSamplingRate=""48000""/></AdaptationSet>
                    </Period></MPD>"));

            // Bandwidths are divided by 1024 (2048000 gives 2000 kbps and 131072 gives 128 kbps),
            // and the codec strings become profile names. The running time is publishTime minus
            // availabilityStartTime: 15:30 − 14:30 = 1 hour.
            Assert.StartsWith("Video: 1280x720, 25fps, 2000 kbps [Main Level 4],<br>Audio: 128 kbps [MPEG-4 AAC-LC], audioSamplingRate: 48000<br>Bezi: 01:00:00, Live cas: ", playlist.GetStreamInfo());
            // With only the audio set left, a fixed message is returned instead.
            playlist.Period.AdaptationSets = playlist.Period.AdaptationSets.Skip(1).ToArray();
            Assert.Equal("No incoming video stream", playlist.GetStreamInfo());
        }

        [Fact]
        public void WebSettings_ReportingUrlsGetVideoAndBreakOrNothing()
        {
            // The URLs are format templates: {0} takes the video id and {1} the break name.
            // BreakEnd is not configured.
            var settings = (WebSettings)new XmlSerializer(typeof(WebSettings)).Deserialize(new StringReader(
                "<Root><SupportPhoneCZ>+420 123</SupportPhoneCZ><ReportingUrl><Action>http://127.0.0.1/a?v={0}</Action><BreakStart>http://127.0.0.1/b?v={0}&amp;n={1}</BreakStart></ReportingUrl></Root>"));

            Assert.Equal("http://127.0.0.1/a?v=15", settings.GetReportingUrlAction(15));
            Assert.Equal("http://127.0.0.1/b?v=15&n=Prestavka", settings.GetReportingUrlBreakStart(15, "Prestavka"));
            // An empty break name, an unset template or a zero video id each give null.
            Assert.Null(settings.GetReportingUrlBreakStart(15, ""));
            Assert.Null(settings.GetReportingUrlBreakEnd(15, "Prestavka"));
            Assert.Null(settings.GetReportingUrlAction(0));
        }

        [Fact]
        public void RestreamChecker_RecordsKeepTheCallersAddressUntilRemoved()
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "restream.aspx", "", new StringWriter()));
            // ListedRecords is static and shared by every test, so this test uses its own video id
            // and removes it at the end.
            ListedRecords.AddRecord(987001, "Finale", new DateTime(2021, 5, 8));

            Assert.True(ListedRecords.ContainsVideo(987001));
            var record = ListedRecords.GetActiveRecords().Single(r => r.VideoId == 987001);
            Assert.Equal("127.0.0.1", record.CreatorUserIP);
            Assert.Equal("Finale", record.VideoName);
            ListedRecords.RemoveRecord(987001);
            Assert.False(ListedRecords.ContainsVideo(987001));
        }

        [Fact]
        public void RestreamChecker_RecordsAddedByRequestsAtOnceAreAllKept()
        {
            // Eight parallel workers share one context, and each worker sets HttpContext.Current
            // on its own thread before adding records.
            var context = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "restream.aspx", "", new StringWriter()));
            Parallel.For(0, 8, t =>
            {
                HttpContext.Current = context;
                for (int i = 0; i < 2000; i++)
                {
                    // Adding the same id again keeps every record, so 8 workers × 2000 adds must
                    // leave 16000 records. Fewer means concurrent adds were lost.
                    ListedRecords.AddRecord(988000 + t, "Zapas", new DateTime(2021, 5, 8));
                    if (i % 100 == 0) Assert.NotEmpty(ListedRecords.GetActiveRecords().Where(r => r.VideoId == 988000 + t));
                }
            });

            Assert.Equal(16000, ListedRecords.GetActiveRecords().Count(r => r.VideoId >= 988000 && r.VideoId < 988008));
            for (int t = 0; t < 8; t++) ListedRecords.RemoveRecord(988000 + t);
        }

        [Fact]
        public void Shootout_PlayerAndTeamNamesAndImages()
        {
            var player = new ShootoutPlayer { Id = 5, Number = 7, LastName = "Novák" };
            // GetFullInfo joins the number and last name with a space. Image index 1 gives an "a"
            // JPEG and index 2 a "b" PNG under the player's id. GetShortName falls back to Name
            // when ShortName is unset.
            Assert.Equal("7 Novák", player.GetFullInfo());
            Assert.Equal("https://shootout.example/Images/Player/5a.jpg", player.GetImageUrl(1));
            Assert.Equal("https://shootout.example/Images/Player/5b.png", player.GetImageUrl(2));
            Assert.Equal("Sparta", new ShootoutTeam { Name = "Sparta" }.GetShortName());
            Assert.Equal("SPA", new ShootoutTeam { Name = "Sparta", ShortName = "SPA" }.GetShortName());
        }
    }
}
