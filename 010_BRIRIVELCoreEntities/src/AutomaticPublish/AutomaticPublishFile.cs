using System;

namespace BRIRIVEL.Core.Entities.AutomaticPublish
{
    public class AutomaticPublishFile
    {
        public int ID { get; set; }

        public DateTime Created { get; set; }

        public string FileName { get; set; }

        public string Path { get; set; }

        /// <summary>
        /// Cas uzavreni souboru woz - pro vypocet pocatku archivu
        /// </summary>
        public DateTime WowzaClosingTime { get; set; }

        /// <summary>
        /// Cas vytvoreni woz - kdy zaznam zacal
        /// </summary>
        public DateTime? WowzaCreated { get; set; }

        /// <summary>
        /// Jak dlouho natacel
        /// </summary>
        public TimeSpan? Duration { get; set; }

        public string GetWowzaApp()
        {
            if(Path == "S:\\rec\\")
            {
                return "LorneVio";
            }
            else if (Path == "T:\\rec\\")
            {
                return "bririvel";
            }
            else
            {
                return "N/K: " + Path;
            }
        }
    }
}
