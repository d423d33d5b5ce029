/*
 * Sets a team's color image on a score layer, choosing the ColorHome or ColorAway element by side.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using System;
using System.Drawing;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class Score
    {
        public static void LoadTeamColor(Guid? layer, bool IsHomeTeam)
        {
            // A null layer or a color path containing Color0.png ends the call without touching
            // the layer.
            if (!layer.HasValue) return;
            var team = IsHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            Color color = team.UpperColor;
            var colorPath = team.GetUpperColorImage();
            if (colorPath.Contains("Color0.png")) return;
            if (IsHomeTeam) Display.SetXamlImage(layer.Value, colorPath, "ColorHome");
            else Display.SetXamlImage(layer.Value, colorPath, "ColorAway");        }


    }
}
