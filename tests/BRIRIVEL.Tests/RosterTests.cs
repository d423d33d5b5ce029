/*
 * Tests the transmission's teams: saving rosters and reading them back with Team.ParsePlayers,
 * splitting long team names into two lines, each sport's colour list, storing logos fetched over
 * HTTP or copied from a file, and reading offline leagues. Start gives the home team two players
 * and the away team one, and later assertions index into those rosters. The logo and league tests
 * write real files under the application folders and delete them in finally blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIRIVEL.Encoder.Produkce;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using Xunit;

namespace BRIRIVEL.Tests
{
    /// <summary>Rosters, team names, colours and logos of the transmission's teams.</summary>
    [Collection("Program")]
    public class RosterTests
    {
        /// <summary>
        /// The empty Goals element is checked after saving, which shows that SavePlayers leaves the
        /// rest of the game file in place.
        /// </summary>
        static void Start(int sport) => TestProgram.Start(sport, 1, TestProgram.Players(
            TestProgram.Player(11, 1, "Brankář", 1) + TestProgram.Player(12, 9, "Střelec"), TestProgram.Player(21, 7, "Hostující")) + "<Goals />");

        [Fact]
        public void SavePlayers_WritesTheRostersThatParsePlayersReadsBack()
        {
            Start(1);
            var home = Program.TransmisionSettings.HomeTeam;
            // Number, Captain, StartingGrid and IsOnBoard are changed so the read-back proves that
            // each of them was written.
            home.Players[1].Number = 99;
            home.Players[1].Captain = home.Players[1].StartingGrid = true;
            home.Players[1].IsOnBoard = false;
            // A deleted trainer is added to the away team so that Deleted and PlayerType are also
            // put through the round trip.
            Program.TransmisionSettings.AwayTeam.Players.Add(new Player { Id = 22, Number = 3, FirstName = "Jiří", LastName = "Šťastný", PlayerType = PlayerType.Trainer, Deleted = true });

            Player.DAL.SavePlayers();

            // The saved game is read from Config/Game/0.xml under the base directory.
            var game = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Game", "0.xml")).Root;
            Assert.NotNull(game.Element("Goals"));
            var team = new Team();
            team.ParsePlayers(game.Element("Players").Element("Home").Elements("Player"));
            // GetDisplayName joins number, first name and last name, so "99" shows that the edited
            // number was saved.
            Assert.Equal(new[] { "1 Jan Brankář", "99 Jan Střelec" }, team.Players.Select(p => p.GetDisplayName()));
            Assert.Equal("Brankář", team.Players[0].GetPlayerType());
            Assert.True(team.Players[1].Captain && team.Players[1].StartingGrid && !team.Players[1].IsOnBoard);
            // The same Team is reused, and index 1 now holds the added away trainer, so
            // ParsePlayers replaces the roster rather than appending to it.
            team.ParsePlayers(game.Element("Players").Element("Away").Elements("Player"));
            Assert.Equal("Jiří Šťastný", team.Players[1].GetFullName());
            Assert.True(team.Players[1].Deleted);
            Assert.Equal(PlayerType.Trainer, team.Players[1].PlayerType);
        }

        [Fact]
        public void SplitNameIntoTwoLines_FootballSplitsLongNamesAtTheLastSpaceOfTheFirst15Characters()
        {
            Start(1);
            // In "FK Jablonec nad Nisou" the last space within the first 15 characters is at index
            // 11, so the split gives "FK Jablonec" and "nad Nisou".
            var team = new Team { Name = "FK Jablonec nad Nisou" };
            team.SplitNameIntoTwoLines();
            Assert.Equal(("FK Jablonec", "nad Nisou"), (team.NameFirstLine, team.NameSecondLine));
            // With no space in the first 15 characters the name is cut at 15: "Bohemians1905Pr"
            // and "aha".
            team.Name = "Bohemians1905Praha";
            team.SplitNameIntoTwoLines();
            Assert.Equal(("Bohemians1905Pr", "aha"), (team.NameFirstLine, team.NameSecondLine));
            // The started home team keeps its default name on one line, with an empty second line.
            Assert.Equal(("Domácí tým", ""), (Program.TransmisionSettings.HomeTeam.NameFirstLine, Program.TransmisionSettings.HomeTeam.NameSecondLine));
        }

        [Fact]
        public void TeamColorList_HasTheColoursOfTheSport()
        {
            Start(1);
            Assert.Equal("red", TeamColorList.GetColors().Find(c => c.Color == Program.TransmisionSettings.HomeTeam.UpperColor).Name);
            Assert.Equal("blue", TeamColorList.GetColors().Find(c => c.Color == Program.TransmisionSettings.AwayTeam.UpperColor).Name);
            Start(5);
            // The sport 5 colour is matched by ToArgb, because a Color from FromHtml and a Color
            // from the list can differ under Equals while their ARGB values are the same.
            Assert.Equal("green", TeamColorList.GetColors().Single(c => c.Color.ToArgb() == ColorTranslator.FromHtml("#1a7f09").ToArgb()).Name);
            Start(4);
            // Sport 4 has no colour list, and GetColors throws NotImplementedException.
            Assert.Throws<NotImplementedException>(() => TeamColorList.GetColors());
        }

        [Fact]
        public void TeamLogo_IsDownloadedOrCopiedIntoTheLogoFolder()
        {
            Start(6);
            var png = new MemoryStream();
            // A 3x2 PNG gives known bytes to compare each stored logo file against.
            using (var bitmap = new Bitmap(3, 2)) bitmap.Save(png, ImageFormat.Png);
            // The source gets a .png suffix, and the copied logo is expected to end in .png as
            // well.
            var source = Path.GetTempFileName() + ".png";
            File.WriteAllBytes(source, png.ToArray());
            string agent = null;
            var home = Program.TransmisionSettings.HomeTeam.Logo;
            var away = Program.TransmisionSettings.AwayTeam.Logo;
            try
            {
                // LocalHttp answers every request with the PNG bytes and records the request's
                // User-Agent.
                using (var http = new LocalHttp(r => { agent = r.UserAgent; return png.ToArray(); }))
                {
                    home.LoadLogoFromUrl(http.Url + "logo.png", true);
                    // The download adds a ?v= query to the logo address.
                    Assert.StartsWith("/logo.png?v=", http.LastQuery);
                }
                Assert.StartsWith("BRIRIVEL.Encoder.Produkce/", agent);
                away.LoadLogoFromLocalImage(source, false);

                // Each stored logo must sit in the Logo folder under the startup path, start with
                // Home- or Away-, end in .png and match the served bytes exactly.
                foreach (var (logo, name) in new[] { (home, "Home-"), (away, "Away-") })
                {
                    Assert.StartsWith(Application.StartupPath + "\\Logo\\" + name, logo.GetLocalLogoPath());
                    Assert.EndsWith(".png", logo.GetLocalLogoPath());
                    Assert.Equal(png.ToArray(), File.ReadAllBytes(logo.GetLocalLogoPath()));
                }
            }
            finally
            {
                File.Delete(source);
                foreach (var logo in new[] { home, away })
                {
                    // GetLocalLogoPath can be null if a load failed, so only an existing path is
                    // deleted.
                    if (logo.GetLocalLogoPath() != null) File.Delete(logo.GetLocalLogoPath());
                }
            }
        }

        [Fact]
        public void TeamLogo_ANewLogoFromAnAddressWithAQueryReplacesTheOneLoaded()
        {
            Start(6);
            var logo = Program.TransmisionSettings.HomeTeam.Logo;
            var png = new MemoryStream();
            using (var loaded = new Bitmap(3, 2))
            {
                loaded.Save(png, ImageFormat.Png);
                logo.LocalLogoImage = loaded; // as GetLocalLogoImage keeps the logo it has read (Mono's GDI+ reads no Windows path)
                try
                {
                    using (var http = new LocalHttp(r => png.ToArray()))
                        logo.LoadLogoFromUrl(http.Url + "logo.gif?team=1", true);
                    Assert.EndsWith(".gif", logo.GetLocalLogoPath());
                    Assert.Equal(png.ToArray(), File.ReadAllBytes(logo.GetLocalLogoPath()));
                    // Loading a new logo drops the image kept from the previous one.
                    Assert.Null(logo.LocalLogoImage);
                }
                finally { File.Delete(logo.GetLocalLogoPath()); }
            }
        }

        [Fact]
        public void GetLeagues_ReadsTheOfflineLeaguesWhenTheirFileIsThere()
        {
            var file = Path.Combine(Application.StartupPath, "Config", "Data", "SportLeague.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // WebContent flags are read without regard to case, and an empty value reads as False:
            // "True" and "" give True and False, while "false" and "TRUE" give False and True.
            File.WriteAllText(file, @"<SportLeagues><League Id=""1312"" SportTypeId=""1"" WebContentCZ=""True"" WebContentPL="""">Divize</League>
<League Id=""1338"" SportTypeId=""20"" WebContentCZ=""false"" WebContentPL=""TRUE"">Rugby</League></SportLeagues>");
            try
            {
                var leagues = Encoder.Produkce.Classes.Offline.Load.GetLeagues();
                Assert.Equal(new[] { "1312 1 Divize True False", "1338 20 Rugby False True" },
                    leagues.Select(l => $"{l.Id} {l.SportId} {l.Value} {l.WebContentCZ} {l.WebContentPL}"));
            }
            finally { File.Delete(file); }
            // Once the file is gone, GetLeagues returns an empty list rather than throwing.
            Assert.Empty(Encoder.Produkce.Classes.Offline.Load.GetLeagues());
        }
    }
}
