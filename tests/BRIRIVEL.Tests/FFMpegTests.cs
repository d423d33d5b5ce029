/*
 * Tests how encoder parameters become an ffmpeg command line, and runs that line through
 * FfMpegProcess using a stub launcher with a real ffmpeg as the RTMP receiver. StreamParameters
 * fixes one capture setup with three renditions and enables only those whose index is passed. The
 * process tests wait by polling with Ui.Pump, check the progress data and the exit event, and
 * clean up the receiver process and its temporary file in a finally block.
 */
using FFMpeg;
using FFMpeg.Helper;
using FFMpeg.Output;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace BRIRIVEL.Tests
{
    public class FFMpegTests
    {
        /// <summary>
        /// Stub launcher in stubs/ffmpeg, five directories above the test binaries. FfMpegProcess
        /// is given this path as the program to run.
        /// </summary>
        private static readonly string Launcher = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ffmpeg/ffmpeg"));

        private static Parameters StreamParameters(string serverUrl, params int[] allowedDefinitions)
        {
            var streams = new List<FFMpeg.Output.Stream> {
                new FFMpeg.Output.Stream { Width = 1024, Height = 576, VideoBitrateKbps = 1250 },
                new FFMpeg.Output.Stream { Width = 1280, Height = 720, VideoBitrateKbps = 2500 },
                new FFMpeg.Output.Stream { Width = 1920, Height = 1080, VideoBitrateKbps = 4500 } };
            // allowedDefinitions holds indexes into streams: 0 is 1024x576, 1 is 1280x720 and 2 is
            // 1920x1080.
            for (int i = 0; i < streams.Count; i++)
                streams[i].Allowed = allowedDefinitions.Contains(i);
            return new Parameters
            {
                VideoDevice = "vMix Video",
                AudioDevice = "vMix Audio",
                RtBufSize = 100,
                KeyFrameFrequency = 2,
                InputFps = 25,
                OutputFps = 25,
                SoftwareEncoder = "libx264",
                AudioCodec = "aac",
                Streams = streams,
                StreamingServer = new Server { ServerUrl = serverUrl, Application = "live", StreamName = "test" }
            };
        }

        [Fact]
        public void CommandLine_OneRenditionStreamsToTheServerAndTwoToNumberedStreams()
        {
            // With one enabled rendition the output goes to the plain stream name. -g:v 50 means a
            // keyframe every 2 seconds at 25 fps, and 576p gets level 3.1.
            var one = StreamParameters("rtmp://127.0.0.1/", 0).GetCommandLine(25);
            Assert.Contains("-f dshow -i \"video=vMix Video:audio=vMix Audio\"", one);
            Assert.Contains("-s:v 1024x576", one);
            Assert.Contains("-g:v 50", one);
            Assert.Contains("-level:v 3.1", one);
            Assert.Contains("-b:v 1250k -maxrate:v 1250k", one);
            Assert.EndsWith("-f flv rtmp://127.0.0.1/live/test", one);

            // With two renditions each goes to its own numbered stream, test1 and test2. With or
            // without a trailing slash on ServerUrl, the output has one slash before the
            // application.
            var two = StreamParameters("rtmp://127.0.0.1", 1, 2).GetCommandLine(50);
            Assert.Contains("-s:v 1280x720", two);
            Assert.Contains("-level:v 3.2", two);
            Assert.Contains("-s:v 1920x1080", two);
            Assert.Contains("-level:v 4.2", two);
            Assert.Contains("-f flv rtmp://127.0.0.1/live/test1 ", two);
            Assert.EndsWith("-f flv rtmp://127.0.0.1/live/test2", two);
        }

        [Fact]
        public void CommandLine_AMissingSettingIsNamed()
        {
            var parameters = StreamParameters("rtmp://127.0.0.1", 0);
            parameters.StreamingServer = null;
            // Once SoftwareEncoder is also null, the codec is named instead of the server, so the
            // codec is checked first.
            Assert.Contains("StreamingServer is null", Assert.Throws<NotImplementedException>(() => parameters.GetCommandLine(25)).Message);
            parameters.SoftwareEncoder = null;
            Assert.Contains("VideoCodec is null", Assert.Throws<NotImplementedException>(() => parameters.GetCommandLine(25)).Message);
        }

        [Fact]
        public void FfMpegProcess_StreamsToALocalReceiverUntilStopped()
        {
            var port = LocalHttp.FreePort();
            var received = Path.GetTempFileName();
            // A real ffmpeg waits for one incoming RTMP connection on the free port and copies the
            // stream into the temporary file.
            var receiver = Process.Start(new ProcessStartInfo("/usr/bin/ffmpeg", $"-nostdin -loglevel error -y -listen 1 -i rtmp://127.0.0.1:{port}/live/test -c copy -f flv {received}") { UseShellExecute = false });
            try
            {
                // /proc/net/tcp lists local ports in upper-case hex, and state 0A means listening.
                // This waits until the receiver accepts connections before streaming starts.
                Assert.True(Ui.Pump(() => File.ReadAllText("/proc/net/tcp").Contains($":{port:X4} 00000000:0000 0A")));
                var ffmpeg = new FfMpegProcess(Launcher, StreamParameters($"rtmp://127.0.0.1:{port}", 0));
                var data = new ConcurrentQueue<FfMpegReceivedData>();
                FfMpegExitedEventArgs exited = null;
                ffmpeg.ReceivedData += (s, e) => data.Enqueue(e.ReceivedData);
                ffmpeg.FfmpegExited += (s, e) => exited = e;

                ffmpeg.StartStreaming();
                Assert.True(ffmpeg.ProcessId.HasValue);
                // Waits up to 30 s for at least two progress records with a positive time, which
                // shows that frames are flowing.
                Assert.True(Ui.Pump(() => data.Count(d => d.Time > TimeSpan.Zero) >= 2, 30));
                ffmpeg.StopStreaming();

                // Stopping must make ffmpeg exit with status 0 and clear ProcessId. The receiver
                // then ends because its input has closed.
                Assert.True(Ui.Pump(() => exited != null, 20));
                Assert.Equal(0, exited.StatusCode);
                Assert.False(ffmpeg.ProcessId.HasValue);
                Assert.True(data.Last().Fps > 0);
                Assert.True(data.Last().Quality1.HasValue);
                Assert.True(receiver.WaitForExit(10000));
                Assert.True(new FileInfo(received).Length > 0);
            }
            finally
            {
                // Kills the receiver if an assertion failed before it exited, so it does not hold
                // the port or the file.
                if (!receiver.HasExited) receiver.Kill();
                File.Delete(received);
            }
        }

        [Fact]
        public void FfMpegProcess_RefusedConnectionExitsWithNonZeroStatus()
        {
            // Nothing listens on the free port, so the connection fails and the process exits with
            // a non-zero status.
            var ffmpeg = new FfMpegProcess(Launcher, StreamParameters($"rtmp://127.0.0.1:{LocalHttp.FreePort()}", 0));
            FfMpegExitedEventArgs exited = null;
            ffmpeg.FfmpegExited += (s, e) => exited = e;
            ffmpeg.StartStreaming();
            Assert.True(Ui.Pump(() => exited != null, 20));
            Assert.NotEqual(0, exited.StatusCode);
        }

        [Fact]
        public void Nvidia_WithoutTheDriverApiVersionIsDriverMissing()
        {
            // Without the NVIDIA driver, the status is -2 and the error text contains the library
            // named in DllName.
            var version = NVidiaEnc.GetApiVersion();
            Assert.Equal(-2, version.Status);
            Assert.Contains(version.DllName, version.Error);
        }
    }
}
