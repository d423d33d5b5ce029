/*
 * Writes up to three upper-cased referee names from Program.TransmisionSettings into a layer's
 * text fields.
 */
using System;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    static public class Referee
    {
        /// <summary>
        /// A null or empty first referee ends the method before any field is written. Referees 2
        /// and 3 are each written only when non-empty.
        /// </summary>
        public static void FillOverlay(Guid layer)
        {
            if (String.IsNullOrEmpty(Program.TransmisionSettings.Referee1))
                return;
            Display.SetXamlText(layer, Program.TransmisionSettings.Referee1.ToUpper(), "Referee1.Text");
            if (!String.IsNullOrEmpty(Program.TransmisionSettings.Referee2))
                Display.SetXamlText(layer, Program.TransmisionSettings.Referee2.ToUpper(), "Referee2.Text");
            if (!String.IsNullOrEmpty(Program.TransmisionSettings.Referee3))
                Display.SetXamlText(layer, Program.TransmisionSettings.Referee3.ToUpper(), "Referee3.Text");
        }
    }
}
