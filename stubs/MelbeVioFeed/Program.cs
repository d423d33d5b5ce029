// Stand-in for the MelbeVio scorer's live TV feed server (FIBA LiveStats style), which can't be had: serves the messages of a file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MelbeVioFeed
{
    public static class Program
    {
        // MelbeVioFeed.exe <file with one JSON message a line> [port, default 7677]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("MelbeVioFeed.exe <soubor se zprávami> [port]");
                return 1;
            }
            var messages = File.ReadAllLines(args[0]).Where(l => !string.IsNullOrWhiteSpace(l)).ToArray();
            int port = args.Length > 1 ? int.Parse(args[1]) : 7677;

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("MelbeVioFeed: 127.0.0.1:" + port + ", " + messages.Length + " zpráv z " + args[0]);
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream))
                {
                    try
                    {
                        // the client asks first: {"type": "parameters", ...}
                        string line;
                        while ((line = reader.ReadLine()) != null && !line.Contains("\"parameters\"")) { }
                        if (line == null)
                            continue;
                        Console.WriteLine("MelbeVioFeed: žádost " + line);
                        // All messages go out at once after the request, whereas a live feed sends
                        // each one as the game produces it.
                        var bytes = Encoding.UTF8.GetBytes(string.Concat(messages.Select(m => m + "\r\n")));
                        stream.Write(bytes, 0, bytes.Length);
                        Console.WriteLine("MelbeVioFeed: odesláno " + messages.Length + " zpráv");
                        // the connection stays open until the client closes it
                        while (reader.ReadLine() != null) { }
                    }
                    catch (IOException ex)
                    {
                        Console.WriteLine("MelbeVioFeed: " + ex.Message);
                    }
                }
            }
        }
    }
}
