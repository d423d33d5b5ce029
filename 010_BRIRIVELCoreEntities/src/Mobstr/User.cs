/*
 * Holds user identity fields and builds a photo address from the ID and the picture extension.
 */
using System;

namespace BRIRIVEL.Core.Entities.Mobstr
{
    public class User
    {
        public int ID { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public string PictureExtension { get; set; }

        /// <summary>
        /// Returns an empty string when no extension is stored; otherwise the extension is appended
        /// unchanged after the ID.
        /// </summary>
        public string GetPictureUrl()
        {
            return (String.IsNullOrEmpty(PictureExtension) ? "" : "http://api.mobstr.net/Pictures/UserPhoto/" + ID.ToString() + PictureExtension);
        }
    }
}
