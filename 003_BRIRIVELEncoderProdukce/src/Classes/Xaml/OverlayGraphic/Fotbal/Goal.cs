/*
 * Fills a goal overlay on a display layer with the scoring team's logo and short name or name,
 * plus the player's name and number, taken from the shared transmission settings and either a
 * shootout or a goal action. Each overload picks home or away team data from the action's home
 * flag. It then writes through Display, either to elements with ".Text"/".Source" property paths
 * when the template is a GT zip, or to plain field names otherwise. The shootout overload shows a
 * fixed "PEN" time and the given shootout score; the goal overload shows the action's time and the
 * manually kept score.
 */
using System;
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    public static class Goal
    {
        /// <summary>
        /// Handles a scored shootout attempt; shootoutScore is written as given into the Score
        /// field, and only on the non-GT-zip path.
        /// </summary>
        public static void FillOverlay(Guid layer, Action.Shootout shootOut, string shootoutScore)
        {
            var player = shootOut.Executor;
            var isHome = shootOut.IsHomeTeam;
            var logo = isHome ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            var teamName = isHome ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name;
            var teamShort = isHome ? Program.TransmisionSettings.HomeTeam.ShortName : Program.TransmisionSettings.AwayTeam.ShortName;

            if (Program.IsGtZipTemplate)
            {
                Display.SetXamlImage(layer, logo, "Flag.Source");
                Display.SetXamlText(layer, player.GetFullName(), "PlayerName.Text");
                // A number of 0 means the player has none. This path then leaves PlayerNumber
                // untouched rather than blanking it, while the other path writes an empty string.
                if (player.Number != 0)
                    Display.SetXamlText(layer, player.Number.ToString(), "PlayerNumber.Text");
                Display.SetXamlText(layer, "Střelec branky", "Info.Text");
            }
            else
            {
                Display.SetXamlText(layer, teamShort, "TeamShortcut");
                Display.SetXamlText(layer, player.GetFullName(), "PlayerName");
                Display.SetXamlText(layer, player.Number == 0 ? "" : player.Number.ToString(), "PlayerNumber");
                Display.SetXamlText(layer, "PEN", "Time");
                Display.SetXamlText(layer, shootoutScore, "Score");
                Display.SetXamlImage(layer, logo, "TeamLogo");
            }
        }

        public static void FillOverlay(Guid layer, Action.Goal gameAction)
        {
            var shooter = gameAction.Shooter;
            var assistent = gameAction.Assistent;
            var isHome = gameAction.IsHomeTeam;
            var logo = isHome ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            var teamName = isHome ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name;
            var teamShort = isHome ? Program.TransmisionSettings.HomeTeam.ShortName : Program.TransmisionSettings.AwayTeam.ShortName;

            if (Program.IsGtZipTemplate)
            {
                // These two league ids reuse the flag-style layout of the shootout overlay. Every
                // other league gets the team-logo layout with a "gól" line carrying the full team
                // name.
                if (Program.TransmisionSettings.SportLeagueId == 1352 || Program.TransmisionSettings.SportLeagueId == 1357)
                {
                    Display.SetXamlImage(layer, logo, "Flag.Source");
                    Display.SetXamlText(layer, shooter.GetFullName(), "PlayerName.Text");
                    if (shooter.Number != 0)
                        Display.SetXamlText(layer, shooter.Number.ToString(), "PlayerNumber.Text");
                    Display.SetXamlText(layer, "Střelec branky", "Info.Text");
                }
                else
                {
                    Display.SetXamlImage(layer, logo, "TeamLogo.Source");
                    Display.SetXamlText(layer, "gól    " + teamName, "TextLine1.Text");
                    Display.SetXamlText(layer, shooter.GetFullName(), "PlayerName.Text");
                    Display.SetXamlText(layer, shooter.Number == 0 ? "" : shooter.Number.ToString(), "PlayerNumber.Text");
                }
            }
            else
            {
                Display.SetXamlText(layer, teamShort, "TeamShortcut");
                Display.SetXamlText(layer, shooter.GetFullName(), "PlayerName");
                Display.SetXamlText(layer, shooter.Number == 0 ? "" : shooter.Number.ToString(), "PlayerNumber");
                // Plus signs in the time are percent-encoded, so "90+2" becomes "90%2B2".
                Display.SetXamlText(layer, gameAction.GetTimeDisplayValue().Replace("+", "%2B"), "Time");

                // The score comes from Program.ManualScore, not from the action; home 2 and away 1
                // gives "2:1".
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString() + ":" + Program.ManualScore.Away.ToString(), "Score");

                Display.SetXamlImage(layer, logo, "TeamLogo");
            }
        }
    }
}
