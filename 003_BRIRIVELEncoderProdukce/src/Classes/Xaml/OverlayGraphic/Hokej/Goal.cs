/*
 * Fills the Hokej scorer title overlay. It uses the logo of the team chosen by IsHomeTeam, writes
 * the shooter's full name and number, and sets a fixed title.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej {
    public static class Goal {
        public static void FillOverlay(Guid layer, Action.Goal gameAction) {
            string image = gameAction.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            Display.SetXamlImage(layer, image, "TeamLogo");
            Display.SetXamlText(layer, gameAction.Shooter == null ? "" : gameAction.Shooter.GetFullName(), "PlayerName");
            // A missing shooter gives an empty name and number, and a number of 0 is also shown as
            // empty rather than "0".
            Display.SetXamlText(layer, gameAction.Shooter == null || gameAction.Shooter.Number == 0 ? "" : gameAction.Shooter.Number.ToString(), "PlayerNumber");
            Display.SetXamlText(layer, "SCORER", "Title");
        }

        /// <summary>
        /// Floors the total minutes so that times past an hour stay in minutes. For example,
        /// 1:05:07 has 65.116 total minutes, which floors to 65, and 7 seconds pads to "07", giving
        /// "65:07".
        /// </summary>
        private static string FormatGoalGameTime(TimeSpan goalTime) {
            return Math.Floor(goalTime.TotalMinutes).ToString() + ":" + goalTime.Seconds.ToString().PadLeft(2, '0');
        }
    }
}
