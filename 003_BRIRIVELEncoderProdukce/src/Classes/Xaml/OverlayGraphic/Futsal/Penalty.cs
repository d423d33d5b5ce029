/*
 * Fills a futsal penalty overlay from one Penalty action. A gtzip template gets only the player's
 * name. The xaml template also gets the team logo and short name picked by IsHomeTeam, the shirt
 * number, the time and, for red cards, the card image.
 */
using System;

using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class Penalty
    {
        public static void FillOverlay(Guid layer, Classes.Action.Penalty gamePenalty)
        {
            if (Program.IsGtZipTemplate)
            {
                Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), "PlayerName.Text");
            }
            else
            {
                // Only a red card sets CardImage here; for other card types this method does not
                // write that element.
                if (gamePenalty.CardType == CardType.RedCard)
                {
                    Display.SetXamlImage(layer, Program.GraphicSettings.RedCardImage, "CardImage");
                }

                string teamLogo = gamePenalty.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
                string teamShortcut = gamePenalty.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.ShortName : Program.TransmisionSettings.AwayTeam.ShortName;

                Display.SetXamlImage(layer, teamLogo, "TeamLogo");
                Display.SetXamlText(layer, teamShortcut, "TeamShortcut");
                Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), "Name");
                Display.SetXamlText(layer, gamePenalty.Player.Number == 0 ? "" : gamePenalty.Player.Number.ToString(), "Number");
                // The escaped colon is written as a literal, so 7 minutes 5 seconds shows as 7:05.
                Display.SetXamlText(layer, gamePenalty.GetTimeTotal().ToString("m\\:ss"), "Time");
            }
        }

    }
}
