/*
 * Records a goal as an action with the shooter, the assisting player and the score after it, and
 * formats that score for display.
 */
using System;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action
{
    public class Goal : Action<Goal>
    {
        public Player Shooter { get; set; }
        public Player Assistent { get; set; }
        public int? HomeScore { get; set; }
        public int? AwayScore { get; set; }

        /// <summary>
        /// A deleted goal shows " - "; otherwise a missing score part prints as empty text, so
        /// HomeScore 2 with no AwayScore gives "2:".
        /// </summary>
        public string GetActionScore()
        {
            if (Deleted)
                return " - ";
            else
                return HomeScore.ToString() + ":" + AwayScore.ToString();
        }

        public Goal()
            : base()
        {
        }

        public Goal(XElement element)
            : base()
        {
            ParseXmlTag(element);
        }
    }
}
