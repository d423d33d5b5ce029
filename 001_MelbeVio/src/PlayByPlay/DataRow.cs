/*
 * Builds one play-by-play action from a dynamic JSON object, copying each key into the property of
 * the same name. Only actionNumber is read unconditionally. Every other key is parsed only when
 * its lookup is non-null, so missing keys leave defaults such as 0, null or TimeSpan.Zero. Both
 * clock fields are converted by GetTime.
 */
using Newtonsoft.Json;
using System;

namespace MelbeVio.PlayByPlay
{
    public class DataRow
    {
        public int actionNumber { get; set; }
        public int teamNumber { get; set; }
        public int pno { get; set; }
        public TimeSpan clock { get; set; }
        public TimeSpan shotClock { get; set; }
        public int period { get; set; }
        public string periodType { get; set; }
        public string actionType { get; set; }
        public string subType { get; set; }
        public int score1 { get; set; }
        public int score2 { get; set; }
        public DateTime timeActual { get; set; }

        public DataRow() { }
        public DataRow(dynamic json)
        {
            // This key has no null check, so any input without actionNumber fails here.
            actionNumber = int.Parse(json["actionNumber"].ToString());

            if (json["teamNumber"] != null)
                teamNumber = int.Parse(json["teamNumber"].ToString());

            if (json["pno"] != null)
                pno = int.Parse(json["pno"].ToString());

            if (json["clock"] != null)
                clock = GetTime(json["clock"].ToString());

            if (json["shotClock"] != null)
                shotClock = GetTime(json["shotClock"].ToString());

            if (json["period"] != null)
                period = int.Parse(json["period"].ToString());

            if (json["periodType"] != null)
                periodType = json["periodType"].ToString();

            if (json["actionType"] != null)
                actionType = json["actionType"].ToString();

            if (json["subType"] != null)
                subType = json["subType"].ToString();

            if (json["score1"] != null)
                score1 = int.Parse(json["score1"].ToString());

            if (json["score2"] != null)
                score2 = int.Parse(json["score2"].ToString());

            if (json["timeActual"] != null)
                timeActual = DateTime.Parse(json["timeActual"].ToString());
        }

        private TimeSpan GetTime(string timeS)
        {
            var args = timeS.Split(':');
            // The three colon-separated parts become minutes, seconds and a third part times ten
            // as milliseconds. For example, "09:45:30" gives 9 min 45 s 300 ms. Fewer than three
            // parts throws IndexOutOfRangeException.
            return new TimeSpan(0, 0, int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2])*10);
        }
    }
}
