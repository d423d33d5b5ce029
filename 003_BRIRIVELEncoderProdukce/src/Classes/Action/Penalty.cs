/*
 * Models one penalty or card against a player and derives its state from the game clock: its start
 * (the base class total time), its length, its end and the time remaining. Display helpers turn
 * this into short codes, Czech status text, English graphics text and a row colour. The state
 * checks compare Program.GameTime's total time with GetTimeTotal and GetPenaltyEndTime, so they
 * change as the clock moves. Canceled and Deleted take priority over the time-based state.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action
{
    public class Penalty : Action<Penalty>
    {
        public Player Player { get; set; }
        public PenaltyType PenaltyType { get; set; }
        public CardType CardType { get; set; }
        public bool Canceled { get; set; }
        /// <summary>
        /// Total match time at which the first part of a 2+2 penalty ended early;
        /// GetPenaltyDuration uses it to shorten the penalty.
        /// </summary>
        public TimeSpan? CancelFirstPartGameTimeTotal { get; set; }

        public Penalty()
            : base()
        {
        }

        /// <summary>
        /// The base constructor first stamps the current phase and clock, and then ParseXmlTag
        /// overwrites them from the element.
        /// </summary>
        public Penalty(XElement element)
            : base()
        {
            ParseXmlTag(element);
        }

        public string GetPenaltyAndCardEnglishText()
        {
            string text = GetPenaltyTextForGraphics().ToUpper();
            string cardText = "";
            // A yellow-red card or no card adds no card text.
            switch (this.CardType)
            {
                case CardType.RedCard:
                    cardText = "RED CARD";
                    break;
                case CardType.YellowCard:
                    cardText = "YELLOW CARD";
                    break;
                case CardType.BlueCard:
                    cardText = "BLUE CARD";
                    break;
            }

            // The comma is inserted only when both parts are present, giving e.g. "2 MIN, RED
            // CARD", "RED CARD" or "5 MIN".
            if (text != "" && cardText != "")
                return text + ", " + cardText;

            return text + cardText;
        }

        public string GetPenaltyTextForGraphics()
        {
            switch (this.PenaltyType)
            {
                case Type.PenaltyType.Penalty2:
                    return "2 min";
                case Type.PenaltyType.Penalty22:
                    // The plus is sent in percent-encoded form. Because of this, ToUpper in the
                    // English text gives "2%2B2 MIN".
                    return "2+2 min".Replace("+", "%2B");
                case Type.PenaltyType.Penalty5:
                    return "5 min";
                case Type.PenaltyType.Penalty10:
                    return "10 min";
                case Type.PenaltyType.PenaltyNone:
                    return "";
                default:
                    // Any other penalty type throws instead of returning text.
                    throw new NotImplementedException();
            }
        }

        public string GetPenaltyLongDesctiption()
        {
            string retVal = "";
            if (Program.GameSettings.AllowedPenaltyTypes.Count > 0) // je zadané i tresty, které standardně nejsou hráčům v soutěži uděleny (pínq - vystrčení, odepsaný time out, napomenutí)
            {
                switch (this.PenaltyType)
                {
                    case Type.PenaltyType.Penalty2:
                        retVal += "2 min";
                        break;
                    case Type.PenaltyType.Penalty22:
                        retVal += "2+2 min";
                        break;
                    case Type.PenaltyType.Penalty5:
                        retVal += "5 min";
                        break;
                    case Type.PenaltyType.Penalty10:
                        retVal += "10 min";
                        break;
                    case Type.PenaltyType.PenaltyNone:
                        retVal += "nic";
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            // Example with both lists configured: "5 min, Karta: červená"; with only cards
            // configured: "Karta: žádná".
            if (Program.GameSettings.AllowedCardTypes.Count > 0)
            {
                if (retVal != "")
                    retVal += ", ";
                retVal += "Karta: ";
                switch (this.CardType)
                {
                    case Type.CardType.BlueCard:
                        retVal += "modrá";
                        break;
                    case Type.CardType.RedCard:
                        retVal += "červená";
                        break;
                    case Type.CardType.YellowCard:
                        retVal += "žlutá";
                        break;
                    case Type.CardType.YellowRedCard:
                        retVal += "žlutá červená";
                        break;
                    case Type.CardType.None:
                        retVal += "žádná";
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            return retVal;
        }

        public string GetPenaltyState()
        {
            // The order of checks matters: a deleted or goal-cancelled penalty reports that state
            // even while its time is still running.
            if (Deleted)
                return "Smazano";
            else if (this.Canceled)
                return "Zruseno golem";
            else if (Program.GameTime.GetTimeTotal() < this.GetTimeTotal())
                return "Nenastal";
            else if (Program.GameTime.GetTimeTotal() > this.GetPenaltyEndTime())
                return "Ukoncen";
            else
                return "Trvani: " + this.GetPenaltyRemainingTime().ToString("mm\\:ss");
        }

        public bool IsFinished()
        {
            // The test is strictly after the end, so at exactly the end time the penalty still
            // counts as running and shows 00:00.
            return Program.GameTime.GetTimeTotal() > this.GetPenaltyEndTime();
        }

        public bool IsHistory()
        {
            // Same test as IsFinished; used for the row colour.
            return Program.GameTime.GetTimeTotal() > this.GetPenaltyEndTime();
        }

        public bool IsCanceledByGoal()
        {
            return this.Canceled == true;
        }

        /// <summary>
        /// Hides the base method with new, so a call through an Action&lt;Penalty&gt; reference
        /// gets the base colours instead. Finished is checked before cancelled, so a cancelled
        /// penalty past its end is yellow.
        /// </summary>
        public new System.Drawing.Color GetBackgroundColor()
        {
            if (!Deleted && Program.GameSettings.AllowedPenaltyTypes.Count > 0)
            {
                if (this.IsHistory())
                    return System.Drawing.Color.FromArgb(64, System.Drawing.Color.LightYellow);
                else if (this.IsCanceledByGoal())
                    return System.Drawing.Color.FromArgb(64, System.Drawing.Color.LightPink);
                else
                    return System.Drawing.Color.FromArgb(64, System.Drawing.Color.LightGreen);
            }
            else
                return base.GetBackgroundColor();
        }

        /// <summary>
        /// Each type has a fixed length. Types without a case, including no penalty, last zero.
        /// </summary>
        public TimeSpan GetPenaltyDuration()
        {
            switch (this.PenaltyType)
            {
                case Type.PenaltyType.Penalty2:
                    return TimeSpan.FromMinutes(2);
                case Type.PenaltyType.Penalty22:
                    if (this.CancelFirstPartGameTimeTotal != null)
                    {
                        // Example: a 2+2 starting at total 10:00 whose first part ended at 11:30
                        // lasts 2:00 + 1:30 = 3:30 and ends at 13:30.
                        TimeSpan restDuration = this.CancelFirstPartGameTimeTotal.Value.Subtract(this.GetTimeTotal());
                        return TimeSpan.FromMinutes(2).Add(restDuration);
                    }
                    else
                        return TimeSpan.FromMinutes(4);
                case Type.PenaltyType.Penalty5:
                    return TimeSpan.FromMinutes(5);
                case Type.PenaltyType.Penalty10:
                    return TimeSpan.FromMinutes(10);
                default:
                    return new TimeSpan(0);
            }
        }

        public TimeSpan GetPenaltyRemainingTime()
        {
            // GetPenaltyState and GetPenaltyDisplayTime format this only after ruling out future
            // and finished penalties. At that point it lies between zero and the full duration.
            return this.GetPenaltyEndTime().Subtract(Program.GameTime.GetTimeTotal());
        }

        public TimeSpan GetPenaltyEndTime()
        {
            return this.GetTimeTotal().Add(this.GetPenaltyDuration());
        }

        public string GetPenaltyDisplayTime()
        {
            // Checks run in priority order: deleted, no penalty, not yet started, finished,
            // cancelled by goal, and otherwise the remaining time as mm:ss. As a result, a
            // goal-cancelled penalty past its end shows KON.
            if (Deleted)
                return "DEL";
            if (PenaltyType == PenaltyType.PenaltyNone)
                return "";
            if (this.IsFuture())
                return "BUDE";
            if (this.IsFinished())
                return "KON";
            if (this.IsCanceledByGoal())
                return "ZG";
            return this.GetPenaltyRemainingTime().ToString("mm\\:ss");
        }
    }
}
