/*
 * Holds one cut job: the source, transition and advert videos, plus the intervals cut from them,
 * and turns the whole job into a form-encoded post body. Callers add videos with AddCutVideo or
 * AddTransitionVideo, then add intervals that point at those video IDs. PrepareAdvertLerisVideo
 * appends the pre-roll and post-roll adverts as more videos. IDs in each list are the current
 * maximum plus one, so they stay unique within that list while entries are added through these
 * methods. GetCutMachinePostData reads the computed flags and both lists, and GetDebugString dumps
 * the whole object as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Web;


namespace BRIRIVEL.Core.Entities.CutMachine
{
    public class DataObject
    {
        public DateTime Created { get; set; }
        public DateTime Loaded { get; set; }
        public DateTime Identified { get; set; }
        public List<Advert> PreRoll { get; set; }
        public List<Advert> PostRoll { get; set; }
        public List<LerisInterval> LerisInterval { get; set; }
        public List<LerisVideo> LerisVideo { get; set; }
        public int CutID { get; set; }
        public bool UseTransition { get; set; }

        /// <summary>
        /// True only when LerisVideo holds exactly one video, and that count includes adverts and
        /// transitions.
        /// </summary>
        public bool IsOneVideo
        {
            get
            {
                return this.LerisVideo.Count == 1;
            }
            set
            {

            }
        }

        public int VideoID { get; set; }
        public int SportTypeID { get; set; }
        public int SportLeagueID { get; set; }

        /// <summary>
        /// GroupBy on Fps gives one group when every video shares a rate; an empty list gives zero
        /// groups and so false.
        /// </summary>
        public bool IsSameFps
        {
            get
            {
                return this.LerisVideo.GroupBy(p => p.Fps).Count() == 1;
            }
            set
            {

            }
        }

        /// <summary>
        /// Highest Fps among videos that are neither adverts nor alpha transitions, and
        /// DefaultIfEmpty makes it 0 when none qualify. Example: cut videos at 25 and 50 plus an
        /// advert at 60 give 50.
        /// </summary>
        public double TargetFps
        {
            get
            {
                return this.LerisVideo.Where(p => p.IsAdvert == false && p.IsAlpha == 0).Select(p => p.Fps).DefaultIfEmpty().Max();
            }
            set
            {

            }
        }

        /// <summary>
        /// The lists start empty so that the Count checks and Max-based ID logic work at once;
        /// Created is stamped in local time.
        /// </summary>
        public DataObject()
        {
            this.PreRoll = new List<Advert>();
            this.PostRoll = new List<Advert>();
            this.LerisInterval = new List<LerisInterval>();
            this.LerisVideo = new List<LerisVideo>();
            this.Created = DateTime.Now;
        }

        /// <summary>
        /// Return number of new transition video
        /// </summary>
        public int AddTransitionVideo(string url, string filePath, bool isAlphaStart, bool isAlphaEnd)
        {
            // Transition videos get IsAlpha = 1, which keeps them out of TargetFps. The ID is the
            // maximum plus one rather than the count plus one, so IDs 1, 2 and 5 give 6 and never
            // collide after gaps.
            int newId = this.LerisVideo.Count == 0 ? 1 : this.LerisVideo.Max(p => p.ID) + 1;
            this.LerisVideo.Add(new LerisVideo
            {
                ID = newId,
                IsAlpha = 1,
                Url = url,
                FilePath = filePath,
                IsAlphaOnStart = isAlphaStart,
                IsAlphaOnEnd = isAlphaEnd
            });
            return newId;
        }

        public int AddCutVideo(string url, string filePath, string identifyResult)
        {
            // Cut videos get IsAlpha = 0 and carry the identify result, and they use the same
            // max-plus-one ID rule as transition and advert videos.
            int newId = this.LerisVideo.Count == 0 ? 1 : this.LerisVideo.Max(p => p.ID) + 1;
            this.LerisVideo.Add(new LerisVideo
            {
                ID = newId,
                IsAlpha = 0,
                Url = url,
                FilePath = filePath,
                Identify = identifyResult
            });
            return newId;
        }

        /// <summary>
        /// Adds an interval that spans the whole video, from zero to its Duration, with every alpha
        /// flag off.
        /// </summary>
        public int AddCutVideoInterval(int lerisVideoID)
        {
            int newId = this.LerisInterval.Count == 0 ? 1 : this.LerisInterval.Max(p => p.ID) + 1;
            // Single throws when no video has this ID or when more than one does, so the video
            // must be added first.
            LerisVideo video = this.LerisVideo.Where(p => p.ID == lerisVideoID).Single();
            this.LerisInterval.Add(new LerisInterval()
            {
                ID = newId,
                HasAlphaOnStart = 0,
                HasAlphaOnEnd = 0,
                IsAlpha = 0,
                LerisVideoID = lerisVideoID,
                TimeFrom = new TimeSpan(),
                TimeTo = video.Duration
            });
            return newId;
        }

        /// <summary>
        /// Appends a five-second image interval that refers to no video; it is sent with its image
        /// URL and duration instead of a start and an end.
        /// </summary>
        public void AddLeagueRoundImage(int CutLeagueRoundId)
        {
            int newId = (this.LerisInterval.Count == 0 ? 0 : this.LerisInterval.Max(p => p.ID)) + 1;
            this.LerisInterval.Add(new LerisInterval()
            {
                ID = newId,
                IsImage = true,
                Duration = TimeSpan.FromSeconds(5),
                ImageUrl = "http://ws.media-portal.example/CutImages/LeagueRoundImage.ashx?CutLeagueRoundID=" + CutLeagueRoundId.ToString()
            });
        }

        /// <summary>
        /// Turns each preroll and postroll Advert into an advert video by copying its URL, file,
        /// duration and fps. Only prerolls also get a full-length interval, so postrolls become
        /// videos only. A second call adds the adverts again.
        /// </summary>
        public void PrepareAdvertLerisVideo()
        {
            // counter runs across both loops, so two prerolls and one postroll get the VideoID
            // values 0, 1 and 2.
            int counter = 0;
            foreach (Advert preroll in this.PreRoll)
            {
                int newId = (this.LerisVideo.Count == 0 ? 0 : this.LerisVideo.Max(p => p.ID)) + 1;
                this.LerisVideo.Add(new LerisVideo()
                {
                    Url = preroll.Url,
                    VideoID = counter,
                    IsAdvert = true,
                    Identify = preroll.Identify,
                    FilePath = preroll.FilePath,
                    Duration = preroll.Duration,
                    Fps = preroll.Fps,
                    ID = newId
                });
                // Runs right after the Add, so newId names the advert video just appended.
                this.PrepareOnePrerollInterval(newId, preroll);
                counter++;
            }
            foreach (Advert postroll in this.PostRoll)
            {
                int newId = (this.LerisVideo.Count == 0 ? 0 : this.LerisVideo.Max(p => p.ID)) + 1;
                this.LerisVideo.Add(new LerisVideo()
                {
                    Url = postroll.Url,
                    VideoID = counter,
                    IsAdvert = true,
                    Identify = postroll.Identify,
                    FilePath = postroll.FilePath,
                    Duration = postroll.Duration,
                    Fps = postroll.Fps,
                    ID = newId
                });
                counter++;
            }
        }

        /// <summary>
        /// Builds an interval from zero to the advert's Duration that points at the advert video;
        /// its ID follows the interval list's own max-plus-one rule.
        /// </summary>
        private void PrepareOnePrerollInterval(int videoId, Advert preroll)
        {
            int newId = (this.LerisInterval.Count == 0 ? 0 : this.LerisInterval.Max(p => p.ID)) + 1;
            this.LerisInterval.Add(new LerisInterval()
            {
                HasAlphaOnStart = 0,
                HasAlphaOnEnd = 0,
                ID = newId,
                IsAlpha = 0,
                IsImage = false,
                TimeFrom = new TimeSpan(),
                TimeTo = preroll.Duration,
                LerisVideoID = videoId
            });
        }

        /// <summary>
        /// Builds a query-string style body with header fields first, then one videos[ID] entry per
        /// video, then the per-interval fields keyed by interval ID. Only URLs are encoded; the
        /// other values are numbers or TimeSpan text such as 00:01:30.
        /// </summary>
        public string GetCutMachinePostData()
        {
            string output = "";
            output += "cut=" + this.CutID.ToString();
            output += "&one_video=" + (this.IsOneVideo == true ? "1" : "0");
            output += "&same_fps=" + (this.IsSameFps == true ? "1" : "0");
            // Double.ToString follows the current culture, so a comma decimal separator is turned
            // into a dot: 29,97 becomes 29.97.
            output += "&target_fps=" + this.TargetFps.ToString().Replace(",", ".");
            output += "&count=" + this.LerisInterval.Count.ToString();
            // More than 100 intervals throws before any video or interval field is appended.
            if (this.LerisInterval.Count > 100)
                throw new NotImplementedException();
            foreach (var video in this.LerisVideo)
            {
                output += "&videos[" + video.ID.ToString() + "]=" + HttpUtility.UrlEncode(video.Url);
            }
            foreach (var interval in this.LerisInterval)
            {
                // Image intervals send only the image and the duration. Every other interval sends
                // its video reference, time range, alpha flags and a target-fps flag worked out
                // against this object.
                if (interval.IsImage == true)
                {
                    output += "&intervals[" + interval.ID.ToString() + "][image]=" + HttpUtility.UrlEncode(interval.ImageUrl);
                    output += "&intervals[" + interval.ID.ToString() + "][duration]=" + interval.Duration.ToString();
                }
                else
                {
                    output += "&intervals[" + interval.ID.ToString() + "][video]=" + interval.LerisVideoID.ToString();
                    output += "&intervals[" + interval.ID.ToString() + "][start]=" + interval.TimeFrom.ToString();
                    output += "&intervals[" + interval.ID.ToString() + "][end]=" + interval.TimeTo.ToString();
                    output += "&intervals[" + interval.ID.ToString() + "][has_alpha_start]=" + interval.HasAlphaOnStart.ToString();
                    output += "&intervals[" + interval.ID.ToString() + "][has_alpha_end]=" + interval.HasAlphaOnEnd.ToString();
                    output += "&intervals[" + interval.ID.ToString() + "][is_alpha]=" + interval.IsAlpha.ToString();
                    output += "&intervals[" + interval.ID.ToString() + "][is_target_fps]=" + interval.IsTargetFps(this).ToString();
                }
            }
            return output;
        }

        public string GetDebugString()
        {
            // XmlSerializer writes public read/write properties, so the computed flags that have
            // setters show up in the dump next to the lists.
            XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
            string SlicingContent = "N/K";
            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, this);
                SlicingContent = textWriter.ToString();
            }
            return SlicingContent;
        }
    }
}
