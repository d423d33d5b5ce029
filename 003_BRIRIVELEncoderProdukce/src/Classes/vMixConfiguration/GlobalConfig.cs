/*
 * Finds the graphics application's executable and its per-user user.config, and edits single
 * settings inside that XML file. Each setter follows the same steps. It rebuilds the path, loads
 * the whole file and finds the setting by its name attribute under
 * userSettings/vMix.My.MySettings. It then compares the setting with the wanted value and saves
 * only on a change. Some settings hold a nested XML fragment as text, which is parsed, edited and
 * written back as text. Nothing is cached between calls, so each call rereads the file and sees
 * the edits saved by earlier calls.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.vMixConfiguration
{
    // trida ma v sobe obsaho konfiguraci, ktere se nemeni podle kanalu
    public static class GlobalConfig
    {
        // zjisti Path k EXE soubour pozadovaneho verze vMixu
        public static string GetVMixExe()
        {
            // Always looks under the 32-bit Program Files folder; only the file name changes. A
            // 64-bit Windows gives ...\vMix\vMix64.exe and a 32-bit one gives ...\vMix\vMix.exe.
            string architecture = Is64BitOperatingSystem ? "64" : "";
            return ProgramFiles_x86 + @"\vMix\vMix" + architecture + ".exe";
        }

        // zjiskani zda existuje verze vMix programu
        public static bool VMixExeExist()
        {
            return File.Exists(GetVMixExe());
        }

        // zjisteni verze daneho vMix programu
        public static string VMixExeVersion()
        {
            // Null when the executable is missing. Otherwise it returns the ProductVersion from
            // the file's version resource, which becomes a folder name in GetVMixUserConfig.
            return VMixExeExist() ? FileVersionInfo.GetVersionInfo(GetVMixExe()).ProductVersion : null;
        }

        // zjisteni Path k vMix xml souboru pro grafickou vrstvu
        public static string GetVMixUserConfig()
        {
            string vMixPath = GetLocalApplicationDataFolder() + @"\StudioCoast_Pty_Ltd\";
            vMixPath += (Is64BitOperatingSystem
                ? "vMix64.exe_Url_5l40qvre1y15spmggwt1gelpnmwemdfj"
                : "vMix.exe_Url_pajluvq4t4iw52ctyyy2vmedy3wnh2je") + @"\";
            vMixPath += VMixExeVersion() + @"\user.config";
            return vMixPath;
        }

        // vrati Path k LocalApplicationData slozce
        public static string GetLocalApplicationDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }

        // vrati zda je jedna se o 64/32 bit verzi windowsu
        public static bool Is64BitOperatingSystem {get { return Environment.Is64BitOperatingSystem; } private set{}}

        // vrati Path k Programs Files 32bit slozce
        public static string ProgramFiles_x86 {get { return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86); }private set { }}

        //UserConfig

        // z configu vMixu zjisti zda je treba spoustet vMix s parametrem settting
        public static bool NeedConfigureRecording()
        {
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            // Throws if the file is missing or the path elements are absent. Single also throws
            // when RecordingSettings is absent or appears more than once.
            XDocument doc = XDocument.Load(vMixPath);
            var vMixRecordingSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            XElement recordingSettings = vMixRecordingSettings.Where(p => p.Attribute("name").Value == "RecordingSettings").Single().Element("value");
            // The setting's text is an XML fragment that may hold several top-level elements, so
            // it is wrapped in a Root element to parse as one element.
            string xml = "<Root>" + recordingSettings.Value + "</Root>";
            XElement diff = XElement.Parse(xml);
            XElement element = diff.Element("SelectedTab");
            // Returns true only when the fragment has no SelectedTab element. The element's value
            // is not looked at.
            if (element == null)
            {
                return true;
            }

            return false;
        }

        // z configu vMixu vrati dimension pokud je externi bez potrebnosti spousteni s parametrem -setting
        public static void SetExternal(string dim, string fps)
        {
            // Process External Output by FPS

            string vMixPath = GlobalConfig.GetVMixUserConfig();
            // Same lookup as NeedConfigureRecording but for OutputsExternal. Single throws when
            // the setting is missing, whereas EnableExternal creates its setting.
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings =
                doc.Root.Element("userSettings")
                    .Element("vMix.My.MySettings")
                    .Elements("setting");
            XElement externalOutput =
                vMixSettings.Where(p => p.Attribute("name").Value == "OutputsExternal").Single();

            // The setting element's Value is the text of its value child, an escaped XML fragment.
            // Wrapping it in a temporary value element makes it parseable and lets the wrapper be
            // stripped again before saving.
            string processString = "<value>" + externalOutput.Value + "</value>";

            XElement diff = XElement.Parse(processString);

            // Records whether anything differs, so the file is rewritten only on a real change.
            bool saveit = false;

            // Each missing element is created empty and appended to the fragment, then filled
            // below.
            XElement virtualSize = diff.Element("VirtualSize");
            if (virtualSize == null)
            {
                virtualSize = new XElement("VirtualSize");
                diff.Add(virtualSize);
                saveit = true;
            }


            if (virtualSize.Value != dim)
            {
                virtualSize.Value = dim;
                saveit = true;
            }

            XElement virtualfps = diff.Element("VirtualFrameRate");
            if (virtualfps == null)
            {
                virtualfps = new XElement("VirtualFrameRate");
                diff.Add(virtualfps);
                saveit = true;
            }

            XElement virtualfpsinterlaced = diff.Element("VirtualFrameRateInterlaced");
            if (virtualfpsinterlaced == null)
            {
                virtualfpsinterlaced = new XElement("VirtualFrameRateInterlaced");
                diff.Add(virtualfpsinterlaced);
                saveit = true;
            }

            // Maps the fps label to the two fields: 25p gives 400000 and 0, 50p gives 200000 and
            // 0, and 50i gives 400000 and 1. Any other label throws here, before saving, so a
            // VirtualSize change made above is dropped too.
            switch (fps)
            { 
                case "25p":

                    if (virtualfps.Value != 400000.ToString())
                    {
                        virtualfps.Value = 400000.ToString();
                        saveit = true;
                    }

                    if (virtualfpsinterlaced.Value != "0")
                    {
                        virtualfpsinterlaced.Value = "0";
                        saveit = true;
                    }

                    break;
                case "50p":

                    if (virtualfps.Value != 200000.ToString())
                    {
                        virtualfps.Value = 200000.ToString();
                        saveit = true;
                    }

                    if (virtualfpsinterlaced.Value != "0")
                    {
                        virtualfpsinterlaced.Value = "0";
                        saveit = true;
                    }

                    break;
                case "50i":
                    if (virtualfps.Value != 400000.ToString())
                    {
                        virtualfps.Value = 400000.ToString();
                        saveit = true;
                    }

                    if (virtualfpsinterlaced.Value != "1")
                    {
                        virtualfpsinterlaced.Value = "1";
                        saveit = true;
                    }

                    break;
                default:
                    throw new NotImplementedException("Vami zvolene fps " + fps + " pro external si musite nastavit v graficke vrstve rucne");
            }

            #region uložení do souboru

            if (saveit)
            {
                // Serialises without formatting and strips the temporary wrapper tags, so
                // <value><VirtualSize>…</VirtualSize></value> becomes
                // <VirtualSize>…</VirtualSize>. Assigning it to Value stores it as escaped text
                // again.
                string xmlResult =
                    diff.ToString(SaveOptions.DisableFormatting).Replace("<value>", "").Replace("</value>", "").Trim();
                externalOutput.Element("value").Value = xmlResult;
                doc.Save(vMixPath);
            }
            else
            {
            }
            #endregion

        }

        // z configu vMixu vrati dimension pokud je output bez potrebnosti spousteni s parametrem -setting
        public static void SetOutput(string dim)
        {
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            XElement outputSize = vMixSettings.Where(p => p.Attribute("name").Value == "OutputSize").Single();
            // The size string is written as given, with no format check.
            if (outputSize.Element("value").Value != dim)
            {
                outputSize.Element("value").Value = dim;
                doc.Save(vMixPath);
            }
        }

        // nastaveni Aspec Ratio
        private enum AspectRatioEnum
        {
            /// <summary>
            /// The numbers are what the AspectRatio setting receives. SetAspectRatio only ever
            /// writes Normal or WideScreen.
            /// </summary>
            Normal = 0,
            WideScreen = 1,
            Anamorphic = 2
        }

        public static void SetAspectRatio(bool IsWideScreen)
        {
            //Normal - 0, WideScreen - 1
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            XElement aspectRatio = vMixSettings.Where(p => p.Attribute("name").Value == "AspectRatio").Single();
            // true gives "1" and false gives "0".
            string desiredValue = ((int) (IsWideScreen ? AspectRatioEnum.WideScreen : AspectRatioEnum.Normal)).ToString();
            if (aspectRatio.Element("value").Value != desiredValue)
            {
                aspectRatio.Element("value").Value = desiredValue;
                doc.Save(vMixPath);
            }
            else
            {
            }
        }

        // nastaveni fps 25p
        public static void SetFrames25p()
        {
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            XElement FrameRate = vMixSettings.Where(p => p.Attribute("name").Value == "FrameRate").Single();
            XElement InterlacedFrameRate =
                vMixSettings.Where(p => p.Attribute("name").Value == "FrameRateInterlaced").Single();
            // Both fields are rewritten together if either differs. This setting stores the
            // interlace flag as "True"/"False", while the external-output fragment uses "1"/"0".
            if (FrameRate.Element("value").Value != 400000.ToString()
                || InterlacedFrameRate.Element("value").Value != "False")
            {
                FrameRate.Element("value").Value = 400000.ToString();
                InterlacedFrameRate.Element("value").Value = "False";
                doc.Save(vMixPath);
            }
            else
            {
            }
        }

        // nastaveni 50p
        public static void SetFrames50p()
        {
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            XElement FrameRate = vMixSettings.Where(p => p.Attribute("name").Value == "FrameRate").Single();
            XElement InterlacedFrameRate =
                vMixSettings.Where(p => p.Attribute("name").Value == "FrameRateInterlaced").Single();
            // Same as SetFrames25p except for 200000 in FrameRate.
            if (FrameRate.Element("value").Value != 200000.ToString()
                || InterlacedFrameRate.Element("value").Value != "False")
            {
                FrameRate.Element("value").Value = 200000.ToString();
                InterlacedFrameRate.Element("value").Value = "False";
                doc.Save(vMixPath);
            }
        }

        // nastaveni 50i
        public static void SetFrames50i()
        {
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            XElement FrameRate = vMixSettings.Where(p => p.Attribute("name").Value == "FrameRate").Single();
            XElement InterlacedFrameRate =
                vMixSettings.Where(p => p.Attribute("name").Value == "FrameRateInterlaced").Single();
            // Same frame-rate number as 25p; only the interlace flag differs.
            if (FrameRate.Element("value").Value != 400000.ToString()
                || InterlacedFrameRate.Element("value").Value != "True")
            {
                FrameRate.Element("value").Value = 400000.ToString();
                InterlacedFrameRate.Element("value").Value = "True";
                doc.Save(vMixPath);
            }
        }

        // povoleni web serveru
        public static void EnableWeb()
        {
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            bool save = false;

            // SingleOrDefault lets a missing setting be created here, but a duplicated one still
            // throws.
            XElement webEnabled =
                vMixSettings.Where(p => p.Attribute("name").Value == "WebServerEnabled").SingleOrDefault();
            if (webEnabled == null)
            {
                // Creates a setting element shaped like the existing ones, with name and
                // serializeAs attributes and an empty value child. Because of that, the check
                // below always finds a value element and turns it to True.
                webEnabled = new XElement("setting");
                webEnabled.SetAttributeValue("name", "WebServerEnabled");
                webEnabled.SetAttributeValue("serializeAs", "String");
                XElement webEnabledValue = new XElement("value");
                webEnabled.Add(webEnabledValue);
                doc.Root.Element("userSettings").Element("vMix.My.MySettings").Add(webEnabled);
               
                save = true;
            }

            if (webEnabled.Element("value").Value != "True")
            {
                webEnabled.Element("value").Value = "True";
                save = true;
            }

            if (save)
            {
                doc.Save(vMixPath);
            }
            else
            {
            }
        }

        // povoleni external outputu
        public static void EnableExternal()
        {
            string vMixPath = GlobalConfig.GetVMixUserConfig();
            XDocument doc = XDocument.Load(vMixPath);
            var vMixSettings = doc.Root.Element("userSettings").Element("vMix.My.MySettings").Elements("setting");
            bool save = false;

            // Same create-then-enable flow as EnableWeb, applied to the External setting.
            XElement externalEnabled = vMixSettings.Where(p => p.Attribute("name").Value == "External").SingleOrDefault();
            if (externalEnabled == null)
            {
                externalEnabled = new XElement("setting");
                externalEnabled.SetAttributeValue("name", "External");
                externalEnabled.SetAttributeValue("serializeAs", "String");
                XElement externalEnabledValue = new XElement("value");
                externalEnabled.Add(externalEnabledValue);
                doc.Root.Element("userSettings").Element("vMix.My.MySettings").Add(externalEnabled);

                save = true;
            }

            if (externalEnabled.Element("value").Value != "True")
            {
                externalEnabled.Element("value").Value = "True";
                save = true;
            }

            if (save)
            {
                doc.Save(vMixPath);
            }
            else
            {
            }
        }
    }
}
