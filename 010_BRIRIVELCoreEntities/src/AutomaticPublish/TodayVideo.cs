/*
 * Decides whether one scheduled video, with its encoder reports and recorded files, can be
 * published automatically. AnalyzeForPublish applies ordered checks, stores the first failure as a
 * negative ErrorCode that GetError turns into text, and on the passing path fills the report
 * timestamps and publish-safety flags. CouldLoadData repeats four of those guards on their own,
 * and GetLiveStreamManifest builds a manifest address from WowzaApp and WowzaStream.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIRIVEL.Core.Entities.AutomaticPublish
{
    public class TodayVideo
    {
        public int VideoID { get; set; }

        public DateTime Starting { get; set; }

        public string Name { get; set; }

        public int State { get; set; }

        public int? SportTypeID { get; set; }

        public string WowzaApp { get; set; }

        public string WowzaStream { get; set; }

        public List<EncoderReport> EncoderReports { get; set; } = new List<EncoderReport>();

        public List<AutomaticPublishFile> AutomaticPublishFiles { get; set; } = new List<AutomaticPublishFile>();

        public DateTime? EncoderExited { get; set; }

        public DateTime? StreamingStoped { get; set; }

        public bool LastReportIsStoppedOrClosed { get; set; }

        public DateTime? LastReport { get; set; }

        public bool IsSafeTimeToPublish { get; set; }

        /// <summary>
        /// Keeps only files closed after the video's start: with Starting 18:00, a file closed at
        /// 17:50 is dropped and one closed at 19:40 is kept.
        /// </summary>
        public List<AutomaticPublishFile> GetRecordings()
        {
            return AutomaticPublishFiles.FindAll(p => p.WowzaClosingTime > Starting);
        }

        /// <summary>
        /// Pokud neni 0, pak neni videio vhodne k zverejneniu
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// 0 gives an empty string, and an unlisted code such as -6 falls through to the default
        /// text.
        /// </summary>
        public string GetError()
        {
            switch (ErrorCode)
            {
                case -1:
                    return "Video neni live";
                case -2:
                    return "WowzaStream is null";
                case -3:
                    return "Duplicita StreamName";
                case -4:
                    return "Nejsou hlaseni z encoderu";
                case -5:
                    return "Nejsou soubory ke zverejneni";
                case -7:
                    return "Je jiny pocet souboru ke zverejneni nez jeden po startu: " + AutomaticPublishFiles.Count;
                case -8:
                    return "Posledni hlaseni z encoderu neni Stoped ani Exited";
                case -11:
                    return "Neuplnula casove prodleva pred zverejnenim";
                case -12:
                    return "Zacina v budoucnu";
                case -14:
                    return "Multibitrate prozatim nebude automat";
                case 0:
                    return "";
                default:
                    return "Unknown ErrorCode: " + ErrorCode;
            }
        }

        public bool IsMultiBitrate { get; set; }

        public bool Duplicity { get; set; }

        /// <summary>
        /// True only if the video has started, has a stream name and is neither duplicate nor
        /// multibitrate; reports and files are not consulted.
        /// </summary>
        public bool CouldLoadData()
        {
            if (Starting > DateTime.Now)
                return false;
            if (WowzaStream == null)
                return false;
            if (Duplicity)
                return false;
            if (IsMultiBitrate)
                return false;

            return true;
        }

        /// <summary>
        /// Checks run in order and only the first failure is recorded. ErrorCode is written only on
        /// failure, so a pass leaves its prior value, which is 0 on a fresh object.
        /// </summary>
        public void AnalyzeForPublish()
        {
            if (Starting > DateTime.Now) //video starting in future
            {
                ErrorCode = -12;
            }
            else if (WowzaStream == null)
            {
                ErrorCode = -2;
            }
            else if (IsMultiBitrate)
            {
                ErrorCode = -14;
            }
            else if (Duplicity)
            {
                ErrorCode = -3;
            }
            else if (EncoderReports.Count == 0)
            {
                ErrorCode = -4;
            }
            else if (AutomaticPublishFiles.Count == 0)
            {
                ErrorCode = -5;
            }
            else if (GetRecordings().Count != 1)
            {
                // Exactly one file must close after Starting; both zero and two such files fail
                // here.
                ErrorCode = -7;
            }
            else //other cheks pass
            {
                //stoped
                EncoderReport stoped = EncoderReports.Where(p => p.ActionID == 15).FirstOrDefault();
                // These timestamps come from the first report with action 15 and the first with
                // action 2; neither affects ErrorCode.
                if (stoped != null)
                {
                    EncoderExited = stoped.Created;
                }
                //exited
                EncoderReport exited = EncoderReports.Where(p => p.ActionID == 2).FirstOrDefault();
                if (exited != null)
                {
                    StreamingStoped = exited.Created;
                }

                // The first list element is treated as the latest report, so the result depends on
                // the order EncoderReports was filled in.
                EncoderReport lastReport = EncoderReports.FirstOrDefault();
                LastReportIsStoppedOrClosed = lastReport != null && (lastReport.ActionID == 2 || lastReport.ActionID == 15);
                if (!LastReportIsStoppedOrClosed)
                {
                    ErrorCode = -8;
                }
                else
                {
                    LastReport = lastReport.Created;
                    // Ten minutes must pass after that report: if it came at 12:00, a call at
                    // 12:05 gives -11 and one at 12:11 passes.
                    IsSafeTimeToPublish = DateTime.Now > LastReport.Value.AddMinutes(10);
                    if (!IsSafeTimeToPublish)
                    {
                        ErrorCode = -11;
                    }
                }
            }
        }

        public string GetLiveStreamManifest()
        {
            string multiBitrateText = "";
            if (WowzaApp == "LorneVio")
                multiBitrateText = "1";

            // Only the LorneVio app gets 1 appended to the stream: LorneVio with stream abc yields
            // lornevio/abc1/manifest.mpd. A null WowzaApp throws at ToLower.
            return "https://live-cdn.example/" + WowzaApp.ToLower() + "/" + WowzaStream + multiBitrateText  + "/manifest.mpd";
        }
    }
}
