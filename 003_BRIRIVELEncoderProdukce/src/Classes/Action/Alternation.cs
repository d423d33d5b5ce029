/*
 * Records a player change as an action holding the outgoing and incoming player, created either
 * empty or from an XML element.
 */
using System;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action
{
    public class Alternation : Action<Alternation>
    {
        public Player Outgoing { get; set; }
        public Player Incoming { get; set; }

        public Alternation()
            :base()
        {
        }

        /// <summary>
        /// Hands the element to the inherited ParseXmlTag after the base constructor runs.
        /// </summary>
        public Alternation(XElement element)
            : base()
        {
            ParseXmlTag(element);
        }
    }
}
