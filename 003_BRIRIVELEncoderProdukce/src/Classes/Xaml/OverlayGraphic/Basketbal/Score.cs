/*
 * Shows the home and away team colours on an overlay layer as images. A team colour is matched
 * against the configured colour list, and the list entry's name picks a PNG from the 46A-3x3
 * basketball graphics folder. The image goes into the "ColorHome.Source" or "ColorAway.Source"
 * field.
 */
using System;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    static public class Score
    {
        public static void FillTeamColors(Guid layer)
        {
            // A team is skipped when its upper colour is empty or its colour name is "0", so its
            // image field keeps whatever it showed before.
            if (!Program.TransmisionSettings.HomeTeam.UpperColor.IsEmpty && Program.TransmisionSettings.HomeTeam.UpperColor.Name != "0")
            {
                String name = Configuration.TeamColorList.GetColors().Find(p => p.Color == Program.TransmisionSettings.HomeTeam.UpperColor).Name;
                LoadTeamColor(layer, "ColorHome.Source", name);
            }

            if (!Program.TransmisionSettings.AwayTeam.UpperColor.IsEmpty && Program.TransmisionSettings.AwayTeam.UpperColor.Name != "0")
            {
                String name = Configuration.TeamColorList.GetColors().Find(p => p.Color == Program.TransmisionSettings.AwayTeam.UpperColor).Name;
                LoadTeamColor(layer, "ColorAway.Source", name);
            }

        }

        /// <summary>
        /// A null layer returns at once. Otherwise, colour name "Red" resolves to
        /// StartupPath\Graphics\Basketbal\46A-3x3\Red.png.
        /// </summary>
        public static void LoadTeamColor(Guid? layer, String field, String colorName)
        {
            if (!layer.HasValue)
                return;
            String teamColorPath = System.Windows.Forms.Application.StartupPath + "\\Graphics\\Basketbal\\46A-3x3\\";
            Display.SetXamlImage(layer.Value, teamColorPath + colorName + ".png", field);
        }
    }
}
