/*
 * Saves alternation records to the Alternations element of the shared config file and reads them
 * back. Save rewrites only that element's children and keeps the rest of the document. Load adds
 * one Alternation for each child element. Both GetXmlData and Load work on the global
 * Program.AlternationList rather than on the instance they are called on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action.List
{
    public class AlternationList : ActionList<Alternation>
    {

        public override XElement GetXmlData(string tagName)
        {
            XElement xElement = new XElement(tagName);
            foreach (Alternation data in Program.AlternationList.GetData())
            {
                XElement childElement = data.GetXmlTag();
                xElement.Add(childElement);
            }

            return xElement;
        }

        public override void Save()
        {
            XDocument xDocument = XDocument.Load(GetConfigFile());
            XElement xElement = xDocument.Root;
            XElement xElementEvents = xElement.Element("Alternations");
            // The section is created on the first save; on later saves its old children are
            // removed before the new ones are added.
            if (xElementEvents == null)
            {
                xElementEvents = new XElement("Alternations");
                xElement.Add(xElementEvents);
            }
            else
                xElementEvents.RemoveAll();

            xElementEvents.Add(GetXmlData("Data").Elements());
            xDocument.Save(GetConfigFile());
        }

        public override void UpdateListData()
        {

        }

        public override void Load()
        {
            XDocument xDocument = XDocument.Load(GetConfigFile());
            XElement xElement = xDocument.Root;
            XElement xElementEvents = xElement.Element("Alternations");
            // If there is no section, nothing was saved yet, so nothing is added.
            if (xElementEvents == null)
                return;

            foreach (XElement childElement in xElementEvents.Elements())
            {
                Program.AlternationList.AddLoadedRecord(new Alternation(childElement));
            }
        }
    }
}
