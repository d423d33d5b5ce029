using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Settings
{
    /// <summary>
    /// Zda má obsluha tlačítko pro ruční spuštění injektáže (element InjectageButton v Config\Settings.xml).
    /// </summary>
    public static class InjectageButton
    {
        public static bool ValueInjectageButton { get; set; }

        public static void Load(XElement button)
        {
            ValueInjectageButton = button != null && (bool)button.Attribute("ValueInjectageButton");
        }
    }
}
