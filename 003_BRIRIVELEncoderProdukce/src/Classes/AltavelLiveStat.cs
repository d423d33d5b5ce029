/*
 * Fetches the current Altavel live statistics for the program's video id in a blocking call and
 * deserializes the XML body into a DataRow. It returns null when the download throws, when the
 * body is exactly "Error", or when deserialization fails.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Windows;
using BRIRIVEL.Core.Entities.AltavelLiveStat;

namespace BRIRIVEL.Encoder.Produkce.Classes
{
    public static class AltavelLiveStat
    {
        public static DataRow ReadData()
        {
            var wc = new WebClientWithTimeout(3000);
            wc.Encoding = System.Text.Encoding.UTF8;

            String s;
            try
            {
                String altavelLiveStatUrl = Settings.WcfDataService.AltavelLiveStatsWebClient.Replace("{VideoId}", Program.VideoId.ToString());
                s = wc.DownloadString(altavelLiveStatUrl);

                if (s == "Error")
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                // The finally block releases the client on the success path and on both early
                // returns.
                wc.Dispose();
            }

            DataRow result = null;
            XmlSerializer x = new XmlSerializer(typeof(DataRow));
            StringReader sr = new StringReader(s);
            try
            {
                result = (DataRow)x.Deserialize(sr);
            }
            catch (Exception)
            {
                return null;
            }


            return result;
        }
    }
}
