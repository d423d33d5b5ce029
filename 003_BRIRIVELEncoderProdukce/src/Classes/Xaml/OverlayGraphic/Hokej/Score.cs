/*
 * Loads team color images into a hockey scoreboard layer. FillTeamColors reads the upper and lower
 * colors of both teams and skips any that are empty or named "0". Each remaining color is matched
 * by value against Configuration.TeamColorList to get its name. LoadTeamColor then turns that name
 * plus an area code into an image path under the Hokej TeamColors folder and sets it on the
 * matching element.
 */
using System;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej
{
    public static class Score
    {
        #region Public Methods

        public static void FillTeamColors(Guid layer)
        {
            // Area codes: "HL" is home upper, "DL" home lower, "HP" away upper and "DP" away
            // lower; each block checks one color independently.
            if (!Program.TransmisionSettings.HomeTeam.UpperColor.IsEmpty && Program.TransmisionSettings.HomeTeam.UpperColor.Name != "0")
            {
                // Takes the name of the first list entry whose Color equals the team's color; that
                // name becomes part of the image file name.
                string colorName = Configuration.TeamColorList.GetColors().Find(p => p.Color == Program.TransmisionSettings.HomeTeam.UpperColor).Name;
                LoadTeamColor(layer, "HL", colorName);
            }

            if (!Program.TransmisionSettings.HomeTeam.LowerColor.IsEmpty && Program.TransmisionSettings.HomeTeam.LowerColor.Name != "0")
            {
                string colorName = Configuration.TeamColorList.GetColors().Find(p => p.Color == Program.TransmisionSettings.HomeTeam.LowerColor).Name;
                LoadTeamColor(layer, "DL", colorName);
            }

            if (!Program.TransmisionSettings.AwayTeam.UpperColor.IsEmpty && Program.TransmisionSettings.AwayTeam.UpperColor.Name != "0")
            {
                string colorName = Configuration.TeamColorList.GetColors().Find(p => p.Color == Program.TransmisionSettings.AwayTeam.UpperColor).Name;
                LoadTeamColor(layer, "HP", colorName);
            }

            if (!Program.TransmisionSettings.AwayTeam.LowerColor.IsEmpty && Program.TransmisionSettings.AwayTeam.LowerColor.Name != "0")
            {
                string colorName = Configuration.TeamColorList.GetColors().Find(p => p.Color == Program.TransmisionSettings.AwayTeam.LowerColor).Name;
                LoadTeamColor(layer, "DP", colorName);
            }
        }

        /// <summary>
        /// With a null layer nothing is loaded. An area code other than the four handled below is
        /// also silently ignored.
        /// </summary>
        public static void LoadTeamColor(Guid? layer, string area, string colorName)
        {
            if (!layer.HasValue)
            {
                return;
            }

            string fullPath = Application.StartupPath + "\\Graphics\\Hokej\\Graphics\\TeamColors\\";
            // Example: area "DL" with colorName "Red" loads
            // StartupPath\Graphics\Hokej\Graphics\TeamColors\HB_Red.png into the element
            // "HBimage".
            switch (area)
            {
                case "HL":
                    Display.SetXamlImage(layer.Value, fullPath + "HT_" + colorName + ".png", "HTimage");
                    break;

                case "HP":
                    Display.SetXamlImage(layer.Value, fullPath + "AT_" + colorName + ".png", "ATimage");
                    break;

                case "DL":
                    Display.SetXamlImage(layer.Value, fullPath + "HB_" + colorName + ".png", "HBimage");
                    break;

                case "DP":
                    Display.SetXamlImage(layer.Value, fullPath + "AB_" + colorName + ".png", "ABimage");
                    break;
            }
        }

        #endregion Public Methods
    }
}
