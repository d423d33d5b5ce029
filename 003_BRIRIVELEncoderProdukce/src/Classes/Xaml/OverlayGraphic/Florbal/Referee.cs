/*
 * Writes the uppercased referee names; without a first referee nothing is written, so a second
 * referee alone is never shown.
 */
namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class Referee
    {
        public static void FillOverlay(System.Guid layer)
        {
            if (string.IsNullOrEmpty(Program.TransmisionSettings.Referee1)) return;
            Display.SetXamlText(layer, Program.TransmisionSettings.Referee1.ToUpper(), "Referee1");
            if (!string.IsNullOrEmpty(Program.TransmisionSettings.Referee2)) Display.SetXamlText(layer, Program.TransmisionSettings.Referee2.ToUpper(), "Referee2");
        }
    }
}
