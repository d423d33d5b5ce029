using System;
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
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = listener.GetContext();
                        LastQuery = context.Request.Url.PathAndQuery;
                        var body = handler(context.Request);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch { }
                }
            }) { IsBackground = true }.Start();
        }

        public LocalHttp(string text) : this(r => Encoding.UTF8.GetBytes(text)) { }

        public static int FreePort()
        {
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
                Thread.Sleep(10);
            }
            return done();
        }
    }
}
