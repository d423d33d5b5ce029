/*
 * Manages capture-card configurations. It resolves DirectShow device names to device paths, keeps
 * a registry of known combinations in Config\Dshow.xml under the application folder, and writes
 * one GrabCardN.vmix input file per registered combination. CreateVMixConfigFile registers a
 * video, audio, size and fps combination or returns the index of an existing one.
 * SetLastActiveConfigFile stores the active index in the root LastActive attribute, which
 * GetLastActiveConfigId and GetLastActiveConfiguration read back. Writes match entries by device
 * path and GetConfigName matches by device name, so each GrabDevice stores both.
 */
using DirectShowLib;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Controls.Video.CardPlayer;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;


namespace BRIRIVEL.Encoder.Produkce.Classes.vMixConfiguration
{
    public static class CardConfig
    {
        // Vrátí path na videovstup
        public static string GetVideoDevicePath(string deviceName)
        {
            // Enumerates the DirectShow video input devices and returns the path of the first one
            // whose Name equals deviceName exactly (ordinal, case-sensitive), or null when none
            // does.
            DsDevice[] videoDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            try
            {
                // Loop through the devices
                foreach (DsDevice v in videoDevices)
                {
                    if (v.Name == deviceName)
                        return v.DevicePath;
                }
            }
            finally
            {
                // Every enumerated device is disposed, including the matching one; its DevicePath
                // string was already read before disposal.
                foreach (DsDevice v in videoDevices)
                    v.Dispose();
            }

            return null;
        }

        // vrati path na audio vstup
        public static string GetAudioDevicePath(string deviceName)
        {
            // "Built In Audio" is not looked up among DirectShow devices; it maps to the
            // "@builtinaudio" token, which SaveVmixConfigFile also uses as its fallback audio
            // path.
            if (deviceName == "Built In Audio")
                return "@builtinaudio";

            // Same lookup and disposal pattern as GetVideoDevicePath, run over audio input
            // devices.
            DsDevice[] audioDevices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);
            try
            {
                // Loop through the devices
                foreach (DsDevice a in audioDevices)
                {
                    if (a.Name == deviceName)
                        return a.DevicePath;
                }
            }
            finally
            {
                foreach (DsDevice a in audioDevices)
                    a.Dispose();
            }
            return null;
        }

        /// <summary>
        /// vrati konfiguraci s danym indexem z Dshow.xml
        /// </summary>
        public static VideoPreviewedArgs GetLastActiveConfiguration(int id)
        {
            string xmlFilename = Application.StartupPath + "\\Config\\Dshow.xml";
            VideoPreviewedArgs args = null;

            // Throws FileNotFoundException here, and InvalidOperationException below when no
            // GrabDevice has the requested Index.
            if (!File.Exists(xmlFilename))
                throw new FileNotFoundException("Configuration file not found.", xmlFilename);

            XDocument xmlConfig = XDocument.Load(xmlFilename);
            // iterace pres hardwary v konfiguraci
            foreach (var grabDevice in xmlConfig.Root.Elements("GrabDevice"))
            {
                // The loop does not stop at a match, so if several entries share the Index, the
                // last one wins. Each entry needs an Index attribute or reading it throws.
                if (grabDevice.Attribute("Index").Value.ToInteger() == id)
                {
                    args = new VideoPreviewedArgs();
                    // AudioName is optional because CreateVMixConfigFile leaves it out when the
                    // audio name is null; VideoName, Dimension and Fps are read as required.
                    args.AudioDevice = grabDevice.Attribute("AudioName") == null ? null : grabDevice.Attribute("AudioName").Value;
                    args.VideoDevice = grabDevice.Attribute("VideoName").Value;
                    // Dimension is stored as WIDTHxHEIGHT, so "1920x1080" becomes a Size of 1920
                    // by 1080.
                    var dim = grabDevice.Attribute("Dimension").Value.Split('x');
                    args.Resolution = new System.Drawing.Size(dim[0].ToInteger(), dim[1].ToInteger());
                    args.Fps = grabDevice.Attribute("Fps").Value;
                }
            }

            if (args == null)
                throw new InvalidOperationException("Configuration " + id + " not found.");

            return args;
        }

        /// <summary>
        /// Returns -1 when the file, its root or the LastActive attribute is missing, so callers
        /// can test for -1 before calling GetLastActiveConfiguration.
        /// </summary>
        public static int GetLastActiveConfigId()
        {
            string xmlFilename = Application.StartupPath + "\\Config\\Dshow.xml";

            if (!File.Exists(xmlFilename))
                return -1;

            XDocument xmlConfig = XDocument.Load(xmlFilename);

            if (xmlConfig.Root == null)
                return -1;

            if (xmlConfig.Root.Attribute("LastActive") == null)
                return -1;

            return xmlConfig.Root.Attribute("LastActive").Value.ToInteger();
        }

        public static void SetLastActiveConfigFile(string video, string audio, Size dimension, string fps)
        {
            string xmlFilename = Application.StartupPath + "\\Config\\Dshow.xml";

            if (!File.Exists(xmlFilename))
                throw new FileNotFoundException("Configuration file not found.", xmlFilename);

            XDocument xmlConfig = XDocument.Load(xmlFilename);

            bool wasFound = false;
            var id = -1;

            // Names are turned into device paths first, because matching here uses VideoPath and
            // AudioPath rather than the stored names; a device that is not present resolves to
            // null.
            string videoDevicePath = GetVideoDevicePath(video);
            string audioDevicePath = GetAudioDevicePath(audio);
            if (xmlConfig.Root != null)
            {
                // iterace pres hardwary v konfiguraci
                foreach (var grabDevice in xmlConfig.Root.Elements("GrabDevice"))
                {
                    // Audio matches when both sides are absent or both are equal, and an entry
                    // without VideoPath never matches. Dimension and Fps must equal the same text
                    // that CreateVMixConfigFile writes.
                    if (
                        grabDevice.Attribute("VideoPath") != null
                        && grabDevice.Attribute("VideoPath").Value == videoDevicePath
                        && ((grabDevice.Attribute("AudioPath") == null && audioDevicePath == null) || (grabDevice.Attribute("AudioPath") != null && grabDevice.Attribute("AudioPath").Value == audioDevicePath))
                        && grabDevice.Attribute("Dimension").Value == dimension.Width + "x" + dimension.Height
                        && grabDevice.Attribute("Fps").Value == fps)
                    {
                        // There is no break, so when several entries match, the Index of the last
                        // one is used.
                        id = grabDevice.Attribute("Index").Value.ToInteger();
                        wasFound = true;
                    }
                }
            }

            // With no match, id stays -1: a diagnostic with the names and resolved paths is
            // logged, and -1 is still written as LastActive below.
            if (!wasFound)
            {
                // Nemelo by se stat!
                var msg = "SetLastActiveConfigFile() nenasel spravnou konfiguraci pro oznaceni posledni aktivni. \r\n" +
                    "video: " + video + "\r\n" +
                    "audio: " + audio + "\r\n" +
                    "dimension: " + dimension + "\r\n" +
                    "videoPath: " + videoDevicePath + "\r\n" +
                    "audioPath: " + audioDevicePath + "\r\n";
                try
                {
                    // Angle brackets in the file content are written as entities; a failure to
                    // read the file is ignored so the log entry is still written.
                    msg += "DShow.xml:\r\n" + File.ReadAllText(xmlFilename).Replace("<", "&lt;").Replace(">", "&gt;");
                }
                catch
                {
                }

                Program.WriteErrorLog(false, null, msg);
            }

            // Saves the whole Dshow.xml again with the updated LastActive attribute.
            xmlConfig.Root.SetAttributeValue("LastActive", id);
            xmlConfig.Save(xmlFilename);
        }

        /// <summary>
        /// Videokonfigurace pro vmix? (CardConfig)
        /// </summary>
        public static int CreateVMixConfigFile(string video, string audio, Size dimension, string fps)
        {

            // Paths are resolved before any file work, because they are what the existing entries
            // are compared against.
            string videoPath = GetVideoDevicePath(video);
            string audioPath = GetAudioDevicePath(audio);

            if (!System.IO.Directory.Exists(Application.StartupPath + "\\Config"))
            {
                System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Config");
            }

            XDocument xmlConfig;
            string xmlFilename = Application.StartupPath + "\\Config\\Dshow.xml";
            if (!File.Exists(xmlFilename))
            {
                // A new registry starts as an empty GrabDevices root.
                xmlConfig = new XDocument();
                xmlConfig.Add(new XElement("GrabDevices"));
            }
            else
            {
                xmlConfig = XDocument.Load(xmlFilename);
            }

            // Returns the existing Index at the first entry with the same paths, size and fps, so
            // a known combination gets no new .vmix file.
            if (xmlConfig.Root != null)
                foreach (var grabDevice in xmlConfig.Root.Elements("GrabDevice"))
                {
                    if (
                        grabDevice.Attribute("VideoPath") != null
                        && grabDevice.Attribute("VideoPath").Value == videoPath
                        && ((grabDevice.Attribute("AudioPath") == null && audioPath == null) || (grabDevice.Attribute("AudioPath") != null && grabDevice.Attribute("AudioPath").Value == audioPath))
                        && grabDevice.Attribute("Dimension").Value == dimension.Width + "x" + dimension.Height
                        && grabDevice.Attribute("Fps").Value == fps)
                    {
                        return grabDevice.Attribute("Index").Value.ToInteger();
                    }
                }

            // pokud neexistuje žádná konfigurace, nebo ta co je neodpovídá
            var index = xmlConfig.Root == null ? 1 : xmlConfig.Root.Elements("GrabDevice").Count() + 1;
            // The new index is the entry count plus one, so two existing entries give index 3 and
            // the file GrabCard3.vmix. The .vmix file is written before Dshow.xml is saved.
            SaveVmixConfigFile(videoPath, audioPath, dimension, fps, Application.StartupPath + "\\Config\\GrabCard" + index + ".vmix");

            XElement grabDeviceElement = new XElement("GrabDevice");
            grabDeviceElement.SetAttributeValue("Index", index);
            grabDeviceElement.SetAttributeValue("VideoName", video);
            // SetAttributeValue with a null value adds no attribute, so a null audio name or path
            // leaves AudioName and AudioPath absent, which is the case the matching code tests
            // for.
            grabDeviceElement.SetAttributeValue("AudioName", audio);
            grabDeviceElement.SetAttributeValue("Fps", fps);
            grabDeviceElement.SetAttributeValue("Dimension", dimension.Width + "x" + dimension.Height);
            grabDeviceElement.SetAttributeValue("VideoPath", videoPath);
            grabDeviceElement.SetAttributeValue("AudioPath", audioPath);
            xmlConfig.Root.Add(grabDeviceElement);
            xmlConfig.Save(xmlFilename);

            // The index is read back from the attribute just set, so it equals index.
            return grabDeviceElement.Attribute("Index").Value.ToInteger();
        }

        public static void SaveVmixConfigFile(string videoDevice, string audioDevice, Size dimension, string fps, string configFile)
        {
            // A null audio device falls back to the "@builtinaudio" token with an empty
            // AudioFormat; otherwise the format is fixed at 48000 Hz, 16 bit, 2 channels.
            string audioFormat = "48000 Hz 16 Bit 2 Channels";
            if (audioDevice == null)
            {
                audioDevice = "@builtinaudio";
                audioFormat = "";
            }
            XDocument xmlConfig = new XDocument();
            XElement version = new XElement("Version"); version.Value = "9";

            XElement vmix = new XElement("Input");
            XAttribute attrib;
            // These attributes are added with Add, which throws on a duplicate name, so each name
            // here must be unique. The SetAttributeValue calls below replace existing values
            // instead, as the repeated VideoShader_PremultipliedAlpha shows.
            attrib = new XAttribute("VideoShader_PremultipliedAlpha", "False");
            vmix.Add(attrib);
            attrib = new XAttribute("VideoShader_ClippingY2", "1");
            vmix.Add(attrib);
            attrib = new XAttribute("VideoShader_ClippingY1", "0");
            vmix.Add(attrib);
            attrib = new XAttribute("VideoShader_ClippingX2", "1");
            vmix.Add(attrib);
            attrib = new XAttribute("VideoShader_ClippingX1", "0");
            vmix.Add(attrib);
            attrib = new XAttribute("VideoShader_AntiAliasing", "False");
            vmix.Add(attrib);

            vmix.SetAttributeValue("VideoShader_GreenFilterTransparencyThreshold", "1");
            vmix.SetAttributeValue("VideoShader_PremultipliedAlpha", "False");
            vmix.SetAttributeValue("VideoShader_GreenFilter", "False");
            vmix.SetAttributeValue("VideoShader_ToleranceGreenGap", "0");
            vmix.SetAttributeValue("VideoShader_ToleranceBlue", "0");
            vmix.SetAttributeValue("VideoShader_ToleranceGreen", "0");
            vmix.SetAttributeValue("VideoShader_ToleranceRed", "0");
            vmix.SetAttributeValue("VideoShader_Sharpen", "False");
            vmix.SetAttributeValue("VideoShader_Deinterlace", "True");
            vmix.SetAttributeValue("VideoShader_ColorKey", "0");
            vmix.SetAttributeValue("VideoShader_Saturation", "1");
            vmix.SetAttributeValue("VideoShader_Alpha", "1");
            vmix.SetAttributeValue("VideoShader_Blue", "0");
            vmix.SetAttributeValue("VideoShader_Green", "0");
            vmix.SetAttributeValue("VideoShader_Red", "0");
            vmix.SetAttributeValue("VideoShader_Black", "0");
            vmix.SetAttributeValue("VideoShader_White", "1");

            vmix.SetAttributeValue("AudioFormat", audioFormat);
            vmix.SetAttributeValue("AudioPath", audioDevice);
            vmix.SetAttributeValue("VirtualGenLock", "True");
            vmix.SetAttributeValue("VideoFormat", "00000000-0000-0000-0000-000000000000");
            // Only "25p", "50p" and "50i" are handled; any other fps leaves FrameRate and
            // FrameRateInterlaced unset. The numbers follow the mapping that GetFrameRateString
            // decodes, so 400000 with interlacing is 50i.
            switch (fps)
            {
                case "25p":
                    vmix.SetAttributeValue("FrameRate", "400000");
                    vmix.SetAttributeValue("FrameRateInterlaced", "False");
                    break;
                case "50p":
                    vmix.SetAttributeValue("FrameRate", "200000");
                    vmix.SetAttributeValue("FrameRateInterlaced", "False");
                    break;
                case "50i":
                    vmix.SetAttributeValue("FrameRate", "400000");
                    vmix.SetAttributeValue("FrameRateInterlaced", "True");
                    break;
            }
            vmix.SetAttributeValue("Input", "0");
            vmix.SetAttributeValue("Height", dimension.Height);
            vmix.SetAttributeValue("Width", dimension.Width);
            vmix.SetAttributeValue("CaptureVMR", "False");
            vmix.SetAttributeValue("CapturePath", videoDevice);
            vmix.SetAttributeValue("XML", "");
            vmix.SetAttributeValue("MultiView", "0");
            vmix.SetAttributeValue("SelectedIndex", "0");
            vmix.SetAttributeValue("Mirror", "False");
            vmix.SetAttributeValue("SelfRender", "False");
            vmix.SetAttributeValue("AutoPlay", "True");
            vmix.SetAttributeValue("AutoRestart", "False");
            vmix.SetAttributeValue("AutoPause", "True");
            vmix.SetAttributeValue("AutoAudioMixing", "True");
            vmix.SetAttributeValue("TallyNumber", "0");
            vmix.SetAttributeValue("TallyCOMPort", "");
            vmix.SetAttributeValue("AudioDelay", "0");
            vmix.SetAttributeValue("AudioChannel", "0");
            vmix.SetAttributeValue("AudioGain", "1");
            vmix.SetAttributeValue("AspectRatio", "1");
            vmix.SetAttributeValue("Balance", "0");
            vmix.SetAttributeValue("Type", "5");
            vmix.SetAttributeValue("Position", "0");
            vmix.SetAttributeValue("State", "2");
            vmix.SetAttributeValue("ShortcutKeyMapping", "0");
            // A new Guid is generated on every save, so rewriting the same combination gives a
            // different Key.
            vmix.SetAttributeValue("Key", Guid.NewGuid());
            vmix.SetAttributeValue("Loop", "False");
            vmix.SetAttributeValue("Volume", "100");
            vmix.SetAttributeValue("Muted", "False");

            // An empty RecordingSettings element is written next to Version and Input under the
            // XML root.
            XElement kodek = new XElement("RecordingSettings");


            XElement vmix_xml = new XElement("XML");
            vmix_xml.Add(version);
            vmix_xml.Add(vmix);
            vmix_xml.Add(kodek);

            xmlConfig.Add(vmix_xml);
            // The file is written as UTF-8 with no XML declaration, and any existing file at
            // configFile is overwritten.
            XmlWriterSettings xmlSettings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
                Encoding = Encoding.UTF8,
            };
            using (XmlWriter xw = XmlWriter.Create(configFile, xmlSettings))
            {
                xmlConfig.Save(xw);
            }
        }

        /// <summary>
        /// Looks up by device names rather than paths and returns the full path of the matching
        /// GrabCardN.vmix. Returns null when Dshow.xml is absent or nothing matches.
        /// </summary>
        public static string GetConfigName(string video, string audio, Size dimension, string fps)
        {
            string xmlFilename = Application.StartupPath + "\\Config\\Dshow.xml";
            if (!File.Exists(xmlFilename))
                return null;

            XDocument xmlConfig = XDocument.Load(xmlFilename);
            // Returns on the first match, unlike SetLastActiveConfigFile, which keeps the last.
            foreach (var grabDevice in xmlConfig.Root.Elements("GrabDevice"))
            {
                try
                {
                    if (grabDevice.Attribute("VideoName").Value == video
                        && ((grabDevice.Attribute("AudioName") == null && audio == null) || (grabDevice.Attribute("AudioName") != null && grabDevice.Attribute("AudioName").Value == audio))
                        && grabDevice.Attribute("Dimension").Value == dimension.Width + "x" + dimension.Height
                        && grabDevice.Attribute("Fps").Value == fps)
                    {
                        return Application.StartupPath + "\\Config\\GrabCard" + grabDevice.Attribute("Index").Value + ".vmix";
                    }
                }
                catch (Exception e)
                {
                    // An entry with a missing attribute throws inside the try. The error is logged
                    // with the inputs and the file content, and the loop moves on to the next
                    // entry.
                    string msg = "CardConfig.GetConfigName CHYBA\r\n";
                    msg += "video: " + video + "\r\n";
                    msg += "audio: " + audio + "\r\n";
                    msg += "dimension: " + dimension + "\r\n";
                    msg += "fps: " + fps + "\r\n";
                    msg += "Error: " + e.Message + "\r\n";
                    try
                    {
                        msg += "DShow.xml:\r\n" + File.ReadAllText(xmlFilename).Replace("<", "&lt;").Replace(">", "&gt;");
                    }
                    catch
                    {
                    }
                    Program.WriteErrorLog(false, null, msg);
                }
            }

            return null;

        }
    }
}
