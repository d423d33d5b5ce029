/*
 * Settings read from XML whose root element is "Root": support phone numbers, a preview CDN,
 * connectivity-test servers and reporting URL templates. The three Get methods fill a ReportingUrl
 * template by plain text substitution: "{0}" becomes the video ID and "{1}" becomes the break
 * name. They return null when the video ID is zero, a required break name is null or empty, or the
 * template or its container is missing.
 */
using System;
using System.Text;
using System.Xml.Serialization;


namespace BRIRIVEL.Core.Entities.Encoder
{
    [XmlRoot("Root")]
    public class WebSettings
    {
        public string SupportPhoneCZ { get; set; }
        public string SupportPhonePL { get; set; }
        public Preview Preview { get; set; }
        public ConectivityTest ConectivityTest { get; set; }
        public ReportingUrl ReportingUrl { get; set; }

        public string GetReportingUrlAction(int VideoID)
        {
            if (VideoID == 0)
                return null;
            if (this.ReportingUrl == null)
                return null;
            if (this.ReportingUrl.Action == null)
                return null;
            // This uses string.Replace, not string.Format, so other braces in the template stay as
            // they are. Example: "/report/{0}" with 42 gives "/report/42".
            return this.ReportingUrl.Action.Replace("{0}", VideoID.ToString());
        }

        public string GetReportingUrlBreakStart(int VideoID, string BreakName)
        {
            if (VideoID == 0)
                return null;
            if (string.IsNullOrEmpty(BreakName))
                return null;
            if (this.ReportingUrl == null)
                return null;
            if (this.ReportingUrl.BreakStart == null)
                return null;
            // The break name is inserted verbatim, and a "{1}" that comes from the video ID
            // replacement could not occur because the ID is digits only.
            return this.ReportingUrl.BreakStart.Replace("{0}", VideoID.ToString()).Replace("{1}", BreakName);
        }

        public string GetReportingUrlBreakEnd(int VideoID, string BreakName)
        {
            if (VideoID == 0)
                return null;
            if (string.IsNullOrEmpty(BreakName))
                return null;
            if (this.ReportingUrl == null)
                return null;
            if (this.ReportingUrl.BreakEnd == null)
                return null;
            return this.ReportingUrl.BreakEnd.Replace("{0}", VideoID.ToString()).Replace("{1}", BreakName);
        }
    }

    /// <summary>
    /// Each property holds a URL template with "{0}" and, for the break ones, "{1}" placeholders.
    /// </summary>
    public class ReportingUrl
    {
        public string Action { get; set; }
        public string BreakStart { get; set; }
        public string BreakEnd { get; set; }
    }

    public class Preview
    {
        public string CDN { get; set; }
    }

    public class ConectivityTest
    {
        public string PrimaryServer { get; set; }
        public string SecondaryServer { get; set; }
        public string ServiceUrl { get; set; }

    }
}
