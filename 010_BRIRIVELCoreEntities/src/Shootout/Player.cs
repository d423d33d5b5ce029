/*
 * Holds a shootout player's identity, team, round and shot counters, and formats display names and
 * image addresses from them.
 */
namespace BRIRIVEL.Core.Entities.Shootout
{
    public class Player
    {
        public int Id { get; set; }
        public int Number { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int TeamId { get; set; }
        public int Round { get; set; }
        public int Stat2bShot { get; set; }
        public int Stat2bSuccess { get; set; }
        public int Stat3bShot { get; set; }
        public int Stat3bSuccess { get; set; }
        public int Stat2bPercent { get; set; }
        public int Stat3bPercent { get; set; }
        public int StatTotalPercent { get; set; }
        /// <summary>
        /// Trimming drops the joining space when either part is empty or null, e.g. FirstName null
        /// and LastName "Novak" gives "Novak".
        /// </summary>
        public string GetFullName()
        {
            return (FirstName + " " + LastName).Trim();
        }
        public string GetFullInfo()
        {
            return (Number.ToString() + " " + GetFullName()).Trim();
        }
        /// <summary>
        /// Version 1 selects the JPEG image with suffix a; any other value, including 0, selects
        /// the PNG with suffix b.
        /// </summary>
        public string GetImageUrl(int version)
        {
            if (version == 1)
                return "https://shootout.example/Images/Player/" + Id.ToString() + "a.jpg";
            else
                return "https://shootout.example/Images/Player/" + Id.ToString() + "b.png";    
        }
    }
}
