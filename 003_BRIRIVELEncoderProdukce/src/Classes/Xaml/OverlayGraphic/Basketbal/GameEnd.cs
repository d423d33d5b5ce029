/*
 * Writes the end-of-game overlay for a layer by pushing a heading, team names, a league line,
 * scores and team logos into named XAML fields through Display.SetXamlText and
 * Display.SetXamlImage. The values come from the shared Program.TransmisionSettings and
 * Program.ManualScore. The field names depend on Program.IsGtZipTemplate and on the league id.
 * FillOverlay picks a layout by SportLeagueId first and then by the active basketball import. On
 * the import paths it either hands off to AltavelStatistic or falls back to FillOverlayNoStats.
 * Nothing is returned, and when MelbeVio box score data is needed but missing, a message box is
 * shown and no field is written.
 */
using System;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Core.Entities;
using BRIRIVEL.Encoder.Produkce.Classes.Settings;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    static public class GameEnd
    {
        /// <summary>
        /// Heading text used by FillOverlay and FillOverlayNoStats; the league 5 branch writes it
        /// upper-cased.
        /// </summary>
        private static String Title = "Konec utkání";

        /// <summary>
        /// Fills the generic layout without statistics. Each field has two possible names: a dotted
        /// property path when IsGtZipTemplate is true, and a bare element name otherwise.
        /// </summary>
        private static void FillOverlayNoStats(Guid layer, string title)
        {
            Display.SetXamlText(layer, title, Program.IsGtZipTemplate ? "title.Text" : "BreakType");
            // Round 0 means no round prefix, so Round 5 with LeagueName "L" gives "5. kolo L",
            // while Round 0 gives just "L".
            string league = (Program.TransmisionSettings.Round == 0 ? "" : Program.TransmisionSettings.Round.ToString() + ". kolo ") + Program.TransmisionSettings.LeagueName;
            Display.SetXamlText(layer, league, Program.IsGtZipTemplate ? "match.Text" : "Competition");
            // A team with an empty second name line gets its first line in the single-line field.
            // Otherwise both lines go to the two-line fields and the single-line field is not
            // written.
            if (string.IsNullOrEmpty(Program.TransmisionSettings.HomeTeam.NameSecondLine))
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine, Program.IsGtZipTemplate ? "1lineH.Text" : "HomeNameSingle");
            }
            else
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine, Program.IsGtZipTemplate ? "2line1H.Text" : "HomeName1");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameSecondLine, Program.IsGtZipTemplate ? "2line2H.Text" : "HomeName2");
            }
            if (string.IsNullOrEmpty(Program.TransmisionSettings.AwayTeam.NameSecondLine))
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine, Program.IsGtZipTemplate ? "1lineA.Text" : "AwayNameSingle");
            }
            else
            {
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine, Program.IsGtZipTemplate ? "2line1A.Text" : "AwayName1");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameSecondLine, Program.IsGtZipTemplate ? "2line2A.Text" : "AwayName2");
            }
            // Clears the countdown field by writing an empty string.
            Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "CountDown.Text" : "GameBreakTime");
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), Program.IsGtZipTemplate ? "scoreH.Text" : "ScoreHome");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), Program.IsGtZipTemplate ? "scoreA.Text" : "ScoreAway");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "logoH.Source" : "LogoTeamHome");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "logoA.Source" : "LogoTeamAway");
        }
            
        /// <summary>
        /// The checks run in order and the first match wins. League ids 121, 4 and 5 are tested
        /// before any import state, so those leagues never reach the box score check or a
        /// statistics fill. overlayWithAltavelStats only matters on the two import paths.
        /// </summary>
        public static void FillOverlay(Guid layer,bool overlayWithAltavelStats)
        {
            if (Program.TransmisionSettings.SportLeagueId == 121)
            {
                // The 121, 4 and 5 branches use fixed field names with no IsGtZipTemplate choice,
                // except for the logos in the league 5 branch. Joining the two name lines with a
                // space leaves a trailing space when the second line is empty.
                Display.SetXamlText(layer, Title, "Title.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.NameFirstLine + " " + Program.TransmisionSettings.HomeTeam.NameSecondLine, "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.NameFirstLine + " " + Program.TransmisionSettings.AwayTeam.NameSecondLine, "TeamAway.Text");
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");

            }
            else if (Program.TransmisionSettings.SportLeagueId == 4)
            {
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");

                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway.Text");
            }
            else if (Program.TransmisionSettings.SportLeagueId == 5)
            {
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "ScoreHome.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "ScoreAway.Text");
                Display.SetXamlText(layer, (Program.TransmisionSettings.HomeTeam.NameFirstLine+" "+ Program.TransmisionSettings.HomeTeam.NameSecondLine).ToUpper(), "TeamHome.Text");
                Display.SetXamlText(layer, (Program.TransmisionSettings.AwayTeam.NameFirstLine + " " + Program.TransmisionSettings.AwayTeam.NameSecondLine).ToUpper(), "TeamAway.Text");
                Display.SetXamlText(layer, Title.ToUpper(), "Info.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "LogoHome.Source" : "LogoTeamHome");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "LogoAway.Source" : "LogoTeamAway");
            }
            else
            {
                // With the MelbeVio import active, a missing box score stops the method before any
                // field is written. The modal message box must be closed before the method
                // returns.
                if (Program.ImportController.IsImportBasketbalMelbeVio())
                {
                    if (MelbeVio.Reader.BoxScoreData == null)
                    {
                        MessageBox.Show("Nejsou importovana BoxScoreData");
                        return;

                    }
                }

                if (Program.ImportController.IsImportBasketbalMelbeVio())
                {
                    if(!overlayWithAltavelStats)
                        FillOverlayNoStats(layer, Title);
                    else
                    {

                    // The statistics fill gets the layer and the heading, and the scores are
                    // written after it, so these two calls are the last in this method to set the
                    // score fields.
                    AltavelStatistic.FillDataFromMelbeVio(layer,Title);

                    Display.SetXamlText(layer, Program.ManualScore.Home.ToString(),Program.IsGtZipTemplate? "scoreH.Text" : "ScoreHome");
                    Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), Program.IsGtZipTemplate ? "scoreA.Text" : "ScoreAway");
                    }
                }
                else if (Program.ImportController.IsImportBasketbalAltavelWeb())
                {
                    if (!overlayWithAltavelStats)
                        FillOverlayNoStats(layer, Title);
                    else
                    {
                        AltavelStatistic.FillDataFromAltavelWeb(layer,Title);
                        Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), Program.IsGtZipTemplate ? "scoreH.Text" : "ScoreHome");
                        Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), Program.IsGtZipTemplate ? "scoreA.Text" : "ScoreAway");

                }
                }

                else if (Program.TransmisionSettings.SportLeagueId == 1377)
                {
                    // League 1377 is only reached when neither basketball import is active. It
                    // uses its own field names and returns early.
                    var title = "end of the match";
                    Display.SetXamlText(layer, title, "TITTLE.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "A_TEAM_SCORE.Text");
                    Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "B_TEAM_SCORE.Text");
                    // Each '#' in the hashtag is replaced by its percent-encoded form %23 before
                    // it is written.
                    Display.SetXamlText(layer, Program.TransmisionSettings.Hashtag.Replace("#","%23"), "HASHTAG.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "A_TEAM_LOGO.Source");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "B_TEAM_LOGO.Source");
                    return;
                }
                else
                    FillOverlayNoStats(layer, Title);
            }
        }

        
    }
}
