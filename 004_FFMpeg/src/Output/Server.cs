namespace FFMpeg.Output
{
    /// <summary>
    /// Streamovací (RTMP) server: adresa, aplikace a jméno streamu.
    /// </summary>
    public class Server
    {
        public string ServerUrl { get; set; }
        public string Application { get; set; }
        public string StreamName { get; set; }

        public string GetServerUrl()
        {
            return ServerUrl.TrimEnd('/') + "/" + Application + "/" + StreamName;
        }
    }
}
