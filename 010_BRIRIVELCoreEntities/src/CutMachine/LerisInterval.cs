/*
 * Describes one interval by optional start, end and duration times, an optional image URL or
 * linked video id, and integer flags. IsTargetFps checks whether the linked video's frame rate
 * matches the target rate held by a DataObject.
 */
using System;
using System.Linq;

namespace BRIRIVEL.Core.Entities.CutMachine
{
    public class LerisInterval
    {
        public int ID { get; set; }
        public TimeSpan? TimeFrom { get; set; }
        public TimeSpan? TimeTo { get; set; }
        public TimeSpan? Duration { get; set; }
        public string ImageUrl { get; set; }
        public int? LerisVideoID { get; set; }

        public bool IsImage { get; set; }

        public int HasAlphaOnStart { get; set; }
        public int HasAlphaOnEnd { get; set; }
        public int IsAlpha { get; set; }


        public int IsTargetFps(DataObject cutMachine)
        {
            if (LerisVideoID == null) return 0;
            // Single throws unless exactly one video in cutMachine.LerisVideo has this ID.
            var video = cutMachine.LerisVideo.Where(p => p.ID == LerisVideoID).Single();
            return video.Fps == cutMachine.TargetFps ? 1 : 0;
        }

    }
}
