/*
 * Fills a substitution overlay layer from one Alternation action. IsHomeTeam picks the team's logo
 * and short name from the transmission settings. The outgoing and incoming players' names and
 * numbers are then written into the layer. Program.IsGtZipTemplate and the league id decide which
 * element names are addressed, because each template family names its elements differently.
 */
using System;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    /// <summary>
    /// Vystřídání. U vystřídání platí, že Outgoing je hráč, který šel PRYČ, Incomming je hráč, který je PŘÍCHOZÍ. 
    /// V textu nechávám názvy outgoing/incomming pro snadnější program.(změna indexů mezi obě verzemi zp)
    /// </summary>
    public static class Alternation
    {
        public static void FillOverlay(Guid layer, Classes.Action.Alternation alternation)
        {
            string teamLogo = alternation.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            string teamName = alternation.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name;
            string teamShortcut = alternation.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.ShortName : Program.TransmisionSettings.AwayTeam.ShortName;
            // Gtzip templates address a property of each element, hence the .Text and .Source
            // suffixes; the xaml templates in the else branch take bare element names.
            if (Program.IsGtZipTemplate)
            {
                // League ids 1352 and 1357 share one gtzip layout with named outgoing and incoming
                // fields plus the team short name. Every other gtzip template gets the two players
                // as slots 1 and 2, with slot 1 the outgoing one.
                if (Program.TransmisionSettings.SportLeagueId == 1352 || Program.TransmisionSettings.SportLeagueId == 1357)
                {
                    // pro typ graficky 1352A repre
                    Display.SetXamlText(layer, teamShortcut, "TeamShortcut.Text");
                    Display.SetXamlText(layer, alternation.Outgoing.GetFullName(), "OutgoingName.Text");
                    // A shirt number of 0 is written as an empty string, so a player without a
                    // number shows no digit instead of 0.
                    Display.SetXamlText(layer, alternation.Outgoing.Number == 0 ? "" : alternation.Outgoing.Number.ToString(), "OutgoingNumber.Text");
                    Display.SetXamlText(layer, alternation.Incoming.GetFullName(), "IncomingName.Text");
                    Display.SetXamlText(layer, alternation.Incoming.Number == 0 ? "" : alternation.Incoming.Number.ToString(), "IncomingNumber.Text");
                    Display.SetXamlImage(layer, teamLogo, "TeamLogo.Source");
                }
                else
                {
                    Display.SetXamlText(layer, alternation.Outgoing.GetFullName(), "PlayerName1.Text");
                    Display.SetXamlText(layer, alternation.Outgoing.Number == 0 ? "" : alternation.Outgoing.Number.ToString(), "PlayerNumber1.Text");
                    Display.SetXamlText(layer, alternation.Incoming.GetFullName(), "PlayerName2.Text");
                    Display.SetXamlText(layer, alternation.Incoming.Number == 0 ? "" : alternation.Incoming.Number.ToString(), "PlayerNumber2.Text");
                    Display.SetXamlImage(layer, teamLogo, "TeamLogo.Source");
                }
            }
            else
            {
                Display.SetXamlText(layer, teamShortcut, "TeamShortcut");
                Display.SetXamlText(layer, alternation.Outgoing.GetFullName(), "OutgoingName");
                Display.SetXamlText(layer, alternation.Outgoing.Number == 0 ? "" : alternation.Outgoing.Number.ToString(), "OutgoingNumber");
                Display.SetXamlText(layer, alternation.Incoming.GetFullName(), "IncomingName");
                Display.SetXamlText(layer, alternation.Incoming.Number == 0 ? "" : alternation.Incoming.Number.ToString(), "IncomingNumber");
                // Only the xaml template shows the time. Each plus sign is replaced by its
                // percent-escape, so a value such as 45+2 is sent as 45%2B2.
                Display.SetXamlText(layer, alternation.GetTimeDisplayValue().Replace("+", "%2B"), "Time");
                Display.SetXamlImage(layer, teamLogo, "TeamLogo");
            }
        }
    }
}
