using System;

namespace FFMpeg.Output
{
    /// <summary>
    /// Jeden výstup (rendition) příkazové řádky FFMpeg.
    /// </summary>
    public class Stream
    {
        // Úrovně H.264 (tabulka A-1): úroveň, max. makrobloků ve snímku, max. makrobloků za sekundu
        private static readonly double[,] Levels = {
            { 1, 99, 1485 }, { 1.1, 396, 3000 }, { 1.2, 396, 6000 }, { 1.3, 396, 11880 },
            { 2, 396, 11880 }, { 2.1, 792, 19800 }, { 2.2, 1620, 20250 },
            { 3, 1620, 40500 }, { 3.1, 3600, 108000 }, { 3.2, 5120, 216000 },
            { 4, 8192, 245760 }, { 4.2, 8704, 522240 },
            { 5, 22080, 589824 }, { 5.1, 36864, 983040 }, { 5.2, 36864, 2073600 },
            { 6, 139264, 4177920 }, { 6.1, 139264, 8355840 }, { 6.2, 139264, 16711680 } };

        public int Width { get; set; }
        public int Height { get; set; }
        public int VideoBitrateKbps { get; set; }
        public int AudioBitrateKbps { get; set; } = 128;
        public bool Allowed { get; set; }
        public bool UseHardwareEncoder { get; set; }

        public int GetMaxVideoBitrate()
        {
            return VideoBitrateKbps;
        }

        public int GetBufferSize()
        {
            return 2 * GetMaxVideoBitrate();
        }

        /// <summary>
        /// Nejnižší úroveň H.264, která pojme velikost snímku a počet snímků za sekundu.
        /// </summary>
        public double GetMinLevel(double fps)
        {
            double frameSize = Math.Ceiling(Width / 16.0) * Math.Ceiling(Height / 16.0);
            for (int i = 0; i < Levels.GetLength(0); i++)
            {
                if (frameSize <= Levels[i, 1] && frameSize * fps <= Levels[i, 2])
                    return Levels[i, 0];
            }
            return Levels[Levels.GetLength(0) - 1, 0];
        }
    }
}
