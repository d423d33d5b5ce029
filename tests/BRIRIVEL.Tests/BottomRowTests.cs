using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce;
using BRIRIVEL.Encoder.Produkce.Controls.BottomRow;
using Xunit;
using StatusBar = BRIRIVEL.Encoder.Produkce.Controls.BottomRow.StatusBar;

namespace BRIRIVEL.Tests
{
    /// <summary>
    /// The operator's bottom row (Controls/BottomRow/StatusBar) in a shown window, as Forms.SingleForm holds it.
    /// The confirmations (stop streaming, end of transmission) are modal boxes: the tests run what their "yes" runs.
    /// </summary>
    [Collection("Program")]
    public class BottomRowTests : IDisposable
    {
        /// <summary>
        /// Each request is stored as its unescaped path and query, for example
        /// "/EndGame?VideoId=0", so the tests can match reports as plain text.
        /// </summary>
        private readonly ConcurrentQueue<string> reports = new ConcurrentQueue<string>();
        private readonly LocalHttp service;
        private Form form;
        /// <summary>
        /// Slots 0 and 1 hold the receivers started by Receive. Starting a new receiver in a slot
        /// overwrites it, so Dispose kills only the latest process in each slot that is still
        /// running.
        /// </summary>
        private readonly Process[] receivers = new Process[2];

        public BottomRowTests()
        {
            // With the Windows Forms context installed on the test thread, work the program posts
            // to the current context goes to this thread's message queue rather than to the thread
            // pool.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            service = new LocalHttp(r => { reports.Enqueue(Uri.UnescapeDataString(r.Url.PathAndQuery)); return Encoding.UTF8.GetBytes("OK"); });
        }

        public void Dispose()
        {
            // The flag drops first, as the stop confirmation's "yes" does, so the exits caused by
            // the StopStreaming calls after it count as a deliberate stop. The null-conditional
            // calls cover tests that never created a process.
            Program.IsStreaming = false;
            Program.FFMpegProcess?.StopStreaming();
            Program.CtFFMpegProcess?.StopStreaming();
            form?.Dispose();
            foreach (var receiver in receivers.Where(r => r != null && !r.HasExited)) receiver.Kill();
            service.Dispose();
        }

        private StatusBar Start(int sport, int league, string transmision, string more)
        {
            // In this interpolated verbatim string, {{VideoId}} becomes the literal placeholder
            // {VideoId}, and &amp; becomes & once the XML is read. The template is therefore
            // ".../ActionReport?VideoId={VideoId}&Action={Action}&Text={Text}", and reports come
            // back with VideoId=0.
            TestProgram.Start(sport, league, TestProgram.Players("", ""), transmision,
                $@"<WcfDataService EndGame=""{service.Url}EndGame?VideoId={{VideoId}}"" ActionReport=""{service.Url}ActionReport?VideoId={{VideoId}}&amp;Action={{Action}}&amp;Text={{Text}}"" />" + more);
            // PerformClick does nothing on a button that cannot be selected, and a control is only
            // visible inside a shown form. So the form is shown before any control is looked up.
            form = new Encoder.Produkce.Forms.SingleForm();
            form.Show();
            return Find<StatusBar>(form, "StatusBar");
        }

        /// <summary>
        /// Sport 1, league 1312, with two RTMP servers on loopback; the second serves the CT copy.
        /// The recording and end-of-game tests pass 1 for both ports and never start a stream.
        /// </summary>
        private StatusBar StartStreaming(int port, int ctPort, string transmision = "") =>
            Start(1, 1312, transmision, TestProgram.Streaming($"rtmp://127.0.0.1:{port}", $"rtmp://127.0.0.1:{ctPort}"));

        /// <summary>A local RTMP receiver (ffmpeg -listen) that keeps what it gets.</summary>
        private void Receive(int index, int port, string stream)
        {
            // ffmpeg accepts one incoming publish on this port and stream path and copies it to
            // /dev/null, giving the program's ffmpeg a real peer; killing it cuts the stream. The
            // check below looks up the port in /proc/net/tcp as four uppercase hex digits, for
            // example 1935 as 078F.
            receivers[index] = Process.Start(new ProcessStartInfo("/usr/bin/ffmpeg", $"-nostdin -loglevel error -y -listen 1 -i rtmp://127.0.0.1:{port}/live/{stream} -c copy -f flv /dev/null") { UseShellExecute = false });
            // listening, or already connected: a client that keeps trying gets the single connection at once
            Assert.True(Ui.Pump(() => Regex.IsMatch(File.ReadAllText("/proc/net/tcp"), $@": 0100007F:{port:X4} \S+ (0A|01) ")));
        }

        /// <summary>
        /// Searches all descendants by name and demands exactly one match, so a duplicated or
        /// renamed control fails the test instead of resolving to the wrong one.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        private static XElement VmixInput(string title) => VmixStandIn.State().Element("inputs").Elements("input").Single(i => (string)i.Attribute("title") == title);

        [Fact]
        public void Streaming_StartsWithTheChosenRenditionRestartsAfterAnErrorAndReportsStartAndEnd()
        {
            // Only the main stream gets a free port here. The CT copy is exercised in the next
            // test, which sets HasStreamToNordeVia.
            int port = LocalHttp.FreePort();
            var bar = StartStreaming(port, 1);
            var config = Find<StreamingConfig>(bar, "streamingConfig1");
            Assert.True(config.Visible);
            Assert.Equal("Server: rtmp://127.0.0.1:" + port + "/live/test", config.Controls.Find("LabelServer", false).Single().Text);
            var renditions = config.Controls.Find("PanelStreams", false).Single().Controls.Cast<CheckBox>().ToList();
            Assert.Equal(new[] { "1024x576 1250 kbps", "1280x720 2500 kbps" }, renditions.Select(c => c.Text));
            // Unchecking the first rendition and checking the second makes "1280x720 2500k" the
            // chosen one. The StreamingStarted report text must end with it.
            renditions[0].Checked = false;
            renditions[1].Checked = true;
            // The receiver is listening before the click, so the first connection attempt finds
            // it.
            Receive(0, port, "test");

            var button = Find<Button>(bar, "ButtonStartStreaming");
            button.PerformClick();
            Assert.True(Program.IsStreaming);
            Assert.False(config.Visible);
            Assert.Equal("Zastavit vysílání", button.Text);
            var progress = Find<StreamingProgress>(bar, "streamingProgress1");
            // A bitrate label ending in " kbps" is taken as the sign that the stream flows to the
            // receiver.
            Assert.True(Ui.Pump(() => Find<Label>(progress, "LabelBitRate").Text.EndsWith(" kbps"), 30));
            Assert.Contains(reports, r => r.StartsWith("/ActionReport?VideoId=0&Action=StreamingStarted&Text=") && r.EndsWith($"|rtmp://127.0.0.1:{port}|live|test|1280x720 2500k"));

            // The receiver goes away: ffmpeg ends with an error, the red label counts down and streaming starts again.
            receivers[0].Kill();
            // The red label appears after ffmpeg has ended. Its StreamingEnded report then carries
            // a non-zero exit code, not "|ExitCode:0".
            var error = Find<Label>(bar, "LabelErrorStreamingBRIRIVEL");
            Assert.True(Ui.Pump(() => error.Visible, 20));
            Assert.Contains(reports, r => r.Contains("Action=StreamingEnded") && !r.EndsWith("|ExitCode:0"));
            // The start/stop button stays disabled while the retry counts down.
            Assert.False(button.Enabled);
            // The countdown is caught at 8 seconds, before the second receiver exists. The restart
            // that follows must find that receiver listening.
            Assert.True(Ui.Pump(() => error.Text.EndsWith("Zkusim za 8s"), 5));
            // A fresh receiver in slot 1 on the same port and stream; the one in slot 0 was
            // killed.
            Receive(1, port, "test");
            Assert.True(Ui.Pump(() => !error.Visible && Program.IsStreaming, 15));
            // Two StreamingStarted reports are expected: the first start and the automatic
            // restart. The reconnect label counts only the restart, hence "1".
            Assert.Equal(2, reports.Count(r => r.Contains("Action=StreamingStarted")));
            Assert.True(Ui.Pump(() => Find<Label>(progress, "LabelReconectCount").Text == "1", 10));

            // "Yes" to stopping: the flag drops and ffmpeg ends cleanly, which is reported.
            Program.IsStreaming = false;
            Program.FFMpegProcess.StopStreaming();
            Assert.True(Ui.Pump(() => reports.Any(r => r.Contains("Action=StreamingEnded") && r.EndsWith("|ExitCode:0")), 20));
            Assert.True(Ui.Pump(() => button.Enabled && button.Text == "Spustit vysílání" && config.Visible));
        }

        [Fact]
        public void CtCopy_StartsWithTheStreamAndIsStartedAgainWhenItEndsCountingItsOwnReconnects()
        {
            int port = LocalHttp.FreePort(), ctPort = LocalHttp.FreePort();
            // HasStreamToNordeVia on the transmission turns on the second, CT copy stream, which
            // publishes to ctPort under "ct". Both receivers listen before the click.
            var bar = StartStreaming(port, ctPort, @"HasStreamToNordeVia=""true""");
            Receive(0, port, "test");
            Receive(1, ctPort, "ct");

            Find<Button>(bar, "ButtonStartStreaming").PerformClick();
            var ct = Find<StreamingCtProgress>(bar, "streamingCtProgress1");
            Assert.True(ct.Visible);
            // The copy's process is started by the same click, so it has an id right after it.
            Assert.True(Program.CtFFMpegProcess.ProcessId.HasValue);
            Assert.True(Ui.Pump(() => Find<Label>(ct, "LabelBitRate").Text.EndsWith(" kbps"), 30));

            receivers[1].Kill();
            // Killing only the copy's receiver must raise the copy's own reconnect counter, read
            // straight from Program.
            Assert.True(Ui.Pump(() => Program.CtStreamingReconnectCount > 0, 20));
            Receive(1, ctPort, "ct");
            Assert.True(Ui.Pump(() => Find<Label>(ct, "LabelReconectCount").Text == Program.CtStreamingReconnectCount.ToString()
                && Find<Label>(ct, "LabelBitRate").Text.EndsWith(" kbps"), 30));
            // The main stream is untouched: its reconnect label stays "0" and the main error label
            // stays hidden.
            Assert.Equal("0", Find<Label>(Find<StreamingProgress>(bar, "streamingProgress1"), "LabelReconectCount").Text);
            Assert.False(Find<Label>(bar, "LabelErrorStreamingBRIRIVEL").Visible);

            // "Yes" to stopping ends both, and the copy is not started again.
            Program.IsStreaming = false;
            Program.FFMpegProcess.StopStreaming();
            Program.CtFFMpegProcess.StopStreaming();
            // Both ffmpeg processes must end, leaving neither with a process id.
            Assert.True(Ui.Pump(() => !Program.FFMpegProcess.ProcessId.HasValue && !Program.CtFFMpegProcess.ProcessId.HasValue, 20));
            // The copy's id is checked again after one more Ui.Pump call whose condition never
            // holds, so a restart that came late would still be seen.
            Ui.Pump(() => false, 1);
            Assert.False(Program.CtFFMpegProcess.ProcessId.HasValue);
        }

        [Fact]
        public void Injectage_ShowsEachLogoInOverlay4AtItsTimeHidesItAndStopsOnTheButton()
        {
            // Sport 3, league 4, with the injectage button on and two logos: Partner1 starting at
            // 0 and Partner2 starting at 3 with IsRightSide. The Start, DisplayTime and Duration
            // attributes set the loop's timing.
            var bar = Start(3, 4, "", @"<InjectageButton ValueInjectageButton=""true"" />
  <StreamInjectage Start=""1"" DisplayTime=""2"" Duration=""8""><Item FileName=""Partner1.png"" Starting=""0"" /><Item FileName=""Partner2.png"" Starting=""3"" IsRightSide=""true"" /></StreamInjectage>");
            var button = Find<Button>(bar, "ButtonStartInjectage");
            Assert.True(button.Visible);

            button.PerformClick();
            Assert.Equal("Ukončit Injektáže", button.Text);
            // A snapshot of the injectage input, taken once. Its number attribute is what overlay
            // 4 must show while a logo is up.
            var injectage = VmixInput("Injektaz.gtzip");
            Func<bool> shown = () => (string)VmixStandIn.State().Element("overlays").Elements().ElementAt(3) == (string)injectage.Attribute("number");
            // The left logo slot must hold Partner1 from the Injectage folder, read from a fresh
            // state on each pass.
            Assert.True(Ui.Pump(() => shown() && VmixInput("Injektaz.gtzip").Elements("image").Any(i => (string)i.Attribute("name") == "LogoLeft.Source" && i.Value.EndsWith(@"\Injectage\Partner1.png"))));
            // The loop begins again once Partner2 has been shown and reset. The log is read once, after that: the program
            // drops a line that it cannot open the file for.
            var partner2 = Program.StreamInjectage.Items[1];
            // partner2Shown latches once Partner2's ImageShown leaves DateTime.MinValue. The
            // condition therefore holds only after the logo has been shown and then reset to
            // MinValue.
            bool partner2Shown = false;
            Assert.True(Ui.Pump(() => (partner2Shown |= partner2.ImageShown != DateTime.MinValue) && partner2.ImageShown == DateTime.MinValue, 20));
            // The log is expected under Log in the start-up folder, named from
            // Program.EncoderStarted. The "hh" in the pattern is the 12-hour hour, so a start at
            // 14:30 gives "02.30".
            var log = File.ReadAllText(Path.Combine(Application.StartupPath, "Log", "Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt"));
            // Partner2's line carries its Starting of 3 seconds and the right slot,
            // LogoRight.Source, chosen by IsRightSide.
            foreach (var line in new[] { "Hiding logo: Partner1.png", @"\Injectage\Partner2.png (Time in loop: 3 sec, Position: LogoRight.Source)", "Hiding logo: Partner2.png", "Starting new Loop" })
                Assert.Contains(line, log);

            // The second click stops the loop: the button text goes back and overlay 4 no longer
            // shows the injectage input.
            button.PerformClick();
            Assert.Equal("Spustit Injektáže", button.Text);
            Assert.False(shown());
        }

        [Fact]
        public void Recording_StartsInVmixAndShowsTheDurationGreenOrRedWhenVmixDoesNotAnswer()
        {
            // Ports of 1 are enough here: the test needs the bar, not a stream.
            var bar = StartStreaming(1, 1);
            var recording = Find<Recording>(bar, "recording1");
            var time = Find<Label>(recording, "LabelRecordingTime");
            try
            {
                Find<Button>(recording, "ButtonRecording").PerformClick();
                Assert.True(Program.IsRecording);
                Assert.Equal("True", VmixStandIn.State().Element("recording").Value);
                Assert.True(Ui.Pump(() => time.Visible && time.Text.StartsWith("00:00:0") && recording.BackColor == Color.LightGreen));

                Program.VmixSettings.Port = 1;
                Assert.True(Ui.Pump(() => recording.BackColor == Color.Red && !time.Visible));
            }
            finally
            {
                Program.VmixSettings.Port = VmixStandIn.Port;
                Encoder.Produkce.Classes.vMix.Dal.StopRecording();
                Program.IsRecording = false;
            }
        }

        [Fact]
        public void EndGame_ReportsTheVideoIdAndSaysSoOnTheButton()
        {
            var bar = StartStreaming(1, 1);
            var button = Find<Button>(bar, "ButtonEndGame");
            // ReportEndGame is not public, so it is invoked by reflection.
            typeof(StatusBar).GetMethod("ReportEndGame", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, null);
            Assert.False(button.Enabled);
            Assert.True(Ui.Pump(() => button.Text == "Konec nahlášen"));
            // Single also proves that no other report was sent; nothing in this test starts
            // streaming.
            Assert.Equal("/EndGame?VideoId=0", reports.Single());
        }
    }
}
