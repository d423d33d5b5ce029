/*
 * Talks to a local vMix instance over its HTTP web API. Dal reads the XML status document into an
 * Api snapshot and sends function calls as query strings. ReadApiInternal fills Api with version,
 * edition, recording, streaming and external state, plus the Input and Overlay lists; a failure
 * anywhere in the read gives null rather than a partial snapshot. Api derives edition-based
 * limits, such as overlay channel count and input capacity, and looks up input keys by number or
 * title. Commands go through MakeCall, which first checks that a vmix64 or vmix32 process exists.
 * On failure, MakeCall gathers diagnostics and reads the status again to tell a vanished process
 * from other errors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.vMix
{
    /// <summary>
    /// Holds the vMix state as of one read. Nothing in it refreshes itself, so current values need
    /// a new Dal.ReadApi call.
    /// </summary>
    public class Api
    {
        public string Version { get; set; }
        public string Edition { get; set; }
        public bool IsRecording { get; set; }
        /// <summary>
        /// Set to -1 when not recording, or when reading the duration attribute fails.
        /// </summary>
        public int RecordingDuration { get; set; }
        /// <summary>
        /// Filled from the filename1 attribute only while recording. Otherwise it stays null.
        /// </summary>
        public string RecordingFileName { get; set; }
        public bool IsStreaming { get; set; }
        public bool IsExternalRunning { get; set; }
        /// <summary>
        /// Both lists start empty in the constructor and are filled by ReadApiInternal.
        /// </summary>
        public List<Input> Inputs { get; set; }
        public List<Overlay> Overlays { get; set; }
        public string ApiUrl { get; set; }

        /// <summary>
        /// Holds the number of the active input from the status document, not its key.
        /// GetActiveInputGuid matches it against Input.Number.
        /// </summary>
        public int ActiveInput { get; set; }


        /// <summary>
        /// When true, the limit methods report one overlay channel and four inputs, whatever the
        /// Edition string says.
        /// </summary>
        public bool DebugAsBasic = false;

        public bool HasOnlyOneOverlayChannel()
        {
            if (DebugAsBasic) return true;

            return GetOverlayChannelCount() == 1;
        }

        /// <summary>
        /// Trial, 4K and Pro report 4 channels. Basic HD, any other edition and a null Edition
        /// report 1.
        /// </summary>
        public int GetOverlayChannelCount()
        {
            if (DebugAsBasic) return 1;

            if (Edition == "Trial") return 4;
            if (Edition == "4K") return 4;
            if (Edition == "Pro") return 4;
            if (Edition == "Basic HD") return 1;
            return 1;
        }

        /// <summary>
        /// Trial, 4K and Pro allow 1000 inputs. Every other value, including null, allows 4.
        /// </summary>
        public int GetMaxInputCount()
        {
            if (DebugAsBasic) return 4;

            if (Edition == "Trial") return 1000;
            if (Edition == "4K") return 1000;
            if (Edition == "Pro") return 1000;
            if (Edition == "Basic HD") return 4;
            if (Edition == "Basic") return 4;
            return 4;
        }

        /// <summary>
        /// Inputs of type Blank are not counted as used.
        /// </summary>
        public int GetUsedInputCount()
        {
            return Inputs.Where(p => p.Type != "Blank").Count();
        }

        /// <summary>
        /// Example: a Basic edition with four non-blank inputs gives 4 - 4 = 0, so this returns
        /// false. With three non-blank inputs it gives 1 and returns true.
        /// </summary>
        public bool HasFreeInputForSecondOverlay()
        {
            return (GetMaxInputCount() - GetUsedInputCount()) > 0;
        }

        public bool MustUnloadScore()
        {
            return !HasFreeInputForSecondOverlay();
        }

        public Api()
        {
            Inputs = new List<Input>();
            Overlays = new List<Overlay>();
        }

        /// <summary>
        /// Returns the key of the first input whose Number equals ActiveInput. Returns null when
        /// none matches, for example when Inputs is empty.
        /// </summary>
        public Guid? GetActiveInputGuid()
        {
            foreach (Input input in Inputs)
            {
                if (input.Number == ActiveInput)
                {
                     return input.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares against Value, which holds the title attribute or the element text. The Title
        /// property is not set by ReadApiInternal. The first match wins, and the result is null
        /// when no input matches.
        /// </summary>
        public Guid? GetOverlayGuid(string title)
        {
            foreach (Input input in Inputs)
            {
                if (input.Value == title)
                {
                    return input.Key;
                }
            }
            return null;
        }




    }

    /// <summary>
    /// Holds an overlay channel's number attribute and the number read from its element text. Value
    /// is 0 when that text is empty or whitespace.
    /// </summary>
    public class Overlay
    {
        public int Number { get; set; }
        public int Value { get; set; }
    }

    /// <summary>
    /// One input entry from the status XML. Key is parsed as a Guid from the key attribute and
    /// Number comes from the number attribute.
    /// </summary>
    public class Input
    {
        public Guid Key { get; set; }
        public int Number { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string State { get; set; }
        public int Position { get; set; }
        public int Duration { get; set; }
        public bool Muted { get; set; }
        public bool Loop { get; set; }
        public int SelectedIndex { get; set; }

        /// <summary>
        /// Holds the title attribute when it is present, otherwise the element's inner text.
        /// </summary>
        public string Value { get; set; }

    }



    /// <summary>
    /// Every URL built here starts from Program.VmixSettings.GetApiUrl().
    /// </summary>
    public static class Dal
    {
        /// <summary>
        /// Returns the same kind of snapshot as ReadApi(), or null when the read fails.
        /// </summary>
        public static Api ReadApi(string debugText)
        {
            return ReadApiInternal(false);            
        }

        public static Api ReadApi()
        {
            return ReadApiInternal(true);
        }

        /// <summary>
        /// XDocument.Load fetches and parses the status XML from the API URL. If a required element
        /// or attribute is absent, the access throws, and the outer catch turns that into a null
        /// result. Callers therefore get either a full snapshot or null.
        /// </summary>
        private static Api ReadApiInternal(bool debugInfo)
        {
            Api result = new Api();

            try
            {
                XDocument xdoc = XDocument.Load(Program.VmixSettings.GetApiUrl());

                result.Version = xdoc.Root.Element("version").Value.ToString();
                // The edition element is optional. Without it, Edition stays null and the limit
                // methods fall back to their basic values.
                if (xdoc.Root.Element("edition") != null)
                    result.Edition = xdoc.Root.Element("edition").Value.ToString();
                result.IsRecording = Convert.ToBoolean(xdoc.Root.Element("recording").Value);
                // The duration and file name are read only while recording. A failure reading the
                // duration gives -1, and a missing file name stays null; neither fails the whole
                // read.
                if (result.IsRecording)
                {
                    try
                    {
                        result.RecordingDuration = xdoc.Root.Element("recording").Attribute("duration").Value.ToInteger();
                    }
                    catch
                    {
                        result.RecordingDuration = -1;
                    }
                    try
                    {
                        result.RecordingFileName = xdoc.Root.Element("recording").Attribute("filename1").Value;
                    }
                    catch { }

                }
                else
                {
                    result.RecordingDuration = -1;
                }
                result.IsStreaming = Convert.ToBoolean(xdoc.Root.Element("streaming").Value);
                result.IsExternalRunning = Convert.ToBoolean(xdoc.Root.Element("external").Value);
                result.ActiveInput = xdoc.Root.Element("active").Value.ToInteger();

                // Each input needs the key, duration, loop, number, position, state and type
                // attributes, or the whole read returns null. The muted and title attributes are
                // optional, and muted defaults to false.
                foreach (XElement el in xdoc.Root.Element("inputs").Elements("input"))
                {
                    Input i = new Input();
                    i.Key = Guid.Parse(el.Attribute("key").Value.ToString());
                    i.Duration = el.Attribute("duration").Value.ToInteger();
                    i.Loop = Convert.ToBoolean(el.Attribute("loop").Value);
                    i.Number = el.Attribute("number").Value.ToInteger();
                    i.Position = el.Attribute("position").Value.ToInteger();
                    i.State = el.Attribute("state").Value;
                    i.Type = el.Attribute("type").Value;
                    i.Value = el.Attribute("title") != null ? el.Attribute("title").Value : el.Value.ToString();
                    i.Muted = el.Attribute("muted") != null ? Convert.ToBoolean(el.Attribute("muted").Value) : false;

                    result.Inputs.Add(i);
                }

                foreach (XElement el in xdoc.Root.Element("overlays").Elements("overlay"))
                {
                    Overlay o = new Overlay();
                    o.Number = el.Attribute("number").Value.ToInteger();
                    // An empty or whitespace overlay element is stored as 0 instead of being
                    // parsed.
                    o.Value = string.IsNullOrWhiteSpace(el.Value) ? 0 : el.Value.ToInteger();

                    result.Overlays.Add(o);
                }
            }
            catch(Exception)
            {
                result = null;
            }

            return result;

        }



        /// <summary>
        /// Each command method appends its function name and parameters as a query string. None of
        /// them return MakeCall's result.
        /// </summary>
        public static void StartExternal()
        {
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=StartExternal";

            MakeCall(apiUrl);
        }

        public static void SetActiveInput(int input)
        {
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=ActiveInput&Input=" + input;

            MakeCall(apiUrl);

        }

        public static void SetPreviewInput(int input)
        {
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=PreviewInput&Input=" + input;

            MakeCall(apiUrl);

        }

        public static void ReplayMarkInOutLive(int sec)
        {
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=ReplayMarkInOutLive&value=" + sec;
            MakeCall(apiUrl);
        }

        /// <summary>
        /// Converts a percent to a factor, so 50 becomes 0.5 and 150 becomes 1.5. A comma produced
        /// by a culture-specific ToString is replaced with a dot, so the query always carries a
        /// decimal point.
        /// </summary>
        public static void ReplaySpeed(int percent)
        {
            double speed = percent / 100.0;
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=ReplaySetSpeed&value=" + speed.ToString().Replace(",", ".");
            MakeCall(apiUrl);
        }

        /// <summary>
        /// command is appended as-is after Function=, so it can carry its own &amp;-separated
        /// parameters.
        /// </summary>
        public static void SetReplayCommand(string command)
        {
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=" + command;
            MakeCall(apiUrl);
        }

        public static void StartRecording()
        {
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=StartRecording";
            MakeCall(apiUrl);
        }

        public static void StopRecording()
        {
            string apiUrl = Program.VmixSettings.GetApiUrl() + "?Function=StopRecording";
            MakeCall(apiUrl);
        }

        /// <summary>
        /// Sends one GET request and discards the response body. Returns false without contacting
        /// the API when no vmix64 or vmix32 process is running, and true when the request succeeds.
        /// </summary>
        public static bool MakeCall(string apiUrl)
        {
            Process[] vmix64 = Process.GetProcessesByName("vmix64");
            Process[] vmix32 = Process.GetProcessesByName("vmix32");
            if (vmix64.Length + vmix32.Length == 0)
            {
                string logDebugInfo = "API call: " + apiUrl + "\r\n";
                logDebugInfo += "CHYBA: Neni spusten vmix\r\n";

                return false;
            }
            // The finally block disposes this client on every path, including the returns and the
            // throw in the catch.
            var httpClient = new System.Net.WebClient();
            try
            {
                var retVal = httpClient.DownloadData(apiUrl);
                string strRet = Encoding.ASCII.GetString(retVal);

                return true;
            }
            catch (Exception e)
            {
                // Builds diagnostic text. Reading the status again shows whether the web API still
                // answers and, if it does, its version, edition and input count. That read uses
                // XDocument.Load, not MakeCall, so it cannot re-enter this method.
                string logDebugInfo = "Chyba volani zmeny grafiky\r\n";
                BRIRIVEL.Encoder.Produkce.Classes.vMix.Api vmixApi = BRIRIVEL.Encoder.Produkce.Classes.vMix.Dal.ReadApi("Info o api pri chybe v grafice");
                logDebugInfo += "IsWebApiRunning: " + (vmixApi != null) + "\r\n";
                if (vmixApi != null)
                {
                    logDebugInfo += "vMix API version: " + vmixApi.Version + "\r\n";
                    logDebugInfo += "vMix Edition: " + vmixApi.Edition + "\r\n";
                    logDebugInfo += "Počet vstupů grafické vrstvy: " + vmixApi.Inputs.Count + "\r\n";
                }
                if (e.InnerException != null && e.InnerException is System.Net.Sockets.SocketException)
                {
                    logDebugInfo += "SocketException: " + e.InnerException.Message + "\r\n";
                }

                // For a WebException, the server's response body is read as the vMix error text.
                // If there is no response, that read throws and the placeholder text remains.
                if (e is System.Net.WebException)
                {
                    System.Net.WebException we = (System.Net.WebException)e;
                     
                    string wx = "Nelze zjistit";
                    try
                    {
                        using (var reader = new System.IO.StreamReader(we.Response.GetResponseStream()))
                            wx = reader.ReadToEnd();
                    }
                    catch { }
                    logDebugInfo += "Internal vMix error: " + wx + "\r\n";
                }

                // For a failed XAML AddInput, the template path after "Value=XAML|" (11
                // characters) is shortened for the log. For example, startup
                // path\xaml\Basketbal\LineUp.xaml becomes "Basketbal - LineUp".
                if (apiUrl.Contains("Function=AddInput") && apiUrl.Contains("Value=XAML|"))
                {
                    logDebugInfo += "Nelze načíst grafiku: " + apiUrl.Substring(apiUrl.IndexOf("Value=XAML|") + 11).Replace(System.Windows.Forms.Application.StartupPath + "\\xaml\\", "").Replace(".xaml", "").Replace("\\", " - ") + "\r\n";
                }

                // The URL and the exception message always end the diagnostic text, whichever
                // branch follows.
                logDebugInfo += "API call: " + apiUrl + "\r\n";
                logDebugInfo += "ERR: " + e.Message + "\r\n";

                // When the status cannot be read, the process list is checked again. If there is
                // no process, or exactly one vmix64 or vmix32, the details are logged and false is
                // returned. In every other case the text is thrown as a new exception.
                if (vmixApi == null)
                {
                    // Napriklad nekdo to uzavri manualne
                    vmix64 = Process.GetProcessesByName("vmix64");
                    vmix32 = Process.GetProcessesByName("vmix32");
                    if (vmix64.Length + vmix32.Length == 0)
                    {
                        logDebugInfo += "Nenalezen zadny bezici vmix pri volani API\r\n";
                        Program.WriteErrorLog(false, null, logDebugInfo);
                        return false;
                    }

                    bool isVmix64Exited = false;
                    bool isVmix32Exited = false;
                    // Reading HasExited can throw for a process that cannot be queried. That error
                    // is added to the log and the flag stays false.
                    if (vmix64.Length == 1)
                    {
                        Process vmix = vmix64.First();
                        try
                        {
                            isVmix64Exited = vmix.HasExited;
                        }
                        catch (Exception ee2)
                        {
                            logDebugInfo += "ERROR - Nelze zjistit stav HasExited: " + ee2.Message;
                        }
                        logDebugInfo += "Nalezen bezici vmix64, byl ukoncen: " + isVmix64Exited;
                        Program.WriteErrorLog(true, null, logDebugInfo);
                        return false;
                    }
                    // This is reached only when there is not exactly one vmix64 process.
                    if (vmix32.Length == 1)
                    {
                        Process vmix = vmix32.First();
                        try
                        {
                            isVmix32Exited = vmix.HasExited;
                        }
                        catch (Exception ee2)
                        {
                            logDebugInfo += "ERROR - Nelze zjistit stav HasExited: " + ee2.Message;
                        }
                        logDebugInfo += "Nalezen bezici vmix32, byl ukoncen: " + isVmix32Exited;
                        Program.WriteErrorLog(true, null, logDebugInfo);
                        return false;
                    }
                }
                // Jina chyba, predame dal (at ji muze zobrazit nekdo dalsi)
                throw new Exception(logDebugInfo);
            }
            finally
            {
                httpClient.Dispose();
            }

        }
    }
}
