/*
 * Maps an MPEG-DASH manifest, with its MPD root in the 2011 DASH namespace, onto Playlist, Period,
 * AdaptationSet and Representation through XmlSerializer attributes. It also renders a short
 * HTML-style status text for a live stream. GetStreamInfo walks the period's adaptation sets: each
 * video set adds one line per rendition, and the first non-video set is reported as audio. The
 * text ends with an uptime taken from the two manifest timestamps, and GetCodec turns codec
 * strings into readable names.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace BRIRIVEL.Core.Entities.Dash.Live
{
    [XmlRoot("MPD", Namespace = "urn:mpeg:dash:schema:mpd:2011", IsNullable = false)]
    public class Playlist
    {

        [XmlAttribute("publishTime")]
        public DateTime PublishTime { get; set; }

        [XmlAttribute("availabilityStartTime")]
        public DateTime AvailabilityStartTime { get; set; }

        public ProgramInformation ProgramInformation { get; set; }
        public Period Period { get; set; }

        /// <summary>
        /// Needs Period and its AdaptationSets to be deserialized. It returns the no-video message
        /// early when no set has the video MIME type; otherwise it returns lines separated by
        /// &lt;br&gt;.
        /// </summary>
        public string GetStreamInfo()
        {

            if (this.Period.AdaptationSets.Where(p => p.IsVideo()).Count() == 0)
                return "No incoming video stream";
            string output = "";
            foreach (var video in this.Period.AdaptationSets.Where(p => p.IsVideo()))
            {
                // A set with one representation is described with the set's own width and height.
                // With several, each representation's width and height are used, while the frame
                // rate always comes from the set.
                if (video.Representations.Count() == 1)
                {
                    output += "Video: " + video.GetDimension();
                    output += ", " + video.FrameRate + "fps, ";
                    // Bandwidth is text in bits per second, and dividing by 1024 then rounding
                    // gives the figure shown: 2500000 becomes 2441.
                    var bandWidth = double.Parse(video.Representations.First().Bandwidth);
                    output += Math.Round(bandWidth / 1024).ToString() + " kbps ";
                    output += "[" + GetCodec(video.Representations.First().Codec) + "],<br>";
                }
                else
                {
                    foreach (var singleVideoRepresentation in video.Representations)
                    {
                        output += "Video: " + singleVideoRepresentation.Width.ToString() + "x" + singleVideoRepresentation.Height.ToString() + ", " + video.FrameRate + "fps, " + Math.Round(double.Parse(singleVideoRepresentation.Bandwidth) / 1024).ToString() + " kbps ";
                        output += "[" + GetCodec(singleVideoRepresentation.Codec) + "],<br>";

                    }
                }

            }
            // Any set whose MIME type is not exactly video/mp4 counts as audio, and only the first
            // such set is reported.
            var audio = this.Period.AdaptationSets.Where(p => p.IsVideo() == false).FirstOrDefault();
            if (audio != null)
            {
                if (audio.Representations.Count() == 1)
                {
                    output += "Audio: " + Math.Round(double.Parse(audio.Representations.First().Bandwidth) / 1024).ToString() + " kbps ";
                    output += "[" + GetCodec(audio.Representations.First().Codec) + "],";
                    output += " audioSamplingRate: " + audio.Representations.First().AudioSamplingRate + "<br>";

                }
                else
                {
                    foreach (var singleRepresentation in audio.Representations)
                    {
                        output += "Audio: " + Math.Round(double.Parse(singleRepresentation.Bandwidth) / 1024).ToString() + " kbps ";
                        output += "[" + GetCodec(singleRepresentation.Codec) + "],";
                        output += " audioSamplingRate: " + singleRepresentation.AudioSamplingRate + "<br>";
                    }
                }
            }
            else
            {
                output += "NO Audio<br>";
            }

            var startTime = DateTime.ParseExact(AvailabilityStartTime.ToString("yyyy-MM-ddTHH:mm:ssZ"), "yyyy-MM-ddTHH:mm:ssZ", new System.Globalization.CultureInfo("cs-CZ"), System.Globalization.DateTimeStyles.None);
            // Formatting and reparsing at seconds precision drops the fractional seconds from the
            // publish time shown.
            var currentTime = DateTime.ParseExact(PublishTime.ToString("yyyy-MM-ddTHH:mm:ssZ"), "yyyy-MM-ddTHH:mm:ssZ", new System.Globalization.CultureInfo("cs-CZ"), System.Globalization.DateTimeStyles.None);
            // Uptime is the plain difference between the publish time and the availability start:
            // a start of 10:00:00 and a publish of 12:30:15 give 02:30:15.
            var upTime = PublishTime.Subtract(AvailabilityStartTime);
            output += "Bezi: " + upTime.ToString() + ", Live cas: " + currentTime.ToString();

            return output;
        }

        /// <summary>
        /// Maps the listed codec identifiers to readable names, such as mp4a.40.2 to MPEG-4 AAC-LC;
        /// any other string is returned unchanged.
        /// </summary>
        private string GetCodec(string code)
        {
            switch (code)
            {
                case "mp4a.40.2":
                    return "MPEG-4 AAC-LC";
                case "avc1.42c01f":
                    return "Baseline 3.1";
                case "avc1.64000d":
                    return "High Level 1.3";
                case "mp4a.40.34":
                    return "MPEG-4 LAYER3";
                case "avc1.66.30":
                    return "Baseline 3.0 (10)";
                case "avc1.42c01e":
                    return "Baseline 3.0 (16)";
                case "avc1.66.13":
                    return "Baseline 1.3 (10)";
                case "avc1.42c00d":
                    return "Baseline 1.3 (16)";
                case "avc1.4d0028":
                    return "Main Level 4";
                default:
                    return code;
            }
        }
    }

    public class ProgramInformation
    {
        public string Title { get; set; }
    }

    public class Period
    {
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlAttribute("start")]
        public string Start { get; set; }
        /// <summary>
        /// XmlElement on the array makes each repeated AdaptationSet child one item, with no
        /// wrapping element.
        /// </summary>
        [XmlElement("AdaptationSet")]
        public AdaptationSet[] AdaptationSets { get; set; }
    }
    [XmlRoot("AdaptationSet")]
    public class AdaptationSet
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("mimeType")]
        public string MimeType { get; set; }

        [XmlAttribute("width")]
        public int Width { get; set; }

        [XmlAttribute("height")]
        public int Height { get; set; }

        [XmlAttribute("frameRate")]
        public string FrameRate { get; set; }

        [XmlElement("Representation")]
        public Representation[] Representations { get; set; }

        /// <summary>
        /// Exact, case-sensitive match, so GetStreamInfo treats every other MIME type as audio.
        /// </summary>
        public bool IsVideo()
        {
            return this.MimeType == "video/mp4";
        }

        public string GetDimension()
        {
            return this.Width.ToString() + "x" + this.Height.ToString();
        }
    }
    public class Representation
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("codecs")]
        public string Codec { get; set; }

        /// <summary>
        /// Kept as text and parsed with double.Parse where it is displayed, so a non-numeric value
        /// throws there.
        /// </summary>
        [XmlAttribute("bandwidth")]
        public string Bandwidth { get; set; }

        [XmlAttribute("audioSamplingRate")]
        public string AudioSamplingRate { get; set; }

        /// <summary>
        /// An integer attribute missing from the manifest stays 0, so such a representation shows
        /// as 0x0.
        /// </summary>
        [XmlAttribute("width")]
        public int Width { get; set; }

        [XmlAttribute("height")]
        public int Height { get; set; }

        public string GetDimension()
        {
            return this.Width.ToString() + "x" + this.Height.ToString();
        }
    }

}
