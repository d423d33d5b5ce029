using System;

namespace BRIRIVEL.Core.Entities.CutInfo
{
    public class PublishedArchiveFile
    {
        /// <summary>
        /// Zda videl soubor, amabky spocital duration
        /// </summary>
        public bool Found { get; set; }

        public string FileName { get; set; }

        public long Length { get; set; }

        public DateTime LastUpdated { get; set; }

        public TimeSpan Duration { get; set; }

        /// <summary>
        /// Datum vytvoreni souboru
        /// </summary>
        public DateTime Created { get; set; }
    }
}
