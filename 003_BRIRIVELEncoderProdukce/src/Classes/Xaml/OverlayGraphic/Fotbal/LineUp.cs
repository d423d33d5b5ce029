/*
 * Fills the named elements of an overlay layer with match and lineup data read from
 * Program.TransmisionSettings: date, venue, team logos, player names and numbers, and coaches.
 * Each method takes a team's players that are not deleted, drops the Trainer, Assistent and
 * Nezadano types, splits the rest by IsOnBoard and writes them into element names built from a
 * prefix plus a running slot number. The class keeps no state of its own, so the settings must be
 * filled before any method runs. When Program.IsGtZipTemplate is set, element names end in ".Text"
 * or ".Source" and the layout depends on SportLeagueId. Otherwise the Left/Right element names are
 * used, and a bench background image is chosen from the number of substitutes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    public static class LineUp
    {
        /// <summary>
        /// Writes both teams into one layer: shared match info first, then the home starters and
        /// bench, then the same for the away team with "PA"/"SA" prefixes. It works only with the
        /// GT zip template and throws NotImplementedException otherwise.
        /// </summary>
        public static void FillOverlayBoth(Guid layer)
        {
            if (Program.IsGtZipTemplate)
            {
                // The format gives a two-digit day, a month without a leading zero, a four-digit
                // year and a 24-hour time.
                Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToString("dd.M.yyyy HH:mm"), "Date.Text");
                Display.SetXamlText(layer, Program.TransmisionSettings.CityVenue, "Arena.Text");

                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "FlagHome.Source");
                Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "FlagAway.Source");

                // League 1353 and league 1364 each also fill the separate date, time, place and
                // logo elements. The two blocks are identical, and both can run only because the
                // ids differ; any other league skips both.
                if (Program.TransmisionSettings.SportLeagueId == 1353) // HOKEJ play bar
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.CityVenue, "GamePlace.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToString("dd.M.yyyy"), "GameDate.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToString("HH:mm"), "GameTime.Text");
                    // A round of 0 leaves infoline1 untouched rather than writing "0. KOLO". Round
                    // 3, for example, gives "3. KOLO".
                    if(Program.TransmisionSettings.Round != 0)
                        Display.SetXamlText(layer, Program.TransmisionSettings.Round + ". KOLO", "infoline1.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoHome.Source");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoAway.Source");
                }
                if (Program.TransmisionSettings.SportLeagueId == 1364) // BASKET
                {
                    Display.SetXamlText(layer, Program.TransmisionSettings.CityVenue, "GamePlace.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToString("dd.M.yyyy"), "GameDate.Text");
                    Display.SetXamlText(layer, Program.TransmisionSettings.Starting.ToString("HH:mm"), "GameTime.Text");
                    if(Program.TransmisionSettings.Round != 0)
                        Display.SetXamlText(layer, Program.TransmisionSettings.Round + ". KOLO", "infoline1.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "LogoHome.Source");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "LogoAway.Source");
                }

                // These queries are deferred, so each foreach below filters the current Players
                // collection again when it starts.
                var allPlayers = Program.TransmisionSettings.HomeTeam.Players.Where(p => p.Deleted == false);
                // Starters and bench use the same type filter and differ only in IsOnBoard. Both
                // are sorted by ascending shirt number, so players with number 0 come first.
                var players = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.Number);
                var playersBanch = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == false).OrderBy(p => p.Number);

                // Takes the first trainer in the collection's own order. With no trainer,
                // CoachHome is left as it was.
                var trainer = allPlayers.Where(p => p.PlayerType == PlayerType.Trainer).FirstOrDefault();
                if (trainer != null)
                {
                    Display.SetXamlText(layer, trainer.GetFullName(), "CoachHome.Text");
                }

                // pocet is the 1-based slot number used in the element name. Because the loop uses
                // continue rather than break, it keeps counting past the limit but writes only
                // slots 1 to 11.
                var pocet = 0;
                foreach (var pl in players)
                {
                    pocet++;
                    if (pocet > 11) continue;
                    Display.SetXamlText(layer, pl.GetFullName(), "PHname" + pocet + ".Text");
                    // A number of 0 is shown as an empty string, so the slot never displays "0".
                    if (pl.Number != 0)
                        Display.SetXamlText(layer, pl.Number.ToString(), "PHnumber" + pocet + ".Text");
                    else
                        Display.SetXamlText(layer, "", "PHnumber" + pocet + ".Text");
                }
                // Bench players continue the starters' numbering at slot 12, whatever the number
                // of starters. With 9 starters, for example, slots 10 and 11 stay unwritten and
                // the first substitute still goes to PHname12.
                pocet = 11;
                var benchCount = 0;
                foreach (var pl in playersBanch)
                {
                    pocet++;
                    benchCount++;
                    // The limit of 19 allows at most 8 substitutes (slots 12 to 19). benchCount
                    // counts separately from 1 and is used only by the 1353 names below.
                    if (pocet > 19) continue;
                    string name = "PHname" + pocet + ".Text";
                    string number = "PHnumber" + pocet + ".Text";

                    // posazeni na lavku s template hokej
                    if (Program.TransmisionSettings.SportLeagueId == 1353) // HOKEJ
                    {
                        // For league 1353 the bench uses its own element family numbered from 1,
                        // so the first substitute goes to PSname1/SHnumber1 instead of PHname12.
                        name = "PSname" + benchCount + ".Text";
                        number = "SHnumber" + benchCount + ".Text";
                    }
                    Display.SetXamlText(layer, pl.GetFullName(), name);
                    if (pl.Number != 0)
                        Display.SetXamlText(layer, pl.Number.ToString(), number);
                    else
                        Display.SetXamlText(layer, "", number);
                }

                // hoste
                 allPlayers = Program.TransmisionSettings.AwayTeam.Players.Where(p => p.Deleted == false);
                 players = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.Number);
                 playersBanch = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == false).OrderBy(p => p.Number);

                 trainer = allPlayers.Where(p => p.PlayerType == PlayerType.Trainer).FirstOrDefault();
                if (trainer != null)
                {
                    Display.SetXamlText(layer, trainer.GetFullName(), "CoachAway.Text");
                }

                // Both counters are reset so the away team starts again at slot 1 and bench index
                // 1.
                pocet = 0;
                benchCount = 0;
                foreach (var pl in players)
                {
                    pocet++;
                    if (pocet > 11) continue;
                    Display.SetXamlText(layer, pl.GetFullName(), "PAname" + pocet + ".Text");
                    if (pl.Number != 0)
                        Display.SetXamlText(layer, pl.Number.ToString(), "PAnumber" + pocet + ".Text");
                    else
                        Display.SetXamlText(layer, "", "PAnumber" + pocet + ".Text");
                }
                // As for the home team, the away bench starts at slot 12 with a cap of 19.
                pocet = 11;
                foreach (var pl in playersBanch)
                {
                    pocet++;
                    benchCount++;
                    if (pocet > 19) continue;
                    string name = "PAname" + pocet + ".Text";
                    string number = "PAnumber" + pocet + ".Text";

                    // posazeni na lavku s template hokej
                    if (Program.TransmisionSettings.SportLeagueId == 1353) // HOKEJ
                    {
                        // For league 1353 the away bench uses the SAname/SAnumber elements,
                        // indexed by benchCount from 1.
                        name = "SAname" + benchCount + ".Text";
                        number = "SAnumber" + benchCount + ".Text";
                    }
                    Display.SetXamlText(layer, pl.GetFullName(), name);
                    if (pl.Number != 0)
                        Display.SetXamlText(layer, pl.Number.ToString(), number);
                    else
                        Display.SetXamlText(layer, "", number);
                }
            }
            else
                throw new NotImplementedException();
        }

        /// <summary>
        /// Lineup for one home team in the layout used for league 1364. It fills four groups of
        /// slots in order: off-board non-goalkeepers, on-board goalkeepers, off-board goalkeepers
        /// and on-board non-goalkeepers, then the coach.
        /// </summary>
        public static void FillOverlayHome1364(Guid layer)
        {
            var allPlayers = Program.TransmisionSettings.HomeTeam.Players.Where(p => p.Deleted == false);
            var players = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.Number);
            // ToList takes a snapshot here, so trainers[0] below reads from a fixed list.
            var trainers = allPlayers.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

            Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamName.Text");
            Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");
            // Off-board non-goalkeepers are not sorted, so they keep the collection's order, and
            // only the first four are written to SName1 to SName4.
            var pocet = 0;

            // OFF BOARD OTHER PLAYERS
            foreach (var pl in allPlayers.Where(p => p.PlayerType != PlayerType.Goaler && p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == false))
            {
                pocet++;
                if (pocet > 4) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "SName" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "SNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "SNumber" + pocet + ".Text");
            }

            // ON BOARD GOALKERPERS
            pocet = 0;
            // At most two on-board goalkeepers are written, in ascending shirt-number order. Their
            // names go to the "GKame" elements and their numbers to "GKNumber".
            foreach (var pl in players.Where(p => p.IsOnBoard == true && p.PlayerType == PlayerType.Goaler))
            {
                pocet++;
                if (pocet > 2) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "GKame" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "GKNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "GKNumber" + pocet + ".Text");
            }
            // OFF BOARD GOALKERPERS
            pocet = 1;
            // pocet starts at 1 before this loop, so off-board goalkeepers fill GKName2 to GKName4
            // and share the GKNumber elements with the on-board goalkeepers. With two on-board
            // goalkeepers, GKNumber2 is written twice, and the off-board value, written last,
            // stays.
            foreach (var pl in allPlayers.Where(p => p.PlayerType == PlayerType.Goaler && p.IsOnBoard == false))
            {
                pocet++;
                if (pocet > 4) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "GKName" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "GKNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "GKNumber" + pocet + ".Text");
            }
            // ON BOARD OTHER PLAYERS
            pocet = 1;
            // pocet also starts at 1 here, so on-board outfield players fill PName2 to PName11, at
            // most ten of them, and PName1 is never written.
            foreach (var pl in players.Where(p => p.IsOnBoard == true && p.PlayerType != PlayerType.Goaler))
            {
                pocet++;
                if (pocet > 11) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "PName" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "PNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "PNumber" + pocet + ".Text");
            }
            // The first trainer, if there is one, fills CoachName. Otherwise that element keeps
            // its previous value.
            if (trainers.Count > 0)
                Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName.Text");
        }

        /// <summary>
        /// Single-team home lineup. With the GT template it hands league 1364 to
        /// FillOverlayHome1364 and writes other leagues as one list of up to 16 players. Without
        /// it, the layout has starters on the left, substitutes on the right and a bench
        /// background.
        /// </summary>
        public static void FillOverlayHome(Guid layer)
        {
            if (Program.IsGtZipTemplate)
            {
                if (Program.TransmisionSettings.SportLeagueId == 1364) // BASKET
                {
                    FillOverlayHome1364(layer);
                }
                else
                {
                    // In this GT branch only on-board players are shown; bench players are not
                    // written.
                    var allPlayers = Program.TransmisionSettings.HomeTeam.Players.Where(p => p.Deleted == false);
                    var players = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.Number);
                    var trainers = allPlayers.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

                    Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name, "TeamName.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");
                    var pocet = 0;
                    foreach (var pl in players)
                    {
                        pocet++;
                        // Writes slots Player1 to Player16 only. Further players are counted but
                        // skipped.
                        if (pocet > 16) continue;
                        Display.SetXamlText(layer, pl.GetFullName(), "Player" + pocet + ".Text");
                        if (pl.Number != 0)
                            Display.SetXamlText(layer, pl.Number.ToString(), "PlayerNumber" + pocet + ".Text");
                        else
                            Display.SetXamlText(layer, "", "PlayerNumber" + pocet + ".Text");
                    }
                    if (trainers.Count > 0)
                        Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName.Text");
                }
            }
            else
            {
                var allPlayers = Program.TransmisionSettings.HomeTeam.Players.Where(p => p.Deleted == false);
                // Here sorting is by the PlayerType enum's order first, then by number, so players
                // are grouped by type, unlike the number-only order of the GT branches.
                var players = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.PlayerType).ThenBy(p => p.Number);
                var playersBanch = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == false).OrderBy(p => p.PlayerType).ThenBy(p => p.Number);
                var trainers = allPlayers.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

                // In the non-GT template, element names have no ".Text" or ".Source" suffix, and
                // the team name and player names are upper-cased.
                Display.SetXamlText(layer, Program.TransmisionSettings.HomeTeam.Name.ToUpper(), "TeamTitle");
                Display.SetXamlImage(layer, Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath(), "TeamLogo");
                var count = 0;
                foreach (var pl in players)
                {
                    count++;
                    // This loop uses break, so count stops at 12 when there are more than 11
                    // starters, and PlayerNumberLeft1 to PlayerNumberLeft11 are the only elements
                    // written.
                    if (count > 11) break;
                    Display.SetXamlText(layer, pl.Number == 0 ? "" : pl.Number.ToString(), "PlayerNumberLeft" + count);

                    var playerName = pl.GetFullName().ToUpper();
                    // A captain is marked " (K)". The " (B)" goalkeeper mark is added only if the
                    // player is not also captain, so a captain goalkeeper shows only " (K)".
                    if (pl.Captain)
                        playerName = playerName + " (K)";
                    else
                        if (pl.PlayerType == PlayerType.Goaler)
                            playerName = playerName + " (B)";
                    Display.SetXamlText(layer, playerName, "PlayerNameLeft" + count);
                }

                var benchCount = 0;
                foreach (var pl in playersBanch)
                {
                    benchCount++;
                    // With more than 8 substitutes, benchCount reaches 9 before the break. This is
                    // why it is clamped below.
                    if (benchCount > 8) break;
                    Display.SetXamlText(layer, pl.Number == 0 ? "" : pl.Number.ToString(), "PlayerNumberRight" + benchCount);

                    var playerName = pl.GetFullName().ToUpper();
                    if (pl.Captain)
                        playerName = playerName + " (K)";
                    else
                        if (pl.PlayerType == PlayerType.Goaler)
                        playerName = playerName + " (B)";
                    Display.SetXamlText(layer, playerName, "PlayerNameRight" + benchCount);
                }
                // The clamp keeps the value within the 0 to 8 range that GetTemplateName accepts.
                // With 10 substitutes, for example, the loop leaves benchCount at 9, and the clamp
                // makes it 8.
                if (benchCount > 8) benchCount = 8;
                // Must run after the bench loop, because the image depends on how many substitutes
                // were written.
                LoadBenchBackground(layer, benchCount);

                if (trainers.Count > 0)
                {
                    // Both trainer elements are set only when a trainer exists. Otherwise the
                    // label and name keep their previous content.
                    Display.SetXamlText(layer, "trenér", "LabelTrainer");
                    Display.SetXamlText(layer, trainers.First().GetFullName().ToUpper(), "Trainer");
                }
            }
        }

        /// <summary>
        /// Sets the bench background image for rowCount substitute rows, and sets the fixed labels.
        /// The substitutes label is written only when there is at least one substitute.
        /// </summary>
        private static void LoadBenchBackground(Guid layer, int rowCount)
        {
            string template = GetTemplateName(rowCount);
            Display.SetXamlImage(layer, template, "BenchBackground");
            Display.SetXamlText(layer, "základní sestava", "LabelOnGround");
            if (rowCount > 0) Display.SetXamlText(layer, "náhradníci", "LabelOnBench");
        }

        /// <summary>
        /// Maps a substitute count to a background image file under the configured bench folder.
        /// </summary>
        private static string GetTemplateName(int count)
        {
            // The setting is appended directly to StartupPath and then to the file name with no
            // separator added, so it must carry its own path separators.
            string path = Application.StartupPath + Program.GraphicSettings.FotbalLineUpBench;
            switch (count)
            {
                // A count of 0 returns an empty string instead of a file path.
                case 0: return ""; //jen zakladni sestava
                case 1: return path + "1-nahradnik.png";
                case 2: return path + "2-nahradnici.png";
                case 3: return path + "3-nahradnici.png";
                case 4: return path + "4-nahradnici.png";
                case 5: return path + "5-nahradniku.png";
                case 6: return path + "6-nahradniku.png";
                case 7: return path + "7-nahradniku.png";
                case 8: return path + "8-nahradniku.png";
                // Any count outside 0 to 8, including negative values, throws, so callers must
                // clamp first.
                default: throw new NotImplementedException();
            }
        }

        // BASKET
        public static void FillOverlayAway1364(Guid layer)
        {
            // Away-team twin of FillOverlayHome1364. It reads AwayTeam and writes to the same
            // element names, including the shifted slot numbering of the goalkeeper and outfield
            // groups.
            var allPlayers = Program.TransmisionSettings.AwayTeam.Players.Where(p => p.Deleted == false);
            var players = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.Number);
            var trainers = allPlayers.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

            Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamName.Text");
            Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");
            var pocet = 0;

            // OFF BOARD OTHER PLAYERS
            foreach (var pl in allPlayers.Where(p => p.PlayerType != PlayerType.Goaler && p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == false))
            {
                pocet++;
                if (pocet > 4) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "SName" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "SNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "SNumber" + pocet + ".Text");
            }

            // ON BOARD GOALKERPERS
            pocet = 0;
            foreach (var pl in players.Where(p => p.IsOnBoard == true && p.PlayerType == PlayerType.Goaler))
            {
                pocet++;
                if (pocet > 2) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "GKame" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "GKNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "GKNumber" + pocet + ".Text");
            }
            // OFF BOARD GOALKERPERS
            pocet = 1;
            foreach (var pl in allPlayers.Where(p => p.PlayerType == PlayerType.Goaler && p.IsOnBoard == false))
            {
                pocet++;
                if (pocet > 4) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "GKName" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "GKNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "GKNumber" + pocet + ".Text");
            }
            // ON BOARD OTHER PLAYERS
            pocet = 1;
            foreach (var pl in players.Where(p => p.IsOnBoard == true && p.PlayerType != PlayerType.Goaler))
            {
                pocet++;
                if (pocet > 11) continue;
                Display.SetXamlText(layer, pl.GetFullName(), "PName" + pocet + ".Text");
                if (pl.Number != 0)
                    Display.SetXamlText(layer, pl.Number.ToString(), "PNumber" + pocet + ".Text");
                else
                    Display.SetXamlText(layer, "", "PNumber" + pocet + ".Text");
            }
            if (trainers.Count > 0)
                Display.SetXamlText(layer, trainers[0].GetFullName(), "CoachName.Text");
        }

        /// <summary>
        /// Single-team away lineup. Unlike FillOverlayBoth, it does not throw without the GT
        /// template; it uses the Left/Right layout instead.
        /// </summary>
        public static void FillOverlayAway(Guid layer)
        {
            // The league 1364 layout is chosen only together with the GT template. Without that
            // template, the else branch runs for every league.
            if (Program.IsGtZipTemplate && Program.TransmisionSettings.SportLeagueId == 1364) // BASKET
            {
                FillOverlayAway1364(layer);
            }
            else
            {
                // These type-then-number queries feed only the non-GT layout below. The GT branch
                // builds its own number-ordered queries.
                var allPlayers = Program.TransmisionSettings.AwayTeam.Players.Where(p => p.Deleted == false);
                var players = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.PlayerType).ThenBy(p => p.Number);
                var playersBanch = allPlayers.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == false).OrderBy(p => p.PlayerType).ThenBy(p => p.Number);
                var trainers = allPlayers.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

                if (Program.IsGtZipTemplate)
                {
                    // For the GT template, on-board away players are sorted by number alone and
                    // written to Player1 to Player16, as in FillOverlayHome.
                    var allPlayers2 = Program.TransmisionSettings.AwayTeam.Players.Where(p => p.Deleted == false);
                    var players2 = allPlayers2.Where(p => p.PlayerType != PlayerType.Trainer && p.PlayerType != PlayerType.Assistent && p.PlayerType != PlayerType.Nezadano && p.IsOnBoard == true).OrderBy(p => p.Number);
                    var trainers2 = allPlayers2.Where(p => p.PlayerType == PlayerType.Trainer).ToList();

                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name, "TeamName.Text");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo.Source");
                    var pocet = 0;
                    foreach (var pl in players2)
                    {
                        pocet++;
                        if (pocet > 16) continue;
                        Display.SetXamlText(layer, pl.GetFullName(), "Player" + pocet + ".Text");
                        if (pl.Number != 0)
                            Display.SetXamlText(layer, pl.Number.ToString(), "PlayerNumber" + pocet + ".Text");
                        else
                            Display.SetXamlText(layer, "", "PlayerNumber" + pocet + ".Text");
                    }
                    if (trainers2.Count > 0)
                        Display.SetXamlText(layer, trainers2[0].GetFullName(), "CoachName.Text");
                }
                else
                {
                    // This non-GT branch matches FillOverlayHome: upper-case names, at most 11
                    // starters, at most 8 substitutes, then the bench background and the trainer.
                    Display.SetXamlText(layer, Program.TransmisionSettings.AwayTeam.Name.ToUpper(), "TeamTitle");
                    Display.SetXamlImage(layer, Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath(), "TeamLogo");
                    var count = 0;
                    foreach (var pl in players)
                    {
                        count++;
                        // The break leaves count at 12 when there are more than 11 starters. count
                        // is not used after the loop.
                        if (count > 11) break;
                        Display.SetXamlText(layer, pl.Number == 0 ? "" : pl.Number.ToString(), "PlayerNumberLeft" + count);

                        var playerName = pl.GetFullName().ToUpper();
                        if (pl.Captain)
                            playerName = playerName + " (K)";
                        else
                            if (pl.PlayerType == PlayerType.Goaler)
                            playerName = playerName + " (B)";
                        Display.SetXamlText(layer, playerName, "PlayerNameLeft" + count);
                    }
                    var benchCount = 0;
                    foreach (var pl in playersBanch)
                    {
                        benchCount++;
                        if (benchCount > 8) break;
                        Display.SetXamlText(layer, pl.Number == 0 ? "" : pl.Number.ToString(), "PlayerNumberRight" + benchCount);

                        var playerName = pl.GetFullName().ToUpper();
                        if (pl.Captain)
                            playerName = playerName + " (K)";
                        else
                            if (pl.PlayerType == PlayerType.Goaler)
                            playerName = playerName + " (B)";
                        Display.SetXamlText(layer, playerName, "PlayerNameRight" + benchCount);
                    }
                    // The loop can leave benchCount at 9, so it is clamped to 8 before it reaches
                    // GetTemplateName, which throws above 8.
                    if (benchCount > 8) benchCount = 8;
                    LoadBenchBackground(layer, benchCount);
                    if (trainers.Count > 0)
                    {
                        Display.SetXamlText(layer, "trenér", "LabelTrainer");
                        Display.SetXamlText(layer, trainers.First().GetFullName().ToUpper(), "Trainer");
                    }
                }
            }
        }
    }
}
