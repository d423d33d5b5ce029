/*
 * Writes the manual score's home and away foul counts as text into the layer's FoulsHome and
 * FoulsAway elements.
 */
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class Fouls
    {
        public static void FillOverlay(Guid layer)
        {
            Display.SetXamlText(layer, Program.ManualScore.FaulHome.ToString(), "FoulsHome.Text");
            Display.SetXamlText(layer, Program.ManualScore.FaulAway.ToString(), "FoulsAway.Text");
        }
    }
}
