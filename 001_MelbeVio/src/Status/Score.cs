/*
 * Holds one team's scoreboard counts, which are either set directly or read by key from a dynamic
 * JSON object.
 */
namespace MelbeVio.Status
{
    public class Score
    {
        public int teamNumber { get; set; }
        public int score { get; set; }
        public int timeoutsRemaining { get; set; }

        public int fouls { get; set; }

        public int teamFouls { get; set; }

        public ReceivedMessage ReceivedMessage { get; set; }

        public Score() { }

        public Score(dynamic json)

        {
            // Each value is turned into a string and then parsed as an integer, so non-integer
            // text makes int.Parse throw; this constructor leaves ReceivedMessage unset.
            teamNumber = int.Parse(json["teamNumber"].ToString());

            score = int.Parse(json["score"].ToString());

            timeoutsRemaining = int.Parse(json["timeoutsRemaining"].ToString());

            fouls = int.Parse(json["fouls"].ToString());

            teamFouls = int.Parse(json["teamFouls"].ToString());

        }

    }
}
