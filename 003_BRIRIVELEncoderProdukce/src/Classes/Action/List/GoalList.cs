/*
 * Keeps the goal records, saves them to and loads them from the Goals section of the config file,
 * and works out the score after each goal. UpdateListData walks the goals of Program.GoalList in
 * match-time order and writes a running HomeScore and AwayScore onto each goal. For this reason
 * Action leaves those two properties out of the XML in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Action.List;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action.List
{
    public class GoalList : ActionList<Goal>
    {
        public List<Goal> GetDataSorted()
        {
            // Newest first: later phase ids come first, then later clock values within a phase.
            return this.GetData().OrderByDescending(p => p.Phase.Id).ThenByDescending(p => p.GameTime).ToList();
        }

        public override XElement GetXmlData(string tagName)
        {
            XElement xElement = new XElement(tagName);
            foreach (Goal data in GetData())
            {
                XElement childElement = data.GetXmlTag();
                xElement.Add(childElement);
            }

            return xElement;
        }

        public override void UpdateListData()
        {
            int homeScore = 0;
            int awayScore = 0;
            // Goals are ordered by total match time, not by insertion order, so a goal entered
            // late still gets the score at its moment. Example: home, away, deleted home, home
            // gives 1:0, 1:1, no score, 2:1.
            foreach (var goal in Program.GoalList.GetData().OrderBy(p => p.GetTimeTotal()))
            {
                if (!goal.Deleted)
                {
                    if (goal.IsHomeTeam)
                        homeScore++;
                    else
                        awayScore++;

                    goal.HomeScore = homeScore;
                    goal.AwayScore = awayScore;
                }
                else
                {
                    goal.HomeScore = null;
                    goal.AwayScore = null;
                }
            }
        }

        public override void Save()
        {
            XDocument xDocument = XDocument.Load(GetConfigFile());
            XElement xElement = xDocument.Root;
            XElement xElementEvents = xElement.Element("Goals");
            if (xElementEvents == null)
            {
                xElementEvents = new XElement("Goals");
                xElement.Add(xElementEvents);
            }
            else
                xElementEvents.RemoveAll();
            
            // Only the children of the temporary Data element are moved into the section.
            xElementEvents.Add(GetXmlData("Data").Elements());
            xDocument.Save(GetConfigFile());
        }

        public override void Load()
        {
            XDocument xDocument = XDocument.Load(GetConfigFile());
            XElement xElement = xDocument.Root;
            XElement xElementEvents = xElement.Element("Goals"); 
            if (xElementEvents == null)
                return;

            foreach (XElement childElement in xElementEvents.Elements())
            {
                this.AddLoadedRecord(new Goal(childElement));
            }
        }
    }
}
