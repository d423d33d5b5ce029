/*
 * Holds one team member's roster data, set directly or read from a dynamic JSON object whose
 * numbers are parsed from text.
 */
namespace MelbeVio.Team
{
    public class Person
    {
        public int pno { get; set; }
        public string firstName { get; set; }
        public string familyName { get; set; }
        public int shirtNumber { get; set; }
        public bool starter { get; set; }
        public bool captain { get; set; }
        public bool active { get; set; }
        public Person() { }
        /// <summary>
        /// Null fields keep their defaults, 0 or false; non-numeric text makes int.Parse throw.
        /// </summary>
        public Person(dynamic json)
        {
            if (json["pno"] != null)
                pno = int.Parse(json["pno"].ToString());
            firstName = json["firstName"];
            familyName = json["familyName"];
            if (json["shirtNumber"] != null)
                shirtNumber = int.Parse(json["shirtNumber"].ToString());
            if (json["starter"] != null)
                starter = json["starter"].ToString() == "1";
            if (json["captain"] != null)
                captain = json["captain"].ToString() == "1";
            if (json["active"] != null)
                active = json["active"].ToString() == "1";
        }
        public string GetFullName()
        {
            // Null parts concatenate as empty, so a missing first name leaves a leading space.
            return firstName + " " + familyName;
        }
    }
}
