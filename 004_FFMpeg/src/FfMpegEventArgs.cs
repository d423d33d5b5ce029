/*
 * Event argument types that let FFMpeg process events pass subscribers an exit status code, an
 * error flag, a real-time buffer fill level or one parsed progress line, which is carried as
 * FfMpegReceivedData.
 */
using System;

namespace FFMpeg
{
    public class FfMpegExitedEventArgs : EventArgs
    {
        public int StatusCode { get; set; }
    }

    public class FfMpegReceivedErrorEventArgs : EventArgs
    {
        public bool IsNvidiaDecorderError { get; set; }
    }

    public class FfMpegRealTimeBufferFullEventArgs : EventArgs
    {
        public int PercentFull { get; set; }
    }

    public class FfMpegReceivedDataEventArgs : EventArgs
    {
        public FfMpegReceivedData ReceivedData { get; set; }
    }

    /// <summary>
    /// Jeden řádek průběhu FFMpeg ("frame= ... fps= ... q= ... time= ... bitrate= ... dup= ... drop= ... speed= ...").
    /// </summary>
    public class FfMpegReceivedData
    {
        public TimeSpan Time { get; set; }
        public double Bitrate { get; set; }
        public int Duplicated { get; set; }
        public int Dropped { get; set; }
        /// <summary>
        /// The three quality values are nullable, so a progress line can leave any of them unset.
        /// </summary>
        public double? Quality1 { get; set; }
        public double? Quality2 { get; set; }
        public double? Quality3 { get; set; }
        public double Speed { get; set; }
        public double Fps { get; set; }
    }
}
