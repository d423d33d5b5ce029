/*
 * Holds the recording options that DAL.GetData reads from the vMix user settings, with one
 * property per tag, and derives display values from them. The FFmpeg helpers parse the raw
 * FFMPEGFormatXML text again on every call. They return null when that text is empty or lacks the
 * requested element.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.vMix
{
    public class RecordingSetting
    {
        /// <summary>
        /// Divisor used by GetFrameRateString; 0 means not set and is reported as such instead of
        /// being divided by.
        /// </summary>
        public int FrameRate { get; set; }
        public string CodecDevice { get; set; }
        public int Fragmented { get; set; }
        public int HardwareAcceleration { get; set; }
        public int MP4Format { get; set; }
        public int Audio { get; set; }
        public int FrameRateInterlaced { get; set; }
        public int AudioDelay { get; set; }
        public string Filename { get; set; }
        public int Interval { get; set; }
        public int MPEGBitRate { get; set; }
        public int VideoFileFormat { get; set; }
        public string WMVAudioCodec { get; set; }
        public string WMVVideoCodec { get; set; }
        public int WMVPort { get; set; }
        public int WMVBitRate { get; set; }
        public int WMVQuality { get; set; }
        public double WMVFPS { get; set; }
        public string Size { get; set; }
        public int SelectedTab { get; set; }
        public int AudioBitRate { get; set; }
        public int AudioChannel { get; set; }
        public int Channel { get; set; }
        public string FFMPEGFormatXML { get; set; }
        public string AudioDevicePath { get; set; }

        /// <summary>
        /// Parses the text again on each call; malformed text makes XDocument.Parse throw an
        /// XmlException.
        /// </summary>
        private XDocument GetFfmpegXDocument()
        {
            if (string.IsNullOrEmpty(FFMPEGFormatXML))
                return null;
            return XDocument.Parse(FFMPEGFormatXML);
        }

        public string GetFfmpegField(string name)
        {
            var doc = GetFfmpegXDocument();
            if (doc == null)
                return null;
            var element = doc.Root.Element(name);
            if (element == null)
                return null;
            return element.Value;
        }

        public int? GetFfmpegVideoBitrate()
        {
            var doc = GetFfmpegXDocument();
            if (doc == null)
                return null;
            var element = doc.Root.Element("video");
            if (element == null)
                return null;
            // Picks the bitRate child at the position given by the selectedIndex attribute and
            // drops a trailing M, so selectedIndex "1" over "5M","10M" yields 10. An index past
            // the last child makes ElementAt throw.
            return element.Elements("bitRate").ElementAt(((string)element.Attribute("selectedIndex")).ToInteger()).Value.TrimEnd('M').ToInteger();
        }

        /// <summary>
        /// string z promenne FrameRate
        /// 400000 + FrameRateInterlaced = 50i
        /// 200000 = 50p
        /// 400000 = 25p
        /// </summary>
        public string GetFrameRateString()
        {
            if (FrameRate == 0)
                return "Not configured yet";
            // Worked: 10000000 / 400000 = 25, so 400000 gives "25p", or "50i" when the interlaced
            // flag doubles it; 200000 gives "50p". Rounding to two places keeps fractional rates
            // short.
            double framerate = Math.Round(10000000.0 / FrameRate, 2);
            if (FrameRateInterlaced == 1)
                return (framerate * 2) + "i";
            return framerate + "p";
        }
    }
}
