/*
 * Reads the RecordingSettings entry from the vMix user configuration file into a RecordingSetting.
 * GetData finds that setting by its name attribute, parses the escaped XML held in its value
 * element, and copies each known tag into the matching property. GetCurrentRecording is a thin
 * wrapper that turns that result into a tab, size and bitrate triple. Tags that are absent keep
 * the type's default of 0 or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.vMixConfiguration;

namespace BRIRIVEL.Encoder.Produkce.Classes.vMix.RecordingSettings
{
    public static class DAL
    {
        /// <summary>
        /// Returns true only when the settings load and SelectedTab is 4 or 5. Every other case,
        /// including a load failure, returns false and leaves all outputs null.
        /// </summary>
        [Obsolete]
        public static bool GetCurrentRecording(out int? selectedTab, out string dimension, out int? videoMbps)
        {
            selectedTab = null;
            dimension = null;
            videoMbps = null;

            RecordingSetting setting = null;

            try
            {
                setting = GetData();
            }
            catch
            {
                // Any exception from GetData, such as a missing or malformed config file, is
                // swallowed here and shows up only as the false result.
                return false;
            }

            //MPEG
            if (setting.SelectedTab == 4)
            {
                selectedTab = setting.SelectedTab;
                dimension = setting.Size;
                videoMbps = setting.MPEGBitRate;
                return true;
            }

            if (setting.SelectedTab == 5)
            {
                selectedTab = setting.SelectedTab;
                dimension = setting.Size;
                // Tab 5 carries no bitrate, so videoMbps is reported as 0 instead of the stored
                // MPEGBitRate.
                videoMbps = 0;
                return true;
            }

            return false;
        }

        public static RecordingSetting GetData()
        {
            RecordingSetting settings = new RecordingSetting();
            // The path comes from GlobalConfig; XDocument.Load throws if the file is missing or
            // not well-formed, and GetData does not catch this.
            string vmiXmlPath = GlobalConfig.GetVMixUserConfig();
            XDocument xmlDoc = XDocument.Load(vmiXmlPath);

            // Get Recording settings
            IEnumerable<XElement> recordingSettingsConfig =
                        from el in xmlDoc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting")
                        where el.Attribute("name").Value == "RecordingSettings"
                        select el;

            // Every setting element under vMix.My.MySettings must carry a name attribute, since
            // its Value is read without a check. SingleOrDefault throws InvalidOperationException
            // when more than one setting is named RecordingSettings; none at all returns the empty
            // defaults.
            XElement RecordingSettings = recordingSettingsConfig.SingleOrDefault();
            if (RecordingSettings == null)
                return settings;
            RecordingSettings = RecordingSettings.Element("value");
            // The value text is a run of sibling elements with no single root, so it is wrapped in
            // RootData to make XElement.Parse accept it.
            string XMLString = "<RootData>" + RecordingSettings.Value + "</RootData>";
            XElement xmlData = System.Xml.Linq.XElement.Parse(XMLString);
            // Tags are applied in document order, so when a tag repeats, its last occurrence wins.
            foreach (XElement mi in xmlData.Elements())
            {
                switch (mi.Name.ToString())
                {
                    case "FrameRate":
                        settings.FrameRate = mi.Value.ToInteger(); break;
                    case "Fragmented":
                        settings.Fragmented = mi.Value.ToInteger(); break;
                    case "HardwareAcceleration":
                        settings.HardwareAcceleration = mi.Value.ToInteger(); break;
                    case "MP4Format":
                        settings.MP4Format = mi.Value.ToInteger(); break;
                    case "Audio":
                        settings.Audio = mi.Value.ToInteger(); break;
                    case "FrameRateInterlaced":
                        settings.FrameRateInterlaced = mi.Value.ToInteger(); break;
                    case "AudioDelay":
                        settings.AudioDelay = mi.Value.ToInteger(); break;
                    case "Interval":
                        settings.Interval = mi.Value.ToInteger(); break;
                    case "MPEGBitRate":
                        settings.MPEGBitRate = mi.Value.ToInteger(); break;
                    case "VideoFileFormat":
                        settings.VideoFileFormat = mi.Value.ToInteger(); break;
                    case "WMVPort":
                        settings.WMVPort = mi.Value.ToInteger(); break;
                    case "WMVBitRate":
                        settings.WMVBitRate = mi.Value.ToInteger(); break;
                    case "WMVQuality":
                        settings.WMVQuality = mi.Value.ToInteger(); break;
                    case "WMVFPS":
                        // Commas become dots and the invariant culture is used, so "29,97" and
                        // "29.97" both parse to 29.97 whatever the machine locale.
                        settings.WMVFPS = double.Parse(mi.Value.Replace(",", "."), CultureInfo.InvariantCulture); break;
                    case "SelectedTab":
                        settings.SelectedTab = mi.Value.ToInteger(); break;
                    case "AudioBitRate":
                        settings.AudioBitRate = mi.Value.ToInteger(); break;
                    case "AudioChannel":
                        settings.AudioChannel = mi.Value.ToInteger(); break;
                    case "Channel":
                        settings.Channel = mi.Value.ToInteger(); break;
                    case "CodecDevice":
                        settings.CodecDevice = mi.Value; break;
                    case "Filename":
                        settings.Filename = mi.Value.ToString(); break;
                    case "WMVAudioCodec":
                        settings.WMVAudioCodec = mi.Value.ToString(); break;
                    case "WMVVideoCodec":
                        settings.WMVVideoCodec = mi.Value.ToString(); break;
                    case "Size":
                        settings.Size = mi.Value.ToString(); break;
                    case "FFMPEGFormatXML":
                        settings.FFMPEGFormatXML = mi.Value.ToString(); break;
                    case "AudioDevicePath":
                        settings.AudioDevicePath = mi.Value.ToString(); break;
                    default:
                        // Unknown tags are logged and skipped instead of failing the whole load.
                        string msg = "Classes.vMix.RecordingSettings.GetData() Unknown tag '" + mi.Name.ToString() + "' with value '" + mi.Value.ToString() + "'";
                        Program.WriteErrorLog(false, null, msg);
                        break;
                }
            }
            return settings;
        }


    }
}
