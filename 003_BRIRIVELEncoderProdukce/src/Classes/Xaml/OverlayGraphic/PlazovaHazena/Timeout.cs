/*
 * Fills the PlazovaHazena timeout overlay with the name and logo of one team, chosen by
 * isHomeTeam. Unlike the other overlays in this folder, it does not check IsGtZipTemplate before
 * using the ".Text" and ".Source" target names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.PlazovaHazena {
    public static class Timeout {
        //Vyplnim hodnoty na grafice
        public static void FillOverlay(Guid layer, bool isHomeTeam) {
            Display.SetXamlText(layer,
                (isHomeTeam ? Program.TransmisionSettings.HomeTeam.Name :
                Program.TransmisionSettings.AwayTeam.Name),
                "TeamName.Text");

            Display.SetXamlImage(layer,
                isHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath()
                : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                "Flag.Source");
        }

    }
}
