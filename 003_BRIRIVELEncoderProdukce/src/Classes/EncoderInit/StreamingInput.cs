/*
 * Finds the capture devices the encoder reads from and works out the video input format it passes
 * to Program.FFMpegProcess. GetInputVideoDevice and GetInputAudioDevice scan DirectShow device
 * categories for fixed names and return null when none is present. GetVideoCapabilities then looks
 * up the chosen video device by name. It has VypisVlastnostiKamery build a temporary filter graph
 * and read the capture pin's stream capabilities, and hands width, height and rounded frame rate
 * to Program.FFMpegProcess.SetInputDevice.
 */
using System;
using System.Windows.Forms;
using DirectShowLib;
using DsDevice = DirectShowLib.DsDevice;

namespace BRIRIVEL.Encoder.Produkce.Classes.EncoderInit
{
    public static class StreamingInput
    {
        /// <summary>
        /// The YV12-named device is returned as soon as it is seen, wherever it sits in the
        /// enumeration. The plain-named device is only a fallback, returned after the whole list is
        /// scanned, and null means neither exists.
        /// </summary>
        public static string GetInputVideoDevice()
        {
            var devices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            var existVmixVideo = false;

            foreach (var dev in devices)
            {
                if (dev.Name == "vMix Video YV12")
                    return dev.Name;
                if (dev.Name == "vMix Video")
                    existVmixVideo = true;
            }

            return existVmixVideo ? "vMix Video" : null;
        }

        /// <summary>
        /// Returns the first audio input device whose name matches exactly, with a case-sensitive
        /// comparison, or null if none does.
        /// </summary>
        public static string GetInputAudioDevice()
        {
            var devices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);

            foreach (var dev in devices)
            {
                if (dev.Name == "vMix Audio")
                    return dev.Name;
            }

            return null;
        }

        public static void GetVideoCapabilities(string video, string audio)
        {
            var devices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);

            var width = 0;
            var height = 0;
            double fps = 0;
            string pixel = null;

            // Every device with the matching name overwrites the outputs, so with duplicates the
            // last one wins, and with no match the values stay at zero.
            foreach (var dev in devices)
            {
                if (dev.Name == video)
                    VypisVlastnostiKamery(dev, out width, out height, out fps, out pixel);
            }

            // Zero from no matching device, or -1 from VypisVlastnostiKamery finding no capture
            // pin or no VideoInfo format, ends here in an exception instead of configuring the
            // encoder.
            if (width <= 0 || height <= 0 || fps <= 0 || string.IsNullOrEmpty(pixel))
                throw new NotImplementedException();

            // The frame rate is rounded to a whole number, so 29.97 becomes 30.
            Program.FFMpegProcess.SetInputDevice(width, height, (int)Math.Round(fps, 0));
        }

        public static void VypisVlastnostiKamery(DsDevice kamera, out int w, out int h, out double fps, out string formatSubtype)
        {
            IFilterGraph2 graph = null;
            IBaseFilter filter = null;
            IPin pin = null;
            IAMStreamConfig streamConfig = null;
            Console.WriteLine("Zjistuji informace o " + kamera.Name);

            // The outputs start at -1 and null, so a device without a capture pin or without any
            // VideoInfo capability returns values the caller rejects.
            w = -1; h = -1; fps = -1; formatSubtype = null;

            try
            {
                // 1. Vytvoření grafu a přidání filtru kamery
                graph = (IFilterGraph2)new FilterGraph();
                // Adding the device's moniker to a fresh graph creates its source filter, which is
                // needed to reach the pins; the graph is released in the finally block.
                int hr = graph.AddSourceFilterForMoniker(kamera.Mon, null, kamera.Name, out filter);
                DsError.ThrowExceptionForHR(hr);

                pin = DsFindPin.ByCategory(filter, PinCategory.Capture, 0);
                if (pin == null) return;

                streamConfig = (IAMStreamConfig)pin;

                int iC = 0, iCSize = 0;
                hr = streamConfig.GetNumberOfCapabilities(out iC, out iCSize);
                DsError.ThrowExceptionForHR(hr);

                // One buffer of the size the driver reports is reused for every GetStreamCaps
                // call.
                IntPtr pSCC = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(iCSize);

                // Each qualifying capability overwrites the outputs, so the result is the last
                // VideoInfo entry the driver lists, not the largest or fastest one.
                for (int i = 0; i < iC; i++)
                {
                    AMMediaType mediaType = null;
                    try
                    {
                        hr = streamConfig.GetStreamCaps(i, out mediaType, pSCC);

                        if (hr == 0 && mediaType.formatType == FormatType.VideoInfo)
                        {
                            VideoInfoHeader infoHeader = (VideoInfoHeader)System.Runtime.InteropServices.Marshal.PtrToStructure(
                                mediaType.formatPtr, typeof(VideoInfoHeader));

                            w = infoHeader.BmiHeader.Width;
                            h = infoHeader.BmiHeader.Height;
                            // AvgTimePerFrame is in 100-nanosecond units, so a value of 400000
                            // gives 10000000 / 400000 = 25 frames per second.
                            fps = 10000000.0 / infoHeader.AvgTimePerFrame;
                            formatSubtype = GuidToFormatName(mediaType.subType);

                            Console.WriteLine($"{w}x{h} @ {fps:F2} FPS (Formát: {formatSubtype})");                            
                        }
                    }
                    finally
                    {
                        // The media type filled by GetStreamCaps holds unmanaged format memory, so
                        // it is freed on every pass, even if reading the header throws.
                        if (mediaType != null)
                            DsUtils.FreeAMMediaType(mediaType);
                    }
                }

                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pSCC);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Chyba při čtení vlastností: " + ex.Message);
                // The error is logged and rethrown, so GetVideoCapabilities sees the original
                // exception.
                throw;
            }
            finally
            {
                if (streamConfig != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(streamConfig);
                if (pin != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(pin);
                if (filter != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(filter);
                if (graph != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(graph);
            }
        }

        private static string GuidToFormatName(Guid subtype)
        {
            if (subtype == MediaSubType.MJPG) return "MJPEG";
            if (subtype == MediaSubType.YUY2) return "YUY2";
            if (subtype == MediaSubType.RGB24) return "RGB24";
            if (subtype == MediaSubType.YV12) return "yuv420p";
            // Unknown subtypes fall back to the first eight hex digits of the GUID's default
            // string form, which is the part before its first hyphen.
            return subtype.ToString().Substring(0, 8);
        }
    }
}
