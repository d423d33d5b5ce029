namespace BRIRIVEL.Core.Entities.AltavelCutData.Team
{
    using System.Collections.Generic;
    using System.Dynamic;

    /// <summary>
    /// Class to store Team .
    /// </summary>
    public class Team
    {
        /// <summary>
        /// Gets or sets Team Number parameter.
        /// </summary>
        public int TeamNumber { get; set; }

        /// <summary>
        /// Gets or sets Team Name parameter.
        /// </summary>
        public string Name
        {
            get
            {
                // Name is derived from Detail, so assigning it has no effect. "N/K" is returned
                // only when Detail is null, as after the parameterless constructor.
                return this.Detail == null ? "N/K" : this.Detail.TeamName;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets Team Code parameter.
        /// </summary>
        public string Code
        {
            get
            {
                return this.Detail == null ? "N/K" : this.Detail.TeamCode;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets Players parameter.
        /// </summary>
        public List<Player> Players { get; set; }

        /// <summary>
        /// Gets or sets Detail result parameter.
        /// </summary>
        public Detail Detail { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Team"/> class.
        /// </summary>
        public Team()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Team"/> class.
        /// </summary>
        /// <param name="oJson">oJson parameter.</param>
        public Team(dynamic oJson)
        {
            this.TeamNumber = oJson["teamNumber"];
            // Detail is always non-null after this constructor, so Name and Code never fall back
            // to "N/K" for parsed teams.
            this.Detail = new Detail(oJson["detail"]);
            List<Player> players = new List<Player>();
            // "players" must be an array. An empty one gives an empty, non-null Players list.
            dynamic oPlayers = oJson["players"];
            foreach (dynamic player in oPlayers)
            {
                players.Add(new Player(player));
            }

            this.Players = players;
        }
    }
}
