/*
 * Fills basketball statistics overlays with team and player figures from two sources: the last
 * imported web statistics and the MelbeVio box score reader. Both fill methods write formatted
 * strings into named elements of an already loaded XAML layer through FillStatisticField and
 * Display. They pick element names by whether animated graphics are allowed and the template is a
 * GT zip one. ShowStatsMelbeVio first loads or prepares a graphic through Program.GraphicSettings
 * according to that mode and DataType, then builds the text for one statistic, and for DataType 6
 * fills and shows the full details layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xaml;
using MelbeVio;


using BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic;


namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Basketbal
{
    /// <summary>
    /// Holds no state of its own; the layers, settings and data it uses live in Program, Display
    /// and Reader.
    /// </summary>
    public static class AltavelStatistic
    {

        /// <summary>
        /// Note the argument order: the element name comes before the value here, but SetXamlText
        /// takes the value before the name.
        /// </summary>
        private static void FillStatisticField(Guid layer, string name, string value)
        {
            Display.SetXamlText(layer, value, name);
        }

        public static void FillDataFromAltavelWeb(Guid layer, string title)
        {
            BRIRIVEL.Core.Entities.AltavelLiveStat.DataRow altavelStat = Program.ImportController.GetLastAltavelWebStatsData();
            // With no imported web data, a message box is shown and nothing is written, so the
            // layer keeps whatever it showed before.
            if (altavelStat == null)
            {
                MessageBox.Show("Nepodarilo se nahrat data z webu");
                return;
            }

            // When true, element names carry a ".Text" or ".Source" suffix (for example
            // "2bH.Text"); otherwise plain names such as "Points2H" are used, so each template
            // must contain exactly the names of its branch.
            bool isTypeOfHenrik = Program.IsAnimatedGraphicsAllowed && Program.IsGtZipTemplate;

            //setting common fields
            FillStatisticField(layer, isTypeOfHenrik ? "prestavka.Text" : "BreakType", title);

            //stats part 1            
            FillStatisticField(layer, isTypeOfHenrik ? "2bH.Text" : "Points2H", altavelStat.Home.TwoPointsMade.ToString() + "/" + altavelStat.Home.TwoPointsAttempted.ToString() + " (" + altavelStat.Home.TwoPointsPercentage.ToString() + "%)");
            // Shooting fields read "made/attempted (pct%)", and the web percentage is appended as
            // stored, without the scaling by 100 used in the MelbeVio variant.
            FillStatisticField(layer, isTypeOfHenrik ? "2bA.Text" : "Points2A", altavelStat.Away.TwoPointsMade.ToString() + "/" + altavelStat.Away.TwoPointsAttempted.ToString() + " (" + altavelStat.Away.TwoPointsPercentage.ToString() + "%)");

            FillStatisticField(layer, isTypeOfHenrik ? "3bH.Text" : "Points3H", altavelStat.Home.ThreePointsMade.ToString() + "/" + altavelStat.Home.ThreePointsAttempted.ToString() + " (" + altavelStat.Home.ThreePointsPercentage.ToString() + "%)");
            FillStatisticField(layer, isTypeOfHenrik ? "3bA.Text" : "Points3A", altavelStat.Away.ThreePointsMade.ToString() + "/" + altavelStat.Away.ThreePointsAttempted.ToString() + " (" + altavelStat.Away.ThreePointsPercentage.ToString() + "%)");

            FillStatisticField(layer, isTypeOfHenrik ? "THH.Text" : "THH", altavelStat.Home.FreeThrowsMade.ToString() + "/" + altavelStat.Home.FreeThrowsAttempted.ToString() + " (" + altavelStat.Home.FreeThrowsPercentage.ToString() + "%)");
            FillStatisticField(layer, isTypeOfHenrik ? "THA.Text" : "THA", altavelStat.Away.FreeThrowsMade.ToString() + "/" + altavelStat.Away.FreeThrowsAttempted.ToString() + " (" + altavelStat.Away.FreeThrowsPercentage.ToString() + "%)");

            //stats part 2
            FillStatisticField(layer, isTypeOfHenrik ? "ziskyH.Text" : "ZiskH", altavelStat.Home.Steals.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "ziskyA.Text" : "ZiskA", altavelStat.Away.Steals.ToString());

            // The animated-template names contain accented characters and must match the template
            // element names exactly.
            FillStatisticField(layer, isTypeOfHenrik ? "ztrátyH.Text" : "ZtrataH", altavelStat.Home.Turnovers.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "ztrátyA.Text" : "ZtrataA", altavelStat.Away.Turnovers.ToString());

            FillStatisticField(layer, isTypeOfHenrik ? "faulyH.Text" : "FoulH", altavelStat.Home.PersonalFauls.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "faulyA.Text" : "FoulA", altavelStat.Away.PersonalFauls.ToString());

            // Offensive rebounds go to the "Udoskok" fields and defensive rebounds to the
            // "Odoskok" fields.
            FillStatisticField(layer, isTypeOfHenrik ? "UdoskokyH.Text" : "UdoskokH", altavelStat.Home.ReboundsOffensive.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "UdoskokyA.Text" : "UdoskokA", altavelStat.Away.ReboundsOffensive.ToString());

            FillStatisticField(layer, isTypeOfHenrik ? "OdoskokyH.Text" : "OdoskokH", altavelStat.Home.ReboundsDefensive.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "OdoskokyA.Text" : "OdoskokA", altavelStat.Away.ReboundsDefensive.ToString());

            //score
            FillStatisticField(layer, isTypeOfHenrik ? "skore.Text" : "Score", Program.ManualScore.Home.ToString() + ":" + Program.ManualScore.Away.ToString());


            //logo
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), isTypeOfHenrik ? "LogoH.Source" : "LogoTeamHome");
            // The score written above comes from Program.ManualScore rather than from the web
            // data, and both logos come from the local logo paths in the transmission settings.
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), isTypeOfHenrik ? "LogoA.Source" : "LogoTeamAway");
           
        }

        /// <summary>
        /// Writes the same set of fields as the web variant, but takes every figure from the box
        /// score with no null check on the data.
        /// </summary>
        public static void FillDataFromMelbeVio(Guid layer, string title)
        {
            bool isTypeOfHenrik = Program.IsAnimatedGraphicsAllowed && Program.IsGtZipTemplate;
            // Single throws unless exactly one entry in each team has pno 0; these entries supply
            // all home and away figures below.
            MelbeVio.BoxScore.Player p1 = Reader.BoxScoreData.GetTeam1().Players.Where(p => p.pno == 0).Single();
            MelbeVio.BoxScore.Player p2 = Reader.BoxScoreData.GetTeam2().Players.Where(p => p.pno == 0).Single();
            //setting common fields
            FillStatisticField(layer, isTypeOfHenrik ? "prestavka.Text" : "BreakType", title);

            //stats part 1            
            FillStatisticField(layer, isTypeOfHenrik ? "2bH.Text" : "Points2H", p1.sTwoPointersMade.ToString() + "/" + p1.sTwoPointersAttempted.ToString() + " (" + Math.Round(p1.sTwoPointersPercentage * 100) + "%)");
            // Percentages are fractions scaled by 100 and rounded, so 0.4567 gives 46 and "(46%)";
            // Math.Round rounds exact midpoints to the even neighbour.
            FillStatisticField(layer, isTypeOfHenrik ? "2bA.Text" : "Points2A", p2.sTwoPointersMade.ToString() + "/" + p2.sTwoPointersAttempted.ToString() + " (" + Math.Round(p2.sTwoPointersPercentage * 100) + "%)");

            FillStatisticField(layer, isTypeOfHenrik ? "3bH.Text" : "Points3H", p1.sThreePointersMade.ToString() + "/" + p1.sThreePointersAttempted.ToString() + " (" + Math.Round(p1.sThreePointersPercentage * 100) + "%)");
            FillStatisticField(layer, isTypeOfHenrik ? "3bA.Text" : "Points3A", p2.sThreePointersMade.ToString() + "/" + p2.sThreePointersAttempted.ToString() + " (" + Math.Round(p2.sThreePointersPercentage * 100) + "%)");

            FillStatisticField(layer, isTypeOfHenrik ? "THH.Text" : "THH", p1.sFreeThrowsMade.ToString() + "/" + p1.sFreeThrowsAttempted.ToString() + " (" + Math.Round(p1.sFreeThrowsPercentage * 100) + "%)");
            FillStatisticField(layer, isTypeOfHenrik ? "THA.Text" : "THA", p2.sFreeThrowsMade.ToString() + "/" + p2.sFreeThrowsAttempted.ToString() + " (" + Math.Round(p2.sFreeThrowsPercentage * 100) + "%)");

            //stats part 2
            FillStatisticField(layer, isTypeOfHenrik ? "ziskyH.Text" : "ZiskH", p1.sSteals.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "ziskyA.Text" : "ZiskA", p2.sSteals.ToString());

            FillStatisticField(layer, isTypeOfHenrik ? "ztrátyH.Text" : "ZtrataH", p1.sTurnovers.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "ztrátyA.Text" : "ZtrataA", p2.sTurnovers.ToString());

            FillStatisticField(layer, isTypeOfHenrik ? "faulyH.Text" : "FoulH", p1.sFoulsPersonal.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "faulyA.Text" : "FoulA", p2.sFoulsPersonal.ToString());

            // Defensive rebounds are written before offensive ones here, the reverse of the web
            // variant, but each goes to the same element names.
            FillStatisticField(layer, isTypeOfHenrik ? "OdoskokyH.Text" : "OdoskokH", p1.sReboundsDefensive.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "OdoskokyA.Text" : "OdoskokA", p2.sReboundsDefensive.ToString());

            FillStatisticField(layer, isTypeOfHenrik ? "UdoskokyH.Text" : "UdoskokH", p1.sReboundsOffensive.ToString());
            FillStatisticField(layer, isTypeOfHenrik ? "UdoskokyA.Text" : "UdoskokA", p2.sReboundsOffensive.ToString());

 
            //score
            FillStatisticField(layer, isTypeOfHenrik ? "skore.Text" : "Score", p1.sPoints.ToString() + ":" + p2.sPoints.ToString());

            //logo
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), isTypeOfHenrik ? "LogoH.Source" : "LogoTeamHome");
            // Unlike the web variant, the score line above uses sPoints of the two pno 0 entries,
            // not the manual score.
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), isTypeOfHenrik ? "LogoA.Source" : "LogoTeamAway");
        }



        /// <summary>
        /// Returns the loaded layer guid, or null where no guid is obtained (the non-animated path
        /// for types other than 6, or a missing score template). When teamPerson is given, its
        /// firstName must be non-empty for the "Family F." name.
        /// </summary>
        public static Guid? ShowStatsMelbeVio(MelbeVio.Team.Person teamPerson, int DataType, bool IsHomeTeam)
        {
            string Name = "";
            if (teamPerson != null) Name = teamPerson.familyName + " " + teamPerson.firstName.Substring(0, 1) + ".";
            Guid? lGraphicGuid = null;
            string Data;
            List<MelbeVio.BoxScore.Player> players;
            MelbeVio.BoxScore.Player p1, p2, p3;
            // In animated GT zip mode, one info line per DataType is loaded and its guid returned.
            // Otherwise type 6 loads the details layer, after removing the score when the vMix
            // check requires it, and every other type reuses the score template with a statistic
            // background.
            if (Program.IsGtZipTemplate && Program.IsAnimatedGraphicsAllowed)
                lGraphicGuid = Program.GraphicSettings.LoadAltavelStatInfoLine(DataType);
            else
            {
                if (DataType == 6)
                {
                    if (Program.VmixApi.MustUnloadScore()) Program.GraphicSettings.RemoveScore();
                    lGraphicGuid = Program.GraphicSettings.LoadAltavelStatDetails();
                }
                else
                {
                    // Without a loaded score template, the user is warned and null is returned
                    // before any box score data is read.
                    if (Program.GraphicSettings.ScoreTemplateGuid == null)
                    {
                        MessageBox.Show("Neni nactena sablona skore");
                        return lGraphicGuid;
                    }
                    Program.GraphicSettings.LoadAltavelStatBackground(DataType);
                    // This path leaves lGraphicGuid null, so callers get null even when the
                    // background and statistic template are set.
                    Program.GraphicSettings.BasketbalStatisticTemplateGuid = Program.GraphicSettings.ScoreTemplateGuid.Value;
                }
            }
            // The chosen team's players serve the per-player types 0, 1 and 7, while p1 and p2
            // serve the team-level types.
            if (IsHomeTeam) players = Reader.BoxScoreData.GetTeam1().Players;
            else players = Reader.BoxScoreData.GetTeam2().Players;
            p1 = Reader.BoxScoreData.GetTeam1().Players.Where(p => p.pno == 0).Single();
            p2 = Reader.BoxScoreData.GetTeam2().Players.Where(p => p.pno == 0).Single();

            switch (DataType)
            {
                case 0:
                    // The per-player cases need a non-null teamPerson whose pno matches exactly
                    // one player of the chosen team.
                    p3 = players.Where(p => p.pno == teamPerson.pno).Single();
                    // Example: 5 of 9 twos at 0.5556 and 1 of 4 threes at 0.25 give "2B 5/9 (56%)
                    // 3B 1/4 (25%)".
                    Data = "2B " + p3.sTwoPointersMade.ToString() + "/" + p3.sTwoPointersAttempted.ToString() + " (" + Math.Round(p3.sTwoPointersPercentage * 100) + "%)";
                    Data += "     3B " + p3.sThreePointersMade.ToString() + "/" + p3.sThreePointersAttempted.ToString() + " (" + Math.Round(p3.sThreePointersPercentage * 100) + "%)";
                    Program.GraphicSettings.SetBasketbalStatisticText(DataType, Name, Data);
                        break;
                case 1:
                    p3 = players.Where(p => p.pno == teamPerson.pno).Single();
                    Data = "  TH:    " + p3.sFreeThrowsMade.ToString() + "/" + p3.sFreeThrowsAttempted.ToString() + "    (" + Math.Round(p3.sFreeThrowsPercentage * 100) + "%)";
                    Program.GraphicSettings.SetBasketbalStatisticText(DataType, Name, Data);
                    break;
                case 2:
                    // Each team shows offensive/defensive rebounds; the whole line is passed as
                    // the name argument with empty data.
                    Data = Program.TransmisionSettings.HomeTeam.ShortName + ": " + p1.sReboundsOffensive.ToString() + "/" + p1.sReboundsDefensive.ToString() + "     " 
                        + Program.TransmisionSettings.AwayTeam.ShortName + ": " + p2.sReboundsOffensive.ToString() + "/" + p2.sReboundsDefensive.ToString();
                    Program.GraphicSettings.SetBasketbalStatisticText(DataType, Data, "");
                    break;
                case 3:
                    // Name is replaced by a fixed label; home and away turnovers sit between the
                    // two short names as "home/away".
                    Name = "Ztráty:";
                    Data = Program.TransmisionSettings.HomeTeam.ShortName + "    " + p1.sTurnovers.ToString() + "/" + p2.sTurnovers.ToString() + "    " + Program.TransmisionSettings.AwayTeam.ShortName;
                    Program.GraphicSettings.SetBasketbalStatisticText(DataType, Name, Data);
                    break;
                case 4:
                    Name = "Zisky:";
                    Data = Program.TransmisionSettings.HomeTeam.ShortName + "    " + p1.sSteals.ToString() + "/" + p2.sSteals.ToString() + "    " + Program.TransmisionSettings.AwayTeam.ShortName;
                    Program.GraphicSettings.SetBasketbalStatisticText(DataType, Name, Data);
                    break;
                case 5:
                    // The free-throw comparison is split into two mirrored strings, home reading
                    // outward from its name and away reading toward its name.
                    Data = Program.TransmisionSettings.HomeTeam.ShortName + "    " + p1.sFreeThrowsMade.ToString() + "/" + p1.sFreeThrowsAttempted.ToString() + "    (" + Math.Round(p1.sFreeThrowsPercentage * 100) + "%)";
                    string Data2 = "(" + Math.Round(p2.sFreeThrowsPercentage * 100) + "%)    " + p2.sFreeThrowsMade.ToString() + "/" + p2.sFreeThrowsAttempted.ToString() + "    " + Program.TransmisionSettings.AwayTeam.ShortName;
                    Program.GraphicSettings.SetBasketbalStatisticText(DataType, Data, Data2);
                    break;
                case 6:
                    // Relies on lGraphicGuid having been set by the load above; overlay channel 3
                    // is used unless vMix reports a single overlay channel, then channel 1.
                    FillDataFromMelbeVio(lGraphicGuid.Value, "");
                    int overlayNumber = 3;
                    if (Program.VmixApi.HasOnlyOneOverlayChannel()) overlayNumber = 1;
                    Display.ShowXaml(lGraphicGuid.Value, overlayNumber);
                    break;
                case 7:
                    p3 = players.Where(p => p.pno == teamPerson.pno).Single();
                    // If both foul counts are numeric, they are added before the text is appended,
                    // so 3 personal and 1 technical give "4. osobní chyba".
                    Data = p3.sFoulsPersonal + p3.sFoulsTechnical + ". osobní chyba";
                    Program.GraphicSettings.SetBasketbalStatisticText(DataType, Name, Data);
                    break;
                default:
                    // Unknown types throw only after the graphic loading above has already run.
                    throw new ArgumentOutOfRangeException("DataType");
            }
            return lGraphicGuid;
        }



    }
}
