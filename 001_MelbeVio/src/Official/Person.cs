namespace MelbeVio.Official
{
    public class Person
    {
        public string firstName { get; set; }
        public string familyName { get; set; }
        public int personId { get; set; }
        public Person() { }
        public Person(dynamic json)
        {
            firstName = json["firstName"];
            familyName = json["familyName"];
            // A missing or null personId leaves the default 0.
            if (json["personId"] != null)
            {
                // Going through ToString lets both numeric and quoted values parse, and
                // non-numeric text makes int.Parse throw FormatException.
                personId = int.Parse(json["personId"].ToString());

            }

        }
    }
}
