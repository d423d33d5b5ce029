/*
 * Puts team color swatches and the added-time background on a score overlay. FillTeamColors looks
 * up each of the four team colors in TeamColorList and passes its name, with an area code, to the
 * Fotbal Score class. The LoadTeamColor here builds a PNG path from an area code and a color name
 * and sets it on one of four image elements. ChangeAddedTimeOverlay works on the layer stored in
 * GraphicSettings.ScoreTemplateGuid.
 */
using System;
using System.Windows.Forms;

using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Padel
{
    public static class Score
    {
        public static void FillTeamColors(Guid layer)
        {
            // A color that is empty or whose Name is "0" counts as unset and leaves its swatch
            // untouched. The same test guards each of the four colors below.
            if (!Program.TransmisionSettings.HomeTeam.UpperColor.IsEmpty 
                && Program.TransmisionSettings.HomeTeam.UpperColor.Name != "0")
            {
                // The name is read directly from the matched entry, so the chosen color is
                // expected to be present in TeamColorList.
                string colorName = TeamColorList.GetColors().Find(
                        p => p.Color == Program.TransmisionSettings.HomeTeam.UpperColor).Name;
                // This calls the Fotbal Score class's LoadTeamColor, not the one in this class.
                // The area codes map home upper to HL, home lower to DL, away upper to HP and away
                // lower to DP.
                Fotbal.Score.LoadTeamColor(layer, "HL", colorName);
            }
            if (!Program.TransmisionSettings.HomeTeam.LowerColor.IsEmpty 
                && Program.TransmisionSettings.HomeTeam.LowerColor.Name != "0")
            {
                string colorName = TeamColorList.GetColors().Find(
                        p => p.Color == Program.TransmisionSettings.HomeTeam.LowerColor).Name;
                Fotbal.Score.LoadTeamColor(layer, "DL", colorName);
            }
            if (!Program.TransmisionSettings.AwayTeam.UpperColor.IsEmpty 
                && Program.TransmisionSettings.AwayTeam.UpperColor.Name != "0")
            {
                string colorName = TeamColorList.GetColors().Find(
                        p => p.Color == Program.TransmisionSettings.AwayTeam.UpperColor).Name;
                Fotbal.Score.LoadTeamColor(layer, "HP", colorName);
            }
            if (!Program.TransmisionSettings.AwayTeam.LowerColor.IsEmpty 
                && Program.TransmisionSettings.AwayTeam.LowerColor.Name != "0")
            {
                string colorName = TeamColorList.GetColors().Find(
                        p => p.Color == Program.TransmisionSettings.AwayTeam.LowerColor).Name;
                Fotbal.Score.LoadTeamColor(layer, "DP", colorName);
            }
        }

        /// <summary>
        /// Nacte barvu zvoleneho titulu teamu z Application\Graphics\Fotbal\SharedSubGraphics\TeamColors\
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="area"></param>
        /// <param name="colorName"></param>
        public static void LoadTeamColor(Guid? layer, string area, string colorName)
        {
            // Without a layer nothing is built or displayed.
            if (!layer.HasValue) return;

            const string GraphicPath = "\\Graphics\\Fotbal\\SharedSubGraphics\\TeamColors\\";
            // For area "HL" and color "Red" this gives StartupPath +
            // "\Graphics\Fotbal\SharedSubGraphics\TeamColors\TV_grafika_Ukazatel_skore_CFL_barva_HL_Red.png".
            string filePath = Application.StartupPath + GraphicPath +
                "TV_grafika_Ukazatel_skore_CFL_barva_" + area + "_" + colorName + ".png";

            // Only the four known area codes set an image. Any other code builds the path but sets
            // nothing.
            switch (area)
            {
                case "HL":
                    Display.SetXamlImage((Guid)layer, filePath,
                        "ColorLeftUp");
                    break;
                case "HP":
                    Display.SetXamlImage((Guid)layer, filePath,
                        "ColorRightUp");
                    break;
                case "DL":
                    Display.SetXamlImage((Guid)layer, filePath,
                        "ColorLeftDown");
                    break;
                case "DP":
                    Display.SetXamlImage((Guid)layer, filePath,
                        "ColorRightDown");
                    break;
            }
        }

        /// <summary>
        /// Zmeni obrazek pozadi na grafice u homepage pro pridany cas na grafice.
        /// </summary>
        /// <param name="hasTwoFields"></param>
        public static void ChangeAddedTimeOverlay(bool hasTwoFields)
        {
            // If no score template has been loaded, there is no layer to change.
            if (!Program.GraphicSettings.ScoreTemplateGuid.HasValue) return;
            Guid layer = (Guid)Program.GraphicSettings.ScoreTemplateGuid;
            string picture = Program.GraphicSettings.AddedTimeImage;

            // With a single field, an empty path is passed instead of AddedTimeImage.
            if (!hasTwoFields)
                picture = "";
            // The target name depends on the template format: gtzip packages address an element
            // property ("OvertimeBcg.Source"), while plain XAML uses the element name
            // "AddedTimeBgImage".
            Display.SetXamlImage(layer, picture,
                Program.IsGtZipTemplate ? "OvertimeBcg.Source" : "AddedTimeBgImage");
        }
    }
}
