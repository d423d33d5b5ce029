/*
 * Fills the PlazovaHazena break overlay with both team names, the current manual score and both
 * logos. The targets use the "Element.Property" names of gtzip packages, and nothing is written
 * unless IsGtZipTemplate is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.PlazovaHazena {
    public static class GameBreak {
        /// <summary>
        /// Vyplni hodnoty na grafice
        /// </summary>
        /// <param name="layer"></param>
        public static void FillOverlay(Guid layer) {
            // The ".Text" and ".Source" suffixes address a property of a named element inside the
            // package, which is why this block runs only for the gtzip format.
            if (Program.IsGtZipTemplate) {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name,
                    "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name,
                    "TeamAway.Text");

                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(),
                    "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(),
                    "ScoreAway.Text");

                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(),
                    "FlagHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(),
                    "FlagAway.Source");
            }
        }
    }
}
