/*
 * Encoder log entry whose ActionID and Created time feed the publish analysis.
 */
using System;

namespace BRIRIVEL.Core.Entities.AutomaticPublish
{
    public class EncoderReport
    {

        public int ID { get; set; }

        public DateTime Created { get; set; } 

        public int ActionID { get; set; }

        public string Text { get; set; }
    }
}
