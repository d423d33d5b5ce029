/*
 * Fills a basketball lineup overlay layer through Display by writing text and images into named
 * template elements: the team title, name and logo, up to fifteen players, and the coach.
 * FillOverlay is the entry point. League 5 gets a separate two-team layout. Every other league
 * gets a single-team layout whose players come from one of three sources, chosen by the import
 * controller. Each player filler builds element names from the slot index, using the
 * "PlayerName{i}.Text" style when Program.IsGtZipTemplate is set and the "Player{i}" style
 * otherwise, and clears unused slots so names from an earlier fill do not remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;


namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    public static class LineUp
    {
        /// <summary>
        /// Writes players and coach from the MelbeVio reader's team data, with Team1 used as home
        /// and Team2 as away. When no team data is loaded, it shows a message box and leaves the
        /// layer untouched.
        /// </summary>
        private static void FillPlayersWithMelbeVio(Guid layer, bool isHomeTeam)
        {
            if (MelbeVio.Reader.TeamData == null)
            {
                MessageBox.Show("Problem - nemam nactena data tymu");
                return;
            }
            var team = isHomeTeam ? MelbeVio.Reader.TeamData.GetTeam1() : MelbeVio.Reader.TeamData.GetTeam2();
            // i counts every player, not only the written ones, so it can go past 15. The template
            // has slots 1 to 15, and players after the fifteenth are skipped.
            int i = 0;
            foreach (var player in team.Players)
            {
                i++;
                if (i> 15) continue;

                // A captain gets " (C)" appended to the full name, for example "First Last (C)".
                string fullName = player.firstName + " " + player.familyName;
                if (player.captain) fullName += " (C)";
                Display.SetXamlText(layer, fullName, Program.IsGtZipTemplate ? "PlayerName" + i + ".Text" : "Player" + i);
                // A shirt number of 0 is written as an empty string, so that slot shows no number.
                if (player.shirtNumber != 0)
                    Display.SetXamlText(layer, player.shirtNumber.ToString(), Program.IsGtZipTemplate ? "PlayerNumber" + i + ".Text" : "PlayerNumber" + i);
                else
                    Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerNumber" + i + ".Text" : "PlayerNumber" + i);
            }

            // Blanks the remaining slots up to 15. With 11 players, i ends at 11 and slots 12 to
            // 15 are cleared. With 15 or more players, i is at least 15 and the loop does not run.
            for(int j = i+1; j < 16; j++)
            {
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerName" + j + ".Text" : "Player" + j);
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerNumber" + j + ".Text" : "PlayerNumber" + j);
            }

            // Without a coach, both the coach name and its label are cleared, so the label never
            // appears on its own.
            if (team.Coach != null)
            {
                Display.SetXamlText(layer, team.Coach.GetFullName(), Program.IsGtZipTemplate ? "CoachName.Text" : "Trainer");
                Display.SetXamlText(layer, "Trenér", Program.IsGtZipTemplate ? "coach.Text" : "TrainerLabel");
            }
            else
            {
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "CoachName.Text" : "Trainer");
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "coach.Text" : "TrainerLabel");

            }

        }

        /// <summary>
        /// Uses the same slot layout as the MelbeVio filler, but the data comes from the last
        /// Altavel web stats row, with Home or Away selecting the team. No captain marker is added
        /// here.
        /// </summary>
        private static void FillPlayersWithAltavelWeb(Guid layer, bool isHomeTeam)
        {
            BRIRIVEL.Core.Entities.AltavelLiveStat.DataRow data = Program.ImportController.GetLastAltavelWebStatsData();
            // A null row means nothing was fetched. A message box is shown and the layer keeps its
            // previous content.
            if (data == null)
            {
                MessageBox.Show("Nepodarilo se nahrat data z webu");
                return;
            }
            BRIRIVEL.Core.Entities.AltavelLiveStat.Team team = isHomeTeam ? data.Home : data.Away;
            var players = team.Players;
            int i = 0;
            foreach (var player in players)
            {
                i++;
                if (i > 15) continue;

                string fullName = player.FirstName + " " + player.LastName;
                Display.SetXamlText(layer, fullName, Program.IsGtZipTemplate ? "PlayerName" + i + ".Text" : "Player" + i);
                if (player.ShirtNumber != 0)
                    Display.SetXamlText(layer, player.ShirtNumber.ToString(), Program.IsGtZipTemplate ? "PlayerNumber" + i + ".Text" : "PlayerNumber" + i);
                else
                    Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerNumber" + i + ".Text" : "PlayerNumber" + i);
            }

            for (int j = i + 1; j < 16; j++)
            {
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerName" + j + ".Text" : "Player" + j);
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerNumber" + j + ".Text" : "PlayerNumber" + j);
            }

            // Only null counts as no coach. An empty CoachName still clears the name but writes
            // the label.
            if (team.CoachName != null)
            {
                Display.SetXamlText(layer, team.CoachName, Program.IsGtZipTemplate ? "CoachName.Text" : "Trainer");
                Display.SetXamlText(layer, "Trenér", Program.IsGtZipTemplate ? "coach.Text" : "TrainerLabel");
            }
            else
            {
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "CoachName.Text" : "Trainer");
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "coach.Text" : "TrainerLabel");

            }

        }

        /// <summary>
        /// Uses the teams kept in the transmission settings. Deleted entries are dropped, and
        /// trainers, assistants and unknown types are left out of the player list. Players are
        /// ordered by shirt number, so any with number 0 come first and show no number.
        /// </summary>
        private static void FillPlayersWithEncoderData(Guid layer, bool isHomeTeam)
        {
            var team = isHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            var players = team.Players.Where(p => !p.Deleted);
            var realPlayers = players.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Unknown).OrderBy(p => p.Number);
            // The trainers are collected into a list, and the first one in stored order becomes
            // the coach.
            List<Player> trainers = players.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

            int i = 0;
            foreach (var player in realPlayers)
            {
                i++;
                if (i > 15) continue;

                string fullName = player.GetFullName();
                if (player.Captain) fullName += " (C)";
                Display.SetXamlText(layer, fullName, Program.IsGtZipTemplate ? "PlayerName" + i + ".Text" : "Player" + i);
                if (player.Number != 0)
                    Display.SetXamlText(layer, player.Number.ToString(), Program.IsGtZipTemplate ? "PlayerNumber" + i + ".Text" : "PlayerNumber" + i);
                else
                    Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerNumber" + i + ".Text" : "PlayerNumber" + i);
            }

            for (int j = i + 1; j < 16; j++)
            {
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerName" + j + ".Text" : "Player" + j);
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "PlayerNumber" + j + ".Text" : "PlayerNumber" + j);
            }

            if (trainers.Count > 0)
            {
                Display.SetXamlText(layer, trainers.First().GetFullName(), Program.IsGtZipTemplate ? "CoachName.Text" : "Trainer");
                Display.SetXamlText(layer, "Trenér", Program.IsGtZipTemplate ? "coach.Text" : "TrainerLabel");
            }
            else
            {
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "CoachName.Text" : "Trainer");
                Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "coach.Text" : "TrainerLabel");

            }
        }

        /// <summary>
        /// Draws the two-team layout used when SportLeagueId is 5. Both teams, both logos and both
        /// coaches are written whatever isHomeTeam is. Each side has 12 slots, with element names
        /// prefixed PH for home and PA for away.
        /// </summary>
        private static void FillSportLeague5(Guid layer, bool isHomeTeam)
        {
            string sheetName = "SESTAVY";
            // A nonzero round replaces the default heading. For example, round 3 gives "SESTAVY 3.
            // KOLO" after ToUpper.
            if (Program.TransmisionSettings.Round != 0)
                sheetName = ("Sestavy " + Program.TransmisionSettings.Round + ". kolo").ToUpper();
            Display.SetXamlText(layer, sheetName, "Info.Text");

            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoHome.Source");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoAway.Source");

            // Clears slots 1 to 12 on both sides and both coach fields before filling, so a team
            // with fewer players leaves no earlier entries behind.
            for (int i = 1; i < 13; i++)
            {
                Display.SetXamlText(layer, "", "PHnumber" + i + ".Text");
                Display.SetXamlText(layer, "", "PAnumber" + i + ".Text");
                Display.SetXamlText(layer, "", "PHfirstname" + i + ".Text");
                Display.SetXamlText(layer, "", "PAfirstname" + i + ".Text");
                Display.SetXamlText(layer, "", "PHlastname" + i + ".Text");
                Display.SetXamlText(layer, "", "PAlastname" + i + ".Text");
            }
            Display.SetXamlText(layer, "", "CoachHomeName.Text");
            Display.SetXamlText(layer, "", "CoachHomeName1.Text");
            

            int counter = 1;
            // Players with the higher StartingGrid value come first. Ties are ordered by last
            // name, then first name, then number. Names are written in upper case.
            foreach (Player player in Program.TransmisionSettings.HomeTeam.Players.Where(p => !p.Deleted && p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Unknown).OrderByDescending(p => p.StartingGrid).ThenBy(p => p.LastName).ThenBy(p => p.FirstName).ThenBy(p => p.Number))
            {
                Display.SetXamlText(layer, player.Number.ToString(), "PHnumber" + counter + ".Text");
                Display.SetXamlText(layer, player.FirstName.ToUpper(), "PHfirstname" + counter + ".Text");
                Display.SetXamlText(layer, player.LastName.ToUpper(), "PHlastname" + counter + ".Text");
                counter++;
            }

            // The foreach with break takes only the first non-deleted trainer. Its last name, in
            // upper case, goes into the home coach field.
            foreach (Player player in Program.TransmisionSettings.HomeTeam.Players.Where(p => !p.Deleted && p.PlayerType == PlayerType.Trainer))
            {
                Display.SetXamlText(layer, player.LastName.ToUpper(), "CoachHomeName.Text");
                break;
            }

            // The counter restarts at 1 so the away players fill their own PA slots from the top.
            counter = 1;
            foreach (Player player in Program.TransmisionSettings.AwayTeam.Players.Where(p => !p.Deleted && p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Unknown).OrderByDescending(p => p.StartingGrid).ThenBy(p => p.LastName).ThenBy(p => p.FirstName).ThenBy(p => p.Number))
            {
                Display.SetXamlText(layer, player.Number.ToString(), "PAnumber" + counter + ".Text");
                Display.SetXamlText(layer, player.FirstName.ToUpper(), "PAfirstname" + counter + ".Text");
                Display.SetXamlText(layer, player.LastName.ToUpper(), "PAlastname" + counter + ".Text");
                counter++;
            }
            // The away team's first trainer is written into CoachHomeName1.Text.
            foreach (Player player in Program.TransmisionSettings.AwayTeam.Players.Where(p => !p.Deleted && p.PlayerType == PlayerType.Trainer))
            {
                Display.SetXamlText(layer, player.LastName.ToUpper(), "CoachHomeName1.Text");
                break;
            }
        }

        /// <summary>
        /// The caller passes the layer guid and which team to show. League 5 returns right after
        /// its own layout, so the title, name and player steps below do not run for it.
        /// </summary>
        public static void FillOverlay(Guid layer,  bool isHomeTeam)
        {
            if (Program.TransmisionSettings.SportLeagueId == 5)
            {
                FillSportLeague5(layer, isHomeTeam);
                return;
            }

            // The title text is upper-cased before display.
            string lineupTitle = isHomeTeam ? "Sestava domácí" : "Sestava hosté";
            Display.SetXamlText(layer, lineupTitle.ToUpper(), Program.IsGtZipTemplate ? "TemplateTitle.Text" : "LineupLabel.Text");

            var team = isHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            // League 4 shows the plain team name and sets no logo. Other leagues use
            // GetNameFromTwoLines and the local path of the team logo.
            if (Program.TransmisionSettings.SportLeagueId == 4)
            {
                Display.SetXamlText(layer, team.Name, Program.IsGtZipTemplate ? "TeamName.Text" : "TeamTitle");
            }
            else
            {
                Display.SetXamlText(layer, team.GetNameFromTwoLines(), Program.IsGtZipTemplate ? "TeamName.Text" : "TeamTitle");
                Display.SetXamlImage(layer, team.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "TeamLogo.Source" : "Logo");
            }

            // The MelbeVio import is checked before the Altavel web import. When neither is
            // active, the roster kept in the encoder's transmission settings is used.
            if (Program.ImportController.IsImportBasketbalMelbeVio())
            {
                FillPlayersWithMelbeVio(layer, isHomeTeam);
            }
            else if (Program.ImportController.IsImportBasketbalAltavelWeb())
                FillPlayersWithAltavelWeb(layer, isHomeTeam);
            else
                FillPlayersWithEncoderData(layer, isHomeTeam);
        }
    }
}
