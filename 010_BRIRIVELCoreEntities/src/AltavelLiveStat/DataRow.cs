using System;

namespace BRIRIVEL.Core.Entities.AltavelLiveStat
{
    /// <summary>
    /// Třída obsahující základní parsovaná data
    /// </summary>
    public class DataRow
    {

        /// <summary>
        /// Čas hodin ve vteřinách
        /// </summary>
        public double Clock { get; set; }

        /// <summary>
        /// Číslo periody
        /// </summary>
        public int Period { get; set; }

        /// <summary>
        /// Typ periody
        /// </summary>
        public string periodType { get; set; }

        /// <summary>
        /// Domácí tým
        /// </summary>
        public Team Home { get; set; }

        /// <summary>
        /// Hostující tým
        /// </summary>
        public Team Away { get; set; }

        /// <summary>
        /// Konstruktor třídy
        /// </summary>
        public DataRow()
        {

        }

        /// <summary>
        /// Konstruktor třídy z surových dat
        /// </summary>
        /// <param name="oJson"></param>
        public DataRow(dynamic oJson)
        {
            Home = new Team(oJson["tm"]["1"]);
            Away = new Team(oJson["tm"]["2"]);
            Period = oJson["period"];
            periodType = oJson["periodType"];
            try
            {
                Clock = TimeSpan.Parse("0:" + oJson["clock"].ToString()).TotalSeconds;
            }
            catch { }
        }
    }
}
