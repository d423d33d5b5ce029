/*
 * Holds a host address and port, defaulting to the local machine, and joins them into an API base
 * address.
 */
using System.Text;

namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    public class Vmix
    {
        public string Url { get; set; } 

        public int Port { get; set; }

        public string GetApiUrl()
        {
            // Url must have no trailing slash or port, since a colon and the port are appended
            // directly.
            return Url + ":" + this.Port.ToString() + "/Api/";
        }

        public Vmix()
        {
            this.Url = "http://127.0.0.1";
            this.Port = 8088;
        }
    }
}
