/*
 * Base for timed match events, such as penalties, that records when and in which phase an event
 * happened and turns this into a running match time, a display string, a row colour and an XML
 * element. The constructor stamps the current phase and clock from the global Program state.
 * ParseXmlTag overwrites these values when a record is rebuilt from XML, and GetXmlTag writes the
 * same properties back out. Most other members build on GetTimeTotal, which adds the durations of
 * all phases before the event's phase to its time within that phase, so events from different
 * phases can be compared on one scale.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action
{
    public abstract class Action<T>
    {
        public int Id { get; set; }
        /// <summary>
        /// Time on the match clock within Phase as the clock showed it; with ReverseTime this is
        /// the time remaining in the phase, not the time elapsed.
        /// </summary>
        public TimeSpan GameTime { get; set; }
        public Configuration.Phase Phase { get; set; }
        public bool IsHomeTeam { get; set; }
        public DateTime Created { get; set; }
        /// <summary>
        /// Deleted records stay in the list and in the XML; the colour and score code handle them
        /// separately.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Runs for every new instance, including ones loaded from XML, so Created, Phase and
        /// GameTime start as the current values and are replaced only when ParseXmlTag finds
        /// matching attributes.
        /// </summary>
        public Action()
        {
            Created = DateTime.Now;
            Phase = Program.ManualScore.GamePhase;
            this.GameTime = Program.GameTime.GetTime();
        }

        public Color GetBackgroundColor()
        {
            // Deleted is tested before the future check, and the blue future shade is used only
            // when penalty types are configured. All three colours use alpha 64, so the row stays
            // translucent.
            if (Deleted)
                return Color.FromArgb(64, Color.LightGray);
            else if (Program.GameSettings.AllowedPenaltyTypes.Count > 0 && this.IsFuture())
                return Color.FromArgb(64, Color.LightBlue);
            else
                return Color.FromArgb(64, Color.LightGreen);
        }

        public string GetTooltip()
        {
            return "Created: " + Created.ToString() + ", Id: " + Id.ToString() + ", Phase: " + Phase.Shortcut + ", GameTime: " + this.GameTime.ToString();
        }

        public string GetTeamShortcut()
        {
            return IsHomeTeam ? Program.TransmisionSettings.HomeTeam.GetShortName(true) : Program.TransmisionSettings.AwayTeam.GetShortName(false);
        }

        public Image GetLogo()
        {
            return IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoImage() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoImage();
        }

        public string GetTimeDisplayValue()
        {
            // Sport type 1 shows whole running minutes counted from 1; the other sports show
            // elapsed minutes and seconds.
            if (Program.TransmisionSettings.SportTypeId == 1)// Hokej
            {
                // Example with 20-minute phases: an event in phase 2 at 5:30 has a total of 25:30,
                // which is below the phase end of 40:00, so it shows 26'.
                if (this.GetTimeTotal() < this.GetPhaseEndTimeTotal()) // Nachazim se ve smeně
                    return (Math.Floor(this.GetTimeTotal().TotalMinutes) + 1).ToString() + "'";
                else
                {
                    // Past the phase end the time shows as end plus extra minutes: a total of
                    // 41:10 against an end of 40 gives 40+2'.
                    string retval = this.GetPhaseEndTimeTotal().TotalMinutes.ToString() + "+";
                    retval += (Math.Floor(this.GetTimeTotal().Subtract(GetPhaseEndTimeTotal()).TotalMinutes) + 1).ToString() + "'";
                    return retval;
                }
            }
            else // Ostatní sporty
            {
                // TotalMinutes is used, so the minutes can exceed 59: a total of 65:07 shows as
                // 65:07.
                return Math.Floor(this.GetTimeTotal().TotalMinutes).ToString() + ":" + this.GetTimeTotal().Seconds.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Converts the clock time within the phase to time since match start. Example with
        /// 20-minute phases: an event in the third phase at 3:00 gives 3:00 + 20:00 + 20:00 =
        /// 43:00.
        /// </summary>
        public System.TimeSpan GetTimeTotal()
        {
            TimeSpan GameTimeTotal;
            // With a countdown clock, elapsed time in the phase is the phase duration minus the
            // shown time, e.g. 20:00 - 14:00 = 6:00.
            if (Program.GameTime.ReverseTime)
                GameTimeTotal = Phase.Duration.Subtract(this.GameTime);
            else
                GameTimeTotal = this.GameTime;

            foreach (var phase in PhaseList.GetPhases())
            {
                if (phase.Id == this.Phase.Id)
                    return GameTimeTotal;

                GameTimeTotal = GameTimeTotal.Add(phase.Duration);
            }

            // Reached only when the event's phase id is not in PhaseList.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gives the time since match start at which the event's phase ends, which is the sum of
        /// the durations up to and including that phase. It throws for a countdown clock.
        /// </summary>
        public TimeSpan GetPhaseEndTimeTotal()
        {
            if (Program.GameTime.ReverseTime)
                throw new NotImplementedException();

            TimeSpan GameTimeTotal = new TimeSpan();

            foreach (var phase in PhaseList.GetPhases())
            {
                GameTimeTotal = GameTimeTotal.Add(phase.Duration);

                if (phase.Id == this.Phase.Id)
                    return GameTimeTotal;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// The element name must equal the runtime class name, otherwise a plain Exception is
        /// thrown.
        /// </summary>
        public void ParseXmlTag(XElement xElement)
        {
            if (xElement.Name != GetType().Name)
                throw new Exception();

            // The first pass sets the simple values, including IsHomeTeam. The second pass needs
            // IsHomeTeam to pick the team whose roster is searched.
            foreach (PropertyInfo propertyInfo in GetType().GetProperties())
            {
                //  Nastavím standardní hodnoty
                string propName = propertyInfo.Name;
                // CancelFirstPartGameTimeTotal is never read back, so it stays null after loading.
                if (propName == "CancelFirstPartGameTimeTotal") continue;
                else if (propName == "HomeScore") continue; // bude naparováno ve výpočtu GoalList
                else if (propName == "AwayScore") continue; // bude naparováno ve výpočtu GoalList
                switch (propertyInfo.PropertyType.Name)
                {
                    case "Player":
                        break;
                    case "Phase":
                        break;
                    case "Int32":
                        // Each of these cases reads .Value directly, so the attribute must be
                        // present; a missing one throws a NullReferenceException.
                        propertyInfo.SetValue(this, xElement.Attribute(propName).Value.ToInteger());
                        break;
                    case "TimeSpan":
                        propertyInfo.SetValue(this, TimeSpan.Parse(xElement.Attribute(propName).Value));
                        break;
                    case "Boolean":
                        propertyInfo.SetValue(this, Convert.ToBoolean(xElement.Attribute(propName).Value));
                        break;
                    case "DateTime":
                        propertyInfo.SetValue(this, Convert.ToDateTime(xElement.Attribute(propName).Value));
                        break;
                    case "PenaltyType":
                        // Enums are stored as their integer value under the property name plus
                        // "Id", matching what GetXmlTag writes.
                        propertyInfo.SetValue(this, (Type.PenaltyType)xElement.Attribute(propName + "Id").Value.ToInteger());
                        break;
                    case "CardType":
                        propertyInfo.SetValue(this, (Type.CardType)xElement.Attribute(propName + "Id").Value.ToInteger());
                        break;
                    default:
                        break;
                }
            }

            foreach (PropertyInfo propertyInfo in GetType().GetProperties())
            {
                string propName = propertyInfo.Name;
                switch (propertyInfo.PropertyType.Name)
                {
                    case "Player":
                        propName += "Id";
                        var team = IsHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
                        var players = team.Players;
                        // A missing PlayerId attribute leaves the property null; GetXmlTag omits
                        // the attribute when there is no player.
                        if (xElement.Attribute(propName) != null)
                        {
                            var playerId = xElement.Attribute(propName).Value.ToInteger();
                            // In sport type 1, id -1 is not looked up in the roster; a placeholder
                            // player is created instead.
                            if (playerId == -1 && Program.TransmisionSettings.SportTypeId == 1)
                            {
                                Player player = new Player()
                                {
                                    Id = -1,
                                    LastName = "Vlastní gól",
                                    PlayerType = PlayerType.Defender, // default vlastní gól
                                    IsOnBoard = true, // Vlastní gól hráč je vždy na ledě
                                };
                                propertyInfo.SetValue(this, player);
                            }
                            else
                            {
                                // Single throws if the roster has no player, or more than one
                                // player, with this id.
                                Player player = players.Where(p => p.Id == playerId).Single<Player>();
                                propertyInfo.SetValue(this, player);
                            }
                        }
                        break;
                    case "Phase":
                        propName += "Id";
                        var phases = PhaseList.GetPhases();
                        int idPhase = xElement.Attribute(propName).Value.ToInteger();
                        // The Phase attribute is required and must match exactly one phase in
                        // PhaseList.
                        Phase phase = phases.Where(p => p.Id == idPhase).Single<Phase>();
                        propertyInfo.SetValue(this, phase);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes every public property as an attribute. Player, Phase and the enum types are
        /// replaced by their ids under a name with an "Id" suffix, so ParseXmlTag can resolve them.
        /// </summary>
        public virtual XElement GetXmlTag()
        {
            string tagName = GetType().Name;
            XElement xElement = new XElement(tagName);
            foreach (PropertyInfo propertyInfo in GetType().GetProperties())
            {
                string propName = propertyInfo.Name;
                if (propName == "HomeScore") continue; // nepotřebuji do xml souboru - je přepočítávaný
                else if (propName == "AwayScore") continue; // nepotřebuji do xml souboru - je přepočítávaný
                // A null value passed to SetAttributeValue adds no attribute, so a null Player or
                // Phase is simply left out.
                object value = propertyInfo.GetValue(this);
                if (propertyInfo.PropertyType.FullName == "BRIRIVEL.Encoder.Produkce.Classes.Configuration.Player")
                {
                    if (value != null)
                    {
                        propName = propName + "Id";
                        value = ((Player)value).Id;
                    }
                }
                if (propertyInfo.PropertyType.FullName == "BRIRIVEL.Encoder.Produkce.Classes.Configuration.Phase")
                {
                    if (value != null)
                    {
                        propName = propName + "Id";
                        value = ((Phase)value).Id;
                    }
                }
                if (propertyInfo.PropertyType.Name == "TimeSpan")
                {
                    // The constant "c" format is read back by TimeSpan.Parse in ParseXmlTag.
                    if (value != null)
                        value = ((TimeSpan)value).ToString("c");
                }
                if (propertyInfo.PropertyType.Name == "PenaltyType")
                {
                    if (value != null)
                    {
                        propName = propName + "Id";
                        value = (int)value;
                    }
                }
                if (propertyInfo.PropertyType.Name == "CardType")
                {
                    if (value != null)
                    {
                        propName = propName + "Id";
                        value = (int)value;
                    }
                }
                xElement.SetAttributeValue(propName, value);
            }

            return xElement;
        }

        /// <summary>
        /// True when the event lies later on the total timeline than the current game clock, e.g. a
        /// penalty entered at 12:00 while the clock shows 10:00.
        /// </summary>
        public bool IsFuture()
        {
            return this.GetTimeTotal() > Program.GameTime.GetTimeTotal();
        }
    }
}
