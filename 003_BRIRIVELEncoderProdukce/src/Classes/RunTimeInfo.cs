/*
 * Data holder that pairs a reported TimeSpan with module, part and info text.
 */
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes
{
    public class RunTimeInfo
    {
        public TimeSpan Reported { get; set; }
        public string Module { get; set; }
        public string Part { get; set; }
        public string Info { get; set; }
    }
}
