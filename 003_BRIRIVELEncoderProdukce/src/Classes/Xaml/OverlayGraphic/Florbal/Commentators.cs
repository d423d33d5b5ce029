/*
 * Writes the upper-cased names of up to two commentators into the "Commentator1" and
 * "Commentator2" text elements of an overlay layer.
 */
using System;

using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class Commentators
    {
        public static void FillOverlay(Guid layer)
        {
            // Without a first commentator nothing is written, even if a second name is set. The
            // second name is written only when it is non-empty.
            if (string.IsNullOrEmpty(Program.TransmisionSettings.Commentator1))
                return;
            Display.SetXamlText(layer, Program.TransmisionSettings.Commentator1.ToUpper(), "Commentator1");
            if (!string.IsNullOrEmpty(Program.TransmisionSettings.Commentator2))
                Display.SetXamlText(layer, Program.TransmisionSettings.Commentator2.ToUpper(), "Commentator2");
        }
    }
}
