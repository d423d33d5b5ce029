using Newtonsoft.Json;
using System;

namespace MelbeVio.Action
{
    /// <summary>
    /// Represents a single action data row.
    /// </summary>
    public class DataRow
    {
        /// <summary>
        /// The action number for this row.
        /// </summary>
        public int actionNumber { get; set; }

        /// <summary>
        /// The team associated with this data row.
        /// </summary>
        /// <remarks>
        /// This is optional.
        /// </remarks>
        public int teamNumber { get; set; }

        /// <summary>
        /// The player associated with this row.
        /// </summary>
        /// <remarks>
        /// This is optional.
        /// </remarks>
        public int pno { get; set; }

        /// <summary>
        /// The time in the game clock at the time of this event.
        /// </summary>
        public TimeSpan clock { get; set; }

        /// <summary>
        /// The time left on the shot clock at the time of this event.
        /// </summary>
        public TimeSpan shotClock { get; set; }

        /// <summary>
        /// The period of this action.
        /// </summary>
        public int period { get; set; }

        /// <summary>
        /// The period type of this data row.
        /// </summary>
        public string periodType { get; set; }

        /// <summary>
        /// The type of action contained in this row.
        /// </summary>
        public string actionType { get; set; }

        /// <summary>
        /// The subtype of action contained in this row.
        /// </summary>
        public string subType { get; set; }

        /// <summary>
        /// The first team's score.
        /// </summary>
        public int score1 { get; set; }

        /// <summary>
        /// The second team's score.
        /// </summary>
        public int score2 { get; set; }

        /// <summary>
        /// The ID of the original message this data row is associated with.
        /// </summary>
        public int origMessageId { get; set; }

        /// <summary>
        /// The ID of the message this data row is associated with.
        /// </summary>
        public int messageId { get; set; }

        /// <summary>
        /// Whether this action was successful or not.
        /// </summary>
        public int success { get; set; }

        /// <summary>
        /// The time this action was last modified.
        /// </summary>
        public DateTime edited { get; set; }

        /// <summary>
        /// The time this action was deleted.
        /// </summary>
        public DateTime deleted { get; set; }

        /// <summary>
        /// The time this action was recorded at.
        /// </summary>
        public DateTime timeActual { get; set; }

        /// <summary>
        /// Additional data associated with this action.
        /// </summary>
        public string value { get; set; }

        /// <summary>
        /// Instantiates a new DataRow instance. This constructor takes no arguments.
        /// </summary>
        public DataRow()
        {

        }

        /// <summary>
        /// Instantiates a new DataRow instance.
        /// </summary>
        /// <param name="data">
        /// JSON data describing this data row.
        /// </param>
        public DataRow(string data)
        {
            dynamic json = JsonConvert.DeserializeObject(data);
            Parse(json);
        }

        /// <summary>
        /// Instantiates a new DataRow instance.
        /// </summary>
        /// <param name="json">
        /// JSON data describing this data row.
        /// </param>
        public DataRow(dynamic json)
        {
            Parse(json);
        }

        private void Parse(dynamic json)
        {
            actionNumber = int.Parse(json["actionNumber"].ToString());

            if (json["teamNumber"] != null)
            {
                teamNumber = int.Parse(json["teamNumber"].ToString());
            }

            if (json["pno"] != null)
            {
                pno = int.Parse(json["pno"].ToString());
            }

            if (json["clock"] != null)
            {
                clock = this.GetTime(json["clock"].ToString());
            }

            if (json["shotClock"] != null)
            {
                shotClock = this.GetTime(json["shotClock"].ToString());
            }

            if (json["period"] != null)
            {
                period = int.Parse(json["period"].ToString());
            }

            if (json["periodType"] != null)
            {
                periodType = json["periodType"].ToString();
            }

            if (json["actionType"] != null)
            {
                actionType = json["actionType"].ToString();
            }

            if (json["subType"] != null)
            {
                subType = json["subType"].ToString();
            }

            if (json["score1"] != null)
            {
                score1 = int.Parse(json["score1"].ToString());
            }

            if (json["score2"] != null)
            {
                score2 = int.Parse(json["score2"].ToString());
            }

            if (json["origMessageId"] != null)
            {
                origMessageId = int.Parse(json["origMessageId"].ToString());
            }

            if (json["messageId"] != null)
            {
                messageId = int.Parse(json["messageId"].ToString());
            }

            if (json["edited"] != null)
            {
                edited = DateTime.Parse(json["edited"].ToString());
            }

            if (json["deleted"] != null)
            {
                deleted = DateTime.Parse(json["deleted"].ToString());
            }

            if (json["timeActual"] != null)
            {
                timeActual = DateTime.Parse(json["timeActual"].ToString());
            }

            if (json["success"] != null)
            {
                success = int.Parse(json["success"].ToString());
            }

            if (json["value"] != null)
            {
                value = json["value"].ToString();
            }
        }

        private TimeSpan GetTime(string timeS)
        {
            string[] times = timeS.Split(':');
            TimeSpan time = new TimeSpan();

            try
            {
                time = new TimeSpan(0, 0, int.Parse(times[0]),
                    int.Parse(times[1]), int.Parse(times[2]) * 10);
            }
            catch
            {
                // Just ignore this...
            }

            return time;
        }
    }
}
