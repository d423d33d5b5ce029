/*
 * Tests several encoder data sources against fakes set up inside the test: saved and pending
 * component lists in the Config folder, an HTTP JSON reader fed by a local server, a fixed-layout
 * judo packet, framed Mondo byte streams built with their own checksum and escaping, and a zip
 * download with extraction. The HdtReader tests install a Windows Forms synchronization context on
 * the test thread and wait for the reader's events with Ui.Pump. The Mondo tests build every frame
 * through MondoFrame. The download test serves archives made by Zip.
 */
using BRIRIVEL.Encoder.Common;
using BRIRIVEL.Encoder2015.Judo;
using HdtReader = BRIRIVEL.Encoder2018.HdtReader.Reader;
using BRIRIVEL.Encoder2018.HdtReader;
using BRIRIVEL.Encoder2018.Mondo;
using Reader = BRIRIVEL.Encoder2018.Mondo.Reader;
using BRIRIVEL.Encoder2018.Mondo.Packet;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BRIRIVEL.Tests
{
    public class LibrariesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so both folders exist before any test runs.
        /// File.Delete in the components test would throw DirectoryNotFoundException if Config were
        /// missing, though it is silent when only the file is absent.
        /// </summary>
        public LibrariesTests()
        {
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Log"));
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"));
        }

        [Fact]
        public void ExternalComponents_SavedComponentsAreInstalledAndTheRestIsToInstall()
        {
            // Removing the saved list means the installed set comes only from the save below.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Components.xml"));
            var available = ExternalComponents.GetAvaiableExternalComponents();
            // Only the first available component is saved, so at least one must be available or
            // available[0] below throws.
            ExternalComponents.SaveInstalledComponents(available.Take(1).ToList());

            var installed = ExternalComponents.GetInstalledComponents();
            Assert.Equal(available[0].FileName, Assert.Single(installed).FileName);
            Assert.Equal(available[0].ServerUrl, installed[0].ServerUrl);
            // The components not saved must come back as still to install, in the order of the
            // available list. With three available, that is the last two.
            Assert.Equal(available.Skip(1).Select(c => c.FileName), ExternalComponents.GetComponentsToInstall().Select(c => c.FileName));
        }

        [Fact]
        public void HdtReader_TestReadingRaisesDataAndARefusedUrlRaisesReadError()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The local server answers every request with this JSON; only the fields asserted
            // below matter.
            using (var server = new LocalHttp("{\"HomeParticipantName\":\"Sparta\",\"HomeParticipantScore\":\"3\",\"MainTime\":\"12:34\"}"))
            {
                var reader = new HdtReader();
                Data data = null;
                reader.DataReceived += (s, e) => data = e.Data;
                reader.TestReading(server.Url);
                // Ui.Pump reports whether the condition came true while it waited, so a false
                // result fails the assertion.
                Assert.True(Ui.Pump(() => data != null));
                Assert.Equal("Sparta", data.HomeParticipantName);
                Assert.Equal("12:34", data.MainTime);
            }

            // FreePort gives a port with no listener, so the request to it is refused.
            var refused = "http://127.0.0.1:" + LocalHttp.FreePort() + "/";
            // DataUrl points at the same refused address, so any polling the test read started
            // would raise more ReadError events, which the last check counts.
            var failing = new HdtReader { DataUrl = refused };
            string error = null;
            int errors = 0;
            failing.ReadError += (s, e) => { error = e.Message; errors++; };
            failing.TestReading(refused);
            Assert.True(Ui.Pump(() => error != null));
            // a test read starts no polling (its timer would read DataUrl each second)
            Assert.False(Ui.Pump(() => errors > 1, 2));
        }

        [Fact]
        public void HdtReader_StartReadingPollsTheUrl()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var server = new LocalHttp("{\"Period\":\"2\"}"))
            {
                var reader = new HdtReader { DataUrl = server.Url };
                var periods = new List<string>();
                reader.DataReceived += (s, e) => periods.Add(e.Data.Period);
                // Two DataReceived events show that DataUrl was requested more than once.
                reader.StartReading(50);
                Assert.True(Ui.Pump(() => periods.Count >= 2));
                // Stopped before the values are checked and before the server is disposed.
                reader.StopReading();
                Assert.All(periods, p => Assert.Equal("2", p));
            }
        }

        [Fact]
        public void HdtReader_StopReadingDuringADownloadStopsThePolling()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The server's handler blocks each request on this event, which holds the first
            // download open while StopReading is called.
            var answer = new ManualResetEventSlim();
            int requests = 0, received = 0;
            // The handler runs on the server's thread while the test reads the count, hence
            // Interlocked.
            using (var server = new LocalHttp(r => { Interlocked.Increment(ref requests); answer.Wait(); return Encoding.UTF8.GetBytes("{\"Period\":\"1\"}"); }))
            {
                var reader = new HdtReader { DataUrl = server.Url };
                reader.DataReceived += (s, e) => received++;
                reader.StartReading(50);
                // Waits until exactly one request is in flight.
                Assert.True(Ui.Pump(() => requests == 1));
                reader.StopReading();
                answer.Set();
                // The download already under way still completes after the stop and delivers its
                // one DataReceived.
                Assert.True(Ui.Pump(() => received == 1));
                // No second request within the short wait shows that finishing that download does
                // not restart the polling.
                Assert.False(Ui.Pump(() => requests > 1, 1));
            }
        }

        [Fact]
        public void HdtReader_AnswerThatIsNotJsonRaisesReadErrorAndThePollingGoesOn()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            int requests = 0;
            // The first answer is an HTML error page and every later one is valid JSON, so one
            // ReadError must be followed by data from a later poll.
            using (var server = new LocalHttp(r => Encoding.UTF8.GetBytes(Interlocked.Increment(ref requests) == 1 ? "<html>502 Bad Gateway</html>" : "{\"Period\":\"3\"}")))
            {
                var reader = new HdtReader { DataUrl = server.Url };
                string error = null, period = null;
                reader.ReadError += (s, e) => error = e.Message;
                reader.DataReceived += (s, e) => period = e.Data.Period;
                reader.StartReading(50);
                // Data arriving at all proves the polling went on after the failed parse.
                Assert.True(Ui.Pump(() => period != null));
                reader.StopReading();
                Assert.NotNull(error);
            }
        }

        [Fact]
        public void JudoPacket_DecodesTimeScoresAndWindows1250Names()
        {
            // A 216-byte packet filled with spaces, so every byte not written below holds a space.
            var data = Enumerable.Repeat((byte)' ', 216).ToArray();
            // windows-1250 is a single-byte code page, so each character, including Á, Š and ř,
            // takes one byte and offsets match character positions. Example: "Nováková Šárka"
            // fills bytes 63 to 76.
            void Put(int at, string text) => Encoding.GetEncoding("windows-1250").GetBytes(text).CopyTo(data, at);
            // Offsets as the asserts read them: 29 age group letter, 34 timer flag, 35 minutes, 36
            // and 37 seconds, 56 white short name, 63 white long name, 93 white ippon, 125 blue
            // long name, 158 blue penalty.
            Put(29, "J");
            Put(34, "1");
            Put(35, "3");
            Put(36, "45");
            Put(56, "NOVÁ");
            Put(63, "Nováková Šárka");
            Put(93, "1");
            Put(125, "Dvořák");
            Put(158, "2");

            var packet = new UdpDataPacket(data);

            Assert.Equal("Juniors", packet.AgeGroup);
            Assert.True(packet.TimerFlag);
            Assert.Equal("3:45", packet.Time);
            Assert.Equal("NOVÁ", packet.NameWhiteShort);
            // Long names are compared after Trim, since the spaces filling the rest of their field
            // may remain.
            Assert.Equal("Nováková Šárka", packet.NameWhiteLong.Trim());
            Assert.Equal("Dvořák", packet.NameBlueLong.Trim());
            Assert.Equal("1", packet.IpponWhite);
            Assert.Equal("2", packet.PenaltyBlue);
        }

        /// <summary>
        /// Builds one Mondo frame: byte 2, then the body (0x41, 0x42 and the event bytes), then its
        /// CRC low byte and high byte, then byte 3. Any 2, 3 or 27 inside the body or CRC is
        /// written as 27 followed by 4, 5 or 27, so 2 and 3 appear only at the ends.
        /// </summary>
        private static byte[] MondoFrame(string events, bool breakCrc = false)
        {
            var body = new byte[] { 0x41, 0x42 }.Concat(events.Select(c => (byte)c)).ToArray();
            // The CRC covers only the unescaped body, not the delimiters or itself.
            var crc = new DataPacket().GetCRC(body);
            // Flipping the low byte keeps the frame well formed but makes its checksum wrong.
            if (breakCrc) crc ^= 0xFF;
            var frame = new List<byte> { 2 };
            foreach (var b in body.Concat(new[] { (byte)(crc & 0xFF), (byte)(crc >> 8) }))
            {
                // Example: a CRC low byte of 3 is written as 27, 5.
                if (b == 2 || b == 3 || b == 27) frame.AddRange(new byte[] { 27, (byte)(b == 2 ? 4 : b == 3 ? 5 : 27) });
                else frame.Add(b);
            }
            frame.Add(3);
            return frame.ToArray();
        }

        [Fact]
        public void MondoReader_ParsesFramesAcrossReadsOncePerFrame()
        {
            var reader = new Reader();
            var packets = new List<ParsedPacked>();
            reader.PacketReceived += (s, e) => packets.Add(e.ParsedPacked);

            // Each event is a code byte followed by its digits: 0x17 home score 012, 0x1F away
            // score 009, 0x15 period 3. The code is a separate literal because C# \x reads up to
            // four hex digits, so "\x17012" would be one character.
            var first = MondoFrame("\x17" + "012\x1f" + "009\x15" + "3");
            // The first frame is split after five bytes, so the reader must keep a partial frame
            // between calls.
            reader.ParseBytes(first.Take(5).ToArray());
            // The CR LF after the closing byte lies between frames.
            reader.ParseBytes(first.Skip(5).Concat(new byte[] { 0x0D, 0x0A }).ToArray());
            // 0x12 carries the game clock 09:59.00, read as 9 minutes 59 seconds, and 0x0E carries
            // home fouls 04.
            reader.ParseBytes(MondoFrame("\x12" + "09:59.00\x0e" + "04"));

            // Two packets for two frames: the frame split across calls is reported once.
            Assert.Equal(2, packets.Count);
            Assert.Equal(12, packets[0].HomeScore);
            Assert.Equal(9, packets[0].AwayScore);
            Assert.Equal(3, packets[0].Period);
            Assert.Equal(TimeSpan.FromSeconds(9 * 60 + 59), packets[1].GameClockWithSeconds);
            Assert.Equal(4, packets[1].HomeFaul);
        }

        [Fact]
        public void MondoReader_ReportsCrcErrorsInsteadOfPackets()
        {
            var reader = new Reader();
            int crcErrors = 0, packets = 0;
            ReaderProgress progress = null;
            reader.ParseCrcError += (s, e) => crcErrors++;
            reader.PacketReceived += (s, e) => packets++;
            reader.ReaderProgress += (s, e) => progress = e;

            reader.ParseBytes(MondoFrame("\x17" + "001", breakCrc: true));

            // A bad checksum raises ParseCrcError, is counted in ReaderProgress and raises no
            // PacketReceived.
            Assert.Equal(1, crcErrors);
            Assert.Equal(0, packets);
            Assert.Equal(1, progress.CrcErrors);
        }

        [Fact]
        public void MondoReader_AfterAFrameThatFailsToParseReadsTheNextFrame()
        {
            var reader = new Reader();
            var packets = new List<ParsedPacked>();
            ReaderProgress progress = null;
            reader.PacketReceived += (s, e) => packets.Add(e.ParsedPacked);
            reader.ReaderProgress += (s, e) => progress = e;

            // This frame has a valid checksum but content that fails to parse.
            reader.ParseBytes(MondoFrame("\x30" + "1"));
            reader.ParseBytes(new byte[] { 0x0D, 0x0A }.Concat(MondoFrame("\x17" + "012")).ToArray());

            Assert.Equal(12, Assert.Single(packets).HomeScore);
            // ParseErrors accumulates for the reader: 1 here, 2 after the next failure.
            Assert.Equal(1, progress.ParseErrors);

            // the same in one read
            reader.ParseBytes(MondoFrame("\x30" + "1").Concat(MondoFrame("\x17" + "013")).ToArray());
            // The valid frame following a failed one in the same buffer still parses, giving home
            // score 13.
            Assert.Equal(13, packets.Last().HomeScore);
            Assert.Equal(2, progress.ParseErrors);
        }

        [Fact]
        public void MondoPacket_TruncatedTwoByteFieldIsNull()
        {
            // Code 0x0E takes two digit bytes, but only '5' follows.
            var packet = new ParsedPacked { DataPacket = new DataPacket { Data = new byte[] { 0x0E, (byte)'5' } } };
            packet.Parse(null);
            // A field cut short gives null rather than a partial value such as 5.
            Assert.Null(packet.HomeFaul);
        }

        [Fact]
        public void ComponentUpdate_DownloadsAndDecompressesRefusingEntriesOutsideTheFolder()
        {
            // A unique temporary folder keeps runs apart. The target FfMpeg sits inside it, so an
            // entry climbing one level would land in folder.
            var folder = Path.Combine(Path.GetTempPath(), "components-" + Guid.NewGuid().ToString("N"));
            var target = Path.Combine(folder, "FfMpeg");
            Directory.CreateDirectory(target);

            // The server returns a one-entry zip holding the text "ffmpeg": "../evil.txt" for any
            // URL whose path contains "evil", otherwise "bin/ffmpeg.txt".
            using (var server = new LocalHttp(r => Zip(r.Url.AbsolutePath.Contains("evil") ? "../evil.txt" : "bin/ffmpeg.txt")))
            {
                var update = new BRIRIVEL.Encoder.ComponentUpdate();
                var downloaded = new ManualResetEventSlim();
                Exception error = null;
                // DownloadFile completes asynchronously; the handler records the error and
                // releases the wait.
                update.DownloadFileCompleted += (s, e) => { error = e.Error; downloaded.Set(); };
                var finished = false;
                update.DecompresFinished += (s, e) => finished = true;

                var zip = Path.Combine(folder, "good.zip");
                update.DownloadFile(server.Url + "good.zip", zip);
                // The wait is ten seconds in milliseconds and returns false rather than blocking
                // forever.
                Assert.True(downloaded.Wait(10000));
                Assert.Null(error);
                update.Decompress(zip, target);
                // DecompresFinished has been raised by the time Decompress returns.
                Assert.True(finished);
                // Folders within entry names are recreated under the target.
                Assert.Equal("ffmpeg", File.ReadAllText(Path.Combine(target, "bin", "ffmpeg.txt")));

                // Reset so the next wait sees only the second download.
                downloaded.Reset();
                var evil = Path.Combine(folder, "evil.zip");
                update.DownloadFile(server.Url + "evil.zip", evil);
                Assert.True(downloaded.Wait(10000));
                // "../evil.txt" resolves to folder/evil.txt, outside target, so Decompress must
                // throw IOException and leave no file there.
                Assert.Throws<IOException>(() => update.Decompress(evil, target));
                Assert.False(File.Exists(Path.Combine(folder, "evil.txt")));
            }
        }

        /// <summary>
        /// Builds in memory a zip with one entry of the given name whose content is "ffmpeg".
        /// </summary>
        private static byte[] Zip(string entryName)
        {
            using (var memory = new MemoryStream())
            {
                // leaveOpen true keeps the MemoryStream usable after the archive is disposed. The
                // archive must be disposed before ToArray, since disposal writes the zip's central
                // directory.
                using (var archive = new ZipArchive(memory, ZipArchiveMode.Create, true))
                using (var writer = new StreamWriter(archive.CreateEntry(entryName).Open()))
                    writer.Write("ffmpeg");
                return memory.ToArray();
            }
        }
    }
}
