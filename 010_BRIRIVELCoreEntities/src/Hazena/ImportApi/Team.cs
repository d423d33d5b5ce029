/*
 * Property holder for a team record, identified by a Guid and linked by Guid ids to a competition
 * and a club.
 */
using System;

namespace BRIRIVEL.Core.Entities.Hazena.ImportApi
{
    public class Team
    {
        public Guid id { get; set; }
        public Guid competitionId { get; set; }
        public Guid clubId { get; set; }
        public string name { get; set; }
        public string fullName { get; set; }
        public string clubName { get; set; }
        public string clubOfficialName { get; set; }
    }
}
