/*
 * Holds the stored fields of one published cut, with nullable links to sport, league, season,
 * gender, teams, video and round. GetDateDescription turns Publish into a short Czech relative
 * label, reading the local clock at each call.
 */
using System;
using System.Xml.Serialization;

namespace BRIRIVEL.Core.Entities.Cut
{
    public class OneCut
    {
        public int ID { get; set; }
        public int SportTypeID { get; set; }
        public int? SportLeagueID { get; set; }
        public int? SportYearID { get; set; }
        public int? SportGenderID { get; set; }
        public int? SportHomeID { get; set; }
        public int? SportAwayID { get; set; }
        public string Name { get; set; }
        public DateTime Publish { get; set; }
        public int? VideoID { get; set; }
        public int? CutLeagueRoundID { get; set; }
        public int? SportRound { get; set; }
        public string Url { get; set; }
        public string Image { get; set; }
        public int Shown { get; set; }

        public string GetDateDescription()
        {
            // Only the date parts are compared, so the time of day is ignored. Example: published
            // yesterday at 23:59 gives "včera". Published three days before today gives "před 3
            // dny".
            if (this.Publish.Date == DateTime.Now.Date)
            {
                return "dnes";
            }
            else if (this.Publish.Date == DateTime.Now.Date.AddDays(-1))
            {
                return "včera";
            }
            else
            {
                return "před " + DateTime.Now.Date.Subtract(this.Publish.Date).Days.ToString() + " dny";
            }
        }

        public string Description { get; set; }


    }
}
