/*
 * WebClient subclass that applies a per-request timeout in milliseconds, 5000 by default, and
 * sends a User-Agent carrying the executing assembly's file version.
 */
using System;
using System.Net;

namespace BRIRIVEL.Encoder.Produkce.Classes
{
    public class WebClientWithTimeout : WebClient
    {
        public int Timeout { get; set; }

        public WebClientWithTimeout() : this(5000) { }

        public WebClientWithTimeout(int timeout)
        {
            this.Timeout = timeout;
            
            // The version comes from the assembly file's version resource, found through its
            // Location on disk.
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(a.Location);
            string version = fvi.FileVersion;
            Headers["User-Agent"] = "BRIRIVEL.Encoder.Produkce/" + version.ToString();
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            // Timeout is read each time a request is created, so changing the property affects
            // later requests.
            var result = base.GetWebRequest(address);
            if (result != null)
                result.Timeout = this.Timeout;
            return result;
        }
    }
}
