/*
 * Entry point and shared state of the application: Main runs Start and then opens the main window.
 * Start reads Config\Settings.xml and builds the settings, score, time, action lists, controllers
 * and the two FFMpeg processes as static properties. It then loads the game file named after
 * VideoId, restores the players, actions and game phase, and configures the sport's graphics. It
 * also connects the MelbeVio or Mondo reader when that import is chosen and, if vMix answers,
 * loads the score template. Other code reaches all of this through the static properties, so Start
 * must finish before any form is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.ActionController;
using BRIRIVEL.Encoder.Produkce.Classes;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.List;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Controller.UserInterface;
using BRIRIVEL.Encoder.Produkce.Classes.GameTime;
using BRIRIVEL.Encoder.Produkce.Classes.Score;
using BRIRIVEL.Encoder.Produkce.Classes.vMix;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;
using FFMpeg;
using OverlayGraphic = BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic;

namespace BRIRIVEL.Encoder.Produkce
{
    /// <summary>
    /// BRIRIVEL Encoder "Produkce": start aplikace a její stav během přenosu.
    /// </summary>
    public static class Program
    {
        public static TransmisionSettings TransmisionSettings { get; private set; }
        public static GraphicSettings GraphicSettings { get; private set; }
        public static GameSettings GameSettings { get; private set; }
        public static Vmix VmixSettings { get; private set; }
        /// <summary>
        /// VmixApi has a public setter and is null when Start could not reach vMix.
        /// </summary>
        public static Api VmixApi { get; set; }

        public static Manual ManualScore { get; private set; }
        public static Time GameTime { get; private set; }
        public static GoalList GoalList { get; private set; }
        public static PenaltyList PenaltyList { get; private set; }
        public static AlternationList AlternationList { get; private set; }
        public static ShootoutList ShootoutList { get; private set; }

        public static PenaltyController PenaltyController { get; private set; }
        public static ImportController ImportController { get; private set; }
        public static OverlayGraphics OverlayGraphics { get; private set; }
        public static Controler UserInterfaceControler { get; private set; }
        public static FfMpegProcess FFMpegProcess { get; private set; }
        public static FfMpegProcess CtFFMpegProcess { get; private set; }
        public static StreamInjectage StreamInjectage { get; private set; }
        public static ActionToReport ActionToReport { get; private set; }

        public static List<RunTimeInfo> RunTimeInfo { get; } = new List<RunTimeInfo>();
        /// <summary>
        /// Captured once when Program's static members are initialized, not when streaming starts.
        /// </summary>
        public static DateTime EncoderStarted { get; } = DateTime.Now;
        public static int VideoId { get; private set; }
        public static bool IsOnline { get; private set; }
        public static bool IsGtZipTemplate { get; set; }
        public static bool IsAnimatedGraphicsAllowed { get; private set; }

        /// <summary>
        /// Unlike the objects above, these have public setters, and Start leaves them at their
        /// defaults.
        /// </summary>
        public static bool IsStreaming { get; set; }
        public static DateTime StreamingStarted { get; set; }
        public static int StreamingReconnectCount { get; set; }
        public static int CtStreamingReconnectCount { get; set; }
        public static bool IsRecording { get; set; }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Mono vykreslí text popisku s AutoSize (časy vysílání) jen v kompatibilním (GDI+) vykreslování.
            Application.SetCompatibleTextRenderingDefault(true);
            // Start runs before the window is created, because the form's constructor reads
            // TransmisionSettings, ManualScore and the action lists.
            Start();
            Application.Run(new Forms.SingleForm());
        }

        /// <summary>
        /// Načte nastavení přenosu, vytvoří objekty aplikace, načte soubor utkání, nastaví grafiku sportu
        /// a načte do vMixu šablonu skóre.
        /// </summary>
        public static void Start()
        {
            // Mono čte výstup každého FFMpeg a čeká na jeho konec vlákny z poolu; HTTP volání (vMix, služba) pool potřebují také.
            System.Threading.ThreadPool.SetMinThreads(16, 16);
            // The log folders and the logo folder are created under the application folder;
            // CreateDirectory does nothing when a folder already exists.
            foreach (string folder in new[] { "Log", "Logs", "Logo" })
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, folder));

            // VideoId, IsOnline and IsAnimatedGraphicsAllowed are required attributes, and the
            // explicit casts throw when one is missing.
            XElement settings = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + @"\Config\Settings.xml").Root;
            VideoId = (int)settings.Attribute("VideoId");
            IsOnline = (bool)settings.Attribute("IsOnline");
            IsAnimatedGraphicsAllowed = (bool)settings.Attribute("IsAnimatedGraphicsAllowed");
            // The TransmisionSettings and WcfDataService elements are required, while a missing
            // InjectageButton element just turns the button off.
            TransmisionSettings = new TransmisionSettings(settings.Element("TransmisionSettings"));
            Classes.Settings.WcfDataService.Load(settings.Element("WcfDataService"));
            Classes.Settings.InjectageButton.Load(settings.Element("InjectageButton"));

            GraphicSettings = new GraphicSettings();
            GameSettings = new GameSettings();
            GameSettings.Configure();
            XElement vmix = settings.Element("Vmix");
            // Without a Vmix element, the defaults of Vmix are used; with it, both Url and Port
            // must be present.
            VmixSettings = vmix == null ? new Vmix() : new Vmix { Url = (string)vmix.Attribute("Url"), Port = (int)vmix.Attribute("Port") };
            ManualScore = new Manual();
            GameTime = new Time();
            GameTime.Setup();
            GoalList = new GoalList();
            PenaltyList = new PenaltyList();
            AlternationList = new AlternationList();
            ShootoutList = new ShootoutList();
            PenaltyController = new PenaltyController();
            ImportController = new ImportController();
            ImportController.Load();
            OverlayGraphics = new OverlayGraphics();
            UserInterfaceControler = new Controler();
            XElement streaming = settings.Element("Streaming");
            // The Streaming element and both its Server and CtServer children must exist, because
            // CreateFfMpegProcess reads attributes from each without checks.
            FFMpegProcess = CreateFfMpegProcess(streaming, streaming.Element("Server"));
            CtFFMpegProcess = CreateFfMpegProcess(streaming, streaming.Element("CtServer"));
            XElement injectage = settings.Element("StreamInjectage");
            // Injectage is optional, and StreamInjectage stays null without that element.
            StreamInjectage = injectage == null ? null : new StreamInjectage(injectage);
            ActionToReport = new ActionToReport();

            // The game file is named after VideoId, so VideoId 1234 reads Config\Game\1234.xml; it
            // must contain Players with Home and Away.
            XElement game = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + @"\Config\Game\" + VideoId + ".xml").Root;
            XElement players = game.Element("Players");
            TransmisionSettings.HomeTeam.ParsePlayers(players.Element("Home").Elements("Player"));
            TransmisionSettings.AwayTeam.ParsePlayers(players.Element("Away").Elements("Player"));
            TransmisionSettings.HomeTeam.SplitNameIntoTwoLines();
            TransmisionSettings.AwayTeam.SplitNameIntoTwoLines();
            GoalList.Load();
            GoalList.RaiseListUpdate();
            PenaltyList.Load();
            AlternationList.Load();
            ShootoutList.Load();
            // A GamePhase without an Id, or with an Id the sport doesn't have, also ends at the
            // first phase; a null phase list leaves the phase unset.
            List<Phase> phases = PhaseList.GetPhases();
            if (phases != null) // fáze uložená v souboru utkání, jinak první fáze sportu
                UserInterfaceControler.SetNewPeriodEvent(phases.Find(p => p.Id == (int?)game.Element("GamePhase")?.Attribute("Id")) ?? phases[0]);

            // Sport graphics are configured after the lists and phase are restored and before vMix
            // is contacted, so they are set even when vMix is unreachable.
            ConfigureGraphics();

            // The MelbeVio reader connects whenever that import is chosen, but the Mondo reader
            // only when its port is also marked open.
            if (ImportController.IsImportBasketbalMelbeVio())
                MelbeVio.Reader.Connect(ImportController.ImportSetting.MelbeVio.IpAddress, ImportController.ImportSetting.MelbeVio.Port);
            if (ImportController.IsImportBasketbalMondo() && ImportController.ImportSetting.Mondo.PortOpen)
                ImportController.ImportSetting.Mondo.MondoReader.Connect(ImportController.ImportSetting.Mondo.PortName);

            // If vMix does not answer, the error is logged and shown in a message box and Start
            // ends here, leaving ScoreTemplateGuid null; Main still opens the window.
            VmixApi = Dal.ReadApi();
            if (VmixApi == null)
            {
                WriteErrorLog(true, null, "Nepodařilo se spojit s vMixem (" + VmixSettings.GetApiUrl() + "), grafika nebude k dispozici.");
                return;
            }
            // The score template is loaded last, and its key is kept in GraphicSettings, where
            // RemoveScore later clears it.
            GraphicSettings.ScoreTemplateGuid = Display.LoadXaml(GraphicSettings.ScoreXamlFile);
        }

        /// <summary>
        /// FFMpeg pro vysílání na server (element Server nebo CtServer s výstupy Stream) podle elementu Streaming:
        /// program FFMpeg (cesta vůči složce programu), zařízení vMixu a kódování.
        /// </summary>
        private static FfMpegProcess CreateFfMpegProcess(XElement streaming, XElement server)
        {
            // The FFMpeg path is taken relative to the program folder and normalized, so
            // "..\ffmpeg\ffmpeg.exe" resolves against the parent of the program folder, while
            // Path.Combine keeps an absolute path unchanged. Streaming holds the shared encoding
            // values, and server holds the address parts and outputs. Every numeric and boolean
            // attribute is required except UseHardwareEncoder, which defaults to false, and
            // missing string attributes become null.
            return new FfMpegProcess(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)streaming.Attribute("FfMpeg"))), new FFMpeg.Output.Parameters
            {
                VideoDevice = (string)streaming.Attribute("VideoDevice"),
                AudioDevice = (string)streaming.Attribute("AudioDevice"),
                RtBufSize = (int)streaming.Attribute("RtBufSize"),
                InputFps = (double)streaming.Attribute("InputFps"),
                OutputFps = (double)streaming.Attribute("OutputFps"),
                KeyFrameFrequency = (int)streaming.Attribute("KeyFrameFrequency"),
                SoftwareEncoder = (string)streaming.Attribute("SoftwareEncoder"),
                HardwareEncoder = (string)streaming.Attribute("HardwareEncoder"),
                AudioCodec = (string)streaming.Attribute("AudioCodec"),
                StreamingServer = new FFMpeg.Output.Server
                {
                    ServerUrl = (string)server.Attribute("ServerUrl"),
                    Application = (string)server.Attribute("Application"),
                    StreamName = (string)server.Attribute("StreamName")
                },
                Streams = server.Elements("Stream").Select(s => new FFMpeg.Output.Stream
                {
                    Width = (int)s.Attribute("Width"),
                    Height = (int)s.Attribute("Height"),
                    VideoBitrateKbps = (int)s.Attribute("VideoBitrateKbps"),
                    Allowed = (bool)s.Attribute("Allowed"),
                    UseHardwareEncoder = (bool?)s.Attribute("UseHardwareEncoder") ?? false
                }).ToList()
            });
        }

        private static void ConfigureGraphics()
        {
            // Only the listed sport ids pick a configuration; any other id leaves GraphicSettings
            // with null template paths and false switches. Tenis is matched through SportTypeEnum
            // rather than a literal.
            switch (TransmisionSettings.SportTypeId)
            {
                case 1: OverlayGraphic.Fotbal.Configure.DoIt(); break;
                case 2: OverlayGraphic.Hazena.Configure.DoIt(); break;
                case 3: OverlayGraphic.Basketbal.Configure.DoIt(); break;
                case 4: OverlayGraphic.Florbal.Configure.DoIt(); break;
                case 5: OverlayGraphic.Volejbal.Configure.DoIt(); break;
                case 6: OverlayGraphic.Hokej.Configure.DoIt(); break;
                case 10: OverlayGraphic.Futsal.Configure.DoIt(); break;
                case 20: OverlayGraphic.Rugby.Configure.DoIt(); break;
                case 49: OverlayGraphic.AmerickyFotbal.Configure.DoIt(); break;
                case 59: OverlayGraphic.PlazovaHazena.Configure.DoIt(); break;
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Tenis: OverlayGraphic.Tenis.Configure.DoIt(); break;
            }
        }

        public static void WriteErrorLog(bool showMessage, Exception exception, string message)
        {
            // The exception, when given, is appended on a new line as its full text, which
            // includes its type, message and stack trace.
            string text = message + (exception == null ? "" : Environment.NewLine + exception);
            // The text is always logged; the message box is optional and blocks until the operator
            // closes it.
            Logging.WriteLog(Logging.EncoderRuntimeLogFileName, text);
            if (showMessage)
                MessageBox.Show(text, "BRIRIVEL Encoder - chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
