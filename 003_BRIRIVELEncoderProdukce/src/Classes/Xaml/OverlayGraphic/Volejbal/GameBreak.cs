/*
 * Fills the volleyball break overlay on a layer with team names, the league logo and any team
 * logos, then the per-set scores from Program.ManualScore.FinishedSets. League 1332 writes
 * SetNHome/SetNAway fields plus a won-sets total per side. Every other league writes HN/AN fields
 * and colours the winner of each set yellow. Both loops stop after five sets.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;
using BRIRIVEL.Encoder.Produkce.Classes.Score;


namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Volejbal
{
    public static class GameBreak
    {
        public static void FillOverlay(Guid layer)
        {
            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamHome.Text");
            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamAway.Text");

            Display.SetXamlImage(layer, Program.GraphicSettings.LeagueLogo, "LeagueLogo.Source");
            // A team without a Logo is skipped, leaving that image element untouched.
            if (Program.TransmisionSettings.HomeTeam.Logo != null)
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoHome.Source");
            if (Program.TransmisionSettings.AwayTeam.Logo != null)
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoAway.Source");

            //počet odehraých sad
            int setNo;
            if (Program.TransmisionSettings.SportLeagueId == 1332)
            {
                setNo = 1;
                foreach (Set set in Program.ManualScore.FinishedSets)
                {
                    Display.SetXamlText(layer, set.Home.ToString(), "Set" + setNo.ToString() + "Home.Text");
                    Display.SetXamlText(layer, set.Away.ToString(), "Set" + setNo.ToString() + "Away.Text");
                    setNo++;
                    // setNo is raised before this check, so sets 1 to 5 are written and then the
                    // loop stops. With three finished sets it simply ends after Set3.
                    if (setNo > 5)
                    {
                        break;
                    }
                }

                //úplný výsledek
                Display.SetXamlText(layer, (Program.ManualScore.FinishedSets.Where(p => p.Home > p.Away).Count()).ToString(), "SetsHome.Text");
                Display.SetXamlText(layer, (Program.ManualScore.FinishedSets.Where(p => p.Home < p.Away).Count()).ToString(), "SetsAway.Text");
            }
            else
            {
                //dá se použít pro ostatní
                setNo = 1;
                foreach (Set set in Program.ManualScore.FinishedSets)
                {
                    Display.SetXamlText(layer, set.Home.ToString(), "H" + setNo.ToString() + ".Text");
                    Display.SetXamlText(layer, set.Away.ToString(), "A" + setNo.ToString() + ".Text");
                    // Equal set scores colour neither side.
                    if (set.Home > set.Away)
                        Display.SetXamlTextColor(layer, "H" + setNo.ToString() + ".Text", "yellow");
                    if (set.Home < set.Away)
                        Display.SetXamlTextColor(layer, "A" + setNo.ToString() + ".Text", "yellow");
                    setNo++;
                    if (setNo > 5)
                    {
                        break;
                    }
                }
            }

            
        }
    }
}
