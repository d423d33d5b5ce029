/*
 * Holds a team's names and play order, picks a display name, and builds its image address from Id.
 */
namespace BRIRIVEL.Core.Entities.Shootout
{
    public class Team
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public int PlayOrder { get; set; }
        /// <summary>
        /// Falls back to Name only when ShortName is null; an empty ShortName is returned as is.
        /// </summary>
        public string GetShortName()
        {
            if (ShortName != null)
                return ShortName;
            else
                return Name;
        }
        public string GetImageUrl()
        {
            return "https://shootout.example/Images/Team/" + Id.ToString() + ".png";
        }
    }
}
