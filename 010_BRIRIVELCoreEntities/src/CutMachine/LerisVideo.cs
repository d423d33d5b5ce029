/*
 * Plain data holder for one video item: its URLs, IDs, advert and alpha flags, frame rate, file
 * path and optional duration.
 */
using System;

namespace BRIRIVEL.Core.Entities.CutMachine
{
    public class LerisVideo
    {
        public string Url { get; set; }
        public string IdentifyUrl { get; set; }
        public int ID { get; set; }
        public int? VideoID { get; set; }

        public bool IsAdvert { get; set; }

        public int IsAlpha { get; set; }

        public bool IsAlphaOnStart { get; set; }
        public bool IsAlphaOnEnd { get; set; }
        /// <summary>
        /// Uses exact double equality, so Fps 25 with target 25.0 gives 1, while 24.99 gives 0.
        /// </summary>
        public int IsTargetFps(double targetFps)
        {
            return Fps == targetFps ? 1 : 0;
        }
        public double Fps { get; set; }
        public string Identify { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// Nullable, unlike Advert.Duration, so callers must handle a missing value.
        /// </summary>
        public TimeSpan? Duration { get; set; }


    }
}
