/*
 * Fills a team lineup overlay with the team name, logo and color image, up to nineteen numbered
 * players, the starting goalkeeper in a separate slot and one trainer. Every update runs between
 * Display.PauseRender and Display.ResumeRender on the same layer.
 */
using System.Linq;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Florbal
{
    public static class LineUp
    {
        public static void FillOverlay(System.Guid layer, bool isHomeTeam)
        {
            Team team = isHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            Display.PauseRender(layer);
            Display.SetXamlText(layer, team.Name.ToUpper(), "TeamName");

            Display.SetXamlImage(layer, team.Logo.GetLocalLogoPath(), "TeamLogo");

            var colorPath = team.GetUpperColorImage();
            // A path containing Color0.png is skipped, which leaves the template's TeamColor
            // element as it was.
            if (!colorPath.Contains("Color0.png")) Display.SetXamlImage(layer, colorPath, "TeamColor");            
            var players = team.Players.Where(p => !p.Deleted);
            var orderedPlayers = players.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent)
                                  .OrderBy(p => p.Number);
            int count = 0;
            // A goalkeeper joins this list only when not in the starting grid, because the
            // starting goalkeeper goes to Player20 below.
            foreach (var player in orderedPlayers.Where(p => (p.PlayerType != PlayerType.Goaler) || (p.PlayerType == PlayerType.Goaler && !p.StartingGrid)))
            {
                count++;
                // Slots run from Player1 to Player19; with 22 listed players, the three highest
                // numbers are counted but not shown.
                if (count < 20) Display.SetXamlText(layer, player.Number.ToString() + " " + player.GetFullName().ToUpper(), "Player" + count.ToString());
            }
            var goalers = players.Where(p => p.PlayerType == PlayerType.Goaler && p.StartingGrid).Take(1);
            foreach (var player in goalers)
            {
                Display.SetXamlText(layer, player.Number.ToString() + " " + player.GetFullName().ToUpper(), "Player20");
            }
            string trainer = "";
            // Take(1) keeps at most one trainer, and when there is none the Trainer text is set to
            // an empty string.
            var trainers = players.Where(p => p.PlayerType == PlayerType.Trainer).Take(1);
            foreach (var player in trainers)
            {
                if (trainer != "") trainer += ", ";
                trainer += player.GetFullName().ToUpper();
            }
            Display.SetXamlText(layer, trainer, "Trainer");
            Display.ResumeRender(layer);
        }
    }
}
