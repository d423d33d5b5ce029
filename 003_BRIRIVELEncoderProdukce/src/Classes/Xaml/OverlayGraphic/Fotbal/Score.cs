/*
 * Sets the team colour indicator images and the added-time background on the football score
 * overlay. FillTeamColors looks up the names of each team's upper and lower colours in the
 * configured colour list. It passes each name to LoadTeamColor with an area code: HL and DL for
 * home upper and lower, HP and DP for away upper and lower. LoadTeamColor builds an image path
 * under the startup folder and writes it to the matching corner element.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    public static class Score
    {
        public static void FillTeamColors(System.Guid layer)
        {
            // A colour is skipped when it is empty or its Name is "0", so that corner keeps the
            // template's own image.
            if (!Program.TransmisionSettings.HomeTeam.UpperColor.IsEmpty
                && Program.TransmisionSettings.HomeTeam.UpperColor.Name != "0")
            {
                // The set colour must be present in TeamColorList. Find returns the first entry
                // whose Color equals it, and that entry's Name becomes part of the file name.
                var color = Configuration.TeamColorList.GetColors()
                    .Find(p => p.Color == Program.TransmisionSettings.HomeTeam.UpperColor).Name;
                LoadTeamColor(layer, "HL",
                    color);
            }

            if (!Program.TransmisionSettings.HomeTeam.LowerColor.IsEmpty
                && Program.TransmisionSettings.HomeTeam.LowerColor.Name != "0")
            {
                var color = Configuration.TeamColorList.GetColors()
                    .Find(p => p.Color == Program.TransmisionSettings.HomeTeam.LowerColor).Name;
                LoadTeamColor(layer, "DL",
                    color);
            }

            if (!Program.TransmisionSettings.AwayTeam.UpperColor.IsEmpty
                && Program.TransmisionSettings.AwayTeam.UpperColor.Name != "0")
            {
                var color = Configuration.TeamColorList.GetColors()
                    .Find(p => p.Color == Program.TransmisionSettings.AwayTeam.UpperColor).Name;
                LoadTeamColor(layer, "HP",
                    color);
            }

            if (!Program.TransmisionSettings.AwayTeam.LowerColor.IsEmpty
                && Program.TransmisionSettings.AwayTeam.LowerColor.Name != "0")
            {
                var color = Configuration.TeamColorList.GetColors()
                    .Find(p => p.Color == Program.TransmisionSettings.AwayTeam.LowerColor).Name;
                LoadTeamColor(layer, "DP", color);
            }
        }

        public static void LoadTeamColor(System.Guid? layer, string area, string colorName)
        {
            // A null layer means no score overlay exists, so nothing is written.
            if (!layer.HasValue) return;
            string teamColorPath = $@"\Graphics\Fotbal\SharedSubGraphics\TeamColors\";
            // The file name joins the area code and colour name. For example, area "HL" with
            // colour "Red" gives "...\TeamColors\TV_grafika_Ukazatel_skore_CFL_barva_HL_Red.png".
            var finalImagePath = $@"{Application.StartupPath}{teamColorPath}TV_grafika_Ukazatel_skore_CFL_barva_{area}_{colorName}.png";

            // Any area code other than the four listed builds a path but sets no element.
            switch (area)
            {
                case "HL":
                    Display.SetXamlImage(layer.Value, finalImagePath, "ColorLeftUp");
                    break;
                case "HP":
                    Display.SetXamlImage(layer.Value, finalImagePath, "ColorRightUp");
                    break;
                case "DL":
                    Display.SetXamlImage(layer.Value, finalImagePath, "ColorLeftDown");
                    break;
                case "DP":
                    Display.SetXamlImage(layer.Value, finalImagePath, "ColorRightDown");
                    break;
            }
        }
        /// <summary>
        /// Shows or clears the added-time background on the loaded score template. With
        /// hasTwoFields false, an empty path is sent instead of AddedTimeImage. The element is
        /// "OvertimeBcg.Source" for gtzip templates and "AddedTimeBgImage" otherwise.
        /// </summary>
        public static void ChangeAddedTimeOverlay(bool hasTwoFields)
        {
            if (!Program.GraphicSettings.ScoreTemplateGuid.HasValue) return;
            var layer = Program.GraphicSettings.ScoreTemplateGuid.Value;
            var image = Program.GraphicSettings.AddedTimeImage;
            if (!hasTwoFields) image = "";
            Display.SetXamlImage(layer, image, Program.IsGtZipTemplate ? "OvertimeBcg.Source" : "AddedTimeBgImage");
        }
    }
}
