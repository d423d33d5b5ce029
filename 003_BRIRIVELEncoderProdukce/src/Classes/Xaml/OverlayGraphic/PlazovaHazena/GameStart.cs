/*
 * Fills the PlazovaHazena start overlay with both team names and logos, with no score. The fields
 * are written only for gtzip templates, using their "Element.Property" target names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.PlazovaHazena {
    public static class GameStart {
        public static void FillOverlay(Guid layer) {
            if (Program.IsGtZipTemplate) {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name,
                    "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name,
                    "TeamAway.Text");

                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(),
                    "FlagHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                    "FlagAway.Source");
            }
        }
    }
}
