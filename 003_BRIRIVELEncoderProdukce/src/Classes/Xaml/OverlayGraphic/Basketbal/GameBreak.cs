/*
 * Fills a break overlay on a display layer with a title, team names, scores and logos, reading
 * from Program.TransmisionSettings and Program.ManualScore. FillOverlay picks a field layout by
 * SportLeagueId: four ids have their own fixed field names, and every other id goes to a path
 * chosen by the active basketball import. That path either hands the layer to AltavelStatistic for
 * statistics or fills it through FillOverlayNoStats. Every write goes through Display.SetXamlText
 * or Display.SetXamlImage, addressed by the layer Guid and a field name.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xaml;
using MelbeVio;


using BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic;


namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    public static class GameBreak
    {

        /// <summary>
        /// Shared title text; FillOverlay sends it to FillOverlayNoStats and the statistics fills,
        /// writes it as is for league 121 and upper-cased for league 5.
        /// </summary>
        private static string Title = "Přestávka";


        /// <summary>
        /// Fills the plain layout without statistics. Every field name depends on
        /// Program.IsGtZipTemplate: GT zip templates use "element.Property" paths, others use bare
        /// element names.
        /// </summary>
        private static void FillOverlayNoStats(Guid layer, string title)
        {

            //setting common fields
            Display.SetXamlText(layer, title, Program.IsGtZipTemplate ? "title.Text" : "BreakType");

            // A Round of 0 leaves only the league name; with Round 3 and league name "X" the text
            // is "3. kolo X".
            string round = (Program.TransmisionSettings.Round == 0 ? "" : Program.TransmisionSettings.Round + ". kolo ") + Program.TransmisionSettings.LeagueName;
            Display.SetXamlText(layer, round, Program.IsGtZipTemplate ? "match.Text" : "Competition");
            // A team with no second name line fills only the single-line field; otherwise both
            // lines go to the two-line fields. The fields of the layout not chosen are not written
            // here.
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

            // The countdown field is written as an empty string, so no break time is shown by this
            // method.
            Display.SetXamlText(layer, "", Program.IsGtZipTemplate ? "CountDown.Text" : "GameBreakTime");
            Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), Program.IsGtZipTemplate ? "scoreH.Text" : "ScoreHome");
            Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), Program.IsGtZipTemplate ? "scoreA.Text" : "ScoreAway");

            // Logos are passed as local file paths from GetLocalLogoPath.
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "logoH.Source" : "LogoTeamHome");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "logoA.Source" : "LogoTeamAway");

        }


        /// <summary>
        /// The overlayWithAltavelStats flag is read only in the final else branch; the four
        /// league-specific branches ignore it.
        /// </summary>
        public static void FillOverlay(Guid layer, bool overlayWithAltavelStats)
        {
            if (Program.TransmisionSettings.SportLeagueId == 121)
            {
                Display.SetXamlText(layer, Title, "Title.Text");
                // The two name lines are joined with one space, so an empty second line still
                // leaves a trailing space.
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
                // Same joined names as league 121, but upper-cased, and the title goes to
                // "Info.Text" instead of a title field.
                Display.SetXamlText(layer, (Program.TransmisionSettings.HomeTeam.NameFirstLine + " " + Program.TransmisionSettings.HomeTeam.NameSecondLine).ToUpper(), "TeamHome.Text");
                Display.SetXamlText(layer, (Program.TransmisionSettings.AwayTeam.NameFirstLine + " " + Program.TransmisionSettings.AwayTeam.NameSecondLine).ToUpper(), "TeamAway.Text");
                Display.SetXamlText(layer, Title.ToUpper(), "Info.Text"); //přestávka
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "LogoHome.Source" : "LogoTeamHome");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), Program.IsGtZipTemplate ? "LogoAway.Source" : "LogoTeamAway");
            }
            else if (Program.TransmisionSettings.SportLeagueId == 1377)
            {
                // Quarter text follows GamePhase.Id: 2, 3 and 4 pick their own text, and any other
                // id, including 1, keeps the first-quarter default.
                string title = "END OF 1ST QUARTER";
                if (Program.ManualScore.GamePhase.Id == 2) title = "END OF 2ND QUARTER";
                if (Program.ManualScore.GamePhase.Id == 3) title = "END OF 3RD QUARTER";
                if (Program.ManualScore.GamePhase.Id == 4) title = "END OF 4TH QUARTER";
                Display.SetXamlText(layer, title, "TITTLE.Text");
                Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), "A_TEAM_SCORE.Text");
                Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), "B_TEAM_SCORE.Text");
                // Every "#" in the hashtag is percent-encoded as "%23" before it is written.
                Display.SetXamlText(layer, Program.TransmisionSettings.Hashtag.Replace("#", "%23"), "HASHTAG.Text");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "A_TEAM_LOGO.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "B_TEAM_LOGO.Source");
            }
            else
            {
                // For a MelbeVio import without box score data, a message box is shown and the
                // method returns before any field of the layer is written.
                if (Program.ImportController.IsImportBasketbalMelbeVio())
                {
                    if(Reader.BoxScoreData == null)
                    {
                        MessageBox.Show("Nejsou importovana BoxScoreData");
                        return;
                    }
                }
                                
                // The import check runs again here; by this point a MelbeVio import is known to
                // have BoxScoreData.
                if (Program.ImportController.IsImportBasketbalMelbeVio())
                {
                    if (!overlayWithAltavelStats)
                        FillOverlayNoStats(layer, Title);
                    else
                    {
                        AltavelStatistic.FillDataFromMelbeVio(layer, Title);
                        // Scores are written after the statistics fill, so the manual score is
                        // what ends in these fields whatever that fill set there.
                        Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), Program.IsGtZipTemplate ? "scoreH.Text" : "ScoreHome");
                        Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), Program.IsGtZipTemplate ? "scoreA.Text" : "ScoreAway");
                    }
                }
                else if (Program.ImportController.IsImportBasketbalAltavelWeb())
                {
                    if (!overlayWithAltavelStats)
                        FillOverlayNoStats(layer, Title);
                    else
                    {
                        // Same order as the MelbeVio branch: statistics from the web import first,
                        // then the manual scores on top.
                        AltavelStatistic.FillDataFromAltavelWeb(layer, Title);
                        Display.SetXamlText(layer, Program.ManualScore.Home.ToString(), Program.IsGtZipTemplate ? "scoreH.Text" : "ScoreHome");
                        Display.SetXamlText(layer, Program.ManualScore.Away.ToString(), Program.IsGtZipTemplate ? "scoreA.Text" : "ScoreAway");
                    }
                }
                else
                {
                    // Without either recognised basketball import, the plain layout is used even
                    // when statistics were requested.
                    FillOverlayNoStats(layer, Title);
                }

            }
        }



    }
}
