/*
 * Keeps the shootout attempts, saves them in the Shootouts section of the config file, and picks
 * which attempts of one team are shown. Load adds each element through AddRecord. The display
 * selection works on the global Program.ShootoutList and sizes its window by the larger of the two
 * teams' counts, so both teams' rows stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Action.List;
using System.Collections;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action
{
    public class ShootoutList : ActionList<Shootout>
    {
        public override void UpdateListData()
        {
        }

        public override XElement GetXmlData(string tagName)
        {
            XElement xElement = new XElement(tagName);
            foreach (Shootout data in GetData())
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
            XElement xElementEvents = xElement.Element("Shootouts");
            if (xElementEvents == null)
            {
                xElementEvents = new XElement("Shootouts");
                xElement.Add(xElementEvents);
            }
            else
                xElementEvents.RemoveAll();

            xElementEvents.Add(GetXmlData("Data").Elements());
            xDocument.Save(GetConfigFile());
        }

        public override void Load()
        {
            XDocument xDocument = XDocument.Load(GetConfigFile());
            XElement xElement = xDocument.Root;
            XElement xElementEvents = xElement.Element("Shootouts");
            if (xElementEvents == null)
                return;

            foreach (XElement childElement in xElementEvents.Elements())
            {
                this.AddRecord(new Shootout(childElement));
            }
        }

        public List<Shootout> GetDataForDisplay(bool IsHomeTeam)
        {
            IEnumerable<Shootout> home = Program.ShootoutList.GetData().Where(p => p.IsHomeTeam == true);
            IEnumerable<Shootout> away = Program.ShootoutList.GetData().Where(p => p.IsHomeTeam == false);
            // The window is based on the longer team list, so both sides skip the same number of
            // leading rows.
            int maxCount = home.Count() > away.Count() ? home.Count() : away.Count();
            List<Shootout> lData = IsHomeTeam ? home.ToList() : away.ToList();
            int skip = 0;
            // pouze 5 nejposlednějších - pro volejbal pouze 5 posledních setů - jinak se vysouvají statistiky družstva
            List<Shootout> retVal;
            // Sport type 10 shows whole blocks of five. With 7 attempts, (7-1)/5 = 1 block is
            // skipped, showing attempts 6 and 7. With 5 attempts nothing is skipped, and an empty
            // list gives (0-1)/5 = 0 because integer division truncates toward zero.
            if (Program.TransmisionSettings.SportTypeId == 10)
            {
                int skipCount = (maxCount-1) / 5;
                retVal = lData.Skip(skipCount * 5).ToList();
            }
            else
            {
                // Other sports show a sliding window of the last five, so with 7 attempts the
                // first 2 are skipped. If the home team has 7 and the away team 6, both skip 2, so
                // the away side shows 4.
                if (maxCount > 5)
                    skip = maxCount - 5;
                retVal = lData.Skip(skip).ToList();
            }

            return retVal;
        }

    }
}
