/*
 * Builds recording presets from an input's settings and formats them as the values the graphics
 * configuration expects. RecordingDefaults makes two presets, MP4 and TS, which differ in type
 * code, audio rate and video rates. RecordingConfig carries the chosen values and returns
 * resolution and frame rate in configuration form, plus a fixed MPEG-2 format description with an
 * ffmpeg command template.
 */
using System.Drawing;
using FFMpeg;
using BRIRIVEL.Encoder.Produkce.Controls.SingleForm.vMixSetting.vMixInput;

namespace BRIRIVEL.Encoder.Produkce.Classes.vMixConfiguration
{
    /// <summary>
    /// Both factories normalise fps the same way: 50i always becomes 25p, and 50p becomes 25p when
    /// DegradeFpsTo25 is set. Any other label passes through unchanged.
    /// </summary>
    public static class RecordingDefaults
    {
        //vytvori parametry pro finary MP4 s main profilem pro H264 urceny k vizualizaci na web
        public static RecordingConfig GetMp4(vMixInputEventArgs vMixInputSetting)
        {
            RecordingConfig rc = new RecordingConfig {RecordingType = 4, AudioBitRate = 128};
            rc.Fps = vMixInputSetting.Fps;
            if (rc.Fps == "50i")
                rc.Fps = "25p";
            if (rc.Fps == "50p" && vMixInputSetting.DegradeFpsTo25)
                rc.Fps = "25p";
            // Only a width of exactly 1920 gives 1920x1080. Every other width, larger or smaller,
            // falls back to 1280x720 with half the video rate.
            switch (vMixInputSetting.Resolution.Width)
            {
                case 1920:
                    rc.VideoBitRate = 6;
                    rc.Resolution = new Size(1920, 1080);
                    break;
                default:
                    rc.VideoBitRate = 3;
                    rc.Resolution = new Size(1280, 720);
                    break;
            }
            return rc;
        }

        //vytvori parametry pro finary TS urceny pro publikaci na CDN, TS format neumi profily (pouze mpeg), proto nejde o HDMP4 irespektuje
        public static RecordingConfig GetTs(vMixInputEventArgs vMixInputSetting)
        {
            // Differs from GetMp4 only in type code 5, audio 384 and the higher video rates of 16
            // and 8.
            RecordingConfig rc = new RecordingConfig {RecordingType = 5, AudioBitRate = 384};
            rc.Fps = vMixInputSetting.Fps;
            if (rc.Fps == "50i")
                rc.Fps = "25p";
            if (rc.Fps == "50p" && vMixInputSetting.DegradeFpsTo25)
                rc.Fps = "25p";
            switch (vMixInputSetting.Resolution.Width)
            {
                case 1920:
                    rc.VideoBitRate = 16;
                    rc.Resolution = new Size(1920, 1080);
                    break;
                default:
                    rc.VideoBitRate = 8;
                    rc.Resolution = new Size(1280, 720);
                    break;
            }
            return rc;
        }
    }

    public class RecordingConfig
    {
        public int RecordingType { get; set; }
        public Size Resolution { get; set; }
        public int AudioBitRate { get; set; }
        public int VideoBitRate { get; set; }
        public string StoragePath { get; set; }

        /// <summary>
        /// Returns the same text whatever this instance holds. The braces in the command are
        /// placeholders left for the caller to fill. The first listed entries, 8M and 384k, equal
        /// the numbers GetTs uses for 720p video and audio.
        /// </summary>
        public string GetDefaultFFMPEGFormatXML23()
        {
            string xmlString =
                "<format>" +
                "<name>MPEG-2</name>" +
                "<extensions selectedIndex=\"0\">" +
                "<extension name=\"Transport Stream(.ts)\" ext=\".ts\" type=\"mpegts\" />" +
                "<extension name=\"Program Stream(.mpg)\" ext=\".mpg\" type=\"mpeg\" />" +
                "</extensions>" +
                "<video codec=\"mpeg2video\" selectedIndex=\"0\">" +
                "<bitRate>8M</bitRate>" +
                "<bitRate>10M</bitRate>" +
                "<bitRate>12M</bitRate>" +
                "<bitRate>15M</bitRate>" +
                "<bitRate>25M</bitRate>" +
                "<bitRate>50M</bitRate>" +
                "<bitRate>75M</bitRate>" +
                "</video>" +
                "<audio codec=\"mp2\" selectedIndex=\"0\">" +
                "<bitRate>384k</bitRate>" +
                "<bitRate>192k</bitRate>" +
                "<bitRate>128k</bitRate>" +
                "<bitRate>64k</bitRate>" +
                "</audio>" +
                "<command>-pix_fmt yuv420p -vcodec {video_codec} -maxrate:v {video_bitrate} -minrate:v {video_bitrate} -b:v {video_bitrate} -acodec {audio_codec} -b:a {audio_bitrate} -f {extension_type}</command>" +
                "<interlacedSupported />" +
                "</format>";
            return xmlString;
        }

        public string Fps { get; set; }

        public string GetResolutionVmix()
        {
            // For example, 1280x720 gives "1280x720", and a default Size gives "0x0".
            return Resolution.Width.ToString() + "x" + Resolution.Height.ToString();
        }

        public int GetFpsRecordingVmix()
        {
            // Uses the same numbers as GlobalConfig's frame-rate settings. 50i or any other label
            // throws, so a preset holding an unexpected fps fails only when this is called.
            switch (Fps)
            {
                case "25p": return 400000;
                case "50p": return 200000;
                default: throw new System.NotImplementedException();
            }
        }
    }
}
