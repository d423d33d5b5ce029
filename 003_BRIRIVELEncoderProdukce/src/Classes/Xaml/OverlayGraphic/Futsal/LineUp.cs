/*
 * Fills a futsal lineup overlay for the home or the away team; the two methods match except for
 * which team in Program.TransmisionSettings they read. Players marked Deleted are dropped first
 * and trainers are collected separately. Field players exclude trainers, assistants and
 * non-playing entries and are ordered by shirt number. With a gtzip template, field players
 * without goalies fill up to 12 numbered name and number slots, and goalies fill up to 2 goalie
 * slots. Otherwise field players, goalies included, are joined into two multi-line text columns.
 */
using System.Linq;
using System;

using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Futsal
{
    public static class LineUp
    {
        public static void FillOverlayHome(Guid layer)
        {
            var players = Program.TransmisionSettings.HomeTeam.Players.Where(p => !p.Deleted);
            // OrderBy sorts by Number ascending, so numbers 11, 0 and 4 are listed as 0, 4, 11.
            var fieldPlayers = players.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.NotPlaying).OrderBy(p => p.Number);
            var trainers = players.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

            // The gtzip branch addresses the .Text and .Source properties of named slots; the xaml
            // branch addresses bare element names.
            if (Program.IsGtZipTemplate)
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamName.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");

                // Only the first trainer found is shown. With none, the coach element is set to an
                // empty string instead of being left as it is.
                if (trainers.Count > 0)
                    Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName.Text");
                else
                    Display.SetXamlText(layer, "", "CoachName.Text");

                // input data, istitusky nahore a goaleri dole
                var fieldPlayersList = fieldPlayers.Where(p=> p.PlayerType != PlayerType.Goaler).ToList(); // vyhazeji se goaleri
                int fieldPlayersListPosition = 0;
                foreach (var player in fieldPlayersList)
                {
                    fieldPlayersListPosition++;
                    // The counter is incremented before the check, so slots PName1 to PName12 are
                    // filled and the 13th player ends the loop. With fewer than 12 players, the
                    // higher slots are not written here.
                    if (fieldPlayersListPosition > 12)
                        break;

                    Display.SetXamlText(layer, player.GetFullName(), "PName" + fieldPlayersListPosition.ToString() + ".Text");
                    // Gtzip numbers are padded to two characters without the 0-to-empty rule, so 7
                    // becomes a space and 7, and 0 is written as a space and 0.
                    Display.SetXamlText(layer, player.Number.ToString().PadLeft(2), "PNumber" + fieldPlayersListPosition.ToString() + ".Text");
                }

                // Goalies come from the deleted-filtered list, not from fieldPlayers, so they keep
                // roster order instead of number order. At most two are written, into
                // GName1/G1Number and GName2/G2Number.
                var goalieListPlayers = players.Where(p => p.PlayerType == PlayerType.Goaler).ToList(); // bereme goaleri z puvodniho a budeme vysypat na zaver
                int goalieListPosition = 0;
                foreach (var player in goalieListPlayers)
                {
                    goalieListPosition++;
                    if (goalieListPosition > 2)
                        break;

                    Display.SetXamlText(layer, player.GetFullName(), "GName" + goalieListPosition.ToString() + ".Text");
                    Display.SetXamlText(layer, player.Number.ToString().PadLeft(2), "G" + goalieListPosition.ToString() + "Number.Text");
                }
            }
            else
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamTitle");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.ShortName, "TeamTitleShort");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo");
                // In the xaml layout the first 11 players go to the left column (the test is less
                // than 12), and every later one goes to the right. Each line is the number padded
                // to two characters, a space, the full name and CRLF. A number of 0 shows as two
                // spaces.
                int listposition = 0;
                string listLeft = "";
                string listRight = "";
                foreach (Player player in fieldPlayers)
                {
                    listposition++;
                    if (listposition < 12)
                        listLeft += (player.Number == 0 ? "" : player.Number.ToString()).PadLeft(2) + " " + player.GetFullName() + "\r\n";
                    else
                        listRight += (player.Number == 0 ? "" : player.Number.ToString()).PadLeft(2) + " " + player.GetFullName() + "\r\n";
                }
                Display.SetXamlText(layer, listLeft, "OnBoardListLeft");
                Display.SetXamlText(layer, listRight, "OnBoardListRight");
                // Unlike the gtzip branch, this branch does not touch the Trainer element when
                // there is no trainer.
                if (trainers.Count > 0)
                    Display.SetXamlText(layer, "Coach: " + trainers[0].GetFullName(), "Trainer");
            }
        }

        /// <summary>
        /// Same steps as FillOverlayHome, reading AwayTeam instead of HomeTeam; a change to one
        /// method needs the same change in the other.
        /// </summary>
        public static void FillOverlayAway(Guid layer)
        {
            var players = Program.TransmisionSettings.AwayTeam.Players.Where(p => !p.Deleted);
            var fieldPlayers = players.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.NotPlaying).OrderBy(p => p.Number);
            var trainers = players.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

            if (Program.IsGtZipTemplate)
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamName.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");
                if (trainers.Count > 0)
                {
                    Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName.Text");
                }
                else
                {
                    Display.SetXamlText(layer, "", "CoachName.Text");
                }
                var fieldPlayersList = fieldPlayers.Where(p => p.PlayerType != PlayerType.Goaler).ToList(); // vyhazeji se goaleri
                int fieldPlayersListPosition = 0;
                foreach (var player in fieldPlayersList)
                {
                    fieldPlayersListPosition++;
                    if (fieldPlayersListPosition > 12)
                        break;
                    Display.SetXamlText(layer, player.GetFullName(), "PName" + fieldPlayersListPosition.ToString() + ".Text");
                    Display.SetXamlText(layer, player.Number.ToString().PadLeft(2), "PNumber" + fieldPlayersListPosition.ToString() + ".Text");
                }
                var goalieListPlayers = players.Where(p => p.PlayerType == PlayerType.Goaler).ToList(); // bereme goaleri z puvodniho a budeme vysypat na zaver
                int goalieListPosition = 0;
                foreach (var player in goalieListPlayers)
                {
                    goalieListPosition++;
                    if (goalieListPosition > 2)
                        break;
                    Display.SetXamlText(layer, player.GetFullName(), "GName" + goalieListPosition.ToString() + ".Text");
                    Display.SetXamlText(layer, player.Number.ToString().PadLeft(2), "G" + goalieListPosition.ToString() + "Number.Text");
                }
            }
            else
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamTitle");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.ShortName, "TeamTitleShort");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo");
                int listposition = 0;
                string listLeft = "";
                string listRight = "";
                foreach (Player player in fieldPlayers)
                {
                    listposition++;
                    if (listposition < 12)
                        listLeft += (player.Number == 0 ? "" : player.Number.ToString()).PadLeft(2) + " " + player.GetFullName() + "\r\n";
                    else
                        listRight += (player.Number == 0 ? "" : player.Number.ToString()).PadLeft(2) + " " + player.GetFullName() + "\r\n";
                }
                Display.SetXamlText(layer, listLeft, "OnBoardListLeft");
                Display.SetXamlText(layer, listRight, "OnBoardListRight");
                if (trainers.Count > 0)
                    Display.SetXamlText(layer, "Coach: " + trainers[0].GetFullName(), "Trainer");
            }
        }
    }
}
