/*
 * Writes the start-of-broadcast overlay into a layer's named XAML fields, reading team names,
 * logos, scores, hashtag, venue and league data from Program.TransmisionSettings,
 * Program.ManualScore and Program.GraphicSettings. The outer split is on Program.IsGtZipTemplate.
 * When it is true, a layout is picked by SportLeagueId and the fields are named by dotted property
 * paths. When it is false, the code sets a background, a heading and a cleared break time, then
 * fills names, the league line and logos under bare element names. Only the text and image setters
 * on Display are called, and no import state is consulted.
 */
using System;
using BRIRIVEL.Encoder.Produkce.Classes.Settings;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    static public class GameStart
    {

        /// <summary>
        /// League 121 gets a heading, joined team names, today's date, the hashtag and the venue.
        /// Leagues 4 and 5 get scores and names. Any other league falls through to the generic
        /// layout with one- or two-line names.
        /// </summary>
        public static void FillOverlay(Guid layer)
        {
            var title = "Začátek přenosu";

            if (Program.IsGtZipTemplate)
            {
                if (Program.TransmisionSettings.SportLeagueId == 121)
                {
                    Display.SetXamlText(layer, title, "Title.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine + " " + Program.TransmisionSettings.HomeTeam.NameSecondLine, "TeamHome.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine + " " + Program.TransmisionSettings.AwayTeam.NameSecondLine, "TeamAway.Text");
                    // Today's local date, formatted with the current culture's short date pattern.
                    Display.SetXamlText(layer, DateTime.Now.Date.ToShortDateString(), "Date.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.Hashtag, "Hashtag.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.CityVenue, "CityVenue.Text");

                }
            else if (Program.TransmisionSettings.SportLeagueId == 4)
            {
                // The scores come from Program.ManualScore even at the start of the broadcast, so
                // it shows whatever values that object holds when this runs.
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");

                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway.Text");
            }
            else if (Program.TransmisionSettings.SportLeagueId == 5)
            {
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");
                // Each name joins the first and second line with a space and upper-cases the
                // result using the current culture. An empty second line leaves a trailing space.
                Display.SetXamlText(layer, (Program.TransmisionSettings.HomeTeam.NameFirstLine + " " + Program.TransmisionSettings.HomeTeam.NameSecondLine).ToUpper(), "TeamHome.Text");
                Display.SetXamlText(layer, (Program.TransmisionSettings.AwayTeam.NameFirstLine + " " + Program.TransmisionSettings.AwayTeam.NameSecondLine).ToUpper(), "TeamAway.Text");
                Display.SetXamlText(layer, title.ToUpper(), "Info.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "LogoHome.Source" : "LogoTeamHome");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "LogoAway.Source" : "LogoTeamAway");
            }
            else
            {
                Display.SetXamlText(layer, title, "title.Text");
                // Round 0 drops the prefix, so Round 3 with LeagueName "L" gives "3. kolo L",
                // while Round 0 gives "L".
                string league = (Program.TransmisionSettings.Round == 0 ? "" : Program.TransmisionSettings.Round.ToString() + ". kolo ") + Program.TransmisionSettings.LeagueName;
                Display.SetXamlText(layer, league, "match.Text");
                // The single-line or two-line name fields are chosen by whether the second line is
                // empty, and only the chosen fields are written.
                if (string.IsNullOrEmpty(Program.TransmisionSettings.HomeTeam.NameSecondLine))
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine, "1lineH.Text");
                }
                else
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine, "2line1H.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameSecondLine, "2line2H.Text");
                }
                if (string.IsNullOrEmpty(Program.TransmisionSettings.AwayTeam.NameSecondLine))
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine, "1lineA.Text");
                }
                else
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine, "2line1A.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameSecondLine, "2line2A.Text");
                }
                // Clears the countdown field.
                Display.SetXamlText(layer, "", "CountDown.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "logoH.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "logoA.Source");
            }
        }
                else
        {
            // The Background element is only written when a break background image is set;
            // otherwise this call is skipped.
            if (Program.GraphicSettings.BreakBackgroundImage != null)
                Display.SetXamlImage(layer, Program.GraphicSettings.BreakBackgroundImage, "Background");

            Display.SetXamlText(layer, title, "BreakType");
            // Clears the break time field.
            Display.SetXamlText(layer, "", "GameBreakTime");

            // The switch has only a default case, so every league id takes the same path.
            switch (Program.TransmisionSettings.SportLeagueId)
            {
                    default:
                        Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoTeamHome");
                        Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoTeamAway");
                        if (string.IsNullOrEmpty(Program.TransmisionSettings.HomeTeam.NameSecondLine))
                        {
                            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine, "HomeNameSingle");
                        }
                        else
                        {
                            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine, "HomeName1");
                            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameSecondLine, "HomeName2");
                        }
                        if (string.IsNullOrEmpty(Program.TransmisionSettings.AwayTeam.NameSecondLine))
                        {
                            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine, "AwayNameSingle");
                        }
                        else
                        {
                            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine, "AwayName1");
                            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameSecondLine, "AwayName2");
                        }

                        // Same round-prefix rule as the league line on the template path.
                        string league = (Program.TransmisionSettings.Round == 0 ? "" : Program.TransmisionSettings.Round.ToString() + ". kolo ") + Program.TransmisionSettings.LeagueName;
                        Display.SetXamlText(layer, league, "Competition");

                        // These calls come after the logo calls at the start of the case, so they
                        // decide the final values of both logo fields.
                        Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoTeamHome");
                        Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoTeamAway");
                    
                    break;
            }
        }
    }
    }
}
