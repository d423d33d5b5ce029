/*
 * Plain data holder for one advert clip: its URL, file path, duration, size, frame rate and
 * Identify text.
 */
using System;

namespace BRIRIVEL.Core.Entities.CutMachine
{
    public class Advert
    {
        public string Url { get; set; }
        public string FilePath { get; set; }
        public TimeSpan Duration { get; set; }
        public ulong Size { get; set; }
        public double Fps { get; set; }
        public string Identify { get; set; }
    }
}
