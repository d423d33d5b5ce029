/*
 * Fills the Rugby start overlay with both team names and logos, plus the event name, event detail
 * and match type from GraphicSettings. It writes every field without checking the template format,
 * always using "Element.Property" target names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Rugby {
    public static class GameStart {
        //Vyplnim hodnoty na grafice
        public static void FillOverlay(Guid layer) {
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name,
                "TeamHome.Text");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name,
                "TeamAway.Text");

            Display.SetXamlImage(layer,
                Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "FlagHome.Source");
            Display.SetXamlImage(layer,
                Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "FlagAway.Source");
            Display.SetXamlText(layer, Program.GraphicSettings.EventName,
                "EventName.Text");
            // The setting and the element share the spelling EvenDetail, so the template element
            // has to carry exactly that name.
            Display.SetXamlText(layer, Program.GraphicSettings.EvenDetail,
                "EvenDetail.Text");
            Display.SetXamlText(layer, Program.GraphicSettings.MatchType,
                "MatchType.Text");
        }

    }
}
