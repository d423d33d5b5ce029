/*
 * Keeps the penalty records, saves them in the Penalties section of the config file, and tells
 * whether a player's current card is red or yellow-red. Card lookups use the global
 * Program.PenaltyList and the current game clock, so the answer changes when the clock moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action.List
{
    public class PenaltyList : ActionList<Penalty>
    {
        /// <summary>
        /// Adding a penalty triggers nothing extra in this list.
        /// </summary>
        public override void RecordAdded(Penalty item)
        {
        }
        public override XElement GetXmlData(string tagName)
        {
            XElement xElement = new XElement(tagName);
            foreach (Penalty data in GetData())
            {
                XElement childElement = data.GetXmlTag();
                xElement.Add(childElement);
            }

            return xElement;
        }
        public override void UpdateListData()
        {
            // Active penalties are recalculated only when the game settings enable both power play
            // and a penalty list.
            if (Program.GameSettings.HasPowerPlay && Program.GameSettings.HasPenaltyList)
                Program.PenaltyController.PrepareActivePelanties();
        }

        public override void Save()
        {
            XDocument xDocument = XDocument.Load(GetConfigFile());
            XElement xElement = xDocument.Root;
            XElement xElementEvents = xElement.Element("Penalties");
            if (xElementEvents == null)
            {
                xElementEvents = new XElement("Penalties");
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
            XElement xElementEvents = xElement.Element("Penalties");
            if (xElementEvents == null)
                return;

            foreach (XElement childElement in xElementEvents.Elements())
            {
                this.AddLoadedRecord(new Penalty(childElement));
            }
        }

        public bool HasRedCard(Player player)
        {
            // Only the latest card counts. A red card followed later by a yellow one gives false,
            // and a later penalty with no card gives None, which also gives false.
            CardType lastCard = GetLastPlayerCard(player);
            return lastCard == CardType.RedCard
                || lastCard == CardType.YellowRedCard;
        }

        private CardType GetLastPlayerCard(Player player)
        {
            TimeSpan GameTime = Program.GameTime.GetTimeTotal();
            // Only non-deleted penalties of this player up to the current clock are considered.
            // Setting the clock back before a card makes that card stop counting.
            Penalty res = Program.PenaltyList.GetData().Where(p => !p.Deleted &&
                p.Player == player &&
                p.GetTimeTotal() <= GameTime)
                .OrderByDescending(p => p.GetTimeTotal()).FirstOrDefault();
            // If the player has no penalty yet, the result is CardType.None.
            if (res == null)
                return CardType.None;

            return res.CardType;
        }

    }
}
