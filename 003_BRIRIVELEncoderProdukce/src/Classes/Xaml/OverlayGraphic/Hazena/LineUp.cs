/*
 * Fills one team's lineup overlay, with FillOverlayHome reading the home team and FillOverlayAway
 * the away team through the same steps. Deleted members are dropped first. The rest are split into
 * players, meaning any type other than Trainer, Assistent or None, ordered by number, and trainers
 * in roster order. The data is then written in one of three layouts: the GT zip template for
 * league 1347, any other GT zip template, or the non-GT template. The non-GT template uses element
 * names without a property suffix. At most 16 player slots are filled, and slots past the last
 * player are not touched here.
 */
using System;
using System.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hazena
{
    public static class LineUp
    {

        /// <summary>
        /// Writes the home team's lineup into the given layer; FillOverlayAway repeats the same
        /// logic, so a change to one must be mirrored in the other.
        /// </summary>
        public static void FillOverlayHome(Guid layer)
        {
            var teamMembers = Program.TransmisionSettings.HomeTeam.Players.Where(p => p.Deleted == false);
            // This query is lazy and is evaluated only when a foreach below runs. Ascending order
            // puts number 0 first, ahead of the numbered players, and a 0 later shows as an empty
            // number box.
            var players = teamMembers.Where(p => (p.PlayerType != PlayerType.Trainer) && (p.PlayerType != PlayerType.Assistent) && (p.PlayerType != PlayerType.None)).OrderBy(p => p.Number);
            // Materialised to a list so that Count and indexing can read it without re-running the
            // filter; the order is the roster order.
            var trainers = teamMembers.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

            if (Program.IsGtZipTemplate == true)
            {
                // League 1347 uses its own element names: PlayerName, Image2 and CompetitionLogo.
                // It also shows a fixed "LINE-UP" title and the league logo, and has a single
                // coach slot.
                if (Program.TransmisionSettings.SportLeagueId == 1347)
                {
                    Display.SetXamlText(layer, "LINE-UP", "LineUp.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamName.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "Image2.Source");
                    Display.SetXamlImage(layer, Program.GraphicSettings.LeagueLogo, "CompetitionLogo.Source");
                    // i is the 1-based slot number and is incremented before the check. With 20
                    // players, slots 1 to 16 are filled, and players 17 to 20 only advance the
                    // counter and are skipped.
                    int i = 0;
                    foreach (var p in players)
                    {
                        i++;
                        if (i > 16) continue;
                        Display.SetXamlText(layer, p.GetFullName(), "PlayerName" + i + ".Text");
                        // Number 0 clears the number box instead of showing "0".
                        if (p.Number != 0)
                            Display.SetXamlText(layer, p.Number.ToString(), "PlayerNumber" + i + ".Text");
                        else
                            Display.SetXamlText(layer, "", "PlayerNumber" + i + ".Text");
                    }
                    // Only the first trainer is shown in this layout; with no trainer, the coach
                    // field keeps whatever it held.
                    if (trainers.Count > 0)
                        Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName.Text");

                }
                else
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamName.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");
                    int i = 0;
                    foreach (var p in players)
                    {
                        i++;
                        if (i > 16) continue;
                        Display.SetXamlText(layer, p.GetFullName(), "Player" + i + ".Text");
                        if (p.Number != 0)
                            Display.SetXamlText(layer, p.Number.ToString(), "PlayerNumber" + i + ".Text");
                        else
                            Display.SetXamlText(layer, "", "PlayerNumber" + i + ".Text");
                    }

                    // Up to two trainers fill CoachName1 and CoachName2. Any third trainer is
                    // ignored, and an empty slot is left unchanged rather than cleared.
                    if (trainers.Count > 0)
                        Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName1.Text");
                    if (trainers.Count > 1)
                        Display.SetXamlText(layer, trainers[1].GetFullName(), "CoachName2.Text");
                }
            }

            else
            {
                // Non-GT template: the same data as the generic GT branch, but addressed by bare
                // element names.
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamName");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo");
                int i = 0;
                foreach (var p in players)
                {
                    i++;
                    if (i > 16) continue;
                    Display.SetXamlText(layer, p.GetFullName(), "Player" + i);
                    if (p.Number != 0)
                        Display.SetXamlText(layer, p.Number.ToString(), "PlayerNumber" + i);
                    else
                        Display.SetXamlText(layer, "", "PlayerNumber" + i);
                }

                if (trainers.Count > 0)
                    Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName1");
                if (trainers.Count > 1)
                    Display.SetXamlText(layer, trainers[1].GetFullName(), "CoachName2");
            }
        }

        /// <summary>
        /// Mirror of FillOverlayHome, reading AwayTeam instead, with the same filters, the same
        /// 16-slot limit and the same three layouts.
        /// </summary>
        public static void FillOverlayAway(Guid layer)
        {
            var teamMembers = Program.TransmisionSettings.AwayTeam.Players.Where(p => p.Deleted == false);
            var players = teamMembers.Where(p => (p.PlayerType != PlayerType.Trainer) && (p.PlayerType != PlayerType.Assistent) && (p.PlayerType != PlayerType.None)).OrderBy(p => p.Number);
            var trainers = teamMembers.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

            if (Program.IsGtZipTemplate == true)
            {
                // Same league-1347 layout as the home side, with a single coach slot and the
                // league logo.
                if (Program.TransmisionSettings.SportLeagueId == 1347)
                {
                    Display.SetXamlText(layer, "LINE-UP", "LineUp.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamName.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "Image2.Source");
                    Display.SetXamlImage(layer, Program.GraphicSettings.LeagueLogo, "CompetitionLogo.Source");
                    int i = 0;
                    foreach (var p in players)
                    {
                        i++;
                        if (i > 16) continue;
                        Display.SetXamlText(layer, p.GetFullName(), "PlayerName" + i + ".Text");
                        if (p.Number != 0)
                            Display.SetXamlText(layer, p.Number.ToString(), "PlayerNumber" + i + ".Text");
                        else
                            Display.SetXamlText(layer, "", "PlayerNumber" + i + ".Text");
                    }
                    if (trainers.Count > 0)
                        Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName.Text");
                }
                else
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamName.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");
                    int i = 0;
                    foreach (var p in players)
                    {
                        i++;
                        if (i > 16) continue;
                        Display.SetXamlText(layer, p.GetFullName(), "Player" + i + ".Text");
                        if (p.Number != 0)
                            Display.SetXamlText(layer, p.Number.ToString(), "PlayerNumber" + i + ".Text");
                        else
                            Display.SetXamlText(layer, "", "PlayerNumber" + i + ".Text");
                    }

                    if (trainers.Count > 0)
                        Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName1.Text");
                    if (trainers.Count > 1)
                        Display.SetXamlText(layer, trainers[1].GetFullName(), "CoachName2.Text");
                }
            }

            else
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamName");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo");
                int i = 0;
                foreach (var p in players)
                {
                    i++;
                    if (i > 16) continue;
                    Display.SetXamlText(layer, p.GetFullName(), "Player" + i);
                    if (p.Number != 0)
                        Display.SetXamlText(layer, p.Number.ToString(), "PlayerNumber" + i);
                    else
                        Display.SetXamlText(layer, "", "PlayerNumber" + i);
                }

                if (trainers.Count > 0)
                    Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName1");
                if (trainers.Count > 1)
                    Display.SetXamlText(layer, trainers[1].GetFullName(), "CoachName2");
            }
        }

    }
}
