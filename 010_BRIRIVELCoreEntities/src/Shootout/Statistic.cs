/*
 * Plain record of one reported statistic: shootout and success counts for a player and team in a
 * given phase and round, with its report time.
 */
using System;

namespace BRIRIVEL.Core.Entities.Shootout
{
    public class Statistic
    {
        public int Id { get; set; }
        public int PlayerId { get; set; }
        public int TeamId { get; set; }
        public int Phase { get; set; }
        public int Round { get; set; }
        public DateTime Reported { get; set; }
        public int ShootoutCount { get; set; }
        public int SuccessCount { get; set; }
    }
}
