using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace BRIRIVEL.Tests
{
    /// <summary>A one-route HTTP server on 127.0.0.1 for the tests: answers every request with the handler's bytes.</summary>
    public sealed class LocalHttp : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public string Url { get; }
        public string LastQuery { get; private set; }

        public LocalHttp(Func<HttpListenerRequest, byte[]> handler)
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // A background thread, so it never keeps the test host alive.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    // Close makes GetContext throw. The catch swallows that, and the loop stops
                    // because IsListening is then false. An exception from the handler is
                    // swallowed as well.
                    try
                    {
                        var context = listener.GetContext();
                        // Recorded before the handler runs, so the query is kept even when the
                        // handler throws.
                        LastQuery = context.Request.Url.PathAndQuery;
                        var body = handler(context.Request);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch { }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Every request gets the same text as UTF-8.
        /// </summary>
        public LocalHttp(string text) : this(r => Encoding.UTF8.GetBytes(text)) { }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port. Stopping the listener releases it for the
            // caller to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose() => listener.Close();
    }

    public static class Ui
    {
        /// <summary>Runs the WinForms message loop of this thread until the condition holds, as the program's window does.</summary>
        public static bool Pump(Func<bool> done, int seconds = 10)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                // DoEvents handles the queued messages, and the short sleep keeps the wait from
                // spinning.
                Thread.Sleep(10);
            }
            // Checked once more, so the result tells whether the condition held rather than the
            // time ran out.
            return done();
        }

        /// <summary>Runs the action and closes each message box that it shows (under Mono a form of the application); returns how many.</summary>
        public static int CloseMessages(Action action)
        {
            var closed = new System.Collections.Generic.HashSet<Form>();
            // A WinForms timer ticks on this thread's message loop. The message box's own modal
            // loop keeps that loop running while action blocks.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // A form stays in OpenForms until its posted Close runs, so the set counts
                    // each box once. BeginInvoke defers the close until after the enumeration of
                    // OpenForms.
                    foreach (Form form in Application.OpenForms)
                        if (form.GetType().Name == "MessageBoxForm" && closed.Add(form)) form.BeginInvoke((Action)form.Close);
                };
                timer.Start();
                action();
            }
            return closed.Count;
        }
    }

    /// <summary>
    /// The vMix stand-in (stubs/vMix, built as vmix64 beside the tests) on a free port, one for the whole test run.
    /// </summary>
    public static class VmixStandIn
    {
        private static readonly Lazy<int> port = new Lazy<int>(() => Launch(LocalHttp.FreePort(), "Pro"));

        private static int Launch(int free, string edition)
        {
            var exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/vMix/bin/Debug/net48/vmix64"));
            process = Process.Start(new ProcessStartInfo(exe, free + " \"" + edition + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the redirected output keeps the child from blocking on a full pipe.
            process.BeginOutputReadLine();
            var until = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < until)
            {
                try { using (new TcpClient("127.0.0.1", free)) return free; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("vmix64 did not start");
        }

        private static Process process;

        public static int Port => port.Value;

        public static void Stop() => process?.Kill();

        /// <summary>Starts the stand-in again, empty, on the same port as another vMix edition, or leaves none running (null).</summary>
        public static void Restart(string edition)
        {
            var free = Port;
            if (!process.HasExited)
                process.Kill();
            // Waiting for the exit frees the port before the new launch binds it.
            process.WaitForExit();
            if (edition != null) Launch(free, edition);
        }

        public static XElement State() => XDocument.Load("http://127.0.0.1:" + Port + "/API/").Root;
    }

    /// <summary>Tests of the program's state: one at a time, with the vMix stand-in stopped after the last.</summary>
    [Xunit.CollectionDefinition("Program")]
    public sealed class ProgramCollection : Xunit.ICollectionFixture<ProgramCollection>, IDisposable
    {
        public void Dispose() => VmixStandIn.Stop();
    }

    /// <summary>
    /// Starts the program's state (Program.Start) on a transmission and a game file written for the test.
    /// The program reads its settings beside the assembly and its game file beside the executable; under the
    /// test host these are two folders, so the files go to both.
    /// </summary>
    public static class TestProgram
    {
        public static readonly string[] Folders = { AppDomain.CurrentDomain.BaseDirectory, Application.StartupPath };

        /// <summary>
        /// The doubled braces in the settings text leave a literal {VideoId} placeholder in the
        /// written file.
        /// </summary>
        public static void Start(int sport, int league, string game, string transmision = "", string more = "", bool animated = false)
        {
            // The test's own elements come first: the program reads the first element of a name.
            var settings = $@"<Settings VideoId=""0"" IsOnline=""true"" IsAnimatedGraphicsAllowed=""{(animated ? "true" : "false")}"">
  {more}
  <Vmix Url=""http://127.0.0.1"" Port=""{VmixStandIn.Port}"" />
  <TransmisionSettings SportTypeId=""{sport}"" SportLeagueId=""{league}"" LeagueName=""Testovací liga"" {transmision}>
    <HomeTeam Id=""1"" Name=""Domácí tým"" ShortName=""DOM"" UpperColor=""#D30000"" />
    <AwayTeam Id=""2"" Name=""Hostující tým"" ShortName=""HOS"" UpperColor=""#0F5EC0"" />
  </TransmisionSettings>
  <WcfDataService EndGame=""http://127.0.0.1:1/EndGame?VideoId={{VideoId}}"" AltavelLiveStatsWebClient=""http://127.0.0.1:1/Altavel?VideoId={{VideoId}}"" ActionReport=""http://127.0.0.1:1/ActionReport"" />
  {Streaming("rtmp://127.0.0.1:1", "rtmp://127.0.0.1:1")}
</Settings>";
            foreach (var folder in Folders)
            {
                Directory.CreateDirectory(Path.Combine(folder, "Config", "Game"));
                File.WriteAllText(Path.Combine(folder, "Config", "Settings.xml"), settings);
                File.WriteAllText(Path.Combine(folder, "Config", "Game", "0.xml"), "<Game>" + game + "</Game>");
            }
            // PhaseList keeps the phases of the first sport it is asked for, and only some sports set IsGtZipTemplate:
            // one transmission per run of the program.
            typeof(BRIRIVEL.Encoder.Produkce.Classes.Configuration.PhaseList).GetField("Phases", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Only some sports set this, so without the reset a true from an earlier test would
            // carry into the next one.
            BRIRIVEL.Encoder.Produkce.Program.IsGtZipTemplate = false;
            BRIRIVEL.Encoder.Produkce.Program.Start();
        }

        /// <summary>The Streaming element: the ffmpeg stand-in (stubs/ffmpeg); the main server has a second rendition, not allowed.</summary>
        public static string Streaming(string server, string ctServer) => $@"<Streaming FfMpeg=""{Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ffmpeg/ffmpeg"))}"" VideoDevice=""vMix Video"" AudioDevice=""vMix Audio"" RtBufSize=""100"" InputFps=""25"" OutputFps=""25"" KeyFrameFrequency=""2"" SoftwareEncoder=""libx264"" AudioCodec=""aac"">
    <Server ServerUrl=""{server}"" Application=""live"" StreamName=""test""><Stream Width=""1024"" Height=""576"" VideoBitrateKbps=""1250"" Allowed=""true"" /><Stream Width=""1280"" Height=""720"" VideoBitrateKbps=""2500"" Allowed=""false"" /></Server>
    <CtServer ServerUrl=""{ctServer}"" Application=""live"" StreamName=""ct""><Stream Width=""1024"" Height=""576"" VideoBitrateKbps=""1250"" Allowed=""true"" /></CtServer>
  </Streaming>";

        public static string Players(string home, string away) => $"<Players><Home>{home}</Home><Away>{away}</Away></Players>";

        public static string Player(int id, int number, string lastName, int playerType = 3, bool onBoard = true) =>
            $@"<Player Id=""{id}"" Number=""{number}"" FirstName=""Jan"" LastName=""{lastName}"" PlayerType=""{playerType}"" Deleted=""false"" Captain=""false"" IsOnBoard=""{onBoard}"" />";
    }
}
