/*
 * Exposes the application's PNG images, embedded in the assembly, as Bitmap properties; every
 * property read calls GetImage, which builds a new Bitmap from the named manifest resource stream.
 */
using System.Drawing;

namespace BRIRIVEL.Encoder.Produkce.Properties
{
    /// <summary>
    /// Obrázky aplikace, vložené do sestavení jako PNG (Properties\*.png).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Streaming32 { get { return GetImage("Streaming32"); } }
        internal static Bitmap Record32 { get { return GetImage("Record32"); } }
        internal static Bitmap Decin { get { return GetImage("Decin"); } }

        private static Bitmap GetImage(string name)
        {
            // The name must match the embedded resource exactly, because GetManifestResourceStream
            // returns null when no resource has that name.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("BRIRIVEL.Encoder.Produkce.Properties." + name + ".png"));
        }
    }
}
