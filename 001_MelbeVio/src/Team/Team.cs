/*
 * Builds one team from a parsed JSON object: the team number, code and name come from the object
 * and its detail section, each entry under players becomes a Person, and a coach is added when one
 * is present.
 */
using System.Collections.Generic;

namespace MelbeVio.Team
{
    public class Team
    {
        public string Name { get; set; }
        public string Shortcut { get; set; }
        public int TeamNumber { get; set; }
        public List<Person> Players { get; set; }
        public Person Coach { get; set; }
        public Person AssistCoach1 { get; set; }
        public Person AssistCoach2 { get; set; }
        /// <summary>
        /// Leaves every property except Players null or zero.
        /// </summary>
        public Team()
        {
            Players = new List<Person>();
        }
        public Team(dynamic jsonTeam)
        {
            Players = new List<Person>();

       
            // The value is turned into text and parsed again, so a non-integer value throws
            // FormatException.
            TeamNumber = int.Parse(jsonTeam["teamNumber"].ToString());
            Shortcut = jsonTeam["detail"]["teamCode"].ToString();
            Name = jsonTeam["detail"]["teamName"];
            dynamic playerElements = jsonTeam["players"];
            foreach (dynamic p in playerElements)
            {
                Players.Add(new Person(p));
            }

            // coach might be null
            dynamic coachElement = jsonTeam["coach"];
            if (coachElement != null)
            {
                Coach = new Person(coachElement);
            }

        }

    }
}
