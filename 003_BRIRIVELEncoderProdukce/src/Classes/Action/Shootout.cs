/*
 * Records one shootout attempt as an action: who took it, whether it scored and whether it counted
 * two points, created empty or from an XML element.
 */
using System;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action
{
    public class Shootout : Action<Shootout>
    {
        public Player Executor { get; set; }
        public bool Success { get; set; }
        public bool TwoPoints { get; set; }

        public Shootout()
            : base()
        {
        }

        public Shootout(XElement element)
            : base()
        {
            ParseXmlTag(element);
        }
    }
}
