/*
 * Builds one ffmpeg argument string that captures a DirectShow video and audio device pair and
 * sends one FLV output per allowed stream to a streaming server. GetCommandLine reads the shared
 * capture settings from the properties and checks the required ones, throwing
 * NotImplementedException when one is missing. It then loops over the allowed entries of Streams
 * and appends a full set of encoder options for each, ending with that stream's output URL. GetGop
 * supplies the keyframe interval used in both the x264 options and -g, and EscapeQuotes protects
 * the device names inside the quoted input argument. PixelFormat and Threads are given defaults on
 * the first call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace FFMpeg.Output
{
    public class Parameters
    {
        public string VideoDevice { get; set; }
        public string AudioDevice { get; set; }

        public List<Stream> Streams { get; set; }
        public int RtBufSize { get; set; }

        public Size InputSize { get; set; }

        public bool Interlaced { get; set; }

        public double InputFps { get; set; }


        public string PixelFormat { get; set; }

        public int Threads { get; set; }

        [Obsolete]
        public int VideoBitrate { get; set; }

        public double OutputFps { get; set; }

        public string Preset { get; set; }

        public string Profile { get; set; }

        public double Level { get; set; }

        public string AudioCodec { get; set; }

        [Obsolete]
        public int AudioBitrate { get; set; }

        public Server StreamingServer { get; set; }
        public string SoftwareEncoder { get; set; }
        public string HardwareEncoder { get; set; }
        public bool KeyFrameAligment { set; get; }
        public int KeyFrameFrequency { set; get; }

        /// <summary>
        /// Same as the two-argument overload, without the -re flag.
        /// </summary>
        public string GetCommandLine(double Fps)
        {
            return GetCommandLine(Fps, false);
        }
        /// <summary>
        /// Fps is passed only to the stream's GetMinLevel, while the GOP comes from OutputFps. Any
        /// failed check throws, so a partly configured object yields no string at all.
        /// </summary>
        public string GetCommandLine(double Fps, bool RealTimeParam)
        {
            string cmd = "";
            if (RealTimeParam)
                cmd += " -re  ";

            if (RtBufSize == 0)
            {
                throw new NotImplementedException("FFMpeg.Output.Parameters.RtBufSize is null");
            }
            // The value is in megabytes, so 100 gives " -rtbufsize 100M".
            cmd += " -rtbufsize " + RtBufSize.ToString() + "M";

            if (VideoDevice == null) throw new NotImplementedException("FFMpeg.Output.Parameters.VideoDevice is null");
            if (AudioDevice == null) throw new NotImplementedException("FFMpeg.Output.Parameters.AudioDevice is null");
            if (KeyFrameFrequency == 0) throw new NotImplementedException("FFMpeg.Output.Parameters.KeyFrameFrequency is 0");
            // Both devices go into one quoted -i argument, so this single capture input feeds
            // every output added below.
            cmd += " -f dshow -i \"video=" + EscapeQuotes(VideoDevice) + ":audio=" + EscapeQuotes(AudioDevice) + "\"";

            if (Streams == null) throw new NotImplementedException("FFMpeg.Output.Parameters.Streams is null");

            int streamIndex = 0;

            // ffmpeg applies options to the next output named, so each pass writes a full option
            // set and then its own -f flv target. streamIndex counts allowed streams only and
            // starts at 1.
            foreach (Stream stream in Streams.Where(p => p.Allowed))
            {
                streamIndex++;
                string gop = "";
                string encoder = stream.UseHardwareEncoder ? HardwareEncoder : SoftwareEncoder;
                if (encoder == null) throw new NotImplementedException("FFMpeg.Output.Parameters.VideoCodec is null");
                
                cmd += " -codec:v "+encoder;


                if (KeyFrameAligment)
                {
                    if (stream.UseHardwareEncoder)
                    {
                    }
                    else
                    {
                        // Setting keyint and min-keyint to the same GOP and turning off scene-cut
                        // keyframes places keyframes at a fixed interval.
                        gop = "keyint=" + GetGop() + ":min-keyint=" + GetGop() + ":scenecut=-1";
                    }
                }

                if (gop != "")
                {
                    gop = " -x264opts:v \"" + gop + "\"";
                    cmd += gop;
                }
                if (Interlaced)
                {
                    cmd += " -vf tinterlace=interleave_top,fieldorder=tff";
                    cmd += " -flags:v +ildct+ilme";
                }

                if (stream == null) throw new NotImplementedException("FFMpeg.Output.Parameters.OutputStream is null");
                if (stream.Width == 0) throw new NotImplementedException("FFMpeg.Output.Parameters.OutputStream.Width is 0");
                if (stream.Height == 0) throw new NotImplementedException("FFMpeg.Output.Parameters.OutputStream.Height is 0");

                cmd += " -s:v " + stream.Width.ToString() + "x" + stream.Height.ToString();

                // These defaults are written back to the properties, so they stay set after the
                // call.
                if (PixelFormat == null) PixelFormat = "yuv420p";
                cmd += " -pix_fmt:v " + PixelFormat;
                if (Threads == 0) Threads = 8;
                cmd += " -threads " + Threads.ToString();
                cmd += " -bufsize:v " + stream.GetBufferSize().ToString() + "k";

                if (OutputFps == 0) throw new NotImplementedException("FFMpeg.Output.Parameters.OutputFps is null");
                cmd += " -g:v " + GetGop().ToString();

                if (Preset == null)
                {
                    if (stream.UseHardwareEncoder)
                        cmd += " -preset:v llhq";
                    else
                        cmd += " -preset:v veryfast";
                }
                else
                    cmd += " -preset:v " + Preset;

                if (Profile == null)
                {
                    cmd += " -profile:v baseline";
                }
                else
                    cmd += " -profile:v " + Profile;

                if (!stream.UseHardwareEncoder)
                {
                    // The level never goes below what the stream needs at Fps. With Level 3.0 and
                    // a minimum of 3.1, 3.1 is emitted. The comma replace keeps a decimal point in
                    // cultures that format the number as 3,1.
                    if (Level == 0 || Level < stream.GetMinLevel(Fps))
                        cmd += " -level:v " + stream.GetMinLevel(Fps).ToString().Replace(",", ".");
                    else
                        cmd += " -level:v " + Level.ToString().Replace(",", ".");
                }

                if (stream.VideoBitrateKbps == 0) throw new NotImplementedException("FFMpeg.Output.Parameters.OutputStream.VideoBitrateKbps is 0");
                cmd += " -b:v " + stream.VideoBitrateKbps.ToString() + "k";

                cmd += " -maxrate:v " + stream.GetMaxVideoBitrate() + "k";

                if (AudioCodec == null) throw new NotImplementedException("FFMpeg.Output.Parameters.AudioCodec is null");
                cmd += " -codec:a " + AudioCodec;

                if (stream.AudioBitrateKbps == 0) throw new NotImplementedException("FFMpeg.Output.Parameters.OutputStream.AudioBitrateKbps is 0");
                cmd += " -b:a " + stream.AudioBitrateKbps.ToString() + "k";
                cmd += " -rtmp_flashver \"FMLE/3.0 (compatible; BririVel/1.2.0)\"";
                if (StreamingServer == null) throw new NotImplementedException("FFMpeg.Output.Parameters.StreamingServer is null");
                // With two or more allowed streams, the index is appended to the server URL (url1,
                // url2, and so on). With a single stream, the bare URL is used.
                cmd += " -f flv " + StreamingServer.GetServerUrl() + (Streams.Where(p => p.Allowed).Count() < 2 ? "" : streamIndex.ToString());
            }

            return cmd;
        }


        /// <summary>
        /// Gives the number of frames between keyframes: OutputFps times KeyFrameFrequency, or
        /// OutputFps alone when Interlaced. At 29.97 fps with a frequency of 2, Math.Round(59.94)
        /// gives 60; interlaced, it gives 30.
        /// </summary>
        private int GetGop()
        {
            return (int)Math.Round(OutputFps * (Interlaced ? 1 : KeyFrameFrequency));
        }

        /// <summary>
        /// Backslash-escapes double quotes so a device name cannot close the quoted -i argument
        /// early.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value.Replace("\"", "\\\"");
        }

    }
}
