using System;

namespace BRIRIVEL.Encoder.Produkce.Classes
{
    /// <summary>
    /// Hlášení akcí (začátek a konec vysílání) datové službě BRIRIVEL na adresu Settings.WcfDataService.ActionReport;
    /// {VideoId}, {Action} a {Text} se nahradí hodnotami záznamu.
    /// </summary>
    public class ActionToReport
    {
        public bool AddRecord(string text, WcfService.Core.Entities.ActionReport.Action action, int videoId, ref string errorMsg)
        {
            string url = Settings.WcfDataService.ActionReport.Replace("{VideoId}", videoId.ToString())
                .Replace("{Action}", action.ToString()).Replace("{Text}", Uri.EscapeDataString(text));
            try
            {
                new WebClientWithTimeout().DownloadString(url);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                Logging.WriteLog(Logging.EncoderRuntimeLogFileName, "Hlášení " + action + " se nepodařilo odeslat: " + ex.Message);
                return false;
            }
        }
    }
}
