/*
 * Points the overlay graphics at the American football assets by writing fixed values into the
 * shared static Program.GraphicSettings and Program.IsGtZipTemplate. DoIt takes no input and only
 * assigns, so any setting it leaves out keeps whatever value it held before the call.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.AmerickyFotbal
{
    public static class Configure
    {
        public static void DoIt()
        {
            // The flag goes with ScoreXamlFile below, which names a .gtzip archive rather than a
            // .xaml file.
            Program.IsGtZipTemplate = true;
            Program.GraphicSettings.ShowTeamButtonInCenterColumn = true;
            Program.GraphicSettings.ShowGraphicsButtonInCenterColumn = true;

            Program.GraphicSettings.ScoreXamlFile = "\\Graphics\\AmerickyFotbal\\A-Other\\Scoreboard.gtzip";
            Program.GraphicSettings.OnBoardListXamlFile = "\\Graphics\\AmerickyFotbal\\N-Other\\LineUp.xaml";
            // Game start, break and end all use one no-stats layout; only break and end get a
            // separate stats variant.
            Program.GraphicSettings.GameStartXamlFile = "\\Graphics\\AmerickyFotbal\\N-Other\\GameBreakNoStats.xaml";
            Program.GraphicSettings.GameBreakXamlFile = "\\Graphics\\AmerickyFotbal\\N-Other\\GameBreakNoStats.xaml";
            Program.GraphicSettings.GameBreakAltavelStatsXamlFile = "\\Graphics\\AmerickyFotbal\\N-Other\\GameBreakStats.xaml";
            Program.GraphicSettings.GameEndXamlFile = "\\Graphics\\AmerickyFotbal\\N-Other\\GameBreakNoStats.xaml";
            Program.GraphicSettings.GameEndAltavelStatsXamlFile = "\\Graphics\\AmerickyFotbal\\N-Other\\GameBreakStats.xaml";
            Program.GraphicSettings.StartLineUpXamlFile = "\\Graphics\\AmerickyFotbal\\N-Other\\StartLineUp.xaml";
            // {0} is a composite format item, so this path is a pattern; formatting it with 2
            // would give TimeoutHome2.png.
            Program.GraphicSettings.BasketbalHomeTimeoutImage = "\\Graphics\\AmerickyFotbal\\A-Other\\TimeoutHome{0}.png";
            Program.GraphicSettings.BasketbalAwayTimeoutImage = "\\Graphics\\AmerickyFotbal\\A-Other\\TimeoutAway{0}.png";
            Program.GraphicSettings.AllowedTimeoutInBasketbal = true;

            Program.GraphicSettings.ScoreDownBackgroundImage = "\\Graphics\\AmerickyFotbal\\A-Other\\L2Background.png";
            Program.GraphicSettings.FillingHomeImage = "\\Graphics\\AmerickyFotbal\\A-Other\\BallHome.png";
            Program.GraphicSettings.FillingAwayImage = "\\Graphics\\AmerickyFotbal\\A-Other\\BallAway.png";
        }


    }
}
