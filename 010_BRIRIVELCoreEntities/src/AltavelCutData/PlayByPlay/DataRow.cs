using System;

namespace BRIRIVEL.Core.Entities.AltavelCutData.PlayByPlay;

/// <summary>
///     Based on a Sample Instance<br/>
///     <pre>
/// {
/// "actionNumber": 51,
/// "clock": "00:05:09",
/// "timeActual": "2020-07-15T18:02:01.764Z",
/// "period": 1,
/// "periodType": "REGULAR",
/// "actionType": "2pt",
/// "success": 1,
/// "subType": "Dunk",
/// "qualifiers": [
/// "fastbreak"
/// ],
/// "possession": 2,
/// "scoreHome": "2",
/// "scoreAway": "0",
/// "location": "OTHER",
/// "descriptor": "",
/// "x": 419,
/// "y": 324,
/// "xLocation": 0,
/// "yLocation": 0,
/// "patternPart": "0p.0.h",
/// "pattern": "none",
/// "teamNumber": 1,
/// "pno": 13
/// }
///     </pre>
/// </summary>
public class DataRow
{
    public DataRow()
    {
    }

    public DataRow(dynamic oJson)
    {
        ActionNumber = oJson["actionNumber"];
        string[] clock = oJson["clock"].ToString().Split(':');
        Clock = new TimeSpan(0, 0, clock[0].ToInteger(), clock[1].ToInteger(), clock[2].ToInteger());
        TimeActual = oJson["timeActual"];
        Period = oJson["period"];
        PeriodType = oJson["periodType"];
        ActionType = oJson["actionType"];
        Success = oJson["success"];
        SubType = oJson["subType"];
        Score1 = oJson["scoreHome"];
        Score2 = oJson["scoreAway"];
        if (oJson["teamNumber"] != null) TeamNumber = oJson["teamNumber"];
        if (oJson["pno"] != null) Pno = oJson["pno"];
    }
    #region
#pragma warning disable CS1591

    public int ActionNumber { get; set; }


    public TimeSpan Clock { get; set; }


    public DateTime TimeActual { get; set; }

    public int Period { get; set; }


    public string PeriodType { get; set; }


    public string ActionType { get; set; }


    public int Success { get; set; }


    public string SubType { get; set; }


    public int Score1 { get; set; }


    public int Score2 { get; set; }


    public int? TeamNumber { get; set; }


    public int? Pno { get; set; }

#pragma warning restore CS1591
    #endregion
}
