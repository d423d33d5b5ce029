namespace BRIRIVEL.Core.Entities.AltavelCutData.Team
{
    using System.Dynamic;

    /// <summary>
    /// Class to store player details.
    /// </summary>
    public class Player
    {
        /// <summary>
        /// Gets or sets  Pno parameter.
        /// </summary>
        public int Pno { get; set; }

        /// <summary>
        /// Gets or sets   Family Name parameter.
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets  FirstName parameter.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets  Shirt Number parameter.
        /// </summary>
        public int? ShirtNumber { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Player"/> class.
        /// </summary>
        public Player()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Player"/> class.
        /// </summary>
        /// <param name="oJson">oJson parameter.</param>
        public Player(dynamic oJson)
        {
            this.Pno = oJson["pno"];
            this.FamilyName = oJson["familyName"];
            this.FirstName = oJson["firstName"];
            if (oJson["shirtNumber"] != null)
            {
                this.ShirtNumber = oJson["shirtNumber"];
            }
        }
    }
}
