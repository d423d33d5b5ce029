/*
 * Runs an external FFmpeg process with the command line that Parameters builds for the input frame
 * rate, reads its standard error line by line and turns each line into one of three events:
 * progress figures, a real-time buffer fill warning, or an error. StartStreaming must run before
 * StopStreaming, which stops the process by writing "q" to its redirected standard input. When the
 * process ends, ProcessId is cleared and FfmpegExited carries the exit code. No
 * SynchronizingObject is set, so all events are raised on background threads, not on the UI
 * thread.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FFMpeg.Output;

namespace FFMpeg
{
    /// <summary>
    /// Proces FFMpeg pro vysílání: spustí ho s příkazovou řádkou z Parameters, čte jeho chybový výstup a hlásí události.
    /// </summary>
    public class FfMpegProcess
    {
        private readonly string FfMpegPath;
        public Parameters Parameters { get; }
        /// <summary>
        /// The process from the most recent StartStreaming; each start replaces it.
        /// </summary>
        private Process Process;

        public event EventHandler<FfMpegExitedEventArgs> FfmpegExited;
        public event EventHandler<FfMpegReceivedErrorEventArgs> ReceivedError;
        public event EventHandler<FfMpegReceivedDataEventArgs> ReceivedData;
        public event EventHandler<FfMpegRealTimeBufferFullEventArgs> RealTimeBufferFull;

        public FfMpegProcess(string ffMpegPath, Parameters parameters)
        {
            FfMpegPath = ffMpegPath;
            Parameters = parameters;
        }

        public Server Server => Parameters.StreamingServer;

        /// <summary>
        /// Null before the first start and after the process exits; holds the OS process id while
        /// it runs.
        /// </summary>
        public int? ProcessId { get; private set; }

        public void StartStreaming()
        {
            // Standard error is redirected because FFmpeg writes its progress and log there,
            // standard input for the "q" sent by StopStreaming, and EnableRaisingEvents is
            // required for Exited to fire.
            var process = new Process
            {
                StartInfo = new ProcessStartInfo(FfMpegPath, Parameters.GetCommandLine(Parameters.InputFps).Trim())
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    RedirectStandardInput = true
                },
                EnableRaisingEvents = true
            };
            // Data is null once the stream closes, so that call is skipped.
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) ParseLine(e.Data); };
            process.Exited += (s, e) =>
            {
                // The parameterless WaitForExit also waits until the redirected error stream has
                // been read to its end, so ParseLine handles the last lines before FfmpegExited is
                // raised.
                process.WaitForExit();
                ProcessId = null;
                FfmpegExited?.Invoke(this, new FfMpegExitedEventArgs { StatusCode = process.ExitCode });
            };
            process.Start();
            // An earlier process is disposed only if it has already exited.
            if (Process != null && Process.HasExited) Process.Dispose();
            Process = process;
            ProcessId = process.Id;
            // Asynchronous reading starts only after Start; the handlers are attached before it.
            process.BeginErrorReadLine();
        }

        /// <summary>
        /// Ukončí FFMpeg klávesou "q", jak se FFMpeg ukončuje řádně (návratový kód 0).
        /// </summary>
        public void StopStreaming()
        {
            // Does nothing before the first start or after the process has exited.
            if (Process == null || Process.HasExited) return;
            Process.StandardInput.Write("q");
            Process.StandardInput.Flush();
        }

        public string DescribeOutputStreams()
        {
            // Only allowed streams are listed; a 1280x720 stream at 2500 kbps on the hardware
            // encoder gives "1280x720 2500k HW", and no allowed streams give an empty string.
            return string.Join(", ", Parameters.Streams.Where(p => p.Allowed)
                .Select(p => p.Width + "x" + p.Height + " " + p.VideoBitrateKbps + "k" + (p.UseHardwareEncoder ? " HW" : "")));
        }

        private void ParseLine(string line)
        {
            // Progress lines look like "frame= 100 fps= 25 q=28.0 ... time=00:00:04.00
            // bitrate=2000.0kbits/s speed=1.00x"; the regex allows spaces after "=".
            if (line.StartsWith("frame="))
            {
                // A lookup rather than a dictionary, because "q" appears once per encoded output;
                // a missing key gives an empty sequence.
                var values = Regex.Matches(line, @"(\w+)=\s*(\S+)").Cast<Match>().ToLookup(m => m.Groups[1].Value, m => m.Groups[2].Value);
                // Only the first three q values are kept, in Quality1 to Quality3; missing ones
                // stay null.
                var q = values["q"].Select(v => (double?)ToDouble(v)).ToList();
                // A missing or unparsable time leaves TimeSpan.Zero.
                TimeSpan.TryParse(values["time"].FirstOrDefault(), CultureInfo.InvariantCulture, out TimeSpan time);
                ReceivedData?.Invoke(this, new FfMpegReceivedDataEventArgs
                {
                    ReceivedData = new FfMpegReceivedData
                    {
                        Time = time,
                        Bitrate = ToDouble(values["bitrate"].FirstOrDefault()?.Replace("kbits/s", "")),
                        Duplicated = (int)ToDouble(values["dup"].FirstOrDefault()),
                        Dropped = (int)ToDouble(values["drop"].FirstOrDefault()),
                        Quality1 = q.ElementAtOrDefault(0),
                        Quality2 = q.ElementAtOrDefault(1),
                        Quality3 = q.ElementAtOrDefault(2),
                        Speed = ToDouble(values["speed"].FirstOrDefault()?.TrimEnd('x')),
                        Fps = ToDouble(values["fps"].FirstOrDefault())
                    }
                });
                return;
            }

            // [dshow @ ...] real-time buffer [vMix Video] [video input] too full or near too full (101% of size: ...)! frame dropped!
            var bufferFull = Regex.Match(line, @"real-time buffer .* too full.*\((\d+)% of size");
            // For "(101% of size" the event gets PercentFull 101.
            if (bufferFull.Success)
            {
                RealTimeBufferFull?.Invoke(this, new FfMpegRealTimeBufferFullEventArgs { PercentFull = int.Parse(bufferFull.Groups[1].Value) });
                return;
            }

            // Every other stderr line goes out as an error, flagged as an NVENC error when it
            // mentions nvenc followed by a failure word, ignoring case.
            ReceivedError?.Invoke(this, new FfMpegReceivedErrorEventArgs
            {
                IsNvidiaDecorderError = Regex.IsMatch(line, @"nvenc.*(fail|error|cannot|support|no capable)", RegexOptions.IgnoreCase)
            });
        }

        /// <summary>
        /// Returns 0 for null, empty or unparsable text; the invariant culture expects "." as the
        /// decimal point.
        /// </summary>
        private static double ToDouble(string value)
        {
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double result);
            return result;
        }
    }
}
