/*
 * Fills the home or away starting lineup overlay from the team's non-deleted starting-grid
 * players: the team name, logo, goalkeeper, up to five outfield players and the color image. The
 * two methods do the same work for different teams and write the same element names.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using System.Collections.Generic;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class StartLineUp
    {
        public static void FillOverlayHome(System.Guid layer)
        {
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "TeamName");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo");
            List<Player> players = Program.TransmisionSettings.HomeTeam.Players.FindAll(p => (p.StartingGrid && !p.Deleted));
            // Find returns the first goalkeeper in list order, or null; with none, Player1 is left
            // unchanged.
            Player goaler = players.Find(p => p.PlayerType == PlayerType.Goaler);
            if (goaler != null)
            {
                Display.SetXamlText(layer, goaler.Number.ToString() + " " + goaler.GetFullName().ToUpper(), "Player1");
            }
            // i starts at 1, so outfield players fill Player2 to Player6; a sixth attacker or
            // defender makes i 7 and is skipped.
            int i = 1;
            // Players keep their list order, not jersey order, and types other than attacker,
            // defender and goalkeeper are not shown.
            foreach (Player player in players.FindAll(p => (p.PlayerType == PlayerType.Attacker || p.PlayerType== PlayerType.Defender)))
            {
                // The name is built from FirstName and LastName, unlike the goalkeeper line above,
                // which uses GetFullName.
                string playerName = player.FirstName + " " + player.LastName;
                i++;
                if (i <= 6) Display.SetXamlText(layer, player.Number.ToString() + " " + playerName.ToUpper(), "Player" + i.ToString());
            }
            var colorPath = Program.TransmisionSettings.HomeTeam.GetUpperColorImage();
            if (!colorPath.Contains("Color0.png")) Display.SetXamlImage(layer, colorPath, "TeamColor");
        }

        public static void FillOverlayAway(System.Guid layer)
        {
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "TeamName");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo");
            List<Player> players = Program.TransmisionSettings.AwayTeam.Players.FindAll(p => (p.StartingGrid && !p.Deleted));
            Player goaler= players.Find(p => p.PlayerType == PlayerType.Goaler);
            if (goaler != null)
            {
                Display.SetXamlText(layer, goaler.Number.ToString() + " " + goaler.GetFullName().ToUpper(), "Player1");
            }
            int i = 1;
            foreach (Player player in players.FindAll(p => (p.PlayerType == PlayerType.Attacker || p.PlayerType == PlayerType.Defender)))
            {
                // The number goes into the name before uppercasing, which gives the same text as
                // the home method.
                string playerName = player.Number.ToString() + " " + player.FirstName + " " + player.LastName;
                i++;
                if (i <= 6) Display.SetXamlText(layer, playerName.ToUpper(), "Player" + i.ToString());
            }
            var colorPath = Program.TransmisionSettings.AwayTeam.GetUpperColorImage();
            if (!colorPath.Contains("Color0.png")) Display.SetXamlImage(layer, colorPath, "TeamColor");
        }
    }
}
