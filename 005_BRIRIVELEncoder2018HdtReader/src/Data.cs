/*
 * Carries home and guest participant details, scores, times and period as twelve settable strings,
 * with no validation or conversion logic.
 */
namespace BRIRIVEL.Encoder2018.HdtReader
{
    public class Data
    {
        public string HomeParticipantName { get; set; }
        public string HomeParticipantShortName { get; set; }
        public string HomeParticipantLogo { get; set; }
        public string GuestParticipantName { get; set; }
        public string GuestParticipantShortName { get; set; }
        public string GuestParticipantLogo { get; set; }
        /// <summary>
        /// Scores are stored as text, so callers must parse them before comparing or adding them.
        /// </summary>
        public string HomeParticipantScore { get; set; }
        public string GuestParticipantScore { get; set; }
        public string MainTime { get; set; }
        public string ShortTime { get; set; }
        public string ActionTime { get; set; }
        public string Period { get; set; }
    }
}
