/*
 * Writes one team's line-up into a layer while rendering is paused. It sets the team's name, short
 * name and logo, splits its non-deleted attackers over two text elements, and writes a
 * comma-separated list of its trainers.
 */
using System;
using System.Linq;

using BRIRIVEL.Encoder.Produkce.Classes;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Volejbal
{
    public static class LineUp
    {
        public static void FillOverlay(Guid layer, bool isHomeTeam)
        {
            Team team = isHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            // Pausing first lets all element changes appear together once ResumeRender runs. An
            // exception before the end skips ResumeRender.
            Display.PauseRender(layer);
            Display.SetXamlText(layer, team.Name, "TeamTitle");
            Display.SetXamlText(layer, team.ShortName, "TeamTitleShort");
            Display.SetXamlImage(layer, team.Logo.GetLocalLogoPath(), "TeamLogo");

            var activePlayers = team.Players.Where(p => !p.Deleted);

            int i = 0;
            string playerList1 = "";
            string playerList2 = "";

            foreach (var player in activePlayers.Where(p => p.PlayerType == PlayerType.Attacker))
            {
                i++;
                // A player numbered 0 adds an empty string but still counts toward the split.
                string playerLine = player.Number == 0 ? "" : player.Number.ToString() + " " + player.GetFullName() + "\r\n";
                // i is raised first, so the first 11 attackers go to OffBoardList and the 12th
                // onward go to OnBoardList.
                if (i < 12)
                    playerList1 += playerLine;
                else
                    playerList2 += playerLine;
            }

            Display.SetXamlText(layer, playerList1, "OffBoardList");
            Display.SetXamlText(layer, playerList2, "OnBoardList");

            var trainerList = activePlayers.Where(p => p.PlayerType == PlayerType.Trainer);
            string trainerLine = "";
            foreach (var player in trainerList)
            {
                if (trainerLine != "") trainerLine += ", ";
                trainerLine += player.GetFullName();
            }

            // Trainer is written only when at least one trainer exists; otherwise the element
            // keeps its current text.
            if (trainerList.Count() > 0) Display.SetXamlText(layer, trainerLine, "Trainer");

            Display.ResumeRender(layer);
        }
    }
}
