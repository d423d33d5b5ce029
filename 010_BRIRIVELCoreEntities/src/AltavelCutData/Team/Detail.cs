/*
 * Carries a team's name and code, set directly or copied from the "teamName" and "teamCode"
 * entries of a dynamic JSON object.
 */
using Newtonsoft.Json;

namespace BRIRIVEL.Core.Entities.AltavelCutData.Team
{
    public class Detail
    {
        public string TeamName { get; set; }
        public string TeamCode { get; set; }
        public Detail()
        {
        }

        public Detail(dynamic oJson)
        {
            TeamName = oJson["teamName"];
            TeamCode = oJson["teamCode"];
        }
    }
}
