/*
 * Fills a basketball starting line-up overlay for one team on a display layer. FillOverlay picks
 * one of six private fillers from two choices. The first is the template kind: a GtZip template
 * with animated graphics allowed, or plain XAML. The second is the data source: MelbeVio import,
 * Altavel web stats, or the players stored in the transmission settings. Each filler walks that
 * team's starters in list order, numbering slots from 1 and writing names and shirt numbers
 * through Display.SetXamlText. The two template kinds use different field names, so a filler only
 * suits its own layout.
 */
using MelbeVio;
using MelbeVio.Team;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    static public class StartLineUp
    {
        /// <summary>
        /// Each branch returns, so exactly one filler runs per call. The team name is written
        /// before the filler runs and stays on the layer even if the filler later finds no data.
        /// </summary>
        public static void FillOverlay(Guid layer, bool isHomeTeam)
        {
            if (Program.IsGtZipTemplate && Program.IsAnimatedGraphicsAllowed)
            {
                string teamName = isHomeTeam ? Program.TransmisionSettings.HomeTeam.GetNameFromTwoLines() : Program.TransmisionSettings.AwayTeam.GetNameFromTwoLines();
                Display.SetXamlText(layer, teamName, "TeamName.Text");

                // Import sources are checked in a fixed order: MelbeVio first, then Altavel web.
                // If neither is active, the players entered in the transmission settings are used.
                if (Program.ImportController.IsImportBasketbalMelbeVio())
                {
                    FillGtZipWithMelbeVioData(layer, isHomeTeam);
                    return;
                }
                else if (Program.ImportController.IsImportBasketbalAltavelWeb())
                {
                    FillGtZipWithAltavelWebData(layer, isHomeTeam);
                    return;
                }
                else
                {
                    FillGtZipWithEncoderData(layer, isHomeTeam);
                    return;
                }
            }
            else 
            {
                if (Program.ImportController.IsImportBasketbalMelbeVio())
                {
                    FillXamlWithMelbeVioData(layer, isHomeTeam);
                    return;
                }
                else if (Program.ImportController.IsImportBasketbalAltavelWeb())
                {
                    FillXamlWithAltavelWebData(layer, isHomeTeam);
                    return;
                }
                else
                {
                    FillXamlWithEncoderData(layer, isHomeTeam);
                    return;
                }
            }
        }

        /// <summary>
        /// Player data comes from the transmission settings, and the player's StartingGrid flag
        /// marks a starter.
        /// </summary>
        private static void FillGtZipWithEncoderData(Guid layer, bool homeTeam)
        {
            var team = homeTeam ? Program.TransmisionSettings.HomeTeam.Players : Program.TransmisionSettings.AwayTeam.Players;

            var i = 0;

            foreach (Configuration.Player p in team.FindAll(p => p.StartingGrid))
            {
                i++;

                // League id 121 uses a layout with separate first-name, last-name and number
                // fields per slot ("p1FirstName.Text", and so on). All other leagues get one
                // combined name field per slot ("player1.Text") and no number.
                if (Program.TransmisionSettings.SportLeagueId == 121)
                {
                    Display.SetXamlText(layer, p.FirstName.ToUpper(), "p" + i + "FirstName.Text");
                    Display.SetXamlText(layer, p.LastName.ToUpper(), "p" + i + "LastName.Text");
                    Display.SetXamlText(layer, p.Number.ToString(), "p" + i + "Number.Text");
                }
                else
                {

                    // An empty first name gives just the last name. Otherwise the first initial is
                    // appended, so last name "Doe" and first name "Ann" becomes "Doe A.", and then
                    // "DOE A." after ToUpper.
                    var name = p.LastName + (p.FirstName == "" ? "" : " " + p.FirstName.Substring(0, 1) + ".");

                    Display.SetXamlText(layer, name.ToUpper(), "player" + i + ".Text");
                }

                // The check runs after the slot is written, so the loop stops once a sixth starter
                // has been written: at most six slots are filled.
                if (i > 5)
                {
                    break;
                }
            }

            // Clears the slots above the last one filled, up to slot 5, so names from a previous
            // line-up don't linger. With 3 starters, slots 4 and 5 are blanked. With 5 or more
            // starters, nothing is cleared.
            for (var j = i + 1; j < 6; j++)
            {
                if (Program.TransmisionSettings.SportLeagueId == 121)
                {
                    Display.SetXamlText(layer, "", "p" + j + "FirstName.Text");
                    Display.SetXamlText(layer, "", "p" + j + "LastName.Text");
                    Display.SetXamlText(layer, "", "p" + j + "Number.Text");
                }
                else
                    Display.SetXamlText(layer, "", "player" + j + ".Text");
            }
        }

        /// <summary>
        /// Uses the most recent Altavel web stats row. A starter is a player whose Starter value
        /// equals 1.
        /// </summary>
        private static void FillGtZipWithAltavelWebData(Guid layer, bool homeTeam)
        {
            Core.Entities.AltavelLiveStat.DataRow data = Program.ImportController.GetLastAltavelWebStatsData();
            // When no web data is available, a message box is shown and no player field is
            // touched.
            if (data == null)
            {
                MessageBox.Show("Nepodarilo se nahrat data z webu");
                return;
            }
            List<Core.Entities.AltavelLiveStat.Player> team = homeTeam ? data.Home.Players : data.Away.Players;

            int i = 0;

            foreach (Core.Entities.AltavelLiveStat.Player p in team.Where(p => p.Starter == 1))
            {
                i++;

                if (Program.TransmisionSettings.SportLeagueId == 121)
                {
                    Display.SetXamlText(layer, p.FirstName.ToUpper(), "p" + i + "FirstName.Text");
                    Display.SetXamlText(layer, p.LastName.ToUpper(), "p" + i + "LastName.Text");
                    Display.SetXamlText(layer, p.ShirtNumber.ToString(), "p" + i + "Number.Text");
                }

                else
                {
                    // Unlike the encoder-data variant, this always appends a space and the first
                    // initial, with no check for an empty first name.
                    var name = p.LastName + " " + p.FirstName.Substring(0, 1) + ".";

                    Display.SetXamlText(layer, name.ToUpper(), "player"+i+".Text");
                }

                if (i > 5)
                {
                    break;
                }
            }

            for (var j = i + 1; j < 6; j++)
            {
                if (Program.TransmisionSettings.SportLeagueId == 121)
                {
                    Display.SetXamlText(layer, "", "p" + j + "FirstName.Text");
                    Display.SetXamlText(layer, "", "p" + j + "LastName.Text");
                    Display.SetXamlText(layer, "", "p" + j + "Number.Text");
                }
                else
                    Display.SetXamlText(layer, "", "player" + j + ".Text");
            }
        }

        /// <summary>
        /// Reads team data already loaded by the MelbeVio reader. Team1 is used as the home side
        /// and Team2 as the away side.
        /// </summary>
        private static void FillGtZipWithMelbeVioData(Guid layer, bool homeTeam)
        {
            TeamData data = MelbeVio.Reader.TeamData;

            // If the reader has not loaded team data yet, a message box is shown and the method
            // returns without writing player fields.
            if (data == null)
            {
                MessageBox.Show("Problem - nemam nactena data tymu");
                return;
            }

            MelbeVio.Team.Team t = homeTeam ? data.GetTeam1() : data.GetTeam2();

            List<Person> players = t.Players;
            Person coach = t.Coach;

            var i = 0;

            // Starters are the persons whose starter flag is set. Slot filling, the league-121
            // layout and blanking follow the same rules as the encoder-data GtZip filler.
            foreach (var p in players.Where(p => p.starter))
            {
                i++;

                if (Program.TransmisionSettings.SportLeagueId == 121)
                {
                    Display.SetXamlText(layer, p.firstName.ToUpper(), "p" + i + "FirstName.Text");
                    Display.SetXamlText(layer, p.familyName.ToUpper(), "p" + i + "LastName.Text");
                    Display.SetXamlText(layer, p.shirtNumber.ToString(), "p" + i + "Number.Text");
                }
                else
                {
                    var name = p.familyName + " " + p.firstName.Substring(0, 1) + ".";

                    Display.SetXamlText(layer, name.ToUpper(), "player" + i + ".Text");
                }


                if (i > 5)
                {
                    break;
                }
            }

            for (var j = i + 1; j < 6; j++)
            {
                if (Program.TransmisionSettings.SportLeagueId == 121)
                {
                    Display.SetXamlText(layer, "", "p" + j + "FirstName.Text");
                    Display.SetXamlText(layer, "", "p" + j + "LastName.Text");
                    Display.SetXamlText(layer, "", "p" + j + "Number.Text");
                }
                else
                    Display.SetXamlText(layer, "", "player" + j + ".Text");
            }
        }

        /// <summary>
        /// Plain XAML variant for Altavel web data. Field names have no ".Text" suffix ("TeamName",
        /// "Player1", "PlayerNumber1"), and unused slots are not blanked.
        /// </summary>
        private static void FillXamlWithAltavelWebData(Guid layer, bool homeTeam)
        {
            Core.Entities.AltavelLiveStat.DataRow data = Program.ImportController.GetLastAltavelWebStatsData();
            if (data == null)
            {
                MessageBox.Show("Nepodarilo se nahrat data z webu");
                return;
            }

            // The displayed team name comes from the transmission settings, not from the web data,
            // and is only set once the web data has been found.
            Display.SetXamlText(layer, homeTeam ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name, "TeamName");

            List<Core.Entities.AltavelLiveStat.Player> team = homeTeam ? data.Home.Players : data.Away.Players;

            int i = 0;

            foreach (Core.Entities.AltavelLiveStat.Player p in team.Where(p => p.Starter == 1))
            {
                i++;

                var name = p.LastName + " " + p.FirstName.Substring(0, 1) + ".";

                Display.SetXamlText(layer, name.ToUpper(), "Player" + i);
                // A shirt number of 0 is not written, so that slot's number field keeps its
                // previous content.
                if (p.ShirtNumber != 0)
                    Display.SetXamlText(layer, p.ShirtNumber.ToString(), "PlayerNumber" + i);

                if (i > 5)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Plain XAML variant for MelbeVio data. Unlike the other two XAML fillers, it does not set
        /// the team name.
        /// </summary>
        private static void FillXamlWithMelbeVioData(Guid layer, bool homeTeam)
        {
            TeamData data = MelbeVio.Reader.TeamData;

            if (data == null)
            {
                MessageBox.Show("Problem - nemam nactena data tymu");
                return;
            }

            MelbeVio.Team.Team t = homeTeam ? data.GetTeam1() : data.GetTeam2();

            List<Person> players = t.Players;
            Person coach = t.Coach;

            var i = 0;

            foreach (var p in players.Where(p => p.starter))
            {
                i++;

                var name = p.familyName + " " + p.firstName.Substring(0, 1) + ".";

                Display.SetXamlText(layer, name.ToUpper(), "Player" + i);
                if (p.shirtNumber != 0)
                    Display.SetXamlText(layer, p.shirtNumber.ToString(), "PlayerNumber" + i);

                if (i > 5)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Plain XAML variant for settings data. It writes the team name, then up to six starters
        /// into "PlayerN" and "PlayerNumberN" fields.
        /// </summary>
        private static void FillXamlWithEncoderData(Guid layer, bool homeTeam)
        {

            Display.SetXamlText(layer, homeTeam ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name, "TeamName");

            var team = homeTeam ? Program.TransmisionSettings.HomeTeam.Players : Program.TransmisionSettings.AwayTeam.Players;

            var i = 0;

            foreach (Configuration.Player p in team.FindAll(p => p.StartingGrid))
            {
                i++;

                // Formats names like the GtZip encoder variant: the last name alone when the first
                // name is empty, otherwise the last name plus the first initial.
                var name = p.LastName + (p.FirstName == "" ? "" : " " + p.FirstName.Substring(0, 1) + ".");

                Display.SetXamlText(layer, name.ToUpper(), "Player" + i);

                // A zero number is skipped rather than shown as "0", so that slot's number field
                // keeps whatever it held before.
                if(p.Number != 0)
                    Display.SetXamlText(layer, p.Number.ToString(), "PlayerNumber" + i);

                if (i > 5)
                {
                    break;
                }
            }
        }
    }
}
