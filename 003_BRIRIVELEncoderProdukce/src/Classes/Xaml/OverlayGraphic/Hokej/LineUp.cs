/*
 * Fills a team line-up overlay for the home or away side, chosen by isHomeTeam. Non-deleted
 * players are grouped by PlayerType and written into numbered slots. Goalkeeper, defender and
 * attacker slots each count from 1, while trainers are joined into one coach line. All writes
 * happen between PauseRender and ResumeRender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using System.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hokej {
    public static class LineUp {
        public static void FillOverlay(Guid layer, bool isHomeTeam) {
            Team team = isHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            Display.PauseRender(layer);
            Display.SetXamlText(layer, team.Name, "Text2");
            Display.SetXamlImage(layer, team.Logo.GetLocalLogoPath(), "TeamLogo");
            // This query is deferred, so each filter below re-enumerates team.Players. Deleted
            // players never reach any slot.
            var players = (from p in team.Players where !p.Deleted select p);
            int i = 0;
            var goalers = from p in players where p.PlayerType == PlayerType.Goaler select p;
            foreach (Player p in goalers) {
                i++;
                // A player Number of 0 is shown as an empty number field.
                Display.SetXamlText(layer, p.Number == 0 ? "" : p.Number.ToString(), "GoalkeeperNumber" + i.ToString());
                Display.SetXamlText(layer, p.GetFullName(), "GoalkeeperName" + i.ToString());
                // The break caps goalkeepers at slots 1 and 2. With only one goalkeeper, slot 2 is
                // not written by this call.
                if (i == 2) {
                    break;
                }
            }

            i = 0;
            var defenders = from p in players where p.PlayerType == PlayerType.Defender select p;
            // Same pattern, capped at 8 defender slots; a ninth defender is dropped.
            foreach (Player p in defenders) {
                i++;
                Display.SetXamlText(layer, p.Number == 0 ? "" : p.Number.ToString(), "DefenderNumber" + i.ToString());
                Display.SetXamlText(layer, p.GetFullName(), "DefenderName" + i.ToString());
                if (i == 8) {
                    break;
                }
            }

            i = 0;
            var attackers = from p in players where p.PlayerType == PlayerType.Attacker select p;
            // Attackers fill at most 12 slots, with the same rule for a Number of 0.
            foreach (Player p in attackers) {
                i++;
                Display.SetXamlText(layer, p.Number == 0 ? "" : p.Number.ToString(), "AttackerNumber" + i.ToString());
                Display.SetXamlText(layer, p.GetFullName(), "AttackerName" + i.ToString());
                if (i == 12) {
                    break;
                }
            }

            var trainers = from p in players where p.PlayerType == PlayerType.Trainer select p;
            string trainerLine = "";
            foreach (Player p in trainers) {
                // Names are joined with a comma and a space, so two trainers give "First Trainer,
                // Second Trainer".
                if (trainerLine != "") trainerLine += ", ";
                trainerLine += p.GetFullName();
            }

            // With no trainers, this call does not write CoachName at all.
            if (trainers.Count() > 0) Display.SetXamlText(layer, trainerLine, "CoachName");

            Display.ResumeRender(layer);
        }

    }
}
