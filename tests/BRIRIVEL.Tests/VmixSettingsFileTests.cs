/*
 * Runs GlobalConfig and the recording-settings reader against a vMix user.config that the tests
 * write themselves. WithVmix copies a vMix64.exe to the place where GlobalConfig looks for the
 * installation and points XDG_DATA_HOME at a fresh temporary folder. It builds user.config under a
 * folder named after the exe's product version, hands the test that path, and then restores the
 * environment and deletes what it created. The tests check results by reading settings back from
 * the file with Value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes;
using BRIRIVEL.Encoder.Produkce.Classes.vMixConfiguration;
using Xunit;
using RecordingSettings = BRIRIVEL.Encoder.Produkce.Classes.vMix.RecordingSettings;

namespace BRIRIVEL.Tests
{
    /// <summary>
    /// vMix's settings file (user.config), edited and read where a vMix installation keeps it, as mono names the folders:
    /// Program Files (x86) is "" (so the exe is \vMix\vMix64.exe at the root) and the local application data is $XDG_DATA_HOME.
    /// </summary>
    [Collection("Program")]
    public class VmixSettingsFileTests
    {
        /// <summary>
        /// made records whether the vMix folder was already there, so that cleanup removes the
        /// folder only if this method created it. XDG_DATA_HOME is restored in finally, so a failed
        /// assertion still leaves the environment as it was.
        /// </summary>
        static void WithVmix(XElement[] settings, Action<string> test)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "/vMix";
            var exe = folder + "/vMix64.exe";
            var made = !Directory.Exists(folder);
            var data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                Directory.CreateDirectory(folder);
                // The product version of the copied exe names the settings folder built below, so
                // the config path depends on this copy.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/vMix/bin/Debug/net48/vMix.exe"), exe, true);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                // The path is the company folder, then the exe's folder name, then the version
                // folder, then user.config, all under the redirected local application data.
                var config = Path.Combine(data, "StudioCoast_Pty_Ltd", "vMix64.exe_Url_5l40qvre1y15spmggwt1gelpnmwemdfj", FileVersionInfo.GetVersionInfo(exe).ProductVersion, "user.config");
                Directory.CreateDirectory(Path.GetDirectoryName(config));
                // Settings sit under configuration/userSettings/vMix.My.MySettings, each as a
                // setting element with a value child.
                new XElement("configuration", new XElement("userSettings", new XElement("vMix.My.MySettings", settings))).Save(config);
                test(config);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
                if (Directory.Exists(data)) Directory.Delete(data, true);
                File.Delete(exe);
                if (made) Directory.Delete(folder);
            }
        }

        /// <summary>
        /// The value is stored as element text, so XML passed in as a string is escaped rather than
        /// nested.
        /// </summary>
        static XElement Setting(string name, object value) => new XElement("setting", new XAttribute("name", name), new XAttribute("serializeAs", "String"), new XElement("value", value));

        /// <summary>
        /// Single throws unless exactly one setting has the name.
        /// </summary>
        static string Value(string config, string name) =>
            XDocument.Load(config).Descendants("setting").Single(s => (string)s.Attribute("name") == name).Element("value").Value;

        [Fact]
        public void GlobalConfig_SetsTheOutputsFrameRateWebServerAndExternalOfVmix()
        {
            WithVmix(new[] { Setting("OutputsExternal", "<VirtualSize>1280x720</VirtualSize><OutputName>Vystup pro CT 2</OutputName>"), Setting("OutputSize", "1280x720"), Setting("AspectRatio", 0),
                Setting("FrameRate", 200000), Setting("FrameRateInterlaced", "False") }, config =>
            {
                // Both lookups find the exe and the user.config that WithVmix laid out.
                Assert.True(GlobalConfig.VMixExeExist());
                Assert.Equal(Path.GetFullPath(config), Path.GetFullPath(GlobalConfig.GetVMixUserConfig()));

                GlobalConfig.SetOutput("1920x1080");
                GlobalConfig.SetAspectRatio(true);
                GlobalConfig.SetFrames50i();
                GlobalConfig.SetExternal("1920x1080", "50p");
                GlobalConfig.EnableWeb();
                GlobalConfig.EnableExternal();
                // SetExternal accepts "50p" but throws NotImplementedException for "30p".
                Assert.Throws<NotImplementedException>(() => GlobalConfig.SetExternal("1920x1080", "30p"));

                // SetFrames50i is expected to leave FrameRate at 400000 with FrameRateInterlaced
                // True.
                Assert.Equal(new[] { "1920x1080", "1", "400000", "True", "True", "True" },
                    new[] { "OutputSize", "AspectRatio", "FrameRate", "FrameRateInterlaced", "WebServerEnabled", "External" }.Select(n => Value(config, n)));
                // OutputsExternal holds several top-level elements, so it is wrapped in a value
                // root before parsing.
                var external = XElement.Parse("<value>" + Value(config, "OutputsExternal") + "</value>");
                // SetExternal with "50p" writes VirtualFrameRate 200000 with no interlacing and
                // keeps the OutputName that was already there.
                Assert.Equal(new[] { "1920x1080", "200000", "0", "Vystup pro CT 2" }, new[] { "VirtualSize", "VirtualFrameRate", "VirtualFrameRateInterlaced", "OutputName" }.Select(n => external.Element(n).Value));
            });
        }

        [Fact]
        public void RecordingSettings_AreReadBackAndNeedNoConfigurationOnceATabIsChosen()
        {
            // The unknown-tag check below reads the runtime log named by Logging.
            TestProgram.Start(1, 1, TestProgram.Players("", ""));
            // The recording setting carries child elements as text; FFMPEGFormatXML nests a
            // further fragment, and Neznamy is a tag the reader does not know.
            var recording = string.Concat(new XElement("FrameRate", 400000), new XElement("FrameRateInterlaced", 1), new XElement("SelectedTab", 4),
                new XElement("Size", "1920x1080"), new XElement("MPEGBitRate", 12), new XElement("Filename", @"C:\Zaznam\zapas.mp4"),
                new XElement("FFMPEGFormatXML", "<Format><VideoCodec>libx264</VideoCodec><video selectedIndex=\"1\"><bitRate>8M</bitRate><bitRate>10M</bitRate></video></Format>"), new XElement("Neznamy", 1));
            WithVmix(new[] { Setting("RecordingSettings", recording) }, config =>
            {
                // With SelectedTab given, NeedConfigureRecording is false.
                Assert.False(GlobalConfig.NeedConfigureRecording());
                var setting = RecordingSettings.DAL.GetData();
                Assert.Equal(4, setting.SelectedTab);
                Assert.Equal("1920x1080", setting.Size);
                Assert.Equal(12, setting.MPEGBitRate);
                Assert.Equal(@"C:\Zaznam\zapas.mp4", setting.Filename);
                // FrameRate 400000 with FrameRateInterlaced 1 reads as "50i".
                Assert.Equal("50i", setting.GetFrameRateString());
                Assert.Equal("libx264", setting.GetFfmpegField("VideoCodec"));
                // selectedIndex 1 picks the second bitRate, "10M", which is returned as 10.
                Assert.Equal(10, setting.GetFfmpegVideoBitrate());
                // An unknown child is not an error: the reader logs "Unknown tag" with its name
                // and carries on.
                Assert.Contains("Unknown tag 'Neznamy'", File.ReadAllText(Logging.EncoderRuntimeLogFileName));
            });
            WithVmix(new[] { Setting("RecordingSettings", "<FrameRate>200000</FrameRate>") }, config =>
            {
                // Only FrameRate is given and no tab is chosen, so recording still needs
                // configuring, and 200000 without interlacing reads as "50p".
                Assert.True(GlobalConfig.NeedConfigureRecording());
                Assert.Equal("50p", RecordingSettings.DAL.GetData().GetFrameRateString());
            });
        }
    }
}
