/*
 * Fills the Hokej penalty title overlay. It writes the logo of the penalized team, the player's
 * name and number, and a title text chosen by the penalty type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej {
    public static class Penalty {
        public static void FillOverlay(Guid layer, Action.Penalty gamePenalty) {
            // The player's name and number are read straight from this object, so the penalty is
            // expected to carry a player.
            Configuration.Player p = gamePenalty.Player;
            string image = gamePenalty.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            Display.SetXamlImage(layer, image, "TeamLogo");
            Display.SetXamlText(layer, p.GetFullName(), "PlayerName");
            // A player number of 0 is shown as an empty field.
            Display.SetXamlText(layer, p.Number == 0 ? "" : p.Number.ToString(), "PlayerNumber");
            // A penalty type with no case below leaves the Title text as it was.
            switch (gamePenalty.PenaltyType) {
                case Action.Type.PenaltyType.Penalty2:
                    Display.SetXamlText(layer, "SUSPENSION 2 min", "Title");
                    break;

                case Action.Type.PenaltyType.Penalty22:
                    Display.SetXamlText(layer, "SUSPENSION 2 %2B 2 min", "Title");
                    break;

                case Action.Type.PenaltyType.Penalty5:
                    Display.SetXamlText(layer, "SUSPENSION 5 min", "Title");
                    break;

                case Action.Type.PenaltyType.Penalty10:
                    Display.SetXamlText(layer, "SUSPENSION 10 min", "Title");
                    break;
            }
        }
    }
}
