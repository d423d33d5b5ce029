// Stand-in for the company's data service (BRIRIVEL WcfDataService), as 003 calls it through Settings.WcfDataService.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using BRIRIVEL.Core.Entities.AltavelLiveStat;
using Action = WcfService.Core.Entities.ActionReport.Action;

namespace Service
{
    public static class Program
    {
        class Record
        {
            public int VideoId;
            public Action Action;
            public string Text;
        }

        static readonly List<Record> Records = new List<Record>();

        // Service.exe [port] [folder with the data.json of the live statistics]
        public static void Main(string[] args)
        {
            string prefix = "http://127.0.0.1:" + (args.Length > 0 ? int.Parse(args[0]) : 8090) + "/";
            string dataJson = Path.Combine(args.Length > 1 ? args[1] : ".", "data.json");
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Service stand-in: " + prefix + " (live statistics from " + Path.GetFullPath(dataJson) + ")");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                var query = context.Request.QueryString;
                int status = 200;
                string body;
                try
                {
                    switch (context.Request.Url.AbsolutePath.Trim('/'))
                    {
                        case "EndGame":
                            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " EndGame VideoId=" + int.Parse(query["VideoId"]));
                            body = "OK";
                            break;
                        case "ActionReport":
                            var record = new Record { VideoId = int.Parse(query["VideoId"]), Action = (Action)Enum.Parse(typeof(Action), query["Action"]), Text = query["Text"] };
                            Records.Add(record);
                            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " ActionReport #" + Records.Count + " VideoId=" + record.VideoId + " " + record.Action + " " + record.Text);
                            body = "OK";
                            break;
                        case "AltavelLiveStats":
                            body = File.Exists(dataJson) ? Serialize(Parser.TryParse(new Uri(Path.GetFullPath(dataJson)).AbsoluteUri)) : "Error";
                            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " AltavelLiveStats VideoId=" + query["VideoId"] + (body == "Error" ? " -> Error" : ""));
                            break;
                        default:
                            status = 404;
                            body = "Not found";
                            break;
                    }
                }
                catch (Exception e)
                {
                    status = 400;
                    body = e.Message;
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.Url.PathAndQuery + " -> " + e.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static string Serialize(DataRow row)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(DataRow)).Serialize(writer, row);
            return writer.ToString();
        }
    }
}
