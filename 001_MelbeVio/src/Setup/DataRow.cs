/*
 * Builds timeout settings from a dynamic, JSON-like object into a nested Timeouts holder. The
 * parameterless constructor leaves every setting at its default. The json constructor reads the
 * "timeouts" entry and copies each key whose value is not null, turning numbers into text and then
 * parsing them as integers.
 */
namespace MelbeVio.Setup
{
    public class DataRow
    {

        /// <summary>
        /// Both constructors assign this, so it is not null right after construction.
        /// </summary>
        public Timeouts timeouts { get; set; }

        public class Timeouts
        {

            public string timeoutsStyle { get; set; }
            public int timeoutsPeriod1 { get; set; }
            public int timeoutsPeriod2 { get; set; }
            public int timeoutsPeriod3 { get; set; }
            public int timeoutsPeriod4 { get; set; }
            public int timeoutsHalf1 { get; set; }
            public int timeoutsHalf2 { get; set; }
            public int timeoutsExtraTime { get; set; }

        

        }


        public DataRow()
        {
            timeouts = new Timeouts();
        }

        public DataRow(dynamic json) {
            this.timeouts = new Timeouts();
            // If "timeouts" is null, the key lookups below fail at runtime.
            dynamic timeouts = json["timeouts"];
            if (timeouts["timeoutsStyle"] != null)
                this.timeouts.timeoutsStyle = timeouts["timeoutsStyle"].ToString();
            if (timeouts["timeoutsPeriod1"] != null)
                this.timeouts.timeoutsPeriod1 = int.Parse(timeouts["timeoutsPeriod1"].ToString());
            if (timeouts["timeoutsPeriod2"] != null)
                this.timeouts.timeoutsPeriod2 = int.Parse(timeouts["timeoutsPeriod2"].ToString());
            if (timeouts["timeoutsPeriod3"] != null)
                this.timeouts.timeoutsPeriod3 = int.Parse(timeouts["timeoutsPeriod3"].ToString());
            if (timeouts["timeoutsPeriod4"] != null)
                this.timeouts.timeoutsPeriod4 = int.Parse(timeouts["timeoutsPeriod4"].ToString());
            if (timeouts["timeoutsHalf1"] != null)
                this.timeouts.timeoutsHalf1 = int.Parse(timeouts["timeoutsHalf1"].ToString());
            if (timeouts["timeoutsHalf2"] != null)
                this.timeouts.timeoutsHalf2 = int.Parse(timeouts["timeoutsHalf2"].ToString());
            if (timeouts["timeoutsExtraTime"] != null)
                this.timeouts.timeoutsExtraTime = int.Parse(timeouts["timeoutsExtraTime"].ToString());
        }

    }
}
