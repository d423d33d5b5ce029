// Stand-in for vMix, the Windows video mixer: its HTTP API (state and functions) as 003's Classes/vMix/Api.cs and Classes/Xaml/Display.cs call it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace vMix
{
    public class Input
    {
        public Guid Key = Guid.NewGuid();
        public string Type, Title, State;
        public List<XElement> Fields = new List<XElement>();
    }

    public static class Program
    {
        static readonly List<Input> Inputs = new List<Input>();
        static readonly Input[] Overlays = new Input[4];
        static Input Active, Preview;
        static DateTime? RecordingStart;
        static bool External;
        static double ReplaySpeed = 1;
        static int ReplayEvents;
        static string Edition = "Pro";

        public static void Main(string[] args)
        {
            string prefix = "http://127.0.0.1:" + (args.Length > 0 ? int.Parse(args[0]) : 8088) + "/";
            if (args.Length > 1) Edition = args[1];
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("vMix stand-in: " + prefix + "API/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                NameValueCollection query = context.Request.QueryString;
                int status = 200;
                string body;
                if (!context.Request.Url.AbsolutePath.TrimEnd('/').Equals("/api", StringComparison.OrdinalIgnoreCase))
                {
                    status = 404;
                    body = "Not found";
                }
                else if (query["Function"] == null)
                    body = State().ToString();
                else
                {
                    try { body = Call(query); }
                    catch (Exception e) { status = 500; body = e.Message; }
                }
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + status + " " + context.Request.Url.AbsolutePath + " "
                    + (query.Count == 0 ? "(state)" : string.Join("&", query.AllKeys.Select(k => k + "=" + query[k]))) + (status == 200 ? "" : " -> " + body));
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = body.StartsWith("<") ? "text/xml" : "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static string Call(NameValueCollection query)
        {
            string function = query["Function"], value = query["Value"];
            Match overlay = Regex.Match(function, "^OverlayInput([1-4])(In|Out)$", RegexOptions.IgnoreCase);
            if (overlay.Success)
            {
                Overlays[int.Parse(overlay.Groups[1].Value) - 1] = overlay.Groups[2].Value.ToLower() == "in" ? Find(query) : null;
                return "Function completed successfully.";
            }
            // Any function without a case here, StartStreaming among them, throws "Function not
            // found" and gets a 500 reply in this stub. Real vMix carries out StartStreaming.
            switch (function.ToLowerInvariant())
            {
                case "addinput":
                    string[] typeAndPath = value.Split(new[] { '|' }, 2);
                    string type = new[] { "Xaml", "Video", "Image" }.First(t => t.Equals(typeAndPath[0], StringComparison.OrdinalIgnoreCase));
                    string path = typeAndPath[1];
                    Inputs.Add(new Input { Type = type, Title = path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1), State = type == "Video" ? "Paused" : "Running" });
                    break;
                case "removeinput":
                    Input removed = Find(query);
                    Inputs.Remove(removed);
                    for (int n = 0; n < Overlays.Length; n++)
                        if (Overlays[n] == removed) Overlays[n] = null;
                    if (Active == removed) Active = null;
                    if (Preview == removed) Preview = null;
                    break;
                case "settext":
                    Field(Find(query), "text", query["SelectedName"]).Value = value ?? "";
                    break;
                case "setimage":
                    Field(Find(query), "image", query["SelectedName"]).Value = value ?? "";
                    break;
                case "settextcolour":
                    Field(Find(query), "text", query["SelectedName"]).SetAttributeValue("colour", value);
                    break;
                case "pauserender":
                    Find(query).State = "Paused";
                    break;
                case "resumerender":
                    Find(query).State = "Running";
                    break;
                case "startrecording":
                    RecordingStart = RecordingStart ?? DateTime.Now;
                    break;
                case "stoprecording":
                    RecordingStart = null;
                    break;
                case "startexternal":
                    External = true;
                    break;
                case "activeinput":
                    Active = Find(query);
                    break;
                case "previewinput":
                    Preview = Find(query);
                    break;
                case "replaymarkinoutlive":
                    int.Parse(value);
                    ReplayEvents++;
                    break;
                case "replaysetspeed":
                    ReplaySpeed = double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                default:
                    throw new Exception("Function not found: " + function);
            }
            return "Function completed successfully.";
        }

        // An input is addressed by its key, its number or its title.
        static Input Find(NameValueCollection query)
        {
            string input = query["Input"] ?? "";
            Input found = Inputs.FirstOrDefault(i => i.Key.ToString().Equals(input, StringComparison.OrdinalIgnoreCase) || Number(i) == input || i.Title == input);
            if (found == null) throw new Exception("Input not found: " + input);
            return found;
        }

        static XElement Field(Input input, string kind, string name)
        {
            XElement field = input.Fields.FirstOrDefault(f => f.Name == kind && (string)f.Attribute("name") == name);
            if (field == null)
                input.Fields.Add(field = new XElement(kind, new XAttribute("index", input.Fields.Count(f => f.Name == kind)), new XAttribute("name", name ?? "")));
            return field;
        }

        static string Number(Input input)
        {
            return (Inputs.IndexOf(input) + 1).ToString();
        }

        static XElement State()
        {
            // The state gives version "1.0" and streaming "False" as fixed values, and 0 for every
            // input's position and duration. Real vMix reports its own version, whether it is
            // streaming, and each input's actual position and length.
            return new XElement("vmix",
                new XElement("version", "1.0"),
                new XElement("edition", Edition),
                new XElement("inputs", Inputs.Select(i => new XElement("input",
                    new XAttribute("key", i.Key), new XAttribute("number", Number(i)), new XAttribute("type", i.Type),
                    new XAttribute("title", i.Title), new XAttribute("state", i.State), new XAttribute("position", 0),
                    new XAttribute("duration", 0), new XAttribute("muted", "False"), new XAttribute("loop", "False"),
                    new XAttribute("selectedIndex", 0), i.Title, i.Fields))),
                new XElement("overlays", Overlays.Select((o, n) => new XElement("overlay", new XAttribute("number", n + 1), o == null ? "" : Number(o)))),
                new XElement("preview", Number(Preview)),
                new XElement("active", Number(Active)),
                new XElement("recording", RecordingStart.HasValue ? new XAttribute("duration", (int)(DateTime.Now - RecordingStart.Value).TotalSeconds) : null,
                    RecordingStart.HasValue.ToString()),
                new XElement("external", External.ToString()),
                new XElement("streaming", "False"),
                new XElement("replay", new XAttribute("speed", ReplaySpeed.ToString(CultureInfo.InvariantCulture)), new XAttribute("events", ReplayEvents)));
        }
    }
}
