/*
 * Writes the shooter's name and number and the team logo into an already loaded goal overlay
 * layer. Program.IsGtZipTemplate and the league id decide which element names receive each value.
 * .gtzip templates are addressed by property paths such as "PlayerName.Text" or "TeamLogo.Source",
 * while .xaml templates use bare element names. This depends on Configure.DoIt having set the flag
 * and templates for the same league.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hazena
{
    public static class Goal
    {
        #region Public Methods
        public static void FillOverlay(System.Guid layer, Action.Goal gameAction)
        {
            Player shooter = gameAction.Shooter;
            Player assistent = gameAction.Assistent;
            bool isHomeTeam = gameAction.IsHomeTeam;

            // Logo and name follow the scoring side: isHomeTeam true takes the home team's values,
            // otherwise the away team's.
            string teamLogo = isHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            string team = isHomeTeam ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name;

            var teamShortName = isHomeTeam ? Program.TransmisionSettings.HomeTeam.ShortName : Program.TransmisionSettings.AwayTeam.ShortName;

            // This flag must match the template that was actually loaded into the layer, or the
            // element names below will not resolve.
            if (Program.IsGtZipTemplate)
            {
                // Inside this branch the ternaries always yield the ".Text" names. League 1347
                // writes its label to "Info" and sets no logo.
                if (Program.TransmisionSettings.SportLeagueId == 1347)
                {
                    Display.SetXamlText(layer, gameAction.Shooter.GetFullName(), (Program.IsGtZipTemplate ? $"PlayerName.Text" : "PlayerName"));
                    // A shirt number of 0 means no number, so the element keeps its template text.
                    if (gameAction.Shooter.Number != 0) Display.SetXamlText(layer, gameAction.Shooter.Number.ToString(), (Program.IsGtZipTemplate ? $"PlayerNumber.Text" : "PlayerNumber"));
                    Display.SetXamlText(layer, "GOAL", (Program.IsGtZipTemplate ? $"Info.Text" : "Info"));
                }
                
                // These are separate ifs rather than else-ifs; because the ids differ, at most one
                // runs. A .gtzip league with no matching block, such as 1383, gets no text at all.
                if (Program.TransmisionSettings.SportLeagueId == 1331)
                {
                    Display.SetXamlText(layer, gameAction.Shooter.GetFullName(), $"PlayerName.Text");
                    if (gameAction.Shooter.Number != 0) Display.SetXamlText(layer, gameAction.Shooter.Number.ToString(), $"PlayerNumber.Text");
                    Display.SetXamlText(layer, "GOAL", $"TextLine1.Text");

                    Display.SetXamlImage(layer, teamLogo, $"TeamLogo.Source");
                }

                if (Program.TransmisionSettings.SportLeagueId == 49)
                {
                    Display.SetXamlText(layer, gameAction.Shooter.GetFullName(), $"PlayerName.Text");
                    if (gameAction.Shooter.Number != 0) Display.SetXamlText(layer, gameAction.Shooter.Number.ToString(), $"PlayerNumber.Text");
                    Display.SetXamlText(layer, "GOAL", $"TextLine1.Text");

                    Display.SetXamlImage(layer, teamLogo, $"TeamLogo.Source");
                }
            }
            else
            {
                // Example: a home goal by the team "Sokol" shows "Gól    Sokol", with four spaces
                // as the separator.
                Display.SetXamlText(layer, "Gól    " + team, $"TextLine1");
                Display.SetXamlText(layer, shooter.GetFullName(), $"PlayerName");
                // Unlike the .gtzip branches, number 0 writes an empty string here, which clears
                // any previous number.
                Display.SetXamlText(layer, shooter.Number == 0 ? "" : shooter.Number.ToString(), $"PlayerNumber");

                Display.SetXamlImage(layer, teamLogo, $"TeamLogo");
            }
        }
        #endregion Public Methods
    }
}
